/*
 * Adapts behavior to the PLC host type read from the setup configuration. That type decides how
 * lengths are encoded, how a project file's leading bytes are rewritten on save and checked on
 * open, and which firmware PLC type a connected PLC must report.
 */
using System.Text;
using System.IO;
using PeltaRo.XCPApp.Common;
using System.Windows.Forms;
using PeltaRo.XCPApp.WinForms;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// PLC 主机的差异
    /// </summary>
    public class PLCOem
    {
        public enum PLCTypeEnum
        {
            XC_Default = 0,
            XC = 1,
            JD = 2
        }

        #region PLC主机。XC JD...       

        /// <summary>
        /// PLC主机类型，从setup配置读取，读取失败时为XC
        /// </summary>
        public static PLCTypeEnum PLCType
        {
            get
            {
                int res;
                // The setting is read on every access, not cached. Any integer parses to an enum
                // value, defined or not, and anything unparsable falls back to XC.
                if (int.TryParse(AppOem.GetString("setup",
                   "PLCType"), out res))
                {
                    return (PLCTypeEnum)res;
                }

                return PLCTypeEnum.XC;
            }
        }

        /// <summary>
        /// 计算内部长度
        /// JD机型时结果为len按位取反
        /// 其他机型与内部相同，则结果为len
        /// </summary>
        /// <param name="len"></param>
        /// <returns></returns>
        public static int GetInternalLen(int len)
        {
            // JD uses the bitwise complement, so 5 becomes -6; applying it twice gives back the
            // original length.
            return PLCType == PLCTypeEnum.JD ? ~len : len;
        }

        #endregion

        #region 修改了数据和代码
        /// <summary>
        /// 保存时，做具体调整。
        /// 只支持工程压缩保存时，
        /// 未解压前，为PK
        /// 解压后，如果未在设备上打开，为JD
        /// 解压后，如果在设备上打开，为XCP
        /// </summary>
        /// <param name="path"></param>
        public static void Save(string path)
        {
            if (PLCType == PLCTypeEnum.JD)
            {
                byte[] f = File.ReadAllBytes(path);
                // The first two bytes are overwritten in place with JD. Files shorter than two
                // bytes are left alone.
                if (f.Length > 1)
                {
                    f[0] = (byte)'J';
                    f[1] = (byte)'D';

                    File.WriteAllBytes(path, f);
                }
            }
        }
        /// <summary>
        /// 打开文件时，根据机型转换为PK格式的流
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Stream Open(string path)
        {

            byte[] f = File.ReadAllBytes(path);
            if (PLCType == PLCTypeEnum.JD)
            {
                if (f[0] != (byte)'J' || f[1] != (byte)'D')
                {
                    return null;
                }

                // The JD header is turned back into PK in memory only, so the file on disk keeps
                // JD.
                f[0] = (byte)'P';
                f[1] = (byte)'K';
            }
            else
            {
                if (f[0] != (byte)'P' || f[1] != (byte)'K')
                {
                    // Other types accept a PK header, or XCP in bytes 1 to 3. Anything else
                    // returns null.
                    if (f[1] != (byte)'X' || f[2] != (byte)'C' || f[3] != (byte)'P')
                    {
                        return null; 
                    }
                }
            }
            return new MemoryStream(f, false);
        }

        /// <summary>
        /// 检查是否通过验证
        /// </summary>
        /// <param name="plc"></param>
        /// <returns></returns>
        public static ErrCodeEnum CheckValid(PLC plc)
        {
            if (PLCType == PLCTypeEnum.XC_Default || PLCType == PLCTypeEnum.XC)
            {
                // XC and XC_Default accept firmware types 0 and 1. Other types require the
                // firmware to report the enum's own number, such as 2 for JD.
                if (plc.VerInfo.FWInfo.CurPLCType == 0 || plc.VerInfo.FWInfo.CurPLCType == 1)
                {
                    return ErrCodeEnum.OK;
                }

                return ErrCodeEnum.Model_Serial;
            }
            else
            {
                if ((short)PLCType == plc.VerInfo.FWInfo.CurPLCType)
                {
                    return ErrCodeEnum.OK;
                }
                return ErrCodeEnum.Model_Serial;
            }
        }
        #endregion

    }
}
