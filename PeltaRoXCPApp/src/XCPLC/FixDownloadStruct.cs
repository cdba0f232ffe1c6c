/*
 * Packs everything a later download needs into one serializable struct and writes it out as XML or
 * binary XML. WriteToFile first asks the PLC's comms object to create the download files and stops
 * if that fails. On success it stamps the version, copies the selected PLC info and reads the
 * generated files from fixed Utility paths. It then takes the PLC's data arrays and module
 * settings, the MA config bytes and the trimmed extended instance list, and serializes the struct
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC
{
    [Serializable]
    public struct FixDownloadStruct
    {
        public const int CurVersion = 3;//今后任何对本结构体成员的变更，都需要更新此常量值

        /// <summary>
        /// WriteToFile sets this to CurVersion just before serializing.
        /// </summary>
        public int Version;//记录创建本结构体文件时的程序版本

        //1.PLC信息
        public PLCSelStruct CurInfo;

        //2.各文件数据
        public byte[] ProjectHeadBuf;
        public byte[] ConfigFileBuf;
        /// <summary>
        /// Never read from disk; WriteToFile always stores an empty array here.
        /// </summary>
        public byte[] InternalCodeBuf;
        public byte[] ExeCodeBuf;
        public byte[] FuncbBuf;
        public byte[] InterruptFileBuf;
        public byte[] TGFileBuf;
        public byte[] SBlockBuf;

        //3.其它数据
        //PLC数据
        public List<InitRegValStruct> InitRegData;
        public Int16[] PLCSerial1;
        public Int16[] PLCSerial2;
        public Int16[] PLCSerial3;
        public Int16[] CANBuf;
        public Int16[] CANNodeBuf;
        public BDConfigEnum BDConfig;
        public PLCModuleStruct BDData;
        public BDConfigEnum BDConfig2;
        public PLCModuleStruct BDData2;
        public Int16[] HoldMem;
        public Int16[] DetailHoldMem;
        public PLCModuleStruct[] ModuleData;
        public UInt16 IOFilterTime;
        public Int16[] IO_I_Map;
        public Int16[] IO_O_Map;
        public Int16[] IO_I_Prop;
        public byte[] MAInfoConfigData;
        public byte[] MAChannelConfigData;

        //扩展实例数据表
        public List<RegCommConfigData> InstDataZoneList;

        /// <summary>
        /// Returns the CreateDownloadFiles error unchanged, or SaveOnlyDownload when serialization
        /// reports failure. A missing file at any Utility path makes File.ReadAllBytes throw
        /// instead of returning a code.
        /// </summary>
        public ErrCodeEnum WriteToFile(PLC mPLC, string SavePath, bool IsBinXML)
        {
            ErrCodeEnum err;
            bool isAllFuncBCPLCode;
            int funcBPLCodeCount;
            // Generation must succeed before anything else runs; on failure no field is assigned,
            // so the struct keeps its earlier values.
            err = mPLC.Comms.CreateDownloadFiles(true, mPLC.Info.SaveMode, out isAllFuncBCPLCode, out funcBPLCodeCount);
            if (err != ErrCodeEnum.OK) return err;

            Version = CurVersion;
            CurInfo = mPLC.VerInfo.SelInfo;

            ProjectHeadBuf = System.IO.File.ReadAllBytes(Utility.Path_PrjHead);
            ConfigFileBuf = System.IO.File.ReadAllBytes(Utility.Path_ConfigTbl);
            InternalCodeBuf = new byte[0];
            ExeCodeBuf = System.IO.File.ReadAllBytes(Utility.Path_ExeCode);
            FuncbBuf = System.IO.File.ReadAllBytes(Utility.Path_Funcb);
            InterruptFileBuf = System.IO.File.ReadAllBytes(Utility.Path_InterruptFile);
            TGFileBuf = System.IO.File.ReadAllBytes(Utility.Path_TGFile);
            SBlockBuf = System.IO.File.ReadAllBytes(Utility.Path_SBlocksFile);

            // These fields get references to the PLC's live arrays and lists, not copies.
            InitRegData = mPLC.Data.InitRegData;
            PLCSerial1 = mPLC.Data.PLCSerial1;
            PLCSerial2 = mPLC.Data.PLCSerial2;
            PLCSerial3 = mPLC.Data.PLCSerial3;
            CANBuf = mPLC.Data.CANBuf;
            CANNodeBuf = mPLC.Data.CANNodeBuf;
            BDConfig = mPLC.Data.BDConfig;
            BDData = mPLC.Data.BDData;
            BDConfig2 = mPLC.Data.BDConfig2;
            BDData2 = mPLC.Data.BDData2;
            HoldMem = mPLC.Data.HoldMem;
            DetailHoldMem = mPLC.Data.DetailHoldMem;
            ModuleData = mPLC.Data.ModuleData;
            IOFilterTime = mPLC.Data.IOFilterTime;
            IO_I_Map = mPLC.Data.IO_I_Map;
            IO_O_Map = mPLC.Data.IO_O_Map;
            IO_I_Prop = mPLC.Data.IO_I_Prop;
            // Both MA buffers are filled through out parameters in one call.
            mPLC.Data.MAList.GetConfigDataFromModules(out MAInfoConfigData, out MAChannelConfigData);

            // Trimming runs before the list is fetched, so the saved list reflects the trimmed
            // extended data; the trim also changes the PLC's own data.
            mPLC.XCLad.DataExtend.TrimExtendData();
            InstDataZoneList = mPLC.XCLad.DataExtend.GetRegCommConfigDataList();

            // Passing this boxes a copy of the struct as it stands after all the assignments
            // above.
            if (Utility.WriteObjectToXMLFile(this, SavePath, IsBinXML))
                return ErrCodeEnum.OK;

            return ErrCodeEnum.SaveOnlyDownload;
        }
    }

}
