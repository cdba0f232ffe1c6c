/*
 * Serializable copy of a function block, written to and read from a .FCB file in the project's
 * function-block folder through Utility's XML or binary helpers. Info's secret and encrypt flags
 * decide what is stored: object code only, encrypted source in ObjCode, or plain source. Reading
 * restores Info but keeps the block's current FuncID, and turns line breaks into CRLF.
 */
using System;
using System.Xml.Serialization;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC.FuncB
{
    [Serializable]
    public struct SeriableFuncBlock
    {
        private const int XC_MAX_FCBVersion = 5;
        public const int CurVersion = 3;
        public int Version;
        public FuncBlockDesStruct Info;
        public string SourceCode;
        public byte[] ObjCode;

        public ErrCodeEnum WriteToFile(FuncBlock mFuncBlock, bool IsBinXML)
        {
            return WriteToFile(mFuncBlock, Utility.Path_SavePrjFuncBlocks + mFuncBlock.Info.FuncBlockName + ".FCB", IsBinXML);
        }

        public ErrCodeEnum WriteToFile(FuncBlock mFuncBlock, string SavePath, bool IsBinXML)
        {
            // Every save is stamped with CurVersion.
            Version = CurVersion;
            Info = mFuncBlock.Info;
            if (!Info.IsSerect)
            {
                if (Info.IsEncrypt)
                {
                    SourceCode = "";
                    ObjCode = Utility.Encrypt(mFuncBlock.SourceCode);
                }
                else
                {
                    SourceCode = mFuncBlock.SourceCode;
                    ObjCode = null;
                }
            }
            else
            {
                SourceCode = "";
                // With no object code on the block, ObjCode keeps whatever this struct already
                // held.
                if (mFuncBlock.ObjCode != null)
                {
                    ObjCode = mFuncBlock.ObjCode;
                }
            }
            if (Utility.WriteObjectToXMLFile(this, SavePath, IsBinXML))
            {
                return ErrCodeEnum.OK;
            }
            else return ErrCodeEnum.SavePLCInfo;
        }

        public ErrCodeEnum ReadFromFile(FuncBlock mFuncBlock, bool IsBinXML)
        {
            // The block's name must already be set, since it picks the file.
            string FilePath = Utility.Path_SavePrjFuncBlocks + mFuncBlock.Info.FuncBlockName;
            bool fileok;
            SeriableFuncBlock ThisInfo;

            // The reader fills a boxed copy of this struct, and the result is taken from mObject
            // rather than from this.
            object mObject = this;
            fileok = Utility.ReadObjectFromXMLFile(ref mObject, FilePath + ".FCB", IsBinXML);
            if (fileok)
            {
                ThisInfo = (SeriableFuncBlock)mObject;
                // A file newer than XC_MAX_FCBVersion is refused only when it carries object code.
                if (ThisInfo.Version > XC_MAX_FCBVersion && ThisInfo.ObjCode != null)
                {
                    Utility.ShowErrMsg(MultiLanguage.LangApp.FCBCompatible);
                    return ErrCodeEnum.OpenPLCInfo;
                }

                // The file's Info replaces the block's, except for FuncID, which the block keeps.
                UInt16 ThisFuncID = mFuncBlock.Info.FuncID;
                mFuncBlock.Info = ThisInfo.Info;
                mFuncBlock.Info.SetFuncIDJustForOpen(ThisFuncID);
                if (mFuncBlock.Info.Comment != null)
                {
                    // LF becomes CRLF, then the CR doubled by an existing CRLF is collapsed:
                    // a\r\nb becomes a\r\r\nb and then a\r\nb again.
                    mFuncBlock.Info.Comment = mFuncBlock.Info.Comment.Replace("\n", "\r\n");
                    mFuncBlock.Info.Comment = mFuncBlock.Info.Comment.Replace("\r\r\n", "\r\n");
                }
                if (!mFuncBlock.Info.IsSerect)
                {
                    if (mFuncBlock.Info.IsEncrypt)
                    {
                        mFuncBlock.SourceCode = Utility.Decrypt(ThisInfo.ObjCode);
                        mFuncBlock.ObjCode = null;
                    }
                    else
                    {
                        ThisInfo.SourceCode = ThisInfo.SourceCode.Replace("\n", "\r\n");
                        ThisInfo.SourceCode = ThisInfo.SourceCode.Replace("\r\r\n", "\r\n");
                        mFuncBlock.SourceCode = ThisInfo.SourceCode;
                        mFuncBlock.ObjCode = ThisInfo.ObjCode;
                    }
                }
                else
                {
                    // Secret blocks load object code only; the block's SourceCode is left
                    // unchanged.
                    ThisInfo.SourceCode = "";
                    mFuncBlock.ObjCode = ThisInfo.ObjCode;
                }
            }
            else return ErrCodeEnum.OpenPLCInfo;
            // Reports how the file's version compares with CurVersion.
            Utility.AddMsg(Utility.DecideVersion(ThisInfo.Version, CurVersion));
            return ErrCodeEnum.OK;
        }


    }
}
