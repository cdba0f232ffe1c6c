/*
 * Holds the ordered list of virtual-axis and analog modules and moves it to and from the PLC's
 * special registers. Each MAModule pairs a type number with eight configuration bytes. WriteToPLC
 * writes the count, then the packed type block, then the channel block, stopping at the first
 * error; ReadFromPLC reads them back in the same order, capped at MaxCount. Copy makes an
 * independent deep copy.
 */
using System;
using System.Collections.Generic;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms.Config.Module.MAModule
{
    /// <summary>
    /// 虚拟轴与模拟量模块列表（保存在 PLC.Data.MAList 中）。
    /// PLC 中：模块数在 MAModuleInfoCount，每个模块的类型占 MAModuleInfo 起的一个寄存器，
    /// 通道配置每个模块 4 个寄存器（8字节），从 MAModuleChannelInfo 起。
    /// </summary>
    [Serializable]
    public class MAModuleList
    {
        /// <summary>
        /// 通道配置区与扩展模块配置区相同，共 7 个模块的位置
        /// </summary>
        public const int MaxCount = 7;

        [Serializable]
        public class MAModule
        {
            /// <summary>
            /// BaseMAModuleForm.ModuleTypeArr 中的序号
            /// </summary>
            public short Type;
            /// <summary>
            /// Eight bytes, the four registers each module takes in the channel area.
            /// </summary>
            public byte[] ConfigInfo = new byte[8];

            public MAModule Copy()
            {
                MAModule m = new MAModule();
                m.Type = Type;
                // Clone gives the copy its own byte array, so editing one module's configuration
                // leaves the other unchanged.
                m.ConfigInfo = (byte[])ConfigInfo.Clone();
                return m;
            }
        }

        public List<MAModule> Modules = new List<MAModule>();

        public MAModuleList Copy()
        {
            MAModuleList l = new MAModuleList();
            foreach (MAModule m in Modules)
            {
                l.Modules.Add(m.Copy());
            }
            return l;
        }

        public bool IsConfiged()
        {
            return Modules.Count > 0;
        }

        /// <summary>
        /// 类型数据每个模块2字节（类型号+1，0表示无模块），通道配置每个模块8字节
        /// </summary>
        public void GetConfigDataFromModules(out byte[] InfoConfigData, out byte[] ChannelConfigData)
        {
            // Example: modules of types 0 and 2 give type data {1, 0, 3, 0} and 16 channel bytes,
            // module 0 at offsets 0-7 and module 1 at 8-15.
            InfoConfigData = new byte[Modules.Count * 2];
            ChannelConfigData = new byte[Modules.Count * 8];
            for (int i = 0; i < Modules.Count; i++)
            {
                InfoConfigData[i * 2] = (byte)(Modules[i].Type + 1);
                Modules[i].ConfigInfo.CopyTo(ChannelConfigData, i * 8);
            }
        }

        public ErrCodeEnum WriteToPLC(PLC mPLC)
        {
            byte[] info;
            byte[] channel;
            GetConfigDataFromModules(out info, out channel);
            // With no modules only the count (0) is written.
            ErrCodeEnum err = mPLC.Comms.WritePLCReg((int)SpecRegAddrEnum.MAModuleInfoCount, (short)Modules.Count);
            if (err == ErrCodeEnum.OK && Modules.Count > 0)
            {
                // Register counts are byte lengths halved: one type register and four channel
                // registers per module.
                err = mPLC.Comms.WritePLCReg((int)SpecRegAddrEnum.MAModuleInfo, info.Length / 2, info);
                if (err == ErrCodeEnum.OK)
                {
                    err = mPLC.Comms.WritePLCReg((int)SpecRegAddrEnum.MAModuleChannelInfo, channel.Length / 2, channel);
                }
            }
            return err;
        }

        /// <summary>
        /// 读取成功才替换列表
        /// </summary>
        public ErrCodeEnum ReadFromPLC(PLC mPLC)
        {
            short count;
            byte[] info = new byte[0];
            byte[] channel = new byte[0];
            ErrCodeEnum err = mPLC.Comms.ReadPLCReg((int)SpecRegAddrEnum.MAModuleInfoCount, out count);
            // A count of zero or less skips both reads and leaves err OK, so the list below is
            // cleared to empty.
            if (err == ErrCodeEnum.OK && count > 0)
            {
                // A count above 7, for example 9, is read as 7 modules.
                count = (short)Math.Min((int)count, MaxCount);
                err = mPLC.Comms.ReadPLCReg((int)SpecRegAddrEnum.MAModuleInfo, count, out info);
                if (err == ErrCodeEnum.OK)
                {
                    err = mPLC.Comms.ReadPLCReg((int)SpecRegAddrEnum.MAModuleChannelInfo, count * 4, out channel);
                }
            }
            if (err != ErrCodeEnum.OK)
            {
                return err;
            }
            Modules.Clear();
            for (int i = 0; i < count; i++)
            {
                MAModule m = new MAModule();
                // Only the first byte of each type register is used; a stored 0 becomes type -1.
                m.Type = (short)(info[i * 2] - 1);
                Array.Copy(channel, i * 8, m.ConfigInfo, 0, 8);
                Modules.Add(m);
            }
            return err;
        }
    }
}
