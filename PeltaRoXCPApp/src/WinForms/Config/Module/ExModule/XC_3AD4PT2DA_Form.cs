/*
 * Maps the twelve drop-down lists of this expansion-module form to configuration entries and
 * gathers the module data whenever any of them changes selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms.Config.Module.ExModule
{
    public partial class XC_3AD4PT2DA_Form : BaseExModuleForm
    {
        public XC_3AD4PT2DA_Form()
        {
            // Creates the combo boxes that InitCfgArray registers; until this runs those fields
            // are null.
            InitializeComponent();
        }

        public override void InitCfgArray()
        {
            // A new list replaces any earlier one, so a repeat call does not add duplicate
            // entries.
            this.CfgArray = new List<Cfg>();
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Elec, this.combAD1Elec, 0, 0, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, this.combAD1Filter, 0, 2, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Elec, this.combAD2Elec, 0, 4, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, this.combAD2Filter, 0, 6, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Elec, this.combAD3Elec, 1, 0, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, this.combAD3Filter, 1, 2, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, this.combPT1Filter, 1, 6, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, this.combPT2Filter, 2, 2, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, this.combPT3Filter, 2, 6, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, this.combPT4Filter, 3, 2, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Vol, this.combDA1Vol, 3, 4, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Vol, this.combDA2Vol, 4, 0, 1));
        }
        
        /// <summary>
        /// The designer attaches this handler to all twelve combo boxes, so a selection change in
        /// any of them, whether by the user or by code setting SelectedIndex, triggers a full
        /// gather.
        /// </summary>
        private void comb3AD4PT2DA_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.GatherModuleDataFromControl();
        }


    }
}
