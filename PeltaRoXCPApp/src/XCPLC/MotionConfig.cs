/*
 * Keeps a list of register-address strings with integer values and moves them between this object
 * and a PLC. A ParseRegAddr parses each MotionData into a base register, an offset, a register
 * count and an optional bit field, then does one read or write through mPLC.Comms. ReadFromPLC and
 * WriteToPLC walk the list in order and stop at the first error. Copy rebuilds one config's list
 * from another's.
 */
using System;
using System.Collections.Generic;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// 工程对应的Mcgs配置文件
    /// </summary>
    [Serializable]
    public class MotionConfig
    {
        /// <summary>
        /// 寄存器地址字符串，下划线后依次为占用寄存器数、位偏移、位数，Val为值
        /// </summary>
        public List<MotionData> Datas;
        public MotionConfig()
        {
            // Datas starts empty rather than null, so Copy and the read/write loops can iterate it
            // at once.
            Datas = new List<MotionData>();
        }
        public static void Copy(MotionConfig src, MotionConfig dest)
        {
            
            // dest's list is cleared and refilled with new MotionData objects, so later reads into
            // dest leave src's entries unchanged.
            dest.Datas.Clear();
            foreach (MotionData d in src.Datas)
            {
                dest.Datas.Add(new MotionData
                    (d.RegAddr,d.Val)    
                );
            }
        }
        /// <summary>
        /// 从PLC中获取MCGS（或HMI等）预配置
        /// MCGS
        /// HMI
        /// GBOX
        /// GPRS
        /// </summary>
        /// <returns></returns>
        public ErrCodeEnum ReadFromPLC(PLC mPLC)
        {
            ErrCodeEnum ret = ErrCodeEnum.OK;

            ParseRegAddr p;
            // Entries before a failing one keep the values already read. An empty list returns OK.
            foreach (MotionData d in Datas)
            {
                p = new ParseRegAddr(d);
                ret = p.Read(mPLC);
                if (ret != ErrCodeEnum.OK)
                {
                    return ret;
                }
            }
            return ret;
        }
        public ErrCodeEnum WriteToPLC(PLC mPLC)
        {
            ErrCodeEnum ret = ErrCodeEnum.OK;
            ParseRegAddr p;
            // Writes go out in list order. After an error, the rest of the list is not written.
            foreach (MotionData d in Datas)
            {
                p = new ParseRegAddr(d);
                ret = p.Write(mPLC);
                if (ret != ErrCodeEnum.OK)
                {
                    return ret;
                }
            }
            return ret;
        }
        #region 支持类

        [Serializable]
        public class MotionData
        {
            public string RegAddr;
            public int Val;
            public MotionData(string _RegAddr, int _Val)
            {
                RegAddr = _RegAddr;
                Val = _Val;
            }
            public MotionData()
            { 
                
            }
        }

        public struct ParseRegAddr
        {
            public InternalRegAddrEnum BaseRegAddr;
            public int OffsetReg;
            public int RegCount;
            public int BitOffset;
            public int BitCount;
            /// <summary>
            /// MotionData is a class, so Read stores its result in the same object that sits in
            /// Datas.
            /// </summary>
            private MotionData _data;
            public ParseRegAddr(MotionData data)
            {
                _data = data;
                // Worked case: "SD8012_2_4_3" splits into SD8012, 2, 4 and 3, giving OffsetReg 12,
                // RegCount 2, BitOffset 4 and BitCount 3. "SD8012" alone gives RegCount 1 and -1
                // for both bit fields.
                string[] arr = _data.RegAddr.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                for (int n = 0; n < arr.Length; n++)
                {
                    arr[n] = arr[n].Trim();
                }

                BaseRegAddr = InternalRegAddrEnum.SFD;

                // The first token's first two characters are skipped and 8000 is subtracted from
                // the number that follows. The result is the offset added to the SFD base when
                // reading or writing.
                OffsetReg = int.Parse(arr[0].Substring(2)) - 8000;
                if (arr.Length > 1)
                {
                    RegCount = int.Parse(arr[1]);
                }
                else
                {
                    RegCount = 1;
                }
                if (arr.Length > 2)
                {
                    BitOffset = int.Parse(arr[2]);
                }
                else
                {
                    BitOffset = -1;
                }
                if (arr.Length > 3)
                {
                    BitCount = int.Parse(arr[3]);
                }
                else
                {
                    BitCount = -1;
                }
            }
            public ErrCodeEnum Read(PLC mPLC)
            {

                ErrCodeEnum err = ErrCodeEnum.OK;
                // Only one- and two-register values are handled. One register uses the short
                // overload, sign-extended into Val; two use the int overload; any other count
                // throws.
                if (RegCount == 1)
                {
                    short val;
                    err = mPLC.Comms.ReadPLCReg((int)BaseRegAddr + OffsetReg, out val);
                    if (err == ErrCodeEnum.OK)
                    {
                        _data.Val = val;
                    }
                }
                else if (RegCount == 2)
                {
                    int val;
                    err = mPLC.Comms.ReadPLCReg((int)BaseRegAddr + OffsetReg, out val);
                    if (err == ErrCodeEnum.OK)
                    {
                        _data.Val = val;
                    }
                }
                else
                {
                    throw new Exception("尚未支持!");
                }
                // A BitOffset of -1 means no bit field. Otherwise Utility.GetBits replaces Val
                // with the BitCount bits starting at BitOffset.
                if (err == ErrCodeEnum.OK && BitOffset > -1)//如果在MCGS配置文件中配置需要解析
                {
                    _data.Val = Utility.GetBits(_data.Val, BitOffset, BitCount);
                }
                return err;
            }
            public ErrCodeEnum Write(PLC mPLC)
            {
                ErrCodeEnum err = ErrCodeEnum.OK;
                if (RegCount == 1)
                {
                    short val;
                    // With a bit field, the register is read first and only that field is replaced
                    // by Val, so its other bits are kept. A failed read returns before any write.
                    if (BitOffset > -1)//如果MCGS存在配置须设置  
                    {//拷贝
                        err = mPLC.Comms.ReadPLCReg((int)BaseRegAddr + OffsetReg, out val);
                        if (err != ErrCodeEnum.OK)
                        {
                            return err;
                        }
                        val = (short)Utility.SetBits(val, _data.Val, BitOffset, BitCount);
                    }
                    else
                    {
                        // The cast keeps only the low 16 bits of Val.
                        val = (short)_data.Val;
                    }
                    err = mPLC.Comms.WritePLCReg((int)BaseRegAddr + OffsetReg, val);
                }
                else if (RegCount == 2)
                {
                    int val;
                    if (BitOffset > -1)
                    {//拷贝
                        err = mPLC.Comms.ReadPLCReg((int)BaseRegAddr + OffsetReg, out val);
                        if (err != ErrCodeEnum.OK)
                        {
                            return err;
                        }
                        val = Utility.SetBits(val, _data.Val, BitOffset, BitCount);
                    }
                    else
                    {
                        val = _data.Val;
                    }
                    err = mPLC.Comms.WritePLCReg((int)BaseRegAddr + OffsetReg, val);
                }
                else
                {
                    throw new Exception("尚未支持!");
                }
                return err;
            }
        }
        #endregion


    }
}
