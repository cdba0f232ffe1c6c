/*
 * Wraps the SLP settings as the remote section and passes device reads and writes straight to them
 * with the same connection.
 */
using System;
using PeltaRo.XCPLC.Plugins.Utility;

namespace PeltaRo.XCPLC.Plugins.WBOX.ConfigData
{
    [Serializable]
    public class WBOXRemoteConfig
    {
        public SLP_Config Data_SLP = new SLP_Config();

        public void WriteToDevice(IComm comm)
        {
            Data_SLP.WriteToDevice(comm);
        }

        public void ReadFromDevice(IComm comm)
        {
            Data_SLP.ReadFromDevice(comm);
        }
    }
}
