/*
 * Registers the three filter combo boxes with the base class as Cfg entries, and re-gathers module
 * data from the controls whenever any selection changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms.Config.Module.BDModule
{
    public partial class XP_3PT_P_BD2_Form : BaseBDModuleForm
    {
        public XP_3PT_P_BD2_Form()
        {
            InitializeComponent();
        }

        #region BaseBDModuleForm 成员

        public override void InitCfgArray()
        {
            this.CfgArray = new List<Cfg>();
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combPT1Filter, 0, 2, 2));
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combPT2Filter, 0, 6, 2));
            // The third box starts a second group: its first argument is 1, while its middle and
            // last arguments match those of the first box.
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combPT3Filter, 1, 2, 2));
        }

        #endregion

        private void comb_SelectedIndexChanged(object sender, EventArgs e)
        {
            base.GatherModuleDataFromControl();
        }
    }
}
