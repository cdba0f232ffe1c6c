using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms.Config.Module.MAModule
{
    partial class MA_4AD2DA_Form
    {
        private System.ComponentModel.IContainer components = null;

        #region 析构函数

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 生成的代码

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MA_4AD2DA_Form));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.combDA2SelMode = new System.Windows.Forms.ComboBox();
            this.combDA1SelMode = new System.Windows.Forms.ComboBox();
            this.combDA2Val = new System.Windows.Forms.ComboBox();
            this.combDA1Val = new System.Windows.Forms.ComboBox();
            this.lbl4AD2DA_DA2 = new System.Windows.Forms.Label();
            this.lbl4AD2DA_DA1 = new System.Windows.Forms.Label();
            this.combAD1SelMode = new System.Windows.Forms.ComboBox();
            this.combAD2SelMode = new System.Windows.Forms.ComboBox();
            this.combAD4SelMode = new System.Windows.Forms.ComboBox();
            this.combAD3SelMode = new System.Windows.Forms.ComboBox();
            this.combAD1Val = new System.Windows.Forms.ComboBox();
            this.combAD2Val = new System.Windows.Forms.ComboBox();
            this.combAD4Val = new System.Windows.Forms.ComboBox();
            this.combAD3Val = new System.Windows.Forms.ComboBox();
            this.label66 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.lbl4AD2DA_AD1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.combDA2SelMode);
            this.groupBox1.Controls.Add(this.combDA1SelMode);
            this.groupBox1.Controls.Add(this.combDA2Val);
            this.groupBox1.Controls.Add(this.combDA1Val);
            this.groupBox1.Controls.Add(this.lbl4AD2DA_DA2);
            this.groupBox1.Controls.Add(this.lbl4AD2DA_DA1);
            this.groupBox1.Controls.Add(this.combAD1SelMode);
            this.groupBox1.Controls.Add(this.combAD2SelMode);
            this.groupBox1.Controls.Add(this.combAD4SelMode);
            this.groupBox1.Controls.Add(this.combAD3SelMode);
            this.groupBox1.Controls.Add(this.combAD1Val);
            this.groupBox1.Controls.Add(this.combAD2Val);
            this.groupBox1.Controls.Add(this.combAD4Val);
            this.groupBox1.Controls.Add(this.combAD3Val);
            this.groupBox1.Controls.Add(this.label66);
            this.groupBox1.Controls.Add(this.label67);
            this.groupBox1.Controls.Add(this.label68);
            this.groupBox1.Controls.Add(this.lbl4AD2DA_AD1);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // combDA2SelMode
            // 
            this.combDA2SelMode.AccessibleDescription = null;
            this.combDA2SelMode.AccessibleName = null;
            resources.ApplyResources(this.combDA2SelMode, "combDA2SelMode");
            this.combDA2SelMode.BackgroundImage = null;
            this.combDA2SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA2SelMode.Font = null;
            this.combDA2SelMode.FormattingEnabled = true;
            this.combDA2SelMode.Name = "combDA2SelMode";
            this.combDA2SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combDA1SelMode
            // 
            this.combDA1SelMode.AccessibleDescription = null;
            this.combDA1SelMode.AccessibleName = null;
            resources.ApplyResources(this.combDA1SelMode, "combDA1SelMode");
            this.combDA1SelMode.BackgroundImage = null;
            this.combDA1SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA1SelMode.Font = null;
            this.combDA1SelMode.FormattingEnabled = true;
            this.combDA1SelMode.Items.AddRange(new object[] {
            resources.GetString("combDA1SelMode.Items")});
            this.combDA1SelMode.Name = "combDA1SelMode";
            this.combDA1SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combDA2Val
            // 
            this.combDA2Val.AccessibleDescription = null;
            this.combDA2Val.AccessibleName = null;
            resources.ApplyResources(this.combDA2Val, "combDA2Val");
            this.combDA2Val.BackgroundImage = null;
            this.combDA2Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA2Val.Font = null;
            this.combDA2Val.FormattingEnabled = true;
            this.combDA2Val.Name = "combDA2Val";
            this.combDA2Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // combDA1Val
            // 
            this.combDA1Val.AccessibleDescription = null;
            this.combDA1Val.AccessibleName = null;
            resources.ApplyResources(this.combDA1Val, "combDA1Val");
            this.combDA1Val.BackgroundImage = null;
            this.combDA1Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA1Val.Font = null;
            this.combDA1Val.FormattingEnabled = true;
            this.combDA1Val.Items.AddRange(new object[] {
            resources.GetString("combDA1Val.Items")});
            this.combDA1Val.Name = "combDA1Val";
            this.combDA1Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // lbl4AD2DA_DA2
            // 
            this.lbl4AD2DA_DA2.AccessibleDescription = null;
            this.lbl4AD2DA_DA2.AccessibleName = null;
            resources.ApplyResources(this.lbl4AD2DA_DA2, "lbl4AD2DA_DA2");
            this.lbl4AD2DA_DA2.Font = null;
            this.lbl4AD2DA_DA2.Name = "lbl4AD2DA_DA2";
            // 
            // lbl4AD2DA_DA1
            // 
            this.lbl4AD2DA_DA1.AccessibleDescription = null;
            this.lbl4AD2DA_DA1.AccessibleName = null;
            resources.ApplyResources(this.lbl4AD2DA_DA1, "lbl4AD2DA_DA1");
            this.lbl4AD2DA_DA1.Font = null;
            this.lbl4AD2DA_DA1.Name = "lbl4AD2DA_DA1";
            // 
            // combAD1SelMode
            // 
            this.combAD1SelMode.AccessibleDescription = null;
            this.combAD1SelMode.AccessibleName = null;
            resources.ApplyResources(this.combAD1SelMode, "combAD1SelMode");
            this.combAD1SelMode.BackgroundImage = null;
            this.combAD1SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD1SelMode.Font = null;
            this.combAD1SelMode.FormattingEnabled = true;
            this.combAD1SelMode.Name = "combAD1SelMode";
            this.combAD1SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combAD2SelMode
            // 
            this.combAD2SelMode.AccessibleDescription = null;
            this.combAD2SelMode.AccessibleName = null;
            resources.ApplyResources(this.combAD2SelMode, "combAD2SelMode");
            this.combAD2SelMode.BackgroundImage = null;
            this.combAD2SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD2SelMode.Font = null;
            this.combAD2SelMode.FormattingEnabled = true;
            this.combAD2SelMode.Name = "combAD2SelMode";
            this.combAD2SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combAD4SelMode
            // 
            this.combAD4SelMode.AccessibleDescription = null;
            this.combAD4SelMode.AccessibleName = null;
            resources.ApplyResources(this.combAD4SelMode, "combAD4SelMode");
            this.combAD4SelMode.BackgroundImage = null;
            this.combAD4SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD4SelMode.Font = null;
            this.combAD4SelMode.FormattingEnabled = true;
            this.combAD4SelMode.Name = "combAD4SelMode";
            this.combAD4SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combAD3SelMode
            // 
            this.combAD3SelMode.AccessibleDescription = null;
            this.combAD3SelMode.AccessibleName = null;
            resources.ApplyResources(this.combAD3SelMode, "combAD3SelMode");
            this.combAD3SelMode.BackgroundImage = null;
            this.combAD3SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD3SelMode.Font = null;
            this.combAD3SelMode.FormattingEnabled = true;
            this.combAD3SelMode.Name = "combAD3SelMode";
            this.combAD3SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combAD1Val
            // 
            this.combAD1Val.AccessibleDescription = null;
            this.combAD1Val.AccessibleName = null;
            resources.ApplyResources(this.combAD1Val, "combAD1Val");
            this.combAD1Val.BackgroundImage = null;
            this.combAD1Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD1Val.Font = null;
            this.combAD1Val.FormattingEnabled = true;
            this.combAD1Val.Name = "combAD1Val";
            this.combAD1Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // combAD2Val
            // 
            this.combAD2Val.AccessibleDescription = null;
            this.combAD2Val.AccessibleName = null;
            resources.ApplyResources(this.combAD2Val, "combAD2Val");
            this.combAD2Val.BackgroundImage = null;
            this.combAD2Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD2Val.Font = null;
            this.combAD2Val.FormattingEnabled = true;
            this.combAD2Val.Name = "combAD2Val";
            this.combAD2Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // combAD4Val
            // 
            this.combAD4Val.AccessibleDescription = null;
            this.combAD4Val.AccessibleName = null;
            resources.ApplyResources(this.combAD4Val, "combAD4Val");
            this.combAD4Val.BackgroundImage = null;
            this.combAD4Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD4Val.Font = null;
            this.combAD4Val.FormattingEnabled = true;
            this.combAD4Val.Name = "combAD4Val";
            this.combAD4Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // combAD3Val
            // 
            this.combAD3Val.AccessibleDescription = null;
            this.combAD3Val.AccessibleName = null;
            resources.ApplyResources(this.combAD3Val, "combAD3Val");
            this.combAD3Val.BackgroundImage = null;
            this.combAD3Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD3Val.Font = null;
            this.combAD3Val.FormattingEnabled = true;
            this.combAD3Val.Name = "combAD3Val";
            this.combAD3Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // label66
            // 
            this.label66.AccessibleDescription = null;
            this.label66.AccessibleName = null;
            resources.ApplyResources(this.label66, "label66");
            this.label66.Font = null;
            this.label66.Name = "label66";
            // 
            // label67
            // 
            this.label67.AccessibleDescription = null;
            this.label67.AccessibleName = null;
            resources.ApplyResources(this.label67, "label67");
            this.label67.Font = null;
            this.label67.Name = "label67";
            // 
            // label68
            // 
            this.label68.AccessibleDescription = null;
            this.label68.AccessibleName = null;
            resources.ApplyResources(this.label68, "label68");
            this.label68.Font = null;
            this.label68.Name = "label68";
            // 
            // lbl4AD2DA_AD1
            // 
            this.lbl4AD2DA_AD1.AccessibleDescription = null;
            this.lbl4AD2DA_AD1.AccessibleName = null;
            resources.ApplyResources(this.lbl4AD2DA_AD1, "lbl4AD2DA_AD1");
            this.lbl4AD2DA_AD1.Font = null;
            this.lbl4AD2DA_AD1.Name = "lbl4AD2DA_AD1";
            // 
            // MA_4AD2DA_Form
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox1);
            this.Font = null;
            this.Icon = null;
            this.Name = "MA_4AD2DA_Form";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox groupBox1;
        private ComboBox combAD1SelMode;
        private ComboBox combAD2SelMode;
        private ComboBox combAD4SelMode;
        private ComboBox combAD3SelMode;
        private ComboBox combAD1Val;
        private ComboBox combAD2Val;
        private ComboBox combAD4Val;
        private ComboBox combAD3Val;
        private Label label66;
        private Label label67;
        private Label label68;
        private Label lbl4AD2DA_AD1;
        private ComboBox combDA2SelMode;
        private ComboBox combDA1SelMode;
        private ComboBox combDA2Val;
        private ComboBox combDA1Val;
        private Label lbl4AD2DA_DA2;
        private Label lbl4AD2DA_DA1;
    }
}
