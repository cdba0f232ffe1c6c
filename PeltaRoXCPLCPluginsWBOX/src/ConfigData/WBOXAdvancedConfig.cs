/*
 * Reads and writes the device's advanced block as one WBoxAppInfo. Twenty holding registers
 * starting at REG4X address 900 are read into an array that builds a new instance, and that
 * instance's Regs are written back to the same address.
 */
using System;
using PeltaRo.XCPLC.Plugins.Utility;

namespace PeltaRo.XCPLC.Plugins.WBOX.ConfigData
{
    [Serializable]
    public class WBOXAdvancedConfig
    {
        public WBoxAppInfo Data_AppInfo = new WBoxAppInfo();

        private void ReadAdvancedConfig(IComm comm)
        {
            short[] regs = new short[20];
            comm.Read(XCPLCRegType.REG4X, 900, regs);
            Data_AppInfo = new WBoxAppInfo(regs);
        }

        private void WriteAdvancedConfig(IComm comm)
        {
            comm.Write(XCPLCRegType.REG4X, 900, Data_AppInfo.Regs);
        }

        public void ReadFromDevice(IComm comm)
        {
            ReadAdvancedConfig(comm);
        }

        public void WriteToDevice(IComm comm)
        {
            WriteAdvancedConfig(comm);
        }
    }
}
