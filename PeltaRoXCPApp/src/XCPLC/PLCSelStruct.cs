using System;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// 选型连接状态栏PLC 型号定义
    /// </summary>
    [Serializable]
    public struct PLCSelStruct
    {
        public short SysFWVerNoMin;  //ＰＬＣ固件系统模块最低版本
        public short SysFWVerNoMax;  //PLC固件系统模块最高版本

        public string SerialName;      //系列名称, 业内专业名称，内部编程使用
        public string UserSeeSeriesName;//系列名称，用户所看到的在选型界面看到的系列名称，与本地化无关
        public short SerialNo;       //系列编号

        public string ModelName;         //从机型号　工作主机左边上的字符　／公司内部名称
        public string UserSeeModelName; //型号名称，用户所看到的在选型界面看到的机型名.与硬件接口标志无关
        public short ModelNo;        //机型编号

        public string HW;                //为硬件预留，暂时写V1.0表示为处理器程序适用的硬件版本号，与固件及本地化无关

        public short SerialFWVerNoMin;    //系列固件最小版本号 机型版本下限
        public short SerialFWVerNoMax;    //系列固件最大版本号 机型版本上限

        public string FWVerMes;           //显示给使用者看的“固件版本”　从固件MES文件读取,用户所看到的在选型界面看到的固件版本描述，与本地化无关


        public string Info_en;            //状态栏PLC最后一个编辑框 //选型说明，英文

        public string Info_zh;            //状态栏PLC最后一个编辑框 //选型说明，中文

        /// <summary>
        /// 根据当前选择语言获取说明
        /// </summary>
        /// <returns></returns>
        public string GetInfo()
        {
            // Only the first two letters of the culture name are compared, so every "zh" culture
            // gets Info_zh and all others get Info_en.
            if (MultiLanguage.Nation.Substring(0, 2).ToLower() == "zh")
            {
                return Info_zh;
            }
            return Info_en;
        }
    }
}
