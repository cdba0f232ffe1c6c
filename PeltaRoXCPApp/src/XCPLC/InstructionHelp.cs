/*
 * Builds and holds the PLC instruction set as static data and answers lookups on it. Init fills
 * InstInfoList from a cached XML file when that file reads back, and otherwise from a base XML
 * file whose entries get codes and localized descriptions from INI files before being cached. Init
 * then derives the fixed 400-slot arrays Dll_InstInfoList and Dll_InstCodeStrList and finally
 * sorts InstInfoList by UserOperatorStr, which the binary-search branch of GetInstIndex relies on.
 * Smaller and Restore let operand descriptors move between trimmed arrays and the fixed lengths
 * declared by their MarshalAs attributes, while GetAllowInfo and GetInstClassTreeNode turn the
 * same data into help text and a class-grouped tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using PeltaRo.XCPApp.Common;
using System.IO;
using System.Runtime.InteropServices;
using ZedGraph;
using System.Collections;

namespace PeltaRo.XCPApp.XCPLC
{
    public class InstructionHelp
    {
        /// <summary>
        /// Localized strings shared by every help-text method below.
        /// </summary>
        static PeltaRo.XCPApp.Common.MultiLanguage.LangInstHelpStruct Lang = PeltaRo.XCPApp.Common.MultiLanguage.LangInstHelp;

        //指令类型定义
        public enum OperatorClassEnum
        {
            None = 0,
            LD = 1,
            AND = 2,
            OR = 3,
            ANDLD = 4,
            ORLD = 5,
            MCS = 6,
            MCR = 7,
            Other = 8,
            Out = 9
        }

        /// <summary>
        /// Indexed by the byte value of RegObjectEnum, so for example FD = 11 maps to "FD". Slots
        /// 6–8 all read "C" and 13–15 all read "CD", so the three counter kinds share one display
        /// name. Slots 18–21 are empty, and FS = 25 is the last valid index.
        /// </summary>
        static string[] RegObjectName = new string[]{"", 
		"X", 
		"Y", 
		"M", 
		"S", 
		"T", 
		"C", 
		"C", 
		"C",
		"M8000",
		 "D", 
		 "FD", 
		 "TD", 
		 "CD", 
		 "CD", 
		 "CD", 
		 "D8000", 
		 "FD8000",
        "",
        "",
        "",
        "",
        "ID",
         "QD",
         "ED",
         "FS"
		 };
        /// <summary>
        /// Values 18–21 are skipped, which matches the empty slots in RegObjectName.
        /// </summary>
        public enum RegObjectEnum : byte
        {
            None = 0,
            X = 1,	// 物理输入X
            Y = 2,	// 物理输出Y 
            M = 3,	// 中间继电器M
            S = 4,	// 状态位S 
            T = 5,	// 定时器T 
            C_16 = 6,	// 内部计数器C  16位 
            C_32 = 7,	// 内部计数器C  32位 
            C_H = 8,	//高速计数器C 
            SM = 9,	//系统内部标志位Const
            D = 10,	// 数据寄存器D 
            FD = 11,	// 浮点数寄存器FD  
            TD = 12,	//定时器的值TD    
            CD_16 = 13, // 内部计数器C  16
            CD_32 = 14,	// 内部计数器C  32 
            CD_H = 15,	// 高速计数器C 
            SD = 16,	//系统内部状态值Const
            SFD = 17, // 常量浮点数Const
            ID = 22,
            QD = 23,
            ED = 24,
            FS = 25
        };
        public enum OperandTypeEnum : byte
        {
            不支持 = 0,
            整数16位 = 1,
            整数32位 = 2,            //32位整数
            浮点32位 = 3,           //32位浮点
            对象 = 4,                //对象
            带偏移的对象 = 5,              //带偏移的对象
            字对象的位 = 6,                 //字对象的位
            位对象合成的字 = 7,                      //位对象合成的字
            带偏移的字对象的位 = 8,           //带偏移的字对象的位
            带偏移的位对象合成的字 = 9,                //带偏移的位对象合成的字
            /// <summary>
            /// Values 10 and 11 are also compared, as bytes, against Operand_InfoStruct.LabelType
            /// in GetAllowInfo.
            /// </summary>
            普通标号 = 10,                //普通标号
            中断标号 = 11,                //中断标号

        };

        /// <summary>
        /// Each array is a zero-terminated list while at its full length of 30: the first 不支持 or
        /// None entry ends the meaningful part.
        /// </summary>
        [Serializable]
        public struct Object_InfoStruct // 指令操作数要求
        {
            const int MaxOperandTypeNum = 30;
            const int MaxBitObjTypeNum = 30;
            const int MaxWordObjTypeNum = 30;
            // 限定操作数类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxOperandTypeNum)]
            public OperandTypeEnum[] OperandType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxBitObjTypeNum)]
            public  RegObjectEnum[] BitObjType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxWordObjTypeNum)]
            public  RegObjectEnum[] WordObjType;
            /// <summary>
            /// Cuts each array at its first zero entry and leaves it at 30 if there is none. For
            /// example, {整数16位, 浮点32位, 不支持, …} becomes length 2. Each array must hold at least 30
            /// entries, as after Restore, or the loop indexes past its end. Because this is a
            /// struct, the caller must store the returned copy.
            /// </summary>
            public Object_InfoStruct Smaller()
            {
                for (int i = 0; i < MaxOperandTypeNum; i++)
                {
                    if (OperandType[i] == OperandTypeEnum.不支持)
                    {
                        Array.Resize(ref OperandType, i);
                        break;
                    }
                }
                for (int i = 0; i < MaxBitObjTypeNum; i++)
                {
                    if (BitObjType[i] == RegObjectEnum.None)
                    {
                        Array.Resize(ref BitObjType, i);
                        break;
                    }
                }
                for (int i = 0; i < MaxWordObjTypeNum; i++)
                {
                    if (WordObjType[i] == RegObjectEnum.None)
                    {
                        Array.Resize(ref WordObjType, i);
                        break;
                    }
                }
                return this;
            }
            /// <summary>
            /// Pads each array back to its fixed length with zero entries (不支持 or None), keeping
            /// the existing ones. A null field gets a fresh zero-filled array.
            /// </summary>
            public Object_InfoStruct Restore()
            {
                Array.Resize(ref OperandType, MaxOperandTypeNum);
                Array.Resize(ref BitObjType, MaxBitObjTypeNum);
                Array.Resize(ref WordObjType, MaxWordObjTypeNum);
                return this;
            }
        }

        [Serializable]
        public struct Operand_InfoStruct
        {
            /// <summary>
            /// Size flags: BitNotWord == 1 means a bit operand. Otherwise WordNotDWord == 1 means a
            /// word, and anything else a double word. GetAllowInfo, GetInstName and
            /// GetStrOperandType all read them in this order.
            /// </summary>
            public Byte BitNotWord;
            public Byte WordNotDWord;
            public Byte ConstantType; // 允许常量
            public Object_InfoStruct Object;  // 操作数要求信息；
            public Byte LabelType;

            /// <summary>
            /// Fills five slots (size or label kind, constant permission, operand types, bit
            /// objects, word objects) and numbers only the non-empty ones. A bit operand that
            /// allows constants and X,Y objects yields
            /// "1.&lt;bit&gt;\r\n2.&lt;constant&gt;\r\n3.&lt;bit&gt;:X,Y\r\n".
            /// </summary>
            public string GetAllowInfo()
            {
                string Info = "";
                string[] Types = new string[5];

                for (int i = 0; i < Types.Length; i++)
                {
                    Types[i] = "";
                }

                if (BitNotWord == 1)
                {
                    Types[0] = Lang.BitOperator;
                }
                else if (WordNotDWord == 1)
                {
                    Types[0] = Lang.WordOperator;
                }
                else
                {
                    Types[0] = Lang.DWordOperator;
                }

                // Only LabelType 10 or 11 replaces the size text; any other non-zero value leaves
                // it as set above.
                if (LabelType > 0)
                {
                    switch (LabelType)
                    {
                        case (byte)OperandTypeEnum.普通标号:
                            Types[0] = Lang.AllowPLabel;
                            break;
                        case (byte)OperandTypeEnum.中断标号:
                            Types[0] = Lang.AllowILabel;
                            break;
                    }
                }
                if (ConstantType == 1)
                {
                    Types[1] = Lang.AllowConstant;
                }

                for (int j = 0; j < Object.OperandType.Length; j++)
                {
                    if (Object.OperandType[j] != OperandTypeEnum.不支持)
                    {
                        if (Types[2] == "") Types[2] = Lang.OperatorType + ":";
                        // Lang.OperandType.Type is indexed by the enum's byte value, so it must
                        // cover every OperandTypeEnum value in use.
                        Types[2] += Lang.OperandType.Type[(byte)Object.OperandType[j]] + ",";
                    }
                }
                // Drops the trailing comma left by the loop.
                if (Types[2].Length > 0)
                    Types[2] = Types[2].Substring(0, Types[2].Length - 1);

                // Once any C entry has been written, every later C entry is skipped, even after
                // other objects. For example, {X, C_16, Y, C_32} gives "X,C,Y".
                string lastobj = "";
                for (int j = 0; j < Object.BitObjType.Length; j++)
                {
                    if (Object.BitObjType[j] != RegObjectEnum.None)
                    {
                        if (Types[3] == "") Types[3] = Lang.BitOperator + ":";
                        if (lastobj == "C")
                        {
                            if (RegObjectName[(byte)Object.BitObjType[j]] == "C") continue;
                        }
                        if (RegObjectName[(byte)Object.BitObjType[j]] == "C")
                        {
                            lastobj = "C";
                        }
                        Types[3] += RegObjectName[(byte)Object.BitObjType[j]] + ",";
                    }
                }
                if (Types[3].Length > 0)
                    Types[3] = Types[3].Substring(0, Types[3].Length - 1);

                // Same de-duplication as for bit objects, applied to the three "CD" word-counter
                // kinds.
                lastobj = "";
                for (int j = 0; j < Object.WordObjType.Length; j++)
                {
                    if (Object.WordObjType[j] != RegObjectEnum.None)
                    {
                        if (Types[4] == "") Types[4] = Lang.WordOperator + ":";
                        if (lastobj == "CD")
                        {
                            if (RegObjectName[(byte)Object.WordObjType[j]] == "CD") continue;
                        }
                        if (RegObjectName[(byte)Object.WordObjType[j]] == "CD")
                        {
                            lastobj = "CD";
                        }
                        Types[4] += RegObjectName[(byte)Object.WordObjType[j]] + ",";
                    }
                }
                if (Types[4].Length > 0)
                    Types[4] = Types[4].Substring(0, Types[4].Length - 1);

                // k counts only the printed slots, so the numbering has no gaps when some slots
                // are empty.
                int k = 0;
                for (int i = 0; i < Types.Length; i++)
                {
                    if (Types[i] != "")
                    {
                        Info += ++k + "." + Types[i] + "\r\n";
                    }
                }
                return Info;
            }
        }
        /// <summary>
        /// 输入类型
        /// CTU,CTD 和 CTUD输入0 = 计数加数，输入1 = 计数复位，输入2 = 计数减数
        /// 移位寄存器  移位SFTL SFTR 输入0 = 移位脉冲
        /// CTU、CRD、CTUD、SFTL、SFTR  输出为0 = 出错BOOL，1 = 位
        /// 输出为当前计数值DINT
        /// ON、OFF、P、N     输出为0 = 位
        /// </summary>
        public enum InputTypeEnum
        {
            None = 0,
            NormalON,                     //常开触点、线圈
            NormalOFF,                 //常闭触点、线圈
            Equal,                  //等于触点、线圈
            NotEqual,                  // "<>"
            Little,                  // "<"
            Great,                  // ">"
            GreatEqual,                  // ">="
            LittleEqual,                  // "<="
            DirectON,              //直通
            DirectOFF,          //取反
            UpPulse,
            DownPulse,
            DWEqual,
            DWNotEqual,
            DWLittle,
            DWGreat,
            DWGreatEqual,    //">="
            DWLittleEqual,    // "<="
            SetON,//线圈SET
            ResetOFF,//线圈RESET
        };

        public InstructionHelp()
        {
        }

        //触发类型
        //高电平有效线圈 OUTPUT_TRIGGER_HIGH_LEVEL，
        //低电平有效线圈	OUTPUT_TRIGGER_LOW_LEVEL，
        //上升沿有效线圈	OUTPUT_TRIGGER_RISING，
        //下降沿有效线圈  OUTPUT_TRIGGER_FALLING，
        public enum TriggerTypeEnum
        {
            None = 0,
            HIGHLEVEL,
            LOWLEVEL,
            RISING,
            FALLING
        }
        //指令类型
        //Input = 输入指令， Output = 输出指令 ，Label = 标签
        public enum InstTypeEnum
        {
            None = 0,
            Input,
            Output,
            Label,
            Descrip
        }

        public enum InstPermitType
        {
            None = 0,
            AllPermit,//	全允许
            MainListForbid,//	主程序禁止
            BlockListForbid,//	功能块禁止
            AllForbid   // 全禁止		
        }
        /// <summary>
        /// Fixed layout declared through MarshalAs: a 10-char string field and exactly 7 operand
        /// slots. Smaller and Restore convert between this and trimmed arrays.
        /// </summary>
        [Serializable]
        public struct Dll_InstInfoStruct
        {
            public UInt16 OperatorCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string UserOperatorStr; // 指令字符串
            public OperatorClassEnum OperatorClass;
            public InstTypeEnum InstType;
            public InputTypeEnum InputType;
            public TriggerTypeEnum TriggerType;
            public Byte ConditionNum;   // 条件个数
            public Byte OperandNum;     // 操作数个数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public Operand_InfoStruct[] Operand;
            public Byte TGPos;// byte 0 none,1 in 2 out
            public InstPermitType InstPermit;
            /// <summary>
            /// Trims Operand to OperandNum entries and then trims each remaining operand's object
            /// lists. Writing the result back to Operand[i].Object stores the trimmed struct copy.
            /// </summary>
            public Dll_InstInfoStruct Smaller()
            {
                Array.Resize(ref this.Operand, OperandNum);

                for (int i = 0; i < OperandNum; i++)
                {
                    Operand[i].Object = Operand[i].Object.Smaller();
                }
                return this;
            }
            /// <summary>
            /// Pads Operand to 7 slots and each object list to 30. Added operand slots start with
            /// null arrays, which Restore replaces with zero-filled ones.
            /// </summary>
            public Dll_InstInfoStruct Restore()
            {
                Array.Resize(ref Operand, 7);
                for (int i = 0; i < 7; i++)
                {
                    Operand[i].Object = Operand[i].Object.Restore();
                }
                return this;
            }
        }

        /// <summary>
        /// Filled by InitDll_InstCodeInfo. Slots beyond the loaded instruction count stay default.
        /// </summary>
        public static Dll_InstInfoStruct[] Dll_InstInfoList;

        [Serializable]
        public struct InstInfoStruct
        {
            public String OperatorCode;   // 符号助记符
            public UInt16 OperatorCodeNum;// 指令码 对应Dll_InstInfoStruct的OperatorCode
            public string UserOperatorStr;        // 指令字符串 行文本程序就是写这个字

            public int InstClass;// 指令分到的类别
            public string Description; // 指令描述
            public OperatorClassEnum OperatorClass; // LD RD,....
            public InstTypeEnum InstType;// 指令类型:输入，输出
            public InputTypeEnum InputType;     // 输入类型
            public TriggerTypeEnum TriggerType; // 输出触发类型
            public Byte ConditionNum;           // 条件个数
            public Operand_InfoStruct[] Operand;// 操作数信息
            public Byte TGPos;// byte 0 none,1 in 2 out  输入输出指令时需要用到
            public InstPermitType InstPermit;// //	run control
            /// <summary>
            /// Index is zero-based but is shown one-based, so index 0 prints operand 1. An index
            /// out of range returns "".
            /// </summary>
            public string GetOperandAllowInfo(int Index)
            {
                if (Index < Operand.Length && Index >= 0)
                    return Lang.Operand + " " + (Index + 1).ToString() + "\r\n" + Operand[Index].GetAllowInfo();
                return "";
            }

            /// <summary>
            /// 获取指令名
            /// e.g. ADD BIT BIT BIT 
            /// </summary>
            /// <returns></returns>
            public string GetInstName()
            {
                string InstName = this.UserOperatorStr + " ";
                for (int i = 0; i < Operand.Length; i++)
                {
                    string typestr;
                    if (Operand[i].BitNotWord == 1)
                        typestr = "BIT";
                    else if (Operand[i].WordNotDWord == 1)
                        typestr = "WORD";
                    else typestr = "DWORD";
                    if (i < Operand.Length - 1)
                        typestr += " ";
                    InstName += typestr;
                }
                return InstName;
            }

            /// <summary>
            /// OperandNum is taken from the unpadded array first, so it keeps the real count, for
            /// example 3, while Restore pads Operand to 7. The return value of Restore is dropped
            /// because the call already changes the local ret.
            /// </summary>
            public Dll_InstInfoStruct GetDll_InstInfoStruct()
            {
                Dll_InstInfoStruct ret = new Dll_InstInfoStruct();

                ret.ConditionNum = ConditionNum;
                ret.InputType = InputType;
                ret.InstType = InstType;
                ret.Operand = Operand;
                ret.OperandNum = (byte)Operand.Length;
                ret.OperatorClass = OperatorClass;
                ret.OperatorCode = OperatorCodeNum;
                ret.TriggerType = TriggerType;
                ret.UserOperatorStr = UserOperatorStr;
                ret.TGPos = TGPos;
                ret.InstPermit = InstPermit;
                ret.Restore();
                return ret;
            }

            /// <summary>
            /// One character per operand, "0" for bit and "1" for word or double word; bit, word,
            /// dword gives "011". Together with UserOperatorStr this tells overloads of the same
            /// mnemonic apart in GetInstIndex.
            /// </summary>
            public string GetStrOperandType()
            {
                string OpTypes = "";
                for (int i = 0; i < Operand.Length; i++)
                {
                    if (Operand[i].BitNotWord == 1)
                        OpTypes += "0";
                    else OpTypes += "1";
                }
                return OpTypes;
            }
        }

        /// <summary>
        /// Holds the instruction set in load order until the end of Init, then sorted by
        /// UserOperatorStr.
        /// </summary>
        public static List<InstInfoStruct> InstInfoList = new List<InstInfoStruct>();

        [Serializable]
        public struct InstInfoAccXML
        {
            public List<InstInfoStruct> InstInfoList;
            /// <summary>
            /// Wraps the list in this struct so that the XML helper serializes it to the cache
            /// path.
            /// </summary>
            public static void Write(List<InstInfoStruct> mInstInfoList)
            {
                InstInfoAccXML a = new InstInfoAccXML();
                a.InstInfoList = mInstInfoList;
                Utility.WriteObjectToXMLFile(a, Utility.Path_Acc_InstInfoFile, true);
            }
            /// <summary>
            /// Returns the helper's success flag. The out list is whatever the wrapper holds after
            /// the read.
            /// </summary>
            public static bool Read(out List<InstInfoStruct> mInstInfoList)
            {
                bool ret;
                InstInfoAccXML a = new InstInfoAccXML();
                object FromFileInfo = a;
                ret = Utility.ReadObjectFromXMLFile(ref FromFileInfo, Utility.Path_Acc_InstInfoFile, true);
                a = (InstInfoAccXML)FromFileInfo;
                mInstInfoList = a.InstInfoList;
                return ret;
            }
        }
        [Serializable]
        public struct InstInfoXML
        {
            public List<InstInfoStruct> InstInfoList;
        }
        /// <summary>
        /// 初始化指令集
        /// </summary>
        public static void Init()
        {
            // Makes Init run once. A load that produced an empty list lets a later call try again.
            if (InstInfoList.Count > 0)
            {
                return;//Init函数只调用一次
            }

            bool accinstok = false;
            // The cached file is preferred. When it is missing or does not read back, the list is
            // rebuilt from the base XML and INI files.
            if (System.IO.File.Exists(Utility.Path_Acc_InstInfoFile))
            {
                accinstok = InstInfoAccXML.Read(out InstInfoList);
            }
            if (!accinstok)
            {
                IniClass MyInstCodeIniClass = new IniClass(Utility.Path_InstCodeIniFile, Encoding.Default);
                PeltaRo.XCPApp.Common.IniClass MyLanguageManager = new PeltaRo.XCPApp.Common.IniClass(PeltaRo.XCPApp.Common.MultiLanguage.IniFilePath, Encoding.Default);

                InstInfoXML Temp_Info = new InstInfoXML();
                object FromFileInfo = Temp_Info;
                // The result of this read is not checked, so the loop below works on whatever list
                // the helper produced.
                Utility.ReadObjectFromXMLFile(ref FromFileInfo, Utility.Path_InstInfoXMLFile, false);
                Temp_Info = (InstInfoXML)FromFileInfo;
                InstInfoList = Temp_Info.InstInfoList;

                // List<T> returns struct copies, so each entry is copied, changed and written
                // back; changing InstInfoList[i] directly would not compile.
                for (int i = 0; i < InstInfoList.Count; i++)
                {
                    InstInfoStruct t = InstInfoList[i];
                    // The mnemonic OperatorCode is the key in both the "InstCode" and the
                    // "InstDescription" INI sections.
                    t.OperatorCodeNum = (UInt16)MyInstCodeIniClass.ReadIntValue("InstCode", InstInfoList[i].OperatorCode);
                    t.Description = MyLanguageManager.ReadLangStrValue("InstDescription", InstInfoList[i].OperatorCode);
                    InstInfoList[i] = t;
                }
                // Writing the cache means the next start takes the faster cached branch.
                InstInfoAccXML.Write(InstInfoList);
            }
            // The Dll arrays are built before sorting, so their slot order follows load order, not
            // the sorted InstInfoList.
            InitDll_InstCodeInfo();

            // Sorting with the same comparer that GetInstIndex passes to BinarySearch keeps the
            // two consistent.
            SortOperatorStr S1 = new SortOperatorStr();
            InstInfoList.Sort(S1);
        }

        public struct Dll_InstCodeStrStruct
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string InstStr; // 指令字符串
            public UInt16 InstCodeNo;
        }
        public static Dll_InstCodeStrStruct[] Dll_InstCodeStrList;
        /// <summary>
        /// Copies the list into 400 fixed slots; a list longer than 400 throws
        /// IndexOutOfRangeException. Each code-string slot pairs the mnemonic with its numeric
        /// code.
        /// </summary>
        private static void InitDll_InstCodeInfo()
        {
            Dll_InstInfoList = new Dll_InstInfoStruct[400];
            Dll_InstCodeStrList = new Dll_InstCodeStrStruct[400];
            for (int i = 0; i < InstInfoList.Count; i++)
            {
                Dll_InstInfoList[i] = InstInfoList[i].GetDll_InstInfoStruct();
                Dll_InstCodeStrList[i].InstStr = InstInfoList[i].OperatorCode;
                Dll_InstCodeStrList[i].InstCodeNo = InstInfoList[i].OperatorCodeNum;
            }
        }

        /// <summary>
        /// Linear search on exact name and operand-type string, returning -1 when nothing matches.
        /// </summary>
        public static int GetInstIndex(string InstName, string OperandTypes)
        {
            return InstInfoList.FindIndex(
              delegate(InstInfoStruct info)
              {
                  return InstName == info.UserOperatorStr && OperandTypes == info.GetStrOperandType();
              });
        }
        /// <summary>
        /// When LadNode parses the text (code 0), matches on operator and operand-type string, and
        /// returns -1 if none fits. Otherwise it binary-searches by name only, which can land on
        /// any overload with that name. A miss there returns the negative bitwise complement of the
        /// insertion point rather than -1.
        /// </summary>
        public static int GetInstIndex(string InstName)
        {
            int index = -1;
            LadNode Node = new LadNode("");
            if ((ushort)Node.EditLadNode(InstName) == 0)
            {
                for (int i = 0; i < InstInfoList.Count; i++)
                {
                    if (Node.Operator == InstInfoList[i].UserOperatorStr)
                    {
                        if (Node.GetStrOperandType() == InstInfoList[i].GetStrOperandType())
                        {
                            index = i; break;
                        }
                    }
                }
            }
            else
            {// 二分查找 							
                InstInfoStruct TInfo = new InstInfoStruct();
                TInfo.UserOperatorStr = InstName;
                index = InstInfoList.BinarySearch(TInfo, new SortOperatorStr());
            }
            return index;
        }

        /// <summary>
        /// 获取按类别分组的指令树
        /// </summary>
        /// <returns></returns>
        public static TreeNode GetInstClassTreeNode()
        {
            // Class numbers start at 1, so Lang.InstClass[0] gets no node, and instructions with
            // InstClass 0 or beyond the array never appear. Each class node's Tag holds its index,
            // and each instruction node's Tag holds a boxed copy of its struct.
            TreeNode RootNode = new TreeNode(Lang.Class);
            for (int i = 1; i < Lang.InstClass.Length; i++)
            {
                TreeNode ClassNode = RootNode.Nodes.Add(Lang.InstClass[i]);
                ClassNode.Tag = i;
                ClassNode.ImageIndex = 0;
                for (int j = 0; j < InstInfoList.Count; j++)
                {
                    if (InstInfoList[j].InstClass == i)
                    {
                        TreeNode InstNode = ClassNode.Nodes.Add(string.Format("{0}({1})", InstInfoList[j].Description, InstInfoList[j].UserOperatorStr));
                        InstNode.ToolTipText = InstInfoList[j].Description;
                        InstNode.Tag = InstInfoList[j];
                        InstNode.ImageIndex = 1;
                    }
                }
            }
            RootNode.Expand();
            return RootNode;
        }

        /// <summary>
        /// Uses string.CompareTo, which is culture-sensitive, and the same comparer serves Sort and
        /// BinarySearch. A null UserOperatorStr on the left side throws.
        /// </summary>
        private class SortOperatorStr : IComparer<InstInfoStruct>
        {
            int IComparer<InstInfoStruct>.Compare(InstInfoStruct a, InstInfoStruct b)
            {
                return a.UserOperatorStr.CompareTo(b.UserOperatorStr);
            }
        }

    }
}
