/*
 * A settings form for a module with two AD and two DA channels, each with a mode combo box and a
 * value combo box laid out in one group box. InitCfgArray records which combos belong to which
 * channel for the base form. Changing a mode refills that channel's value list, and any mode or
 * value change calls GatherModuleDataFromControl to collect the form's data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms.Config.Module.ExModule
{
    public class XC_2PT2AD2DA_P_Form : BaseExModuleForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XC_2PT2AD2DA_P_Form));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.combDA2SelMode = new System.Windows.Forms.ComboBox();
            this.combDA1SelMode = new System.Windows.Forms.ComboBox();
            this.combDA2Val = new System.Windows.Forms.ComboBox();
            this.combDA1Val = new System.Windows.Forms.ComboBox();
            this.lbl4AD2DA_DA2 = new System.Windows.Forms.Label();
            this.lbl4AD2DA_DA1 = new System.Windows.Forms.Label();
            this.combAD1SelMode = new System.Windows.Forms.ComboBox();
            this.combAD2SelMode = new System.Windows.Forms.ComboBox();
            this.combAD1Val = new System.Windows.Forms.ComboBox();
            this.combAD2Val = new System.Windows.Forms.ComboBox();
            this.label68 = new System.Windows.Forms.Label();
            this.lbl4AD2DA_AD1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.combDA2SelMode);
            this.groupBox1.Controls.Add(this.combDA1SelMode);
            this.groupBox1.Controls.Add(this.combDA2Val);
            this.groupBox1.Controls.Add(this.combDA1Val);
            this.groupBox1.Controls.Add(this.lbl4AD2DA_DA2);
            this.groupBox1.Controls.Add(this.lbl4AD2DA_DA1);
            this.groupBox1.Controls.Add(this.combAD1SelMode);
            this.groupBox1.Controls.Add(this.combAD2SelMode);
            this.groupBox1.Controls.Add(this.combAD1Val);
            this.groupBox1.Controls.Add(this.combAD2Val);
            this.groupBox1.Controls.Add(this.label68);
            this.groupBox1.Controls.Add(this.lbl4AD2DA_AD1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // combDA2SelMode
            // 
            resources.ApplyResources(this.combDA2SelMode, "combDA2SelMode");
            this.combDA2SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA2SelMode.FormattingEnabled = true;
            this.combDA2SelMode.Name = "combDA2SelMode";
            this.combDA2SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combDA1SelMode
            // 
            resources.ApplyResources(this.combDA1SelMode, "combDA1SelMode");
            this.combDA1SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA1SelMode.FormattingEnabled = true;
            this.combDA1SelMode.Items.AddRange(new object[] {
            resources.GetString("combDA1SelMode.Items")});
            this.combDA1SelMode.Name = "combDA1SelMode";
            this.combDA1SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combDA2Val
            // 
            resources.ApplyResources(this.combDA2Val, "combDA2Val");
            this.combDA2Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA2Val.FormattingEnabled = true;
            this.combDA2Val.Name = "combDA2Val";
            this.combDA2Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // combDA1Val
            // 
            resources.ApplyResources(this.combDA1Val, "combDA1Val");
            this.combDA1Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA1Val.FormattingEnabled = true;
            this.combDA1Val.Items.AddRange(new object[] {
            resources.GetString("combDA1Val.Items")});
            this.combDA1Val.Name = "combDA1Val";
            this.combDA1Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // lbl4AD2DA_DA2
            // 
            resources.ApplyResources(this.lbl4AD2DA_DA2, "lbl4AD2DA_DA2");
            this.lbl4AD2DA_DA2.Name = "lbl4AD2DA_DA2";
            // 
            // lbl4AD2DA_DA1
            // 
            resources.ApplyResources(this.lbl4AD2DA_DA1, "lbl4AD2DA_DA1");
            this.lbl4AD2DA_DA1.Name = "lbl4AD2DA_DA1";
            // 
            // combAD1SelMode
            // 
            resources.ApplyResources(this.combAD1SelMode, "combAD1SelMode");
            this.combAD1SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD1SelMode.FormattingEnabled = true;
            this.combAD1SelMode.Name = "combAD1SelMode";
            this.combAD1SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combAD2SelMode
            // 
            resources.ApplyResources(this.combAD2SelMode, "combAD2SelMode");
            this.combAD2SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD2SelMode.FormattingEnabled = true;
            this.combAD2SelMode.Name = "combAD2SelMode";
            this.combAD2SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combAD1Val
            // 
            resources.ApplyResources(this.combAD1Val, "combAD1Val");
            this.combAD1Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD1Val.FormattingEnabled = true;
            this.combAD1Val.Name = "combAD1Val";
            this.combAD1Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // combAD2Val
            // 
            resources.ApplyResources(this.combAD2Val, "combAD2Val");
            this.combAD2Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD2Val.FormattingEnabled = true;
            this.combAD2Val.Name = "combAD2Val";
            this.combAD2Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.Name = "label68";
            // 
            // lbl4AD2DA_AD1
            // 
            resources.ApplyResources(this.lbl4AD2DA_AD1, "lbl4AD2DA_AD1");
            this.lbl4AD2DA_AD1.Name = "lbl4AD2DA_AD1";
            // 
            // XC_2PT2AD2DA_P_Form
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Name = "XC_2PT2AD2DA_P_Form";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox combAD1SelMode;
        private System.Windows.Forms.ComboBox combAD2SelMode;
        private System.Windows.Forms.ComboBox combAD1Val;
        private System.Windows.Forms.ComboBox combAD2Val;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label lbl4AD2DA_AD1;
        private System.Windows.Forms.ComboBox combDA2SelMode;
        private System.Windows.Forms.ComboBox combDA1SelMode;
        private System.Windows.Forms.ComboBox combDA2Val;
        private System.Windows.Forms.ComboBox combDA1Val;
        private System.Windows.Forms.Label lbl4AD2DA_DA2;
        private System.Windows.Forms.Label lbl4AD2DA_DA1;

        public XC_2PT2AD2DA_P_Form()
        {
            InitializeComponent();
        }
        public override void InitCfgArray()
        {
            // Each call replaces the whole list, so calling it again does not leave duplicate
            // entries.
            CfgArray = new List<Cfg>();

            CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, combAD1SelMode, combAD1Val, 1, 1, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, combAD2SelMode, combAD2Val, 1, 5, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, combDA1SelMode, combDA1Val, 2, 1, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, combDA2SelMode, combDA2Val, 2, 5, 1));

            // The value combos are registered a second time with CombType.NULL and no mode combo,
            // each with a number one lower than in its mode entry (1 becomes 0, 5 becomes 4).
            CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, combAD1Val, 1, 0, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, combAD2Val, 1, 4, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, combDA1Val, 2, 0, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, combDA2Val, 2, 4, 1));
        }

        /// <summary>
        /// All four value combos (AD and DA) use this handler, despite its name.
        /// </summary>
        private void combDA2Val_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.GatherModuleDataFromControl();
        }

        /// <summary>
        /// All four mode combos use this handler, so it works out the channel from the sender, and
        /// the sender's Tag must hold that channel's value combo.
        /// </summary>
        private void combDA2SelMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combMode = (sender as ComboBox);
            // Index 0 refills the value combo through InitVolComb; any other index refills it
            // through InitElecComb.
            if (combMode.SelectedIndex == 0)
            {
                PLCConfigBaseForm.InitVolComb(combMode.Tag as ComboBox);
            }
            else
            {
                PLCConfigBaseForm.InitElecComb(combMode.Tag as ComboBox);
            }
            // This runs after the refill, so the gathered data matches the new value list.
            this.GatherModuleDataFromControl();
        }


    }
}
