/*
 * Holds the user-scoped serial-port settings and the list of recently opened project paths, all
 * reached through one shared instance. Each property reads and writes the ApplicationSettingsBase
 * indexer under its own name, so an unsaved setting takes its DefaultSettingValue: COM1, 19200
 * baud, 8 data bits, even parity and one stop bit. Save reassigns every property before
 * persisting.
 */
using System.Collections;
using System.Configuration;
using System.IO.Ports;

namespace PeltaRo.XCPApp.Properties
{
    /// <summary>
    /// 用户设置：串口参数与最近打开的工程(XCPProject.XCPConfigFile读写)
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so access to the settings indexer is serialized, and
        /// every caller shares this one object through Default.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Mono保存时把仍为默认值的设置写成空值，下次读出为空；保存前逐个赋值，使每个设置按当前值写出
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty p in Properties)
            {
                this[p.Name] = this[p.Name];
            }
            base.Save();
        }

        [UserScopedSetting]
        [DefaultSettingValue("COM1")]
        public string PortName
        {
            get { return (string)this["PortName"]; }
            set { this["PortName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("19200")]
        public int BaudRate
        {
            // The indexer returns object, so this unboxing cast needs the stored value to be an
            // int, which the provider produces from the string default "19200".
            get { return (int)this["BaudRate"]; }
            set { this["BaudRate"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("8")]
        public int DataBits
        {
            get { return (int)this["DataBits"]; }
            set { this["DataBits"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Even")]
        public Parity Parity
        {
            // The defaults "Even" and "One" are parsed as member names of the System.IO.Ports
            // Parity and StopBits enums.
            get { return (Parity)this["Parity"]; }
            set { this["Parity"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("One")]
        public StopBits StopBits
        {
            get { return (StopBits)this["StopBits"]; }
            set { this["StopBits"] = value; }
        }

        /// <summary>最近打开的工程路径，最早的在前；初始为null，由InitConfigStruct创建</summary>
        [UserScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public ArrayList XCPPrjPath
        {
            get { return (ArrayList)this["XCPPrjPath"]; }
            set { this["XCPPrjPath"] = value; }
        }
    }
}
