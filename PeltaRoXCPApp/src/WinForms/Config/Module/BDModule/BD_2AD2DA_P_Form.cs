/*
 * Describes six drop-down lists as Cfg entries and rebuilds the module's ConfigData from them
 * after every selection change, then forces two bits of ConfigData[1].
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms.Config.Module.BDModule
{
    public partial class BD_2AD2DA_P_Form : BaseBDModuleForm
    {

        public BD_2AD2DA_P_Form() : base()
        {
            InitializeComponent();
        }

        public override void InitCfgArray()
        {
            // A fresh list on each call; the combo fields stay null until InitializeComponent
            // runs, so this must be called after construction.
            this.CfgArray = new List<Cfg>();
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Vol, combAD1Vol, 0, 0, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD1Filter, 0, 2, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Vol, combAD2Vol, 0, 4, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD2Filter, 0, 6, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Elec, combDA1Elec, 1, 0, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Elec, combDA2Elec, 1, 4, 1));
        }

        public override void GatherModuleDataFromControl()
        {
            base.GatherModuleDataFromControl();
            // Runs after the base gather, so these two SetBit results are the final contents of
            // ConfigData[1].
            this.ConfigData[1] = (byte)Utility.SetBit(this.ConfigData[1], 1, 1);
            this.ConfigData[1] = (byte)Utility.SetBit(this.ConfigData[1], 1, 5);
        }

        /// <summary>
        /// All six combos share this handler, so one change regathers every entry.
        /// </summary>
        private void comb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.GatherModuleDataFromControl();
        }
   
    }
}
