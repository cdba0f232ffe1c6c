using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Communication;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC.FuncB;

namespace PeltaRo.XCPApp.XCPLC.SequenceBlock
{
    /// <summary>
    /// 一个PLC的顺控块列表，以及它们在梯形图中的位置。A block's rows are found through the ladder's
    /// expand tags (LadExpand.ExpandTypeEnum.SBlock), whose head row holds SBLOCK in column 11.
    /// </summary>
    public class SequenceBlockLst
    {
        private const int SBlockCol = 11;
        private PLC thisPLC;
        public List<SequenceBlock> SBlocks = new List<SequenceBlock>();

        public SequenceBlockLst(PLC mPLC)
        {
            thisPLC = mPLC;
        }

        /// <summary>
        /// The block whose SBLOCK instruction is InstList (as LadNode.GetStrInstList gives it);
        /// null when there is none.
        /// </summary>
        public SequenceBlock FindSBlock(string InstList)
        {
            foreach (SequenceBlock blk in SBlocks)
            {
                if (blk.GetInstList() == InstList)
                    return blk;
            }
            return null;
        }

        /// <summary>
        /// The step drawn on a body row of a block in the ladder.
        /// </summary>
        public bool FindBlockItem(int RowIndex, out SequenceBlock.UserBlockItem Item)
        {
            Item = null;
            LadExpand.TagStruct tag = thisPLC.thisLadFrm.LadExp.GetTag(RowIndex);
            if (!tag.IsInRange(SBlockCol, LadExpand.ExpandTypeEnum.SBlock) || tag.TagType != LadExpand.TagTypeEnum.Body)
                return false;
            SequenceBlock blk = FindSBlock(thisPLC.XCLad[tag.HeadNode.RowBegin, SBlockCol].GetStrInstList());
            int ItemIndex = RowIndex - tag.HeadNode.RowBegin - 1;
            if (blk == null || ItemIndex >= blk.Items.Count)
                return false;
            Item = blk.Items[ItemIndex];
            return true;
        }

        /// <summary>
        /// Number of ladder rows that place the block.
        /// </summary>
        public int CheckSBlockUsedStatusInLad(SequenceBlock Block)
        {
            int Count = 0;
            for (int i = 0; i < thisPLC.XCLad.RowCount; i++)
            {
                if (thisPLC.XCLad[i, SBlockCol].GetStrInstList() == Block.GetInstList())
                    Count++;
            }
            return Count;
        }

        /// <summary>
        /// Edits the block at the ladder cell, or makes a new block there when the cell is free.
        /// </summary>
        public void Edit(int RowIndex, int ColIndex)
        {
            LadExpand.TagStruct tag = thisPLC.thisLadFrm.LadExp.GetTag(RowIndex);
            if (tag.IsInRange(SBlockCol, LadExpand.ExpandTypeEnum.SBlock))
            {
                SequenceBlock blk = FindSBlock(thisPLC.XCLad[tag.HeadNode.RowBegin, SBlockCol].GetStrInstList());
                if (blk != null)
                    blk.ShowForm(false);
                return;
            }
            if (!thisPLC.thisLadFrm.CurDGVisible)
                return;
            if (!thisPLC.XCLad.CheckIsEmpty(RowIndex, ColIndex, SBlockCol))
            {
                Utility.ShowInfoMsg(MultiLanguage.LangPrjTreeForm.SBlockPlaceErr);
                return;
            }

            // The new block takes the lowest free index.
            int Index = 0;
            while (SBlocks.Exists(b => b.Index == Index))
                Index++;
            SequenceBlock newBlk = new SequenceBlock(thisPLC, Index);
            if (newBlk.ShowForm(true) == System.Windows.Forms.DialogResult.OK)
            {
                SBlocks.Add(newBlk);
                newBlk.AddToLad(RowIndex, ColIndex);
                PrjTreeForm.LoadBlockLst(thisPLC, TreeNodeEnum.SBlock);
            }
        }

        /// <summary>
        /// Double-click on a block: a body row edits its step, the head or tail row the block.
        /// </summary>
        public void ShowEditBlockItem(int RowIndex, int ColIndex)
        {
            SequenceBlock.UserBlockItem Item;
            if (FindBlockItem(RowIndex, out Item))
            {
                if (Item.ShowEditForm() == System.Windows.Forms.DialogResult.OK)
                {
                    XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
                    thisPLC.thisLadFrm.DG.Refresh();
                }
            }
            else
            {
                Edit(RowIndex, ColIndex);
            }
        }

        /// <summary>
        /// Joins SBLOCK and SBLOCKE to the left of their row: the empty cells between the last
        /// node and column 11 become lines.
        /// </summary>
        public void AdjustLine()
        {
            Lad lad = thisPLC.XCLad;
            for (int i = 0; i < lad.RowCount; i++)
            {
                string Operator = lad[i, SBlockCol].Operator;
                if (Operator != "SBLOCK" && Operator != "SBLOCKE")
                    continue;
                int j = SBlockCol - 1;
                while (j >= 0 && !lad[i, j].IsExistLadNode())
                    j--;
                lad.MakeLineToLast(i, j + 1);
            }
        }

        /// <summary>
        /// Gives every block in the ladder one body row per step.
        /// </summary>
        public void FixSize()
        {
            thisPLC.thisLadFrm.LadExp.FixSize(delegate (LadExpand.ExpandNode Node)
            {
                if (Node.ExpandType != LadExpand.ExpandTypeEnum.SBlock)
                    return -1;
                SequenceBlock blk = FindSBlock(thisPLC.XCLad[Node.RowBegin, SBlockCol].GetStrInstList());
                return blk == null ? -1 : blk.Items.Count;
            });
        }

        /// <summary>
        /// Before compiling: every step must pass its check, and every SBLOCK in the ladder must
        /// name a block.
        /// </summary>
        public bool Check(out string msg)
        {
            msg = "";
            foreach (SequenceBlock blk in SBlocks)
            {
                for (int i = 0; i < blk.Items.Count; i++)
                {
                    string ErrInfo;
                    if (!blk.Items[i].Check(out ErrInfo))
                    {
                        msg = MultiLanguage.LangSBlock.SBlock + " K" + blk.Index + " (" + (i + 1) + "): " + ErrInfo;
                        return false;
                    }
                }
            }
            for (int i = 0; i < thisPLC.XCLad.RowCount; i++)
            {
                LadNode node = thisPLC.XCLad[i, SBlockCol];
                if (node.IsSequenceBlockNode() && FindSBlock(node.GetStrInstList()) == null)
                {
                    msg = MultiLanguage.LangSBlock.SBlock + " " + node.GetStrInstList().Replace("\t", " ") + ": " + MultiLanguage.LangCommon.NoData;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The functions that the free communication steps call.
        /// </summary>
        public void GetTempFuncBlocks()
        {
            foreach (SequenceBlock blk in SBlocks)
            {
                foreach (SequenceBlock.UserBlockItem item in blk.Items)
                {
                    if (item.Type == SequenceBlock.UserBlockItemTypeEnum.FreeComm)
                        thisPLC.TempFuncBlocks.Add(item.FreeComm.GetTempFuncBlock());
                }
            }
        }

        /// <summary>
        /// Reserves the Y output of every pulse step in the compiler's resource table, so that a
        /// clash with the main program is reported.
        /// </summary>
        public ErrCodeEnum ProvideYNumToDllMemConfigTable()
        {
            foreach (SequenceBlock blk in SBlocks)
            {
                foreach (SequenceBlock.UserBlockItem item in blk.Items)
                {
                    if (item.Type != SequenceBlock.UserBlockItemTypeEnum.Pulse)
                        continue;
                    int ErrInfo, ConflictResources;
                    if (DllFunc.AddSequenceBlockPluseToConfigTable(item.GetYNum(), item.ResultNode.InstCode, out ErrInfo, out ConflictResources) != 0
                        && ErrInfo != 0)
                    {
                        Utility.AddMsg(DllFunc.GetConflictResources(ConflictResources));
                        return (ErrCodeEnum)ErrInfo;
                    }
                }
            }
            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// Adds the run-step words of all blocks to the registers the ladder monitor reads.
        /// </summary>
        public void GatherMoniSBlockRunPoi()
        {
            int Count = 0;
            foreach (SequenceBlock blk in SBlocks)
            {
                Count = Math.Max(Count, blk.Index + 1);
            }
            if (Count > 0)
                thisPLC.XCRegMoni.RegMoniComm.Add(GetRunIndexMoni(0, Count));
        }

        /// <summary>
        /// The words that hold the running step of Count blocks from block Index on.
        /// </summary>
        public static MonitorCommStruct GetRunIndexMoni(int Index, int Count)
        {
            MonitorCommStruct Moni = new MonitorCommStruct();
            Moni.RegType = InternalRegTypeEnum.SD;
            Moni.FirstAddr = (int)SpecRegAddrEnum.MoniSBlockRunIndex + Index;
            Moni.Count = Count;
            Moni.EndAddr = Moni.FirstAddr + Count - 1;
            Moni.OffSet = -1;
            Moni.OperandString = MultiLanguage.LangSBlock.SBlock;
            return Moni;
        }

        /// <summary>
        /// Writes the steps of all blocks, compiled, to Utility.Path_SBlocksFile for the download:
        /// per block, in the order of their Index, LE16 Index and LE16 step count; per step u8 its
        /// type, then the code of its skip condition ("LD " + Skip; none when it has none) and the
        /// code of its instructions, each as LE16 length and the executable code the compiler
        /// library makes of it; at the end LE32 the length of all that and its CRC16, low byte
        /// first, the trailer that the download takes off.
        /// </summary>
        public ErrCodeEnum CreateAllSBlocksFile()
        {
            // The download always measures the file, so a program without blocks gets an empty one.
            if (SBlocks.Count == 0)
            {
                File.WriteAllBytes(Utility.Path_SBlocksFile, new byte[0]);
                return ErrCodeEnum.OK;
            }
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            byte[] Code = new byte[4096];
            foreach (SequenceBlock blk in SBlocks.OrderBy(b => b.Index))
            {
                w.Write((ushort)blk.Index);
                w.Write((ushort)blk.Items.Count);
                foreach (SequenceBlock.UserBlockItem item in blk.Items)
                {
                    w.Write((byte)item.Type);
                    foreach (string Inst in new string[] { item.Skip == "" ? "" : "LD " + item.Skip, item.GetInstList() })
                    {
                        int ErrRow, ErrType, ConflictResources, Len = 0;
                        File.WriteAllText(Utility.Path_TmpInstFile, Inst);
                        if (Inst != "" && DllFunc.BlockInstToExeCode(Utility.Path_TmpInstFile, out ErrRow, out ErrType, out ConflictResources,
                            thisPLC.Comms.DownloadInfo.ExeCodeAddr, (ushort)thisPLC.Comms.DownloadInfo.ParamsAddr, Code, out Len) != 0)
                        {
                            Utility.AddMsg(DllFunc.GetConflictResources(ConflictResources));
                            return (ErrCodeEnum)ErrType;
                        }
                        w.Write((ushort)Len);
                        w.Write(Code, 0, Len);
                    }
                }
            }
            byte High, Low;
            Modbus.CRC16(ms.ToArray(), (int)ms.Length, out High, out Low);
            w.Write((int)ms.Length);
            w.Write(Low);
            w.Write(High);
            File.WriteAllBytes(Utility.Path_SBlocksFile, ms.ToArray());
            return ErrCodeEnum.OK;
        }
    }
}
