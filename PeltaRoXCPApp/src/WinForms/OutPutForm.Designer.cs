namespace PeltaRo.XCPApp.WinForms
{
    partial class OutPutForm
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutPutForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.timerChkError = new System.Windows.Forms.Timer(this.components);
            this.tabCtlOutPut = new System.Windows.Forms.TabControl();
            this.tabPageErrlist = new System.Windows.Forms.TabPage();
            this.listTask = new System.Windows.Forms.ListView();
            this.colHIcon = new System.Windows.Forms.ColumnHeader();
            this.colHIndex = new System.Windows.Forms.ColumnHeader();
            this.colHDes = new System.Windows.Forms.ColumnHeader();
            this.colHPrj = new System.Windows.Forms.ColumnHeader();
            this.colHRowIndex = new System.Windows.Forms.ColumnHeader();
            this.colHColIndex = new System.Windows.Forms.ColumnHeader();
            this.tabPageOutInfo = new System.Windows.Forms.TabPage();
            this.txtOutPut = new System.Windows.Forms.TextBox();
            this.tabCtlOutPut.SuspendLayout();
            this.tabPageErrlist.SuspendLayout();
            this.tabPageOutInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Info.ico");
            this.imageList1.Images.SetKeyName(1, "Error.ico");
            // 
            // timerChkError
            // 
            this.timerChkError.Interval = 1500;
            this.timerChkError.Tick += new System.EventHandler(this.timerChkError_Tick);
            // 
            // tabCtlOutPut
            // 
            this.tabCtlOutPut.AccessibleDescription = null;
            this.tabCtlOutPut.AccessibleName = null;
            resources.ApplyResources(this.tabCtlOutPut, "tabCtlOutPut");
            this.tabCtlOutPut.BackgroundImage = null;
            this.tabCtlOutPut.Controls.Add(this.tabPageErrlist);
            this.tabCtlOutPut.Controls.Add(this.tabPageOutInfo);
            this.tabCtlOutPut.Font = null;
            this.tabCtlOutPut.Name = "tabCtlOutPut";
            this.tabCtlOutPut.SelectedIndex = 0;
            // 
            // tabPageErrlist
            // 
            this.tabPageErrlist.AccessibleDescription = null;
            this.tabPageErrlist.AccessibleName = null;
            resources.ApplyResources(this.tabPageErrlist, "tabPageErrlist");
            this.tabPageErrlist.BackgroundImage = null;
            this.tabPageErrlist.Controls.Add(this.listTask);
            this.tabPageErrlist.Font = null;
            this.tabPageErrlist.Name = "tabPageErrlist";
            this.tabPageErrlist.UseVisualStyleBackColor = true;
            // 
            // listTask
            // 
            this.listTask.AccessibleDescription = null;
            this.listTask.AccessibleName = null;
            resources.ApplyResources(this.listTask, "listTask");
            this.listTask.BackgroundImage = null;
            this.listTask.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHIcon,
            this.colHIndex,
            this.colHDes,
            this.colHPrj,
            this.colHRowIndex,
            this.colHColIndex});
            this.listTask.Font = null;
            this.listTask.FullRowSelect = true;
            this.listTask.GridLines = true;
            this.listTask.Name = "listTask";
            this.listTask.SmallImageList = this.imageList1;
            this.listTask.UseCompatibleStateImageBehavior = false;
            this.listTask.View = System.Windows.Forms.View.Details;
            this.listTask.DoubleClick += new System.EventHandler(this.listTask_DoubleClick);
            // 
            // colHIcon
            // 
            resources.ApplyResources(this.colHIcon, "colHIcon");
            // 
            // colHIndex
            // 
            resources.ApplyResources(this.colHIndex, "colHIndex");
            // 
            // colHDes
            // 
            resources.ApplyResources(this.colHDes, "colHDes");
            // 
            // colHPrj
            // 
            resources.ApplyResources(this.colHPrj, "colHPrj");
            // 
            // colHRowIndex
            // 
            resources.ApplyResources(this.colHRowIndex, "colHRowIndex");
            // 
            // colHColIndex
            // 
            resources.ApplyResources(this.colHColIndex, "colHColIndex");
            // 
            // tabPageOutInfo
            // 
            this.tabPageOutInfo.AccessibleDescription = null;
            this.tabPageOutInfo.AccessibleName = null;
            resources.ApplyResources(this.tabPageOutInfo, "tabPageOutInfo");
            this.tabPageOutInfo.BackgroundImage = null;
            this.tabPageOutInfo.Controls.Add(this.txtOutPut);
            this.tabPageOutInfo.Font = null;
            this.tabPageOutInfo.Name = "tabPageOutInfo";
            this.tabPageOutInfo.UseVisualStyleBackColor = true;
            // 
            // txtOutPut
            // 
            this.txtOutPut.AccessibleDescription = null;
            this.txtOutPut.AccessibleName = null;
            resources.ApplyResources(this.txtOutPut, "txtOutPut");
            this.txtOutPut.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtOutPut.BackgroundImage = null;
            this.txtOutPut.Font = null;
            this.txtOutPut.Name = "txtOutPut";
            this.txtOutPut.ReadOnly = true;
            this.txtOutPut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOutPut_KeyDown);
            // 
            // OutPutForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.tabCtlOutPut);
            this.Font = null;
            this.HideOnClose = true;
            this.Name = "OutPutForm";
            this.ToolTipText = null;
            this.Load += new System.EventHandler(this.OutPutForm_Load);
            this.VisibleChanged += new System.EventHandler(this.OutPutForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OutPutForm_FormClosing);
            this.tabCtlOutPut.ResumeLayout(false);
            this.tabPageErrlist.ResumeLayout(false);
            this.tabPageOutInfo.ResumeLayout(false);
            this.tabPageOutInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Timer timerChkError;
        private System.Windows.Forms.TabControl tabCtlOutPut;
        private System.Windows.Forms.TabPage tabPageErrlist;
        private System.Windows.Forms.ListView listTask;
        private System.Windows.Forms.ColumnHeader colHIcon;
        private System.Windows.Forms.ColumnHeader colHIndex;
        private System.Windows.Forms.ColumnHeader colHDes;
        private System.Windows.Forms.ColumnHeader colHPrj;
        private System.Windows.Forms.ColumnHeader colHRowIndex;
        private System.Windows.Forms.ColumnHeader colHColIndex;
        private System.Windows.Forms.TabPage tabPageOutInfo;
        private System.Windows.Forms.TextBox txtOutPut;
    }
}
