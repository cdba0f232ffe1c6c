/*
 * Rewrites each function block's source into plain C and saves it as a .c file in Shift-JIS. A
 * block is copied into the static _Code scratch block. It then goes through comment removal,
 * bit-access rewriting, FW/DW expansion, the SysRegAddr import and the include line, in that
 * order. Bit writes become nested MBSWriteBit calls and bit reads become MBSReadBit calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using PeltaRo.XCPApp.Common;
using System.Text.RegularExpressions;
using PeltaRo.XCPApp.WinForms;
using System.Runtime.InteropServices;

namespace PeltaRo.XCPApp.XCPLC.FuncB
{
    class PreProcess
    {
        static FuncBlock _Code = new FuncBlock();
        public static int AppendLineCount = 0;

        /// <summary>
        /// Matches FW or DW with one bracketed index whose inner brackets are balanced through the
        /// o group, so DW[D[2]] matches as a whole.
        /// </summary>
        static Regex regFW_DW = new Regex(@"\b(FW|DW)(\[(?>[^\[\]]+|\[(?<o>)|\](?<-o>))*(?(o)(?!))\])", RegexOptions.Compiled);

        //预处理源码
        public static bool ProcessPLCFuncBList(PLC mPLC,bool IsCheck)
        {
            foreach (var item in mPLC.FuncBlocks.FuncBlocks)
            {
                if (!ProcessOneFuncB(item,IsCheck))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool ProcessOneFuncB(FuncBlock mCode,bool IsCheck)
        {
            // SourceCode is a string field, since it is passed by ref below, so reassigning it on
            // _Code leaves mCode's text unchanged.
            _Code.SourceCode = mCode.SourceCode;
            _Code.Info = mCode.Info;

            ReplaceComment();

            ReplaceWriteReadBit();
            
            if (!ImportSysRegAddr())return false;
            
            ImportHeadFiles();
            SaveCode();
            return true;
        }
        //导入系统内部变量
        static bool ImportSysRegAddr()
        {
            Boolean bResult = false;
            Match m = Regex.Match(_Code.SourceCode, @"#define\s+SysRegAddr\w+");
            if (m.Success)
            {
                // Part 0 holds #define and the SysRegAddr prefix and is skipped. Each later part
                // is compared with the names of register types 1 to 18; parts that match none add
                // nothing.
                string[] sArr = m.Value.Substring(0,m.Value.Length).Split(new string[]{"_"}, StringSplitOptions.RemoveEmptyEntries);
                List<RegRealAddr> RegArr = new List<RegRealAddr>();
                RegRealAddr reg;
                for (int i = 1; i <= 18; i++)
                {
                    reg.RegType = (InternalRegTypeEnum)(Byte)i;
                    reg.Addr = 0;
                    RegArr.Add(reg);
                }
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("short {0};", "NeedCompileSysRegAddr"));
                for (int i = 1; i < sArr.Length; i++)
                {
                    for (int j = 0; j < RegArr.Count; j++)
                    {
                        if (sArr[i].Equals(RegArr[j].RegType.ToString()))
                        {
                            sb.Append(CompileSysRegAddr.GetSysRegAddrVar(RegArr[j].RegType, 0, 0));
                            sb.Append(CompileSysRegAddr.GetSysRegAddrVar(RegArr[j].RegType, 0, 1));
                        }
                    }
                }
                // Only the first such define is replaced. Its own text serves as the regex
                // pattern, which works because it holds only word characters and whitespace.
                _Code.SourceCode = Regex.Replace(_Code.SourceCode, m.Value, sb.ToString());
                CompileCode.IsNeedCompileSysRegAddr = true;
                bResult = true;
            }
            else
            {
                bResult = true;
            }
            return bResult;
        }

        static void ImportHeadFiles()
        {
            _Code.SourceCode = "#include \"funcb.h\" \r\n" + _Code.SourceCode;
            // The saved file has this one extra line before the block's code.
            AppendLineCount = 1;
        }

        static void SaveCode()
        {
            File.WriteAllText(Utility.Path_PrjFuncBlcoks + _Code.Info.FuncBlockName + ".c", _Code.SourceCode,System.Text.Encoding.GetEncoding("SHIFT-JIS"));
        }

        
        //处理注释, 注释后不能有括号
        static void ReplaceComment()
        {
            // In .NET regex a dot matches \r but not \n, so a comment ending a CRLF line also
            // takes the \r. The replacement restores it, so the line count stays the same.
            _Code.SourceCode = Regex.Replace(_Code.SourceCode, @"//+.*", "\r");

        }
        /// <summary>
        /// M[1]=X[1]&M[8] 读写bit
        /// </summary>
        static void ReplaceWriteReadBit()
        {
            _Code.SourceCode = _Code.SourceCode.Replace("#region", "");
            _Code.SourceCode = _Code.SourceCode.Replace("#endregion", "");

            //先替换写 ，再替换读（由于会有 用户等于号也会带有 [] , 造成直接 ReplaceReadBit 不正确 ）
            MatchEvaluator mColor = new MatchEvaluator(ReplaceEqual);
            // The match needs a bit register with a balanced index, a single = not followed by =,
            // and a right side up to ; without / or \r.
            _Code.SourceCode = Regex.Replace(_Code.SourceCode, @"\b([B|X|Y|M|S|T|C]|SM)\[(?>[^\[\]/;\r]+|\[(?<o>)|\](?<-o>))*(?(o)(?!))\]\s*=(?!=)[^/;\r]+;", mColor);

            mColor = new MatchEvaluator(ReplaceReadBit);
            // M[1]=X[1]&M[8]; leaves the write pass as MBSWriteBit( M + 1 , X[1]&M[8] ); and this
            // pass turns the right side into MBSReadBit(X+1)&MBSReadBit(M+8).
            _Code.SourceCode = Regex.Replace(_Code.SourceCode, @"\b([B|X|Y|M|S|T|C]|SM)\[([^/;=\r|&]+)\]", mColor);

            ReplaceFW_DW(ref _Code.SourceCode, regFW_DW);

        }

        static void ReplaceFW_DW(ref string src, Regex reg)
        {
            src = reg.Replace(src, m =>
            {
                string f = CompileTool.IsM16C_32_Addr ? "_far" : "";
                string t = m.Groups[1].Value.Equals("FW") ? "float" : "INT32S";
                return string.Format(" ( *({0} {1} *)&W{2}) ", f, t, m.Groups[2].Value);

            });
            // A nested FW or DW survives inside group 2 of the outer match, so FW[DW[1]] takes two
            // passes.
            if (reg.IsMatch(src))
            {
                ReplaceFW_DW(ref src, reg);
            }
        }
        
        //读bit的替换函数
        static string ReplaceReadBit(Match m)
        {
            return string.Format("MBSReadBit({0}+{1})", m.Groups[1].Value, m.Groups[2].Value);

        }

        //写bit的替换函数
        static string ReplaceEqual(Match m)
        {
            string val;
            string[] signs = Regex.Split(m.Value, @"(?<![=!<>])=(?!=)");
            //去掉末端的;号
            val = signs[signs.Length - 1].TrimEnd(';').Trim();
            string Dest;
            try
            {
                //在 MBSWriteBit 第二个参数为立即参数时，需要转换为  (0<1)=0 或者 (0<1)=1 的办法，双目比较的结果为 0，1
                if (val == "0" || val == "1")
                {
                    Dest = "MBSWriteBit( " + ReplaceBit(signs[signs.Length - 2]) + " , " + ReplaceBit(val) + " )";
                }
                else
                {
                    Dest = "MBSWriteBit( " + ReplaceBit(signs[signs.Length - 2]) + " , " + val + " )";
                }
                // Each further assignment wraps the previous call: M[1]=M[2]=1; gives MBSWriteBit(
                // M + 1 , MBSWriteBit( M + 2 , 1 ) ).
                for (int i = signs.Length - 3; i >= 0; i--)
                {

                    Dest = "MBSWriteBit( " + ReplaceBit(signs[i]) + " , " + Dest + " )";
                }
            }
            catch
            {
                // If the split gave fewer than two parts, the indexing throws and the statement
                // comes back unchanged.
                Dest = m.Value.Substring(0, m.Value.Length - 1);
            }
            return Dest + ";";
        }
        //去掉[]
        static string ReplaceBit(string Bit)
        {
            Match m1 = Regex.Match(Bit, @"([B|X|Y|M|S|T|C]|SM)\[(.+)\]");
            if (m1.Value == "")
            {
                return Bit;
            }
            else
            {
                return m1.Groups[1].Value + " + " + m1.Groups[2].Value;
            }
        }
    }
}
