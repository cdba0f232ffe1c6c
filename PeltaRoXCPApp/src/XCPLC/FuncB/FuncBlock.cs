/*
 * Holds one user function block: its info, C source text, object bytes and an editor window that
 * is not serialized. UpdateSourceCode rebuilds the source as a header comment made from Info,
 * followed by the body, and renames the fixed void NAME( WORD W , BIT B ) signature in the body
 * when the name changes. It runs when a block is created and when its info is edited. The two
 * static methods collect and reapply name-to-FuncID pairs across a PLC's function blocks and
 * temporary blocks, then trigger C-function recompilation through DllFunc.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC.FuncB;
using PeltaRo.XCPApp.WinForms;

namespace PeltaRo.XCPApp.XCPLC.FuncB
{
    [Serializable]
    public class FuncBlock
    {
        /// <summary>
        /// Value-type descriptor; methods called on this field, such as SetFuncIDJustForOpen,
        /// change this block's own copy.
        /// </summary>
        public FuncBlockDesStruct Info;
        public string SourceCode;
        public byte[] ObjCode;
         /// <summary>
         /// After CloseForm this still points to the disposed form, which ShowForm detects through
         /// IsDisposed.
         /// </summary>
         [NonSerialized] public WinForms.FuncBlockForm FuncBlockFrm;
         /// <summary>
         /// Length of the last header built by CreateHeadComment; it is set as a side effect and
         /// not saved.
         /// </summary>
         [NonSerialized] public int HeadLength;

        public FuncBlock()
        {
            // InitInfo picks a free FuncID and a default name. Because the empty old name differs
            // from the new one, UpdateSourceCode then adds an empty void FUNC1( WORD W , BIT B )
            // body after the header.
            Info.InitInfo();
            // SourceCode must be non-null before GetMainCode reads its Length.
            SourceCode = "";
            UpdateSourceCode("");
        }

        public void ShowForm()
        {
            // A live editor is only focused; otherwise a new one is docked as a document tab in
            // the main window's dock panel.
            if (FuncBlockFrm == null || FuncBlockFrm.IsDisposed)
            {
                FuncBlockFrm = new FuncBlockForm(this);
                FuncBlockFrm.Show(MainForm.GetInstance().dockPanel1, WeifenLuo.WinFormsUI.Docking.DockState.Document);
            }
            else FuncBlockFrm.Focus();
        }

        public void CloseForm()
        {
            if (FuncBlockFrm != null)
            {
                FuncBlockFrm.Close();
                FuncBlockFrm.Dispose();
            }
        }

        public void HideForm()
        {
            if (FuncBlockFrm != null)
            {
                FuncBlockFrm.Hide();
            }
        }

        public override string ToString()
        {
            return Info.FuncBlockName;
        }

        public void EditFuncBlockInfo(EditFuncBlockInfoForm.EditMode mMode, string oldFuncBlockName)
        {
            // On OK the project tree is reloaded, and the source is regenerated with the old name
            // so the signature follows a rename. The open editor then gets the new text and the C
            // functions are recompiled.
            if (EditFuncBlockInfoForm.GetInstance(mMode, null, this).ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {//重命名
                PrjTreeForm.LoadAllPLCBlockLst(TreeNodeEnum.FuncBlock);
                UpdateSourceCode(oldFuncBlockName);
                if (FuncBlockFrm != null)
                {
                    FuncBlockFrm.SetText(SourceCode);
                }

                //C函数有变动，重新编译C函数
                DllFunc.C_FuncEdit(XCPProject.ActivePLC);
            }
        }

        private string CreateHeadComment()
        {
            string str;
            //头部注释
            string newComment = "\n\t\t\t" + (Info.Comment == null ? "" : Info.Comment.Replace("\r\n", "\r\n\t\t\t")) + "\n";
            str = "/*************************************************************************\n";
            str += "   FunctionBlockName:  " + Info.FuncBlockName + "\n";
            str += "   Version:            " + Info.Version + "\n";
            str += "   Author:             " + Info.Author + "\n";
            str += "   UpdateTime:         " + Info.CreateDate + "\n";
            str += "   Comment:            " + newComment;
            str += "**************************************************************************/\n";

            HeadLength = str.Length;
            return str;
        }

        public string CreateMainFunc()
        {
            // An empty signature is found at index 0 by UpdateSourceCode, so no skeleton is
            // prepended.
            if (Info.FuncBlockName == "" || Info.FuncBlockName == null)
            {
                return "";
            }
            return "void " + Info.FuncBlockName + "( WORD W , BIT B )";
        }

        //去除程序头部的注释
        public string GetMainCode()
        {
            if (SourceCode.Length > 2 && SourceCode.Substring(0, 2) == "/*")//注释
            {
                int i = SourceCode.IndexOf("*/");
                i = SourceCode.IndexOf("\n", i + 1);
                return SourceCode.Substring(i + 1);
            }
            else
                return SourceCode;
        }

        public void UpdateSourceCode(string oldFuncBlockName)
        {
            string str;
            string funStr;
            string mFuncCode;
            int index;

            str = CreateHeadComment();
            funStr = CreateMainFunc();

            mFuncCode = GetMainCode();

            // Only a rename touches the body. The old signature is matched with any spacing and
            // ignoring case, so renaming FUNC1 to PUMP turns void func1(WORD W,BIT B) into void
            // PUMP( WORD W , BIT B ). If the new signature is still absent afterwards, an empty
            // body carrying it is put first.
            if (Info.FuncBlockName != oldFuncBlockName)
            {
                mFuncCode = Regex.Replace(mFuncCode, @"void\s+" + oldFuncBlockName + @"\s*\(\s*WORD\s+W\s*,\s*BIT\s+B\s*\)", funStr, RegexOptions.Compiled | RegexOptions.IgnoreCase);

                index = mFuncCode.IndexOf(funStr);
                if (index == -1)
                {
                    mFuncCode = funStr + "\n{\n\n}\n" + mFuncCode;
                }
            }
            SourceCode = str + mFuncCode;
        }

        /// <summary>
        /// The struct local is reused, but each Add stores a copy, so entries do not share state.
        /// Function blocks are listed before temporary blocks.
        /// </summary>
        public static List<CFuncName_InstCode> GetCFuncName_InstCodeList(PLC thisPLC)
        {
            CFuncName_InstCode mCFuncName_InstCode;
            List<CFuncName_InstCode> mCFuncName_InstCodeList = new List<CFuncName_InstCode>();

            for (int i = 0; i < thisPLC.FuncBlocks.Count; i++)
            {
                mCFuncName_InstCode.FuncBlockName = thisPLC.FuncBlocks[i].Info.FuncBlockName;
                mCFuncName_InstCode.FuncID = thisPLC.FuncBlocks[i].Info.FuncID;
                mCFuncName_InstCodeList.Add(mCFuncName_InstCode);
            }
            for (int i = 0; i < thisPLC.TempFuncBlocks.Count; i++)
            {
                mCFuncName_InstCode.FuncBlockName = thisPLC.TempFuncBlocks[i].FuncBlockName;
                mCFuncName_InstCode.FuncID = thisPLC.TempFuncBlocks[i].FuncID;
                mCFuncName_InstCodeList.Add(mCFuncName_InstCode);
            }
            return mCFuncName_InstCodeList;
        }

        /// <summary>
        /// Every block is first reset to 0, then takes the ID of each table entry with its name;
        /// with duplicate names the last match wins. Fresh IDs from CreateFuncID go only to blocks
        /// still at 0, after all matches are applied.
        /// </summary>
        public static void SetCFuncName_InstCodeList(PLC thisPLC, List<CFuncName_InstCode> InstCodeTbl)
        {
            for (int i = 0; i < thisPLC.FuncBlocks.Count; i++)
            {
                thisPLC.FuncBlocks[i].Info.SetFuncIDJustForOpen(0);
                foreach (CFuncName_InstCode myCode in InstCodeTbl)
                {
                    if (myCode.FuncBlockName == thisPLC.FuncBlocks[i].Info.FuncBlockName)
                    {
                        thisPLC.FuncBlocks[i].Info.SetFuncIDJustForOpen(myCode.FuncID);
                    }
                }
            }
            for (int i = 0; i < thisPLC.TempFuncBlocks.Count; i++)
            {
                thisPLC.TempFuncBlocks[i].SetFuncIDJustForOpen(0);
                foreach (CFuncName_InstCode myCode in InstCodeTbl)
                {
                    if (myCode.FuncBlockName == thisPLC.TempFuncBlocks[i].FuncBlockName)
                    {
                        thisPLC.TempFuncBlocks[i].SetFuncIDJustForOpen(myCode.FuncID);
                    }
                }
            }
            for (int i = 0; i < thisPLC.FuncBlocks.Count; i++)
            {
                if (thisPLC.FuncBlocks[i].Info.FuncID == 0)
                {
                    thisPLC.FuncBlocks[i].Info.SetFuncIDJustForOpen(FuncBlockDesStruct.CreateFuncID());
                }
            }
            for (int i = 0; i < thisPLC.TempFuncBlocks.Count; i++)
            {
                if (thisPLC.TempFuncBlocks[i].FuncID == 0)
                {
                    thisPLC.TempFuncBlocks[i].SetFuncIDJustForOpen(FuncBlockDesStruct.CreateFuncID());
                }
            }
            DllFunc.C_FuncEdit(thisPLC);
        }

    }
}
