namespace PeltaRo.XCPApp.WinForms.Config.Module.BDModule
{
    partial class XP_3PT_P_BD2_Form
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gboxBD_2AD2PT_P;
        private System.Windows.Forms.ComboBox combPT3Filter;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox combPT2Filter;
        private System.Windows.Forms.ComboBox combPT1Filter;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XP_3PT_P_BD2_Form));
            this.gboxBD_2AD2PT_P = new System.Windows.Forms.GroupBox();
            this.combPT3Filter = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.combPT2Filter = new System.Windows.Forms.ComboBox();
            this.combPT1Filter = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.gboxBD_2AD2PT_P.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxBD_2AD2PT_P
            // 
            this.gboxBD_2AD2PT_P.AccessibleDescription = null;
            this.gboxBD_2AD2PT_P.AccessibleName = null;
            resources.ApplyResources(this.gboxBD_2AD2PT_P, "gboxBD_2AD2PT_P");
            this.gboxBD_2AD2PT_P.BackgroundImage = null;
            this.gboxBD_2AD2PT_P.Controls.Add(this.combPT3Filter);
            this.gboxBD_2AD2PT_P.Controls.Add(this.label3);
            this.gboxBD_2AD2PT_P.Controls.Add(this.combPT2Filter);
            this.gboxBD_2AD2PT_P.Controls.Add(this.combPT1Filter);
            this.gboxBD_2AD2PT_P.Controls.Add(this.label11);
            this.gboxBD_2AD2PT_P.Controls.Add(this.label12);
            this.gboxBD_2AD2PT_P.Font = null;
            this.gboxBD_2AD2PT_P.Name = "gboxBD_2AD2PT_P";
            this.gboxBD_2AD2PT_P.TabStop = false;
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
            // XP_3PT_P_BD2_Form
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.gboxBD_2AD2PT_P);
            this.Font = null;
            this.Icon = null;
            this.Name = "BD_3PT_Form";
            this.gboxBD_2AD2PT_P.ResumeLayout(false);
            this.gboxBD_2AD2PT_P.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
