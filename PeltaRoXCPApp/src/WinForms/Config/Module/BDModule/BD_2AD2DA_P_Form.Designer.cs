namespace PeltaRo.XCPApp.WinForms.Config.Module.BDModule
{
    partial class BD_2AD2DA_P_Form
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BD_2AD2DA_P_Form));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.combDA2Elec = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.combDA1Elec = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.combAD2Vol = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.combAD1Vol = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.combAD2Filter = new System.Windows.Forms.ComboBox();
            this.combAD1Filter = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.combDA2Elec);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.combDA1Elec);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.combAD2Vol);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.combAD1Vol);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.combAD2Filter);
            this.groupBox1.Controls.Add(this.combAD1Filter);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // combDA2Elec
            // 
            this.combDA2Elec.AccessibleDescription = null;
            this.combDA2Elec.AccessibleName = null;
            resources.ApplyResources(this.combDA2Elec, "combDA2Elec");
            this.combDA2Elec.BackgroundImage = null;
            this.combDA2Elec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA2Elec.Font = null;
            this.combDA2Elec.FormattingEnabled = true;
            this.combDA2Elec.Name = "combDA2Elec";
            this.combDA2Elec.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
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
            // BD_2AD2DA_P_Form
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox1);
            this.Font = null;
            this.Icon = null;
            this.Name = "BD_2AD2DA_P_Form";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox combDA1Elec;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox combAD2Vol;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox combAD1Vol;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox combAD2Filter;
        private System.Windows.Forms.ComboBox combAD1Filter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox combDA2Elec;
        private System.Windows.Forms.Label label3;
    }
}
