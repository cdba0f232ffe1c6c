namespace PeltaRo.XCPApp.XCPLC.SequenceBlock
{
    partial class EditSBlockForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditSBlockForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolBtnAdd = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolBtnAddCommonItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBtnAddPulseItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBtnModbus = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBtnFreqConv = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBtnFreeComms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBtnWait = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBtnEdit = new System.Windows.Forms.ToolStripButton();
            this.toolBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnUp = new System.Windows.Forms.ToolStripButton();
            this.toolBtnDown = new System.Windows.Forms.ToolStripButton();
            this.DG = new PeltaRo.XCPApp.UserControl.AdvEditDataGridView(this.components);
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtComment
            // 
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.Name = "txtComment";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.toolStrip1);
            this.groupBox1.Controls.Add(this.DG);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnAdd,
            this.toolBtnEdit,
            this.toolBtnDelete,
            this.toolStripSeparator1,
            this.toolBtnUp,
            this.toolBtnDown});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolBtnAdd
            // 
            this.toolBtnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBtnAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnAddCommonItem,
            this.toolBtnAddPulseItem,
            this.toolBtnModbus,
            this.toolBtnFreqConv,
            this.toolBtnFreeComms,
            this.toolBtnWait});
            resources.ApplyResources(this.toolBtnAdd, "toolBtnAdd");
            this.toolBtnAdd.Name = "toolBtnAdd";
            this.toolBtnAdd.Tag = "";
            // 
            // toolBtnAddCommonItem
            // 
            this.toolBtnAddCommonItem.Name = "toolBtnAddCommonItem";
            resources.ApplyResources(this.toolBtnAddCommonItem, "toolBtnAddCommonItem");
            this.toolBtnAddCommonItem.Tag = "0";
            this.toolBtnAddCommonItem.Click += new System.EventHandler(this.toolMnuAdd_Click);
            // 
            // toolBtnAddPulseItem
            // 
            this.toolBtnAddPulseItem.Name = "toolBtnAddPulseItem";
            resources.ApplyResources(this.toolBtnAddPulseItem, "toolBtnAddPulseItem");
            this.toolBtnAddPulseItem.Tag = "1";
            this.toolBtnAddPulseItem.Click += new System.EventHandler(this.toolMnuAdd_Click);
            // 
            // toolBtnModbus
            // 
            this.toolBtnModbus.Name = "toolBtnModbus";
            resources.ApplyResources(this.toolBtnModbus, "toolBtnModbus");
            this.toolBtnModbus.Tag = "2";
            this.toolBtnModbus.Click += new System.EventHandler(this.toolMnuAdd_Click);
            // 
            // toolBtnFreqConv
            // 
            this.toolBtnFreqConv.Name = "toolBtnFreqConv";
            resources.ApplyResources(this.toolBtnFreqConv, "toolBtnFreqConv");
            this.toolBtnFreqConv.Tag = "4";
            this.toolBtnFreqConv.Click += new System.EventHandler(this.toolMnuAdd_Click);
            // 
            // toolBtnFreeComms
            // 
            this.toolBtnFreeComms.Name = "toolBtnFreeComms";
            resources.ApplyResources(this.toolBtnFreeComms, "toolBtnFreeComms");
            this.toolBtnFreeComms.Tag = "5";
            this.toolBtnFreeComms.Click += new System.EventHandler(this.toolMnuAdd_Click);
            // 
            // toolBtnWait
            // 
            this.toolBtnWait.Name = "toolBtnWait";
            resources.ApplyResources(this.toolBtnWait, "toolBtnWait");
            this.toolBtnWait.Tag = "3";
            this.toolBtnWait.Click += new System.EventHandler(this.toolMnuAdd_Click);
            // 
            // toolBtnEdit
            // 
            this.toolBtnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolBtnEdit, "toolBtnEdit");
            this.toolBtnEdit.Name = "toolBtnEdit";
            this.toolBtnEdit.Click += new System.EventHandler(this.toolMnuEdit_Click);
            // 
            // toolBtnDelete
            // 
            this.toolBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolBtnDelete, "toolBtnDelete");
            this.toolBtnDelete.Name = "toolBtnDelete";
            this.toolBtnDelete.Click += new System.EventHandler(this.toolMnuDelete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolBtnUp
            // 
            this.toolBtnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolBtnUp, "toolBtnUp");
            this.toolBtnUp.Name = "toolBtnUp";
            this.toolBtnUp.Click += new System.EventHandler(this.toolMnuUp_Click);
            // 
            // toolBtnDown
            // 
            this.toolBtnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolBtnDown, "toolBtnDown");
            this.toolBtnDown.Name = "toolBtnDown";
            this.toolBtnDown.Click += new System.EventHandler(this.toolMnuDown_Click);
            // 
            // DG
            // 
            this.DG.AllowUserToAddRows = false;
            this.DG.AllowUserToDeleteRows = false;
            this.DG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column5});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.NullValue = " ";
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DG.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.DG, "DG");
            this.DG.Name = "DG";
            this.DG.ReadOnly = true;
            this.DG.RowHeadersVisible = false;
            this.DG.RowTemplate.Height = 23;
            this.DG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DG.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DG_CellMouseDoubleClick);
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EditSBlockForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.label1);
            this.Name = "EditSBlockForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditSBlockForm_FormClosing);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.txtComment, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.GroupBox groupBox1;
        private XCPApp.UserControl.AdvEditDataGridView DG;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolBtnAdd;
        private System.Windows.Forms.ToolStripButton toolBtnEdit;
        private System.Windows.Forms.ToolStripButton toolBtnDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolBtnUp;
        private System.Windows.Forms.ToolStripButton toolBtnDown;
        private System.Windows.Forms.ToolStripMenuItem toolBtnAddCommonItem;
        private System.Windows.Forms.ToolStripMenuItem toolBtnAddPulseItem;
        private System.Windows.Forms.ToolStripMenuItem toolBtnModbus;
        private System.Windows.Forms.ToolStripMenuItem toolBtnFreqConv;
        private System.Windows.Forms.ToolStripMenuItem toolBtnFreeComms;
        private System.Windows.Forms.ToolStripMenuItem toolBtnWait;
    }
}
