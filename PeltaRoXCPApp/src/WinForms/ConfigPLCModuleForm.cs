/*
 * Edits the expansion-module settings of one PLC through a working copy, tmpModuleData, which
 * stays null until PLCDataToTempData copies thisPLC.Data.ModuleData, so that call must come before
 * InitModulePanel or any read or write. InitModulePanel fills the type list and slot list and
 * selects slot 0, which runs ShowModule. ShowModule sets the type combo from the slot's Info and
 * shows that module's panel. Picking a type clears Info and ConfigInfo and writes the new type's
 * description. TempDataToPLCData copies the slots back to the PLC data, and ReadDataFromPLC and
 * WriteDataToPLC move each slot's registers over the PLC link.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms.Config.Module.ExModule;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 配置页：扩展模块（7个位置，PLC.Data.ModuleData）。模块类型由信息区的描述决定，
    /// 选择类型时写入描述；选"无"时信息与配置清零（下载时只写有模块的配置）。
    /// </summary>
    public class ConfigPLCModuleForm : Form
    {
        /// <summary>
        /// Shared by every use of the single form; GetInstance replaces thisPLC on each call, so a
        /// reused form works on the latest PLC.
        /// </summary>
        private static MultiLanguage.LangConfigPLCModuleFormStruct Lang = MultiLanguage.LangConfigPLCModuleForm;
        private static ConfigPLCModuleForm _ConfigPLCModuleForm = null;
        private static PLC thisPLC = null;
        /// <summary>
        /// Register stride between module info blocks: slot i's info starts at Module1Info + i *
        /// 20.
        /// </summary>
        private const int InfoRegCount = 20;

        private System.ComponentModel.IContainer components = null;
        private ListBox lstModule;
        private ComboBox combType;
        private Panel panelModule;
        /// <summary>
        /// Working copy edited by the form; nothing reaches the PLC data until TempDataToPLCData.
        /// </summary>
        private PLCModuleStruct[] tmpModuleData;
        /// <summary>
        /// True while ShowModule sets the combo by code, so combType_SelectedIndexChanged does not
        /// take that for a user choice and clear the slot's data.
        /// </summary>
        private bool IsShowing;

        public static ConfigPLCModuleForm GetInstance(PLC mPLC)
        {
            if (_ConfigPLCModuleForm == null || _ConfigPLCModuleForm.IsDisposed)
            {
                _ConfigPLCModuleForm = new ConfigPLCModuleForm();
            }
            // Set even when the form is reused, so later calls act on the PLC passed last.
            thisPLC = mPLC;
            return _ConfigPLCModuleForm;
        }

        private ConfigPLCModuleForm()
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
            this.panelModule = new Panel();
            this.SuspendLayout();
            this.lstModule.Location = new Point(8, 8);
            this.lstModule.Size = new Size(60, 110);
            this.lstModule.SelectedIndexChanged += new EventHandler(this.lstModule_SelectedIndexChanged);
            this.combType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combType.Location = new Point(80, 8);
            this.combType.Size = new Size(200, 20);
            this.combType.SelectedIndexChanged += new EventHandler(this.combType_SelectedIndexChanged);
            this.panelModule.Location = new Point(8, 124);
            this.panelModule.Size = new Size(444, 270);
            this.Controls.Add(this.lstModule);
            this.Controls.Add(this.combType);
            this.Controls.Add(this.panelModule);
            this.ClientSize = new Size(460, 400);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ConfigPLCModuleForm";
            this.ResumeLayout(false);
        }

        public void PLCDataToTempData()
        {
            // Array length follows the PLC's ModuleData, and each element is taken through Copy(),
            // so edits go to tmpModuleData until TempDataToPLCData.
            tmpModuleData = new PLCModuleStruct[thisPLC.Data.ModuleData.Length];
            for (int i = 0; i < tmpModuleData.Length; i++)
            {
                tmpModuleData[i] = thisPLC.Data.ModuleData[i].Copy();
            }
        }

        /// <summary>
        /// 类型下拉框：第0项为"无"，第 k 项对应 BaseExModuleForm.ModuleTypeArr[k-1]
        /// </summary>
        public void InitModulePanel()
        {
            // The type list is built only once; later calls keep its items and only rebuild the
            // slot list.
            if (combType.Items.Count == 0)
            {
                BaseExModuleForm.InitModuleTypeComboBox(combType);
                ItemStruct none;
                none.Name = Lang.NoModule;
                none.Value = "";
                combType.Items.Insert(0, none);
            }
            lstModule.Items.Clear();
            for (int i = 0; i < tmpModuleData.Length; i++)
            {
                lstModule.Items.Add("#" + (i + 1));
            }
            // Going to -1 first makes the change to 0 raise SelectedIndexChanged even if slot 0
            // was already selected, so slot 0 is redrawn from the fresh data; the handler ignores
            // -1.
            lstModule.SelectedIndex = -1;
            lstModule.SelectedIndex = 0;
        }

        private void ShowModule(int i)
        {
            IsShowing = true;
            // Every panel control is hidden first, so a slot with no module leaves the panel
            // empty.
            foreach (Control c in panelModule.Controls)
            {
                c.Visible = false;
            }
            BaseExModuleForm.ExModuleTypeStruct t;
            bool exist = BaseExModuleForm.GetExModuleType(tmpModuleData[i].GetModuleInfo(), out t);
            // A slot counts as a module only if its description matches a known type and Info is
            // not all zero; otherwise "None" is shown.
            if (exist && !Utility.IsAllZero(tmpModuleData[i].Info))
            {
                // Adding one skips the "None" entry at index 0.
                combType.SelectedIndex = (int)t.Type + 1;
                BaseExModuleForm.ShowForm(tmpModuleData[i], panelModule);
            }
            else
            {
                combType.SelectedIndex = 0;
            }
            IsShowing = false;
        }

        private void lstModule_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstModule.SelectedIndex >= 0)
            {
                ShowModule(lstModule.SelectedIndex);
            }
        }

        /// <summary>
        /// 改选类型：原信息和配置清零，再写入新类型的描述
        /// </summary>
        private void combType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = lstModule.SelectedIndex;
            // Returns while ShowModule is setting the combo, and when no slot is selected.
            if (IsShowing || i < 0)
            {
                return;
            }
            // Choosing "None" leaves both arrays zero, so WriteDataToPLC skips this slot.
            Array.Clear(tmpModuleData[i].Info, 0, tmpModuleData[i].Info.Length);
            Array.Clear(tmpModuleData[i].ConfigInfo, 0, tmpModuleData[i].ConfigInfo.Length);
            if (combType.SelectedIndex > 0)
            {
                tmpModuleData[i].SetInfoStr(BaseExModuleForm.ModuleTypeArr[combType.SelectedIndex - 1].Comment);
            }
            // Redraws the panel for the new type; ShowModule sets the combo again under IsShowing,
            // so this handler does not run twice.
            ShowModule(i);
        }

        public bool TempDataToPLCData()
        {
            for (int i = 0; i < tmpModuleData.Length; i++)
            {
                // Overwrites every slot in the PLC data; this method always returns true.
                thisPLC.Data.ModuleData[i] = tmpModuleData[i].Copy();
            }
            return true;
        }

        /// <summary>
        /// 每个模块读状态（8字）、信息（20字，用于识别类型）和配置（4字）
        /// </summary>
        public bool ReadDataFromPLC()
        {
            for (int i = 0; i < tmpModuleData.Length; i++)
            {
                // Each slot has 8 status registers: slot i = 2 reads from Mdoule1Status + 16. Info
                // and config come from their own blocks, 20 and 4 registers per slot.
                ErrCodeEnum err = thisPLC.Comms.ReadPLCReg((int)SpecRegAddrEnum.Mdoule1Status + i * 8, 8, out tmpModuleData[i].Status);
                // Info and config are read only after a good status read; any failure returns
                // false with the slots before it already replaced in tmpModuleData.
                if (err == ErrCodeEnum.OK && !tmpModuleData[i].InitModuleInfo(thisPLC, SpecRegAddrEnum.Module1Info + i * InfoRegCount))
                {
                    return false;
                }
                if (err == ErrCodeEnum.OK)
                {
                    err = thisPLC.Comms.ReadPLCReg((int)SpecRegAddrEnum.ExModule1ConfigInfo + i * 4, 4, out tmpModuleData[i].ConfigInfo);
                }
                if (err != ErrCodeEnum.OK)
                {
                    return false;
                }
            }
            // Math.Max turns an unselected list (-1) into slot 0.
            ShowModule(Math.Max(lstModule.SelectedIndex, 0));
            return true;
        }

        public bool WriteDataToPLC()
        {
            for (int i = 0; i < tmpModuleData.Length; i++)
            {
                // Slots with all-zero Info are skipped, since && stops before the write. Only
                // ConfigInfo is written; Info and status are not.
                if (!Utility.IsAllZero(tmpModuleData[i].Info) &&
                    thisPLC.Comms.WritePLCReg((int)SpecRegAddrEnum.ExModule1ConfigInfo + i * 4, 4, tmpModuleData[i].ConfigInfo) != ErrCodeEnum.OK)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
