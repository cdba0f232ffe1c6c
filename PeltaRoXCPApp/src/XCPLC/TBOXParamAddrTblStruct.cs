/*
 * Holds the TBOX-specific part of the parameter block as byte arrays and maps them to and from
 * fixed offsets in a flat buffer. InitParamTbl has to run first, because every array starts null.
 * The accessors then translate between the arrays and lists of indices, station/IP pairs or single
 * integers. Since this is a struct holding arrays, a copy shares the same arrays with the
 * original, so writes through either copy are seen by both.
 */
using System;
using System.Collections.Generic;

namespace PeltaRo.XCPApp.XCPLC
{
    [Serializable]
    public struct TBOXParamAddrTblStruct
    {
        public ComPortTblStruct ComPortTbl;

        public byte[] SendProtocalType;
        public byte[] ComProtocalType;

        public byte[] SlaveStationNum_MasterMaskTbl;
        public byte[] MasterStationNum_IPTbl;
        public byte[] SlaveMaskTbl;

        /// <summary>
        /// Returns the indices whose byte is nonzero. For example, bytes 3 and 9 set gives [3, 9].
        /// </summary>
        public List<int> GetSlaveStationNum_MasterMaskTbl()
        {
            List<int> Arr = new List<int>();
            for (int i = 0; i < SlaveStationNum_MasterMaskTbl.Length; i++)
            {
                if (SlaveStationNum_MasterMaskTbl[i] != 0)
                {
                    Arr.Add(i);
                }
            }
            return Arr;
        }
        /// <summary>
        /// Clears all flags, then marks each listed index with 255. Out-of-range indices are
        /// skipped, duplicates are harmless, and only as many list entries as the table has bytes
        /// are considered.
        /// </summary>
        public void SetSlaveStationNum_MasterMaskTbl(List<int> SNumArr)
        {
            for (int i = 0; i < SlaveStationNum_MasterMaskTbl.Length; i++)
            {
                SlaveStationNum_MasterMaskTbl[i] = 0;
            }

            for (int i = 0; i < SNumArr.Count && i < SlaveStationNum_MasterMaskTbl.Length; i++)
            {
                if (SNumArr[i] >= 0 && SNumArr[i] < SlaveStationNum_MasterMaskTbl.Length)
                {
                    SlaveStationNum_MasterMaskTbl[SNumArr[i]] = 255;
                }
            }
        }

        public List<int> GetSlaveMaskTbl()
        {
            List<int> Arr = new List<int>();
            for (int i = 0; i < SlaveMaskTbl.Length; i++)
            {
                if (SlaveMaskTbl[i] != 0)
                {
                    Arr.Add(i);
                }
            }
            return Arr;
        }
        /// <summary>
        /// Uses the same scheme as the master mask: clear every byte, then write 255 for each valid
        /// index.
        /// </summary>
        public void SetSlaveMaskTbl(List<int> SNumArr)
        {
            for (int i = 0; i < SlaveMaskTbl.Length; i++)
            {
                SlaveMaskTbl[i] = 0;
            }

            for (int i = 0; i < SNumArr.Count && i < SlaveMaskTbl.Length; i++)
            {
                if (SNumArr[i] >= 0 && SNumArr[i] < SlaveMaskTbl.Length)
                {
                    SlaveMaskTbl[SNumArr[i]] = 255;
                }
            }
        }

        /// <summary>
        /// Byte 0 is the record count, and each record after it is five bytes: the station number,
        /// then four address octets. j advances 1 inside the loop body and 4 in the loop increment.
        /// </summary>
        public StationNum_IP[] GetMasterStationNum_IP()
        {
            int j = 1;
            StationNum_IP[] Arr = new StationNum_IP[MasterStationNum_IPTbl[0]];
            for (int i = 0; i < Arr.Length && j < MasterStationNum_IPTbl.Length; j += 4, i++)
            {
                Arr[i].StationNum = MasterStationNum_IPTbl[j];
                j++;
                Arr[i].IP = MasterStationNum_IPTbl[j] + "." + MasterStationNum_IPTbl[j + 1] + "." + MasterStationNum_IPTbl[j + 2] + "." + MasterStationNum_IPTbl[j + 3];
            }
            return Arr;
        }
        /// <summary>
        /// The count is stored as a byte, so 256 entries would store 0, while the j bound stops at
        /// 255 records since 1 + 255 * 5 = 1276. An IP with fewer than four parts or a part outside
        /// 0-255 throws. Records past the new count keep their old bytes.
        /// </summary>
        public void SetMasterStationNum_IP(List<StationNum_IP> Arr)
        {
            int j = 1;
            MasterStationNum_IPTbl[0] = (byte)Arr.Count;
            for (int i = 0; i < Arr.Count && j < MasterStationNum_IPTbl.Length; i++)
            {
                StationNum_IP S = Arr[i];
                String[] str = S.IP.Split('.');
                MasterStationNum_IPTbl[j++] = S.StationNum;
                MasterStationNum_IPTbl[j++] = byte.Parse(str[0]);
                MasterStationNum_IPTbl[j++] = byte.Parse(str[1]);
                MasterStationNum_IPTbl[j++] = byte.Parse(str[2]);
                MasterStationNum_IPTbl[j++] = byte.Parse(str[3]);
            }
        }

        public int GetSendProtocalType()
        {
            return SendProtocalType[0];
        }
        public void SetSendProtocalType(int mSendProtocalType)
        {
            // Only the low byte is kept, so 300 stores 44.
            SendProtocalType[0] = (byte)mSendProtocalType;
        }

        public int GetComProtocalType()
        {
            return ComProtocalType[0];
        }
        public void SetComProtocalType(int mComProtocalType)
        {
            ComProtocalType[0] = (byte)mComProtocalType;
        }

        public void InitParamTbl()
        {
            ComPortTbl.InitParamTbl();

            SendProtocalType = new byte[1];
            ComProtocalType = new byte[1];

            SlaveStationNum_MasterMaskTbl = new byte[256];
            MasterStationNum_IPTbl = new byte[1276];
            SlaveMaskTbl = new byte[256];
        }

        public void ParamBufToParamTbl(byte[] mParamBuf)
        {
            int k;
            int iAdjust = 0;

            // Offsets: serial settings at 340-345, protocol bytes at 360-361, the master mask at
            // 512-767 and the station/IP table at 768-2043. The buffer therefore needs at least
            // 2044 bytes, and an iAdjust of 0 leaves the offsets unshifted. SlaveMaskTbl is not
            // part of this layout.
            ComPortTbl.Parity[0] = mParamBuf[340 - iAdjust];
            ComPortTbl.BaudRate[0] = mParamBuf[340 - iAdjust + 1];
            ComPortTbl.StopBits[0] = mParamBuf[342 - iAdjust];
            ComPortTbl.DataBits[0] = mParamBuf[342 - iAdjust + 1];
            ComPortTbl.SendTimeDelay[0] = mParamBuf[344 - iAdjust];
            ComPortTbl.SendTimeDelay[1] = mParamBuf[344 - iAdjust + 1];

            ComProtocalType[0] = mParamBuf[360 - iAdjust];
            SendProtocalType[0] = mParamBuf[360 - iAdjust + 1];

            for (k = 0; k < 1276; k++)
            {
                MasterStationNum_IPTbl[k] = mParamBuf[768 - iAdjust + k];
            }
            for (k = 0; k < 256; k++)
            {
                SlaveStationNum_MasterMaskTbl[k] = mParamBuf[512 - iAdjust + k];
            }
        }

        public void ParamTblToParamBuf(ref byte[] mParamBuf)
        {
            int k;
            int iAdjust = 0;

            // Mirrors ParamBufToParamTbl with the same offsets. Bytes of mParamBuf outside these
            // ranges are left as they were.
            mParamBuf[340 - iAdjust] = ComPortTbl.Parity[0];
            mParamBuf[340 - iAdjust + 1] = ComPortTbl.BaudRate[0];
            mParamBuf[342 - iAdjust] = ComPortTbl.StopBits[0];
            mParamBuf[342 - iAdjust + 1] = ComPortTbl.DataBits[0];
            mParamBuf[344 - iAdjust] = ComPortTbl.SendTimeDelay[0];
            mParamBuf[344 - iAdjust + 1] = ComPortTbl.SendTimeDelay[1];

            mParamBuf[360 - iAdjust] = ComProtocalType[0];
            mParamBuf[360 - iAdjust + 1] = SendProtocalType[0];

            for (k = 0; k < 1276; k++)
            {
                mParamBuf[768 - iAdjust + k] = MasterStationNum_IPTbl[k];
            }
            for (k = 0; k < 256; k++)
            {
                mParamBuf[512 - iAdjust + k] = SlaveStationNum_MasterMaskTbl[k];
            }
        }
    }
}
