namespace PeltaRo.XCPApp.WinForms
{
    partial class InstClassForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstClassForm));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.treeV = new System.Windows.Forms.TreeView();
            this.imgLst = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.rdoClass = new System.Windows.Forms.RadioButton();
            this.txtFind = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 1000;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // treeV
            // 
            this.treeV.AccessibleDescription = null;
            this.treeV.AccessibleName = null;
            resources.ApplyResources(this.treeV, "treeV");
            this.treeV.BackgroundImage = null;
            this.treeV.Font = null;
            this.treeV.HideSelection = false;
            this.treeV.ImageList = this.imgLst;
            this.treeV.Name = "treeV";
            this.toolTip1.SetToolTip(this.treeV, resources.GetString("treeV.ToolTip"));
            this.treeV.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeV_NodeMouseDoubleClick);
            this.treeV.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeV_MouseMove);
            this.treeV.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeV_NodeMouseClick);
            // 
            // imgLst
            // 
            this.imgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLst.ImageStream")));
            this.imgLst.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLst.Images.SetKeyName(0, "2.ico");
            this.imgLst.Images.SetKeyName(1, "1.ico");
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Controls.Add(this.rdoClass);
            this.panel1.Controls.Add(this.txtFind);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // radioButton1
            // 
            this.radioButton1.AccessibleDescription = null;
            this.radioButton1.AccessibleName = null;
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.BackColor = System.Drawing.SystemColors.Control;
            this.radioButton1.BackgroundImage = null;
            this.radioButton1.Font = null;
            this.radioButton1.Name = "radioButton1";
            this.toolTip1.SetToolTip(this.radioButton1, resources.GetString("radioButton1.ToolTip"));
            this.radioButton1.UseVisualStyleBackColor = false;
            // 
            // rdoClass
            // 
            this.rdoClass.AccessibleDescription = null;
            this.rdoClass.AccessibleName = null;
            resources.ApplyResources(this.rdoClass, "rdoClass");
            this.rdoClass.BackColor = System.Drawing.SystemColors.Control;
            this.rdoClass.BackgroundImage = null;
            this.rdoClass.Checked = true;
            this.rdoClass.Font = null;
            this.rdoClass.Name = "rdoClass";
            this.rdoClass.TabStop = true;
            this.toolTip1.SetToolTip(this.rdoClass, resources.GetString("rdoClass.ToolTip"));
            this.rdoClass.UseVisualStyleBackColor = false;
            // 
            // txtFind
            // 
            this.txtFind.AccessibleDescription = null;
            this.txtFind.AccessibleName = null;
            resources.ApplyResources(this.txtFind, "txtFind");
            this.txtFind.BackgroundImage = null;
            this.txtFind.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFind.Font = null;
            this.txtFind.Name = "txtFind";
            this.toolTip1.SetToolTip(this.txtFind, resources.GetString("txtFind.ToolTip"));
            this.txtFind.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFind_KeyUp);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Font = null;
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = null;
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            this.toolTip1.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            // 
            // panel3
            // 
            this.panel3.AccessibleDescription = null;
            this.panel3.AccessibleName = null;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackgroundImage = null;
            this.panel3.Controls.Add(this.treeV);
            this.panel3.Font = null;
            this.panel3.Name = "panel3";
            this.toolTip1.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
            // 
            // InstClassForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.panel2);
            this.Font = null;
            this.HideOnClose = true;
            this.Name = "InstClassForm";
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ToolTipText = null;
            this.Load += new System.EventHandler(this.InstClassForm_Load);
            this.Enter += new System.EventHandler(this.InstClassForm_Enter);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtFind;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView treeV;
        private System.Windows.Forms.RadioButton rdoClass;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ImageList imgLst;
    }
}
