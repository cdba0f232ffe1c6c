/*
 * Saves and loads the project's set of function blocks. Each block is written as its own file
 * through SeriableFuncBlock. An index file "XCP.FCBLst" in Path_SavePrjFuncBlocks stores the
 * format version and the block names in list order. Loading reads that index and then reads each
 * named block again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC.FuncB;

namespace PeltaRo.XCPApp.XCPLC.FuncB
{
    [Serializable]
    public struct SeriableFuncBlockLst
    {
        /// <summary>
        /// Written into Version on save and compared against the stored Version on load.
        /// </summary>
        public const int CurVersion = 1;

        public int Version;
        public List<string> FuncBlockNameArr;

        /// <summary>
        /// If the folder exists, it is deleted with all its contents and recreated first. Any block
        /// file not in mFuncBlocks, including one copied in by an import, is therefore lost. With a
        /// null list only the empty index is written. The result is SavePLCInfo if the index write
        /// fails; the return values of the per-block writes are not checked.
        /// </summary>
        public ErrCodeEnum WriteToFile(FuncBlockArrayList mFuncBlocks,SaveModeEnum SaveMode, bool IsBinXML)
        {

            Version = CurVersion;
            FuncBlockNameArr = new List<string>();
            #region 删除原来的PLC文件所有内容
            SeriableFuncBlock sFuncBlock = new SeriableFuncBlock();
            if (Directory.Exists(Utility.Path_SavePrjFuncBlocks))
            {
                Directory.Delete(Utility.Path_SavePrjFuncBlocks, true);
                Directory.CreateDirectory(Utility.Path_SavePrjFuncBlocks);
            }
            #endregion
            if (mFuncBlocks != null)
            {
                for(int i=0;i<mFuncBlocks.Count;i++)
                {
                    bool Isencrypt = mFuncBlocks[i].Info.IsEncrypt;
                    // In OnlyDownload mode, a block not marked IsSerect is written with IsEncrypt
                    // forced on, and the flag is restored at the bottom of the loop. Its in-memory
                    // state is unchanged after the save.
                    if (SaveMode == SaveModeEnum.OnlyDownload && !mFuncBlocks[i].Info.IsSerect)
                    {
                        mFuncBlocks[i].Info.IsEncrypt = true;
                    }

                    sFuncBlock.WriteToFile(mFuncBlocks[i], IsBinXML);
                    FuncBlockNameArr.Add(mFuncBlocks[i].Info.FuncBlockName);

                    mFuncBlocks[i].Info.IsEncrypt = Isencrypt;
                }
            }
            if (Utility.WriteObjectToXMLFile(this, Utility.Path_SavePrjFuncBlocks + "XCP.FCBLst", IsBinXML))
            {
                return ErrCodeEnum.OK;
            }
            else
            {
                return ErrCodeEnum.SavePLCInfo;
            }


        }
        /// <summary>
        /// Blocks are read in the stored name order, but FuncBlockArrayList.Add re-sorts them by
        /// name. A block whose read is not OK is skipped without an error. A missing index returns
        /// OpenPLCInfo with an empty list.
        /// </summary>
        public ErrCodeEnum ReadFromFile(out FuncBlockArrayList mFuncBlockLst, bool IsBinXML)
        {
            mFuncBlockLst = new FuncBlockArrayList();
            bool fileExist;
            SeriableFuncBlock sFuncBlock=new SeriableFuncBlock ();
            SeriableFuncBlockLst seriableFuncBlockLst;
            // Boxes this struct so ReadObjectFromXMLFile can replace it through the ref parameter.
            object obj = this;
            fileExist = Utility.ReadObjectFromXMLFile( ref obj, Utility.Path_SavePrjFuncBlocks + "XCP.FCBLst", IsBinXML);
            if (fileExist)
            {
                seriableFuncBlockLst = (SeriableFuncBlockLst)obj;
                for (int i = 0; i < seriableFuncBlockLst.FuncBlockNameArr.Count; i++)
                {
                    FuncBlock hFuncBlock = new FuncBlock();
                    hFuncBlock.Info.FuncBlockName = seriableFuncBlockLst.FuncBlockNameArr[i].ToString();
                    if (sFuncBlock.ReadFromFile(hFuncBlock, IsBinXML) == ErrCodeEnum.OK)
                    {
                        mFuncBlockLst.Add(hFuncBlock);
                    }
                }
            }
            else
            {
                return ErrCodeEnum.OpenPLCInfo;
            }


            // The version message is added only after a successful read.
            Utility.AddMsg(Utility.DecideVersion(seriableFuncBlockLst.Version, CurVersion));

            return ErrCodeEnum.OK;
        }
    }

    
}
