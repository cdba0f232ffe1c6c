namespace PeltaRo.XCPApp.WinForms
{
    partial class InitRegValForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitRegValForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSStyle = new System.Windows.Forms.ToolStrip();
            this.toolBtnDec = new System.Windows.Forms.ToolStripButton();
            this.toolBtnBin = new System.Windows.Forms.ToolStripButton();
            this.toolBtnHex = new System.Windows.Forms.ToolStripButton();
            this.toolBtnUnsiged = new System.Windows.Forms.ToolStripButton();
            this.toolBtnAscii = new System.Windows.Forms.ToolStripButton();
            this.toolBtnSplter = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnUpload = new System.Windows.Forms.ToolStripButton();
            this.toolBtnDownload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolLblStyle = new System.Windows.Forms.ToolStripLabel();
            this.toolTxtDefaultVal = new System.Windows.Forms.ToolStripTextBox();
            this.DGRec = new PeltaRo.XCPApp.UserControl.MyDataGridView(this.components);
            this.DGRecDetail = new PeltaRo.XCPApp.UserControl.MyDataGridView(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStripSStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGRec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGRecDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.DGRec);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.DGRecDetail);
            this.splitContainer1.Panel2.Controls.Add(this.toolStripSStyle);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripSStyle
            // 
            this.toolStripSStyle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnDec,
            this.toolBtnBin,
            this.toolBtnHex,
            this.toolBtnUnsiged,
            this.toolBtnAscii,
            this.toolBtnSplter,
            this.toolBtnUpload,
            this.toolBtnDownload,
            this.toolStripSeparator1,
            this.toolLblStyle,
            this.toolTxtDefaultVal});
            resources.ApplyResources(this.toolStripSStyle, "toolStripSStyle");
            this.toolStripSStyle.Name = "toolStripSStyle";
            // 
            // toolBtnDec
            // 
            this.toolBtnDec.Checked = true;
            this.toolBtnDec.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolBtnDec.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolBtnDec, "toolBtnDec");
            this.toolBtnDec.Name = "toolBtnDec";
            this.toolBtnDec.Tag = "0";
            this.toolBtnDec.Click += new System.EventHandler(this.toolStripButton20_Click);
            // 
            // toolBtnBin
            // 
            this.toolBtnBin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolBtnBin, "toolBtnBin");
            this.toolBtnBin.Name = "toolBtnBin";
            this.toolBtnBin.Tag = "1";
            this.toolBtnBin.Click += new System.EventHandler(this.toolStripButton20_Click);
            // 
            // toolBtnHex
            // 
            this.toolBtnHex.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolBtnHex, "toolBtnHex");
            this.toolBtnHex.Name = "toolBtnHex";
            this.toolBtnHex.Tag = "3";
            this.toolBtnHex.Click += new System.EventHandler(this.toolStripButton20_Click);
            // 
            // toolBtnUnsiged
            // 
            this.toolBtnUnsiged.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolBtnUnsiged, "toolBtnUnsiged");
            this.toolBtnUnsiged.Name = "toolBtnUnsiged";
            this.toolBtnUnsiged.Tag = "4";
            this.toolBtnUnsiged.Click += new System.EventHandler(this.toolStripButton20_Click);
            // 
            // toolBtnAscii
            // 
            this.toolBtnAscii.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolBtnAscii, "toolBtnAscii");
            this.toolBtnAscii.Name = "toolBtnAscii";
            this.toolBtnAscii.Tag = "5";
            this.toolBtnAscii.Click += new System.EventHandler(this.toolStripButton20_Click);
            // 
            // toolBtnSplter
            // 
            this.toolBtnSplter.Name = "toolBtnSplter";
            resources.ApplyResources(this.toolBtnSplter, "toolBtnSplter");
            // 
            // toolBtnUpload
            // 
            this.toolBtnUpload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolBtnUpload, "toolBtnUpload");
            this.toolBtnUpload.Name = "toolBtnUpload";
            this.toolBtnUpload.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolBtnDownload
            // 
            this.toolBtnDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolBtnDownload, "toolBtnDownload");
            this.toolBtnDownload.Name = "toolBtnDownload";
            this.toolBtnDownload.Click += new System.EventHandler(this.toolBtnDownload_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolLblStyle
            // 
            this.toolLblStyle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolLblStyle, "toolLblStyle");
            this.toolLblStyle.Name = "toolLblStyle";
            // 
            // toolTxtDefaultVal
            // 
            this.toolTxtDefaultVal.Name = "toolTxtDefaultVal";
            resources.ApplyResources(this.toolTxtDefaultVal, "toolTxtDefaultVal");
            this.toolTxtDefaultVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripButton7_KeyDown);
            // 
            // DGRec
            // 
            this.DGRec.AllowUserToAddRows = false;
            this.DGRec.AllowUserToDeleteRows = false;
            this.DGRec.AllowUserToResizeRows = false;
            this.DGRec.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGRec.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGRec.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGRec.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.DGRec, "DGRec");
            this.DGRec.MultiSelect = false;
            this.DGRec.Name = "DGRec";
            this.DGRec.RowTemplate.Height = 23;
            this.DGRec.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGRec.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DGRec_CellBeginEdit);
            this.DGRec.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DGRec_MouseClick);
            this.DGRec.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGRec_CellEndEdit);
            this.DGRec.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGRec_CellMouseDoubleClick);
            this.DGRec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DGRec_KeyDown);
            // 
            // DGRecDetail
            // 
            this.DGRecDetail.AllowUserToAddRows = false;
            this.DGRecDetail.AllowUserToDeleteRows = false;
            this.DGRecDetail.AllowUserToResizeRows = false;
            this.DGRecDetail.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGRecDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DGRecDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGRecDetail.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.DGRecDetail, "DGRecDetail");
            this.DGRecDetail.Name = "DGRecDetail";
            this.DGRecDetail.RowTemplate.Height = 23;
            this.DGRecDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.DGRecDetail.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DGRecDetail_CellBeginEdit);
            this.DGRecDetail.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGRecDetail_CellEndEdit);
            this.DGRecDetail.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGRecDetail_CellMouseDoubleClick);
            this.DGRecDetail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DGRecDetail_KeyDown);
            // 
            // InitRegValForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.HideOnClose = true;
            this.Name = "InitRegValForm";
            this.Load += new System.EventHandler(this.InitRegValForm_Load);
            this.Activated += new System.EventHandler(this.InitRegValForm_Activated);
            this.Enter += new System.EventHandler(this.InitRegValForm_Enter);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStripSStyle.ResumeLayout(false);
            this.toolStripSStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGRec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DGRecDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStrip toolStripSStyle;
        private System.Windows.Forms.ToolStripButton toolBtnDec;
        private System.Windows.Forms.ToolStripButton toolBtnBin;
        private System.Windows.Forms.ToolStripButton toolBtnHex;
        private System.Windows.Forms.ToolStripButton toolBtnUnsiged;
        private System.Windows.Forms.ToolStripButton toolBtnAscii;
        private System.Windows.Forms.ToolStripSeparator toolBtnSplter;
        private System.Windows.Forms.ToolStripButton toolBtnUpload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolLblStyle;
        private System.Windows.Forms.ToolStripTextBox toolTxtDefaultVal;
        private System.Windows.Forms.ToolStripButton toolBtnDownload;
        public PeltaRo.XCPApp.UserControl.MyDataGridView DGRec;
        public PeltaRo.XCPApp.UserControl.MyDataGridView DGRecDetail;
    }
}
