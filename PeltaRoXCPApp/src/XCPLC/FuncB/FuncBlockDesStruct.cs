/*
 * Describes a function block: a numeric FuncID, an uppercase name of at most 211 characters, and
 * text fields for the source header. New IDs come from scanning upward from UserFuncIDStartPoi for
 * the first value not used by the project's function blocks or by any PLC's temporary blocks.
 * Apart from InitInfo, the ID changes only through SetFuncIDJustForOpen.
 */
using System;
using System.Xml.Serialization;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC.FuncB;

namespace PeltaRo.XCPApp.XCPLC.FuncB
{
    [Serializable]
    public struct FuncBlockDesStruct
    {
        /// <summary>
        /// Lowest user FuncID; GetFuncIDFromZero and the default names count from here.
        /// </summary>
        public const int UserFuncIDStartPoi = 3616;
        private UInt16 _FuncID;
        private string _FuncBlockName;
        public string Version;
        public string Author;
        public string Comment;
        public string CreateDate;
        /// <summary>
        /// When set, saving keeps only object code and no source; IsEncrypt is read only when this
        /// is clear.
        /// </summary>
        public bool IsSerect;
        public bool IsEncrypt;
        public bool IsValid;

        public UInt16 FuncID
        {
            get { return _FuncID; }
        }

        public void SetFuncIDJustForOpen(UInt16 id)
        {
            _FuncID = id;
        }

        public int GetFuncIDFromZero()
        {
            return FuncID - UserFuncIDStartPoi;
        }

        public void InitInfo()
        {
            this._FuncID = CreateFuncID();
            // The setter uppercases the name, so the ID equal to UserFuncIDStartPoi gives FUNC1.
            this.FuncBlockName = "Func" + (FuncID - UserFuncIDStartPoi + 1);
            Version = "1.0.0";
        }

        public string FuncBlockName
        {
            get { return _FuncBlockName; }
            set
            {
                // Longer names keep their first 211 characters; a null value throws on Length.
                if (value.Length > 211)
                {
                    _FuncBlockName = value.Substring(0, 211).ToUpper();
                }
                else _FuncBlockName = value.ToUpper();
            }
        }

        public static UInt16 CreateFuncID()
        {
            int i;
            UInt16 j;
            bool SameName = false;
            // Each candidate is checked against the project block list and then every PLC's
            // temporary blocks; the first one found in neither is returned. With no blocks at all,
            // the start value itself is returned.
            for (j = UserFuncIDStartPoi; j < 65535; j++)
            {
                SameName = false;
                for (i = 0; i < XCPProject.FuncBlocks.Count; i++)
                {
                    if (XCPProject.FuncBlocks[i].Info.FuncID == j)
                    {
                        SameName = true;
                        break;
                    }
                }
                //增加多个PLC后，只要是任何一个PLC有FuncID重复的，都不行
                foreach (PLC mPLC in XCPProject.MultiPLC)
                {
                    for (i = 0; i < mPLC.TempFuncBlocks.Count; i++)
                    {
                        if (mPLC.TempFuncBlocks[i].FuncID == j)
                        {
                            SameName = true;
                            break;
                        }
                    }
                    if (SameName)
                    {
                        break;
                    }
                }

                if (!SameName)
                {//说明找到了未定义过的FuncID
                    break;
                }
            }
            if (SameName)
            {//FuncID定义到最大  65535 都没有找到一个未定义的ID
                new Exception("FuncBlock ID is larger than MaxValue");
            }
            return j;
        }

        public static bool CheckFuncBlockName(string str)
        {
            // Accepts identifiers made of a letter or underscore followed by letters, digits or
            // underscores, unless one is exactly, case-sensitively, an instruction's operator
            // text.
            if (System.Text.RegularExpressions.Regex.IsMatch(str, "^[a-zA-Z_][a-zA-Z0-9_]*$"))
            {
                for (int i = 0; i < InstructionHelp.InstInfoList.Count; i++)
                {
                    if (InstructionHelp.InstInfoList[i].UserOperatorStr == str)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }
}
