/*
 * Configuration panel for a module with four output channels, each with a mode combo and a value
 * combo. InitCfgArray registers each pair as an Elec_Vol Cfg, then each value combo alone as a
 * NULL Cfg. The first group passes 0 as the first integer and the second group passes 1. A mode
 * change refills the value combo linked through its Tag, and every selection change ends in
 * GatherModuleDataFromControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms.Config.Module.MAModule
{
    public class MA_4DA_Form : BaseMAModuleForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox combDA1SelMode;
        private System.Windows.Forms.ComboBox combDA2SelMode;
        private System.Windows.Forms.ComboBox combDA4SelMode;
        private System.Windows.Forms.ComboBox combDA3SelMode;
        private System.Windows.Forms.ComboBox combDA1Val;
        private System.Windows.Forms.ComboBox combDA2Val;
        private System.Windows.Forms.ComboBox combDA4Val;
        private System.Windows.Forms.ComboBox combDA3Val;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label lblDA1;
        public MA_4DA_Form()
        {
            this.InitializeComponent();
        }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MA_4DA_Form));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.combDA1SelMode = new System.Windows.Forms.ComboBox();
            this.combDA2SelMode = new System.Windows.Forms.ComboBox();
            this.combDA4SelMode = new System.Windows.Forms.ComboBox();
            this.combDA3SelMode = new System.Windows.Forms.ComboBox();
            this.combDA1Val = new System.Windows.Forms.ComboBox();
            this.combDA2Val = new System.Windows.Forms.ComboBox();
            this.combDA4Val = new System.Windows.Forms.ComboBox();
            this.combDA3Val = new System.Windows.Forms.ComboBox();
            this.label66 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.lblDA1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.combDA1SelMode);
            this.groupBox1.Controls.Add(this.combDA2SelMode);
            this.groupBox1.Controls.Add(this.combDA4SelMode);
            this.groupBox1.Controls.Add(this.combDA3SelMode);
            this.groupBox1.Controls.Add(this.combDA1Val);
            this.groupBox1.Controls.Add(this.combDA2Val);
            this.groupBox1.Controls.Add(this.combDA4Val);
            this.groupBox1.Controls.Add(this.combDA3Val);
            this.groupBox1.Controls.Add(this.label66);
            this.groupBox1.Controls.Add(this.label67);
            this.groupBox1.Controls.Add(this.label68);
            this.groupBox1.Controls.Add(this.lblDA1);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // combDA1SelMode
            // 
            resources.ApplyResources(this.combDA1SelMode, "combDA1SelMode");
            this.combDA1SelMode.AccessibleDescription = null;
            this.combDA1SelMode.AccessibleName = null;
            this.combDA1SelMode.BackgroundImage = null;
            this.combDA1SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA1SelMode.Font = null;
            this.combDA1SelMode.FormattingEnabled = true;
            this.combDA1SelMode.Name = "combDA1SelMode";
            this.combDA1SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combDA2SelMode
            // 
            resources.ApplyResources(this.combDA2SelMode, "combDA2SelMode");
            this.combDA2SelMode.AccessibleDescription = null;
            this.combDA2SelMode.AccessibleName = null;
            this.combDA2SelMode.BackgroundImage = null;
            this.combDA2SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA2SelMode.Font = null;
            this.combDA2SelMode.FormattingEnabled = true;
            this.combDA2SelMode.Name = "combDA2SelMode";
            this.combDA2SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combDA4SelMode
            // 
            resources.ApplyResources(this.combDA4SelMode, "combDA4SelMode");
            this.combDA4SelMode.AccessibleDescription = null;
            this.combDA4SelMode.AccessibleName = null;
            this.combDA4SelMode.BackgroundImage = null;
            this.combDA4SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA4SelMode.Font = null;
            this.combDA4SelMode.FormattingEnabled = true;
            this.combDA4SelMode.Name = "combDA4SelMode";
            this.combDA4SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combDA3SelMode
            // 
            resources.ApplyResources(this.combDA3SelMode, "combDA3SelMode");
            this.combDA3SelMode.AccessibleDescription = null;
            this.combDA3SelMode.AccessibleName = null;
            this.combDA3SelMode.BackgroundImage = null;
            this.combDA3SelMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA3SelMode.Font = null;
            this.combDA3SelMode.FormattingEnabled = true;
            this.combDA3SelMode.Name = "combDA3SelMode";
            this.combDA3SelMode.SelectedIndexChanged += new System.EventHandler(this.combDA2SelMode_SelectedIndexChanged);
            // 
            // combDA1Val
            // 
            resources.ApplyResources(this.combDA1Val, "combDA1Val");
            this.combDA1Val.AccessibleDescription = null;
            this.combDA1Val.AccessibleName = null;
            this.combDA1Val.BackgroundImage = null;
            this.combDA1Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA1Val.Font = null;
            this.combDA1Val.FormattingEnabled = true;
            this.combDA1Val.Name = "combDA1Val";
            this.combDA1Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // combDA2Val
            // 
            resources.ApplyResources(this.combDA2Val, "combDA2Val");
            this.combDA2Val.AccessibleDescription = null;
            this.combDA2Val.AccessibleName = null;
            this.combDA2Val.BackgroundImage = null;
            this.combDA2Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA2Val.Font = null;
            this.combDA2Val.FormattingEnabled = true;
            this.combDA2Val.Name = "combDA2Val";
            this.combDA2Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // combDA4Val
            // 
            resources.ApplyResources(this.combDA4Val, "combDA4Val");
            this.combDA4Val.AccessibleDescription = null;
            this.combDA4Val.AccessibleName = null;
            this.combDA4Val.BackgroundImage = null;
            this.combDA4Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA4Val.Font = null;
            this.combDA4Val.FormattingEnabled = true;
            this.combDA4Val.Name = "combDA4Val";
            this.combDA4Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // combDA3Val
            // 
            resources.ApplyResources(this.combDA3Val, "combDA3Val");
            this.combDA3Val.AccessibleDescription = null;
            this.combDA3Val.AccessibleName = null;
            this.combDA3Val.BackgroundImage = null;
            this.combDA3Val.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combDA3Val.Font = null;
            this.combDA3Val.FormattingEnabled = true;
            this.combDA3Val.Name = "combDA3Val";
            this.combDA3Val.SelectedIndexChanged += new System.EventHandler(this.combDA2Val_SelectedIndexChanged);
            // 
            // label66
            // 
            resources.ApplyResources(this.label66, "label66");
            this.label66.AccessibleDescription = null;
            this.label66.AccessibleName = null;
            this.label66.Font = null;
            this.label66.Name = "label66";
            // 
            // label67
            // 
            resources.ApplyResources(this.label67, "label67");
            this.label67.AccessibleDescription = null;
            this.label67.AccessibleName = null;
            this.label67.Font = null;
            this.label67.Name = "label67";
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.AccessibleDescription = null;
            this.label68.AccessibleName = null;
            this.label68.Font = null;
            this.label68.Name = "label68";
            // 
            // lblDA1
            // 
            resources.ApplyResources(this.lblDA1, "lblDA1");
            this.lblDA1.AccessibleDescription = null;
            this.lblDA1.AccessibleName = null;
            this.lblDA1.Font = null;
            this.lblDA1.Name = "lblDA1";
            // 
            // MA_4DA_Form
            // 
            resources.ApplyResources(this, "$this");
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox1);
            this.Font = null;
            this.Icon = null;
            this.Name = "MA_4DA_Form";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        public override void InitCfgArray()
        {
            // The list is rebuilt on each call, and in both groups the channels are listed 1 to 4
            // in order, with the middle argument equal to the channel's index 0 to 3.
            this.CfgArray = new List<Cfg>();
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, this.combDA1SelMode, this.combDA1Val, 0, 0, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, this.combDA2SelMode, this.combDA2Val, 0, 1, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, this.combDA3SelMode, this.combDA3Val, 0, 2, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, this.combDA4SelMode, this.combDA4Val, 0, 3, 1));

            this.CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, this.combDA1Val, 1, 0, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, this.combDA2Val, 1, 1, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, this.combDA3Val, 1, 2, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, this.combDA4Val, 1, 3, 1));
        }

        /// <summary>
        /// All four value combos share this handler, so any change pushes every selection through
        /// GatherModuleDataFromControl.
        /// </summary>
        private void combDA2Val_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.GatherModuleDataFromControl();
        }
        /// <summary>
        /// All four mode combos share this handler, and each sender's Tag must hold its value combo
        /// before any selection change. Index 0 refills that combo with InitVolComb and any other
        /// index with InitElecComb, and only then are the selections gathered, so the new list is
        /// in place when they are read.
        /// </summary>
        private void combDA2SelMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comb = (ComboBox)sender;
            if (comb.SelectedIndex == 0)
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
