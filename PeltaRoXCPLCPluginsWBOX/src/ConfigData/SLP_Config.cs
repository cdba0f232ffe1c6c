using System;
using PeltaRo.XCPLC.Plugins.Utility;

namespace PeltaRo.XCPLC.Plugins.WBOX.ConfigData
{
    /// <summary>
    /// The WBOX's link to the remote server: holding registers 500-530 (enable, port, save mode,
    /// device password in 4, server IP as text in 8, server domain name in 16).
    /// </summary>
    [Serializable]
    public class SLP_Config
    {
        // the default server is the communication service on this machine
        public const string SERVER_IP = "127.0.0.1";
        public const string SERVER_DOMAIN_NAME = "localhost";

        public bool EnableRemote;
        public int RemoteCommNum;
        public int SaveMode;
        public string DevPsw;
        public string ServerIP;
        public string ServerDomainName;

        public void ReadFromDevice(IComm comm)
        {
            short[] regs = new short[31];
            comm.Read(XCPLCRegType.REG4X, 500, regs);
            EnableRemote = regs[0] != 0;
            RemoteCommNum = regs[1];
            SaveMode = regs[2];
            DevPsw = RegText.Get(regs, 3, 4);
            ServerIP = RegText.Get(regs, 7, 8);
            ServerDomainName = RegText.Get(regs, 15, 16);
        }

        public void WriteToDevice(IComm comm)
        {
            short[] regs = new short[31];
            regs[0] = (short)(EnableRemote ? 1 : 0);
            regs[1] = (short)RemoteCommNum;
            regs[2] = (short)SaveMode;
            RegText.Put(regs, 3, 4, DevPsw);
            RegText.Put(regs, 7, 8, ServerIP);
            RegText.Put(regs, 15, 16, ServerDomainName);
            comm.Write(XCPLCRegType.REG4X, 500, regs);
        }
    }
}
