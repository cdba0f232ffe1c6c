/*
 * Configuration panel for a module with three input channels, each with Vol and Filter combos, and
 * two output channels, each with a mode combo and a value combo. InitCfgArray registers a Cfg for
 * each combo, giving Cfg.Create a CombType and three integers. Each output value combo appears
 * twice, once with its mode combo and once on its own. Every selection change ends in
 * GatherModuleDataFromControl, and a change on an output mode combo first refills its paired value
 * combo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms.Config.Module.BDModule
{
    public class XP_3AD2DA_P_BD2_Form : BaseBDModuleForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox combAD2Vol;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox combAD1Vol;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox combAD2Filter;
        private System.Windows.Forms.ComboBox combAD1Filter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox combAD3Vol;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox combAD3Filter;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox combDA1SelMode;
        private System.Windows.Forms.ComboBox combDA2SelMode;
        private System.Windows.Forms.ComboBox combDA1Val;
        private System.Windows.Forms.ComboBox combDA2Val;

        protected override void Dispose(System.Boolean disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XP_3AD2DA_P_BD2_Form));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.combDA1SelMode = new System.Windows.Forms.ComboBox();
            this.combDA2SelMode = new System.Windows.Forms.ComboBox();
            this.combDA1Val = new System.Windows.Forms.ComboBox();
            this.combDA2Val = new System.Windows.Forms.ComboBox();
            this.combAD3Vol = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.combAD3Filter = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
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
            this.groupBox1.Controls.Add(this.combDA1SelMode);
            this.groupBox1.Controls.Add(this.combDA2SelMode);
            this.groupBox1.Controls.Add(this.combDA1Val);
            this.groupBox1.Controls.Add(this.combDA2Val);
            this.groupBox1.Controls.Add(this.combAD3Vol);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.combAD3Filter);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.combAD2Vol);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.combAD1Vol);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.combAD2Filter);
            this.groupBox1.Controls.Add(this.combAD1Filter);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // combDA1SelMode
            // 
            this.combDA1SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA1SelMode.FormattingEnabled = true;
            resources.ApplyResources(this.combDA1SelMode, "combDA1SelMode");
            this.combDA1SelMode.Name = "combDA1SelMode";
            this.combDA1SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combDA2SelMode
            // 
            this.combDA2SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA2SelMode.FormattingEnabled = true;
            resources.ApplyResources(this.combDA2SelMode, "combDA2SelMode");
            this.combDA2SelMode.Name = "combDA2SelMode";
            this.combDA2SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combDA1Val
            // 
            this.combDA1Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA1Val.FormattingEnabled = true;
            resources.ApplyResources(this.combDA1Val, "combDA1Val");
            this.combDA1Val.Name = "combDA1Val";
            this.combDA1Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // combDA2Val
            // 
            this.combDA2Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA2Val.FormattingEnabled = true;
            resources.ApplyResources(this.combDA2Val, "combDA2Val");
            this.combDA2Val.Name = "combDA2Val";
            this.combDA2Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // combAD3Vol
            // 
            this.combAD3Vol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD3Vol.FormattingEnabled = true;
            resources.ApplyResources(this.combAD3Vol, "combAD3Vol");
            this.combAD3Vol.Name = "combAD3Vol";
            this.combAD3Vol.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // combAD3Filter
            // 
            this.combAD3Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD3Filter.FormattingEnabled = true;
            resources.ApplyResources(this.combAD3Filter, "combAD3Filter");
            this.combAD3Filter.Name = "combAD3Filter";
            this.combAD3Filter.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // combAD2Vol
            // 
            this.combAD2Vol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD2Vol.FormattingEnabled = true;
            resources.ApplyResources(this.combAD2Vol, "combAD2Vol");
            this.combAD2Vol.Name = "combAD2Vol";
            this.combAD2Vol.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // combAD1Vol
            // 
            this.combAD1Vol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD1Vol.FormattingEnabled = true;
            resources.ApplyResources(this.combAD1Vol, "combAD1Vol");
            this.combAD1Vol.Name = "combAD1Vol";
            this.combAD1Vol.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // combAD2Filter
            // 
            this.combAD2Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD2Filter.FormattingEnabled = true;
            resources.ApplyResources(this.combAD2Filter, "combAD2Filter");
            this.combAD2Filter.Name = "combAD2Filter";
            this.combAD2Filter.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // combAD1Filter
            // 
            this.combAD1Filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAD1Filter.FormattingEnabled = true;
            resources.ApplyResources(this.combAD1Filter, "combAD1Filter");
            this.combAD1Filter.Name = "combAD1Filter";
            this.combAD1Filter.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // BD_3AD2DA_P_Form
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Name = "BD_3AD2DA_P_Form";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        public XP_3AD2DA_P_BD2_Form()
        {
            InitializeComponent();
        }

        public override void InitCfgArray()
        {
            // The list is rebuilt from scratch on each call, so calling it again replaces the
            // entries and does not duplicate them.
            this.CfgArray = new List<Cfg>();
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, this.combDA1SelMode, this.combDA1Val, 1, 5, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, this.combDA2SelMode, this.combDA2Val, 2, 1, 1));

            // The output value combos are registered a second time, alone with CombType.NULL and a
            // different set of integers from their Elec_Vol entries.
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, this.combDA1Val, 1, 4, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, this.combDA2Val, 2, 0, 1));

            // Each input channel adds a Vol entry whose last argument is 1 and a Filter entry
            // whose last argument is 2; the first two channels share first argument 0, with middle
            // arguments 0, 2, 4 and 6.
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Vol, this.combAD1Vol, 0, 0, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, this.combAD1Filter, 0, 2, 2));

            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Vol, this.combAD2Vol, 0, 4, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, this.combAD2Filter, 0, 6, 2));

            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Vol, this.combAD3Vol, 1, 0, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, this.combAD3Filter, 1, 2, 2));
        }

        /// <summary>
        /// Both output value combos and all six input combos share this handler, so any of them
        /// pushes the current selections through GatherModuleDataFromControl.
        /// </summary>
        private void combDA2Val_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.GatherModuleDataFromControl();
        }
        /// <summary>
        /// Both output mode combos use this handler. The sender's Tag is cast to its value combo,
        /// so Tag must hold that ComboBox before the first selection change. Index 0 loads the
        /// InitVolComb list and any other index loads the InitElecComb list, and then the
        /// selections are gathered again.
        /// </summary>
        private void combDA2SelMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comb = (ComboBox)sender;
            if (comb.SelectedIndex==0)
            {
                PLCConfigBaseForm.InitVolComb((ComboBox)comb.Tag);
            }
            else
            {
                PLCConfigBaseForm.InitElecComb((ComboBox)comb.Tag);
            }
            this.GatherModuleDataFromControl();
        }
    }
}
