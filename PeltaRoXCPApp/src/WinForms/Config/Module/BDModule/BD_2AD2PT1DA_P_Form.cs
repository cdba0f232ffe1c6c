/*
 * Binds all seven drop-down boxes of this module form to Cfg entries and re-gathers module data
 * whenever any selection changes. The designer wires every combo box's SelectedIndexChanged to
 * comb_SelectedIndexChanged, and this InitCfgArray override supplies the list that
 * BaseBDModuleForm works from.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms.Config.Module.BDModule
{
    public partial class BD_2AD2PT1DA_P_Form : BaseBDModuleForm
    {
        public BD_2AD2PT1DA_P_Form()
        {
            InitializeComponent();
        }

        #region BaseBDModuleForm 成员

        public override void InitCfgArray()
        {
            // A new list replaces any earlier one, so a second call does not duplicate entries.
            this.CfgArray = new List<Cfg>();
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combPT1Filter, 0, 2, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combPT2Filter, 0, 6, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Vol, combAD1Vol, 1, 0, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD1Filter, 1, 2, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Vol, combAD2Vol, 1, 4, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD2Filter, 1, 6, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Elec, combDA1Elec, 2, 0, 1));
        }

        #endregion

        private void comb_SelectedIndexChanged(object sender, EventArgs e)
        {
            base.GatherModuleDataFromControl();
        }
        
    }
}
