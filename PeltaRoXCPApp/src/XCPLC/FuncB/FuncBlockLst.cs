/*
 * Manages the function blocks of one owner and copies new and imported blocks into the
 * project-wide list XCPProject.FuncBlocks. New blocks come from the edit dialog. Imported blocks
 * come either from the project list by name or from files on disk. A disk file is first copied
 * into the project function-block folder and then read through SeriableFuncBlock. Before a block
 * is added, IsFuncBlockConflict checks that no other entry has the same name. The list also closes
 * or hides the editor forms of its blocks.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.Communication;
using System.IO;

namespace PeltaRo.XCPApp.XCPLC.FuncB
{
    public class FuncBlockLst
    {
        /// <summary>
        /// This is a FuncBlockArrayList, so its Add skips a block already present and keeps the
        /// list in name order.
        /// </summary>
        public FuncBlockArrayList FuncBlocks;
        public FuncBlock ActiveFuncBlock;
        private static MultiLanguage.LangFuncBlockLstStruct Lang = XCPApp.Common. MultiLanguage. LangFuncBlockLst;

        public FuncBlockLst()
        {
            FuncBlocks = new FuncBlockArrayList();
        }

        #region 私有成员和功能
        /// <summary>
        /// Indices follow name order, so an index can point at a different block after any add.
        /// </summary>
        public FuncBlock this[int Index]
        {
            get
            {
                return FuncBlocks[Index];
            }

        }
        public int Count
        {
            get
            {
                return FuncBlocks.Count;
            }
        }

        /// <summary>
        /// Opens the editor in Add mode and, on OK, takes the block from the form's static
        /// RtnFuncBlock. It returns false when the user cancels, when no block is returned, or when
        /// that same object is already in the list. On success the block is added here, possibly to
        /// the project list, and then passed to DllFunc.C_FuncEdit.
        /// </summary>
        public bool AddNewFuncBlock(PLC mPLC)
        {
            string msg = "";

            EditFuncBlockInfoForm form = EditFuncBlockInfoForm.GetInstance(EditFuncBlockInfoForm.EditMode.Add, mPLC, null);
            if (form.ShowDialog() == DialogResult.OK)
            {
                FuncBlock FB = EditFuncBlockInfoForm.RtnFuncBlock;
                if (FB == null)
                {
                    return false;
                }
                if (FuncBlocks.IndexOf(FB) == -1)
                {
                    // A new block starts with empty source before it is stored.
                    FB.SourceCode = "";
                    FB.UpdateSourceCode("");
                    FuncBlocks.Add(FB);
                    
                    // When mPLC is null, the block goes only into this list. The IndexOf check
                    // prevents a second add to the project list.
                    if(mPLC!=null && XCPProject.FuncBlocks.FuncBlocks.IndexOf(FB)==-1)
                    {
                        XCPProject.FuncBlocks.FuncBlocks.Add(FB);
                    }
                    DllFunc.C_FuncEdit(mPLC);
                    return true;
                }
                else
                {
                    Utility.ShowErrMsg(msg, Lang.Err);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true whenever the project list has a block with this name, even if a name
        /// conflict kept it out of this list. It adds the project's own object, not a copy.
        /// </summary>
        public bool ImportFuncBlockFromPrjFuncList(string FuncBName)
        {
            string str;
            FuncBlock f = XCPProject.FuncBlocks.GetFuncBlock(FuncBName);
            if (f != null)
            {
                if (!IsFuncBlockConflict(f, out str))
                {
                    FuncBlocks.Add(f);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries every path, even after one fails. It returns true if at least one import
        /// succeeded.
        /// </summary>
        public bool ImportFuncBlockFromDisk(string[] FuncBPaths)
        {
            bool rtn;
            bool ImportRtn =false;
            foreach (string FuncBPath in FuncBPaths)
            {
                rtn = ImportFuncBlockFromDisk(FuncBPath);
                if (rtn)
                {
                    ImportRtn = rtn;
                }
            }
            return ImportRtn;
        }

        /// <summary>
        /// Names the block after the file, so "lib\PID.xyz" gives "PID". Unless the file already is
        /// Path_SavePrjFuncBlocks + "PID.FCB", it copies the file there, overwrites any existing
        /// file and clears the read-only flag. Only the block, whose name was just set, is then
        /// passed to SeriableFuncBlock.ReadFromFile. FB is always a new object, even when the
        /// method returns false because the file is missing or the read fails.
        /// </summary>
        static public bool GetFuncBlockFromDisk(string FuncBPath,out FuncBlock FB)
        {
            string str;
            SeriableFuncBlock s = new SeriableFuncBlock();
            FB = new FuncBlock();
            if (File.Exists(FuncBPath))
            {
                FB.Info.FuncBlockName = Path.GetFileNameWithoutExtension(FuncBPath);

                str = Utility.Path_SavePrjFuncBlocks
                    + FB.Info.FuncBlockName + ".FCB";
                // This is a plain string comparison of the two paths.
                if (FuncBPath != str)
                {
                    // The folder is created only when a copy is needed.
                    if (!Directory.Exists(Utility.Path_SavePrjFuncBlocks))
                    {
                        Directory.CreateDirectory(Utility.Path_SavePrjFuncBlocks);
                    }
                    System.IO.File.Copy(FuncBPath, str, true);
                    Utility.RemoveFileReadOnly(str);
                }
                if (s.ReadFromFile(FB, false) == ErrCodeEnum.OK)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Checks the project list first. When the name is free there, the block is added to the
        /// project list, and also to this list if the name is free here too. The method returns
        /// true even when only the project list took the block. On a project-level conflict the
        /// message goes to Utility.AddMsg and nothing is added.
        /// </summary>
        public bool ImportFuncBlock(FuncBlock FB)
        {
            string msg;
            bool rtn = false;
            if (!XCPProject.FuncBlocks.IsFuncBlockConflict(FB, out msg))
            {
                XCPProject.FuncBlocks.FuncBlocks.Add(FB);
                if (!IsFuncBlockConflict(FB, out msg))
                {
                    FuncBlocks.Add(FB);
                }
                rtn = true;
            }
            else
            {
                Utility.AddMsg(msg);
            }
            return rtn;
        }

        public bool ImportFuncBlockFromDisk(string FuncBPath)
        {
            bool rtn = false;
            FuncBlock FB;
            if (GetFuncBlockFromDisk(FuncBPath, out FB))
            {
                rtn = ImportFuncBlock(FB);
            }

            return rtn;
        }

        /// <summary>
        /// The message is built before the search and cleared when no conflict is found. If this
        /// exact object is already in the list, only other entries count. Otherwise any entry with
        /// the same name counts. Names are compared with case-sensitive string equality. Example:
        /// the list holds block A named "PID". Checking A gives false, while checking a new block B
        /// named "PID" gives true.
        /// </summary>
        public bool IsFuncBlockConflict(FuncBlock mFuncBlock, out string mMsg)
        {
            int Num = FuncBlocks.IndexOf(mFuncBlock);
            mMsg = Lang.FuncBlockName + mFuncBlock.Info.FuncBlockName + " " + Lang.hintWhenNameConflict + mFuncBlock.Info.FuncBlockName;
            if (Num == -1)
            {
                foreach (FuncBlock f in FuncBlocks)
                {
                    if (f.Info.FuncBlockName == mFuncBlock.Info.FuncBlockName)
                    {
                        return true;
                    }
                }
            }
            else
            {
                foreach (FuncBlock f in FuncBlocks)
                {
                    if (f != mFuncBlock && f.Info.FuncBlockName == mFuncBlock.Info.FuncBlockName)
                    {
                        return true;
                    }
                }
            }
            mMsg = "";
            return false;
        }

        /// <summary>
        /// Returns the first exact, case-sensitive name match, or null.
        /// </summary>
        public FuncBlock GetFuncBlock(string FuncBlockName)
        {
            foreach (FuncBlock f in FuncBlocks)
            {
                if (f.Info.FuncBlockName == FuncBlockName)
                {
                    return f;
                }
            }
            return null;
        }

        #endregion

        #region 公开成员和功能
        /// <summary>
        /// 关闭所有窗体，不管IsEdit
        /// </summary>
        public void CloseAllFuncBlockForm()
        {
            foreach (FuncBlock f in FuncBlocks)
            {
                f.CloseForm();
            }
        }

        /// <summary>
        /// Hides each form instead of closing it, unlike CloseAllFuncBlockForm.
        /// </summary>
        public void HideAllFuncBlockForm()
        {
            foreach (FuncBlock f in FuncBlocks)
            {
                f.HideForm();
            }
        }

        #endregion
    }
}
