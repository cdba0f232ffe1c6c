/*
 * Holds device settings as fixed-size byte arrays and converts them to and from readable values:
 * serial-port settings, network and login-server settings, and a list of saved IP devices. Each
 * struct's InitParamTbl must run before any getter or setter, because a default struct has null
 * arrays. The struct fields are array references, so copying a struct shares the same arrays, and
 * a setter called on a copy also changes the original. ParamAddrTblStruct also copies its arrays
 * into and out of a flat parameter buffer at fixed offsets. SeriableIPDevices converts device
 * objects to and from lists that are saved as an XML file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Net;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// COM口模式时的参数表结构体
    /// </summary>
    [Serializable]
    public struct ComPortTblStruct 
    {
        /// <summary>
        /// Each serial setting is stored as a single byte at index 0. For the baud rate that byte
        /// is an index into BaudrateArr, not the rate itself.
        /// </summary>
        public byte[] BaudRate; //波特率
        public byte[] Parity; //校验模式
        public byte[] DataBits; //数据位个数
        public byte[] StopBits; //停止位个数
        /// <summary>
        /// InitParamTbl allocates two bytes here, but the getter and setter below only use index 0.
        /// </summary>
        public byte[] SendTimeDelay; //继电器关闭之后保持距下一次打开的延迟时间

        private static int[] BaudrateArr = new int[] { 300, 600, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
        // 关于COM口信息的函数
        public int GetBaudRate() { if (BaudRate[0] >= 0 && BaudRate[0] < BaudrateArr.Length) return BaudrateArr[BaudRate[0]]; else return 19200; }
        /// <summary>
        /// Picks the first table entry that is at least the requested rate, so 10000 stores index 6
        /// (19200). A rate above 115200 matches nothing and leaves the stored byte unchanged.
        /// </summary>
        public void SetBaudRate(int mBaudRate) { for (int i = 0; i < BaudrateArr.Length; i++) { if (mBaudRate <= BaudrateArr[i]) { BaudRate[0] = (byte)(i); break; } } }
        public int GetParity() { return Parity[0]; }
        /// <summary>
        /// The cast keeps only the low 8 bits, so 256 is stored as 0. The same applies to the
        /// setters below.
        /// </summary>
        public void SetParity(int mParity) { Parity[0] = (byte)mParity; }
        public int GetDataBits() { return DataBits[0]; }
        public void SetDataBits(int mDataBits) { DataBits[0] = (byte)mDataBits; }
        public int GetStopBits() { return StopBits[0]; }
        public void SetStopBits(int mStopBits) { StopBits[0] = (byte)mStopBits; }
        public int GetSendTimeDelay() { return SendTimeDelay[0]; }
        public void SetSendTimeDelay(int mSendTimeDelay) { SendTimeDelay[0] = (byte)mSendTimeDelay; }

        public void InitParamTbl()
        {
            this.BaudRate = new byte[1];
            this.Parity = new byte[1];
            this.DataBits = new byte[1];
            this.StopBits = new byte[1];
            this.SendTimeDelay = new byte[2];
        }
    }
    /// <summary>
    /// IP地址模式时的参数表结构体
    /// </summary>
    [Serializable]
    public struct ParamAddrTblStruct 
    {
        public byte[] IP;
        public byte[] MaskCode;
        public byte[] Gateway;
        public byte[] DNS;
        public byte[] Port;
        public byte[] LoginServer1IP;
        public byte[] LoginServer1Port;
        public byte[] LoginServer2Name;
        public byte[] LoginServer2IP;
        public byte[] LoginServer2Port;
        public byte[] LoginName;
        public byte[] DeviceID;

        /// <summary>
        /// Sets each array to the size that ParamTblToTBOXParamBuf and TBOXParamBufToParamTbl
        /// expect. Calling this again replaces the arrays, so all values return to zero.
        /// </summary>
        public void InitParamTbl()
        {
            IP = new byte[4];
            MaskCode = new byte[4];
            Gateway = new byte[4];
            DNS = new byte[4];
            Port = new byte[2];
            LoginServer1IP = new byte[4];
            LoginServer1Port = new byte[2];
            LoginServer2Name = new byte[128];
            LoginServer2IP = new byte[4];
            LoginServer2Port = new byte[2];
            LoginName = new byte[128];
            DeviceID = new byte[8];
        }
        ////////////////////////////////////////UDP通信及TBOX参数设置用到的内容///////////////////////////
        /// <summary>
        /// 将参数表写到TBOX调试用的参数缓冲区
        /// GETPARAM命令用到的结构体
        /// </summary>
        /// <param name="mParamBuf"></param>
        public void ParamTblToTBOXParamBuf(ref byte[] mParamBuf)
        {
            // The buffer layout is IP 0–3, mask 4–7, gateway 8–11, DNS 12–15, Port 16–17, server-1
            // IP 40–43, server-1 port 44–45, server-2 name 60–187, login name 200–327, DeviceID
            // 328–335. The buffer therefore needs at least 336 bytes. Server-2 IP and port are not
            // copied.
            int dtOffset = 0;
            for (int i = 0; i < 2; i++)
            {
                // Ports are copied as their two stored bytes, high byte first, with no conversion.
                mParamBuf[(int)(16 - dtOffset + i)] = this.Port[i];
                mParamBuf[(int)(44 - dtOffset + i)] = this.LoginServer1Port[i];
            }
            for (int i = 0; i < 4; i++)
            {
                mParamBuf[(int)(0 - dtOffset + i)] = this.IP[i];
                mParamBuf[(int)(4 - dtOffset + i)] = this.MaskCode[i];
                mParamBuf[(int)(8 - dtOffset + i)] = this.Gateway[i];
                mParamBuf[(int)(12 - dtOffset + i)] = this.DNS[i];
                mParamBuf[(int)(40 - dtOffset + i)] = this.LoginServer1IP[i];
            }
            // The array lengths (8, 128 and 128 after InitParamTbl) decide how many bytes are
            // copied, so resizing an array also moves where its block ends in the buffer.
            for (int i = 0; i < this.DeviceID.Length; i++)
                mParamBuf[(int)(328 - dtOffset + i)] = this.DeviceID[i];
            for (int i = 0; i < this.LoginServer2Name.Length; i++)
                mParamBuf[(int)(60 - dtOffset + i)] = this.LoginServer2Name[i];
            for (int i = 0; i < this.LoginName.Length; i++)
                mParamBuf[(int)(200 - dtOffset + i)] = this.LoginName[i];
        }
        /// <summary>
        /// 将TBOX调试用的参数缓冲区写到参数表
        /// SETPARAM命令用到的结构体
        /// </summary>
        /// <param name="mParamBuf"></param>
        public void TBOXParamBufToParamTbl(byte[] mParamBuf)
        {
            // Uses the same offsets as ParamTblToTBOXParamBuf, so a buffer written there reads
            // back into an identical table.
            int dtOffset = 0;
            for (int i = 0; i < 2; i++)
            {
                this.Port[i] = mParamBuf[(int)(16 - dtOffset + i)];
                this.LoginServer1Port[i] = mParamBuf[(int)(44 - dtOffset + i)];
            }
            for (int i = 0; i < 4; i++)
            {
                this.IP[i] = mParamBuf[(int)(0 - dtOffset + i)];
                this.MaskCode[i] = mParamBuf[(int)(4 - dtOffset + i)];
                this.Gateway[i] = mParamBuf[(int)(8 - dtOffset + i)];
                this.DNS[i] = mParamBuf[(int)(12 - dtOffset + i)];
                this.LoginServer1IP[i] = mParamBuf[(int)(40 - dtOffset + i)];
            }
            for (int i = 0; i < this.DeviceID.Length; i++)
                this.DeviceID[i] = mParamBuf[(int)(328 - dtOffset + i)];
            for (int i = 0; i < this.LoginServer2Name.Length; i++)
                this.LoginServer2Name[i] = mParamBuf[(int)(60 - dtOffset + i)];
            for (int i = 0; i < this.LoginName.Length; i++)
                this.LoginName[i] = mParamBuf[(int)(200 - dtOffset + i)];
        }
        //////////////////////////////////////////////参数相关函数//////////////////////////////////////////
        public string GetIP()
        { return this.IP[0].ToString() + "." + this.IP[1].ToString() + "." + this.IP[2].ToString() + "." + this.IP[3].ToString(); }
        /// <summary>
        /// Returns false and leaves IP unchanged when the string does not parse as an IPv4 address.
        /// </summary>
        public bool SetIP(string mIP)
        { return CheckAndParseIP(mIP, this.IP); }
        public string GetMaskCode()
        { return this.MaskCode[0].ToString() + "." + this.MaskCode[1].ToString() + "." + this.MaskCode[2].ToString() + "." + this.MaskCode[3].ToString(); }
        public bool SetMaskCode(string mMaskCode)
        { return CheckAndParseIP(mMaskCode, this.MaskCode); }
        public string GetGateway()
        { return this.Gateway[0].ToString() + "." + this.Gateway[1].ToString() + "." + this.Gateway[2].ToString() + "." + this.Gateway[3].ToString(); }
        public bool SetGateway(string mGateway)
        { return CheckAndParseIP(mGateway, this.Gateway); }
        public string GetDNS()
        {
            return this.DNS[0].ToString() + "." + this.DNS[1].ToString() + "." +
                this.DNS[2].ToString() + "." + this.DNS[3].ToString();
        }
        public bool SetDNS(string mDNS)
        { return CheckAndParseIP(mDNS, this.DNS); }
        /// <summary>
        /// Rebuilds the port from its big-endian pair, so {0x1F, 0x90} gives 8080.
        /// </summary>
        public int GetPort()
        { return (int)(this.Port[0] << 8 | this.Port[1]); }
        public void SetPort(int mPort)
        {
            // 8080 (0x1F90) is stored as {0x1F, 0x90}. Bits above 16 are lost by the byte casts,
            // so 70000 is stored as 4464.
            this.Port[0] = (byte)(mPort >> 8);
            this.Port[1] = (byte)(mPort & 0xFF);
        }
        /// <summary>
        /// Builds the endpoint from the dotted text of the stored bytes and the stored port.
        /// </summary>
        public IPEndPoint GetLoginServer1Point() { return new IPEndPoint(IPAddress.Parse(GetLoginServer1IP()), GetLoginServer1Port()); }
        public IPEndPoint GetLoginServer2Point() { return new IPEndPoint(IPAddress.Parse(GetLoginServer2IP()), GetLoginServer2Port()); }
        public void SetLoginServer1Point(IPEndPoint P)
        {
            // Any IPv4 endpoint works here. An IPv6 address makes SetLoginServer1IP return false,
            // and that result is ignored, so the IP bytes stay as they were while the port is
            // still written.
            SetLoginServer1IP(P.Address.ToString());
            SetLoginServer1Port(P.Port);
        }
        public void SetLoginServer2Point(IPEndPoint P)
        {
            SetLoginServer2IP(P.Address.ToString());
            SetLoginServer2Port(P.Port);
        }
        public string GetLoginServer1IP()
        { return this.LoginServer1IP[0].ToString() + "." + this.LoginServer1IP[1].ToString() + "." + this.LoginServer1IP[2].ToString() + "." + this.LoginServer1IP[3].ToString(); }
        public bool SetLoginServer1IP(string mLoginServer1IP)
        { return CheckAndParseIP(mLoginServer1IP, this.LoginServer1IP); }
        public string GetLoginServer2IP()
        { return this.LoginServer2IP[0].ToString() + "." + this.LoginServer2IP[1].ToString() + "." + this.LoginServer2IP[2].ToString() + "." + this.LoginServer2IP[3].ToString(); }
        public bool SetLoginServer2IP(string mLoginServer2IP)
        { return CheckAndParseIP(mLoginServer2IP, this.LoginServer2IP); }
        public int GetLoginServer1Port()
        { return (int)(this.LoginServer1Port[0] << 8 | this.LoginServer1Port[1]); }
        public void SetLoginServer1Port(int mLoginServer1Port)
        {
            this.LoginServer1Port[0] = (byte)(mLoginServer1Port >> 8);
            this.LoginServer1Port[1] = (byte)(mLoginServer1Port & 0xFF);
        }
        public int GetLoginServer2Port()
        { return (int)(this.LoginServer2Port[0] << 8 | this.LoginServer2Port[1]); }
        public void SetLoginServer2Port(int mLoginServer2Port)
        {
            this.LoginServer2Port[0] = (byte)(mLoginServer2Port >> 8);
            this.LoginServer2Port[1] = (byte)(mLoginServer2Port & 0xFF);
        }
        public string GetLoginServer2Name()
        {
            // Decodes all 128 bytes with the system default code page, then drops the trailing
            // zero bytes that fill the unused part of the buffer.
            string str = System.Text.Encoding.Default.GetString(this.LoginServer2Name);
            return str.TrimEnd(new char[] {(char)(0)});
        }
        public void SetLoginServer2Name(string mServer2Name)
        {
            // The byte count can exceed the character count under a multibyte code page. The loop
            // copies no more bytes than either count. For "abc", bytes 0–2 are copied and byte 3
            // is set to zero as a terminator. Bytes after the terminator keep their earlier
            // contents.
            byte[] Data = System.Text.Encoding.Default.GetBytes(mServer2Name);
            for (int i = 0; i < mServer2Name.Length && i < Data.Length; i++)
                LoginServer2Name[i] = Data[i];
            if (Data.Length >= 128)
                LoginServer2Name[mServer2Name.Length - 1] = 0x00;
            else
                LoginServer2Name[Data.Length] = 0x00;
        }
        /// <summary>
        /// Returns the name bytes up to and including the first zero byte, as Getbyt trims them.
        /// </summary>
        public byte[] GetbytLoginServer2Name()
        {
            return Getbyt(LoginServer2Name);
        }
        public string GetLoginName()
        {
            string str = "";
            str = System.Text.Encoding.Default.GetString(this.LoginName);
            // Keeps only the text before the first NUL character, so any bytes after the
            // terminator are dropped.
            return str.Substring(0, str.IndexOf('\0'));
        }
        public void SetLoginName(string mLoginName)
        {
            byte[] Data = System.Text.Encoding.Default.GetBytes(mLoginName);
            for (int i = 0; i < mLoginName.Length && i < Data.Length; i++)
                this.LoginName[i] = Data[i];
            if (Data.Length >= 128)
                this.LoginName[mLoginName.Length - 1] = 0x00;
            else
                this.LoginName[Data.Length] = 0x00;
        }
        public byte[] GetbytLoginName()
        {
            return Getbyt(LoginName);
        }
        private byte[] Getbyt(byte[] byt)
        {
            // The length counts bytes up to and including the first zero. For {0x61, 0x62, 0x00,
            // …} the length is 3. When there is no zero byte, the length is the full array length.
            int length = 0;
            byte[] newbyt;
            for (int i = 0; i < byt.Length; i++)
            {
                length++;
                if (byt[i] == 0x00)
                    break;
            }

            newbyt = new byte[length];
            // Copies only length − 1 bytes, so the last byte of the result is always zero. The
            // example gives {0x61, 0x62, 0x00}. An array with no zero byte loses its final byte to
            // the added terminator.
            for (int i = 0; i < length - 1; i++)
            {
                newbyt[i] = byt[i];
                if (byt[i] == 0x00)
                    break;
            }
            return newbyt;
        }
        public string GetDeviceID()
        {
            string strS = "";
            string strA = "";

            for (int i = 0; i < this.DeviceID.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, and the digits are joined by '-'. So
                // {0x01, 0x0a, 0xff, …} gives "01-0a-ff-…", with the trailing dash removed by the
                // Substring.
                strA = System.Convert.ToString(this.DeviceID[i], 16);
                strS += (strA.Length == 1 ? ("0" + strA) : strA) + "-";
            }
            return strS.Substring(0, strS.Length - 1);
        }
        /// <summary>
        /// Byte 0 is always 0x01. Bytes 1–4 come from a local address, or from the date and time on
        /// failure. Bytes 5–7 are random values from 0 to 254, because Next's upper bound is
        /// exclusive.
        /// </summary>
        public void SetDeviceIDByRandom()
        {
            Random r = new Random();
            try
            {
                //获取本机的IP地址
                string hostName = System.Net.Dns.GetHostName();
                System.Net.IPHostEntry ipe = System.Net.Dns.GetHostEntry(hostName);
                System.Net.IPAddress[] arr = ipe.AddressList;
                // With an empty address list, bytes 1–4 keep whatever they held before.
                if (arr.Length > 0)
                {
                    char[] segSplit = { '.' };
                    string[] seg = null;
                    // Stops at the first address that splits into four dot-separated parts. If no
                    // address does, seg holds the last address's parts and byte.Parse throws,
                    // which leads to the time-based fallback.
                    for (int i = 0; i < arr.Length; i++)
                    {
                        seg = arr[i].ToString().Split(segSplit);
                        if (seg.Length == 4)
                            break;
                    }
                    this.DeviceID[1] = byte.Parse(seg[0]);
                    this.DeviceID[2] = byte.Parse(seg[1]);
                    this.DeviceID[3] = byte.Parse(seg[2]);
                    this.DeviceID[4] = byte.Parse(seg[3]);
                }
            }
            catch (Exception ex)
            {
                // Day, hour, minute and second each fit in a byte, so these casts never lose data.
                this.DeviceID[1] = (byte)DateTime.Now.Day;
                this.DeviceID[2] = (byte)DateTime.Now.Hour;
                this.DeviceID[3] = (byte)DateTime.Now.Minute;
                this.DeviceID[4] = (byte)DateTime.Now.Second;
            }
            finally
            {
                // Runs on both paths, so the fixed first byte and the random tail are always set.
                this.DeviceID[0] = 0x01;
                this.DeviceID[5] = (byte)r.Next(0xFF);
                this.DeviceID[6] = (byte)r.Next(0xFF);
                this.DeviceID[7] = (byte)r.Next(0xFF);
            }
        }
        public void SetDeviceID(string mDeviceID)
        {
            char[] charSplit = { '-' };
            string[] DeviceIDStr = mDeviceID.Split(charSplit);

            try
            {
                for (int i = 0; i < this.DeviceID.Length && i < DeviceIDStr.Length; i++)
                {
                    // Parses each dash-separated part as hex, for example "0a" becomes 10. A bad
                    // or too-large part stops the loop silently: earlier bytes keep their new
                    // values and later ones keep their old values. Extra parts beyond eight are
                    // ignored.
                    this.DeviceID[i] = byte.Parse(System.Convert.ToString(Convert.ToInt32(DeviceIDStr[i], 16)));
                }
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// 检测并解析 IP 地址(将字符串类型的"**.**.**.**"解析到4个byte类型的数组Data中)
        /// </summary>
        /// <param name="mIP"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        private bool CheckAndParseIP(string mIP, byte[] Data)
        {
            try
            {
                // IPAddress.Parse normalises the text before it is split. An IPv6 result has no
                // dots, so byte.Parse fails on the first part and the method returns false without
                // writing any bytes.
                string[] str = IPAddress.Parse(mIP).ToString().Split(new Char[] { '.' });
                for (int i = 0; i < 4; i++)
                    Data[i] = byte.Parse(str[i]);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
    /// <summary>
    /// 用于本地用XML文件的方式保存者IPDevice
    /// 目前回使用二进制XML或明文XML
    /// </summary>
    [Serializable]
    public struct SeriableIPDevices
    {
        /// <summary>
        /// Saved into Version on every write. On read, it is compared with the file's stored
        /// Version, and the result is passed to the message log.
        /// </summary>
        public const int CurVersion = 4;
        public int Version;
        public List<SeriableTBOXDev> TBOXDevs;
        public List<SeriableGBOXDev> GBOXDevs;

        public Common.ErrCodeEnum WriteToFile(List<IPDeviceBase> mIPDevices, bool IsBinXML)
        {
            // Both lists are cleared before filling, so calling WriteToFile again on the same
            // value does not carry over earlier devices.
            Version = CurVersion;
            if (TBOXDevs == null)
                TBOXDevs = new List<SeriableTBOXDev>();
            if (GBOXDevs == null)
                GBOXDevs = new List<SeriableGBOXDev>();
            TBOXDevs.Clear();
            GBOXDevs.Clear();
            
            {
                SeriableTBOXDev x;
                SeriableGBOXDev y;
                for (int i = 0; i < mIPDevices.Count; i++)
                {
                    // Only GBox_Slave devices are cast to GBOXDev. Every other device type is cast
                    // to TBOXDev. A device whose runtime class does not match its DeviceType would
                    // throw InvalidCastException here.
                    if (mIPDevices[i].DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave)
                    {
                        y = new SeriableGBOXDev();
                        y.IPDev.GUID = mIPDevices[i].GUID;
                        y.IPDev.DeviceName = mIPDevices[i].DeviceName;
                        y.IPDev.DeviceType = mIPDevices[i].DeviceType;
                        y.IPDev.Comment = mIPDevices[i].Comment;
                        // These assignments copy the struct values, but the byte arrays inside
                        // them are shared with the live device objects.
                        y.IPDev.ParamTbl = mIPDevices[i].ParamTbl;
                        y.GBOXParamTbl = ((GBOXDev)(mIPDevices[i])).GBOXParamTbl;
                        GBOXDevs.Add(y);
                    }
                    else
                    {
                        x = new SeriableTBOXDev();
                        x.IPDev.GUID = mIPDevices[i].GUID;
                        x.IPDev.DeviceName = mIPDevices[i].DeviceName;
                        x.IPDev.DeviceType = mIPDevices[i].DeviceType;
                        x.IPDev.Comment = mIPDevices[i].Comment;
                        x.IPDev.ParamTbl = mIPDevices[i].ParamTbl;
                        x.TBOXParamTbl = ((TBOXDev)(mIPDevices[i])).TBOXParamTbl;
                        TBOXDevs.Add(x);                        
                    }
                }
            }

            
            // The old file is deleted first, so a failed write leaves no file behind and the
            // method returns SavePLCInfo.
            Common.Utility.DeleteFile(Common.Utility.Path_IPDevices);
            if (Common.Utility.WriteObjectToXMLFile(this, Common.Utility.Path_IPDevices, IsBinXML))
                return Common.ErrCodeEnum.OK;
            else
                return Common.ErrCodeEnum.SavePLCInfo;
        }

        public Common.ErrCodeEnum ReadFromFile(out List<IPDeviceBase> mIPDevices, bool IsBinXML)
        {
            // The struct is boxed here so the reader can replace the object, and the result is
            // then cast back to MyVar. The fields of this instance itself are not filled.
            object mToRead = this;
            TBOXDev tbox;
            GBOXDev gbox;
            SeriableIPDevices MyVar;
            bool IsOK = Common.Utility.ReadObjectFromXMLFile(ref mToRead, Common.Utility.Path_IPDevices, IsBinXML);
            // The list is created before the success check, so callers get an empty list, never
            // null, when reading fails.
            mIPDevices = new List<IPDeviceBase>();
            if (IsOK)
            {
                MyVar = (SeriableIPDevices)mToRead;
                SeriableTBOXDev x;
                SeriableGBOXDev y;
                // All TBOX entries are added before all GBOX entries. A list saved with the two
                // kinds mixed comes back grouped by kind.
                foreach(var item in MyVar.TBOXDevs)
                {
                    x = item;
                    tbox = new TBOXDev();
                    tbox.GUID = x.IPDev.GUID;
                    tbox.DeviceName = x.IPDev.DeviceName;
                    tbox.DeviceType = x.IPDev.DeviceType;
                    if (x.IPDev.Comment != null)
                    {
                        tbox.Comment = x.IPDev.Comment;
                        // The first Replace turns every "\n" into "\r\n". The second Replace
                        // undoes the doubling of line breaks that were already "\r\n": "a\r\nb"
                        // becomes "a\r\r\nb" and then "a\r\nb" again.
                        tbox.Comment = tbox.Comment.Replace("\n", "\r\n");
                        tbox.Comment = tbox.Comment.Replace("\r\r\n", "\r\n");
                    }
                    else
                        tbox.Comment = "";
                    tbox.ParamTbl = x.IPDev.ParamTbl;
                    tbox.TBOXParamTbl = x.TBOXParamTbl;
                    mIPDevices.Add(tbox);
                }
                foreach(var item in MyVar.GBOXDevs)
                {
                    y = item;
                    gbox = new GBOXDev();
                    gbox.GUID = y.IPDev.GUID;
                    gbox.DeviceName = y.IPDev.DeviceName;
                    gbox.DeviceType = y.IPDev.DeviceType;
                    if (y.IPDev.Comment != null)
                    {
                        gbox.Comment = y.IPDev.Comment;
                        gbox.Comment = gbox.Comment.Replace("\n", "\r\n");
                        gbox.Comment = gbox.Comment.Replace("\r\r\n", "\r\n");
                    }
                    else
                        gbox.Comment = "";
                    gbox.ParamTbl = y.IPDev.ParamTbl;
                    gbox.GBOXParamTbl = y.GBOXParamTbl;
                    mIPDevices.Add(gbox);
                }
                // Each device's UDP setup runs only after the whole list is built. The cast chosen
                // matches the class each entry was created as above.
                if (mIPDevices != null)
                {
                    foreach (var item in mIPDevices)
                    {
                        if (item.DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave)
                        {
                            ((GBOXDev)item).InitUDP_XCPSoftDev();
                        }
                        else
                        {
                            ((TBOXDev)item).InitUDP_XCPSoftDev();
                        }
                    }
                }
            }
            else
                return Common.ErrCodeEnum.OpenIPDevices;

            // Reached only after a successful read, since MyVar is assigned only on that path.
            Common.Utility.AddMsg(Common.Utility.DecideVersion(MyVar.Version, CurVersion));
            return Common.ErrCodeEnum.OK;
        }
    }
}
