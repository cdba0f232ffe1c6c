/*
 * Models a ladder-diagram node as a marshalable struct, filled by DllFunc.Analog1Cmd from
 * instruction-list text and turned back into that text by GetStrInstList. Operand text is one flat
 * char array with a fixed-width slot per operand, each ended by '\0'; the accessors slice it by
 * operand index. DrawLadNodeSpecInfo builds a table once from app config that maps instruction
 * codes to per-operand display styles. LadNode looks that table up after resolving its InstCode.
 * The upgrade helpers, including OldLadNode25, widen arrays from older layouts (33-char slots,
 * five operands) to the current seven-operand, 40-char-slot layout.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// Per-instruction display styles for operands, keyed by the instruction's OperatorCodeNum in
    /// the static Dict.
    /// </summary>
    class DrawLadNodeSpecInfo
    {
        public static Dictionary<int, DrawLadNodeSpecInfo> Dict;
        /// <summary>
        /// Inst_MoniFloat is a comma-separated list of "name_pairs" entries, two characters per
        /// operand. The first character marks a word operand when it is 'W', and the second picks
        /// the display style. For example, "ABC_WDBH" gives two operands, word flags "10" and
        /// styles Decimal, Hex. A missing '_', an unknown style letter or a repeated instruction
        /// code throws here, which makes the type unusable.
        /// </summary>
        static DrawLadNodeSpecInfo()
        {
            Dict = new Dictionary<int, DrawLadNodeSpecInfo>();
            string[] cfgInstList = Common.AppConfig.Inst_MoniFloat.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            Array.ForEach(cfgInstList, (string cfgInst) =>
            {
                string[] arr = cfgInst.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);

                string instName = arr[0];
                string operandTypes = arr[1];
                string isWordTypes = "";

                DrawLadNodeSpecInfo info = new DrawLadNodeSpecInfo();
                // Integer division drops an odd trailing character, so it never becomes an
                // operand.
                info.OperandInfo = new WinForms.ShowStyleEnum[operandTypes.Length/2];

                for (int i = 0; i < operandTypes.Length / 2; ++i)
                {
                    isWordTypes += operandTypes[i * 2] == 'W' ? "1" : "0";
                }
                // The word-flag string must match the format LadNode.GetStrOperandType builds, or
                // the lookup resolves a different instruction variant.
                info.InstIndex = InstructionHelp.GetInstIndex(instName, isWordTypes);
                // The entry is added before its styles are filled; this works because Dict holds
                // the same object reference that the loop below completes.
                Dict.Add((int)InstructionHelp.InstInfoList[info.InstIndex].OperatorCodeNum, info);
                for (int i = 0; i < operandTypes.Length / 2; ++i)
                {
                    switch (operandTypes[i * 2 + 1])
                    {
                        case 'D': info.OperandInfo[i] = WinForms.ShowStyleEnum.Decimal; break;
                        case 'B': info.OperandInfo[i] = WinForms.ShowStyleEnum.Bin; break;
                        case 'H': info.OperandInfo[i] = WinForms.ShowStyleEnum.Hex; break;
                        case 'N': info.OperandInfo[i] = WinForms.ShowStyleEnum.NoSign; break;
                        case 'C': info.OperandInfo[i] = WinForms.ShowStyleEnum.Char; break;
                        case 'F': info.OperandInfo[i] = WinForms.ShowStyleEnum.Float; break;
                        default: throw new Exception("未处理!");
                    }
                }

            });
        }

        private int InstIndex;
        public WinForms.ShowStyleEnum[] OperandInfo;
    }

    /// <summary>
    /// The field order and sizes fix the marshaled layout. Operand holds 7 × 40 = 280 chars, and
    /// the older 33-char slot width is kept only for upgrading saved data. A default-constructed
    /// node has null arrays, so InitLadNode or the string constructor must run before any accessor
    /// indexes Operand or OperandCode.
    /// </summary>
    [Serializable]
    public struct LadNode
    {
        public const int MaxOperandCount = 7; //梯形图操作数最大长度
        public const int PerOperandStrLen_old = 33; //单个操作数字符串最大长度(老)
        public const int PerOperandStrLen =40; //单个操作数字符串最大长度
        public  NodeTypeEnum NodeType;  //整合后类型
        public ConnectLineTypeEnum ConnectLineType;
        public byte Step;   //指令步数
        public Common.ErrCodeEnum NodeInfo; //梯形图节点是否有错误信息
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
        public string Operator; //操作符
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxOperandCount * PerOperandStrLen)]
        public char[] Operand;  //操作数
        public void InitLadNode()
        {
            OperandCode = new OperandCodeType[MaxOperandCount];
            Operand = new char[MaxOperandCount * PerOperandStrLen];
        }
        /// <summary>
        /// The argument is ignored. Calling this constructor yields a zeroed node with both arrays
        /// allocated.
        /// </summary>
        public LadNode(string CallMeInit)
        {
            this = new LadNode();
            InitLadNode();
        }
        public short InstCode;  //指令码,指令查找表的数组索引
        public byte OperandCodeNum;   //操作数数量
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxOperandCount)]
        public OperandCodeType[] OperandCode; //操作数的描述结构,如操作数类型,操作数索引
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string Comment;        //注释

        [MarshalAs(UnmanagedType.IUnknown)]
        public System.Collections.ArrayList obj;

        /// <summary>
        /// Copies by re-parsing the node's instruction text rather than copying fields. For comment
        /// nodes, the leading ';' from GetStrInstList is stripped back off in EditLadNode.
        /// ConnectLineType is not carried over: EditLadNode keeps the new node's default value.
        /// </summary>
        public LadNode Copy()
        {
            LadNode mLadNode = new LadNode("");
            mLadNode.EditLadNode(this.GetStrInstList());
            return mLadNode;
        }

        /// <summary>
        /// Resolves InstCode lazily from Operator and the word-flag string when it is still zero.
        /// Because LadNode is a struct, the update only sticks on the instance it is called on, not
        /// on a copy taken from a collection.
        /// </summary>
        void FixInstCode()
        {
            if (InstCode == 0)
            {
                 int InstIndex = InstructionHelp.GetInstIndex(Operator, GetStrOperandType());
                InstCode = (short)InstructionHelp.InstInfoList[InstIndex].OperatorCodeNum;
            }            
        }

        public bool IsSpecDrawInst
        {
            get
            {
                FixInstCode();
                return DrawLadNodeSpecInfo.Dict.ContainsKey(InstCode);
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for instructions without an entry, so check IsSpecDrawInst
        /// first. The index must be below the number of operands configured for that instruction.
        /// </summary>
        public WinForms.ShowStyleEnum GetOperandSpecDrawMode(int index)
        {
            FixInstCode();
            return DrawLadNodeSpecInfo.Dict[InstCode].OperandInfo[index];
        }

        /// <summary>
        /// Sizes are normalised first. Then an operand array still in the 231-char layout (7 × 33)
        /// is repacked so each old slot starts a 40-char slot. For example, operand 2 moves from
        /// offset 66 to 80, and the extra characters stay '\0'.
        /// </summary>
        public void UpdateOperand()
        {
            this.UpdateLadNodeOptCount();
            if (Operand.Length == 231)
            {
                char[] NewChars = new char[MaxOperandCount * PerOperandStrLen];
                for (int i = 0; i < MaxOperandCount; i++)
                {
                    Array.Copy(Operand, i * PerOperandStrLen_old, NewChars, i * PerOperandStrLen, PerOperandStrLen_old);
                }
                this.Operand = NewChars;
            }
        }

        /// <summary>
        /// Runs only when the descriptor array length differs from MaxOperandCount. It reallocates
        /// both arrays at current size and keeps the leading descriptors. Characters are copied
        /// from the start at the current slot width.
        /// </summary>
        public void UpdateLadNodeOptCount()
        {
            if (OperandCode.Length != MaxOperandCount)
            {
                int CopyLen;
                OperandCodeType[] OldOptCode = OperandCode;
                char[] OldChars = Operand;
                OperandCode = new OperandCodeType[MaxOperandCount];
                Operand = new char[MaxOperandCount * PerOperandStrLen];
                if (OldOptCode.Length < MaxOperandCount)
                {
                    CopyLen = OldOptCode.Length;
                }
                else
                {
                    CopyLen = MaxOperandCount;
                }
                Array.Copy(OldOptCode, OperandCode, CopyLen);
                Array.Copy(OldChars, Operand, CopyLen * PerOperandStrLen);
            }
        }

        /// <summary>
        /// Returns indexes of operands whose type is at or after X0 in enum order and is not
        /// LabelKind. Repeated operand text is listed once: operands "D0", "D0", "D1" give [0, 2].
        /// Returns an empty list for an empty node.
        /// </summary>
        public List<int> GetCommentOperandList()
        {
            List<string> LoadReg = new List<string>();
            List<int> LoadRegIndex = new List<int>();

            if (IsExistLadNode())
            {
                int OperandCountLocal = GetOperandCount();
                for (int j = 0; j < OperandCountLocal; j++)
                {
                    if (OperandCode[j].Code.OperandType >= NodeOperandTypeEnum.X0
                         && OperandCode[j].Code.OperandType != NodeOperandTypeEnum.LabelKind
                        )
                    {
                        string strOperand = GetStrOperand(j);
                        if (LoadReg.IndexOf(strOperand) == -1)
                        {
                            LoadReg.Add(strOperand);
                            LoadRegIndex.Add(j);
                        }
                    }
                }
            }
            return LoadRegIndex;
        }

        public int GetOperandCount()
        {
            return OperandCodeNum;
        }

        /// <summary>
        /// With an index, reads from that slot's start until the first '\0'. Index 7 or more starts
        /// past the array and returns "". With -1, each '\0' jumps to the next slot start and adds
        /// a tab. Slots "D0", "K5" and five empty slots give "D0\tK5" followed by five tabs, which
        /// TrimEnd removes. An empty middle slot still leaves two adjacent tabs.
        /// </summary>
        public string GetStrOperand(int Index)
        {
            System.Text.StringBuilder Str = new System.Text.StringBuilder();
            int LenMax;
            int OperandIndex = 0;
            if (Index != -1)
            {
                LenMax = Index * PerOperandStrLen;
            }
            else
            {
                LenMax = 0;
            }
            while (LenMax < MaxOperandCount * PerOperandStrLen)
            {
                if (Operand[LenMax] != '\0')
                {
                    Str.Append(Operand[LenMax]);
                }
                else if (Index == -1)
                {
                    OperandIndex++;
                    LenMax = OperandIndex * PerOperandStrLen - 1;
                    Str.Append("\t");
                }
                else
                {
                    break;
                }

                LenMax++;
            }

            return Str.ToString().TrimEnd('\t');
  
        }

        /// <summary>
        /// Cuts at the first '[' if there is one, otherwise at the first '.': "D10[2]" becomes
        /// "D10" and "D0.3" becomes "D0". Used so register-comment lookups match the base register
        /// name.
        /// </summary>
        public string GetStrOperandBase(int index)
        {
            string Optn = GetStrOperand(index);

            int vIndex = Optn.IndexOf('[');
            if (vIndex > -1)
            {
                return Optn.Substring(0, vIndex);
            }

            vIndex = Optn.IndexOf('.');
            if (vIndex > -1)
            {
                return Optn.Substring(0, vIndex);
            }

            return Optn;
        }

        public string GetStrOperand()
        {
            return GetStrOperand(-1);
        }

        /// <summary>
        /// One character per used operand, "1" for a word operand and "0" otherwise; two operands
        /// with word flags 1 and 0 give "10".
        /// </summary>
        public string GetStrOperandType()
        {
            string retType = "";
            for (int j = 0; j < OperandCodeNum; j++)
            {
                if (OperandCode[j].isWord == 1)
                {
                    retType += "1";
                }
                else
                {
                    retType += "0";
                }

            }
            return retType;
        }

        //获取每个梯形图节点的指令列表,指令列表的使用在其他地方使用，这个函数不建议给它加修正
        public string GetStrInstList()
        {
            // Comment nodes become ";" plus the text, and empty nodes become "". Other nodes
            // become the operator, a tab, then the tab-separated operands, or the bare operator
            // when there are no operands.
            if (this.NodeType == NodeTypeEnum.ND_COMMENT)
            {
                return ";" + Comment;
            }
            else if (!IsExistLadNode())
            {
                return "";
            }

            System.Text.StringBuilder Str = new System.Text.StringBuilder();
            if (Operator != "")
            {
                Str.Append(Operator);
                string Optn = this.GetStrOperand();
                if (Optn != "")
                {
                    Str.Append("\t");
                    Str.Append(Optn);
                }
            }

            return Str.ToString();
        }

        /// <summary>
        /// Turns the node into an error box; EditLadNode does the same on a failed parse.
        /// </summary>
        public void SetLadNodeErr()
        {
            NodeInfo = Common.ErrCodeEnum.InstPosErr;
            NodeType = NodeTypeEnum.ND_BOX;
        }

        /// <summary>
        /// Relies on NodeTypeEnum declaring each compare family as a contiguous range; reordering
        /// the enum changes this result. Any node with an error is never treated as a compare node.
        /// </summary>
        public bool IsCompareLadNode()
        {
            if (NodeInfo == Common.ErrCodeEnum.OK)
            {
                if ((NodeType >= NodeTypeEnum.ND_EQ_Left && NodeType <= NodeTypeEnum.ND_DW_NEQ_Right) //ND_EQ=4,ND_GE=5,ND_NEQ=6,ND_G=7,ND_NGE=8,ND_LE=9,ND_DW_EQ=10,ND_DW_GE=11
                    || (NodeType >= NodeTypeEnum.ND_LF_Left && NodeType <= NodeTypeEnum.ND_DBF_Left) || (NodeType >= NodeTypeEnum.ND_TP_Left && NodeType <= NodeTypeEnum.ND_TP_Right)
                    )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only the left half of each compare pair counts, and only when the node has no error.
        /// </summary>
        public bool IsLeftCompareLadNode()
        {
            if (NodeInfo == Common.ErrCodeEnum.OK)
            {
                if (NodeType == NodeTypeEnum.ND_EQ_Left || NodeType == NodeTypeEnum.ND_GE_Left || NodeType == NodeTypeEnum.ND_NEQ_Left || NodeType == NodeTypeEnum.ND_NGE_Left ||
                    NodeType == NodeTypeEnum.ND_G_Left || NodeType == NodeTypeEnum.ND_LE_Left || NodeType == NodeTypeEnum.ND_DW_EQ_Left || NodeType == NodeTypeEnum.ND_DW_GE_Left ||
                    NodeType == NodeTypeEnum.ND_DW_NEQ_Left || NodeType == NodeTypeEnum.ND_DW_NGE_Left || NodeType == NodeTypeEnum.ND_DW_G_Left || NodeType == NodeTypeEnum.ND_DW_LE_Left)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Mirror of IsLeftCompareLadNode for the right half of each compare pair.
        /// </summary>
        public bool IsRightCompareLadNode()
        {
            if (NodeInfo == Common.ErrCodeEnum.OK)
            {
                if (NodeType == NodeTypeEnum.ND_EQ_Right || NodeType == NodeTypeEnum.ND_GE_Right || NodeType == NodeTypeEnum.ND_NEQ_Right || NodeType == NodeTypeEnum.ND_NGE_Right ||
                    NodeType == NodeTypeEnum.ND_G_Right || NodeType == NodeTypeEnum.ND_LE_Right || NodeType == NodeTypeEnum.ND_DW_EQ_Right || NodeType == NodeTypeEnum.ND_DW_GE_Right ||
                    NodeType == NodeTypeEnum.ND_DW_NEQ_Right || NodeType == NodeTypeEnum.ND_DW_NGE_Right || NodeType == NodeTypeEnum.ND_DW_G_Right || NodeType == NodeTypeEnum.ND_DW_LE_Right)
                {
                    return true;
                }
            }
            return false;
        }
        public bool IsLabel_Comment()
        {
            return NodeInfo == Common.ErrCodeEnum.OK && (NodeType == NodeTypeEnum.ND_LABEL || NodeType == NodeTypeEnum.ND_COMMENT);
        }
        /// <summary>
        /// Any NodeType whose value cast to byte is 0 or 1 counts as an empty cell.
        /// </summary>
        public bool IsExistLadNode()
        {
            if ((byte)NodeType > 1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only nodes with exactly two operands are checked. The operator must equal a function
        /// block name in the PLC's list, compared by linear search.
        /// </summary>
        public bool IsCFuncNode(XCPLC.PLC mPLC)
        {
            if (OperandCodeNum == 2)
            {
                for (int i = 0; i < mPLC.FuncBlocks.Count; i++)
                {
                    if (mPLC.FuncBlocks.FuncBlocks[i].Info.FuncBlockName == Operator)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public bool IsCfgFuncNode()
        {
            return XCPProject.TempleteRes.IsNeedConfig(this);
        }

        public bool IsSequenceBlockNode()
        {
            return Operator == "SBLOCK";
        }

        /// <summary>
        /// Only single-operand nodes are looked up, using the full instruction text as the key; any
        /// other node gives null.
        /// </summary>
        public CfgFuncB.ConfigBlock GetConfigFuncNode(XCPLC.PLC mPLC)
        {
            if (OperandCodeNum == 1)
            {
                return mPLC.ConfigBlocks.GetConfigBlock(this.GetStrInstList());
            }
            return null;
        }
        
        /// <summary>
        /// Analog1Cmd writes the whole struct through out this, so ConnectLineType is saved
        /// beforehand and restored afterwards. Step takes the returned value truncated to a byte.
        /// On a parse error the node becomes a box and the error code is returned. Comment text
        /// drops the first character of List, which is the ';' that GetStrInstList emits.
        /// </summary>
        public Common.ErrCodeEnum EditLadNode(string List)
        {
            ConnectLineTypeEnum keepConnectType = ConnectLineType;

            Step = (byte)DllFunc.Analog1Cmd(List, out this);
            ConnectLineType = keepConnectType;

            if (NodeInfo != Common.ErrCodeEnum.OK)
            {
                NodeType = NodeTypeEnum.ND_BOX;
                return NodeInfo;
            }

            if (this.NodeType == NodeTypeEnum.ND_COMMENT)
            {
                if (List == "")
                {
                    Comment = "";
                }
                else
                {
                    Comment = List.Substring(1);
                }
            }

            return Common.ErrCodeEnum.OK;
        }
        
        /// <summary>
        /// Recomputes Step from the node's current text. A nonzero return code sets Step to 0 and
        /// yields false.
        /// </summary>
        public bool SetStepFromDllFunc()
        {
            int RetCode;
            String Instr = GetStrInstList();
            Step = (byte)DllFunc.OneCmd2Obj(ref Instr, out RetCode);

            if (RetCode != 0)
            {
                Step = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Passes false so the vertical connection line survives the conversion to a horizontal
        /// line.
        /// </summary>
        public void AddHLine()
        {
            SetNodeNull(false);
            NodeType = NodeTypeEnum.ND_LIN;

        }

        /// <summary>
        /// Operand text, descriptors and Comment are left untouched; only OperandCodeNum is zeroed,
        /// and that is what the count-driven accessors rely on.
        /// </summary>
        public void SetNodeNull(bool IsDelVLine)
        {
            this.NodeInfo = Common.ErrCodeEnum.OK;
            this.NodeType = NodeTypeEnum.ND_NONE;
            this.Operator = "";
            OperandCodeNum = 0;
            this.Step = 0;
            this.InstCode = 0;
            if (IsDelVLine)
            {
                this.ConnectLineType = ConnectLineTypeEnum.NONE;
            }
        }

        /// <summary>
        /// Returns "" for an empty node. Otherwise it gives the instruction line, then one line per
        /// commented register, then the error text when NodeInfo is not OK.
        /// </summary>
        public string ShowNodeMsg(XCPLC.PLC mPLC)
        {
            string Msg = "";
            if (IsExistLadNode())
            {
                Msg = Common.MultiLanguage.LangLadNode.InstName + ": " + this.GetStrInstList() + "\n";
                Msg = Msg + GetNodeRegComment(mPLC);
                if (this.NodeInfo != Common.ErrCodeEnum.OK)
                {
                    Msg = Msg + Common.MultiLanguage.LangLadNode.NodeErrInfo + ":" + Common.MultiLanguage.ErrString(this.NodeInfo);
                }
            }
            return Msg;
        }
        /// <summary>
        /// Each operand's base name is matched by linear search against the PLC register comments,
        /// and the first match wins. When n reaches Count, no comment exists for that operand.
        /// </summary>
        public string GetNodeRegComment(XCPLC.PLC mPLC)
        {
            int n, OperandCount = this.GetOperandCount();
            string RegCommented = "";
            for (int j = 0; j < OperandCount; j++)
            {
                string Optn = this.GetStrOperandBase(j);
                for (n = 0; n < mPLC.XCRegInfo.RegComment.Count; n++)
                {
                    if (mPLC.XCRegInfo.RegComment[n].ShowRegName == Optn)
                    {
                        break;
                    }
                }
                if (n != mPLC.XCRegInfo.RegComment.Count)
                {
                    RegCommented += Optn + ": " + mPLC.XCRegInfo.RegComment[n].Comment + "\r\n";
                }

            }
            return RegCommented;
        }

        /// <summary>
        /// When the operand has an offset register (OffSet not -1), its current value is read from
        /// the PLC and added. FirstAddr 100 with an offset value of 5 gives 105. Returns -1 when
        /// the operand cannot be resolved; IsBitAddr is assigned on both paths.
        /// </summary>
        public int GetOperandRegAddr(XCPLC.PLC mPLC, int Index, out bool IsBitAddr)
        {
            MonitorCommStruct MntCommStruct;
            if (OperandCode[Index].GetRegAddrAndCount(out MntCommStruct, this.GetStrOperand(Index)))
            {
                UInt16 OffSetValue = 0;
                if (MntCommStruct.OffSet != -1)
                {
                    mPLC.Comms.ReadPLCReg(MntCommStruct.OffSet, out OffSetValue);//address offset
                }
                IsBitAddr = MntCommStruct.Bit_Word;
                return MntCommStruct.FirstAddr + OffSetValue;
            }
            else
            {
                IsBitAddr = MntCommStruct.Bit_Word;
                return -1;
            }
        }

        /// <summary>
        /// Only K16 and K32 operands are parsed; every other type returns 0. A "K" prefix means
        /// decimal and any other prefix hex, so "K100" gives 100 and "H1F" gives 31. An empty
        /// operand string throws.
        /// </summary>
        public int GetOperandConstVal(int Index)
        {
            NodeOperandTypeEnum OptnType = OperandCode[Index].Code.OperandType;
            if (OptnType == NodeOperandTypeEnum.K16 || OptnType == NodeOperandTypeEnum.K32)
            {
                string StrOtn = this.GetStrOperand(Index);
                if (StrOtn.Substring(0, 1) == "K")
                {
                    return System.Convert.ToInt32(StrOtn.Substring(1));
                }
                else
                {
                    return System.Convert.ToInt32(StrOtn.Substring(1), 16);
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// Older node layout with five operands of 33 chars each, kept so it can be converted with
    /// UpdateLadNode.
    /// </summary>
    [Serializable]
    public struct OldLadNode25 
    {
        private const int MaxOperandCount = 5; //梯形图操作数最大长度
        private const int PerOperandStrLen = 33; //单个操作数字符串最大长度
        public  NodeTypeEnum NodeType;  //整合后类型
        public ConnectLineTypeEnum ConnectLineType;
        public byte Step;   //指令步数
        public Common.ErrCodeEnum NodeInfo; //梯形图节点是否有错误信息
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
        public string Operator; //操作符
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxOperandCount * PerOperandStrLen)]
        public char[] Operand;  //操作数
        public void InitLadNode()
        {
            OperandCode = new OperandCodeType[MaxOperandCount];
            Operand = new char[MaxOperandCount * PerOperandStrLen];
        }
        public short InstCode;  //指令码,指令查找表的数组索引
        public byte OperandCodeNum;   //操作数数量
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxOperandCount)]
        public OperandCodeType[] OperandCode; //操作数的描述结构,如操作数类型,操作数索引
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
        public string Comment;        //注释



        /// <summary>
        /// Moves each used 33-char slot to the start of a 40-char slot and copies all five
        /// descriptors into the seven-slot array. Slots beyond OperandCodeNum are not copied.
        /// </summary>
        public LadNode UpdateLadNode()
        {
            LadNode mLadNode = new LadNode("");
            mLadNode.NodeType = this.NodeType;
            mLadNode.ConnectLineType = ConnectLineType;
            mLadNode.Step = this.Step;
            mLadNode.NodeInfo = this.NodeInfo;
            mLadNode.Operator = this.Operator;
            for (int i = 0; i < OperandCodeNum; i++)
            {
                Array.Copy(Operand, i * PerOperandStrLen, mLadNode.Operand, i * LadNode.PerOperandStrLen, PerOperandStrLen);
            }
            mLadNode.InstCode = this.InstCode;
            mLadNode.OperandCodeNum = this.OperandCodeNum;
            Array.Copy(this.OperandCode, mLadNode.OperandCode, this.OperandCode.Length);
            mLadNode.Comment = this.Comment;
            return mLadNode;
        }
 
    }
}
