namespace PeltaRo.XCPApp.WinForms
{
    partial class TCP_IPForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TCP_IPForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolBtnAddTBOX = new System.Windows.Forms.ToolStripButton();
            this.toolBtnAddGBOX = new System.Windows.Forms.ToolStripButton();
            this.toolBtnEdit = new System.Windows.Forms.ToolStripButton();
            this.toolBtnDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnImport = new System.Windows.Forms.ToolStripButton();
            this.toolBtnExport = new System.Windows.Forms.ToolStripButton();
            this.DG = new System.Windows.Forms.DataGridView();
            this.openDlg = new System.Windows.Forms.OpenFileDialog();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AccessibleDescription = null;
            this.toolStrip1.AccessibleName = null;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackgroundImage = null;
            this.toolStrip1.Font = null;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnAddTBOX,
            this.toolBtnAddGBOX,
            this.toolBtnEdit,
            this.toolBtnDel,
            this.toolStripSeparator1,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripSeparator2,
            this.toolBtnImport,
            this.toolBtnExport});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolBtnAddTBOX
            // 
            this.toolBtnAddTBOX.AccessibleDescription = null;
            this.toolBtnAddTBOX.AccessibleName = null;
            resources.ApplyResources(this.toolBtnAddTBOX, "toolBtnAddTBOX");
            this.toolBtnAddTBOX.BackgroundImage = null;
            this.toolBtnAddTBOX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBtnAddTBOX.Name = "toolBtnAddTBOX";
            this.toolBtnAddTBOX.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolBtnAddGBOX
            // 
            this.toolBtnAddGBOX.AccessibleDescription = null;
            this.toolBtnAddGBOX.AccessibleName = null;
            resources.ApplyResources(this.toolBtnAddGBOX, "toolBtnAddGBOX");
            this.toolBtnAddGBOX.BackgroundImage = null;
            this.toolBtnAddGBOX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBtnAddGBOX.Name = "toolBtnAddGBOX";
            this.toolBtnAddGBOX.Click += new System.EventHandler(this.toolBtnAddGBOX_Click);
            // 
            // toolBtnEdit
            // 
            this.toolBtnEdit.AccessibleDescription = null;
            this.toolBtnEdit.AccessibleName = null;
            resources.ApplyResources(this.toolBtnEdit, "toolBtnEdit");
            this.toolBtnEdit.BackgroundImage = null;
            this.toolBtnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBtnEdit.Name = "toolBtnEdit";
            this.toolBtnEdit.Click += new System.EventHandler(this.toolBtnEdit_Click);
            // 
            // toolBtnDel
            // 
            this.toolBtnDel.AccessibleDescription = null;
            this.toolBtnDel.AccessibleName = null;
            resources.ApplyResources(this.toolBtnDel, "toolBtnDel");
            this.toolBtnDel.BackgroundImage = null;
            this.toolBtnDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBtnDel.Name = "toolBtnDel";
            this.toolBtnDel.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.AccessibleDescription = null;
            this.toolStripButton3.AccessibleName = null;
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.BackgroundImage = null;
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.AccessibleDescription = null;
            this.toolStripButton4.AccessibleName = null;
            resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
            this.toolStripButton4.BackgroundImage = null;
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AccessibleDescription = null;
            this.toolStripSeparator2.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolBtnImport
            // 
            this.toolBtnImport.AccessibleDescription = null;
            this.toolBtnImport.AccessibleName = null;
            resources.ApplyResources(this.toolBtnImport, "toolBtnImport");
            this.toolBtnImport.BackgroundImage = null;
            this.toolBtnImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBtnImport.Name = "toolBtnImport";
            this.toolBtnImport.Click += new System.EventHandler(this.toolBtnImport_Click);
            // 
            // toolBtnExport
            // 
            this.toolBtnExport.AccessibleDescription = null;
            this.toolBtnExport.AccessibleName = null;
            resources.ApplyResources(this.toolBtnExport, "toolBtnExport");
            this.toolBtnExport.BackgroundImage = null;
            this.toolBtnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBtnExport.Name = "toolBtnExport";
            this.toolBtnExport.Click += new System.EventHandler(this.toolBtnExport_Click);
            // 
            // DG
            // 
            this.DG.AccessibleDescription = null;
            this.DG.AccessibleName = null;
            this.DG.AllowUserToAddRows = false;
            this.DG.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.DG, "DG");
            this.DG.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DG.BackgroundImage = null;
            this.DG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG.Font = null;
            this.DG.Name = "DG";
            this.DG.ReadOnly = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ScrollBar;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DG.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.DG.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.DG.RowTemplate.Height = 18;
            this.DG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DG.DoubleClick += new System.EventHandler(this.DG_DoubleClick);
            this.DG.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DG_KeyDown);
            this.DG.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_CellEnter);
            this.DG.SelectionChanged += new System.EventHandler(this.DG_SelectionChanged);
            // 
            // openDlg
            // 
            this.openDlg.DefaultExt = "xmd";
            this.openDlg.FileName = "IPDevices.xmd";
            resources.ApplyResources(this.openDlg, "openDlg");
            // 
            // saveDlg
            // 
            this.saveDlg.DefaultExt = "xmd";
            this.saveDlg.FileName = "IPDevices.xmd";
            resources.ApplyResources(this.saveDlg, "saveDlg");
            // 
            // TCP_IPForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.DG);
            this.Controls.Add(this.toolStrip1);
            this.Font = null;
            this.Name = "TCP_IPForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.TCP_IPForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TCP_IPForm_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolBtnEdit;
        private System.Windows.Forms.ToolStripButton toolBtnDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.DataGridView DG;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolBtnAddTBOX;
        private System.Windows.Forms.ToolStripButton toolBtnAddGBOX;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolBtnImport;
        private System.Windows.Forms.ToolStripButton toolBtnExport;
        private System.Windows.Forms.OpenFileDialog openDlg;
        private System.Windows.Forms.SaveFileDialog saveDlg;
    }
}
