/*
 * Holds the WBOX Ethernet settings and its Wi-Fi section, and moves them through the XNet buffer
 * routines over a ModbusSerialPortConfigReadWrite built on the PLC connection. A read loads the NL
 * part (address, mask, gateway), then the PL_WIFI part, then the Wi-Fi data, and a write follows
 * the same order. EthernetNum picks which interface the buffers refer to.
 */
using System;
using XNetSocketClient;
using PeltaRo.XCPLC.Plugins.Utility;

namespace PeltaRo.XCPLC.Plugins.WBOX.ConfigData
{
    [Serializable]
    public class WBOXGeneralConfig
    {
        public int EthernetNum = 2;
        public string IP;
        public string SubnetMask;
        public string DefaultGateway;
        public Wifi_Config Data_Wifi = new Wifi_Config();
        public bool IsAuto
        {
            get
            {
                // A null, empty or all-zero address counts as automatic addressing.
                return string.IsNullOrEmpty(IP) || IP.Equals("0.0.0.0");
            }
            set
            {
                if (value)
                {
                    IP = "0.0.0.0";
                }
                else
                {
                    if (string.IsNullOrEmpty(IP))
                        IP = "1.1.1.1";
                }
            }
        }

        private IXNetConfigReadWrite GetConfigRW(IComm comm)
        {
            // A new reader-writer is made on every call, bound to the given connection with the
            // fixed arguments 0 and 0x10c.
            return new ModbusSerialPortConfigReadWrite(comm, 0, 0x10c);
        }

        private void Read_NL(IComm comm)
        {
            XNetSocketClient.XNetworkConfig_Comms.XNet.NL nl = new XNetSocketClient.XNetworkConfig_Comms.XNet.NL();
            XNetSocketClient.XNetworkConfig_Comms.XNet.ReadBuf(GetConfigRW(comm), EthernetNum, out IP, nl);
            SubnetMask = nl.Subnetmask;
            DefaultGateway = nl.Gateway;
        }

        private void Read_PL(IComm comm)
        {
            XNetSocketClient.XNetworkConfig_Comms.XNet.PL_WIFI pl = new XNetSocketClient.XNetworkConfig_Comms.XNet.PL_WIFI();
            // This read also fills IP through its out parameter, and because it runs after
            // Read_NL, its value is the one kept.
            XNetSocketClient.XNetworkConfig_Comms.XNet.ReadBuf(GetConfigRW(comm), EthernetNum, out IP, pl);
        }

        public void ReadFromDevice(IComm comm)
        {
            Read_NL(comm);
            Read_PL(comm);
            Data_Wifi.ReadFromPLC(comm);
        }

        private void Write_NL(IComm comm)
        {
            XNetSocketClient.XNetworkConfig_Comms.XNet.NL nl = new XNetSocketClient.XNetworkConfig_Comms.XNet.NL();
            nl.Subnetmask = SubnetMask;
            nl.Gateway = DefaultGateway;
            XNetSocketClient.XNetworkConfig_Comms.XNet.Writebuf(GetConfigRW(comm), EthernetNum, IP, nl);
        }

        private void Write_PL(IComm comm)
        {
            XNetSocketClient.XNetworkConfig_Comms.XNet.PL_WIFI pl = new XNetSocketClient.XNetworkConfig_Comms.XNet.PL_WIFI();
            XNetSocketClient.XNetworkConfig_Comms.XNet.Writebuf(GetConfigRW(comm), EthernetNum, IP, pl);
        }

        public void WriteToDevice(IComm comm)
        {
            Write_NL(comm);
            Write_PL(comm);
            Data_Wifi.WriteToPLC(comm);
        }
    }
}
