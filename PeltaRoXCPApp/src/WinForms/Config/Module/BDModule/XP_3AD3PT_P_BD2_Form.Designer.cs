namespace PeltaRo.XCPApp.WinForms.Config.Module.BDModule
{
    partial class XP_3AD3PT_P_BD2_Form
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

        #region 代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XP_3AD3PT_P_BD2_Form));
            this.label14 = new System.Windows.Forms.Label();
            this.gboxBD_2AD2PT_P = new System.Windows.Forms.GroupBox();
            this.combAD3Filter = new System.Windows.Forms.ComboBox();
            this.combAD3Val = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.combPT3Filter = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.combAD2Filter = new System.Windows.Forms.ComboBox();
            this.combAD2Val = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.combAD1Filter = new System.Windows.Forms.ComboBox();
            this.combAD1Val = new System.Windows.Forms.ComboBox();
            this.label53 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.combPT2Filter = new System.Windows.Forms.ComboBox();
            this.combPT1Filter = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.gboxBD_2AD2PT_P.SuspendLayout();
            this.SuspendLayout();
            // 
            // label14
            // 
            this.label14.AccessibleDescription = null;
            this.label14.AccessibleName = null;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Font = null;
            this.label14.Name = "label14";
            // 
            // gboxBD_2AD2PT_P
            // 
            this.gboxBD_2AD2PT_P.AccessibleDescription = null;
            this.gboxBD_2AD2PT_P.AccessibleName = null;
            resources.ApplyResources(this.gboxBD_2AD2PT_P, "gboxBD_2AD2PT_P");
            this.gboxBD_2AD2PT_P.BackgroundImage = null;
            this.gboxBD_2AD2PT_P.Controls.Add(this.combAD3Filter);
            this.gboxBD_2AD2PT_P.Controls.Add(this.combAD3Val);
            this.gboxBD_2AD2PT_P.Controls.Add(this.label4);
            this.gboxBD_2AD2PT_P.Controls.Add(this.combPT3Filter);
            this.gboxBD_2AD2PT_P.Controls.Add(this.label3);
            this.gboxBD_2AD2PT_P.Controls.Add(this.label2);
            this.gboxBD_2AD2PT_P.Controls.Add(this.combAD2Filter);
            this.gboxBD_2AD2PT_P.Controls.Add(this.combAD2Val);
            this.gboxBD_2AD2PT_P.Controls.Add(this.label1);
            this.gboxBD_2AD2PT_P.Controls.Add(this.combAD1Filter);
            this.gboxBD_2AD2PT_P.Controls.Add(this.combAD1Val);
            this.gboxBD_2AD2PT_P.Controls.Add(this.label53);
            this.gboxBD_2AD2PT_P.Controls.Add(this.label14);
            this.gboxBD_2AD2PT_P.Controls.Add(this.label13);
            this.gboxBD_2AD2PT_P.Controls.Add(this.combPT2Filter);
            this.gboxBD_2AD2PT_P.Controls.Add(this.combPT1Filter);
            this.gboxBD_2AD2PT_P.Controls.Add(this.label11);
            this.gboxBD_2AD2PT_P.Controls.Add(this.label12);
            this.gboxBD_2AD2PT_P.Font = null;
            this.gboxBD_2AD2PT_P.Name = "gboxBD_2AD2PT_P";
            this.gboxBD_2AD2PT_P.TabStop = false;
            // 
            // combAD3Filter
            // 
            this.combAD3Filter.AccessibleDescription = null;
            this.combAD3Filter.AccessibleName = null;
            resources.ApplyResources(this.combAD3Filter, "combAD3Filter");
            this.combAD3Filter.BackgroundImage = null;
            this.combAD3Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD3Filter.Font = null;
            this.combAD3Filter.FormattingEnabled = true;
            this.combAD3Filter.Name = "combAD3Filter";
            this.combAD3Filter.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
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
            this.combAD3Val.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // combPT3Filter
            // 
            this.combPT3Filter.AccessibleDescription = null;
            this.combPT3Filter.AccessibleName = null;
            resources.ApplyResources(this.combPT3Filter, "combPT3Filter");
            this.combPT3Filter.BackgroundImage = null;
            this.combPT3Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPT3Filter.Font = null;
            this.combPT3Filter.FormattingEnabled = true;
            this.combPT3Filter.Name = "combPT3Filter";
            this.combPT3Filter.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // combAD2Filter
            // 
            this.combAD2Filter.AccessibleDescription = null;
            this.combAD2Filter.AccessibleName = null;
            resources.ApplyResources(this.combAD2Filter, "combAD2Filter");
            this.combAD2Filter.BackgroundImage = null;
            this.combAD2Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD2Filter.Font = null;
            this.combAD2Filter.FormattingEnabled = true;
            this.combAD2Filter.Name = "combAD2Filter";
            this.combAD2Filter.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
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
            this.combAD2Val.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // combAD1Filter
            // 
            this.combAD1Filter.AccessibleDescription = null;
            this.combAD1Filter.AccessibleName = null;
            resources.ApplyResources(this.combAD1Filter, "combAD1Filter");
            this.combAD1Filter.BackgroundImage = null;
            this.combAD1Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD1Filter.Font = null;
            this.combAD1Filter.FormattingEnabled = true;
            this.combAD1Filter.Name = "combAD1Filter";
            this.combAD1Filter.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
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
            this.combAD1Val.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label53
            // 
            this.label53.AccessibleDescription = null;
            this.label53.AccessibleName = null;
            resources.ApplyResources(this.label53, "label53");
            this.label53.Font = null;
            this.label53.Name = "label53";
            // 
            // label13
            // 
            this.label13.AccessibleDescription = null;
            this.label13.AccessibleName = null;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Font = null;
            this.label13.Name = "label13";
            // 
            // combPT2Filter
            // 
            this.combPT2Filter.AccessibleDescription = null;
            this.combPT2Filter.AccessibleName = null;
            resources.ApplyResources(this.combPT2Filter, "combPT2Filter");
            this.combPT2Filter.BackgroundImage = null;
            this.combPT2Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPT2Filter.Font = null;
            this.combPT2Filter.FormattingEnabled = true;
            this.combPT2Filter.Name = "combPT2Filter";
            this.combPT2Filter.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
            // 
            // combPT1Filter
            // 
            this.combPT1Filter.AccessibleDescription = null;
            this.combPT1Filter.AccessibleName = null;
            resources.ApplyResources(this.combPT1Filter, "combPT1Filter");
            this.combPT1Filter.BackgroundImage = null;
            this.combPT1Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPT1Filter.Font = null;
            this.combPT1Filter.FormattingEnabled = true;
            this.combPT1Filter.Name = "combPT1Filter";
            this.combPT1Filter.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AccessibleDescription = null;
            this.label11.AccessibleName = null;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Font = null;
            this.label11.Name = "label11";
            // 
            // label12
            // 
            this.label12.AccessibleDescription = null;
            this.label12.AccessibleName = null;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Font = null;
            this.label12.Name = "label12";
            // 
            // BD_3AD3PT_P_Form
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.gboxBD_2AD2PT_P);
            this.Font = null;
            this.Icon = null;
            this.Name = "BD_3AD3PT_P_Form";
            this.gboxBD_2AD2PT_P.ResumeLayout(false);
            this.gboxBD_2AD2PT_P.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox gboxBD_2AD2PT_P;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox combPT2Filter;
        private System.Windows.Forms.ComboBox combPT1Filter;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox combPT3Filter;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox combAD2Filter;
        private System.Windows.Forms.ComboBox combAD2Val;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox combAD1Filter;
        private System.Windows.Forms.ComboBox combAD1Val;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ComboBox combAD3Filter;
        private System.Windows.Forms.ComboBox combAD3Val;
        private System.Windows.Forms.Label label4;
    }
}
