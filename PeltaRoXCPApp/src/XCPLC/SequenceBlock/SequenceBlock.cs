using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC.CfgFuncB;

namespace PeltaRo.XCPApp.XCPLC.SequenceBlock
{
    /// <summary>
    /// 顺控块：按顺序逐步执行的一组步(UserBlockItem)。In the ladder it takes a head row with
    /// "SBLOCK K&lt;Index&gt;" in column 11, one body row per step (column 10 draws the step's skip
    /// condition, column 11 its instruction) and a tail row with "SBLOCKE". The steps are not
    /// ladder nodes; they are drawn from here.
    /// </summary>
    [Serializable]
    public class SequenceBlock
    {
        /// <summary>
        /// The values are the Tags of EditSBlockForm's add menu.
        /// </summary>
        public enum UserBlockItemTypeEnum
        {
            Common = 0,
            Pulse = 1,
            Modbus = 2,
            Wait = 3,
            FreqConv = 4,
            FreeComm = 5
        }

        public int Index;
        public string Comment = "";
        public List<UserBlockItem> Items = new List<UserBlockItem>();

        [NonSerialized]
        private PLC thisPLC;

        /// <summary>
        /// For loading a saved block; SetPLC gives it its PLC afterwards.
        /// </summary>
        public SequenceBlock()
        {
        }

        public SequenceBlock(PLC mPLC, int mIndex)
        {
            thisPLC = mPLC;
            Index = mIndex;
        }

        public void SetPLC(PLC mPLC)
        {
            thisPLC = mPLC;
            foreach (UserBlockItem item in Items)
            {
                item.SetPLC(mPLC);
            }
        }

        /// <summary>
        /// The ladder instruction that places this block, in LadNode.GetStrInstList form.
        /// </summary>
        public string GetInstList()
        {
            return "SBLOCK\tK" + Index;
        }

        /// <summary>
        /// The steps are copied too, so editing the copy leaves this block as it was.
        /// </summary>
        public void Copy(ref SequenceBlock Dest)
        {
            Dest.Index = Index;
            Dest.Comment = Comment;
            Dest.thisPLC = thisPLC;
            Dest.Items = new List<UserBlockItem>();
            foreach (UserBlockItem item in Items)
            {
                Dest.Items.Add(item.Copy());
            }
        }

        /// <summary>
        /// Every instruction of the block, one per line, for gathering the registers it uses.
        /// </summary>
        public string[] GetUsedRegInstContent()
        {
            List<string> lst = new List<string>();
            foreach (UserBlockItem item in Items)
            {
                if (item.Skip != "")
                    lst.Add(item.GetConditionNode().GetStrInstList());
                if (item.Type == UserBlockItemTypeEnum.FreeComm)
                    lst.AddRange(item.FreeComm.GetUsedRegInstContent());
                else
                    lst.AddRange(item.GetInstList().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
            }
            return lst.ToArray();
        }

        /// <summary>
        /// Opens the block editor. An existing block is fitted to its new step count in the
        /// ladder; a new one (IsNew) is placed by the caller.
        /// </summary>
        public DialogResult ShowForm(bool IsNew)
        {
            DialogResult ret = EditSBlockForm.GetInstance(thisPLC, this).ShowDialog(MainForm.GetInstance());
            if (ret == DialogResult.OK)
            {
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
                if (!IsNew)
                {
                    thisPLC.SequenceBlocks.FixSize();
                    PrjTreeForm.LoadBlockLst(thisPLC, TreeNodeEnum.SBlock);
                }
            }
            return ret;
        }

        /// <summary>
        /// Places the block at the cell: SBLOCK in column 11 of the row, joined by a line from
        /// ColIndex, then one empty row per step and the SBLOCKE row.
        /// </summary>
        public void AddToLad(int RowIndex, int ColIndex)
        {
            LadForm frm = thisPLC.thisLadFrm;
            int TailRow = RowIndex + Items.Count + 1;
            thisPLC.XCLad.InsertRows(RowIndex + 1, Items.Count + 1);
            frm.EditOneInst(GetInstList(), RowIndex, 11);
            thisPLC.XCLad.MakeLineToLast(RowIndex, ColIndex);
            frm.EditOneInst("SBLOCKE", TailRow, 11);
            thisPLC.SequenceBlocks.AdjustLine();
            frm.InitLadExpand(false);
            frm.DG.Refresh();
        }

        /// <summary>
        /// Takes the block out of every place it is used in the ladder: SBLOCK, SBLOCKE and the
        /// lines leading to them are cleared, and rows left empty are deleted.
        /// </summary>
        public void RemoveFromLad()
        {
            Lad lad = thisPLC.XCLad;
            LadForm frm = thisPLC.thisLadFrm;
            frm.InitLadExpand(false);
            List<LadExpand.ExpandNode> lst = frm.LadExp.GetExpandNodeLst(LadExpand.ExpandTypeEnum.SBlock);
            for (int n = lst.Count - 1; n >= 0; n--)
            {
                LadExpand.ExpandNode node = lst[n];
                if (lad[node.RowBegin, 11].GetStrInstList() != GetInstList())
                    continue;
                for (int i = node.RowEnd; i >= node.RowBegin; i--)
                {
                    lad.DelLadNode(i, 11, true);
                    for (int j = 10; j >= 0 && !lad[i, j].IsExistLadNode(); j--)
                    {
                        lad.DelLadNode(i, j, false);
                    }
                    if (lad.CheckIsEmpty(i))
                        lad.DeleteRows(i, 1);
                }
            }
            frm.InitLadExpand(false);
            frm.DG.Refresh();
        }

        /// <summary>
        /// While monitoring, the PLC reports the step each block runs in a word from
        /// SpecRegAddrEnum.MoniSBlockRunIndex on, one word per block Index.
        /// </summary>
        public bool IsMonitoring(int ItemIndex)
        {
            return thisPLC.XCRegMoni.GetValFromPLCMem(SequenceBlockLst.GetRunIndexMoni(Index, 1)) == ItemIndex;
        }

        /// <summary>
        /// 顺控块的一步：跳转条件(Skip)为ON时跳过该步，否则执行其指令。
        /// Common, pulse, Modbus and wait steps hold one instruction in Inst; a frequency inverter
        /// step holds a FreqConvConfig, a free communication step a T_COMM_ConfigBlock.
        /// </summary>
        [Serializable]
        public class UserBlockItem
        {
            public UserBlockItemTypeEnum Type;
            /// <summary>跳转条件，位元件，如X0；空表示无条件</summary>
            public string Skip = "";
            public string Comment = "";
            public string Inst = "";
            public FreqConvConfig FreqConv;
            public T_COMM_ConfigBlock FreeComm;

            [NonSerialized]
            private PLC thisPLC;
            [NonSerialized]
            private string resultInst;
            [NonSerialized]
            private LadNode resultNode;
            [NonSerialized]
            private string conditionSkip;
            [NonSerialized]
            private LadNode conditionNode;

            public static UserBlockItem Create(PLC mPLC, UserBlockItemTypeEnum mType)
            {
                UserBlockItem item = new UserBlockItem();
                item.Type = mType;
                if (mType == UserBlockItemTypeEnum.FreqConv)
                    item.FreqConv = new FreqConvConfig();
                else if (mType == UserBlockItemTypeEnum.FreeComm)
                    item.FreeComm = new T_COMM_ConfigBlock(mPLC, "");
                item.SetPLC(mPLC);
                return item;
            }

            public void SetPLC(PLC mPLC)
            {
                thisPLC = mPLC;
                if (FreeComm != null)
                    FreeComm.SetPLC(mPLC);
            }

            public UserBlockItem Copy()
            {
                BinaryFormatter bf = new BinaryFormatter();
                using (MemoryStream ms = new MemoryStream())
                {
                    bf.Serialize(ms, this);
                    ms.Position = 0;
                    UserBlockItem item = (UserBlockItem)bf.Deserialize(ms);
                    item.SetPLC(thisPLC);
                    return item;
                }
            }

            /// <summary>
            /// The step's instructions, one per line.
            /// </summary>
            public string GetInstList()
            {
                if (Type == UserBlockItemTypeEnum.FreqConv)
                    return FreqConv.ToString();
                if (Type == UserBlockItemTypeEnum.FreeComm)
                    return FreeComm.ToString();
                return Inst;
            }

            /// <summary>
            /// The node drawn in column 11: the step's instruction. Steps made of several
            /// instructions give an empty node, and their comment is drawn instead.
            /// </summary>
            public LadNode ResultNode
            {
                get
                {
                    if (resultInst != Inst)
                    {
                        resultNode = new LadNode("");
                        if (Inst != "")
                            resultNode.EditLadNode(Inst);
                        resultInst = Inst;
                    }
                    return resultNode;
                }
            }

            /// <summary>
            /// The skip condition as the contact drawn in column 10.
            /// </summary>
            public LadNode GetConditionNode()
            {
                if (conditionSkip != Skip)
                {
                    conditionNode = new LadNode("");
                    if (Skip != "")
                        conditionNode.EditLadNode("LD " + Skip);
                    conditionSkip = Skip;
                }
                return conditionNode;
            }

            public DialogResult ShowEditForm()
            {
                return BaseUserSBlockItemForm.GetInstance(thisPLC, Type, this).ShowDialog();
            }

            /// <summary>
            /// The skip condition must be a contact, and every instruction must be valid and
            /// allowed in a sequence block; a pulse step also needs its Y output.
            /// </summary>
            public bool Check(out string ErrInfo)
            {
                ErrInfo = "";
                if (Skip != "" && GetConditionNode().NodeInfo != ErrCodeEnum.OK)
                {
                    ErrInfo = MultiLanguage.LangUtility.InputErr + Skip;
                    return false;
                }
                if (Type == UserBlockItemTypeEnum.FreqConv && !FreqConv.Check(out ErrInfo))
                    return false;
                if (Type == UserBlockItemTypeEnum.FreeComm && !FreeComm.FreeCommInfo.Check(out ErrInfo))
                    return false;
                string[] Lines = GetInstList().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                if (Lines.Length == 0)
                {
                    ErrInfo = MultiLanguage.LangCommon.NoData;
                    return false;
                }
                foreach (string Line in Lines)
                {
                    LadNode node = new LadNode("");
                    if (node.EditLadNode(Line) != ErrCodeEnum.OK)
                    {
                        ErrInfo = MultiLanguage.ErrString(node.NodeInfo) + ": " + Line;
                        return false;
                    }
                    if (!DllFunc.CheckInstIsPermit(Line, DllFunc.CheckInstCondition.SBlock, out ErrInfo))
                    {
                        ErrInfo = ErrInfo + ": " + Line;
                        return false;
                    }
                }
                if (Type == UserBlockItemTypeEnum.Pulse && GetYNum() == "")
                {
                    ErrInfo = MultiLanguage.LangUtility.InputErr + Inst;
                    return false;
                }
                return true;
            }

            /// <summary>
            /// The Y output a pulse step drives, such as "Y0"; "" when it has none.
            /// </summary>
            public string GetYNum()
            {
                LadNode node = ResultNode;
                for (int i = 0; i < node.GetOperandCount(); i++)
                {
                    if (node.GetStrOperand(i).StartsWith("Y"))
                        return node.GetStrOperand(i);
                }
                return "";
            }
        }
    }
}
