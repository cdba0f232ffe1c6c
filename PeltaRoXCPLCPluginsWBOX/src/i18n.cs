/*
 * Registers the plugin's interface strings with Lang. The array alternates each Chinese text with
 * its English counterpart, so a new string is added together with its pair to keep that
 * alternation.
 */
using PeltaRo.XCPLC.Plugins.Utility;

namespace PeltaRo.XCPLC.Plugins.WBOX
{
    class i18n : Ii18n
    {
        #region Ii18n 成员

        public void Init()
        {
            Lang.Add(new string[] {
"WBOX设备",
"WBOX device",
"数据未配置",
"data not configured",
"不支持modbus通信模式",
"unsupport modbus comm mode",
"请对PLC重新上电",
"please reboot PLC",
"无法找到WBOX",
"can't find WBOX",
"配置成功，请为WBOX重新上电",
"configuration successful.please reboot WBOX",
"请尝试重新对PLC上电，并再进行尝试",
"please reboot the PLC and try again",
"读取wbox信息成功",
"read success",
"写入登录标识成功",
"Set LogonFlag success",
"该设备不是WBOX",
"This device is not a WBOX",
"当前通信模式不允许执行该操作",
"This operation is not supported in the current mode"
                });
        }

        #endregion
    }
}
