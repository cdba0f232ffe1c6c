/*
 * Keeps extension data for instructions in a list sorted by instruction string, so lookups,
 * inserts and renames all go through binary search with the nested comparer. For each entry, the
 * operands are resolved to PLC addresses through the entry's ladder node. They are then written to
 * or read from the PLC as coils or registers, or flattened into register-communication records.
 * TrimExtendData drops entries whose instruction string no longer appears in the ladder grid or
 * instruction text, or in any sequence block item. Every search assumes InstDataZoneList stays
 * sorted by that comparer, so code that adds to the public list directly must sort it afterwards.
 */
using System;
using System.Collections.Generic;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    ///拓展数据区,用来存储部分指令的扩展数据              
    /// </summary>
    public class LadDataExtend
    {
        /// <summary>
        /// Owning ladder; its PLC supplies the address resolution, the communication object and the
        /// views searched when trimming.
        /// </summary>
        private Lad thisLad;

        /// <summary>
        /// Must stay sorted by SortComparer; GetInstDataZone, SetInstDataZone, UpdateInstDataZone
        /// and TrimExtendData all binary-search it.
        /// </summary>
        public List<InstDataZone> InstDataZoneList = new List<InstDataZone>();

        public LadDataExtend(Lad mLad)
        {
            this.thisLad = mLad;
        }

        /// <summary>
        /// 根据指令字符串提取指令配置数据
        /// </summary>
        public InstDataZone GetInstDataZone(String InstStr)
        {
            int k;
            SortComparer Sort = new SortComparer();
            InstDataZone iDZ = new InstDataZone(InstStr);

            // A throwaway zone carrying only the key is the search probe; a negative result means
            // no entry has this string.
            k = InstDataZoneList.BinarySearch(iDZ, Sort);
            if (k >= 0)
            {
                return this.InstDataZoneList[k];
            }
            return null;
        }


        /// <summary>
        /// 根据指令字符串设置指令配置数据
        /// </summary>
        public void SetInstDataZone(InstDataZone value)
        {
            int k;
            SortComparer Sort = new SortComparer();
           
            k = InstDataZoneList.BinarySearch(value, Sort);
            // A negative index means the key is new; for example, setting "B" into ["A","C"] gives
            // -2, so it is appended and the list re-sorted to ["A","B","C"].
            if (k < 0)
            {
                this.InstDataZoneList.Add(value);
                this.InstDataZoneList.Sort(Sort);
            }
            else
            {
                // An existing key is replaced in place, so at most one entry per instruction
                // string is kept.
                this.InstDataZoneList[k] = value;
            }
        }

        /// <summary>
        /// 根据指令字符串修改拓展配置数据
        /// </summary>
        public void UpdateInstDataZone(string OldInstStr, string NewInstStr)
        {
            int k;
            InstDataZone oldIDZ = new InstDataZone(OldInstStr);
            InstDataZone newIDZ = new InstDataZone(NewInstStr);
            SortComparer Sort = new SortComparer();


            // If the new string already owns data, the rename is abandoned rather than creating
            // two entries with the same key.
            if (this.InstDataZoneList.BinarySearch(newIDZ, Sort) >= 0)
            {
                return;
            }

            k = this.InstDataZoneList.BinarySearch(oldIDZ, Sort);
            if (k >= 0 && InstructionConfig.IsSameConfigData(InstDataZoneList[k], newIDZ))
            {
                // Changing the key can break the order, so the list is sorted again right after.
                this.InstDataZoneList[k].InstStr = NewInstStr;
                this.InstDataZoneList.Sort(Sort);
            }
        }


        //根据指令扩展配置写数据帧到PLC
        public ErrCodeEnum WriteToPLC(InstDataZone value)
        {
            ErrCodeEnum Err = ErrCodeEnum.OK;
            int Addr;
            bool IsBitAddr;

            for (int i = 0; i < value.OpdExtendDataArr.Count; ++i)
            {
                // An address of -1 means the operand could not be resolved; such operands are
                // skipped rather than treated as errors.
                Addr = value.GetLadNode().GetOperandRegAddr(this.thisLad.thisPLC, value.OpdExtendDataArr[i].OperandIndex, out IsBitAddr);

                if (Addr != -1)
                {
                    if (IsBitAddr)
                    {
                        Err = this.thisLad.thisPLC.Comms.WritePLCCoil(Addr,
                                                     value.OpdExtendDataArr[i].CoilData.Length, value.OpdExtendDataArr[i].CoilData);
                    }
                    else
                    {
                        Err = this.thisLad.thisPLC.Comms.WritePLCReg(Addr,
                                                    value.OpdExtendDataArr[i].RegData.Length, value.OpdExtendDataArr[i].RegData);
                    }
                    // Stops at the first failed write, so later operands are not sent and the
                    // error is returned.
                    if (Err != ErrCodeEnum.OK)
                    {
                        return Err;
                    }
                }
            }
            return Err;
        }

        //根据指令扩展配置读PLC的数据
        public ErrCodeEnum ReadFromPLC(InstDataZone value)
        {
            ErrCodeEnum Err = ErrCodeEnum.OK;
            int Addr;
            bool IsBitAddr;
            LadNodeOpdExpandData iOpdED;


            for (int i = 0; i < value.OpdExtendDataArr.Count; ++i)
            {
                iOpdED = value.OpdExtendDataArr[i];
                Addr = value.GetLadNode().GetOperandRegAddr(this.thisLad.thisPLC, iOpdED.OperandIndex, out IsBitAddr);

                if (Addr != -1)
                {
                    if (IsBitAddr)
                        Err = this.thisLad.thisPLC.Comms.ReadPLCCoil(Addr, iOpdED.CoilData.Length, out iOpdED.CoilData);
                    else
                        Err = this.thisLad.thisPLC.Comms.ReadPLCReg(Addr, iOpdED.RegData.Length, out iOpdED.RegData);
                }

                // For unresolved operands Err is still OK, because any earlier failure has already
                // returned, so the unchanged operand is stored back.
                if (Err == ErrCodeEnum.OK)
                {
                    // The filled copy is written back into the array so the read data stays with
                    // the zone.
                    value.OpdExtendDataArr[i] = iOpdED;
                }
                else
                {
                    return Err;
                }
            }
            return Err;
        }


        /// <summary>
        /// 插入指令拓展配置信息到指令配置信息列表
        /// </summary>
        private void InsertRegCommConfigData(InstDataZone value, ref List<RegCommConfigData> DataList)
        {
            int Addr;
            bool IsBitAddr;
            LadNodeOpdExpandData iOpdED;
            RegCommConfigData rcfgData = new RegCommConfigData();

            // One record is added per operand, carrying either the coil buffer or the register
            // buffer, with the other set to null.
            for (int i = 0; i < value.OpdExtendDataArr.Count; ++i)
            {
                iOpdED = value.OpdExtendDataArr[i];
                Addr = value.GetLadNode().GetOperandRegAddr(this.thisLad.thisPLC, iOpdED.OperandIndex, out IsBitAddr);

                rcfgData.IsBitAddr = IsBitAddr;
                rcfgData.Addr = Addr;
                if (rcfgData.IsBitAddr)
                {
                    rcfgData.WordBuf = null;
                    rcfgData.BitBuf = iOpdED.CoilData;
                }
                else
                {
                    rcfgData.BitBuf = null;
                    rcfgData.WordBuf = iOpdED.RegData;
                }
                DataList.Add(rcfgData);
            }
        }


        /// <summary>
        /// Flattens every zone's operands into one list, in the order of InstDataZoneList.
        /// </summary>
        public List<RegCommConfigData> GetRegCommConfigDataList()
        {
            List<RegCommConfigData> DataList = new List<RegCommConfigData>();

            for (int i = 0; i < this.InstDataZoneList.Count; ++i)
            {
                InsertRegCommConfigData(this.InstDataZoneList[i], ref DataList);
            }

            return DataList;
        }


        /// <summary>
        /// Writes every zone in sorted order and returns the first error, leaving later zones
        /// unwritten.
        /// </summary>
        public ErrCodeEnum WriteToPLC()
        {
            ErrCodeEnum Err = ErrCodeEnum.OK;
            for (int i = 0; i < this.InstDataZoneList.Count; ++i)
            {
                Err = WriteToPLC(this.InstDataZoneList[i]);
                if (Err != ErrCodeEnum.OK)
                {
                    return Err;
                }
            }


            return Err;


        }

        /// <summary>
        /// Reads every zone in sorted order; stops on the first error.
        /// </summary>
        public ErrCodeEnum ReadFromPLC()
        {
            ErrCodeEnum Err = ErrCodeEnum.OK;
            for (int i = 0; i < this.InstDataZoneList.Count; ++i)
            {
                Err = ReadFromPLC(this.InstDataZoneList[i]);
                if (Err != ErrCodeEnum.OK)
                {
                    return Err;
                }
            }
            return Err;


        }

        private void SearchLad(Lad mLad, ref List<InstDataZone> FixList)
        {
            SortComparer Sort = new SortComparer();
            // One probe zone is reused, with only its key changed per cell.
            InstDataZone iDZ = new InstDataZone("");
            int k;

            for (int i = 0; i < thisLad.RowCount; ++i)
            {
                for (int j = 0; j < thisLad.ColCount; ++j)
                {
                    if (thisLad.LadNodes[i, j].IsExistLadNode())
                    {
                        // The node's instruction text is the same form as the stored keys, so a
                        // match means the zone is still in use.
                        iDZ.InstStr = thisLad.LadNodes[i, j].GetStrInstList();
                        k = FixList.BinarySearch(iDZ, Sort);
                        if (k >= 0)
                        {
                            // Removing from a sorted list keeps it sorted, so later binary
                            // searches stay valid; an empty list ends the scan early.
                            FixList.RemoveAt(k);
                            if (FixList.Count == 0)
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }

        private void SearchInst(string InstList,ref List<InstDataZone> FixList)
        {
            // The text holds one instruction per line (CRLF, or LF as StringBuilder.AppendLine ends
            // them under Mono). Blank lines are dropped.
            string[] Insts = InstList.Split(new string[] { "\r\n", "\n" },
                StringSplitOptions.RemoveEmptyEntries);
            List<string> Tmp = new List<string>();
            // A scratch node parses each line; only lines that parse are kept, converted to the
            // node's instruction text so they compare like stored keys.
            LadNode thisNode = new LadNode("");
            for (int i = 0; i < Insts.Length; ++i)
            {
                if (thisNode.EditLadNode(Insts[i]) == ErrCodeEnum.OK)
                {
                    Tmp.Add(thisNode.GetStrInstList());
                }
            }

            
            
            SortComparer Sort = new SortComparer();
            InstDataZone iDZ = new InstDataZone("");
            int k;

            for (int i = 0; i < Tmp.Count; ++i)
            {
                iDZ.InstStr = Tmp[i];
                k = FixList.BinarySearch(iDZ, Sort);
                if (k >= 0)
                {
                    FixList.RemoveAt(k);
                    if (FixList.Count == 0)
                    {
                        return;
                    }
                }
            }


        }

        public void TrimExtendData()
        {
            int k;
            // Starts as a copy of every entry; whatever is still here after all searches is
            // referenced nowhere and gets removed.
            List<InstDataZone> FixList = new List<InstDataZone>();
            if (this.InstDataZoneList.Count == 0)
            {
                return;
            }
            for (int i = 0; i < this.InstDataZoneList.Count; ++i)
            {
                FixList.Add(this.InstDataZoneList[i]);
            }

            // The grid is searched while it is visible, otherwise the instruction text box; only
            // one of the two is used.
            if (this.thisLad.thisPLC.thisLadFrm.CurDGVisible)
                SearchLad(this.thisLad, ref FixList);
            else
                SearchInst(this.thisLad.thisPLC.XCList.txtInstList.Text,ref FixList);

            // Instructions inside sequence block items also keep their zones, so these are
            // searched whatever the view.
            foreach (SequenceBlock.SequenceBlock SB in this.thisLad.thisPLC.SequenceBlocks.SBlocks)
                foreach (SequenceBlock.SequenceBlock.UserBlockItem item in SB.Items)
                {
                    SearchInst(item.GetInstList(), ref FixList);
                }

 
          


            // Each leftover zone is removed from the main list by Remove, which keeps the
            // remaining order intact.
            for (k = FixList.Count - 1; k >= 0; --k)
            {
                this.InstDataZoneList.Remove(FixList[k]);
            }
        }







        class SortComparer : System.Collections.Generic.IComparer<InstDataZone>
        {
            #region IComparer Members

            public int Compare(InstDataZone a, InstDataZone b)
            {
                // Uses the string's CompareTo, so ordering is culture-sensitive; every sort and
                // search here must use this same comparer to agree.
                return a.InstStr.CompareTo(b.InstStr);
            }

            #endregion
        }




    }







}
