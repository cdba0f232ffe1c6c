/*
 * Models a GBOX slave device and translates between Modbus file-record frames and the device's TCP
 * frames. The TCP frames carry 0x44 in byte 7, or 0xC4 in error replies. The frame converters
 * share the static PackageLen, so Modbus_RecLen must run before them. The parameter-table methods
 * check first that the connected device is a GBOX. They then switch the active PLC to Com mode
 * with a 128-byte record length and walk a fixed sequence of register addresses. In their finally
 * blocks they always restore the record-length setting and the previous mode. Reading fills a new
 * GBOXDev. Writing sends the fields of the instance it is given.
 */
using System;
using PeltaRo.XCPApp.Communication;

using System.Text;
using PeltaRo.XCPApp.Common;
using static PeltaRo.XCPApp.Communication.CustomProtocol;

namespace PeltaRo.XCPApp.XCPLC
{
    public class GBOXDev  : IPDeviceBase
    {
        /// <summary>
        /// Record length for parameter transfers. It is passed with false before the transfers and
        /// with true in each finally.
        /// </summary>
        const int RecLen = 128;
        /// <summary>
        /// Each phone-book entry uses 32 bytes, which is 16 registers. Bytes 0 to 29 hold the
        /// number, a zero separator and the name. Bytes 30 and 31 hold the authority in
        /// little-endian order.
        /// </summary>
        private const int PhoneByteLen = 32;
        /// <summary>
        /// Static, so one value is shared by every instance and every conversion.
        /// </summary>
        public static int PackageLen;
        public static int PackageCount;
        public static int TotalRecLen;

        public GBOXParamAddrTblStruct GBOXParamTbl;

        /// <summary>
        /// Subtracts 12 header bytes from the PLC record length to get the payload per package,
        /// fits as many packages as possible into 496 bytes, and adds the header back. Example: 140
        /// gives PackageLen 128, PackageCount 496/128 = 3 and TotalRecLen 3*128 + 12 = 396.
        /// PLCRecLen must exceed 12 for the division to work.
        /// </summary>
        public static int Modbus_RecLen(int PLCRecLen)
        {
            PackageLen = PLCRecLen - 12;
            PackageCount = 496 / PackageLen;
            TotalRecLen = PackageLen * PackageCount + 12;
            return TotalRecLen;
        }

        /// <summary>
        /// Dispatches on the Modbus function code in byte 1: 0x15 (write file record) becomes a
        /// download frame and 0x14 (read file record) becomes an upload frame. Any other code gives
        /// an empty array.
        /// </summary>
        public static void ModbusBufToTCPBuf(byte[] ModbusBuf, out byte[] TCPBuf)
        {
            if (ModbusBuf[1] == 0x15)
            {
                ModbusDownloadBufToTCPBuf(ModbusBuf, out TCPBuf);
            }
            else if (ModbusBuf[1] == 0x14)
            {
                ModbusUploadBufToTCPBuf(ModbusBuf, out TCPBuf);
            }
            else
            {
                TCPBuf = new byte[0];
            }

        }

        /// <summary>
        /// Needs byte 7 for the status, where 0xC4 is the error form of 0x44, and byte 8 for the
        /// reply type. 0x82 answers an upload request 0x02 and 0x83 answers a download request
        /// 0x03. The size checks run before any copy, so a short buffer returns false instead of
        /// reading past the end.
        /// </summary>
        public static bool TCPBufToModbusBuf(byte[] TCPBuf, byte[] ModbusBuf, byte StationNum)
        {
            if (TCPBuf.Length < 9)
            {
                return false;
            }
            if ((TCPBuf[7] == 0x44 || TCPBuf[7] == 0xC4) && TCPBuf[8] == 0x82)
            {
                if (!FitsUploadBuf(TCPBuf, ModbusBuf))
                {
                    return false;
                }
                TCPBufToModbusUploadBuf(TCPBuf, ModbusBuf, StationNum);
            }
            else if ((TCPBuf[7] == 0x44 || TCPBuf[7] == 0xC4) && TCPBuf[8] == 0x83)
            {
                if (!FitsDownloadBuf(TCPBuf, ModbusBuf))
                {
                    return false;
                }
                TCPBufToModbusDownloadBuf(TCPBuf, ModbusBuf, StationNum);
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// An error reply needs only byte 9. A normal reply carries a big-endian register count in
        /// bytes 15 and 16, and the data bytes follow from byte 17. Example: a count of 4 means 8
        /// data bytes, so TCPBuf needs at least 25 bytes and ModbusBuf at least 13.
        /// </summary>
        private static bool FitsUploadBuf(byte[] TCPBuf, byte[] ModbusBuf)
        {
            if (TCPBuf[7] == 0xC4)
            {
                return TCPBuf.Length >= 10 && ModbusBuf.Length >= 3;
            }
            if (TCPBuf.Length < 17)
            {
                return false;
            }
            int Len = (TCPBuf[15] << 8 | TCPBuf[16]) * 2;
            return TCPBuf.Length >= 17 + Len && ModbusBuf.Length >= 5 + Len;
        }

        /// <summary>
        /// A normal download reply only echoes the header, so it has no data to size.
        /// </summary>
        private static bool FitsDownloadBuf(byte[] TCPBuf, byte[] ModbusBuf)
        {
            if (TCPBuf[7] == 0xC4)
            {
                return TCPBuf.Length >= 10 && ModbusBuf.Length >= 3;
            }
            return TCPBuf.Length >= 17 && ModbusBuf.Length >= 10;
        }

        /// <summary>
        /// An upload request has no payload, so the frame is 17 bytes and the length given to
        /// InitTCPHeader is the 10 bytes from index 7 to 16. The register count comes from Modbus
        /// bytes 8 and 9 and is doubled to bytes. The package count is that byte count divided by
        /// PackageLen, rounded up. Example with PackageLen 128: 100 registers give 200 bytes, 2
        /// packages and a byte 10 of 128. 10 registers give 20 bytes, 1 package and a byte 10 of
        /// 20.
        /// </summary>
        private static void ModbusUploadBufToTCPBuf(byte[] ModbusBuf, out byte[] TCPBuf)
        {
            TCPBuf = new byte[17];
            InitTCPHeader(TCPBuf, 10, ModbusBuf[0]);
            int Len = ModbusBuf[8] << 8 | ModbusBuf[9];
            Len = Len * 2;
            int PagCount = Len / PackageLen;
            int TempLen;
            if (Len % PackageLen != 0)
            {
                PagCount++;
            }
            if (PagCount == 1)
            {
                TempLen = Len;
            }
            else
            {
                TempLen = PackageLen;
            }

            TCPBuf[7] = 0x44;
            TCPBuf[8] = 0x02;
            // Both bytes are cast to byte, so values above 255 wrap.
            TCPBuf[9] = (byte)PagCount;
            TCPBuf[10] = (byte)TempLen;
            // Bytes 4 to 9 hold the file number, record number and record length in the Modbus
            // file-record layout. They are copied unchanged.
            TCPBuf[11] = ModbusBuf[4];
            TCPBuf[12] = ModbusBuf[5];
            TCPBuf[13] = ModbusBuf[6];
            TCPBuf[14] = ModbusBuf[7];
            TCPBuf[15] = ModbusBuf[8];
            TCPBuf[16] = ModbusBuf[9];
        }

        /// <summary>
        /// Follows the same layout as the upload request, and the Len data bytes are also copied
        /// from Modbus offset 10 to TCP offset 17. The header length 10 + Len again counts from
        /// index 7. The local PackageCount hides the static field, which stays unchanged.
        /// </summary>
        private static void ModbusDownloadBufToTCPBuf(byte[] ModbusBuf, out byte[] TCPBuf)
        {
            int Len = ModbusBuf[8] << 8 | ModbusBuf[9];
            Len = Len * 2;
            TCPBuf = new byte[17 + Len];
            InitTCPHeader(TCPBuf, (ushort)(10 + Len), ModbusBuf[0]);
            int PackageCount = Len / PackageLen;
            int TempLen;
            if (Len % PackageLen != 0)
            {
                PackageCount++;
            }

            if (PackageCount == 1)
            {
                TempLen = Len;
            }
            else
            {
                TempLen = PackageLen;
            }
            TCPBuf[7] = 0x44;
            TCPBuf[8] = 0x03;
            TCPBuf[9] = (byte)PackageCount;
            TCPBuf[10] = (byte)TempLen;
            TCPBuf[11] = ModbusBuf[4];
            TCPBuf[12] = ModbusBuf[5];
            TCPBuf[13] = ModbusBuf[6];
            TCPBuf[14] = ModbusBuf[7];
            TCPBuf[15] = ModbusBuf[8];
            TCPBuf[16] = ModbusBuf[9];
            for (int i = 0; i < Len; i++)
            {
                TCPBuf[17 + i] = ModbusBuf[10 + i];
            }

        }

        /// <summary>
        /// An error reply becomes a Modbus exception, where 0x95 is 0x15 with the 0x80 bit set and
        /// byte 2 takes the code from TCP byte 9. Otherwise, bytes 11 to 16 of the TCP header are
        /// returned in bytes 4 to 9 of the write-file-record response. TCPBufToModbusBuf must have
        /// checked the sizes first.
        /// </summary>
        private static void TCPBufToModbusDownloadBuf(byte[] TCPBuf, byte[] ModbusBuf, byte StationNum)
        {
            if (TCPBuf[7] == 0xC4 && TCPBuf[8] == 0x83)
            {
                ModbusBuf[0] = StationNum;
                ModbusBuf[1] = 0x95;
                ModbusBuf[2] = TCPBuf[9];
            }
            else
            {
                ModbusBuf[0] = StationNum;
                ModbusBuf[1] = 0x15;
                ModbusBuf[2] = 0xFF;
                ModbusBuf[3] = 0x06;
                ModbusBuf[4] = TCPBuf[11];
                ModbusBuf[5] = TCPBuf[12];
                ModbusBuf[6] = TCPBuf[13];
                ModbusBuf[7] = TCPBuf[14];
                ModbusBuf[8] = TCPBuf[15];
                ModbusBuf[9] = TCPBuf[16];
            }

        }

        /// <summary>
        /// An error reply gives exception function 0x94. A normal reply copies the register count
        /// times 2 data bytes from TCP offset 17 to Modbus offset 5, after the fixed bytes at 2 to
        /// 4. This relies on FitsUploadBuf having confirmed that both buffers hold them.
        /// </summary>
        private static void TCPBufToModbusUploadBuf(byte[] TCPBuf, byte[] ModbusBuf, byte StationNum)
        {
            if (TCPBuf[7] == 0xC4 && TCPBuf[8] == 0x82)
            {
                ModbusBuf[0] = StationNum;
                ModbusBuf[1] = 0x94;
                ModbusBuf[2] = TCPBuf[9];
            }
            else
            {
                int Len1 = (TCPBuf[15] << 8 | TCPBuf[16]);
                int Len = Len1 * 2;
                ModbusBuf[0] = StationNum;
                ModbusBuf[1] = 0x14;
                ModbusBuf[2] = 0xFF;
                ModbusBuf[3] = 0xFF;
                ModbusBuf[4] = 0x06;
                for (int i = 0; i < Len; i++)
                {
                    ModbusBuf[5 + i] = TCPBuf[17 + i];
                }
            }
        }



        public GBOXDev()
        {
            // The parameter table is initialized before anything else uses the device.
            GBOXParamTbl.InitParamTbl();
            DeviceType = DeviceTypeEnum.GBox_Slave;
            InitUDP_XCPSoftDev();
        }

        /// <summary>
        /// Creates a new UDP object and a new XCPSoftDev bound to this device. Calling it again
        /// replaces both.
        /// </summary>
        public void InitUDP_XCPSoftDev()
        {
            _UDP = new PeltaRo.XCPApp.Communication.UDPClass();
            SoftDev = new XCPSoftDev(this);
        }

        /// <summary>
        /// If no GBOX answers, the method shows the reason and returns OK without writing. The
        /// login fields, serial settings and phone book are written in order, and each waits for
        /// the previous result to be 0. There is no catch, so an exception leaves the method after
        /// finally has restored the settings.
        /// </summary>
        public static ErrCodeEnum WriteParamTblToDevice(GBOXDev mGBOX)
        {
            ErrCodeEnum rtn = ErrCodeEnum.OK;

            string strInfo;
            string ver;
            if (!IsConnectGBOX(out strInfo, out ver))
            {
                Utility.ShowErrMsg(strInfo);
                return rtn;
            }

            CommModeEnum OldCommMode = XCPProject.ActivePLC.CommMode.Mode;
            try
            {
                XCPProject.ActivePLC.CommMode.Mode = CommModeEnum.Com;//modbus不支持UDP写GBOX参数
                XCPProject.ActivePLC.Comms.SetOneRecLen(RecLen, false);

                #region 登陆信息
                // The login server IP is 2 registers at 20 and the port is 1 register at 22. The
                // server 2 name starts at 30 and the login name at 100, each sized by its byte
                // length divided by 2.
                rtn = XCPProject.ActivePLC.Comms.WritePLCReg(20, 2, mGBOX.ParamTbl.LoginServer1IP);
                if (rtn == 0)
                {
                    rtn = XCPProject.ActivePLC.Comms.WritePLCReg(22, 1, mGBOX.ParamTbl.LoginServer1Port);
                }
                if (rtn == 0)
                {
                    rtn = XCPProject.ActivePLC.Comms.WritePLCReg(30, mGBOX.ParamTbl.LoginServer2Name.Length / 2, mGBOX.ParamTbl.LoginServer2Name);
                }
                if (rtn == 0)
                {
                    rtn = XCPProject.ActivePLC.Comms.WritePLCReg(100, mGBOX.ParamTbl.LoginName.Length / 2, mGBOX.ParamTbl.LoginName);
                }
                #endregion

                #region 串口参数
                if (rtn == 0)
                {
                    // Only port 1 is sent: baud, parity, data bits, stop bits and two delay bytes,
                    // which make 3 registers at 170.
                    byte[] tmp = new byte[6];
                    //串口1
                    tmp[0] = mGBOX.GBOXParamTbl.ComPortTbl.BaudRate[0];
                    tmp[1] = mGBOX.GBOXParamTbl.ComPortTbl.Parity[0];
                    tmp[2] = mGBOX.GBOXParamTbl.ComPortTbl.DataBits[0];
                    tmp[3] = mGBOX.GBOXParamTbl.ComPortTbl.StopBits[0];
                    tmp[4] = mGBOX.GBOXParamTbl.ComPortTbl.SendTimeDelay[0];
                    tmp[5] = mGBOX.GBOXParamTbl.ComPortTbl.SendTimeDelay[1];
                    //串口2暂时没用
                    rtn = XCPProject.ActivePLC.Comms.WritePLCReg(170, tmp.Length / 2, tmp);
                }
                #endregion

                #region 电话本
                if (rtn == 0)
                {
                    // The count goes to register 1200 even when it is 0. The entries are written
                    // only when there is at least one.
                    short phoneCount = (short)mGBOX.GBOXParamTbl.PhoneList.Count;
                    byte[] tmp = new byte[phoneCount * 32];
                    rtn = XCPProject.ActivePLC.Comms.WritePLCReg(1200,
                        phoneCount);
                    if (rtn == 0 && phoneCount > 0)
                    {
                        for (int i = 0; i < phoneCount; i++)
                        {
                            // Example: number "13800" and name "Bob" fill bytes 0 to 4, a zero at
                            // 5 and the name at 6 to 8. Numbers longer than 30 bytes are cut off.
                            // A number of 29 bytes or more leaves no room for a name.
                            byte[] tmpP = Encoding.Default.GetBytes(mGBOX.GBOXParamTbl.PhoneList[i].PhoneNum);
                            byte[] tmpN = Encoding.Default.GetBytes(mGBOX.GBOXParamTbl.PhoneList[i].Name);
                            int k = 0;
                            for (; k < tmpP.Length && k < 30; k++)
                            {
                                tmp[i * 32 + k] = tmpP[k];
                            }
                            if (tmpP.Length + 1 < 30)
                            {
                                k = tmpP.Length + 1;
                                for (; k < tmpP.Length + 1 + tmpN.Length && k < 30; k++)
                                {
                                    tmp[i * 32 + k] = tmpN[k - (tmpP.Length + 1)];
                                }

                            }
                            tmp[i * 32 + 30] = (byte)(((short)mGBOX.GBOXParamTbl.PhoneList[i].Authority) & 0XFF);
                            tmp[i * 32 + 31] = (byte)(((short)mGBOX.GBOXParamTbl.PhoneList[i].Authority) >> 8);
                        }
                        // The whole phone book is written in one call, 16 registers per entry.
                        // Three entries are 48 registers starting at 1201.
                        rtn = XCPProject.ActivePLC.Comms.WritePLCReg(1201,
                            phoneCount * 32 / 2,
                            tmp);
                    }
                }
                #endregion

                //IP看门狗
                bool Okay = (rtn == ErrCodeEnum.OK);
                // Okay is fixed at this point, so every later step runs even if an earlier one
                // fails. Each result overwrites rtn, and only the last is checked below.
                if (Okay)
                {
                    rtn = mGBOX.GBOXParamTbl.WatchDog.WriteToPLC(XCPProject.ActivePLC,
                        1500);
                }

                //发消息时禁止回复
                if (Okay)
                {
                    // 0xE0E0 turns the option on and 0 turns it off. The reader treats any value
                    // other than 0xE0E0 as off.
                    rtn = XCPProject.ActivePLC.Comms.WritePLCReg(1600, 
                        (short)(mGBOX.GBOXParamTbl.ForbidMsgReply ? 0xE0E0 : 0x0000));
                }
                //IMEI看门狗
                if (Okay)
                {
                    rtn = mGBOX.GBOXParamTbl.IMSIWatch.WriteToPLC(XCPProject.ActivePLC);
                }
                if (Okay)
                {
                    rtn = mGBOX.GBOXParamTbl.APN.WriteToPLC(XCPProject.ActivePLC,
                        GBOXParamAddrTblStruct.EnableFlagStruct.FlagEnum.APN);
                }
                if (Okay)
                {
                    rtn = mGBOX.GBOXParamTbl.DNS.WriteToPLC(XCPProject.ActivePLC,
                        GBOXParamAddrTblStruct.EnableFlagStruct.FlagEnum.DNS);
                }
                if (Okay)
                {
                    rtn = mGBOX.GBOXParamTbl.MsgConfig.WriteToPLC(XCPProject.ActivePLC);
                }
                if (Okay)
                {
                    rtn = mGBOX.GBOXParamTbl.APN_Name_Psw.WriteToPLC(XCPProject.ActivePLC);
                }
                // Only the last step's result reaches this check.
                if (Okay && rtn != 0)
                {
                    Utility.ShowInfoMsg(MultiLanguage.LangCommon.GBOXVerOld);
                    rtn = ErrCodeEnum.OK; //忽略错误，兼容老版本 
                }

            }
            finally
            {
                // Runs whether the writes succeeded, failed or threw.
                XCPProject.ActivePLC.Comms.SetOneRecLen(RecLen, true);
                XCPProject.ActivePLC.CommMode.Mode = OldCommMode;
            }

            return rtn;
        }
        /// <summary>
        /// Returns true only when the device ID is GBOX, and then gives its version. Otherwise
        /// strInfo holds either the ID that was found or the text of the read error.
        /// </summary>
        public static bool IsConnectGBOX(out string strInfo,out string ver)
        {
            strInfo = "";
            ver = "";
            ErrCodeEnum errCode;

            DeviceInfo dev;
            errCode = ReadVersion(out dev);
            if (errCode == ErrCodeEnum.OK)
            {
                if (dev.ID == DeviceIDEnum.GBOX)
                {
                    ver = (dev as GBOXDevInfo).Version;
                    strInfo = "GBOX Version " + ver;
                    return true;
                }
                else
                {
                    strInfo = MultiLanguage.LangCommon.CurDevice + ":" + dev.ID;
                }
            }
            else
            {
                //连接出错
                strInfo = MultiLanguage.ErrString(errCode);
            }
            return false;
        }
        /// <summary>
        /// Exceptions are shown and swallowed. The result then stays Common and dev stays null,
        /// unless ReadDeviceID already returned.
        /// </summary>
        private static ErrCodeEnum ReadVersion(out DeviceInfo dev)
        {
            ErrCodeEnum rtn = ErrCodeEnum.Common;
            dev = null;

            CommModeEnum OldCommMode = XCPProject.ActivePLC.CommMode.Mode;
            try
            {
                XCPProject.ActivePLC.CommMode.Mode = CommModeEnum.Com;
                XCPProject.ActivePLC.Comms.SetOneRecLen(RecLen, false);
                rtn = XCPProject.ActivePLC.Comms.ReadDeviceID(out dev);
            }
            catch (Exception ex)
            {
                Utility.ShowErrMsg(ex.Message);
            }
            finally
            {
                XCPProject.ActivePLC.Comms.SetOneRecLen(RecLen, true);
                XCPProject.ActivePLC.CommMode.Mode = OldCommMode;
            }
            return rtn;
        }


        /// <summary>
        /// mGBOX is always a new object, even when no GBOX answers and the method returns OK
        /// without reading. The read order mirrors WriteParamTblToDevice, plus the device ID at
        /// 60000. Unlike the write, exceptions here are caught, shown and turned into Common.
        /// </summary>
        public static ErrCodeEnum ReadParamTblFromDevice(out GBOXDev mGBOX)
        {
            ErrCodeEnum rtn = ErrCodeEnum.OK;
            mGBOX = new GBOXDev();
            string strInfo;
            string ver;
            if (!IsConnectGBOX(out strInfo, out ver))
            {
                Utility.ShowErrMsg(strInfo);
                return rtn;
            }

            CommModeEnum OldCommMode = XCPProject.ActivePLC.CommMode.Mode;
            try
            {
                XCPProject.ActivePLC.CommMode.Mode = CommModeEnum.Com;
                XCPProject.ActivePLC.Comms.SetOneRecLen(RecLen, false);
                #region 登陆信息
                rtn = XCPProject.ActivePLC.Comms.ReadPLCReg(20, 2, out mGBOX.ParamTbl.LoginServer1IP);
                if (rtn == 0)
                {
                    rtn = XCPProject.ActivePLC.Comms.ReadPLCReg(22, 1, out mGBOX.ParamTbl.LoginServer1Port);
                }
                if (rtn == 0)
                {
                    rtn = XCPProject.ActivePLC.Comms.ReadPLCReg(30,
                         mGBOX.ParamTbl.LoginServer2Name.Length/2,
                         out mGBOX.ParamTbl.LoginServer2Name);
                }
                if (rtn == 0)
                {
                    rtn = XCPProject.ActivePLC.Comms.ReadPLCReg(100,
                        mGBOX.ParamTbl.LoginName.Length /2,
                        out mGBOX.ParamTbl.LoginName);
                }
                if (rtn == 0)
                {
                    rtn = XCPProject.ActivePLC.Comms.ReadPLCReg(60000, 
                        mGBOX.ParamTbl.DeviceID.Length/2, 
                        out mGBOX.ParamTbl.DeviceID);
                }
                #endregion

                #region 串口参数
                if (rtn == 0)
                {
                    byte[] tmp = new byte[6];
                    rtn = XCPProject.ActivePLC.Comms.ReadPLCReg(170, tmp.Length / 2, out tmp);
                    if (rtn == 0)
                    {
                        //串口1
                        mGBOX.GBOXParamTbl.ComPortTbl.BaudRate[0] = tmp[0];
                        mGBOX.GBOXParamTbl.ComPortTbl.Parity[0] = tmp[1];
                        mGBOX.GBOXParamTbl.ComPortTbl.DataBits[0] = tmp[2];
                        mGBOX.GBOXParamTbl.ComPortTbl.StopBits[0] = tmp[3];
                        mGBOX.GBOXParamTbl.ComPortTbl.SendTimeDelay[0] = tmp[4];
                        mGBOX.GBOXParamTbl.ComPortTbl.SendTimeDelay[1] = tmp[5];
                        //串口2暂时没用
                    }
                }
                #endregion

                #region 电话本
                if (rtn == 0)
                {
                    short phoneCount;
                    rtn = XCPProject.ActivePLC.Comms.ReadPLCReg(
                        1200,
                        out phoneCount);
                    if (rtn == 0 && phoneCount > 0)
                    {
                        byte[] tmp;
                        GBOXParamAddrTblStruct.PhoneStruct phone;
                        string[] strPhone;
                        for (int i = 0; i < phoneCount; i++)
                        {
                            // Entry i starts at 1201 + i*16, so entry 2 is read from 1233. A
                            // failed entry is skipped, the loop goes on, and rtn keeps the last
                            // entry's result.
                            rtn = XCPProject.ActivePLC.Comms.ReadPLCReg(1201 
                                + i * PhoneByteLen / 2,
                                16,
                                out tmp);
                            if (rtn == 0)
                            {
                                // The two authority bytes are left out of the text, which is split
                                // on NUL with empty pieces dropped. The first piece becomes the
                                // number and the second the name.
                                string rtnStr = Encoding.Default.GetString(tmp, 0, tmp.Length - 2);
                                strPhone = rtnStr.Split(new char[1], StringSplitOptions.RemoveEmptyEntries);
                                if (strPhone.Length > 0)
                                {
                                    phone.PhoneNum = strPhone[0];
                                }
                                else
                                {
                                    phone.PhoneNum = "";
                                }
                                if (strPhone.Length > 1)
                                {
                                    phone.Name = strPhone[1];
                                }
                                else
                                {
                                    phone.Name = "";
                                }

                                // The two bytes are read little-endian, matching the write. Only
                                // the byte pairs 'O','R' and 'O','W' map to Read and Write, and
                                // anything else reads as Read_Write.
                                ushort nauthority = (ushort)((tmp[tmp.Length - 1] << 8) | tmp[tmp.Length - 2]);

                                if (nauthority == 'R' * 256 + 'O')
                                {
                                    phone.Authority = GBOXParamAddrTblStruct.AuthorityEnum.Read;
                                }
                                else if (nauthority == 'W' * 256 + 'O')
                                {
                                    phone.Authority = GBOXParamAddrTblStruct.AuthorityEnum.Write;
                                }
                                else
                                {
                                    phone.Authority = GBOXParamAddrTblStruct.AuthorityEnum.Read_Write;
                                }
                                
                                // phone is a struct whose fields are all set above, so each Add
                                // stores a separate copy.
                                mGBOX.GBOXParamTbl.PhoneList.Add(phone);
                            }
                        }
                    }
                }
                #endregion

                //IP看门狗
                bool Okay = (rtn == ErrCodeEnum.OK);
                if (Okay)
                {
                    rtn = mGBOX.GBOXParamTbl.WatchDog.ReadFromPLC(XCPProject.ActivePLC,
                        1500);
                }

                //发消息时禁止回复
                if (Okay)
                {
                    short temp;
                    rtn = XCPProject.ActivePLC.Comms.ReadPLCReg(
                        1600,
                        out temp);
                    if (rtn == 0)
                    {
                        // Written as unchecked because 0xE0E0 does not fit in a short.
                        if (temp==unchecked((short)0xE0E0))
                        {
                            mGBOX.GBOXParamTbl.ForbidMsgReply = true;
                        }
                        else
                        {
                            mGBOX.GBOXParamTbl.ForbidMsgReply = false;
                        }
                    }
                }
                //IMEI看门狗
                if (Okay)
                {
                    rtn = mGBOX.GBOXParamTbl.IMSIWatch.ReadFromPLC(XCPProject.ActivePLC);
                }
                if (Okay)
                {
                    rtn = mGBOX.GBOXParamTbl.APN.ReadFromPLC(XCPProject.ActivePLC,
                        GBOXParamAddrTblStruct.EnableFlagStruct.FlagEnum.APN);
                }
                if (Okay)
                {
                    rtn = mGBOX.GBOXParamTbl.DNS.ReadFromPLC(XCPProject.ActivePLC,
                        GBOXParamAddrTblStruct.EnableFlagStruct.FlagEnum.DNS);
                }
                if (Okay)
                {
                   rtn = mGBOX.GBOXParamTbl.MsgConfig.ReadFromPLC(XCPProject.ActivePLC);
                }
                if (Okay)
                {
                    rtn = mGBOX.GBOXParamTbl.APN_Name_Psw.ReadFromPLC(XCPProject.ActivePLC);
                }
                if (Okay && rtn != 0)
                {
                    Utility.ShowInfoMsg(MultiLanguage.LangCommon.GBOXVerOld);
                    rtn = ErrCodeEnum.OK; //忽略错误，兼容老版本
                }
            }
            catch (Exception ex)
            {
                rtn = ErrCodeEnum.Common;
                Utility.ShowErrMsg(ex.Message);
            }
            finally
            {
                // Runs on success, failure or exception, like the write's finally.
                XCPProject.ActivePLC.Comms.SetOneRecLen(RecLen, true);
                XCPProject.ActivePLC.CommMode.Mode = OldCommMode;
            }

            return rtn;
        }
    }
}
