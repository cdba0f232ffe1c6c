/*
 * Describes eight drop-down lists as Cfg entries, four with third argument 0 and four with 1, and
 * rebuilds ConfigData from all of them whenever any selection changes. The gather then forces two
 * bits of ConfigData[1], as the two-channel form does.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms.Config.Module.BDModule
{
    public partial class BD_4AD_P_XC_Form : BaseBDModuleForm
    {

        public BD_4AD_P_XC_Form() : base()
        {
            InitializeComponent();
        }

        public override void InitCfgArray()
        {
            // Replaced on each call; the combo fields are null before InitializeComponent, so
            // calling this earlier would give every entry a null control.
            this.CfgArray = new List<Cfg>();
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Vol, combAD1Vol, 0, 0, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD1Filter, 0, 2, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Vol, combAD2Vol, 0, 4, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD2Filter, 0, 6, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Elec, combAD3Elec, 1, 0, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD3Filter, 1, 2, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Elec, combAD4Elec, 1, 4, 1));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD4Filter, 1, 6, 2));
        }

        public override void GatherModuleDataFromControl()
        {
            base.GatherModuleDataFromControl();
            // Applied after base.GatherModuleDataFromControl so these SetBit results override
            // whatever the gather wrote into ConfigData[1].
            this.ConfigData[1] = (byte)Utility.SetBit(this.ConfigData[1], 1, 1);
            this.ConfigData[1] = (byte)Utility.SetBit(this.ConfigData[1], 1, 5);

        }

        /// <summary>
        /// The designer wires all eight combos here; every change regathers the full array.
        /// </summary>
        private void comb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.GatherModuleDataFromControl();
        }

        private void BD_4AD_P_XC_Form_Load(object sender, EventArgs e)
        {

        }

        private void label17_Click(object sender, EventArgs e)
        {

        }

   
    }
}
