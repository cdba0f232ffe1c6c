/*
 * Edits motion parameters as a grid of register address strings and integer values.
 * PLCDataToTempData copies PLC.Data.MotionCfg into a reused temp object, and InitMotionPanel lists
 * its entries. GatherMotion rebuilds the temp list from the grid, rejecting the first bad row.
 * TempDataToPLCData copies the temp list back. ReadDataFromPLC and WriteDataToPLC gather first,
 * then call the temp object's own PLC methods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 配置页：运动控制参数（PLC.Data.MotionCfg）。每行一个参数：寄存器地址串（如 "SD8010_2_4_3"：
    /// 寄存器、占用寄存器数、位偏移、位数）和值；可增删行。
    /// </summary>
    public class ConfigMotionForm : Form
    {
        private static ConfigMotionForm _ConfigMotionForm = null;
        private static PLC thisPLC = null;

        private System.ComponentModel.IContainer components = null;
        private DataGridView DG;
        /// <summary>
        /// Created once and refilled by MotionConfig.Copy, whose first argument is the source and
        /// second the destination, as the two calls show.
        /// </summary>
        private MotionConfig tmpMotionCfg = new MotionConfig();

        public static ConfigMotionForm GetInstance(PLC mPLC)
        {
            if (_ConfigMotionForm == null || _ConfigMotionForm.IsDisposed)
            {
                _ConfigMotionForm = new ConfigMotionForm();
            }
            thisPLC = mPLC;
            return _ConfigMotionForm;
        }

        private ConfigMotionForm()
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
            this.DG = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();
            this.SuspendLayout();
            this.DG.AllowUserToAddRows = true;
            this.DG.AllowUserToDeleteRows = true;
            this.DG.ColumnCount = 2;
            this.DG.Columns[0].HeaderText = "Reg";
            this.DG.Columns[0].Width = 200;
            this.DG.Columns[1].HeaderText = "Value";
            this.DG.Location = new Point(8, 8);
            this.DG.Name = "DG";
            this.DG.Size = new Size(444, 384);
            this.Controls.Add(this.DG);
            this.ClientSize = new Size(460, 400);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ConfigMotionForm";
            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();
            this.ResumeLayout(false);
        }

        public void PLCDataToTempData()
        {
            MotionConfig.Copy(thisPLC.Data.MotionCfg, tmpMotionCfg);
        }

        public void InitMotionPanel()
        {
            DG.Rows.Clear();
            foreach (MotionConfig.MotionData d in tmpMotionCfg.Datas)
            {
                DG.Rows.Add(d.RegAddr, d.Val.ToString());
            }
        }

        /// <summary>
        /// 表格--->暂存数据；地址串须能解析，值须为整数
        /// </summary>
        private bool GatherMotion()
        {
            // The list is cleared first, so a failed validation leaves only the rows before the
            // bad one.
            tmpMotionCfg.Datas.Clear();
            foreach (DataGridViewRow row in DG.Rows)
            {
                // The grid's placeholder row for new entries is skipped.
                if (row.IsNewRow)
                {
                    continue;
                }
                int val;
                string addr = (row.Cells[0].Value == null) ? "" : row.Cells[0].Value.ToString();
                string sval = (row.Cells[1].Value == null) ? "" : row.Cells[1].Value.ToString();
                try
                {
                    // A ParseRegAddr is built only as a validity check and then discarded; any
                    // exception means the address is invalid. An empty cell becomes "" and goes
                    // through the same check.
                    new MotionConfig.ParseRegAddr(new MotionConfig.MotionData(addr, 0));
                }
                catch (Exception)
                {
                    DG.CurrentCell = row.Cells[0];
                    Utility.ShowErrMsg(MultiLanguage.LangUtility.InputRegErr);
                    return false;
                }
                if (!int.TryParse(sval, out val))
                {
                    DG.CurrentCell = row.Cells[1];
                    Utility.ShowErrMsg(MultiLanguage.LangUtility.InputErr);
                    return false;
                }
                // The address is stored as the original string.
                tmpMotionCfg.Datas.Add(new MotionConfig.MotionData(addr, val));
            }
            return true;
        }

        public bool TempDataToPLCData()
        {
            if (!GatherMotion())
            {
                return false;
            }
            MotionConfig.Copy(tmpMotionCfg, thisPLC.Data.MotionCfg);
            return true;
        }

        public bool ReadDataFromPLC()
        {
            // The grid is gathered first, so the temp list matches the rows on screen when
            // ReadFromPLC runs, and an invalid row stops the read.
            if (!GatherMotion() || tmpMotionCfg.ReadFromPLC(thisPLC) != ErrCodeEnum.OK)
            {
                return false;
            }
            InitMotionPanel();
            return true;
        }

        public bool WriteDataToPLC()
        {
            // An invalid row blocks the write.
            return GatherMotion() && tmpMotionCfg.WriteToPLC(thisPLC) == ErrCodeEnum.OK;
        }
    }
}
