/*
 * Gathers the general, remote and advanced sections of the WBOX configuration and moves them to or
 * from the device over the plugin's PLC connection. Both directions first check that a connection
 * exists and that the device reports its name as WBOX. They then call each section with that same
 * connection, in the order general, remote, advanced. A read reports a wrong device in a message
 * box, while a write throws. During a write, section failures are caught and shown; during a read,
 * they propagate.
 */
using System;
using PeltaRo.XCPLC.Plugins.Utility;

namespace PeltaRo.XCPLC.Plugins.WBOX.ConfigData
{
    [Serializable]
    public class WBOXConfigData : IConfigData
    {
        private bool m_configed = false;
        public WBOXGeneralConfig General = new WBOXGeneralConfig();
        public WBOXRemoteConfig Remote = new WBOXRemoteConfig();
        public WBOXAdvancedConfig Advanced = new WBOXAdvancedConfig();

        private const int ID = 225;

        public WBOXConfigData()
        {
            InitDefaultVal();
        }

        public void InitDefaultVal()
        {
            // Only the remote section gets defaults here, and the server address and domain come
            // from SLP_Config constants.
            Remote.Data_SLP.EnableRemote = true;
            Remote.Data_SLP.RemoteCommNum = 2;
            Remote.Data_SLP.SaveMode = 1;
            Remote.Data_SLP.DevPsw = "12345678";
            Remote.Data_SLP.ServerIP = SLP_Config.SERVER_IP;
            Remote.Data_SLP.ServerDomainName = SLP_Config.SERVER_DOMAIN_NAME;
        }

        public void ReadFromDevice()
        {
            IComm comm = PluginEnv.PLCComm;
            // A missing connection means a silent return, with nothing read or shown.
            if (comm == null)
                return;
            string val;
            comm.ReadDeviceName(out val);
            if (val != "WBOX")
            {
                MsgBox.Err(Lang.Tr("该设备不是WBOX"));
                return;
            }

            General.ReadFromDevice(comm);
            Remote.ReadFromDevice(comm);
            Advanced.ReadFromDevice(comm);
            MsgBox.Info(Lang.Tr("读取wbox信息成功"));
        }

        public void WriteToDevice()
        {
            IComm comm = PluginEnv.PLCComm;
            if (comm == null)
                return;
            string val;
            comm.ReadDeviceName(out val);
            if (val != "WBOX")
            {
                // This throw sits outside the try below, so it reaches the caller rather than a
                // message box.
                throw new Exception(Lang.Tr("该设备不是WBOX"));
            }

            try
            {
                General.WriteToDevice(comm);
                Remote.WriteToDevice(comm);
                Advanced.WriteToDevice(comm);
                MsgBox.Info(Lang.Tr("配置成功，请为WBOX重新上电"));
            }
            catch (Exception e)
            {
                MsgBox.Err(string.Format("{0}\r\n{1}",
                   Lang.Tr("请尝试重新对PLC上电，并再进行尝试"),
                    e.Message
                    ));
            }
        }

        #region IConfigData 成员
        public bool IsConfig
        {
            get
            {
                return m_configed;
            }
            set
            {
                m_configed = value;
            }
        }

        #endregion
    }
}
