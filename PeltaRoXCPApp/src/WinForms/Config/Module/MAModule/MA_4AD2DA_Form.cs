/*
 * Builds a list of Cfg entries that link the module's four AD and two DA drop-downs to positions
 * in the module data, and reacts when they change. Each channel has a mode drop-down and a value
 * drop-down. Changing a mode refills the paired value list, and every change ends in
 * GatherModuleDataFromControl.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PeltaRo.XCPApp.Common;
using Microsoft.Win32;
using System.Resources;

namespace PeltaRo.XCPApp.WinForms.Config.Module.MAModule
{
    public partial class MA_4AD2DA_Form : BaseMAModuleForm
    {
        #region 构造函数

        public MA_4AD2DA_Form()
        {
            InitializeComponent();
        }
        #endregion

        #region 事件

        #region 初始化配置列表
        /// <summary>
        /// 初始化配置列表
        /// </summary>
        public override void InitCfgArray()
        {
            // A new list replaces any earlier one. Mode entries pair a mode drop-down with its
            // value drop-down and pass 0 for AD and 2 for DA as their first number. Value-only
            // entries pass 1 and 3, and the next number counts channels from 0.
            this.CfgArray = new List<Cfg>();
            //AD模式改值
            CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, combAD1SelMode, combAD1Val, 0, 0, 1));//AD1模式
            CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, combAD2SelMode, combAD2Val, 0, 1, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, combAD3SelMode, combAD3Val, 0, 2, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, combAD4SelMode, combAD4Val, 0, 3, 1));
            //DA模式改值
            CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, combDA1SelMode, combDA1Val, 2, 0, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, combDA2SelMode, combDA2Val, 2, 1, 1));

            //改值
            CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, combAD1Val, 1, 0, 1));//AD1
            CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, combAD2Val, 1, 1, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, combAD3Val, 1, 2, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, combAD4Val, 1, 3, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, combDA1Val, 3, 0, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, combDA2Val, 3, 1, 1));

        }
        #endregion

        #region DA的量程
        private void combDA2Val_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.GatherModuleDataFromControl();
        }
        #endregion

        #region DA的方式
        /// <summary>
        /// This handler is shared by all six mode drop-downs. The sender's Tag must hold the paired
        /// value ComboBox. Index 0 refills it with InitVolComb and any other index uses
        /// InitElecComb, and the refill happens before the data is gathered.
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
        #endregion
        #endregion
    }
}
