namespace PeltaRo.XCPApp.XCPLC.CfgFuncBlock
{
    partial class EditT_COMMForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditT_COMMForm));
            this.txtData = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numRegLen = new System.Windows.Forms.NumericUpDown();
            this.rdoConst = new System.Windows.Forms.RadioButton();
            this.rdoReg = new System.Windows.Forms.RadioButton();
            this.gboxData = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numConstLen = new System.Windows.Forms.NumericUpDown();
            this.txtReg = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtCheckReg = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.rdoBCC = new System.Windows.Forms.RadioButton();
            this.rdoCRC = new System.Windows.Forms.RadioButton();
            this.rdoLRC = new System.Windows.Forms.RadioButton();
            this.rdoSUM = new System.Windows.Forms.RadioButton();
            this.numCheck = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.gboxCheck = new System.Windows.Forms.GroupBox();
            this.combSel = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numRegLen)).BeginInit();
            this.gboxData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConstLen)).BeginInit();
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCheck)).BeginInit();
            this.gboxCheck.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtData
            // 
            resources.ApplyResources(this.txtData, "txtData");
            this.txtData.Name = "txtData";
            this.toolTip1.SetToolTip(this.txtData, resources.GetString("txtData.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numRegLen
            // 
            resources.ApplyResources(this.numRegLen, "numRegLen");
            this.numRegLen.Maximum = new decimal(new int[] { 128, 0, 0, 0 });
            this.numRegLen.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRegLen.Name = "numRegLen";
            this.numRegLen.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // rdoConst
            // 
            resources.ApplyResources(this.rdoConst, "rdoConst");
            this.rdoConst.Name = "rdoConst";
            this.rdoConst.UseVisualStyleBackColor = true;
            this.rdoConst.CheckedChanged += new System.EventHandler(this.rdoConst_CheckedChanged);
            // 
            // rdoReg
            // 
            resources.ApplyResources(this.rdoReg, "rdoReg");
            this.rdoReg.Name = "rdoReg";
            this.rdoReg.UseVisualStyleBackColor = true;
            // 
            // gboxData
            // 
            this.gboxData.Controls.Add(this.label1);
            this.gboxData.Controls.Add(this.numConstLen);
            this.gboxData.Controls.Add(this.txtReg);
            this.gboxData.Controls.Add(this.rdoReg);
            this.gboxData.Controls.Add(this.rdoConst);
            this.gboxData.Controls.Add(this.label2);
            this.gboxData.Controls.Add(this.txtData);
            this.gboxData.Controls.Add(this.numRegLen);
            resources.ApplyResources(this.gboxData, "gboxData");
            this.gboxData.Name = "gboxData";
            this.gboxData.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numConstLen
            // 
            resources.ApplyResources(this.numConstLen, "numConstLen");
            this.numConstLen.Maximum = new decimal(new int[] { 128, 0, 0, 0 });
            this.numConstLen.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numConstLen.Name = "numConstLen";
            this.numConstLen.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numConstLen.ValueChanged += new System.EventHandler(this.numConstLen_ValueChanged);
            // 
            // txtReg
            // 
            this.txtReg.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtReg, "txtReg");
            this.txtReg.Name = "txtReg";
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 100;
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 50;
            this.toolTip1.ReshowDelay = 20;
            this.toolTip1.ShowAlways = true;
            // 
            // txtCheckReg
            // 
            this.txtCheckReg.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtCheckReg, "txtCheckReg");
            this.txtCheckReg.Name = "txtCheckReg";
            this.toolTip1.SetToolTip(this.txtCheckReg, resources.GetString("txtCheckReg.ToolTip"));
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // rdoBCC
            // 
            resources.ApplyResources(this.rdoBCC, "rdoBCC");
            this.rdoBCC.Name = "rdoBCC";
            this.rdoBCC.UseVisualStyleBackColor = true;
            // 
            // rdoCRC
            // 
            resources.ApplyResources(this.rdoCRC, "rdoCRC");
            this.rdoCRC.Name = "rdoCRC";
            this.rdoCRC.UseVisualStyleBackColor = true;
            // 
            // rdoLRC
            // 
            resources.ApplyResources(this.rdoLRC, "rdoLRC");
            this.rdoLRC.Name = "rdoLRC";
            this.rdoLRC.UseVisualStyleBackColor = true;
            // 
            // rdoSUM
            // 
            resources.ApplyResources(this.rdoSUM, "rdoSUM");
            this.rdoSUM.Checked = true;
            this.rdoSUM.Name = "rdoSUM";
            this.rdoSUM.TabStop = true;
            this.rdoSUM.UseVisualStyleBackColor = true;
            // 
            // numCheck
            // 
            resources.ApplyResources(this.numCheck, "numCheck");
            this.numCheck.Maximum = new decimal(new int[] { 128, 0, 0, 0 });
            this.numCheck.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCheck.Name = "numCheck";
            this.numCheck.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // gboxCheck
            // 
            this.gboxCheck.Controls.Add(this.rdoBCC);
            this.gboxCheck.Controls.Add(this.rdoSUM);
            this.gboxCheck.Controls.Add(this.rdoCRC);
            this.gboxCheck.Controls.Add(this.label3);
            this.gboxCheck.Controls.Add(this.rdoLRC);
            this.gboxCheck.Controls.Add(this.txtCheckReg);
            this.gboxCheck.Controls.Add(this.label4);
            this.gboxCheck.Controls.Add(this.numCheck);
            resources.ApplyResources(this.gboxCheck, "gboxCheck");
            this.gboxCheck.Name = "gboxCheck";
            this.gboxCheck.TabStop = false;
            // 
            // combSel
            // 
            this.combSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combSel.FormattingEnabled = true;
            this.combSel.Items.AddRange(new object[] {
            resources.GetString("combSel.Items"),
            resources.GetString("combSel.Items1")});
            resources.ApplyResources(this.combSel, "combSel");
            this.combSel.Name = "combSel";
            this.combSel.SelectedIndexChanged += new System.EventHandler(this.combSel_SelectedIndexChanged);
            // 
            // EditT_COMMForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.combSel);
            this.Controls.Add(this.gboxData);
            this.Controls.Add(this.gboxCheck);
            this.Controls.Add(this.tabControl1);
            this.Name = "EditT_COMMForm";
            this.Load += new System.EventHandler(this.EditT_COMMForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditT_COMMForm_FormClosing);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.gboxCheck, 0);
            this.Controls.SetChildIndex(this.gboxData, 0);
            this.Controls.SetChildIndex(this.combSel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.numRegLen)).EndInit();
            this.gboxData.ResumeLayout(false);
            this.gboxData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConstLen)).EndInit();
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numCheck)).EndInit();
            this.gboxCheck.ResumeLayout(false);
            this.gboxCheck.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox txtData;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numRegLen;
        private System.Windows.Forms.RadioButton rdoConst;
        private System.Windows.Forms.RadioButton rdoReg;
        private System.Windows.Forms.GroupBox gboxData;
        private System.Windows.Forms.TextBox txtReg;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numConstLen;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.NumericUpDown numCheck;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtCheckReg;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rdoCRC;
        private System.Windows.Forms.RadioButton rdoLRC;
        private System.Windows.Forms.RadioButton rdoSUM;
        private System.Windows.Forms.RadioButton rdoBCC;
        private System.Windows.Forms.GroupBox gboxCheck;
        private System.Windows.Forms.ComboBox combSel;
    }
}
