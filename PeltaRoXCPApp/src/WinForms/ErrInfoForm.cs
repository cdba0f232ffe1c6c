/*
 * Fills the fault list of one panel through a single reused instance. InitErrInfoPanel clears the
 * list and reads the I/O fault block and then the CAN block through ReadErrBlock. It stops at the
 * first communication error and then shows that error as a row. When both reads succeed and no
 * flag is set, it shows the no-error row.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// PLC信息窗口中的故障信息面板。故障标志从SM60(0x603C)起，CAN故障标志从SM240(0x60F0)起，
    /// 每个标志对应同号的SD寄存器(故障代码)。列出置位的标志，都没有置位时显示"无错"。
    /// </summary>
    public class ErrInfoForm : Form
    {
        private static ErrInfoForm _ErrInfoForm;
        private PLC thisPLC;
        private ListView lstErr;

        /// <summary>
        /// mPLC is used only when a new instance is built, as for the other panels.
        /// </summary>
        public static ErrInfoForm GetInstance(PLC mPLC)
        {
            if (_ErrInfoForm == null || _ErrInfoForm.IsDisposed)
            {
                _ErrInfoForm = new ErrInfoForm(mPLC);
            }
            return _ErrInfoForm;
        }

        private ErrInfoForm(PLC mPLC)
        {
            InitializeComponent();
            thisPLC = mPLC;
        }

        private void InitializeComponent()
        {
            this.lstErr = new ListView();
            this.SuspendLayout();
            this.lstErr.Dock = DockStyle.Fill;
            this.lstErr.View = View.Details;
            this.lstErr.FullRowSelect = true;
            this.lstErr.Columns.Add("SM", 60);
            this.lstErr.Columns.Add("", 260);
            this.lstErr.Columns.Add("SD", 60);
            this.lstErr.Name = "lstErr";
            this.Controls.Add(this.lstErr);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ErrInfoForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reads one block of flags from SMAddr and the same count of registers from SDAddr, and
        /// lists each flag that is set with its text.
        /// </summary>
        private ErrCodeEnum ReadErrBlock(SpecRegAddrEnum SMAddr, SpecRegAddrEnum SDAddr, string[] Texts)
        {
            BitArray Flags;
            short[] Codes;
            // The registers are read only when the flag read succeeded, and both reads cover
            // Texts.Length items.
            ErrCodeEnum E = thisPLC.Comms.ReadPLCCoil((int)SMAddr, Texts.Length, out Flags);
            if (E == ErrCodeEnum.OK)
            {
                E = thisPLC.Comms.ReadPLCReg((int)SDAddr, Texts.Length, out Codes);
                // Checking E in the loop means that if the register read fails, nothing from this
                // block is listed.
                for (int i = 0; i < Texts.Length && E == ErrCodeEnum.OK; i++)
                {
                    if (Flags[i])
                    {
                        // The SM number comes from the address offset; with SMAddr 0x603C and i =
                        // 2 it gives "SM62".
                        lstErr.Items.Add(new ListViewItem(new string[] { "SM" + ((int)SMAddr - 0x6000 + i), Texts[i], Codes[i].ToString() }));
                    }
                }
            }
            return E;
        }

        public void InitErrInfoPanel()
        {
            MultiLanguage.LangErrInfoFormStruct L = MultiLanguage.LangErrInfoForm;
            lstErr.Items.Clear();
            // Each text's position in the array is its flag's offset from the start address.
            ErrCodeEnum E = ReadErrBlock(SpecRegAddrEnum.IOSMErr, SpecRegAddrEnum.IOSDErr, new string[] {
                L.ErrAlarm, L.HWDog, L.RamErr, L.Write_ReadFlashErr, L.BusErr, L.InitErr, L.ScanOverTime,
                L.NoUserCode, L.UserCodeErr, L.InterCodeCheckErr, L.ExecCode_CfgTblCheckErr, L.SSFDCheckErr, L.CfgItemNumErr,
                L.ModuleNum, L.EN_DENumOver, L.MRST_MSETErr, L.ModuleCommsErr,
                L.CalcErr, L.Div0Err, L.SqrtErr, L.BCDErr, L.DataOverflow, L.For_NextOverflow,
                L.OffsetOverflow, L.OffsetOverflowBit, L.RegOffsetOverflow, L.RegOffsetOverRange });
            if (E == ErrCodeEnum.OK)
            {
                // The CAN block is read only when the first block was read without error.
                E = ReadErrBlock(SpecRegAddrEnum.CANCheckSMErr, SpecRegAddrEnum.CANCheckSDErr, new string[] { L.CANCfgCheckErr, L.CANCheckSelfErr });
            }
            // Rows already listed from a successful block stay above the error row.
            if (E != ErrCodeEnum.OK)
            {
                lstErr.Items.Add(new ListViewItem(new string[] { "", MultiLanguage.ErrString(E) }));
            }
            else if (lstErr.Items.Count == 0)
            {
                lstErr.Items.Add(new ListViewItem(new string[] { "", L.NoErr }));
            }
        }
    }
}
