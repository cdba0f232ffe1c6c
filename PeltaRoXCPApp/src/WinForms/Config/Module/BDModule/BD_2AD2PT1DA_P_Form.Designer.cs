namespace PeltaRo.XCPApp.WinForms.Config.Module.BDModule
{
    partial class BD_2AD2PT1DA_P_Form
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gboxBD_2AD2PT1DA_P;
        private System.Windows.Forms.ComboBox combDA1Elec;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox combAD2Vol;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox combAD1Vol;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox combPT2Filter;
        private System.Windows.Forms.ComboBox combPT1Filter;
        private System.Windows.Forms.ComboBox combAD2Filter;
        private System.Windows.Forms.ComboBox combAD1Filter;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BD_2AD2PT1DA_P_Form));
            this.gboxBD_2AD2PT1DA_P = new System.Windows.Forms.GroupBox();
            this.combDA1Elec = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.combAD2Vol = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.combAD1Vol = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.combPT2Filter = new System.Windows.Forms.ComboBox();
            this.combPT1Filter = new System.Windows.Forms.ComboBox();
            this.combAD2Filter = new System.Windows.Forms.ComboBox();
            this.combAD1Filter = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.gboxBD_2AD2PT1DA_P.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxBD_2AD2PT1DA_P
            // 
            this.gboxBD_2AD2PT1DA_P.AccessibleDescription = null;
            this.gboxBD_2AD2PT1DA_P.AccessibleName = null;
            resources.ApplyResources(this.gboxBD_2AD2PT1DA_P, "gboxBD_2AD2PT1DA_P");
            this.gboxBD_2AD2PT1DA_P.BackgroundImage = null;
            this.gboxBD_2AD2PT1DA_P.Controls.Add(this.combDA1Elec);
            this.gboxBD_2AD2PT1DA_P.Controls.Add(this.label7);
            this.gboxBD_2AD2PT1DA_P.Controls.Add(this.combAD2Vol);
            this.gboxBD_2AD2PT1DA_P.Controls.Add(this.label1);
            this.gboxBD_2AD2PT1DA_P.Controls.Add(this.combAD1Vol);
            this.gboxBD_2AD2PT1DA_P.Controls.Add(this.label2);
            this.gboxBD_2AD2PT1DA_P.Controls.Add(this.combPT2Filter);
            this.gboxBD_2AD2PT1DA_P.Controls.Add(this.combPT1Filter);
            this.gboxBD_2AD2PT1DA_P.Controls.Add(this.combAD2Filter);
            this.gboxBD_2AD2PT1DA_P.Controls.Add(this.combAD1Filter);
            this.gboxBD_2AD2PT1DA_P.Controls.Add(this.label3);
            this.gboxBD_2AD2PT1DA_P.Controls.Add(this.label4);
            this.gboxBD_2AD2PT1DA_P.Controls.Add(this.label5);
            this.gboxBD_2AD2PT1DA_P.Controls.Add(this.label6);
            this.gboxBD_2AD2PT1DA_P.Font = null;
            this.gboxBD_2AD2PT1DA_P.Name = "gboxBD_2AD2PT1DA_P";
            this.gboxBD_2AD2PT1DA_P.TabStop = false;
            // 
            // combDA1Elec
            // 
            this.combDA1Elec.AccessibleDescription = null;
            this.combDA1Elec.AccessibleName = null;
            resources.ApplyResources(this.combDA1Elec, "combDA1Elec");
            this.combDA1Elec.BackgroundImage = null;
            this.combDA1Elec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA1Elec.Font = null;
            this.combDA1Elec.FormattingEnabled = true;
            this.combDA1Elec.Name = "combDA1Elec";
            this.combDA1Elec.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            // 
            // combAD2Vol
            // 
            this.combAD2Vol.AccessibleDescription = null;
            this.combAD2Vol.AccessibleName = null;
            resources.ApplyResources(this.combAD2Vol, "combAD2Vol");
            this.combAD2Vol.BackgroundImage = null;
            this.combAD2Vol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD2Vol.Font = null;
            this.combAD2Vol.FormattingEnabled = true;
            this.combAD2Vol.Name = "combAD2Vol";
            this.combAD2Vol.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // combAD1Vol
            // 
            this.combAD1Vol.AccessibleDescription = null;
            this.combAD1Vol.AccessibleName = null;
            resources.ApplyResources(this.combAD1Vol, "combAD1Vol");
            this.combAD1Vol.BackgroundImage = null;
            this.combAD1Vol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD1Vol.Font = null;
            this.combAD1Vol.FormattingEnabled = true;
            this.combAD1Vol.Name = "combAD1Vol";
            this.combAD1Vol.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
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
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // BD_2AD2PT1DA_P_Form
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.gboxBD_2AD2PT1DA_P);
            this.Font = null;
            this.Icon = null;
            this.Name = "BD_2AD2PT1DA_P_Form";
            this.gboxBD_2AD2PT1DA_P.ResumeLayout(false);
            this.gboxBD_2AD2PT1DA_P.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
