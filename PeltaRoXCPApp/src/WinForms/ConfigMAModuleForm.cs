/*
 * Manages the module list held in PLC.Data.MAList through a temp copy. The user adds modules of
 * the type chosen in the combo, up to MAModuleList.MaxCount, and deletes the selected one.
 * Selecting a list entry docks an editor for that module into the panel. TempDataToPLCData copies
 * the list back. Reads and writes go through the list's own PLC methods, and editing, reading and
 * writing are allowed only for models in AppConfig.SpecialModelList.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms.Config.Module.MAModule;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 配置页：虚拟轴与模拟量模块（PLC.Data.MAList）。在暂存的列表副本上增加、删除模块并编辑其配置。
    /// 只有 AppConfig 中列出的特殊机型在本软件中配置，其它机型提示使用专用的配置程序。
    /// </summary>
    public class ConfigMAModuleForm : Form
    {
        private static ConfigMAModuleForm _ConfigMAModuleForm = null;
        private static PLC thisPLC = null;

        private System.ComponentModel.IContainer components = null;
        private ListBox lstModule;
        private ComboBox combType;
        private Button btnAdd;
        private Button btnDel;
        private Panel panelModule;
        private Label lblInfo;
        /// <summary>
        /// The editor for the selected module, disposed and replaced whenever the selection
        /// changes.
        /// </summary>
        private BaseMAModuleForm ModuleForm;
        private MAModuleList tmpMAList;

        public static ConfigMAModuleForm GetInstance(PLC mPLC)
        {
            if (_ConfigMAModuleForm == null || _ConfigMAModuleForm.IsDisposed)
            {
                _ConfigMAModuleForm = new ConfigMAModuleForm();
            }
            thisPLC = mPLC;
            return _ConfigMAModuleForm;
        }

        private ConfigMAModuleForm()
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

        private void InitializeComponent()
        {
            this.lstModule = new ListBox();
            this.combType = new ComboBox();
            this.btnAdd = new Button();
            this.btnDel = new Button();
            this.panelModule = new Panel();
            this.lblInfo = new Label();
            this.SuspendLayout();
            this.lstModule.Location = new Point(8, 8);
            this.lstModule.Size = new Size(150, 110);
            this.lstModule.SelectedIndexChanged += new EventHandler(this.lstModule_SelectedIndexChanged);
            this.combType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combType.Location = new Point(170, 8);
            this.combType.Size = new Size(150, 20);
            this.btnAdd.Location = new Point(330, 7);
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnDel.Location = new Point(330, 37);
            this.btnDel.Size = new Size(75, 23);
            this.btnDel.Text = "Delete";
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            this.lblInfo.Location = new Point(170, 70);
            this.lblInfo.Size = new Size(280, 40);
            this.panelModule.Location = new Point(8, 124);
            this.panelModule.Size = new Size(444, 270);
            this.Controls.AddRange(new Control[] { this.lstModule, this.combType, this.btnAdd, this.btnDel, this.lblInfo, this.panelModule });
            this.ClientSize = new Size(460, 400);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ConfigMAModuleForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 当前机型是否在本软件中配置模块（下载、上载也据此决定是否传送模块配置）
        /// </summary>
        public bool IsEnableConfigMA()
        {
            return AppConfig.SpecialModelList.Contains(thisPLC.VerInfo.SelInfo.ModelName);
        }

        public void PLCDataToTempData()
        {
            tmpMAList = thisPLC.Data.MAList.Copy();
        }

        public void InitMAModulePanel()
        {
            BaseMAModuleForm.InitModuleTypeComboBox(combType);
            // If the combo has no selection after it is filled, the first type is selected so Add
            // always has a value.
            if (combType.SelectedIndex < 0)
            {
                combType.SelectedIndex = 0;
            }
            bool enable = IsEnableConfigMA();
            // For other models the list is still shown but all its controls are disabled, and the
            // label points to the separate configuration program.
            lstModule.Enabled = combType.Enabled = btnAdd.Enabled = btnDel.Enabled = enable;
            lblInfo.Text = enable ? "" : MultiLanguage.LangCommon.UseMACfgExe;
            ShowList(0);
        }

        private void ShowList(int Index)
        {
            lstModule.Items.Clear();
            for (int i = 0; i < tmpMAList.Modules.Count; i++)
            {
                short t = tmpMAList.Modules[i].Type;
                // Entries are numbered from 1 and named from ModuleTypeArr by type; a type outside
                // the array shows "?". For example, the second module of type 0 appears as "2: "
                // followed by the name of type 0.
                lstModule.Items.Add((i + 1) + ": " + ((t >= 0 && t < BaseMAModuleForm.ModuleTypeArr.Length) ? BaseMAModuleForm.ModuleTypeArr[t].Name : "?"));
            }
            // The requested index is selected if it exists, otherwise the last entry. With an
            // empty list the editor is cleared directly, because no selection change would do it.
            if (Index < lstModule.Items.Count)
            {
                lstModule.SelectedIndex = Index;
            }
            else if (lstModule.Items.Count > 0)
            {
                lstModule.SelectedIndex = lstModule.Items.Count - 1;
            }
            else
            {
                ShowModule(-1);
            }
        }

        private void ShowModule(int Index)
        {
            if (ModuleForm != null)
            {
                ModuleForm.Dispose();
                ModuleForm = null;
            }
            if (Index >= 0)
            {
                // The editor receives the module object from the temp list, so edits go into
                // tmpMAList.
                ModuleForm = BaseMAModuleForm.CreateForm(tmpMAList.Modules[Index]);
                Utility.FormDockToPanel(ModuleForm, panelModule, true);
            }
        }

        private void lstModule_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowModule(lstModule.SelectedIndex);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // When the list is full the click is ignored without a message.
            if (tmpMAList.Modules.Count >= MAModuleList.MaxCount)
            {
                return;
            }
            MAModuleList.MAModule m = new MAModuleList.MAModule();
            m.Type = (short)Utility.GetSelectCombVal(combType);
            tmpMAList.Modules.Add(m);
            ShowList(tmpMAList.Modules.Count - 1);
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            int i = lstModule.SelectedIndex;
            if (i >= 0)
            {
                tmpMAList.Modules.RemoveAt(i);
                // Reselecting the same index moves to the next module, or to the new last one when
                // the last was deleted. For example, deleting index 2 of 3 selects index 1.
                ShowList(i);
            }
        }

        public bool TempDataToPLCData()
        {
            thisPLC.Data.MAList = tmpMAList.Copy();
            return true;
        }

        public bool ReadDataFromPLC()
        {
            // For other models the method returns false without reading.
            if (!IsEnableConfigMA() || tmpMAList.ReadFromPLC(thisPLC) != ErrCodeEnum.OK)
            {
                return false;
            }
            ShowList(0);
            return true;
        }

        public bool WriteDataToPLC()
        {
            // Short-circuit evaluation means other models return false without writing.
            return IsEnableConfigMA() && tmpMAList.WriteToPLC(thisPLC) == ErrCodeEnum.OK;
        }
    }
}
