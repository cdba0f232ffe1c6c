/*
 * Wraps the native "trans" and "UpdateVer" libraries for the PLC editor: ladder and
 * instruction-list translation, grammar checks, code generation, project save and load,
 * function-block name tables and operand parsing. Most members are bare P/Invoke declarations. The
 * managed wrappers add the marshalling the native side needs: copying a LadNode grid into
 * unmanaged memory and back, padding names into fixed 256-char rows, and turning native return
 * codes into localized text or ErrCodeEnum values. Operand text goes through GetOperandCodeType,
 * which calls MonOpChk, then refines the native operand type and sets a word/bit flag; the
 * register-number and monitoring helpers build on it. InstInfo is a logic-free holder for one
 * instruction's text, step counts and error.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security;
using PeltaRo.XCPApp.Common;
using System.Data;
using static PeltaRo.XCPApp.Common.MultiLanguage;
using System.IO;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// Static gateway to the native libraries. Its private extern declarations are reached only
    /// through the managed wrappers in this class, which own the unmanaged buffers and build the
    /// error text.
    /// </summary>
    internal class DllFunc
    {
        /// <summary>
        /// Passed straight to the native permission check, so its byte base type sets the size of
        /// the argument. The managed wrapper also uses it to pick which localized message to build.
        /// </summary>
        public enum CheckInstCondition:byte
        {
            Main=0,
            SBlock=1
        }

        [DllImport("trans")]
        public static extern int CheckSelectSerialModel(int SeralNo, int ModelNo);

        /// <summary>
        /// [In, Out] on both arrays means the native side's writes into the caller's
        /// instruction-info and code-string arrays are copied back after the call.
        /// </summary>
        [DllImport("trans")]
        public static extern void ReadIniFile(int SeralNo, int ModelNo, string SerialPath, string HardWarePath, string ModelPath, int InstNum,
                                     [In, Out]InstructionHelp.Dll_InstInfoStruct[] mInstInfo,
                                     [In, Out]InstructionHelp.Dll_InstCodeStrStruct[] mInstCodestr);


        /// <summary>
        /// VBByRefStr lets the native side rewrite the string, and the changed text comes back
        /// through list.
        /// </summary>
        [DllImport("trans")]
        public static extern int OneCmd2Obj([MarshalAs(UnmanagedType.VBByRefStr)] ref string list,
                                               out int Info);

        /// <summary>
        /// Allocates room for exactly one LadNode in unmanaged memory and lets the native call fill
        /// it. It then reads the node back with NodeFromNative so the full raw Operand bytes
        /// survive, and returns the native count unchanged. The finally block frees the memory even
        /// if reading the node throws.
        /// </summary>
        public static int Analog1Cmd(string list, out LadNode pNode)
        {
            // Marshal.SizeOf follows the marshalling layout declared on LadNode, so the block
            // matches what the native side writes.
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LadNode)));
            try
            {
                int Steps = Analog1Cmd(list, p);
                pNode = NodeFromNative(p);
                return Steps;
            }
            finally { Marshal.FreeHGlobal(p); }
        }

        [DllImport("trans")]
        private static extern int Analog1Cmd(string list, IntPtr pNode);

        [DllImport("trans")]
        private static extern int CheckInstIsPermit(string list, CheckInstCondition InstCondition);

        /// <summary>
        /// The native check returns 0 for a permitted instruction, and any other value counts as
        /// refused. ErrInfo is the empty string when permitted; otherwise it holds a localized "not
        /// allowed" message for the main ladder/instruction editor or for a sequence block.
        /// </summary>
        public static bool CheckInstIsPermit(string list, CheckInstCondition InstCondition, out string ErrInfo)
        {
            bool bPermit = CheckInstIsPermit(list, InstCondition) == 0;

            ErrInfo = "";
            if (!bPermit)
            {
                if (InstCondition == CheckInstCondition.Main)
                {
                    ErrInfo = LangLadForm.LadEdit + "/" + LangLadForm.InstEdit + " " + LangUtility.NotAllow;
                }
                else
                {
                    ErrInfo = LangSBlock.SBlock + " " + LangUtility.NotAllow;
                }
            }
            return bPermit;
        }

        /// <summary>
        /// Copies the whole grid (every row of dimension 0), not just Rows, because the native call
        /// may change Rows through ref. NodesFromNative in the finally block writes every node back
        /// into PrgNodesEdit and frees the block, so native edits reach the caller even when an
        /// error code is returned.
        /// </summary>
        public static int translad(string lpFileName, [In, Out]LadNode[,] PrgNodesEdit, ref int Rows, out int ErrAdr, out int ErrType)
        {
            IntPtr p = NodesToNative(PrgNodesEdit, PrgNodesEdit.GetLength(0));
            try { return translad(lpFileName, p, ref Rows, out ErrAdr, out ErrType); }
            finally { NodesFromNative(p, PrgNodesEdit); }
        }

        /// <summary>
        /// Copies only the first Rows rows and frees the block without reading it back, so
        /// PrgNodesEdit is never changed by this call.
        /// </summary>
        public static int translist(string lpFileName, LadNode[,] PrgNodesEdit, int Rows, out int ErrCode, out int ErrRow, out int ErrCol)
        {
            IntPtr p = NodesToNative(PrgNodesEdit, Rows);
            try { return translist(lpFileName, p, Rows, out ErrCode, out ErrRow, out ErrCol); }
            finally { Marshal.FreeHGlobal(p); }
        }

        /// <summary>
        /// Like translad, the whole grid goes out and comes back through NodesFromNative, while
        /// only Rows is passed to the native side as the row count to process.
        /// </summary>
        public static int LadderToI(string lpFileName, [In, Out]LadNode[,] PrgNodesEdit, int Rows, out int ErrCode, out int ErrRow, out int ErrCol)
        {
            IntPtr p = NodesToNative(PrgNodesEdit, PrgNodesEdit.GetLength(0));
            try { return LadderToI(lpFileName, p, Rows, out ErrCode, out ErrRow, out ErrCol); }
            finally { NodesFromNative(p, PrgNodesEdit); }
        }

        /// <summary>
        /// These private externs take the row-major block built by NodesToNative instead of a
        /// managed array.
        /// </summary>
        [DllImport("trans")]
        private static extern int translad(string lpFileName, IntPtr PrgNodesEdit, ref int Rows, out int ErrAdr, out int ErrType);
        [DllImport("trans")]
        private static extern int translist(string lpFileName, IntPtr PrgNodesEdit, int Rows, out int ErrCode, out int ErrRow, out int ErrCol);
        [DllImport("trans")]
        private static extern int LadderToI(string lpFileName, IntPtr PrgNodesEdit, int Rows, out int ErrCode, out int ErrRow, out int ErrCol);

        /// <summary>
        /// Mono copies a LadNode[,] argument onto its own stack (too small for thousands of nodes)
        /// and never copies it back, and it marshals the Operand chars as one string, so only the
        /// first operand would pass. Nodes therefore go to native code through memory of their
        /// own, Operand byte by byte: the first Rows rows of a grid, row by row.
        /// </summary>
        private static IntPtr NodesToNative(LadNode[,] Nodes, int Rows)
        {
            // Allocates at least one row even when Rows is 0, so AllocHGlobal never receives a
            // zero size; in that case the loop below writes nothing. Nodes go in row-major order:
            // with Cols = 10, i = 23 is row 2, column 3, at byte offset 23 * Size.
            int Size = Marshal.SizeOf(typeof(LadNode)), Cols = Nodes.GetLength(1);
            IntPtr p = Marshal.AllocHGlobal(Size * Cols * Math.Max(Rows, 1));
            // One scratch buffer is reused for every node. Each char is cut to its low byte, and
            // positions past the node's own Operand are set to 0, so nothing from the previous
            // node remains. Characters beyond the buffer length are dropped.
            byte[] Operand = new byte[LadNode.MaxOperandCount * LadNode.PerOperandStrLen];
            for (int i = 0; i < Rows * Cols; i++)
            {
                LadNode Node = Nodes[i / Cols, i % Cols];
                // fDeleteOld is false because the block comes fresh from AllocHGlobal and holds
                // nothing to release. The Operand field written here is then overwritten byte by
                // byte below.
                Marshal.StructureToPtr(Node, p + i * Size, false);
                for (int k = 0; k < Operand.Length; k++)
                {
                    Operand[k] = k < Node.Operand.Length ? (byte)Node.Operand[k] : (byte)0;
                }
                Marshal.Copy(Operand, 0, p + i * Size + (int)Marshal.OffsetOf(typeof(LadNode), "Operand"), Operand.Length);
            }
            return p;
        }

        /// <summary>
        /// Reads the struct, then replaces Operand with every raw byte of the native field, each
        /// widened to a char. The resulting array therefore always has MaxOperandCount *
        /// PerOperandStrLen entries, trailing zeros included.
        /// </summary>
        private static LadNode NodeFromNative(IntPtr p)
        {
            LadNode Node = (LadNode)Marshal.PtrToStructure(p, typeof(LadNode));
            byte[] Operand = new byte[LadNode.MaxOperandCount * LadNode.PerOperandStrLen];
            Marshal.Copy(p + (int)Marshal.OffsetOf(typeof(LadNode), "Operand"), Operand, 0, Operand.Length);
            Node.Operand = Array.ConvertAll(Operand, b => (char)b);
            return Node;
        }

        /// <summary>
        /// Reads Nodes.Length nodes, so the block must hold the whole grid, which is why translad
        /// and LadderToI copy all rows out. This method also frees p, so callers must not free it
        /// again.
        /// </summary>
        private static void NodesFromNative(IntPtr p, LadNode[,] Nodes)
        {
            int Size = Marshal.SizeOf(typeof(LadNode)), Cols = Nodes.GetLength(1);
            for (int i = 0; i < Nodes.Length; i++)
            {
                Nodes[i / Cols, i % Cols] = NodeFromNative(p + i * Size);
            }
            Marshal.FreeHGlobal(p);
        }

        [DllImport("trans")]
        public static extern int ListToI(string lpFileName, out int ErrAdr, out int ErrType);

        [DllImport("trans")]
        public static extern int IMakeList(string lpFileName, out int ErrCode, out int ErrRow, out int ErrCol);

        [DllImport("trans")]
        public static extern int Gram_Check(out int TrigNodeNOMax, out int ErrType, out int ConflictResources, int BDConfig, short HWVer);
        [DllImport("trans")]
        public static extern int AddSequenceBlockPluseToConfigTable(string YNum, short InstCode, out int ErrInfo, out int ConflictResources);

        [DllImport("trans")]
        public static extern int XC_AddUart3DefaultConfig(ref int ErrType);

        /// <summary>
        /// Maps a native conflict code to text. 0 gives "", 10–19 give TA0–TA9, 20–29 give TB0–TB9
        /// and 30–39 give INT0–INT9; for example 23 becomes the localized conflict label with
        /// ":TB3". Any other value falls back to a fixed, non-localized message with the raw
        /// number.
        /// </summary>
        public static string GetConflictResources(int conflictID)
        {
            if (conflictID == 0)
            {
                return "";
            }
            else if (conflictID >= 10 && conflictID <= 19)
            {
                return $"{LangCommon.ResourceConflict}:TA{conflictID - 10}";
            }//TA
            else if (conflictID >= 20 && conflictID <= 29)
            {
                return $"{LangCommon.ResourceConflict}:TB{conflictID - 20}";
            }//TB
            else if (conflictID >= 30 && conflictID <= 39)
            {
                return $"{LangCommon.ResourceConflict}:INT{conflictID - 30}";
            }//INT
            else
            {
                return "unknow resource conflict:" + conflictID;
            }
        }

        [DllImport("trans")]
        public static extern void CreateSpecFile(string lpFileName, string SysFuncbList);
        [DllImport("trans")]
        public static extern int ProjectToProcess(out int ErrType, out int TrigNodeNOMax);

        //PLC传送内部代码
        [DllImport("trans")]
        public static extern int CreateExeCode(string InternalFileName, RegRangeStruct[] RegRangeArr, uint BaseAddress, ushort ParameterStartAddr,
            string ExeFileName, string CofFileName, string InterruptFileName, out int ErrType, out short ErrInstCode, ushort VerNo);

        [DllImport("trans")]
        public static extern int CreateCommProjectFile(string UserProjectFile, string InternalFileName, string ExeFileName, string CofFileName, string InterruptFileName, string FuncbFileName,
            string TGFileName, string SBlockFileName, Byte[] Cipher, out int ErrType);

        [DllImport("trans")]
        public static extern int CreateSecretProjectFile(string UserProjectFile, string ExeFileName, string CofFileName, string InterruptFileName, string FuncbFileName,
        string TGFileName, string SBlockFileName, Byte[] Cipher, out int ErrType);

        [DllImport("trans")]
        public static extern int SaveProjectFile(byte[] ProjectBuf, string UserProjectFile, ushort SuitToolVerNo, Byte[] Cipher, out int ErrType, int PlcType);

        /// <summary>
        /// [In, Out] copies the native writes into the caller's ExecodeStoreArray back to managed
        /// memory.
        /// </summary>
        [DllImport("trans")]
        public static extern int BlockInstToExeCode(String InstFileName, out int ErrRow, out int ErrType, out int ConflictResources,
            uint BaseAddress, ushort ParameterStartAddr, [In, Out]byte[] ExecodeStoreArray, out int ExeCodeLength);

        [DllImport("trans")]
        public static extern int SaveTGFlie(String TGFileName, UInt16 TGMaxCount, out int ErrType);

        [DllImport("trans")]
        public static extern void RegAddressInfor(string lpFileName);

        [DllImport("trans")]
        public static extern void FunctionAddressInfor(string lpFileName);

        [DllImport("trans")]
        public static extern void FreeCodeSpace();

        [DllImport("trans")]
        public static extern void FreeAssistTableMemo();

        [DllImport("trans")]
        public static extern void RegNOConvert();
        
        [DllImport("trans")]
        private static extern void OperandConvertToRealRegNo(byte RegType, ref ushort RegNo);

        /// <summary>
        /// Converts only the first OperandCodeNum operand entries, rewriting each RegNo in place
        /// inside the node passed by ref.
        /// </summary>
        public static void RegNoConvertToRealRegNo(ref LadNode Node)
        {
            for (int i = 0; i < Node.OperandCodeNum; i++)
            {
                OperandConvertToRealRegNo((byte)Node.OperandCode[i].Code.RegType, ref Node.OperandCode[i].Code.RegNo);
            }
        }

        /// <summary>
        /// Parses the operand text and converts its register number through the native table,
        /// leaving the parsed operand itself unchanged. On parse failure RegType is "???" and RegNo
        /// is 0.
        /// </summary>
        public static bool RegNoConvertToRealRegNo(string Reg, out string RegType, out int RegNo)
        {
            OperandCodeType Or;
            bool bSucc = GetOperandCodeType(Reg, out Or);
            if (bSucc)
            {
                // Works on a local copy, so the native call changes only the number that is
                // returned.
                ushort MoniRegNo = Or.Code.RegNo;
                OperandConvertToRealRegNo((byte)Or.Code.RegType, ref MoniRegNo);
                RegType = Or.Code.RegType.ToString();
                RegNo = MoniRegNo;
                return true;
            }
            else
            {
                RegType = "???";
                RegNo = 0;
                return false;
            }
        }
        
        /*保存和打开*/
        [DllImport("trans")]
        private static extern int Internal_Save(string lpFileName, byte[] InfoBuf, int Len, out int ErrCode);

        [DllImport("trans")]
        private static extern int read_project(string lpFileName, [In, Out] byte[] InfoBuf, out int InfoLen, out int ErrType);

        /// <summary>
        /// Saves to the fixed internal-code path. A native return of 0 maps to OK; otherwise the
        /// native error code is cast straight to ErrCodeEnum.
        /// </summary>
        public static ErrCodeEnum Internal_Save(Byte[] PLCInfo)
        {
            int ErrCode;

            int Rtn = Internal_Save(Utility.Path_InternalCode, PLCInfo, PLCInfo.Length, out ErrCode);
            if (Rtn == 0)
            {
                return ErrCodeEnum.OK;
            }
            else
            {
                return (ErrCodeEnum)ErrCode;
            }
        }

        /// <summary>
        /// Reads into a fixed-size scratch buffer, then returns a copy trimmed to the length the
        /// native side reports. The native return code is passed through unchanged.
        /// </summary>
        public static int read_project(string lpFileName, out byte[] PLCInfo, out int ErrType)
        {
            byte[] ReadBuf = new byte[122880];
            int ReadLen;
            int ErrCode = read_project(lpFileName, ReadBuf, out ReadLen, out ErrType);

            PLCInfo = new byte[ReadLen];
            Array.Copy(ReadBuf, PLCInfo, ReadLen);
            return ErrCode;
        }

        /*FuncBlock*/
        //TransToolS     
        [DllImport("trans")]
        public static extern void ReplaceCfgToMainInterCode();

        [DllImport("trans")]
        private static extern void InitCfg_Func(char[,] FuncbNames, int Count);

        [DllImport("trans")]
        private static extern int Cfg_FuncbEdit(string FilePath, char[] CfgName, int index, out int ErrAdr, out int ErrType);

        /// <summary>
        /// Packs the names into a zero-filled [count, 256] char grid, one name per row, because the
        /// native side takes fixed-width rows. A name longer than 256 characters throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static void InitCfg_Func(string[] FuncbNames)
        {
            char[,] CharFuncbNames = new char[FuncbNames.Length, 256];
            for (int i = 0; i < FuncbNames.Length; i++)
            {
                char[] Char_FuncbName = FuncbNames[i].ToCharArray();
                for (int j = 0; j < Char_FuncbName.Length; j++)
                {
                    CharFuncbNames[i, j] = Char_FuncbName[j];
                }
            }
            InitCfg_Func(CharFuncbNames, FuncbNames.Length);
        }

        /// <summary>
        /// The name is padded into a zero-filled 256-char buffer; a longer name throws. The native
        /// side reads the list code from a file, not from memory.
        /// </summary>
        public static int Cfg_FuncbEdit(string ConfigName, string ListCode, int index, out int ErrAddr, out int ErrType)
        {
            char[] CharConfigName = new char[256];
            char[] Char_ConfigName = ConfigName.ToCharArray();
            for (int i = 0; i < Char_ConfigName.Length; i++)
            {
                CharConfigName[i] = Char_ConfigName[i];
            }
            // The file must be written before the native call, which reads this same path.
            File.WriteAllText(Utility.Path_ConfigBlockFile, ListCode);
            return Cfg_FuncbEdit(Utility.Path_ConfigBlockFile, CharConfigName, index, out ErrAddr, out ErrType);
        }

        [DllImport("trans")]
        private static extern void C_FuncbEdit(char[,] FuncbNames, int Count);

        /// <summary>
        /// Builds the native function-block name table from both FuncBlocks and TempFuncBlocks. The
        /// table has one row per zero-based ID up to the highest ID found, and each name goes into
        /// the row of its own ID. With IDs 0 and 3 the table has 4 rows, and rows 1 and 2 stay all
        /// zeros. A null mPLC does nothing.
        /// </summary>
        public static void C_FuncEdit(PLC mPLC)
        {
            int FuncCount = 0;
            int FuncMaxId = 0;
            if (mPLC != null)
            {
                for (int i = 0; i < mPLC.FuncBlocks.Count; i++)
                {
                    // The value is ID + 1, the row count needed to hold that ID.
                    FuncMaxId = mPLC.FuncBlocks[i].Info.GetFuncIDFromZero() + 1;
                    if (FuncMaxId > FuncCount)
                    {
                        FuncCount = FuncMaxId;
                    }
                }
                for (int i = 0; i < mPLC.TempFuncBlocks.Count; i++)
                {
                    FuncMaxId = mPLC.TempFuncBlocks[i].GetFuncIDFromZero() + 1;
                    if (FuncMaxId > FuncCount)
                    {
                        FuncCount = FuncMaxId;
                    }
                }

                char[,] FuncbNames = new char[FuncCount, 256];
                char[] Char_FuncbName;
                for (int i = 0; i < mPLC.FuncBlocks.Count; i++)
                {
                    Char_FuncbName = mPLC.FuncBlocks[i].Info.FuncBlockName.ToCharArray();
                    for (int j = 0; j < Char_FuncbName.Length; j++)
                    {
                        FuncbNames[mPLC.FuncBlocks[i].Info.GetFuncIDFromZero(), j] = Char_FuncbName[j];
                    }
                }
                for (int i = 0; i < mPLC.TempFuncBlocks.Count; i++)
                {
                    Char_FuncbName = mPLC.TempFuncBlocks[i].FuncBlockName.ToCharArray();
                    for (int j = 0; j < Char_FuncbName.Length; j++)
                    {
                        FuncbNames[mPLC.TempFuncBlocks[i].GetFuncIDFromZero(), j] = Char_FuncbName[j];
                    }
                }
                // Once the native table knows the new names, the open editor rechecks for errors:
                // the ladder grid when CurDGVisible, otherwise the instruction list.
                C_FuncbEdit(FuncbNames, FuncCount);
                if (mPLC.thisLadFrm != null)
                {
                    if (mPLC.thisLadFrm.CurDGVisible)
                    {
                        mPLC.thisLadFrm.CheckAllNodesErr();
                    }
                    else
                    {
                        mPLC.thisLadFrm.CheckAllInstListErr();
                    }
                }
            }
        }

        [DllImport("trans")]
        public static extern int SaveFlowCode(string FilePath);

        [DllImport("trans")]
        public static extern int OpenFlowCode(string FilePath);

        [DllImport("trans")]
        public static extern int MonOpChk(byte[] OperandBuf, out byte OperandType, out byte RegType, out ushort RegNum, out ushort OffsetNum, out byte BitOffset);

        /// <summary>
        /// Succeeds only when the native check returns 0 and the refined type can be monitored.
        /// Constants, labels and unknown native types return false even though the register fields
        /// are already filled. On success WordNum is 1; isWord is 0 for a register type whose
        /// Bit_Word flag is set and 1 otherwise, and keeps its default if no entry matches.
        /// </summary>
        public static bool GetOperandCodeType(string OperandBuf, out OperandCodeType OperandInfo)
        {
            OperandInfo = new OperandCodeType();
            // Uppercased once here so that both the native check and the first-letter tests in
            // GetDetailOperandType see uppercase letters. Encoding.Default turns the text into
            // bytes in the system ANSI code page, ended by a 0 for the native side.
            OperandBuf = OperandBuf.ToUpper();
            byte OperType;
            byte RegType;
            if (MonOpChk(Encoding.Default.GetBytes(OperandBuf + "\0"),
              out OperType, out RegType, out OperandInfo.Code.RegNo, out OperandInfo.Code.OffsetNo, out OperandInfo.Code.BitOffset) == 0)
            {
                bool bValid;
                OperandInfo.Code.OperandType = GetDetailOperandType(OperType, OperandBuf, out bValid);
                // A false CanMoni makes the whole lookup fail here, before RegType is set.
                if (!bValid)
                {
                    return false;
                }
                OperandInfo.Code.RegType = (InternalRegTypeEnum)RegType;
                //字或位，宽度
                for (int i = 0; i < RegInfo.InterRegInfo.Length; i++)
                {
                    if (OperandInfo.Code.RegType == RegInfo.InterRegInfo[i].InternalRegNo)
                    {
                        if (RegInfo.InterRegInfo[i].Bit_Word)
                        {
                            OperandInfo.isWord = 0;
                        }
                        else
                        {
                            OperandInfo.isWord = 1;
                        }
                        break;
                    }
                }
                OperandInfo.WordNum = 1;
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Like the string overload of RegNoConvertToRealRegNo, but returns the register number as
        /// parsed, without native conversion. On failure RegType is "" rather than "???".
        /// </summary>
        public static bool GetOperandCodeNameAndAddr(string Reg, out string RegType, out int RegNum)
        {
            OperandCodeType Or;
            bool bSucc = GetOperandCodeType(Reg, out Or);
            if (bSucc)
            {
                RegType = Or.Code.RegType.ToString();
                RegNum = Or.Code.RegNo;
                return true;
            }
            else
            {
                RegType = "";
                RegNum = 0;
                return false;
            }
        }

        /// <summary>
        /// Delegates the address and count to OperandCodeType.GetRegAddrAndCount once parsing
        /// succeeds. On failure MoniComm is a default struct.
        /// </summary>
        public static bool GetOperandMoniComm(string OperandBuf, out MonitorCommStruct MoniComm)
        {
            OperandCodeType Or;
            if (GetOperandCodeType(OperandBuf, out Or))
            {
                return Or.GetRegAddrAndCount(out MoniComm, OperandBuf);
            }
            else
            {
                MoniComm = new MonitorCommStruct();
                return false;
            }
        }

        /// <summary>
        /// Refines the native operand type code using the operand's first letters, which are
        /// already uppercased. For codes 4 and 5, M, X, Y and S are bit registers; T or C followed
        /// by D are word registers and without D are bit registers; any other letter is a word
        /// register. With code 4, "CD5" gives WordReg, "C5" gives BitReg and "D10" gives WordReg.
        /// Code 5 maps the same letters to the Shift variants.
        /// </summary>
        private static NodeOperandTypeEnum GetDetailOperandType(byte DllOperandType, string OperandBuf, out bool CanMoni)
        {
            CanMoni = true;
            switch (DllOperandType)
            {
                case 1:
                    CanMoni = false;
                    return NodeOperandTypeEnum.K16;
                case 4:
                    char FirC = OperandBuf[0];
                    switch (FirC)
                    {
                        case 'M':
                        case 'X':
                        case 'Y':
                        case 'S':
                            return NodeOperandTypeEnum.BitReg;

                        case 'T':
                        case 'C':
                            if (OperandBuf[1] == 'D')
                            {
                                return NodeOperandTypeEnum.WordReg;
                            }
                            else
                            {
                                return NodeOperandTypeEnum.BitReg;
                            }

                        default:
                            return NodeOperandTypeEnum.WordReg;
                    }
                case 5:
                    switch (OperandBuf[0])
                    {
                        case 'M':
                        case 'X':
                        case 'Y':
                        case 'S':
                            return NodeOperandTypeEnum.ShiftBitReg;
                        case 'T':
                        case 'C':
                            if (OperandBuf[1] == 'D')
                            {
                                return NodeOperandTypeEnum.ShiftWordReg;
                            }
                            else
                            {
                                return NodeOperandTypeEnum.ShiftBitReg;
                            }
                        default:
                            return NodeOperandTypeEnum.ShiftWordReg;
                    }
                case 6:
                    return NodeOperandTypeEnum.BitofWordReg;
                case 7:
                    return NodeOperandTypeEnum.WordRegbyBit;
                case 8:
                    return NodeOperandTypeEnum.BitofShiftWordReg;
                case 9:
                    return NodeOperandTypeEnum.WordRegbyShiftBit;
                case 10:
                case 11:
                    CanMoni = false;
                    return NodeOperandTypeEnum.LabelKind;
                default:
                    CanMoni = false;
                    return NodeOperandTypeEnum.K16;
            }
        }


        ///产品更新所需要调用的函数
        ///
        [DllImport("UpdateVer", EntryPoint = "OpenFile")]
        public static extern int D_OpenFile(string arr, ref string SerialPath, ref string HardWarePath, ref string ModelPath);

        /// <summary>
        /// Each D_ method binds through EntryPoint to a native export of the name given there, not
        /// to its managed name.
        /// </summary>
        [DllImport("UpdateVer", EntryPoint = "OtherProcess")]
        public static extern int D_OtherProcess();

        [DllImport("UpdateVer", EntryPoint = "GetPassword")]
        public static extern void D_GetPassword(ref string psw);
        
        [DllImport("UpdateVer", EntryPoint = "GetSerialNo_ModelNo")]
        public static extern void D_GetSerialNo_ModelNo(ref int rtnSerialNo, ref int rtnModelNo);

        [DllImport("UpdateVer", EntryPoint = "GetBDConfig")]
        public static extern void D_GetBDConfig(ref int rtnBD);

        [DllImport("UpdateVer", EntryPoint = "IsLadder")]
        public static extern void D_IsLadder(ref bool rtn);

        [DllImport("UpdateVer", EntryPoint = "GetInstList")]
        public static extern void D_GetInstList(ref string rtn);

        [DllImport("UpdateVer", EntryPoint = "GetRowsCount")]
        public static extern void D_GetRowsCount(ref int rtn);

        /// <summary>
        /// The old node layout is marshalled as a managed array, and [In, Out] copies the native
        /// writes back into it.
        /// </summary>
        [DllImport("UpdateVer", EntryPoint = "GetLadNodes")]
        public static extern void D_GetLadNodes([In, Out] OldLadNode25[,] PrgNodesEdit);

        [DllImport("UpdateVer", EntryPoint = "CloseFile")]
        public static extern void D_CloseFile();

        [DllImport("UpdateVer", EntryPoint = "SetIndexFirst")]
        public static extern void D_SetIndexFirst();

        [DllImport("UpdateVer", EntryPoint = "GetRegComment")]
        public static extern int D_GetRegComment(string RegName, ref int Index, ref string Comment);

        /// <summary>
        /// The two D_GetInitRegData overloads share a managed name but bind to separate native
        /// entry points, told apart by their parameter lists.
        /// </summary>
        [DllImport("UpdateVer", EntryPoint = "GetInitRegData1")]
        public static extern void D_GetInitRegData(string RegName, ref int StartIndex, ref int Len);
        [DllImport("UpdateVer", EntryPoint = "GetInitRegData2")]
        public static extern void D_GetInitRegData(string RegName, [In,Out]short[] Data);

        [DllImport("UpdateVer", EntryPoint = "GetFreeRegMoniVal")]
        public static extern void D_GetFreeRegMoniVal(ref string RegName, ref byte ViewMode, ref byte MoniMode);

    }

    /// <summary>
    /// Plain data holder with public fields and no logic beyond the empty constructor.
    /// </summary>
    public class InstInfo
    {
        public InstInfo()
        {
        }
        public string strInst;
        public int Steps;
        public int AccSteps;
        public ErrCodeEnum Err;
    }
}
