using System;
using System.Collections.Generic;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC.SequenceBlock
{
    //实际序列化保存的类
    [Serializable]
    public struct SerailableSequenceBlockLst
    {
        public const int CurVersion = 1;//版本号

        public int Version;

        public List<SequenceBlock> SBlocks;

        /// <summary>
        /// Saves the PLC's blocks into SequenceBlockList.XMD under the project's zip folder.
        /// </summary>
        public ErrCodeEnum WriteToFile(PLC mPLC, bool IsBinXML)
        {
            this.Version = CurVersion;
            this.SBlocks = mPLC.SequenceBlocks.SBlocks;
            if (Utility.WriteObjectToXMLFile(this, GetFileName(mPLC), IsBinXML))
                return ErrCodeEnum.OK;
            else
                return ErrCodeEnum.SaveSequenceBlcok;
        }

        /// <summary>
        /// A missing file reads as no blocks. An unreadable file returns OpenSequenceBlcok and
        /// leaves the PLC's list as it was.
        /// </summary>
        public ErrCodeEnum ReadFromFile(PLC mPLC, bool IsBinXML)
        {
            string filename = GetFileName(mPLC);
            if (!System.IO.File.Exists(filename))
            {
                mPLC.SequenceBlocks = new SequenceBlockLst(mPLC);
                return ErrCodeEnum.OK;
            }

            object obj = this;
            if (!Utility.ReadObjectFromXMLFile(ref obj, filename, IsBinXML))
                return ErrCodeEnum.OpenSequenceBlcok;

            SerailableSequenceBlockLst SaveStruct = (SerailableSequenceBlockLst)obj;
            foreach (SequenceBlock blk in SaveStruct.SBlocks)
            {
                // The PLC is not saved with the blocks.
                blk.SetPLC(mPLC);
            }
            mPLC.SequenceBlocks = new SequenceBlockLst(mPLC);
            mPLC.SequenceBlocks.SBlocks = SaveStruct.SBlocks;
            Utility.AddMsg(Utility.DecideVersion(SaveStruct.Version, CurVersion));
            return ErrCodeEnum.OK;
        }

        private static string GetFileName(PLC mPLC)
        {
            return Utility.Path_SaveZipFolder + mPLC.Info.Name + "\\" + "SequenceBlockList.XMD";
        }
    }
}
