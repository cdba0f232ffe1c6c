/*
 * Fills a two-column name and value list with facts read from the connected PLC. Firmware identity
 * and versions come from GetPLCVerInfo, and user program space comes from one special register.
 * Both reads must succeed; otherwise the list holds a single offline row with the error text.
 * GetInstance keeps one panel, bound to the PLC it was first built with.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// PLC信息窗口中的PLC自身信息面板：从PLC读出的型号、固件版本和用户程序空间。
    /// </summary>
    public class PLCSelfInfoForm : Form
    {
        private static PLCSelfInfoForm _PLCSelfInfoForm;
        private PLC thisPLC;
        private ListView lstInfo;

        /// <summary>
        /// mPLC is used only when a new instance is built, as for the other panels.
        /// </summary>
        public static PLCSelfInfoForm GetInstance(PLC mPLC)
        {
            if (_PLCSelfInfoForm == null || _PLCSelfInfoForm.IsDisposed)
            {
                _PLCSelfInfoForm = new PLCSelfInfoForm(mPLC);
            }
            return _PLCSelfInfoForm;
        }

        private PLCSelfInfoForm(PLC mPLC)
        {
            InitializeComponent();
            thisPLC = mPLC;
        }

        private void InitializeComponent()
        {
            this.lstInfo = new ListView();
            this.SuspendLayout();
            this.lstInfo.Dock = DockStyle.Fill;
            this.lstInfo.View = View.Details;
            this.lstInfo.FullRowSelect = true;
            this.lstInfo.HeaderStyle = ColumnHeaderStyle.None;
            this.lstInfo.Columns.Add("", 150);
            this.lstInfo.Columns.Add("", 220);
            this.lstInfo.Name = "lstInfo";
            this.Controls.Add(this.lstInfo);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "PLCSelfInfoForm";
            this.ResumeLayout(false);
        }

        private void AddItem(string Name, object Val)
        {
            // Val must not be null, since it is turned into text with ToString.
            lstInfo.Items.Add(new ListViewItem(new string[] { Name, Val.ToString() }));
        }

        public void InitSelfInfoPanel()
        {
            lstInfo.Items.Clear();
            PLCFWInfoStruct FWInfo;
            short UserSpaceSize = 0;
            ErrCodeEnum E = thisPLC.Comms.GetPLCVerInfo(out FWInfo);
            if (E == ErrCodeEnum.OK)
            {
                // The register is read only after the version query succeeded.
                E = thisPLC.Comms.ReadPLCReg((int)SpecRegAddrEnum.UserSpaceSize, out UserSpaceSize);
            }
            if (E != ErrCodeEnum.OK)
            {
                AddItem(MultiLanguage.LangMainForm.Offline, MultiLanguage.ErrString(E));
                return;
            }
            // The serial and model numbers from the firmware are looked up to show the names the
            // user sees.
            PLCSelStruct Sel = SerialSelForm.GetSerialModelInfo(FWInfo.CurFWSerialNo, FWInfo.CurFWModelNo);
            AddItem("PLC", Sel.UserSeeSeriesName + " " + Sel.UserSeeModelName);
            AddItem("PLC type", FWInfo.CurPLCType);
            AddItem("Serial / model No.", FWInfo.CurFWSerialNo + " / " + FWInfo.CurFWModelNo);
            AddItem("System firmware", FWInfo.CurSysFWVerNoMin + " - " + FWInfo.CurSysFWVerNo);
            AddItem("Serial firmware", FWInfo.CurSerialFWVerNoMin + " - " + FWInfo.CurSerialFWVerNo);
            AddItem("Firmware", FWInfo.CurFWVerMes);
            AddItem("Version", FWInfo.CurSoftVerMes);
            // The register is read as a signed short, and the cast shows it unsigned. For example,
            // a raw value of -32768 displays as 32768 KB.
            AddItem("User space", (ushort)UserSpaceSize + " KB");
        }
    }
}
