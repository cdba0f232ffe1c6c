using System;
using PeltaRo.XCPApp.WinForms;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// 自由监控的一项：操作数、通讯参数、显示格式和注释；随工程保存(FreeMoniList.XMD)
    /// </summary>
    [Serializable]
    public struct FreeMoniStruct
    {
        /// <summary>
        /// The struct is serializable, so renaming fields changes how saved monitor lists load.
        /// </summary>
        public string Val;                  //操作数，如 D100、M0、D10.3
        public MonitorCommStruct MoniComm;  //监控通讯参数(字长、浮点在此)
        public ShowStyleEnum ShowStyle;     //数值显示格式
        public string Comment;              //注释
    }
}
