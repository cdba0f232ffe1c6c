namespace PeltaRo.XCPApp.WinForms.Config.Module.BDModule
{
    partial class BD_2TC_P_Form
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gboxBD_2TC_P;
        private System.Windows.Forms.ComboBox combTC2CtlTempl;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox combTC1CtlTempl;
        private System.Windows.Forms.Label label15;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BD_2TC_P_Form));
            this.gboxBD_2TC_P = new System.Windows.Forms.GroupBox();
            this.combTC2CtlTempl = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.combTC1CtlTempl = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.gboxBD_2TC_P.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxBD_2TC_P
            // 
            this.gboxBD_2TC_P.AccessibleDescription = null;
            this.gboxBD_2TC_P.AccessibleName = null;
            resources.ApplyResources(this.gboxBD_2TC_P, "gboxBD_2TC_P");
            this.gboxBD_2TC_P.BackgroundImage = null;
            this.gboxBD_2TC_P.Controls.Add(this.combTC2CtlTempl);
            this.gboxBD_2TC_P.Controls.Add(this.label8);
            this.gboxBD_2TC_P.Controls.Add(this.combTC1CtlTempl);
            this.gboxBD_2TC_P.Controls.Add(this.label15);
            this.gboxBD_2TC_P.Font = null;
            this.gboxBD_2TC_P.Name = "gboxBD_2TC_P";
            this.gboxBD_2TC_P.TabStop = false;
            // 
            // combTC2CtlTempl
            // 
            this.combTC2CtlTempl.AccessibleDescription = null;
            this.combTC2CtlTempl.AccessibleName = null;
            resources.ApplyResources(this.combTC2CtlTempl, "combTC2CtlTempl");
            this.combTC2CtlTempl.BackgroundImage = null;
            this.combTC2CtlTempl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combTC2CtlTempl.Font = null;
            this.combTC2CtlTempl.FormattingEnabled = true;
            this.combTC2CtlTempl.Name = "combTC2CtlTempl";
            this.combTC2CtlTempl.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.label8.Name = "label8";
            // 
            // combTC1CtlTempl
            // 
            this.combTC1CtlTempl.AccessibleDescription = null;
            this.combTC1CtlTempl.AccessibleName = null;
            resources.ApplyResources(this.combTC1CtlTempl, "combTC1CtlTempl");
            this.combTC1CtlTempl.BackgroundImage = null;
            this.combTC1CtlTempl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combTC1CtlTempl.Font = null;
            this.combTC1CtlTempl.FormattingEnabled = true;
            this.combTC1CtlTempl.Name = "combTC1CtlTempl";
            this.combTC1CtlTempl.SelectedIndexChanged += new System.EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AccessibleDescription = null;
            this.label15.AccessibleName = null;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Font = null;
            this.label15.Name = "label15";
            // 
            // BD_2TC_P_Form
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.gboxBD_2TC_P);
            this.Font = null;
            this.Icon = null;
            this.Name = "BD_2TC_P_Form";
            this.gboxBD_2TC_P.ResumeLayout(false);
            this.gboxBD_2TC_P.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
