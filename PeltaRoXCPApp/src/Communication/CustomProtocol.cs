/*
 * Parses a received byte frame into a device record. Byte 3 is the device id, byte 4 is a status
 * byte, and every byte from index 5 up to the last two is an info payload. Parse fills a base
 * record first. When the id is GBOX, it parses the same buffer again into a derived record, which
 * turns the first two payload bytes into a version string.
 */
using System;

namespace PeltaRo.XCPApp.Communication
{
    public class CustomProtocol
    {
        public enum DeviceIDEnum : byte
        {
            None = 0,
            PLC = 0x10,
            TP = 0x20,
            OP = 0x21,
            Transducer = 0x30,
            Servo = 0x31,
            StepMotion = 0x32,
            MA = 0x40,
            TBOX = 0x50,
            GBOX = 0x51
        }

        public class DeviceInfo
        {
            public DeviceIDEnum ID;
            public byte Status;
            public Byte[] InfoBuf;

            /// <summary>
            /// The payload is the frame minus its first five and last two bytes, so a 10-byte frame
            /// gives a 3-byte InfoBuf (indices 5 to 7) and a 7-byte frame gives an empty one. A
            /// null frame or one shorter than 7 bytes throws inside the try. The catch then resets
            /// ID to None and returns false, but any Status already read stays.
            /// </summary>
            public virtual bool Init(Byte[] DataBuf)
            {
                try
                {
                    ID = (DeviceIDEnum)DataBuf[3];
                    Status = DataBuf[4];
                    InfoBuf = new byte[DataBuf.Length - 7];
                    for (int i = 5; i < DataBuf.Length - 2; i++)
                    {
                        InfoBuf[i - 5] = DataBuf[i];
                    }

                    return true;
                }
                catch (Exception)
                {
                    ID = DeviceIDEnum.None;
                    return false;
                }

            }
            /// <summary>
            /// Never returns null: on failed Init it returns the base record with ID None. The GBOX
            /// branch ignores the second Init result because the same buffer has already parsed
            /// once.
            /// </summary>
            public static DeviceInfo Parse(Byte[] DataBuf)
            {
                DeviceInfo DevInfo = new DeviceInfo();
                if (DevInfo.Init(DataBuf))
                {
                    switch (DevInfo.ID)
                    {
                        case DeviceIDEnum.PLC: 
                        case DeviceIDEnum.TP: 
                        case DeviceIDEnum.OP:
                        case DeviceIDEnum.Transducer:
                        case DeviceIDEnum.Servo:
                        case DeviceIDEnum.StepMotion:
                        case DeviceIDEnum.MA:
                        case DeviceIDEnum.TBOX: return DevInfo;
                        case DeviceIDEnum.GBOX:
                            {
                                GBOXDevInfo g = new GBOXDevInfo();
                                g.Init(DataBuf);
                                return g;
                            }
                        case DeviceIDEnum.None:
                        default: return DevInfo;
                    }
                }
                return DevInfo;
            }
        }


        public class GBOXDevInfo : DeviceInfo
        {
            public string Version
            {
                get
                {
                    // InfoBuf {1, 5} gives "1.05", because the second byte is padded to two
                    // digits. Throws if InfoBuf holds fewer than two bytes.
                    return InfoBuf[0] + "." + string.Format("{0:00}", InfoBuf[1]);
                }
            }
        }
    }
}
