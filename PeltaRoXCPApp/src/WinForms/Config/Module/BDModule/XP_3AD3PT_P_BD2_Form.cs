/*
 * Same scheme for nine combo boxes: three Vol entries for the AD combos and six Filter entries,
 * three for AD and three for PT, each re-gathered through the base form when any selection
 * changes.
 */
using System;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms.Config.Module.BDModule
{
    public partial class XP_3AD3PT_P_BD2_Form : BaseBDModuleForm
    {
        public XP_3AD3PT_P_BD2_Form()
        {
            InitializeComponent();
        }

        public override void InitCfgArray()
        {
            // Entries are listed all Vol first, then Filter, not in first/second-argument order;
            // keep this order unless the base form's use of the list is checked.
            CfgArray = new System.Collections.Generic.List<Cfg>();
            CfgArray.Add(Cfg.Create(Cfg.CombType.Vol,    combAD1Val,    0, 0, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Vol,    combAD2Val,    0, 4, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Vol,    combAD3Val,    1, 0, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD1Filter, 0, 2, 2));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD2Filter, 0, 6, 2));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD3Filter, 1, 2, 2));
            // The PT filters continue the 2, 6 pattern of the AD filters and reach first-argument
            // value 2, which the four-AD form never uses.
            CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combPT1Filter, 1, 6, 2));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combPT2Filter, 2, 2, 2));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combPT3Filter, 2, 6, 2));
        }

        /// <summary>
        /// Shared handler for all nine combos; it ignores sender and re-gathers from every control.
        /// </summary>
        private void comb_SelectedIndexChanged(object sender, EventArgs e)
        {
            GatherModuleDataFromControl();
        }
    }
}
