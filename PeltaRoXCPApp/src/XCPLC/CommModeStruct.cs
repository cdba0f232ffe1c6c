/*
 * Holds a PLC's connection settings: the mode, whether the network is internal, the station number
 * and the communication device. Setting Mode to Com, or IsLAN to true, clears the device's server
 * and box connection flags. GetModeStr turns the mode and the network side into the text shown in
 * the communication column. InitComMode resets all of these to a serial default.
 */
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Communication;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// 1.通讯相关数据结构
    /// 1)
    ///  mPLC.Comn.Host.CommInf.CommMode   表示PLC在内网、外网/透明、GPRS模式。
    ///  .IsLan表示内网连接
    ///  
    /// 2)设备类型，描述通讯模式下mPLC 四(NET(N-N)(V型) 、TCP(透明)、透明(GBOX)、GPRS)
    ///   与设备组合,则表示与设备连接
    /// 2.GPRS相关结构
    /// </summary>
    /// 
    public struct CommModeStruct
    {
        /// <summary>
        /// 该值描述PLC通讯模式，用于显示到表格通讯列
        /// </summary>
        private CommModeEnum _Mode;
        /// <summary>
        /// 是否为内部网络，与公网相对而言
        /// </summary>
        private bool _IsLAN;

        /// <summary>
        /// 站号,0xff为广播站号
        /// 0xff（255）表示广播站号
        /// </summary>
        public byte StationNum;
        /// <summary>
        /// 通讯设备（GPRS设备、透明转换盒、NET(N-N)V型网络通讯设备)
        /// (当前是哪个具体设备),此值不为null时说明PLC为GPRS/透明/内部网络方式连接
        /// 只在外网、GBOX时才有意义
        /// </summary>
        public IPDeviceBase Device;

        /// <summary>
        /// 获取通讯模式描述，包括内网/外网
        /// </summary>
        /// <returns></returns>
        public string GetModeStr()
        {
            if (this._Mode == CommModeEnum.Com)
            {
                // Its name, not ToString(): Mono prints the alias NotConnect for the value.
                return nameof(CommModeEnum.Com);
            }

            // Any mode other than Com returns its enum name followed by the localized
            // inner-network or outer-network text, chosen by _IsLAN.
            return this._Mode.ToString() + (_IsLAN ? MultiLanguage.LangPLC.innerNet : MultiLanguage.LangPLC.outerNet);
        }

        #region 0.252(2)

        /// <summary>
        /// 选择通讯模式。
        /// </summary>
        public CommModeEnum Mode
        {
            get { return _Mode; }
            set
            {
                // The field is stored first, so it changes even when Device is null and the flag
                // reset is skipped.
                _Mode = value;
                if (value == CommModeEnum.Com && Device != null)
                {
                    #region 一个是否可以连接网口的标志
                    Device.SoftDev.IsConnectToServer = false;
                    Device.SoftDev.IsConnectToBOX = false;
                    #endregion
                }
            }
        }
        /// <summary>
        /// 是否连接的GBOX盒子
        /// </summary>
        public bool IsGBOX
        {
            get
            {
                // True only when the mode is not Com and the device type is GBox_Slave. Device is
                // read whenever the mode is not Com, so it must be set in that case.
                return Mode != CommModeEnum.Com
                    && Device.DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave;//0.252
            }
        }

        /// <summary>
        /// 默认内网（只有外网才有意义）
        /// 是否为内部网络，与公网相对而言
        /// </summary>
        public bool IsLAN
        {
            get { return _IsLAN; }
            set { _IsLAN = value;

            if (value && Device != null)
            {
                #region 一个是否可以连接网口的标志
                Device.SoftDev.IsConnectToServer = false;
                Device.SoftDev.IsConnectToBOX = false;
                #endregion
            }
            }
        }

        #endregion

        /// <summary>
        /// 初始化通讯模式为com模式
        /// </summary>
        public void InitComMode()
        {
            // Mode is set before Device is nulled, so the setter can still clear the old device's
            // connection flags. Setting IsLAN to true does the same.
            Mode = CommModeEnum.Com ;
            IsLAN = true;
            StationNum = 1;
            Device = null;
        }
    }
}
