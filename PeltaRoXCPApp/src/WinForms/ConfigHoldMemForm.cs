/*
 * Edits the power-failure hold start numbers: six base words and a twelve-word detail table of
 * timer and counter subtypes. PLCDataToTempData clones PLC.Data into the temp arrays.
 * InitHoldMemPanel shows them, GatherHoldMem pulls the boxes back, and the read and write methods
 * exchange them with PLC registers. A T or C word of 65535 (-1 as a short) is a flag meaning the
 * detail table applies; the two check boxes show that flag and GatherHoldMem converts them back.
 * PLCDataToTempData must run before the other methods, which index the temp arrays.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 配置页：掉电保持区。HoldMem 的 6 个字是 D、M、T、C、S、ED 保持区的起始编号（从该编号起保持）；
    /// T 或 C 的值为 65535 时改用 DetailHoldMem 中按定时器、计数器细类设置的起始编号（T 7 个、C 5 个）。
    /// </summary>
    public class ConfigHoldMemForm : Form
    {
        private static ConfigHoldMemForm _ConfigHoldMemForm = null;
        private static PLC thisPLC = null;
        /// <summary>
        /// HoldMem indexes of T (2) and C (3). Detail entries 0..6 are timer subtypes and 7..11 are
        /// counter subtypes.
        /// </summary>
        private const int DetailT = 2;
        private const int DetailC = 3;
        private const int DetailCStart = 7;

        private System.ComponentModel.IContainer components = null;
        private NumericUpDown[] numHoldMem = new NumericUpDown[6];
        private NumericUpDown[] numDetail = new NumericUpDown[12];
        private CheckBox chkDetailT;
        private CheckBox chkDetailC;
        private short[] tmpHoldMem;
        private short[] tmpDetailHoldMem;

        public static ConfigHoldMemForm GetInstance(PLC mPLC)
        {
            if (_ConfigHoldMemForm == null || _ConfigHoldMemForm.IsDisposed)
            {
                _ConfigHoldMemForm = new ConfigHoldMemForm();
            }
            thisPLC = mPLC;
            return _ConfigHoldMemForm;
        }

        private ConfigHoldMemForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private NumericUpDown AddNum(int x, int y, string Text)
        {
            Label lbl = new Label();
            lbl.Location = new Point(x, y + 3);
            lbl.Size = new Size(110, 20);
            lbl.Text = Text;
            NumericUpDown num = new NumericUpDown();
            num.Location = new Point(x + 115, y);
            num.Size = new Size(90, 21);
            // The maximum is 65534, so the flag value 65535 cannot be typed and can be set only
            // through a check box.
            num.Maximum = ushort.MaxValue - 1;
            this.Controls.Add(lbl);
            this.Controls.Add(num);
            return num;
        }

        private void InitializeComponent()
        {
            MultiLanguage.LangPLCStruct L = MultiLanguage.LangPLC;
            string[] baseNames = { "D", "M", "T", "C", "S", "ED" };
            string[] detailNames = { L.T_100ms_NoHold, L.T_100ms_Hold, L.T_10ms_NoHold, L.T_10ms_Hold, L.T_1ms_NoHold, L.T_1ms_Hold,
                L.T_ExactTime, L.C_16_Phase, L.C_32_Phase, L.C_Single_Phase, L.C_Double_Phase, L.C_AB_Phase };
            this.SuspendLayout();
            for (int i = 0; i < numHoldMem.Length; i++)
            {
                numHoldMem[i] = AddNum(8, 8 + i * 28, baseNames[i]);
            }
            for (int i = 0; i < numDetail.Length; i++)
            {
                numDetail[i] = AddNum(230, 36 + i * 28 + (i >= DetailCStart ? 28 : 0), detailNames[i]);
            }
            this.chkDetailT = new CheckBox();
            this.chkDetailT.Location = new Point(230, 8);
            this.chkDetailT.Size = new Size(200, 20);
            this.chkDetailT.Text = "T";
            this.chkDetailT.CheckedChanged += new EventHandler(this.chkDetail_CheckedChanged);
            this.chkDetailC = new CheckBox();
            this.chkDetailC.Location = new Point(230, 36 + DetailCStart * 28);
            this.chkDetailC.Size = new Size(200, 20);
            this.chkDetailC.Text = "C";
            this.chkDetailC.CheckedChanged += new EventHandler(this.chkDetail_CheckedChanged);
            this.Controls.Add(this.chkDetailT);
            this.Controls.Add(this.chkDetailC);
            this.ClientSize = new Size(460, 400);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ConfigHoldMemForm";
            this.ResumeLayout(false);
        }

        private void chkDetail_CheckedChanged(object sender, EventArgs e)
        {
            // Checking a box disables the base box of its group and enables that group's detail
            // boxes; unchecking does the reverse.
            numHoldMem[DetailT].Enabled = !chkDetailT.Checked;
            numHoldMem[DetailC].Enabled = !chkDetailC.Checked;
            for (int i = 0; i < numDetail.Length; i++)
            {
                numDetail[i].Enabled = (i < DetailCStart) ? chkDetailT.Checked : chkDetailC.Checked;
            }
        }

        public void PLCDataToTempData()
        {
            // Cloning makes edits stay in the temp arrays until TempDataToPLCData runs.
            tmpHoldMem = (short[])thisPLC.Data.HoldMem.Clone();
            tmpDetailHoldMem = (short[])thisPLC.Data.DetailHoldMem.Clone();
        }

        public void InitHoldMemPanel()
        {
            for (int i = 0; i < numHoldMem.Length; i++)
            {
                // The flag is shown as 0 because 65535 is above the box maximum. For example, -1
                // casts to 65535 and is displayed as 0, and the check box below takes the flag
                // instead.
                Utility.SetUIControl(numHoldMem[i], (ushort)tmpHoldMem[i] == ushort.MaxValue ? 0 : (ushort)tmpHoldMem[i]);
            }
            for (int i = 0; i < numDetail.Length; i++)
            {
                Utility.SetUIControl(numDetail[i], (ushort)tmpDetailHoldMem[i]);
            }
            chkDetailT.Checked = (ushort)tmpHoldMem[DetailT] == ushort.MaxValue;
            chkDetailC.Checked = (ushort)tmpHoldMem[DetailC] == ushort.MaxValue;
            // The handler is called directly because CheckedChanged does not fire when the value
            // is unchanged, and the enabled states still need syncing.
            chkDetail_CheckedChanged(null, null);
        }

        private void GatherHoldMem()
        {
            for (int i = 0; i < numHoldMem.Length; i++)
            {
                // The double cast stores values above 32767 bit for bit. For example, 40000 is
                // stored as -25536 and reads back as 40000 through (ushort).
                tmpHoldMem[i] = (short)(ushort)numHoldMem[i].Value;
            }
            for (int i = 0; i < numDetail.Length; i++)
            {
                tmpDetailHoldMem[i] = (short)(ushort)numDetail[i].Value;
            }
            if (chkDetailT.Checked)
            {
                // -1 has the same 16 bits as 65535, which sets the flag that the PLC and
                // ReadDataFromPLC check.
                tmpHoldMem[DetailT] = -1;
            }
            if (chkDetailC.Checked)
            {
                tmpHoldMem[DetailC] = -1;
            }
        }

        public bool TempDataToPLCData()
        {
            GatherHoldMem();
            thisPLC.Data.HoldMem = (short[])tmpHoldMem.Clone();
            thisPLC.Data.DetailHoldMem = (short[])tmpDetailHoldMem.Clone();
            return true;
        }

        /// <summary>
        /// 细类表只在 T 或 C 为 65535 时读写（与下载、上载相同）
        /// </summary>
        public bool ReadDataFromPLC()
        {
            short[] val;
            // The word count comes from the existing temp array (6), starting at the D hold
            // address.
            if (thisPLC.Comms.ReadPLCReg((int)SpecRegAddrEnum.HoldMem_D, tmpHoldMem.Length, out val) != ErrCodeEnum.OK)
            {
                return false;
            }
            tmpHoldMem = val;
            // The detail table is read only when a flag is set. Otherwise tmpDetailHoldMem keeps
            // its previous values.
            if ((ushort)tmpHoldMem[DetailT] == ushort.MaxValue || (ushort)tmpHoldMem[DetailC] == ushort.MaxValue)
            {
                if (thisPLC.Comms.ReadPLCReg((int)SpecRegAddrEnum.HoldMem_Detail_T_C, tmpDetailHoldMem.Length, out val) != ErrCodeEnum.OK)
                {
                    return false;
                }
                tmpDetailHoldMem = val;
            }
            InitHoldMemPanel();
            return true;
        }

        public bool WriteDataToPLC()
        {
            // Gathering first makes the on-screen values, including the check box flags, the ones
            // written.
            GatherHoldMem();
            if (thisPLC.Comms.WritePLCReg((int)SpecRegAddrEnum.HoldMem_D, tmpHoldMem.Length, tmpHoldMem) != ErrCodeEnum.OK)
            {
                return false;
            }
            // The detail table is written only when a flag is set. A false return here means the
            // base words were already written.
            if ((ushort)tmpHoldMem[DetailT] == ushort.MaxValue || (ushort)tmpHoldMem[DetailC] == ushort.MaxValue)
            {
                return thisPLC.Comms.WritePLCReg((int)SpecRegAddrEnum.HoldMem_Detail_T_C, tmpDetailHoldMem.Length, tmpDetailHoldMem) == ErrCodeEnum.OK;
            }
            return true;
        }
    }
}
