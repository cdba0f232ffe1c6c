using System;

namespace PeltaRo.XCPApp.WinForms.Config.Module.ExModule
{
    partial class XC_4DA_B_Form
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XC_4DA_B_Form));
            this.gbox4AD2DA = new System.Windows.Forms.GroupBox();
            this.combVol2 = new System.Windows.Forms.ComboBox();
            this.lblDA3 = new System.Windows.Forms.Label();
            this.lblDA1 = new System.Windows.Forms.Label();
            this.combVol4 = new System.Windows.Forms.ComboBox();
            this.combVol3 = new System.Windows.Forms.ComboBox();
            this.combVol1 = new System.Windows.Forms.ComboBox();
            this.lblDA2 = new System.Windows.Forms.Label();
            this.lblDA4 = new System.Windows.Forms.Label();
            this.gbox4AD2DA.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbox4AD2DA
            // 
            this.gbox4AD2DA.Controls.Add(this.combVol2);
            this.gbox4AD2DA.Controls.Add(this.lblDA3);
            this.gbox4AD2DA.Controls.Add(this.lblDA1);
            this.gbox4AD2DA.Controls.Add(this.combVol4);
            this.gbox4AD2DA.Controls.Add(this.combVol3);
            this.gbox4AD2DA.Controls.Add(this.combVol1);
            this.gbox4AD2DA.Controls.Add(this.lblDA2);
            this.gbox4AD2DA.Controls.Add(this.lblDA4);
            resources.ApplyResources(this.gbox4AD2DA, "gbox4AD2DA");
            this.gbox4AD2DA.Name = "gbox4AD2DA";
            this.gbox4AD2DA.TabStop = false;
            // 
            // combVol2
            // 
            this.combVol2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combVol2.FormattingEnabled = true;
            resources.ApplyResources(this.combVol2, "combVol2");
            this.combVol2.Name = "combVol2";
            this.combVol2.SelectedIndexChanged += new System.EventHandler(this.combVol_SelectedIndexChanged);
            // 
            // lblDA3
            // 
            resources.ApplyResources(this.lblDA3, "lblDA3");
            this.lblDA3.Name = "lblDA3";
            // 
            // lblDA1
            // 
            resources.ApplyResources(this.lblDA1, "lblDA1");
            this.lblDA1.Name = "lblDA1";
            // 
            // combVol4
            // 
            this.combVol4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combVol4.FormattingEnabled = true;
            resources.ApplyResources(this.combVol4, "combVol4");
            this.combVol4.Name = "combVol4";
            this.combVol4.SelectedIndexChanged += new System.EventHandler(this.combVol_SelectedIndexChanged);
            // 
            // combVol3
            // 
            this.combVol3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combVol3.FormattingEnabled = true;
            this.combVol3.Items.AddRange(new object[] {
            resources.GetString("combVol3.Items")});
            resources.ApplyResources(this.combVol3, "combVol3");
            this.combVol3.Name = "combVol3";
            this.combVol3.SelectedIndexChanged += new System.EventHandler(this.combVol_SelectedIndexChanged);
            // 
            // combVol1
            // 
            this.combVol1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combVol1.FormattingEnabled = true;
            this.combVol1.Items.AddRange(new object[] {
            resources.GetString("combVol1.Items")});
            resources.ApplyResources(this.combVol1, "combVol1");
            this.combVol1.Name = "combVol1";
            this.combVol1.SelectedIndexChanged += new System.EventHandler(this.combVol_SelectedIndexChanged);
            // 
            // lblDA2
            // 
            resources.ApplyResources(this.lblDA2, "lblDA2");
            this.lblDA2.Name = "lblDA2";
            // 
            // lblDA4
            // 
            resources.ApplyResources(this.lblDA4, "lblDA4");
            this.lblDA4.Name = "lblDA4";
            // 
            // XC_4DA_B_Form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbox4AD2DA);
            this.Name = "XC_4DA_B_Form";
            this.gbox4AD2DA.ResumeLayout(false);
            this.gbox4AD2DA.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbox4AD2DA;
        private System.Windows.Forms.ComboBox combVol4;
        private System.Windows.Forms.ComboBox combVol3;
        private System.Windows.Forms.Label lblDA4;
        private System.Windows.Forms.Label lblDA3;
        private System.Windows.Forms.ComboBox combVol2;
        private System.Windows.Forms.ComboBox combVol1;
        private System.Windows.Forms.Label lblDA2;
        private System.Windows.Forms.Label lblDA1;
    }
}
