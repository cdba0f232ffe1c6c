/*
 * Edits the body IO settings: the input filter time plus three 16-bit tables (input map, output
 * map and input property) shown as three grid columns with one row per entry. PLCDataToTempData
 * clones PLC.Data into temp storage. InitIOPanel fills the controls, GatherIO parses them back,
 * and the read and write methods exchange values with PLC registers. The filter time is always
 * transferred. The tables are transferred and editable only when the model name appears in
 * AppConfig.SpecialModelList.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 配置页：本体 IO。输入滤波时间（IOFilterTime）对所有机型有效；
    /// 输入/输出映射与输入属性（各64字）只有 AppConfig 中列出的特殊机型可以配置。
    /// </summary>
    public class ConfigIOForm : Form
    {
        private static ConfigIOForm _ConfigIOForm = null;
        private static PLC thisPLC = null;

        private System.ComponentModel.IContainer components = null;
        private Label lblFilter;
        private NumericUpDown numFilter;
        private DataGridView DG;
        private ushort tmpIOFilterTime;
        /// <summary>
        /// Index 0 is the input map, 1 the output map and 2 the input property. The grid row count
        /// comes from index 0, so the other two must be at least as long.
        /// </summary>
        private short[][] tmpIO = new short[3][];

        public static ConfigIOForm GetInstance(PLC mPLC)
        {
            if (_ConfigIOForm == null || _ConfigIOForm.IsDisposed)
            {
                _ConfigIOForm = new ConfigIOForm();
            }
            thisPLC = mPLC;
            return _ConfigIOForm;
        }

        private ConfigIOForm()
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
            this.lblFilter = new Label();
            this.numFilter = new NumericUpDown();
            this.DG = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();
            this.SuspendLayout();
            this.lblFilter.Location = new Point(8, 11);
            this.lblFilter.Size = new Size(120, 20);
            this.lblFilter.Text = MultiLanguage.LangPLCConfigBaseForm.Filter;
            this.numFilter.Location = new Point(130, 8);
            this.numFilter.Size = new Size(90, 21);
            this.numFilter.Maximum = ushort.MaxValue;
            this.DG.AllowUserToAddRows = false;
            this.DG.AllowUserToDeleteRows = false;
            this.DG.ColumnCount = 3;
            this.DG.Columns[0].HeaderText = "I Map";
            this.DG.Columns[1].HeaderText = "O Map";
            this.DG.Columns[2].HeaderText = "I Prop";
            this.DG.Location = new Point(8, 38);
            this.DG.Name = "DG";
            this.DG.RowHeadersWidth = 60;
            this.DG.Size = new Size(444, 354);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.numFilter);
            this.Controls.Add(this.DG);
            this.ClientSize = new Size(460, 400);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ConfigIOForm";
            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 当前机型能否配置IO映射与属性（下载、上载也据此决定是否传送它们）
        /// </summary>
        public bool IsConfigIO
        {
            get
            {
                // The check is an exact Contains match on the selected model name.
                return AppConfig.SpecialModelList.Contains(thisPLC.VerInfo.SelInfo.ModelName);
            }
        }

        public void PLCDataToTempData()
        {
            tmpIOFilterTime = thisPLC.Data.IOFilterTime;
            tmpIO[0] = (short[])thisPLC.Data.IO_I_Map.Clone();
            tmpIO[1] = (short[])thisPLC.Data.IO_O_Map.Clone();
            tmpIO[2] = (short[])thisPLC.Data.IO_I_Prop.Clone();
        }

        public void InitIOPanel()
        {
            // The box maximum is 65535, so every ushort filter time fits.
            numFilter.Value = tmpIOFilterTime;
            // For other models the grid is still filled but disabled, so the values are visible
            // but read-only.
            DG.Enabled = IsConfigIO;
            DG.RowCount = tmpIO[0].Length;
            for (int i = 0; i < DG.RowCount; i++)
            {
                DG.Rows[i].HeaderCell.Value = i.ToString();
                for (int j = 0; j < 3; j++)
                {
                    // Cells hold strings, and GatherIO parses them back as shorts.
                    DG[j, i].Value = tmpIO[j][i].ToString();
                }
            }
        }

        private bool GatherIO()
        {
            tmpIOFilterTime = (ushort)numFilter.Value;
            for (int i = 0; i < DG.RowCount; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // A null cell or text that is not a short (for example "70000" or "abc") gets
                    // focus and an error message, and gathering stops. Cells parsed before it have
                    // already been written into tmpIO.
                    if (DG[j, i].Value == null || !short.TryParse(DG[j, i].Value.ToString(), out tmpIO[j][i]))
                    {
                        DG.CurrentCell = DG[j, i];
                        Utility.ShowErrMsg(MultiLanguage.LangUtility.InputErr);
                        return false;
                    }
                }
            }
            return true;
        }

        public bool TempDataToPLCData()
        {
            // Nothing reaches PLC.Data if any cell fails to parse.
            if (!GatherIO())
            {
                return false;
            }
            thisPLC.Data.IOFilterTime = tmpIOFilterTime;
            thisPLC.Data.IO_I_Map = (short[])tmpIO[0].Clone();
            thisPLC.Data.IO_O_Map = (short[])tmpIO[1].Clone();
            thisPLC.Data.IO_I_Prop = (short[])tmpIO[2].Clone();
            return true;
        }

        public bool ReadDataFromPLC()
        {
            // The filter time is read first. A failure returns before any table is read.
            if (thisPLC.Comms.ReadPLCReg((int)SpecRegAddrEnum.IOFilterTime, out tmpIOFilterTime) != ErrCodeEnum.OK)
            {
                return false;
            }
            if (IsConfigIO)
            {
                int[] addr = { (int)SpecRegAddrEnum.IO_I_Map, (int)SpecRegAddrEnum.IO_O_Map, (int)SpecRegAddrEnum.IO_I_Prop };
                for (int j = 0; j < 3; j++)
                {
                    // Each read replaces tmpIO[j], with its word count taken from the current
                    // array length.
                    if (thisPLC.Comms.ReadPLCReg(addr[j], tmpIO[j].Length, out tmpIO[j]) != ErrCodeEnum.OK)
                    {
                        return false;
                    }
                }
            }
            InitIOPanel();
            return true;
        }

        public bool WriteDataToPLC()
        {
            // An invalid grid blocks the whole write, including the filter time.
            if (!GatherIO() || thisPLC.Comms.WritePLCReg((int)SpecRegAddrEnum.IOFilterTime, tmpIOFilterTime) != ErrCodeEnum.OK)
            {
                return false;
            }
            if (IsConfigIO)
            {
                int[] addr = { (int)SpecRegAddrEnum.IO_I_Map, (int)SpecRegAddrEnum.IO_O_Map, (int)SpecRegAddrEnum.IO_I_Prop };
                for (int j = 0; j < 3; j++)
                {
                    if (thisPLC.Comms.WritePLCReg(addr[j], tmpIO[j].Length, tmpIO[j]) != ErrCodeEnum.OK)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
