/*
 * Holds an extension module's status words, info bytes and config bytes as read from the PLC.
 * InitStruct must run before the other members, because the arrays start null. Copy makes an
 * independent snapshot for comparing old and new data. The getters read fixed positions in Info,
 * GetModuleInfo decodes its text part, and the OEM methods map that text to a display comment when
 * a matching module type is known.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PeltaRo.XCPApp.Communication;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms.Config.Module.BDModule;
using PeltaRo.XCPApp.WinForms.Config.Module.ExModule;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// 表示扩展模块的类型,扩展模块的状态与相关信息
    /// 1.状态
    /// 2.输入输出的bit数，
    /// 3.输入输出的bit数转为字节数，
    /// 4.扩展模块描述信息
    /// 5.该扩展模块的固件版本
    /// </summary>
    /// 定义在PLC中  SFD_8000_10
    [Serializable]
    public struct PLCModuleStruct
    {
        public short[] Status;
        /// <summary>
        /// Info layout used here: bytes 0 and 1 hold the input and output point counts, 2 and 3 the
        /// same counts in bytes, 4 the register count of the address, 5 and 6 the firmware main and
        /// sub version, and byte 7 onward ASCII module text.
        /// </summary>
        public byte[] Info;
        public byte[] ConfigInfo;

        /// <summary>
        /// 拷贝.用于保存旧数据
        /// </summary>
        /// <returns></returns>
        public PLCModuleStruct Copy()
        {
            PLCModuleStruct m;
            // All three arrays must be non-null. New arrays are allocated so later changes to the
            // live data don't alter the copy.
            m.Status = new short[this.Status.Length];
            m.Info = new byte[this.Info.Length];
            m.ConfigInfo = new byte[this.ConfigInfo.Length];
            this.Status.CopyTo(m.Status, 0);  // SFD_8000_10[0,1,2,3,4,5,6,7]
            this.Info.CopyTo(m.Info, 0);     // SFD_8000_40[0~39位]
            this.ConfigInfo.CopyTo(m.ConfigInfo, 0); // SFD_89C0_8[0,1,2,3,4,5,6,7]
            return m;
        }
        /// <summary>
        /// 初始化，与C#语言有关的需手动设置
        /// </summary>
        public void InitStruct()
        {
            Status = new short[8];
            Info = new byte[40];
            ConfigInfo = new byte[8];
        }
        /// <summary>
        /// 模块是否存在
        /// </summary>
        public bool IsExist
        {
            get
            {
                // Bit 0 of the first status word marks the module as present; other bits of
                // Status[0] are ignored here.
                if ((Status[0] & 1) == 1)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 获取模块的输入点数量
        /// </summary>
        /// <returns></returns>
        public int GetInBitNum()
        {
            return Info[0];
        }
        /// <summary>
        /// 获取模块的输出点数量
        /// </summary>
        /// <returns></returns>
        public int GetOutBitNum()
        {
            return Info[1];
        }

        /// <summary>
        /// 获取模块的输入点数量 .数据为字节
        /// </summary>
        /// <returns></returns>
        public int GetInByteNum()
        {
            return Info[2];
        }
        /// <summary>
        /// 获取模块的输出点数量 .数据为字节
        /// </summary>
        /// <returns></returns>
        public int GetOutByteNum()
        {
            return Info[3];
        }
        /// <summary>
        ///根据输入输出总字节数确定地址占用的寄存器数( low(总输入输出点数目/16)＋1)
        /// </summary>
        /// <returns></returns>
        public int GetAddrLen()
        {
            return Info[4];
        }
        /// <summary>
        /// 获取该模块固件版本，模块固件主版本号 
        /// </summary>
        /// <returns></returns>
        public int GetMainVersion()
        {
            return Info[5];
        }
        /// <summary>
        /// 获取该模块固件版本，模块固件子版本号 
        /// </summary>
        /// <returns></returns>
        public int GetSubVersion()
        {
            return Info[6];
        }
        /// <summary>
        /// 获取模块信息字符串（Info第7字节起，去掉结尾的\0及空格）
        /// </summary>
        /// <returns></returns>
        public string GetModuleInfo()
        {
            if (Info != null)
            {
                string info = Encoding.ASCII.GetString(Info, 7, Info.Length - 7);
                // Trailing NUL padding is trimmed and every space removed, so "AB 12" followed by
                // NUL bytes yields "AB12".
                return info.TrimEnd(new char[] { '\0' }).Replace(" ", "");
            }
            return "";
        }
        /// <summary>
        /// 注意不修改Info.因为修改Info可用于监控，而显示则只显示注释.标记8000-40
        /// BD
        /// </summary>
        /// <returns></returns>
        public string GetBDModuleOEMInfo()
        {
            BaseBDModuleForm.BDModuleTypeStruct m;
            string info = GetModuleInfo();
            // If the text matches a known BD module type, that type's user-facing comment is
            // returned; otherwise the raw text is. Info itself is never modified.
            if (BaseBDModuleForm.GetBDModuleType(info, out m))
            {
                return m.UserSeeComment;
            }
            return info;
        }
        public string GetExModuleOEMInfo()
        {
            BaseExModuleForm.ExModuleTypeStruct m;
            string info = GetModuleInfo();
            if (BaseExModuleForm.GetExModuleType(info, out m))
            {
                return m.UserSeeComment;
            }
            return info;
        }
        /// <summary>
        /// 初始化模块信息
        /// </summary>
        /// <param name="mPLC"></param>
        /// <param name="Addr"></param>
        /// <returns></returns>
        /// 
        public bool InitModuleInfo(PLC mPLC, SpecRegAddrEnum Addr)
        {
            // Reads 20 registers starting at Addr into Info, replacing the array. The result is
            // true only for an OK read.
            if (mPLC.Comms.ReadPLCReg((int)Addr, 20, out Info) == ErrCodeEnum.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置信息字符串
        /// </summary>
        /// <param name="str"></param>
        public void SetInfoStr(string str)
        {
            // The string is encoded with the system default encoding and copied in from byte 7. It
            // must fit in Info.Length - 7 bytes or CopyTo throws, and bytes after it are not
            // cleared.
            byte[] buffer = Encoding.Default.GetBytes(str);
            if (Info == null)
            {
                Info = new byte[40];
            }
            buffer.CopyTo(Info, 7);
        }
    }
}
