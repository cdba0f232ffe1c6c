using System;
using System.Collections.Generic;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms.Config.Module.MAModule
{
    /// <summary>
    /// 虚拟轴与模拟量模块的配置，随PLC数据保存。
    /// 每个模块与扩展模块相同：Info 40字节(模块说明自第7字节起)，ConfigInfo 8字节。
    /// PLC中：MAModuleInfoCount为模块数，其后MAModuleInfo起每模块20个寄存器的Info；
    /// MAModuleChannelInfo起每模块4个寄存器的ConfigInfo。
    /// </summary>
    [Serializable]
    public class MAModuleList
    {
        private const int InfoRegCount = 20;
        private const int ConfigRegCount = 4;

        public List<PLCModuleStruct> Modules = new List<PLCModuleStruct>();

        public bool IsConfiged()
        {
            return Modules.Count > 0;
        }

        /// <summary>
        /// InfoConfigData为自MAModuleInfoCount起写入的数据(模块数一个字，低字节在前，再接各模块Info)，
        /// ChannelConfigData为自MAModuleChannelInfo起写入的各模块ConfigInfo
        /// </summary>
        public void GetConfigDataFromModules(out byte[] InfoConfigData, out byte[] ChannelConfigData)
        {
            InfoConfigData = new byte[2 + Modules.Count * InfoRegCount * 2];
            ChannelConfigData = new byte[Modules.Count * ConfigRegCount * 2];
            InfoConfigData[0] = (byte)Modules.Count;
            InfoConfigData[1] = (byte)(Modules.Count >> 8);
            for (int i = 0; i < Modules.Count; i++)
            {
                Array.Copy(Modules[i].Info, 0, InfoConfigData, 2 + i * InfoRegCount * 2, Math.Min(Modules[i].Info.Length, InfoRegCount * 2));
                Array.Copy(Modules[i].ConfigInfo, 0, ChannelConfigData, i * ConfigRegCount * 2, Math.Min(Modules[i].ConfigInfo.Length, ConfigRegCount * 2));
            }
        }

        public ErrCodeEnum WriteToPLC(PLC mPLC)
        {
            byte[] info, channel;
            GetConfigDataFromModules(out info, out channel);
            ErrCodeEnum err = mPLC.Comms.WritePLCReg((int)SpecRegAddrEnum.MAModuleInfoCount, info.Length / 2, info);
            if (err == ErrCodeEnum.OK && channel.Length > 0)
            {
                err = mPLC.Comms.WritePLCReg((int)SpecRegAddrEnum.MAModuleChannelInfo, channel.Length / 2, channel);
            }
            return err;
        }

        /// <summary>读出PLC中的模块配置，读取失败时原配置不变</summary>
        public ErrCodeEnum ReadFromPLC(PLC mPLC)
        {
            short count;
            ErrCodeEnum err = mPLC.Comms.ReadPLCReg((int)SpecRegAddrEnum.MAModuleInfoCount, out count);
            List<PLCModuleStruct> list = new List<PLCModuleStruct>();
            for (int i = 0; err == ErrCodeEnum.OK && i < count; i++)
            {
                PLCModuleStruct m = new PLCModuleStruct();
                m.InitStruct();
                err = mPLC.Comms.ReadPLCReg((int)SpecRegAddrEnum.MAModuleInfo + i * InfoRegCount, InfoRegCount, out m.Info);
                if (err == ErrCodeEnum.OK)
                {
                    err = mPLC.Comms.ReadPLCReg((int)SpecRegAddrEnum.MAModuleChannelInfo + i * ConfigRegCount, ConfigRegCount, out m.ConfigInfo);
                }
                list.Add(m);
            }
            if (err == ErrCodeEnum.OK)
            {
                Modules = list;
            }
            return err;
        }
    }
}
