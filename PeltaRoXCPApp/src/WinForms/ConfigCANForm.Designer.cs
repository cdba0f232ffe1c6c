namespace PeltaRo.XCPApp.WinForms
{
    partial class ConfigCANForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip menuCan;
        private System.Windows.Forms.ToolStripMenuItem toolMnuAdd;
        private System.Windows.Forms.ToolStripMenuItem toolMnuDel;
        private System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.DataGridView DGCan;
        private System.Windows.Forms.TreeView treeVCAN;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtFreq;
        private System.Windows.Forms.ComboBox combCANBaudRate;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown UpDownMasterNum;
        private System.Windows.Forms.NumericUpDown UpDownSelfNum;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigCANForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuCan = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolMnuAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuDel = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.DGCan = new System.Windows.Forms.DataGridView();
            this.treeVCAN = new System.Windows.Forms.TreeView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.UpDownMasterNum = new System.Windows.Forms.NumericUpDown();
            this.UpDownSelfNum = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtFreq = new System.Windows.Forms.TextBox();
            this.combCANBaudRate = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.menuCan.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGCan)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownMasterNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownSelfNum)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuCan
            // 
            this.menuCan.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuAdd,
            this.toolMnuDel});
            this.menuCan.Name = "menuCan";
            resources.ApplyResources(this.menuCan, "menuCan");
            // 
            // toolMnuAdd
            // 
            this.toolMnuAdd.Name = "toolMnuAdd";
            resources.ApplyResources(this.toolMnuAdd, "toolMnuAdd");
            this.toolMnuAdd.Click += new System.EventHandler(this.toolMnuAdd_Click);
            // 
            // toolMnuDel
            // 
            this.toolMnuDel.Name = "toolMnuDel";
            resources.ApplyResources(this.toolMnuDel, "toolMnuDel");
            this.toolMnuDel.Click += new System.EventHandler(this.toolMnuDel_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnDelete);
            this.groupBox3.Controls.Add(this.btnAdd);
            this.groupBox3.Controls.Add(this.DGCan);
            this.groupBox3.Controls.Add(this.treeVCAN);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            //
            // btnDelete
            //
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.toolMnuDel_Click);
            //
            // btnAdd
            //
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.toolMnuAdd_Click);
            // 
            // DGCan
            // 
            this.DGCan.AllowUserToAddRows = false;
            this.DGCan.AllowUserToDeleteRows = false;
            this.DGCan.AllowUserToResizeRows = false;
            this.DGCan.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGCan.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGCan.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGCan.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.DGCan, "DGCan");
            this.DGCan.MultiSelect = false;
            this.DGCan.Name = "DGCan";
            this.DGCan.RowHeadersVisible = false;
            this.DGCan.RowTemplate.Height = 23;
            this.DGCan.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGCan.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGCan_RowEnter);
            this.DGCan.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGCan_CellEndEdit);
            // 
            // treeVCAN
            // 
            this.treeVCAN.ContextMenuStrip = this.menuCan;
            this.treeVCAN.HideSelection = false;
            resources.ApplyResources(this.treeVCAN, "treeVCAN");
            this.treeVCAN.Name = "treeVCAN";
            this.treeVCAN.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeVCAN_NodeMouseClick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.UpDownMasterNum);
            this.groupBox2.Controls.Add(this.UpDownSelfNum);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label17);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // UpDownMasterNum
            // 
            resources.ApplyResources(this.UpDownMasterNum, "UpDownMasterNum");
            this.UpDownMasterNum.Maximum = new decimal(new int[] {
            1022,
            0,
            0,
            0});
            this.UpDownMasterNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UpDownMasterNum.Name = "UpDownMasterNum";
            this.UpDownMasterNum.Value = new decimal(new int[] {
            1022,
            0,
            0,
            0});
            // 
            // UpDownSelfNum
            // 
            resources.ApplyResources(this.UpDownSelfNum, "UpDownSelfNum");
            this.UpDownSelfNum.Maximum = new decimal(new int[] {
            1022,
            0,
            0,
            0});
            this.UpDownSelfNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UpDownSelfNum.Name = "UpDownSelfNum";
            this.UpDownSelfNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtFreq);
            this.groupBox1.Controls.Add(this.combCANBaudRate);
            this.groupBox1.Controls.Add(this.label18);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // txtFreq
            // 
            resources.ApplyResources(this.txtFreq, "txtFreq");
            this.txtFreq.Name = "txtFreq";
            // 
            // combCANBaudRate
            // 
            this.combCANBaudRate.DropDownHeight = 206;
            this.combCANBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combCANBaudRate.FormattingEnabled = true;
            resources.ApplyResources(this.combCANBaudRate, "combCANBaudRate");
            this.combCANBaudRate.Name = "combCANBaudRate";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // ConfigCANForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Name = "ConfigCANForm";
            this.Leave += new System.EventHandler(this.ConfigCANForm_Leave);
            this.menuCan.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGCan)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownMasterNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownSelfNum)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
