/*
 * Pairs each of the eight combo boxes with a Cfg entry in InitCfgArray; the designer wires every
 * combo's SelectedIndexChanged to one handler, which calls the base form's
 * GatherModuleDataFromControl.
 */
using System;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms.Config.Module.BDModule
{
    public partial class BD_4AD_P_XP_Form : BaseBDModuleForm
    {
        public BD_4AD_P_XP_Form()
        {
            InitializeComponent();
        }

        public override void InitCfgArray()
        {
            // Each call builds a new list, dropping earlier entries.
            CfgArray = new System.Collections.Generic.List<Cfg>();
            // Vol entries pass 1 as last argument and Filter entries 2; the second argument steps
            // 0, 2, 4, 6 within each first-argument group (0, then 1).
            CfgArray.Add(Cfg.Create(Cfg.CombType.Vol,    combAD1Vol,    0, 0, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD1Filter, 0, 2, 2));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Vol,    combAD2Vol,    0, 4, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD2Filter, 0, 6, 2));

            CfgArray.Add(Cfg.Create(Cfg.CombType.Vol,    combAD3Vol,    1, 0, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD3Filter, 1, 2, 2));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Vol,    combAD4Vol,    1, 4, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD4Filter, 1, 6, 2));
        }

        private void comb_SelectedIndexChanged(object sender, EventArgs e)
        {
            GatherModuleDataFromControl();
        }
    }
}
