/*
 * Maps port network settings onto a device's register blocks through IXNetConfigReadWrite. For
 * Modbus and free ports, Write lays out block 0 with the kind and baud rate and lets the subclass
 * add its own fields through ToRegs; Read checks the kind, builds the matching subclass through
 * Create and fills it through FromRegs. XNetworkConfig_Comms.XNet reads and writes an XNet port's
 * addresses: the network layer in block 1, the Wi-Fi layer's address in block 0.
 */
using System;

namespace XNetSocketClient
{
    /// <summary>
    /// Settings of one network port, named by its port (ComNum). Block 0 of the port holds
    /// the kind, then the baud rate (two registers, high first), then the kind's own settings.
    /// </summary>
    [Serializable]
    public abstract class XNetworkConfig : ConfigData
    {
        public string ComNum;
        /// <summary>
        /// Create leaves this default, so a new config starts at 9600 until Read or the editor sets
        /// it.
        /// </summary>
        public int BaudRate = 9600;

        public override string Name
        {
            get { return ComNum; }
        }

        protected abstract SupportNetType NetType { get; }

        protected virtual void ToRegs(short[] regs) { }

        protected virtual void FromRegs(short[] regs) { }

        public static ConfigData Create(SupportNetType type, string comNum)
        {
            XNetworkConfig cfg;
            // Any type other than Modbus, XNet included, gives a free-format config.
            if (type == SupportNetType.Modbus)
                cfg = new XNetworkConfig_Modbus();
            else
                cfg = new XNetworkConfig_Free();
            cfg.ComNum = comNum;
            return cfg;
        }

        private static int ComNo(string name)
        {
            // Port names map to 1-based numbers: "COM3" gives 3, and an unknown name gives 0, one
            // below the first port.
            return Array.IndexOf(XNetConfigParams.SupportComNum.Keys, name) + 1;
        }

        public void Write(IXNetConfigReadWrite rw)
        {
            short[] regs = new short[XNetConfigParams.BlockLen];
            regs[0] = (short)NetType;
            // The rate is split high then low: 115200 (0x0001C200) is stored as 1 and 0xC200,
            // which is -15872 as a short.
            regs[1] = (short)(BaudRate >> 16);
            regs[2] = (short)BaudRate;
            // Subclasses fill from register 3 on; registers they leave alone go out as zero.
            ToRegs(regs);
            rw.Write(ComNo(ComNum), 0, regs);
        }

        /// <summary>
        /// A port of another kind than Modbus or free format throws.
        /// </summary>
        public static XNetworkConfig Read(IXNetConfigReadWrite rw, string name)
        {
            short[] regs = new short[XNetConfigParams.BlockLen];
            rw.Read(ComNo(name), 0, regs);
            if (regs[0] != (short)SupportNetType.Modbus && regs[0] != (short)SupportNetType.Free)
                throw new Exception("no modbus or free network set on " + name);

            XNetworkConfig cfg = (XNetworkConfig)Create((SupportNetType)regs[0], name);
            // The low register is taken as unsigned so its sign does not spread: 1 and -15872 give
            // 0x10000 | 0xC200 = 115200.
            cfg.BaudRate = regs[1] << 16 | (ushort)regs[2];
            cfg.FromRegs(regs);
            return cfg;
        }
    }

    [Serializable]
    public class XNetworkConfig_Free : XNetworkConfig
    {
        protected override SupportNetType NetType
        {
            get { return SupportNetType.Free; }
        }
    }

    [Serializable]
    public class XNetworkConfig_Modbus : XNetworkConfig
    {
        public int Station = 1;

        protected override SupportNetType NetType
        {
            get { return SupportNetType.Modbus; }
        }

        protected override void ToRegs(short[] regs)
        {
            // Only the low 16 bits of Station reach the register.
            regs[3] = (short)Station;
        }

        protected override void FromRegs(short[] regs)
        {
            Station = regs[3];
        }
    }

    public class XNetworkConfig_Comms
    {
        /// <summary>
        /// An XNet port's layers. Both blocks start with the kind (XNet) and the port's IP address
        /// (two registers, a.b then c.d); the network layer's block goes on with the subnet mask
        /// and the gateway the same way.
        /// </summary>
        public class XNet
        {
            public class NL
            {
                public string Subnetmask;
                public string Gateway;
            }

            public class PL_WIFI
            {
            }

            public static void ReadBuf(IXNetConfigReadWrite rw, int comNum, out string ip, NL nl)
            {
                short[] regs = new short[XNetConfigParams.BlockLen];
                // The kind in register 0 of block 1 is not checked; whatever sits in registers 1-6
                // is read as addresses.
                rw.Read(comNum, 1, regs);
                ip = ToIP(regs, 1);
                nl.Subnetmask = ToIP(regs, 3);
                nl.Gateway = ToIP(regs, 5);
            }

            public static void ReadBuf(IXNetConfigReadWrite rw, int comNum, out string ip, PL_WIFI pl)
            {
                short[] regs = new short[XNetConfigParams.BlockLen];
                // Only the address in registers 1-2 of block 0 is taken; the kind and baud rate
                // there are ignored.
                rw.Read(comNum, 0, regs);
                ip = ToIP(regs, 1);
            }

            public static void Writebuf(IXNetConfigReadWrite rw, int comNum, string ip, NL nl)
            {
                short[] regs = new short[XNetConfigParams.BlockLen];
                FromIP(ip, regs, 1);
                FromIP(nl.Subnetmask, regs, 3);
                FromIP(nl.Gateway, regs, 5);
                // Register 0 stays 0, which is SupportNetType.XNet, so the block is written with
                // kind XNet.
                rw.Write(comNum, 1, regs);
            }

            public static void Writebuf(IXNetConfigReadWrite rw, int comNum, string ip, PL_WIFI pl)
            {
                short[] regs = new short[XNetConfigParams.BlockLen];
                FromIP(ip, regs, 1);
                // This replaces the whole of block 0, so a Modbus or free setting on the port
                // becomes kind XNet with zero baud rate.
                rw.Write(comNum, 0, regs);
            }

            private static string ToIP(short[] regs, int index)
            {
                // Each register holds two parts, high byte first: 0x0A0B and 0x0C0D read as
                // 10.11.12.13.
                return string.Format("{0}.{1}.{2}.{3}", (byte)(regs[index] >> 8), (byte)regs[index],
                    (byte)(regs[index + 1] >> 8), (byte)regs[index + 1]);
            }

            // an empty address is 0.0.0.0, the automatic one
            private static void FromIP(string ip, short[] regs, int index)
            {
                ushort high, low;
                // An address without exactly four dot-separated parts of 0..255 throws here before
                // any register is set.
                XNetUtility.Parse_DevAddr(string.IsNullOrEmpty(ip) ? "0.0.0.0" : ip, out high, out low);
                regs[index] = (short)high;
                regs[index + 1] = (short)low;
            }
        }
    }
}
