namespace PeltaRo.XCPApp.WinForms.Config.Module.ExModule
{
    partial class XC_3AD4PT2DA_Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XC_3AD4PT2DA_Form));
            this.gbox4AD2DA = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.combDA2Vol = new System.Windows.Forms.ComboBox();
            this.label94 = new System.Windows.Forms.Label();
            this.combDA1Vol = new System.Windows.Forms.ComboBox();
            this.label95 = new System.Windows.Forms.Label();
            this.lbl4AD2DA_DA2 = new System.Windows.Forms.Label();
            this.label96 = new System.Windows.Forms.Label();
            this.lbl4AD2DA_DA1 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.combPT1Filter = new System.Windows.Forms.ComboBox();
            this.combPT2Filter = new System.Windows.Forms.ComboBox();
            this.combPT4Filter = new System.Windows.Forms.ComboBox();
            this.combPT3Filter = new System.Windows.Forms.ComboBox();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.combAD1Filter = new System.Windows.Forms.ComboBox();
            this.combAD2Filter = new System.Windows.Forms.ComboBox();
            this.combAD3Filter = new System.Windows.Forms.ComboBox();
            this.lbl4AD2DA_AD1 = new System.Windows.Forms.Label();
            this.combAD1Elec = new System.Windows.Forms.ComboBox();
            this.label68 = new System.Windows.Forms.Label();
            this.combAD2Elec = new System.Windows.Forms.ComboBox();
            this.label67 = new System.Windows.Forms.Label();
            this.combAD3Elec = new System.Windows.Forms.ComboBox();
            this.label53 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.gbox4AD2DA.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbox4AD2DA
            // 
            this.gbox4AD2DA.AccessibleDescription = null;
            this.gbox4AD2DA.AccessibleName = null;
            resources.ApplyResources(this.gbox4AD2DA, "gbox4AD2DA");
            this.gbox4AD2DA.BackgroundImage = null;
            this.gbox4AD2DA.Controls.Add(this.label4);
            this.gbox4AD2DA.Controls.Add(this.label5);
            this.gbox4AD2DA.Controls.Add(this.label1);
            this.gbox4AD2DA.Controls.Add(this.label2);
            this.gbox4AD2DA.Controls.Add(this.label3);
            this.gbox4AD2DA.Controls.Add(this.combDA2Vol);
            this.gbox4AD2DA.Controls.Add(this.label94);
            this.gbox4AD2DA.Controls.Add(this.combDA1Vol);
            this.gbox4AD2DA.Controls.Add(this.label95);
            this.gbox4AD2DA.Controls.Add(this.lbl4AD2DA_DA2);
            this.gbox4AD2DA.Controls.Add(this.label96);
            this.gbox4AD2DA.Controls.Add(this.lbl4AD2DA_DA1);
            this.gbox4AD2DA.Controls.Add(this.label97);
            this.gbox4AD2DA.Controls.Add(this.combPT1Filter);
            this.gbox4AD2DA.Controls.Add(this.combPT2Filter);
            this.gbox4AD2DA.Controls.Add(this.combPT4Filter);
            this.gbox4AD2DA.Controls.Add(this.combPT3Filter);
            this.gbox4AD2DA.Controls.Add(this.label56);
            this.gbox4AD2DA.Controls.Add(this.label57);
            this.gbox4AD2DA.Controls.Add(this.label58);
            this.gbox4AD2DA.Controls.Add(this.label59);
            this.gbox4AD2DA.Controls.Add(this.combAD1Filter);
            this.gbox4AD2DA.Controls.Add(this.combAD2Filter);
            this.gbox4AD2DA.Controls.Add(this.combAD3Filter);
            this.gbox4AD2DA.Controls.Add(this.lbl4AD2DA_AD1);
            this.gbox4AD2DA.Controls.Add(this.combAD1Elec);
            this.gbox4AD2DA.Controls.Add(this.label68);
            this.gbox4AD2DA.Controls.Add(this.combAD2Elec);
            this.gbox4AD2DA.Controls.Add(this.label67);
            this.gbox4AD2DA.Controls.Add(this.combAD3Elec);
            this.gbox4AD2DA.Controls.Add(this.label53);
            this.gbox4AD2DA.Controls.Add(this.label51);
            this.gbox4AD2DA.Controls.Add(this.label52);
            this.gbox4AD2DA.Font = null;
            this.gbox4AD2DA.Name = "gbox4AD2DA";
            this.gbox4AD2DA.TabStop = false;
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
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // combDA2Vol
            // 
            this.combDA2Vol.AccessibleDescription = null;
            this.combDA2Vol.AccessibleName = null;
            resources.ApplyResources(this.combDA2Vol, "combDA2Vol");
            this.combDA2Vol.BackgroundImage = null;
            this.combDA2Vol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA2Vol.Font = null;
            this.combDA2Vol.FormattingEnabled = true;
            this.combDA2Vol.Name = "combDA2Vol";
            this.combDA2Vol.SelectedIndexChanged += new System.EventHandler(this.comb3AD4PT2DA_SelectedIndexChanged);
            // 
            // label94
            // 
            this.label94.AccessibleDescription = null;
            this.label94.AccessibleName = null;
            resources.ApplyResources(this.label94, "label94");
            this.label94.Font = null;
            this.label94.Name = "label94";
            // 
            // combDA1Vol
            // 
            this.combDA1Vol.AccessibleDescription = null;
            this.combDA1Vol.AccessibleName = null;
            resources.ApplyResources(this.combDA1Vol, "combDA1Vol");
            this.combDA1Vol.BackgroundImage = null;
            this.combDA1Vol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA1Vol.Font = null;
            this.combDA1Vol.FormattingEnabled = true;
            this.combDA1Vol.Items.AddRange(new object[] {
            resources.GetString("combDA1Vol.Items")});
            this.combDA1Vol.Name = "combDA1Vol";
            this.combDA1Vol.SelectedIndexChanged += new System.EventHandler(this.comb3AD4PT2DA_SelectedIndexChanged);
            // 
            // label95
            // 
            this.label95.AccessibleDescription = null;
            this.label95.AccessibleName = null;
            resources.ApplyResources(this.label95, "label95");
            this.label95.Font = null;
            this.label95.Name = "label95";
            // 
            // lbl4AD2DA_DA2
            // 
            this.lbl4AD2DA_DA2.AccessibleDescription = null;
            this.lbl4AD2DA_DA2.AccessibleName = null;
            resources.ApplyResources(this.lbl4AD2DA_DA2, "lbl4AD2DA_DA2");
            this.lbl4AD2DA_DA2.Font = null;
            this.lbl4AD2DA_DA2.Name = "lbl4AD2DA_DA2";
            // 
            // label96
            // 
            this.label96.AccessibleDescription = null;
            this.label96.AccessibleName = null;
            resources.ApplyResources(this.label96, "label96");
            this.label96.Font = null;
            this.label96.Name = "label96";
            // 
            // lbl4AD2DA_DA1
            // 
            this.lbl4AD2DA_DA1.AccessibleDescription = null;
            this.lbl4AD2DA_DA1.AccessibleName = null;
            resources.ApplyResources(this.lbl4AD2DA_DA1, "lbl4AD2DA_DA1");
            this.lbl4AD2DA_DA1.Font = null;
            this.lbl4AD2DA_DA1.Name = "lbl4AD2DA_DA1";
            // 
            // label97
            // 
            this.label97.AccessibleDescription = null;
            this.label97.AccessibleName = null;
            resources.ApplyResources(this.label97, "label97");
            this.label97.Font = null;
            this.label97.Name = "label97";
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
            this.combPT1Filter.SelectedIndexChanged += new System.EventHandler(this.comb3AD4PT2DA_SelectedIndexChanged);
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
            this.combPT2Filter.SelectedIndexChanged += new System.EventHandler(this.comb3AD4PT2DA_SelectedIndexChanged);
            // 
            // combPT4Filter
            // 
            this.combPT4Filter.AccessibleDescription = null;
            this.combPT4Filter.AccessibleName = null;
            resources.ApplyResources(this.combPT4Filter, "combPT4Filter");
            this.combPT4Filter.BackgroundImage = null;
            this.combPT4Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPT4Filter.Font = null;
            this.combPT4Filter.FormattingEnabled = true;
            this.combPT4Filter.Name = "combPT4Filter";
            this.combPT4Filter.SelectedIndexChanged += new System.EventHandler(this.comb3AD4PT2DA_SelectedIndexChanged);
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
            this.combPT3Filter.SelectedIndexChanged += new System.EventHandler(this.comb3AD4PT2DA_SelectedIndexChanged);
            // 
            // label56
            // 
            this.label56.AccessibleDescription = null;
            this.label56.AccessibleName = null;
            resources.ApplyResources(this.label56, "label56");
            this.label56.Font = null;
            this.label56.Name = "label56";
            // 
            // label57
            // 
            this.label57.AccessibleDescription = null;
            this.label57.AccessibleName = null;
            resources.ApplyResources(this.label57, "label57");
            this.label57.Font = null;
            this.label57.Name = "label57";
            // 
            // label58
            // 
            this.label58.AccessibleDescription = null;
            this.label58.AccessibleName = null;
            resources.ApplyResources(this.label58, "label58");
            this.label58.Font = null;
            this.label58.Name = "label58";
            // 
            // label59
            // 
            this.label59.AccessibleDescription = null;
            this.label59.AccessibleName = null;
            resources.ApplyResources(this.label59, "label59");
            this.label59.Font = null;
            this.label59.Name = "label59";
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
            this.combAD1Filter.SelectedIndexChanged += new System.EventHandler(this.comb3AD4PT2DA_SelectedIndexChanged);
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
            this.combAD2Filter.SelectedIndexChanged += new System.EventHandler(this.comb3AD4PT2DA_SelectedIndexChanged);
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
            this.combAD3Filter.SelectedIndexChanged += new System.EventHandler(this.comb3AD4PT2DA_SelectedIndexChanged);
            // 
            // lbl4AD2DA_AD1
            // 
            this.lbl4AD2DA_AD1.AccessibleDescription = null;
            this.lbl4AD2DA_AD1.AccessibleName = null;
            resources.ApplyResources(this.lbl4AD2DA_AD1, "lbl4AD2DA_AD1");
            this.lbl4AD2DA_AD1.Font = null;
            this.lbl4AD2DA_AD1.Name = "lbl4AD2DA_AD1";
            // 
            // combAD1Elec
            // 
            this.combAD1Elec.AccessibleDescription = null;
            this.combAD1Elec.AccessibleName = null;
            resources.ApplyResources(this.combAD1Elec, "combAD1Elec");
            this.combAD1Elec.BackgroundImage = null;
            this.combAD1Elec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD1Elec.Font = null;
            this.combAD1Elec.FormattingEnabled = true;
            this.combAD1Elec.Name = "combAD1Elec";
            this.combAD1Elec.SelectedIndexChanged += new System.EventHandler(this.comb3AD4PT2DA_SelectedIndexChanged);
            // 
            // label68
            // 
            this.label68.AccessibleDescription = null;
            this.label68.AccessibleName = null;
            resources.ApplyResources(this.label68, "label68");
            this.label68.Font = null;
            this.label68.Name = "label68";
            // 
            // combAD2Elec
            // 
            this.combAD2Elec.AccessibleDescription = null;
            this.combAD2Elec.AccessibleName = null;
            resources.ApplyResources(this.combAD2Elec, "combAD2Elec");
            this.combAD2Elec.BackgroundImage = null;
            this.combAD2Elec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD2Elec.Font = null;
            this.combAD2Elec.FormattingEnabled = true;
            this.combAD2Elec.Name = "combAD2Elec";
            this.combAD2Elec.SelectedIndexChanged += new System.EventHandler(this.comb3AD4PT2DA_SelectedIndexChanged);
            // 
            // label67
            // 
            this.label67.AccessibleDescription = null;
            this.label67.AccessibleName = null;
            resources.ApplyResources(this.label67, "label67");
            this.label67.Font = null;
            this.label67.Name = "label67";
            // 
            // combAD3Elec
            // 
            this.combAD3Elec.AccessibleDescription = null;
            this.combAD3Elec.AccessibleName = null;
            resources.ApplyResources(this.combAD3Elec, "combAD3Elec");
            this.combAD3Elec.BackgroundImage = null;
            this.combAD3Elec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD3Elec.Font = null;
            this.combAD3Elec.FormattingEnabled = true;
            this.combAD3Elec.Name = "combAD3Elec";
            this.combAD3Elec.SelectedIndexChanged += new System.EventHandler(this.comb3AD4PT2DA_SelectedIndexChanged);
            // 
            // label53
            // 
            this.label53.AccessibleDescription = null;
            this.label53.AccessibleName = null;
            resources.ApplyResources(this.label53, "label53");
            this.label53.Font = null;
            this.label53.Name = "label53";
            // 
            // label51
            // 
            this.label51.AccessibleDescription = null;
            this.label51.AccessibleName = null;
            resources.ApplyResources(this.label51, "label51");
            this.label51.Font = null;
            this.label51.Name = "label51";
            // 
            // label52
            // 
            this.label52.AccessibleDescription = null;
            this.label52.AccessibleName = null;
            resources.ApplyResources(this.label52, "label52");
            this.label52.Font = null;
            this.label52.Name = "label52";
            // 
            // XC_3AD4PT2DA_Form
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.gbox4AD2DA);
            this.Font = null;
            this.Icon = null;
            this.Name = "XC_3AD4PT2DA_Form";
            this.gbox4AD2DA.ResumeLayout(false);
            this.gbox4AD2DA.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbox4AD2DA;
        private System.Windows.Forms.ComboBox combAD1Filter;
        private System.Windows.Forms.ComboBox combAD2Filter;
        private System.Windows.Forms.ComboBox combAD3Filter;
        private System.Windows.Forms.ComboBox combAD1Elec;
        private System.Windows.Forms.ComboBox combAD2Elec;
        private System.Windows.Forms.ComboBox combAD3Elec;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label lbl4AD2DA_AD1;
        private System.Windows.Forms.ComboBox combDA2Vol;
        private System.Windows.Forms.ComboBox combDA1Vol;
        private System.Windows.Forms.Label lbl4AD2DA_DA2;
        private System.Windows.Forms.Label lbl4AD2DA_DA1;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.Label label96;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.ComboBox combPT1Filter;
        private System.Windows.Forms.ComboBox combPT2Filter;
        private System.Windows.Forms.ComboBox combPT4Filter;
        private System.Windows.Forms.ComboBox combPT3Filter;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
