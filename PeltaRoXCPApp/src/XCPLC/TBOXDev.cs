/*
 * Reads and writes a TBOX device's parameter block over UDP in chunks of up to 255 bytes, using
 * the 2048-byte ParamBuf as an image of device memory. ReadParamTblFormDevice fills ParamBuf from
 * the device and then decodes it into ParamTbl and TBOXParamTbl. WriteParamTblToDevice first reads
 * the block, then runs ClearFlash, encodes both tables over the read image, writes it back chunk
 * by chunk and finally reboots the device. Each connect-and-exchange pair runs under LockObject,
 * so it cannot interleave with other callers that lock the same object.
 */
using System;
using System.Net;
using PeltaRo.XCPApp.Communication;
using PeltaRo.XCPApp.Common;
using static PeltaRo.XCPApp.Common.MultiLanguage;

namespace PeltaRo.XCPApp.XCPLC
{
    [Serializable]
    public class TBOXDev : IPDeviceBase
    {
        public const string DefaultIP = "192.168.0.111";
        public const int DefaultPort = 502;

        public TBOXParamAddrTblStruct TBOXParamTbl;

        //不做序列化   数据部分
        [NonSerialized]
        private byte[] ParamBuf;

        [NonSerialized]
        public string VersionInfo = "";

        #region 方法
        /// <summary>
        /// The base constructor has already created LockObject, the GUID and ParamTbl. DeviceType
        /// starts as TBox_Slave and is replaced by the value a successful read reports.
        /// </summary>
        public TBOXDev()
        {
            TBOXParamTbl.InitParamTbl();
            DeviceType = DeviceTypeEnum.TBox_Slave;
            InitUDP_XCPSoftDev();
        }

        /// <summary>
        /// Recreates the non-serialized buffer, UDP object and soft device. 2048 bytes covers the
        /// highest address used, 768 + 1276 = 2044.
        /// </summary>
        public void InitUDP_XCPSoftDev()
        {
            ParamBuf = new byte[2048];
            _UDP = new UDPClass();
            SoftDev = new XCPSoftDev(this);
        }

        /// <summary>
        /// 删除\下载参数前的操作
        /// </summary>
        private ErrCodeEnum ClearFlash(IPEndPoint RemotePoint)
        {
            ErrCodeEnum iRet = ErrCodeEnum.OK;

            _UDP.Connect(RemotePoint);
            int Addr;
            byte[] SendData = new byte[11];
            // Header length 4 covers bytes 7-10. The header is built once, so both requests carry
            // the same transaction number.
            IPDeviceBase.InitTCPHeader(SendData, 4, 0);
            SendData[7] = 0x43;
            SendData[8] = 0x04;
            for (int i = 0; i < 2; i++)
            {
                // Two requests are sent, with start addresses 0 and 512.
                Addr = i * 512;
                SendData[9] = (byte)(Addr >> 8);
                SendData[10] = (byte)(Addr & 0xFF);

                byte[] RecvData;
                lock (LockObject)
                {
                    _UDP.Connect(RemotePoint);
                    iRet = _UDP.Send_Recv_Check(SendData, out RecvData);
                }
                // Only a failed exchange ends the loop early. A reply whose header or command
                // bytes differ still leads to OK.
                if (iRet == ErrCodeEnum.OK)
                {
                    if (IPDeviceBase.CheckHeader(SendData, RecvData) && RecvData[7] == 0x43 && RecvData[8] == 0x84)
                    {
                        //判断成功返回
                    }
                }
                else
                {
                    return iRet;
                }
            }
            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// 读取参数
        /// 第一个数据为设备类型
        /// </summary>
        private ErrCodeEnum ReadParamBufFromDevice(IPEndPoint RemotePoint)
        {
            ErrCodeEnum iRet = ErrCodeEnum.OK;

            int mStart = 0;
            int mLength = 255;

            byte[] data = new byte[12];
            byte[] recvdata;

            // The end address is 768 + 1276 = 2044, so starts 0, 255, ..., 2040 give nine chunks,
            // the last one 4 bytes long.
            int mAddrEnd = 768 + TBOXParamTbl.MasterStationNum_IPTbl.Length;

            int RunTime = 0;
            int mTrueStart = 0;

            // Built once before the loop, so every chunk reuses one transaction number. data[11]
            // stays 255 until the final short chunk lowers it.
            IPDeviceBase.InitTCPHeader(data, 5, 0);
            data[7] = 0x43;
            data[8] = 0x02;
            data[11] = (byte)mLength;

            for (RunTime = 0; RunTime < 9; RunTime++)
            {
                mTrueStart = RunTime * mLength;
                mStart = mTrueStart;

                if (mStart > mAddrEnd)
                {
                    break;
                }
                else if (mStart + mLength > mAddrEnd)
                {
                    data[11] = (byte)(mAddrEnd - mStart);
                }
                data[9] = (byte)(mStart >> 8);
                data[10] = (byte)(mStart & 0xFF);

                lock (LockObject)
                {
                    _UDP.Connect(RemotePoint);
                    iRet = _UDP.Send_Recv_Check(data, out recvdata);
                }

                if (iRet == ErrCodeEnum.OK)
                {
                    if (IPDeviceBase.CheckHeader(data, recvdata) && recvdata[7] == 0x43 && recvdata[8] == 0x82)
                    {
                        // Byte 9 is taken as the device type from every chunk.
                        DeviceType = (DeviceTypeEnum)recvdata[9];
                        // Payload starts at reply byte 11 and lands at the same absolute address
                        // in ParamBuf. For example, chunk 2 fills ParamBuf[510..764].
                        for (int i = mTrueStart; i < mTrueStart + data[11]; i++)
                        {
                            ParamBuf[i] = recvdata[11 + i - mTrueStart];
                        }
                    }
                    else
                    {
                        // A reply that arrives but does not match aborts the read, leaving
                        // ParamBuf partly updated.
                        return ErrCodeEnum.Common;
                    }
                }
                else
                {
                    return iRet;
                }
            }

            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// 重启设备
        /// </summary>
        private ErrCodeEnum RebootDevice(IPEndPoint RemotePoint, out bool IPPoi)
        {
            ErrCodeEnum iRet = ErrCodeEnum.OK;
            byte[] data = new byte[9];
            // Starts true and becomes false only when a matching reply carries 0x01 in byte 9. A
            // reply that fails the header and command check still returns OK.
            IPPoi = true;

            IPDeviceBase.InitTCPHeader(data, 2, 0);
            data[7] = 0x43;
            data[8] = 0x05;

            //不需要设置透传密码

            byte[] recvdata;
            lock (LockObject)
            {
                _UDP.Connect(RemotePoint);
                iRet = _UDP.Send_Recv_Check(data, out recvdata);
            }
            if (iRet == ErrCodeEnum.OK)
            {
                if (IPDeviceBase.CheckHeader(data, recvdata) && recvdata[7] == 0xC3 && recvdata[8] == 0x85)
                {
                    if (recvdata[9] == 0x01)
                    {
                        IPPoi = false;
                    }
                }
            }
            else
            {
                return iRet;
            }
            return ErrCodeEnum.OK;
        }


        /// <summary>
        /// 下载参数
        /// </summary>
        private ErrCodeEnum WriteParamBufToDevice(IPEndPoint RemotePoint, DeviceTypeEnum mDeviceType)
        {
            ErrCodeEnum iRet = ErrCodeEnum.OK;

            byte[] data, recvdata;

            int mStart = 0;

            int mAddrEnd = 768 + TBOXParamTbl.MasterStationNum_IPTbl.Length;
            int k;

            int RunTime = 0;
            int mTrueStart = 0;
            int mLength = 0;

            for (RunTime = 0; RunTime < 9; RunTime++)
            {
                mTrueStart = RunTime * 255;
                mStart = mTrueStart;
                if (mStart > mAddrEnd)
                {
                    break;
                }
                else if (mStart + 255 > mAddrEnd)
                {
                    // For the final chunk, 2044 - 2040 gives 4 bytes.
                    mLength = (byte)(mAddrEnd - mStart);
                }
                else
                {
                    mLength = 255;
                }

                //透传区 + keepcurrentmac+设备类型
                data = new byte[13 + mLength];
                // Length 6 + mLength covers bytes 7-12 plus the payload, giving a frame of 13 +
                // mLength bytes. The header is rebuilt for each chunk, so every chunk gets a new
                // transaction number.
                IPDeviceBase.InitTCPHeader(data, (UInt16)(6 + mLength), 0);
                data[7] = 0x43;
                data[8] = 0x03;
                data[9] = (byte)(mStart >> 8);
                data[10] = (byte)(mStart & 0xFF);
                data[11] = (byte)mLength;
                // Every chunk carries the requested device type in byte 12, ahead of its payload.
                data[12] = (byte)mDeviceType;

                for (k = mTrueStart; k < mTrueStart + mLength; k++)
                {
                    data[13 + k - mTrueStart] = ParamBuf[k];
                }

                lock (LockObject)
                {
                    _UDP.Connect(RemotePoint);
                    iRet = _UDP.Send_Recv_Check(data, out recvdata);
                }

                if (iRet == ErrCodeEnum.OK)
                {
                    if (IPDeviceBase.CheckHeader(data, recvdata) && recvdata[7] == 0x43 && recvdata[8] == 0x83)
                    {
                        //判断成功返回
                    }
                    else
                    {
                        // A mismatched reply stops the write before the reboot, leaving the later
                        // chunks unsent.
                        return ErrCodeEnum.Common;
                    }
                }
                else
                {
                    return iRet;
                }
            }

            //重启TBOX
            bool IPPoi;
            // Reboots once every chunk was accepted; a reboot error is what gets returned.
            iRet = RebootDevice(RemotePoint, out IPPoi);
            // If the reboot exchange fails, IPPoi stays true and no notice is shown; the error
            // code is still returned.
            if (!IPPoi)
            {
                Utility.ShowInfoMsg(LangTBOXDev.SwitchOnDefaultIPPoi);
            }

            return iRet;
        }
        #endregion

        #region 方便调用
        private void ParamTblToParamBuf()
        {
            // The base table is written first and the TBOX table second, so on any shared offset
            // the TBOX value is the one sent.
            ParamTbl.ParamTblToTBOXParamBuf(ref ParamBuf);
            TBOXParamTbl.ParamTblToParamBuf(ref ParamBuf);
        }

        private void ParamBufToParamTbl()
        {
            int iVerIndex = 20;
            // Bytes 20 and 21 hold the version. If both are 255, the TBOXVerOld text is used and
            // shown as an error, and decoding continues anyway. Otherwise, for example, 2 and 7
            // give "v2.07".
            if (ParamBuf[iVerIndex] == 255 && ParamBuf[iVerIndex + 1] == 255)
            {
                VersionInfo = LangCommon.TBOXVerOld;
                Utility.ShowErrMsg(VersionInfo);
            }
            else
            {
                VersionInfo = "v" + ParamBuf[iVerIndex] + "." + string.Format("{0:00}", ParamBuf[iVerIndex + 1]);
            }
            ParamTbl.TBOXParamBufToParamTbl(ParamBuf);
            TBOXParamTbl.ParamBufToParamTbl(ParamBuf);
        }
        #endregion

        /// <summary>
        /// 以<返回值>开头的方法，或者可以自由进行返回值的方法，均为直接使用的函数
        /// 直接使用时不用调用ClearFlash，该方法不会检查TBOX类型是否对不上，错误的话会报通讯错误
        /// </summary>
        public ErrCodeEnum ReadParamTblFormDevice(IPEndPoint Point)
        {
            // On failure the tables keep their old values, although ParamBuf and DeviceType may
            // already hold data from chunks that succeeded.
            ErrCodeEnum iRet = ReadParamBufFromDevice(Point);
            if (iRet == ErrCodeEnum.OK)
            {
                ParamBufToParamTbl();
            }
            return iRet;
        }

        /// <summary>
        /// 以<返回值>开头的方法，或者可以自由进行返回值的方法，均为直接使用的函数
        /// </summary>
        public ErrCodeEnum WriteParamTblToDevice(IPEndPoint Point, DeviceTypeEnum mDeviceType)
        {
            ErrCodeEnum iRet;

            // Reading first fills ParamBuf with the device's current block, so bytes covered by
            // neither table are written back unchanged. If the read or ClearFlash fails, nothing
            // is written.
            iRet = ReadParamBufFromDevice(Point);
            if (iRet == ErrCodeEnum.OK)
            {
                iRet = ClearFlash(Point);
                if (iRet == ErrCodeEnum.OK)
                {
                    ParamTblToParamBuf();
                    iRet = WriteParamBufToDevice(Point, mDeviceType);
                }
            }
            return iRet;
        }
    }
}
