namespace PeltaRo.XCPApp.WinForms.Config.Module.BDModule
{
    partial class BD_4AD_P_XP_Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BD_4AD_P_XP_Form));
            this.gboxBD_4AD_P = new System.Windows.Forms.GroupBox();
            this.combAD4Filter = new System.Windows.Forms.ComboBox();
            this.combAD3Filter = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.combAD4Vol = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.combAD3Vol = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.combAD2Vol = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.combAD1Vol = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.combAD2Filter = new System.Windows.Forms.ComboBox();
            this.combAD1Filter = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.gboxBD_4AD_P.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxBD_4AD_P
            // 
            this.gboxBD_4AD_P.AccessibleDescription = null;
            this.gboxBD_4AD_P.AccessibleName = null;
            resources.ApplyResources(this.gboxBD_4AD_P, "gboxBD_4AD_P");
            this.gboxBD_4AD_P.BackgroundImage = null;
            this.gboxBD_4AD_P.Controls.Add(this.combAD4Filter);
            this.gboxBD_4AD_P.Controls.Add(this.combAD3Filter);
            this.gboxBD_4AD_P.Controls.Add(this.label22);
            this.gboxBD_4AD_P.Controls.Add(this.label23);
            this.gboxBD_4AD_P.Controls.Add(this.combAD4Vol);
            this.gboxBD_4AD_P.Controls.Add(this.label20);
            this.gboxBD_4AD_P.Controls.Add(this.combAD3Vol);
            this.gboxBD_4AD_P.Controls.Add(this.label21);
            this.gboxBD_4AD_P.Controls.Add(this.combAD2Vol);
            this.gboxBD_4AD_P.Controls.Add(this.label16);
            this.gboxBD_4AD_P.Controls.Add(this.combAD1Vol);
            this.gboxBD_4AD_P.Controls.Add(this.label17);
            this.gboxBD_4AD_P.Controls.Add(this.combAD2Filter);
            this.gboxBD_4AD_P.Controls.Add(this.combAD1Filter);
            this.gboxBD_4AD_P.Controls.Add(this.label18);
            this.gboxBD_4AD_P.Controls.Add(this.label19);
            this.gboxBD_4AD_P.Font = null;
            this.gboxBD_4AD_P.Name = "gboxBD_4AD_P";
            this.gboxBD_4AD_P.TabStop = false;
            // 
            // combAD4Filter
            // 
            this.combAD4Filter.AccessibleDescription = null;
            this.combAD4Filter.AccessibleName = null;
            resources.ApplyResources(this.combAD4Filter, "combAD4Filter");
            this.combAD4Filter.BackgroundImage = null;
            this.combAD4Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD4Filter.Font = null;
            this.combAD4Filter.FormattingEnabled = true;
            this.combAD4Filter.Name = "combAD4Filter";
            this.combAD4Filter.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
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
            // label22
            // 
            this.label22.AccessibleDescription = null;
            this.label22.AccessibleName = null;
            resources.ApplyResources(this.label22, "label22");
            this.label22.Font = null;
            this.label22.Name = "label22";
            // 
            // label23
            // 
            this.label23.AccessibleDescription = null;
            this.label23.AccessibleName = null;
            resources.ApplyResources(this.label23, "label23");
            this.label23.Font = null;
            this.label23.Name = "label23";
            // 
            // combAD4Vol
            // 
            this.combAD4Vol.AccessibleDescription = null;
            this.combAD4Vol.AccessibleName = null;
            resources.ApplyResources(this.combAD4Vol, "combAD4Vol");
            this.combAD4Vol.BackgroundImage = null;
            this.combAD4Vol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD4Vol.Font = null;
            this.combAD4Vol.FormattingEnabled = true;
            this.combAD4Vol.Name = "combAD4Vol";
            this.combAD4Vol.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label20
            // 
            this.label20.AccessibleDescription = null;
            this.label20.AccessibleName = null;
            resources.ApplyResources(this.label20, "label20");
            this.label20.Font = null;
            this.label20.Name = "label20";
            // 
            // combAD3Vol
            // 
            this.combAD3Vol.AccessibleDescription = null;
            this.combAD3Vol.AccessibleName = null;
            resources.ApplyResources(this.combAD3Vol, "combAD3Vol");
            this.combAD3Vol.BackgroundImage = null;
            this.combAD3Vol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD3Vol.Font = null;
            this.combAD3Vol.FormattingEnabled = true;
            this.combAD3Vol.Name = "combAD3Vol";
            this.combAD3Vol.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.AccessibleDescription = null;
            this.label21.AccessibleName = null;
            resources.ApplyResources(this.label21, "label21");
            this.label21.Font = null;
            this.label21.Name = "label21";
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
            // label16
            // 
            this.label16.AccessibleDescription = null;
            this.label16.AccessibleName = null;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Font = null;
            this.label16.Name = "label16";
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
            // label17
            // 
            this.label17.AccessibleDescription = null;
            this.label17.AccessibleName = null;
            resources.ApplyResources(this.label17, "label17");
            this.label17.Font = null;
            this.label17.Name = "label17";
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
            // label18
            // 
            this.label18.AccessibleDescription = null;
            this.label18.AccessibleName = null;
            resources.ApplyResources(this.label18, "label18");
            this.label18.Font = null;
            this.label18.Name = "label18";
            // 
            // label19
            // 
            this.label19.AccessibleDescription = null;
            this.label19.AccessibleName = null;
            resources.ApplyResources(this.label19, "label19");
            this.label19.Font = null;
            this.label19.Name = "label19";
            // 
            // BD_4AD_P_XP_Form
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.gboxBD_4AD_P);
            this.Font = null;
            this.Icon = null;
            this.Name = "BD_4AD_P_XP_Form";
            this.gboxBD_4AD_P.ResumeLayout(false);
            this.gboxBD_4AD_P.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gboxBD_4AD_P;
        private System.Windows.Forms.ComboBox combAD4Filter;
        private System.Windows.Forms.ComboBox combAD3Filter;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox combAD4Vol;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox combAD3Vol;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox combAD2Vol;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox combAD1Vol;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox combAD2Filter;
        private System.Windows.Forms.ComboBox combAD1Filter;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
    }
}
