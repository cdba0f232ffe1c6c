/*
 * Maps four drop-down selections into two configuration bytes of the module data and back.
 * InitControl fills the lists, InitModuleDataToControl reads ConfigInfo[0] and ConfigInfo[1] into
 * the selections, and every selection change calls GatherModuleDataFromControl to write them back.
 * The IsInitTaging flag is shared with the base form and keeps the write-back from running while
 * selections are being loaded.
 */
using System;
using System.Windows.Forms;

using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms.Config.Module.ExModule
{
    public partial class XC_4DA_B_Form : BaseExModuleForm
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public XC_4DA_B_Form()
        {
            InitializeComponent();
        }
        #endregion

        #region 方法
        /// <summary>
        /// 复制数据到ModuleData中
        /// </summary>
        public override void GatherModuleDataFromControl()
        {
            // Setting a selection while loading raises SelectedIndexChanged, so returning here
            // keeps a half-loaded set of selections from overwriting ConfigInfo.
            if (IsInitTaging)
            {
                return;
            }
            byte val = 0;

            // Each byte is rebuilt from zero, with the first drop-down stored at position 0 and
            // the second at position 4. Bytes 0 and 1 share this layout.
            val = 0;
            val = (byte)Utility.SetBit(val, (int)Utility.GetSelectCombVal(combVol1), 0);
            val = (byte)Utility.SetBit(val, (int)Utility.GetSelectCombVal(combVol2), 4);
            this.ModuleData.ConfigInfo[0] = val;

            val = 0;
            val = (byte)Utility.SetBit(val, (int)Utility.GetSelectCombVal(combVol3), 0);
            val = (byte)Utility.SetBit(val, (int)Utility.GetSelectCombVal(combVol4), 4);
            this.ModuleData.ConfigInfo[1] = val;
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        public override void InitControl()
        {
            PLCConfigBaseForm.InitVolComb2(combVol1);
            PLCConfigBaseForm.InitVolComb2(combVol2);
            PLCConfigBaseForm.InitVolComb2(combVol3);
            PLCConfigBaseForm.InitVolComb2(combVol4);
        }

        /// <summary>
        /// 复制数据到界面控件中
        /// </summary>
        public override void InitModuleDataToControl()
        {
            if (ModuleData.ConfigInfo == null)
            {
                return;
            }
            // The flag is raised before the four selections change so that the handler skips its
            // write-back. It is cleared afterwards so that later user changes are stored.
            this.IsInitTaging = true;

            Utility.SetCombSelectIndex(combVol1, Utility.GetBit(this.ModuleData.ConfigInfo[0], 0));
            Utility.SetCombSelectIndex(combVol2, Utility.GetBit(this.ModuleData.ConfigInfo[0], 4));
            Utility.SetCombSelectIndex(combVol3, Utility.GetBit(this.ModuleData.ConfigInfo[1], 0));
            Utility.SetCombSelectIndex(combVol4, Utility.GetBit(this.ModuleData.ConfigInfo[1], 4));

            this.IsInitTaging = false;
        }
        #endregion

        #region 事件
        private void combVol_SelectedIndexChanged(object sender, EventArgs e)
        {
            GatherModuleDataFromControl();
        }
        #endregion
    }
}
