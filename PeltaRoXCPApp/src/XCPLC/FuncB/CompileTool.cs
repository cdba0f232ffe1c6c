/*
 * Chooses between the M16C and R32C toolchains from the active PLC and prepares what they need
 * before a build. That covers environment variables, a temp folder, a WORD definition header, tool
 * and library file names, and an assembler include that places the system registers.
 * GetCurCompileToolType is re-evaluated on every call, so each result follows the PLC active at
 * that moment. IsM16C_32_Addr selects the _far pointer forms for one model.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PeltaRo.XCPApp.Common;
using System.IO;

namespace PeltaRo.XCPApp.XCPLC.FuncB
{
    class CompileTool
    {
        //编译工具类型
        public enum CompileToolTypeEnum
        {
            M16C = 0,
            R32C = 1
        }

        //工具
        public enum ToolExeEnum
        {
            NC,
            AS,
            LN,
            LMC
        }

        /// <summary>
        /// 当前项目工程编译工具类型
        /// </summary>
        /// <returns></returns>
        public static CompileToolTypeEnum GetCurCompileToolType()
        {
            // With no active PLC the M16C toolchain is assumed; only the series name XCC selects
            // R32C.
            if (XCPProject.ActivePLC == null)
            {
                return CompileToolTypeEnum.M16C;
            }
            else
            {
                if (XCPProject.ActivePLC.VerInfo.SelInfo.SerialName == "XCC")
                {
                    return CompileToolTypeEnum.R32C;
                }
                else
                {
                    return CompileToolTypeEnum.M16C;
                }
            }
        }
        

        /// <summary>
        /// 设置编译的环境变量
        /// </summary>
        public static void SetEnvironmentVariable()
        {
            string num;
            // The suffix is 30 for M16C and 100 for R32C, so the variables are BIN30, LIB30, INC30
            // and TMP30 or the same names ending in 100. Both sets point at the same Utility
            // folders.
            if (GetCurCompileToolType() == CompileToolTypeEnum.M16C)
            {
                num = "30";
            }
            else
            {
                num = "100";
            }
            Environment.SetEnvironmentVariable("BIN" + num, Utility.Path_BIN);
            Environment.SetEnvironmentVariable("LIB" + num, Utility.Path_LIB);
            Environment.SetEnvironmentVariable("INC" + num, Utility.Path_INC);
            Environment.SetEnvironmentVariable("TMP" + num, Utility.Path_TMP);
            if (!Directory.Exists(Utility.Path_TMP))
            {
                Directory.CreateDirectory(Utility.Path_TMP);
            }
            // With no active PLC this throws, because the M16C branch reads IsM16C_32_Addr; the
            // variables and temp folder are already set by then.
            SetM16C_WORD_DEFINE();
        }
        /// <summary>
        /// 是否是M16C 32位地址
        /// </summary>
        public static bool IsM16C_32_Addr
        {
            get
            {
                if (XCPProject.ActivePLC == null)
                {
                    throw new Exception("please select PLC Model");
                }
                return XCPProject.ActivePLC.VerInfo.SelInfo.ModelName == "XCM-60-10PLS";
            }
        }

        /// <summary>
        /// 获取变量定义的 FAR
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string GetTypeDeclare(string t)
        {
            // For t = "INT16S" this gives "INT16S _far * " on the 32-bit-address model and "INT16S
            // * " otherwise.
            return string.Format("{0} {1} * ", t, IsM16C_32_Addr ? "_far" : "");
        }

        // 设置M16C WORD的定义
        static void SetM16C_WORD_DEFINE()
        {
            if (GetCurCompileToolType() == CompileToolTypeEnum.M16C)
            {
                // Path_INC is joined by plain concatenation, so it must end with a separator. The
                // file is overwritten on each call and is written only for M16C, holding "#define
                // WORD INT16S _FAR *" or the same line without _FAR.
                File.WriteAllText(Utility.Path_INC + "worddefine.h",
                    string.Format("#define WORD INT16S {0} *",
                    IsM16C_32_Addr ? "_FAR" : ""));
            }
        }

        //取工具名
        public static string Exe(ToolExeEnum e)
        {
            if (GetCurCompileToolType() == CompileToolTypeEnum.M16C)
            {
                // Enum names are used as they stand: Exe(ToolExeEnum.LN) gives LN30.exe for M16C
                // and LN100.exe for R32C.
                return e.ToString() + "30.exe";
            }
            else
            {
                return e.ToString() + "100.exe";
            }
        }
        //取lib库名
        public static string Lib
        {
            get
            {
                if (GetCurCompileToolType() == CompileToolTypeEnum.M16C)
                {
                    return "nc30lib.lib";
                }
                else
                {
                    return "nc100lib.lib";
                }
            }
        }
        //创建系统内部寄存器地址文件
        public static void CreateSysRegAddrInc(List<RegRealAddr> arr)
        {
            StringBuilder sb = new StringBuilder();
            string RegTypeStr;
            foreach (var item in arr)
            {
                RegTypeStr = item.RegType.ToString();
                if (GetCurCompileToolType() == CompileToolTypeEnum.M16C)
                {
                    // Each register type gets sections named from its enum name. Only this first
                    // section carries an .org at item.Addr; the NE, F0 and FE sections that follow
                    // are declared ALIGN, each with its own _top label.
                    sb.AppendLine(string.Format(".section   {0}unit_NO,DATA", RegTypeStr));
                    sb.AppendLine(string.Format("   .org   \t{0}", item.Addr));
                    sb.AppendLine(string.Format("{0}unit_NO_top:", RegTypeStr)); sb.AppendLine(string.Format("   .section\t{0}unit_NE,DATA,ALIGN", RegTypeStr)); sb.AppendLine(string.Format("{0}unit_NE_top:", RegTypeStr));
                    sb.AppendLine(string.Format("   .section\t{0}unit_F0,DATA,ALIGN", RegTypeStr)); sb.AppendLine(string.Format("{0}unit_F0_top:", RegTypeStr));
                    sb.AppendLine(string.Format("   .section\t{0}unit_FE,DATA,ALIGN", RegTypeStr)); sb.AppendLine(string.Format("{0}unit_FE_top:", RegTypeStr));
                    sb.AppendLine("");
                }
                else
                {
                    // The R32C layout uses two sections per type: NEAR placed at item.Addr, then
                    // an aligned FAR section.
                    sb.AppendLine(string.Format(".section\t{0}unit_NEAR,DATA", RegTypeStr));
                    sb.AppendLine(string.Format("   .org   \t{0}", item.Addr));
                    sb.AppendLine(string.Format("{0}unit_NEAR_top:", RegTypeStr));
                    sb.AppendLine(string.Format(".section\t{0}unit_FAR,DATA,ALIGN", RegTypeStr)); sb.AppendLine(string.Format("{0}unit_FAR_top:", RegTypeStr));
                    sb.AppendLine("");
                }
            }

            // An empty list still overwrites the file with empty text.
            File.WriteAllText(Utility.Path_SysRegAddrFile, sb.ToString());
        }
    }

}
