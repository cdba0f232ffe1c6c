/*
 * Registers both combo boxes with the base class as TemplTime Cfg entries, and re-gathers module
 * data from the controls whenever either selection changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms.Config.Module.BDModule
{
    public partial class BD_2TC_P_Form : BaseBDModuleForm
    {
        public BD_2TC_P_Form()
        {
            InitializeComponent();
        }

        #region BaseBDModuleForm 成员

        public override void InitCfgArray()
        {
            this.CfgArray = new List<Cfg>();
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.TemplTime, combTC1CtlTempl, 0, 0, 1));
            // Differs from the first entry only in its box and its middle argument, 4 instead of
            // 0.
            this.CfgArray.Add(Cfg.Create(Cfg.CombType.TemplTime, combTC2CtlTempl, 0, 4, 1));
        }

        #endregion

        private void comb_SelectedIndexChanged(object sender, EventArgs e)
        {
            base.GatherModuleDataFromControl();
        }
    }
}
