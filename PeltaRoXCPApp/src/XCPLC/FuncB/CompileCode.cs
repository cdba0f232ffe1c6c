/*
 * Compiles function blocks into .r30 object files by running an external compiler, backed by an
 * in-memory cache of earlier results. CompilePLCFuncBList sends user blocks and then temp blocks
 * through CompileOneFuncB: secret blocks carry prebuilt object code that is checked for the right
 * compiler family and written out, while the rest are preprocessed into a .c file and passed to
 * CompileSource. CompileSource reuses cached object bytes when file name, parameters, source text
 * and series all match, and otherwise runs the compiler and caches successes. A flag found in
 * secret object code sets the static IsNeedCompileSysRegAddr, which decides whether
 * CompileSysRegAddr writes and compiles one small C file per internal register type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using PeltaRo.XCPApp.Common;
using static PeltaRo.XCPApp.Common.MultiLanguage;
using System.Text.RegularExpressions;

namespace PeltaRo.XCPApp.XCPLC.FuncB
{
    class CompileCode
    {
        /// <summary>
        /// Serial number treated as the XCC series; the compatibility rule and the object-code
        /// check both turn on it.
        /// </summary>
        public const int XCCSerialNo = 7;

        public const string NeedCompileSysRegAddrFlag = "NeedCompileSysRegAddr";
        /// <summary>
        /// Reset at the start of each CompilePLCFuncBList; set only by CheckNeedCompileSysRegAddr
        /// while scanning secret blocks' object code.
        /// </summary>
        public static bool IsNeedCompileSysRegAddr = false; //只有当需要恢复寄存器地址时才会编译该相关文件


        /// <summary>
        /// Stops at the first failing block and returns false with the output gathered up to that
        /// point.
        /// </summary>
        public static bool CompilePLCFuncBList(PLC mPLC,bool IsCheck,out string rtnStr)
        {
            rtnStr = "";
            IsNeedCompileSysRegAddr = false;

            bool IsCompileOK;
            string rtnInfo_TMP;
            foreach (FuncBlock mFunc in mPLC.FuncBlocks.FuncBlocks)
            {
                IsCompileOK = CompileOneFuncB(mFunc, IsCheck,out rtnInfo_TMP);
                rtnStr += rtnInfo_TMP;
                if (IsCompileOK == false)
                {
                    return false;
                }

            }

            // One FuncBlock instance is reused for every temp block; only its ID, name and source
            // are overwritten on each pass.
            FuncBlock mTempFunc = new FuncBlock();
            for (int i = 0; i < mPLC.TempFuncBlocks.Count; i++)
            {
                mTempFunc.Info.SetFuncIDJustForOpen(mPLC.TempFuncBlocks[i].FuncID);
                mTempFunc.Info.FuncBlockName = mPLC.TempFuncBlocks[i].FuncBlockName;
                mTempFunc.SourceCode = mPLC.TempFuncBlocks[i].SourceCode;
                IsCompileOK = CompileOneFuncB(mTempFunc, IsCheck, out rtnInfo_TMP);
                rtnStr += rtnInfo_TMP;

                if (!IsCompileOK)
                {
                    return false;
                }
            }
            
            // rtnStr is reassigned through this out parameter, so on this path the caller gets
            // only the register-address step's text. CompileSource is passed as a delegate because
            // it is private.
            return CompileSysRegAddr.CompileSysRegAddrFile(IsNeedCompileSysRegAddr, out rtnStr, CompileSource);
 
        }

        /// <summary>
        /// Same series is compatible; if they differ and either one is XCC, they are incompatible;
        /// two different non-XCC series are compatible. For example, cached 3 with active 7 gives
        /// false, cached 3 with active 5 gives true, and no active PLC gives false.
        /// </summary>
        public static bool CheckSeriesCompatible(int SerialNo)
        {
            if (XCPProject.ActivePLC != null)
            {
                if (SerialNo == XCPProject.ActivePLC.VerInfo.SelInfo.SerialNo)
                {
                    return true;
                }
                else if (SerialNo == XCCSerialNo || XCPProject.ActivePLC.VerInfo.SelInfo.SerialNo == XCCSerialNo)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        private static void CheckNeedCompileSysRegAddr(byte[] bytCode)
        {
            // The flag only ever turns true within a run, so once an earlier block set it there is
            // nothing left to scan.
            if (IsNeedCompileSysRegAddr)
            {
                return;
            }

            byte[] bytFlag = Encoding.ASCII.GetBytes(NeedCompileSysRegAddrFlag);

            for (int i = 0; i < bytCode.Length - 14; i++)
            {
                bool IsFind = true;
                for (int j = 0; j < bytFlag.Length; j++)
                {
                    if (bytCode[i + j] != bytFlag[j])
                    {
                        IsFind = false;
                        break;
                    }
                }

                if (IsFind)
                {
                    IsNeedCompileSysRegAddr = true;
                    return;
                }
            }
        }

        private static bool CheckR30FileValid(string FuncName, byte[] objCode, out string rtnStr)
        {
            rtnStr = "";
            if (XCPProject.ActivePLC != null)
            {
                // Bytes 2 to 5 of the object code are read as an ASCII tool tag; XCC requires
                // "M32C" and every other series requires "M16C". With no active PLC, any code is
                // accepted.
                string CompileTool = Encoding.ASCII.GetString(objCode, 2, 4);
                short SerialNo = XCPProject.ActivePLC.VerInfo.SelInfo.SerialNo;
                if (SerialNo == XCCSerialNo && CompileTool == "M32C")
                {
                    return true;
                }
                else if (SerialNo != XCCSerialNo && CompileTool == "M16C")
                {
                    return true;
                }
                else
                {
                    rtnStr = string.Format("series({0})  can't use {1} which is compiled with compatible series! \r\nnotice:series(XCC) and other series are compatible", XCPProject.ActivePLC.VerInfo.SelInfo.UserSeeSeriesName, FuncName);
                    return false;
                }

            }
            return true;
            
        }

        public static string GetObjFilePath(string SourceFilePath)
        {
            // The object path ignores the source folder, for example "…\sys_funcb_entry.c" becomes
            // Path_PrjFuncBlcoks + "sys_funcb_entry.r30", so sources with the same name share one
            // object file.
            return Utility.Path_PrjFuncBlcoks + Path.GetFileNameWithoutExtension(SourceFilePath) + ".r30";
        }

        public static bool CompileOneFuncB(FuncBlock mFunc,bool IsCheck, out string rtnStr)
        {
            rtnStr = "";
            // Secret blocks are never compiled from source; their stored object code is validated
            // and written as the .r30 file.
            if (mFunc.Info.IsSerect)
            {
                if (mFunc.ObjCode != null)
                {
                    if (CheckR30FileValid(mFunc.Info.FuncBlockName, mFunc.ObjCode, out rtnStr))
                    {
                        CheckNeedCompileSysRegAddr(mFunc.ObjCode);
                        File.WriteAllBytes(Utility.Path_PrjFuncBlcoks + mFunc.Info.FuncBlockName + ".r30", mFunc.ObjCode);
                        return true;
                    }
                    return false;
                }
                else
                {
                    rtnStr = mFunc.Info.FuncBlockName + ".r30" + " can't be created, " + mFunc.Info.FuncBlockName + " is invalid";
                    return false;
                }
            }
            else
            {
                // Preprocessing is expected to leave FuncBlockName.c in the function-block folder;
                // that file is compiled and then deleted whatever the outcome.
                if (!PreProcess.ProcessOneFuncB(mFunc,IsCheck))
                {
                    return false;
                }

                string Path_CFile = Utility.Path_PrjFuncBlcoks + mFunc.Info.FuncBlockName + ".c";
                bool rtn = CompileSource(false, Path_CFile, "", out rtnStr);
                Utility.DeleteFile(Path_CFile);

                return rtn;

            }
        }

        /// <summary>
        /// 编译文件
        /// </summary>
        /// <param name="SourceFile">绝对路径</param>
        private static bool CompileSource(bool IsForceCompile, string SourceFile,string CParameter, out string rtnStr)
        {
            bool Success;
            string ObjPath = GetObjFilePath(SourceFile);

            // A cache hit skips the compiler entirely; IsForceCompile bypasses both the lookup and
            // the later storing.
            if (IsForceCompile || !HistoryCompiledCode.Find(SourceFile, CParameter, out HistoryCompiledCode.CompiledCodeStruct compiledCode))
            {
                CompileTool.SetEnvironmentVariable();
                // The old object is removed first because success is judged afterwards by whether
                // the object file exists, and a leftover file would make a failed compile look
                // successful. A 30 ms pause follows the delete.
                if (File.Exists(ObjPath))
                {
                    File.Delete(ObjPath);
                    System.Threading.Thread.Sleep(30);
                }
                // The R32C tool type gets the extra " -fUF " option; other types get a single
                // space.
                string type = CompileTool.GetCurCompileToolType() == CompileTool.CompileToolTypeEnum.R32C ? " -fUF " : " ";   //引用指令
                string exe = CompileTool.Exe(CompileTool.ToolExeEnum.NC);
                // All paths are given relative to Path_BIN, and the output directory is the
                // project function-block folder, which is where GetObjFilePath looks.
                string arg = " -c" + " -I" + Utility.GetRelativePath(Utility.Path_BIN, Utility.Path_INC) //目录
                                  + " -dir " + Utility.GetRelativePath(Utility.Path_BIN, Utility.Path_PrjFuncBlcoks)//输出目录
                                  + type
                                  + CParameter
                                  + " -finfo"
                                  + " -fnear_ROM "
                                  + Utility.GetRelativePath(Utility.Path_BIN, SourceFile);//文件路径
                CmdProcess.Start(Utility.Path_BIN + exe, arg);

                // GetRtnInfo only cleans the output here; its bool result is ignored and success
                // depends solely on the object file existing.
                rtnStr = CmdProcess.GetAllOutput();
                GetRtnInfo(ref rtnStr);
                Success = File.Exists(ObjPath);
                if (!IsForceCompile)
                {
                    if (Success)
                    {
                        // Only successful non-forced compiles are cached; Add rereads the source
                        // and the object from disk.
                        HistoryCompiledCode.Add(SourceFile, CParameter, rtnStr);
                    }
                }
            }
            else
            {
                // On a hit, the cached bytes are written to the object path and the output is
                // empty.
                File.WriteAllBytes(GetObjFilePath(SourceFile), compiledCode.ObjCode);
                rtnStr = "";
                Success = true;
            }
            return Success;
        }

        /// <summary>
        /// Static cache that lives for the whole process and is shared by every call to
        /// CompileSource.
        /// </summary>
        private class HistoryCompiledCode
        {
            public struct CompiledCodeStruct
            {
                public int SerialNo;
                public string FileName;
                public string CParameter;
                public string Code;
                public byte[] ObjCode;
                public string rtnInfo;
                public int CompileCount;
            }
            private static List<CompiledCodeStruct> CompiledCodeList = new List<CompiledCodeStruct>();
            /// <summary>
            /// A hit needs the same file name (not the full path), the same parameters, identical
            /// current source text and a series compatible with the active PLC. Because the struct
            /// is a copy, the increased CompileCount must be written back into the list.
            /// </summary>
            public static bool Find(string FilePath, string CParameter, out CompiledCodeStruct CompiledCode)
            {
                string filename = Path.GetFileName(FilePath);
                for (int i = 0; i < CompiledCodeList.Count; i++)
                {
                    CompiledCode = CompiledCodeList[i];
                    if (CompiledCode.FileName == filename)
                    {
                        if (CompiledCode.CParameter == CParameter)
                        {
                            if (File.ReadAllText(FilePath) == CompiledCode.Code)
                            {
                                if (CheckSeriesCompatible(CompiledCode.SerialNo))
                                {
                                    CompiledCode.CompileCount++;
                                    CompiledCodeList[i] = CompiledCode;
                                    return true;
                                }
                            }
                        }
                    }
                }

                CompiledCode = new CompiledCodeStruct();
                return false;
            }

            private static int Compare(CompiledCodeStruct a, CompiledCodeStruct b)
            {
                // Sorts by CompileCount in descending order.
                return b.CompileCount - a.CompileCount;
            }
            private static void ReduceCount()
            {
                CompiledCodeList.Sort(Compare);
                // After sorting, keeps the first half by integer division, for example 51 entries
                // leave the 25 most-used.
                int Len = CompiledCodeList.Count / 2;
                CompiledCodeList.RemoveRange(Len, CompiledCodeList.Count - Len);
            }

            public static void Add(string FilePath, string CParameter, string rtnInfo)
            {
                // Any exception, such as a missing object file, only means the entry is not
                // stored, and the next request compiles again.
                try
                {
                    string FileName = Path.GetFileName(FilePath);
                    string ObjPath = GetObjFilePath(FilePath);
                    // Trimming happens only when more than 50 entries exist before the add, so the
                    // list never grows past 51.
                    if (CompiledCodeList.Count > 50)
                    {
                        ReduceCount();
                    }
                    CompiledCodeStruct c;
                    // SerialNo stays -1 when no PLC is active.
                    c.SerialNo = -1;
                    if (XCPProject.ActivePLC!=null)
                    {
                        c.SerialNo = XCPProject.ActivePLC.VerInfo.SelInfo.SerialNo;
                    }
                    c.FileName = FileName;
                    c.CParameter = CParameter;
                    c.Code = File.ReadAllText(FilePath);
                    c.ObjCode = File.ReadAllBytes(ObjPath);
                    c.rtnInfo = rtnInfo;
                    c.CompileCount = 1;
                    // An entry with the same name and parameters is replaced, which resets its
                    // count to 1, and the list is not re-sorted.
                    for (int i = 0; i < CompiledCodeList.Count; i++)
                    {
                        if (c.FileName == CompiledCodeList[i].FileName && c.CParameter == CompiledCodeList[i].CParameter)
                        {
                            CompiledCodeList[i] = c;
                            return;
                        }
                    }

                    CompiledCodeList.Add(c);
                    CompiledCodeList.Sort(Compare);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Matches CompileSource's signature so that CompileSysRegAddr can call the private method.
        /// </summary>
        public delegate bool CompileSourceDelegate(bool IsForceCompile, string SourceFile, string CParameter, out string rtnStr);

        /// <summary>
        /// 设置返回值，如果报错返回false
        /// </summary>
        public static bool GetRtnInfo(ref string mRtnStr)
        {
            // Drops the banner through "eserved." plus 10 characters; if that text is missing,
            // IndexOf gives -1 and the first 9 characters are cut. Output that still contains the
            // vendor name tested below is cleared. True means no case-sensitive "Error" remains.
            if (mRtnStr != "")
            {
                mRtnStr = mRtnStr.Substring(mRtnStr.IndexOf("eserved.", 0) + 10);

                mRtnStr=ReplaceErrLine(mRtnStr);

                if (mRtnStr.IndexOf("Renesas", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    mRtnStr = "";
                }
            }

            if (mRtnStr.IndexOf("Error")==-1)
            {//false-代表已报错
                return true;
            }

            return false;
        }

        /// <summary>
        /// 替换错误行号
        /// </summary>
        private static string ReplaceErrLine(string ErrStr)
        {
            MatchEvaluator matchEvaluator = new MatchEvaluator(RepErrLine);
            return Regex.Replace(ErrStr, @"line (\d+)", matchEvaluator);

        }

        /// <summary>
        /// 回调方法
        /// </summary>
        private static string RepErrLine(Match m)
        {
            return "line " + (int.Parse(m.Groups[1].Value) - PreProcess.AppendLineCount).ToString();
        }

        /// <summary>
        /// 编译xc32_ini文件夹内的文件
        /// </summary>
        public static bool CompileInitFile(short SerialNo, string[] SysFuncbList, out string rtnStr)
        {
            // Order matters: funcb.c, then sys_funcb_entry.c with the defines, then
            // instruction_table.c, stopping at the first failure.
            if (!CompileSource(false, Utility.Path_SMP + "funcb.c", "", out rtnStr))
                return false;

            string param = "";
            foreach (var item in SysFuncbList)
            {
                // Each system block becomes a define, so {"A","B"} gives " -DA -DB".
                param += " -D" + item;
            }


            string tempFile;//sys_funcb_entry.c会引用指令头文件
            // Serial 1 uses the entry file in the R8C subfolder.
            if (SerialNo == 1)
            {
                tempFile = Utility.Path_SMP + "\\R8C\\sys_funcb_entry.c";
            }
            else
            {
                tempFile = Utility.Path_SMP + "sys_funcb_entry.c";
            }
            if (!CompileSource(false, tempFile, param, out rtnStr))
                return false;

            // Forced, so the instruction table is always recompiled and never stored in the cache.
            if (!CompileSource(true, Utility.Path_SMP + "instruction_table.c", param, out rtnStr))
                return false;

            return true;
        }
    }

    /// <summary>
    /// 将内部寄存器的地址编译至obj
    /// </summary>
    class CompileSysRegAddr
    {
        private static string GetSysRegCFilePath(string name)
        {
            // For "D", the source is Path_TMP + "__D.c" and its object becomes "__D.r30" in the
            // function-block folder.
            return Utility.Path_TMP + "__"+name + ".c";
        }
        //内部寄存器的变量名
        private static List<RegRealAddr> arr = new List<RegRealAddr>();

        /// <summary>
        /// 只有位地址寄存器和字寄存器才需要编译信息
        /// </summary>
        private static void CreateCompileRegs()
        {
            // Keeps only the bit and word register types listed and replaces arr with the result;
            // any other type is dropped.
            List<RegRealAddr> temp = new List<RegRealAddr>();
            foreach (var item in arr)
            {
                switch (item.RegType)
                {
                    case InternalRegTypeEnum.X:
                    case InternalRegTypeEnum.Y:
                    case InternalRegTypeEnum.M:
                    case InternalRegTypeEnum.S:
                    case InternalRegTypeEnum.T:
                    case InternalRegTypeEnum.C:
                    case InternalRegTypeEnum.SM:

                    case InternalRegTypeEnum.D:
                    case InternalRegTypeEnum.TD:
                    case InternalRegTypeEnum.CD:
                    case InternalRegTypeEnum.SD:
                    case InternalRegTypeEnum.ED:
                    case InternalRegTypeEnum.SSD:
                        temp.Add(item);
                        break;
                }
            }
            arr = temp;
        }

        /// <summary>
        /// Works on whatever arr holds from the last CompileSysRegAddrFile run and removes both the
        /// C file and the object file for each type.
        /// </summary>
        public static void DeleteFiles()
        {
            foreach (var item in arr)
            {
                string path = GetSysRegCFilePath(item.RegType.ToString());
                Utility.DeleteFile(path);

                Utility.DeleteFile(CompileCode.GetObjFilePath(path));
            }
        }

        /// <summary>
        /// Appends the prefix, the object file name and a trailing space for each register object
        /// that exists on disk.
        /// </summary>
        public static void AppendLinkParam(ref string param,string relativePrjFuncPath)
        {
            //编译单个文件为了确保粒度，最后链接才添加路径
            foreach (var item in arr)
            {
                string ObjFilePath = CompileCode.GetObjFilePath(GetSysRegCFilePath(item.RegType.ToString()));
                if (File.Exists(ObjFilePath))
                {
                    param += relativePrjFuncPath + Path.GetFileName(ObjFilePath) + " ";
                }
            }
        }

        public static void CreateSysRegAddrInc()
        {
            CompileTool.CreateSysRegAddrInc(arr);
        }

        /// <summary>
        /// 编译内部寄存器地址文件
        /// </summary>
        /// <param name="IsNeedCompileSysRegAddr">是否需要编译</param>
        /// <param name="CompileSource">编译方法</param>
        /// <param name="rtnStr">编译返回值</param>
        public static bool CompileSysRegAddrFile(bool IsNeedCompileSysRegAddr, out string rtnStr, CompileCode.CompileSourceDelegate CompileSource)
        {
            // arr is cleared first, so a skipped run leaves nothing for DeleteFiles or
            // AppendLinkParam to act on.
            rtnStr = "";
            arr.Clear();
            if (!IsNeedCompileSysRegAddr)
            {
                return true;
            }

            // The out argument replaces arr with the active PLC's register address list.
            ErrCodeEnum err = XCPProject.ActivePLC.XCRegInfo.GetRegRealAddrArr(out arr);
            if (err != ErrCodeEnum.OK)
            {//发生错误
                // Shows the message box and also returns the same text to the caller.
                Utility.ShowErrMsg(LangCommon.NeedPLC);
                rtnStr = LangCommon.NeedPLC;
                return false;
            }

            CreateCompileRegs();
            foreach (var item in arr)
            {
                //再删除已被打包的寄存器的C文件和r30文件
                string VarName = item.RegType.ToString();
                string path = GetSysRegCFilePath(VarName);
                // Style 2 gives the definition text; an empty result would only come from a type
                // that CreateCompileRegs has already filtered out.
                string txt = GetSysRegAddrVar(item.RegType, item.Addr,2);
                if (txt.Equals(""))
                {
                    rtnStr = string.Format("can't find {0},compile error", VarName);
                    return false;
                }

                File.WriteAllText(path, txt);

                // The compiler's output is replaced by a short message naming the register, and
                // the C file is deleted only after a successful compile.
                if (!CompileSource(false, path, "", out rtnStr))//编译
                {
                    rtnStr = string.Format("compile {0} error", VarName);
                    return false;
                }

                File.Delete(path);
            }
            rtnStr = "";
            return true;
        }

        public static string GetSysRegAddrVar(InternalRegTypeEnum RegType, int Addr,int RegStyle)
        {
            if (RegStyle < 0 || RegStyle > 2)
            {
                throw new Exception("error:GetSysRegAddrVar");
            }
            StringBuilder mStr = new StringBuilder();
            switch (RegType)
            {

                case InternalRegTypeEnum.X:
                case InternalRegTypeEnum.Y:
                case InternalRegTypeEnum.M:
                case InternalRegTypeEnum.S:
                case InternalRegTypeEnum.T:
                case InternalRegTypeEnum.C:
                case InternalRegTypeEnum.SM:
                    if (RegStyle == 0)
                    {
                        mStr.Append("extern char __" + RegType.ToString() + "[];");
                    }
                    else if (RegStyle == 1)
                    {
                        // Defines an INT16U named after the register holding the address of
                        // __X[0], cast to 16 bits.
                        mStr.Append("INT16U " + RegType.ToString() + "=(INT16U)&__" + RegType.ToString() + "[0];");
                    }
                    else if (RegStyle == 2)
                    {
                        mStr.AppendLine("#pragma section\tbss " + RegType.ToString() + "unit");
                        mStr.AppendLine(string.Format("char __{0}[1];", RegType.ToString()));
                    }

                    return mStr.ToString();
                case InternalRegTypeEnum.D:
                case InternalRegTypeEnum.TD:
                case InternalRegTypeEnum.CD:
                case InternalRegTypeEnum.SD:
                case InternalRegTypeEnum.ED:
                case InternalRegTypeEnum.SSD:
                    // Only SSD gets the const qualifier, and it appears only in the style 1
                    // pointers.
                    string constSt = RegType == InternalRegTypeEnum.SSD ? "const" : "";

                    string far;
                    if (CompileTool.GetCurCompileToolType() == CompileTool.CompileToolTypeEnum.R32C
                        || CompileTool.IsM16C_32_Addr
                        || RegType == InternalRegTypeEnum.ED)
                    {
                        far = "_far";
                    }
                    else
                    {
                        far = "";
                    }
                    if (RegStyle == 0)
                    {
                        mStr.Append("extern short "+ far + " __" + RegType.ToString() + "[];");
                    }
                    else if (RegStyle == 1)
                    {
                        // Two pointers to the same storage are defined: a short pointer named
                        // after the register and a char pointer prefixed with B_.
                        mStr.Append(constSt+" short "+ far + " *" + RegType.ToString() + "=(" + constSt + " short "+far+" *)&__" +  RegType.ToString() + "[0];");
                        mStr.Append(constSt + " char "+ far + " * B_" + RegType.ToString() + "=(" + constSt + " char " + far + " *)&__" + RegType.ToString() + "[0];");
                    }
                    else if (RegStyle == 2)
                    {
                        mStr.AppendLine(string.Format("#pragma section bss {0}unit", RegType.ToString(), constSt));
                        mStr.AppendLine(string.Format("short {1} __{0}[1];", RegType.ToString(),far));
                    }

                    return mStr.ToString();
                default:
                    return "";
            }
        }
    }
}
