/*
 * Holds one process-wide XNet connection over TCP and the XNetComm register accessor built on it.
 * Connect opens the new channel and swaps both statics, then disconnects the previous XNet,
 * ignoring any error, and runs device discovery. Instance connects to a default local endpoint on
 * first use. XNetComm routes each read or write to bit or word operations by the register type
 * code.
 */
using System;

namespace XNetSocketClient
{
    public class XNetGlobal
    {
        public static XNet Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                // Connect assigns _instance, so the new object is returned.
                Connect(DeviceType.PLC_XD, "127.0.0.1", 2323, 0);

                return _instance;
            }

        }

        public static XNetComm Comm
        {
            get
            {
                return _comm;
            }
        }


        static XNet _instance;
        static XNetComm _comm;
        public static void Connect(DeviceType devType, string ip, int port, int comPort)
        {

            // The old connection is closed only after its replacement is in place.
            XNet oldObj = _instance;
            CommTcp comm = new CommTcp(ip, port);
            comm.Connect();
            _instance = new XNet(new XNetConnectParams(comPort, devType, null, null), comm);
            _comm = new XNetComm(_instance);

            try
            {
                if (oldObj != null)
                {
                    oldObj.Disconnect();
                }
            }
            catch (Exception)
            {

            }

            _instance.Connect_Find_Device();
            return;
        }

    }

    public class XNetComm
    {
        XNet _net;
        public XNetComm(XNet net)
        {
            _net = net;
        }

        bool IsBit(PLCRegType type)
        {
            // Codes below 0x80 are treated as bit registers and all others as words.
            return (byte)type < 0x80;
        }
        public void Write(byte regType, int offset, Int16[] buf)
        {
            if (IsBit((PLCRegType)regType))
            {
                _net.WriteBits(regType, offset, buf);
            }
            else
            {
                _net.WriteWords(regType, offset, buf);
            }
        }

        public void Read(byte regType, int offset, Int16[] buf)
        {
            if (IsBit((PLCRegType)regType))
            {
                _net.ReadBits(regType, offset, buf);
            }
            else
            {
                _net.ReadWords(regType, offset, buf);
            }
        }

        public void Write(PLCRegType regType, int offset, Int16[] buf)
        {
            Write((byte)regType, offset, buf);
        }

        public void Read(PLCRegType regType, int offset, Int16[] buf)
        {
            Read((byte)regType, offset, buf);
        }

        public void Write(RegAddr addr, Int16[] buf)
        {
            Write((byte)addr.RegType, addr.Num, buf);
        }


        public void Read(RegAddr addr, Int16[] buf)
        {
            Read((byte)addr.RegType, addr.Num, buf);
        }

        public void WriteFlashValidate()
        {
            // Writes the single value 771 to the WriteFlashValidate address.
            Write(PLCSpecialReg.WriteFlashValidate, new Int16[] { 771 });
        }
    }
}
