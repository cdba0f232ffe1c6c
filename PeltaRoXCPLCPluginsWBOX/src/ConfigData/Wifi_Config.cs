/*
 * Moves the Wi-Fi settings between this object and the device as one 32-register write or read,
 * each text field taking 16 registers through RegText.
 */
using System;
using PeltaRo.XCPLC.Plugins.Utility;

namespace PeltaRo.XCPLC.Plugins.WBOX.ConfigData
{
    /// <summary>
    /// The Wi-Fi network the WBOX joins: holding registers 400-431, SSID then password.
    /// </summary>
    [Serializable]
    public class Wifi_Config
    {
        public string SSID;
        public string Password;

        public void ReadFromPLC(IComm comm)
        {
            short[] regs = new short[32];
            comm.Read(XCPLCRegType.REG4X, 400, regs);
            SSID = RegText.Get(regs, 0, 16);
            Password = RegText.Get(regs, 16, 16);
        }

        public void WriteToPLC(IComm comm)
        {
            short[] regs = new short[32];
            // Text over 32 ASCII characters makes Put throw before anything is written; a null
            // SSID or password goes out as zeros.
            RegText.Put(regs, 0, 16, SSID);
            RegText.Put(regs, 16, 16, Password);
            comm.Write(XCPLCRegType.REG4X, 400, regs);
        }
    }
}
