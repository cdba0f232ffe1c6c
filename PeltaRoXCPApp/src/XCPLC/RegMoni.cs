/*
 * Polls a PLC for the registers shown in three monitoring views and keeps a local copy of each
 * register area. On each tick of a background thread, MoniRegTimer collects the registers now on
 * screen (ladder grid, register grid, free-monitor list) as MonitorCommStruct entries in
 * RegMoniComm. Communication then turns index-register offsets into absolute addresses, merges
 * nearby ranges, reads them from the PLC, copies the results into the BitArray and short[] buffers
 * and empties the list. Display code reads values back from those buffers through GetValFromPLCMem
 * and GetValStrFromPLCMem, while the Set methods write bits or words straight to the PLC.
 * TimerStart, ThreadPause, ThreadResume and TimerStop drive the thread.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using PeltaRo.XCPApp.Communication;
using PeltaRo.XCPApp.XCPLC.SequenceBlock;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC
{
    public class RegMoni
    {
        #region 全局变量

        /// <summary>
        /// Used both as the thread period passed to MyThread and, in GatherLadMoni, as a column
        /// index in the ladder grid.
        /// </summary>
        public const int GatherTime = 10; //收集PLC寄存器时间间隔 10ms

        PLC thisPLC;
        /// <summary>
        /// Created lazily by TimerStart and reused across start/stop cycles.
        /// </summary>
        MyThread MoniThd;

        /// <summary>
        /// PLC检查是否已通过
        /// </summary>
        bool IsCheckFWVer = false;


        /// <summary>
        /// 监控数据通讯错误码
        /// </summary>
        public static ErrCodeEnum CommMoniErr = ErrCodeEnum.OK;


        //PLC内的端子的最新状态
        public BitArray X = new BitArray(RegInfo.InterRegInfo[(int)InternalRegTypeEnum.X - 1].NumMax + 1);
        /// <summary>
        /// Each buffer holds one PLC area, indexed 0..NumMax relative to that area's StartAddr; bit
        /// areas are BitArrays and word areas are short arrays, so a buffer index is always
        /// FirstAddr minus the area's StartAddr.
        /// </summary>
        public BitArray Y = new BitArray(RegInfo.InterRegInfo[(int)InternalRegTypeEnum.Y - 1].NumMax + 1);
        public BitArray M = new BitArray(RegInfo.InterRegInfo[(int)InternalRegTypeEnum.M - 1].NumMax + 1);
        public BitArray S = new BitArray(RegInfo.InterRegInfo[(int)InternalRegTypeEnum.S - 1].NumMax + 1);
        public BitArray T = new BitArray(RegInfo.InterRegInfo[(int)InternalRegTypeEnum.T - 1].NumMax + 1);
        public BitArray C = new BitArray(RegInfo.InterRegInfo[(int)InternalRegTypeEnum.C - 1].NumMax + 1);
        public BitArray SM = new BitArray(RegInfo.InterRegInfo[(int)InternalRegTypeEnum.SM - 1].NumMax + 1); //增加SM区
        public short[] D = new short[RegInfo.InterRegInfo[(int)InternalRegTypeEnum.D - 1].NumMax + 1];
        public short[] FD = new short[RegInfo.InterRegInfo[(int)InternalRegTypeEnum.FD - 1].NumMax + 1];
        public short[] TD = new short[RegInfo.InterRegInfo[(int)InternalRegTypeEnum.TD - 1].NumMax + 1];
        public short[] CD = new short[RegInfo.InterRegInfo[(int)InternalRegTypeEnum.CD - 1].NumMax + 1];
        public short[] SD = new short[RegInfo.InterRegInfo[(int)InternalRegTypeEnum.SD - 1].NumMax + 1]; //SM区SD
        public short[] SFD = new short[RegInfo.InterRegInfo[(int)InternalRegTypeEnum.SFD - 1].NumMax + 1];//SM区SFD
        public short[] ED = new short[RegInfo.InterRegInfo[(int)InternalRegTypeEnum.ED - 1].NumMax + 1];
        public BitArray TG = new BitArray(RegInfo.InterRegInfo[(int)InternalRegTypeEnum.TG - 1].NumMax + 1);
        public BitArray SSM = new BitArray(RegInfo.InterRegInfo[(int)InternalRegTypeEnum.SSM - 1].NumMax + 1);//SSM区
        public short[] SSD = new short[RegInfo.InterRegInfo[(int)InternalRegTypeEnum.SSD - 1].NumMax + 1];//SSD区
        public short[] SSFD = new short[RegInfo.InterRegInfo[(int)InternalRegTypeEnum.SSFD - 1].NumMax + 1];//SSFD区

        /// <summary>
        /// Filled by the Gather methods during a tick and emptied at the end of Communication, so
        /// it only ever holds the requests of the current cycle.
        /// </summary>
        public List<MonitorCommStruct> RegMoniComm = new List<MonitorCommStruct>();//等待监控的通讯参数集合

        /// <summary>
        /// Orders bit entries before word entries, then by FirstAddr and EndAddr, so that
        /// optimizeCommMoni only has to compare neighbours.
        /// </summary>
        IComparerMoni thisMoniComparer = new IComparerMoni();
        /// <summary>
        /// Groups entries by OffSet, with -1 (no index register) sorting first.
        /// </summary>
        IComparerOffsetReg thisComparerOffsetReg = new IComparerOffsetReg();//偏移量特殊报文比较
        /// <summary>
        /// Orders entries for the batch read: bit entries first, then by ascending Count.
        /// </summary>
        IComparerMoniRegCount thisMoniRegCount = new IComparerMoniRegCount();//用于优化并发特殊报文排序

        #endregion

        #region 构造函数,析构函数

        public RegMoni(PLC mPLC)
        {
            thisPLC = mPLC;
        }

        #endregion

        #region 获取PLC内寄存器或数值，返回值

        /// <summary>
        /// Maps a bit register type to its buffer; any type that is not a bit area falls back to M.
        /// </summary>
        public BitArray GetPLCBitMemBuf(InternalRegTypeEnum RegType)
        {
            switch (RegType)
            {
                case InternalRegTypeEnum.X:
                    return X;
                case InternalRegTypeEnum.Y:
                    return Y;
                case InternalRegTypeEnum.M:
                    return M;
                case InternalRegTypeEnum.S:
                    return S;
                case InternalRegTypeEnum.T:
                    return T;
                case InternalRegTypeEnum.C:
                    return C;
                case InternalRegTypeEnum.SM:
                    return SM;
                case InternalRegTypeEnum.TG:
                    return TG;
                case InternalRegTypeEnum.SSM:
                    return SSM;
            }

            return M;
        }

        /// <summary>
        /// Maps a word register type to its buffer; any type that is not a word area falls back to
        /// D.
        /// </summary>
        public short[] GetPLCWordMemBuf(InternalRegTypeEnum RegType)
        {
            switch (RegType)
            {
                case InternalRegTypeEnum.D:
                    return D;
                case InternalRegTypeEnum.FD:
                    return FD;
                case InternalRegTypeEnum.TD:
                    return TD;
                case InternalRegTypeEnum.CD:
                    return CD;
                case InternalRegTypeEnum.SD:
                    return SD;
                case InternalRegTypeEnum.SFD:
                    return SFD;
                case InternalRegTypeEnum.ED:
                    return ED;
                case InternalRegTypeEnum.SSD:
                    return SSD;
                case InternalRegTypeEnum.SSFD:
                    return SSFD;
            }

            return D;
        }

        /// <summary>
        /// Formats the value from GetValFromPLCMem; ShowBit_Word entries become "ON"/"OFF", either
        /// from the bit register itself or from bit BitOffSet of a word.
        /// </summary>
        public string GetValStrFromPLCMem(MonitorCommStruct Moni, ShowStyleEnum ShowStyle)
        {
            int val = GetValFromPLCMem(Moni);

            if (Moni.ShowBit_Word)
            {
                if (Moni.Bit_Word)
                {
                    //寄存器值为0或1
                    if (val == 1)
                        return "ON";
                    else
                        return "OFF";
                }
                else
                {
                    if (Utility.GetBit(val, Moni.BitOffSet) == 1)
                        return "ON";
                    else
                        return "OFF";
                }

            }

            // A single word or a group of 16 bits is shown as a 16-bit value; any other count is
            // treated as a 32-bit value.
            if (Moni.Count == 1 || Moni.Count == 16)
            {
                return Utility.GetShowStyleValue(ShowStyle, (short)val);
            }
            else
            {
                // For floats the 32 bits are reinterpreted, not converted, e.g. 0x3F800000 is
                // shown as 1.
                if (Moni.IsFloat)
                    return BitConverter.ToSingle(BitConverter.GetBytes(val), 0).ToString();
                else
                    return Utility.GetShowStyleValue(ShowStyle, val);
            }
        }

        /// <summary>
        /// 根据监控类型，PLC内的起始地址，个数。读取PLC内的值
        /// </summary>
        /// <param name="Moni">需要监控的寄存器信息</param>
        /// <returns>监控数据</returns>
        public int GetValFromPLCMem(MonitorCommStruct Moni)
        {
            // InterRegInfo is indexed by RegType - 1, so the enum values start at 1; Start becomes
            // an index into the area buffer.
            int Start = Moni.FirstAddr - RegInfo.InterRegInfo[(byte)Moni.RegType - 1].StartAddr;

            // With an index register, the address is shifted by the D value cached in the last
            // cycle, e.g. FirstAddr at index 10 with D[OffSet] = 5 reads index 15.
            if (Moni.OffSet != -1)
            {
                Start = Start + D[Moni.OffSet];
            }

            if (Moni.Bit_Word)
            {
                BitArray PLCBuf = GetPLCBitMemBuf(Moni.RegType);
                // Out-of-range addresses are logged and read as 0 rather than throwing.
                if (Start < 0 || Start > PLCBuf.Length - 1)
                {//2021.03.11
                    Utility.AddMsg(MultiLanguage.LangRegMoni.RegAddrOverflow + Moni.OperandString);
                    return 0;
                }
                // Count 1 is one coil, 16 is packed into a short from 16 consecutive bits, and any
                // other count is packed into an int by GetIntFromBitArray.
                if (Moni.Count == 1)
                {
                    return PLCBuf[Start] ? 1 : 0;
                }
                else if (Moni.Count == 16)
                {
                    return Utility.GetShortFromBitArray(PLCBuf, Start);
                }
                else
                {
                    return Utility.GetIntFromBitArray(PLCBuf, Start);
                }
            }

            short[] PLCWordBuf = GetPLCWordMemBuf(Moni.RegType);

            if (Start < 0 || Start > PLCWordBuf.Length - 1)
            {//2021.03.11
                Utility.AddMsg(MultiLanguage.LangRegMoni.RegAddrOverflow + Moni.OperandString);
                return 0;
            }
            if (Moni.Count == 1)
            {
                // The short is sign-extended, so 0xFFFF returns -1.
                return (int)PLCWordBuf[Start];
            }
            else
            {
                // Two words form a 32-bit value with the low word at Start; the ushort casts stop
                // sign extension, e.g. low 0xFFFF and high 0x0001 give 0x0001FFFF = 131071.
                return ((int)((ushort)PLCWordBuf[Start + 1]) << 16) | (ushort)PLCWordBuf[Start];
            }
        }

        #endregion

        #region 填充PLC内的存储区

        /// <summary>
        /// 更新PLC内位信息
        /// </summary>
        /// <param name="MoniComm">该位在PLC内的地址信息</param>
        /// <param name="Val">读取PLC的结果</param>
        void FillBitPLCMem(MonitorCommStruct MoniComm, BitArray Val)
        {
            // Uses the same address arithmetic as GetValFromPLCMem, so a value read back lands
            // where the reader looks for it.
            int Start = MoniComm.FirstAddr - RegInfo.InterRegInfo[(byte)MoniComm.RegType - 1].StartAddr;
            if (MoniComm.OffSet != -1)
            {
                Start = Start + D[MoniComm.OffSet];
            }

            BitArray PLCBuf = GetPLCBitMemBuf(MoniComm.RegType);

            // A block that would run past the end of the buffer is logged and dropped as a whole;
            // nothing is partly copied.
            if (Start > PLCBuf.Length - 1 || Start + Val.Length > PLCBuf.Length)
            {//2021.03.11
                Utility.AddMsg(MultiLanguage.LangRegMoni.RegAddrOverflow + MoniComm.OperandString);
                return;
            }

            // A negative start fails this test and is skipped without a message.
            if (Start >= 0 && Start + Val.Length - 1 < PLCBuf.Length)
            {
                int j = Start;
                for (int i = 0; i < Val.Length; i++)
                {
                    PLCBuf[j] = Val[i];
                    j++;
                }
            }
        }

        /// <summary>
        /// 更新PLC内字信息
        /// </summary>
        /// <param name="MoniComm">该数据在PLC内的地址信息</param>
        /// <param name="Val">读取PLC的结果</param>
        void FillWordPLCMem(MonitorCommStruct MoniComm, short[] Val)
        {
            int Start = MoniComm.FirstAddr - RegInfo.InterRegInfo[(byte)MoniComm.RegType - 1].StartAddr;
            if (MoniComm.OffSet != -1)
            {
                Start = Start + D[MoniComm.OffSet];
            }

            short[] PLCBuf = GetPLCWordMemBuf(MoniComm.RegType);

            // Same bounds rules as FillBitPLCMem, applied to the word buffer.
            if (Start > PLCBuf.Length - 1 || Start + Val.Length > PLCBuf.Length)
            {//2021.03.11
                Utility.AddMsg(MultiLanguage.LangRegMoni.RegAddrOverflow + MoniComm.OperandString);
                return;
            }

            if (Start >= 0 && Start + Val.Length - 1 < PLCBuf.Length)
            {
                int j = Start;
                for (int i = 0; i < Val.Length; i++)
                {
                    PLCBuf[j] = Val[i];
                    j++;
                }
            }
        }

        #endregion

        #region 通讯部分

        /// <summary>
        ///优化监控寄存器通讯次数 
        /// </summary>
        void optimizeCommMoni()
        {
            // Sorting puts entries with the same bit/word kind in address order, so overlaps and
            // near neighbours become adjacent.
            RegMoniComm.Sort(thisMoniComparer);
            MonitorCommStruct left;
            MonitorCommStruct right;

            int i = 0;
            for (; i < RegMoniComm.Count - 1; i++)
            {
                left = RegMoniComm[i];
                right = RegMoniComm[i + 1];

                // Only neighbours of the same RegType are merged; EndAddr is recomputed from
                // FirstAddr and Count each time.
                if (left.RegType == right.RegType)
                {
                    left.EndAddr = (left.FirstAddr + left.Count) - 1;
                    right.EndAddr = (right.FirstAddr + right.Count) - 1;

                    // The right range starts at or after the left's last address, so they touch or
                    // have a gap.
                    if (right.FirstAddr >= left.EndAddr)
                    {
                        // Gaps of up to 3 addresses are read as one block, e.g. left 10..11 and
                        // right 13..13 become 10..13 with Count 4. The merged entry keeps the left
                        // OperandString, and i-- compares it again with the new neighbour.
                        if ((right.FirstAddr - left.EndAddr) <= 3)
                        {
                            left.EndAddr = right.EndAddr;
                            left.Count = left.EndAddr - left.FirstAddr + 1;
                            RegMoniComm[i] = left;
                            RegMoniComm.RemoveAt(i + 1);
                            i--;
                        }
                    }
                    else
                    {
                        // The ranges overlap: the left is extended when the right ends later,
                        // otherwise the right is fully inside it and is simply dropped.
                        if (left.EndAddr < right.EndAddr)
                        {
                            left.EndAddr = right.EndAddr;
                            left.Count = left.EndAddr - left.FirstAddr + 1;
                            RegMoniComm[i] = left;
                            RegMoniComm.RemoveAt(i + 1);
                            i--;
                        }
                        else
                        {
                            RegMoniComm.RemoveAt(i + 1);
                            i--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 通讯解析偏移量特殊报文
        /// </summary>
        /// <returns>通讯结果</returns>
        bool CommunicationOffSetReg()
        {
            // Poi is the first entry of the current offset group; PoiTemp and PoiTempOffSet are
            // the offsets of the pair being compared.
            int Poi, FirstPoi = 0, PoiTemp = -1;

            int PoiTempOffSet = -1;

            // After this sort, entries without an index register (-1) come first and entries
            // sharing an offset sit together.
            RegMoniComm.Sort(thisComparerOffsetReg);

            int i = 0;
            bool CommSucc = false;

            for (; i < RegMoniComm.Count; i++)
            {
                if (RegMoniComm[i].OffSet != -1)
                {
                    FirstPoi = i;
                    CommSucc = true;
                    break;
                }
            }

            // Nothing uses an index register, so no extra reads are needed.
            if (!CommSucc)
                return true;

            Poi = FirstPoi;
            i = FirstPoi;

            // Walks neighbouring pairs; each time the offset changes, the group that just ended is
            // resolved. E.g. offsets [-1,-1,3,3,5]: at i=3 the group 2..3 is shifted by D3, and
            // the last group (4) is handled after the loop with D5.
            for (; i < RegMoniComm.Count - 1; i++)
            {
                PoiTemp = RegMoniComm[i].OffSet;
                PoiTempOffSet = RegMoniComm[i + 1].OffSet;

                if (PoiTemp != PoiTempOffSet)
                {
                    // Reads the PLC register numbered by the offset into D[PoiTemp], so later
                    // reads and GetValFromPLCMem see the current index value.
                    ErrCodeEnum ErrCode = thisPLC.Comms.ReadPLCReg(PoiTemp, out D[PoiTemp]);
                    if (ErrCode != ErrCodeEnum.OK)
                        return false;

                    // Turns each entry of the group into an absolute address and clears OffSet, so
                    // merging and filling no longer add D.
                    for (int j = Poi; j <= i; j++)
                    {
                        MonitorCommStruct MoniTemp = RegMoniComm[j];
                        MoniTemp.OffSet = -1;
                        MoniTemp.FirstAddr = MoniTemp.FirstAddr + D[PoiTemp];
                        MoniTemp.EndAddr = MoniTemp.EndAddr + D[PoiTemp];

                        RegMoniComm[j] = MoniTemp;
                    }
                    CommSucc = false;
                    Poi = i + 1;
                }
                else
                {
                    // CommSucc marks that Poi already points at the start of the current group.
                    if (!CommSucc)//为上一个的索引
                    {
                        Poi = i;
                        CommSucc = true;
                    }
                }
            }

            //最后一组偏移量特殊报文
            if (FirstPoi == RegMoniComm.Count - 1)
                PoiTempOffSet = RegMoniComm[FirstPoi].OffSet;

            // If the only offset entry is the last one, the loop never ran, so the line above
            // takes its offset in place of the -1 still held. After the loop i is Count-1, so this
            // resolves the final group.
            ErrCodeEnum rslt = thisPLC.Comms.ReadPLCReg(PoiTempOffSet, out D[PoiTempOffSet]);
            if (rslt != ErrCodeEnum.OK)
                return false;

            // When the group just before ended on the last pair, the final group is the last entry
            // alone.
            if (!CommSucc)
            {
                Poi = i;
            }
            for (int j = Poi; j <= i; j++)
            {
                MonitorCommStruct MoniTemp = RegMoniComm[j];
                MoniTemp.OffSet = -1;
                MoniTemp.FirstAddr = MoniTemp.FirstAddr + D[PoiTempOffSet];
                MoniTemp.EndAddr = MoniTemp.EndAddr + D[PoiTempOffSet];

                RegMoniComm[j] = MoniTemp;
            }

            return true;
        }

        /// <summary>
        /// 与PLC主控器进行寄存器通讯（寄存器监控通讯，梯形图监控通讯，自由监控通讯）
        /// </summary>
        /// <returns>返回通讯结果</returns>
        public ErrCodeEnum Communication()
        {
            ErrCodeEnum ans = ErrCodeEnum.OK;
            short[] readVal;
            BitArray readbitArr;
            string ErrStr = "";

            // Offsets must become absolute addresses before merging, because optimizeCommMoni
            // compares FirstAddr values. The bool result is not checked here.
            CommunicationOffSetReg();
            optimizeCommMoni();

            ///批量读并发报文
            {
                // The batch read is only tried when the firmware number is at least 28.
                if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo >= 28)
                {
                    RegMoniComm.Sort(thisMoniRegCount);
                    List<MoniCommValStruct> MoniCommValStruct;
                    // On success every returned block is copied into its buffer; on a timeout the
                    // remaining reads are skipped and the list is cleared.
                    ans = thisPLC.Comms.ReadShopMode(RegMoniComm, out MoniCommValStruct);
                    if (ans != ErrCodeEnum.OK)
                    {
                        Utility.AddHideMsg(MultiLanguage.ErrString(ans) + "(Shop Mode)");
                        if (ans == ErrCodeEnum.ComPort_Timeout)
                            goto __End;
                    }
                    else
                    {
                        for (int i = 0; i < MoniCommValStruct.Count; i++)
                        {
                            if (MoniCommValStruct[i].MoniComm.Bit_Word)
                            {
                                FillBitPLCMem(MoniCommValStruct[i].MoniComm, MoniCommValStruct[i].bitArr);
                            }
                            else
                            {
                                FillWordPLCMem(MoniCommValStruct[i].MoniComm, MoniCommValStruct[i].WordArr);
                            }
                        }
                    }
                }
            }

            MonitorCommStruct item;

            // Each entry still in RegMoniComm is then read one at a time, coils through
            // ReadPLCCoil and words through ReadPLCReg.
            for (int i = 0; i < RegMoniComm.Count; i++)
            {
                item = RegMoniComm[i];

                if (item.Bit_Word)
                {
                    ans = thisPLC.Comms.ReadPLCCoil(item.FirstAddr, item.Count, out readbitArr);
                    //PLC位报文返回复位
                    if (ans == ErrCodeEnum.OK)
                    {
                        FillBitPLCMem(item, readbitArr);
                    }
                    else
                    {
                        // Errors are gathered into one hidden message; a port timeout ends the
                        // loop, since later reads would likely wait out the same timeout.
                        ErrStr += MultiLanguage.ErrString(ErrCodeEnum.RegMoni) + ":" + item.OperandString + "," + MultiLanguage.ErrString(ans) + "\r\n";
                        if (ans == ErrCodeEnum.ComPort_Timeout)
                            break;
                    }
                }
                else
                {
                    ans = thisPLC.Comms.ReadPLCReg(item.FirstAddr, item.Count, out readVal);
                    if (ans == ErrCodeEnum.OK)
                    {
                        FillWordPLCMem(item, readVal);
                    }
                    else
                    {
                        ErrStr += MultiLanguage.ErrString(ErrCodeEnum.RegMoni) + ":" + item.OperandString + "," + MultiLanguage.ErrString(ans) + "\r\n";
                        if (ans == ErrCodeEnum.ComPort_Timeout)
                            break;
                    }
                }
            }

        // Clearing here means the next tick starts from an empty request list whatever happened
        // above.
        __End:

            RegMoniComm.Clear();

            if (ErrStr != "")
            {
                Utility.AddHideMsg(ErrStr);
            }
            // The code returned is that of the last read attempted; MoniRegTimer only reacts to
            // ComPort_Timeout.
            return ans;
        }


        #endregion

        #region 收集信息

        /// <summary>
        /// 收集梯形图界面需要监控的寄存器
        /// </summary>
        public void GatherLadMoni(DataGridView DG)
        {
            try
            {
                // With no visible rows there is nothing to monitor.
                if (DG.DisplayedRowCount(true) == 0)
                    return;
                int MoniCount, ColumnStartIndex, RowStartIndex, ColumnEndIndex, DisRowCount;
                int RowCount = 0;
                ColumnStartIndex = DG.FirstDisplayedScrollingColumnIndex;
                RowStartIndex = DG.FirstDisplayedScrollingRowIndex;
                ColumnEndIndex = DG.DisplayedColumnCount(true) + ColumnStartIndex;
                // The count includes a partly shown row, so one row more than fully fits may be
                // collected.
                DisRowCount = DG.DisplayedRowCount(true);//极端情况下，多显示一行，完整的显示行是(DisRowCount-1行)，
                SequenceBlock.SequenceBlock.UserBlockItem UserItem;
                LadNode LNode;
                MonitorCommStruct MoniComm;

                #region 把显示区内需要监控的寄存器收集起来

                bool IsBlockChanged = false;

                int i = RowStartIndex;
                // Hidden rows are skipped and not counted, so the loop keeps going until
                // DisRowCount visible rows are processed or the grid ends.
                while (RowCount < DisRowCount)
                {
                    if (i >= DG.RowCount)
                        break;
                    if (DG.Rows[i].Visible)
                    {
                        RowCount++;
                        for (int j = ColumnStartIndex; j < ColumnEndIndex; j++)
                        {
                            if (thisPLC.XCLad.LadNodes[i, j].IsExistLadNode())
                            {
                                LNode = thisPLC.XCLad.LadNodes[i, j];
                            }
                            else
                            {
                                // Cells without a ladder node are only looked up in a sequence
                                // block from column GatherTime onwards; the column equal to
                                // GatherTime takes the block's condition node and later columns
                                // its result node.
                                if (j < GatherTime)
                                    continue;
                                if (!thisPLC.SequenceBlocks.FindBlockItem(i, out UserItem))
                                    continue;

                                if (j == GatherTime)
                                {
                                    LNode = UserItem.GetConditionNode();
                                }
                                else
                                {
                                    LNode = UserItem.ResultNode;
                                }
                                // Marks that at least one sequence block was monitored, so the
                                // block run points are gathered once after the scan.
                                IsBlockChanged = true;
                            }
                            MoniCount = LNode.GetOperandCount();
                            for (int o = 0; o < MoniCount; o++)
                            {
                                // Each operand that maps to a register range adds one request;
                                // operands without one are ignored.
                                if (LNode.OperandCode[o].GetRegAddrAndCount(out MoniComm, LNode, LNode.GetStrOperand(o)))
                                {
                                    RegMoniComm.Add(MoniComm);
                                }
                            }
                        }
                    }
                    i++;
                }
                if (IsBlockChanged)
                {
                    thisPLC.SequenceBlocks.GatherMoniSBlockRunPoi();//收集同时满足监控赋值和梯形图监控
                }

                #endregion
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 收集寄存器监控界面需要监控的寄存器
        /// </summary>
        /// <returns>收集到的寄存器先关信息</returns>
        public bool GatherDataMoni()
        {
            bool IsRegMoni;//监控该寄存器区是否监视 (寄存器不位)
            RegMonitorForm.GridShowStruct RegGridShow;
            int StartRowIndex, EndRowIndex;
            try
            {
                // Uses the grid of the register area now selected in the monitor form; any
                // exception while reading grid state just skips this cycle.
                RegGridShow = thisPLC.MoniFrm.GridShow[(int)thisPLC.MoniFrm.ActiveReg];
                // T and C areas take two grid rows per line of registers, so row indices advance
                // by 2 for them.
                IsRegMoni = (thisPLC.MoniFrm.ActiveReg == ShowRegEnum.T || thisPLC.MoniFrm.ActiveReg == ShowRegEnum.C);
                if (RegGridShow.DG.DisplayedRowCount(true) == 0)
                    return true;
                if (RegGridShow.DG.FirstDisplayedScrollingRowIndex < 0)
                    return true;
                StartRowIndex = RegGridShow.DG.FirstDisplayedScrollingRowIndex;
                // Rounding down to an even row keeps a T/C line aligned with its first grid row.
                if (StartRowIndex % 2 != 0)
                    StartRowIndex--;
                EndRowIndex = StartRowIndex + RegGridShow.DG.DisplayedRowCount(true);
                // The end index is inclusive below, so it is pulled back when it would equal
                // RowCount.
                if (EndRowIndex == RegGridShow.DG.RowCount)
                    EndRowIndex--;
            }
            catch (Exception)
            {
                return true;
            }

            MonitorCommStruct MoniComm = new MonitorCommStruct();
            MoniComm.IsFloat = false;
            MoniComm.OffSet = -1;
            MoniComm.BitOffSet = -1;
            MoniComm.RegType = RegGridShow.RegType;
            MoniComm.Bit_Word = RegInfo.InterRegInfo[(byte)MoniComm.RegType - 1].Bit_Word;
            MoniComm.ShowBit_Word = MoniComm.Bit_Word;
            string BitRegName = MoniComm.RegType.ToString();
            string UserBitRegName = "";

            #region 如果是T、C寄存器收集定时器、计数器的线圈状态

            MonitorCommStruct TGAndCCoilMoniComm = default(MonitorCommStruct);
            if (IsRegMoni)
            {
                TGAndCCoilMoniComm.OffSet = -1;
                // The second entry for T and C uses the register type 5 places after the grid's
                // type and is read as a word entry.
                TGAndCCoilMoniComm.RegType = (InternalRegTypeEnum)((byte)RegGridShow.RegType + 5);
                TGAndCCoilMoniComm.Bit_Word = false;

                UserBitRegName = TGAndCCoilMoniComm.RegType.ToString();
            }

            #endregion


            int RowIndex = 0;
            bool IsGatherMoni;
            int SectionPrevMax = 0;
            int RowOffset;
            int SectionStartAddr;
            for (int i = 0; i < RegGridShow.RegSection.Count; i++)
            {
                IsGatherMoni = false;
                // For patched names the section start comes from the first section's UserNumStart,
                // and FirstAddr is not advanced by j below.
                if (PLCPatch.NeedPatch(RegGridShow.UserRegName))
                {
                    BitRegName = RegGridShow.UserRegName;
                    SectionStartAddr = RegInfo.InterRegInfo[(byte)MoniComm.RegType - 1].StartAddr + RegGridShow.RegSection[0].UserNumStart;
                }
                else
                {
                    SectionStartAddr = RegInfo.InterRegInfo[(byte)MoniComm.RegType - 1].StartAddr;
                }
                MoniComm.FirstAddr = SectionStartAddr;
                RowOffset = RegGridShow.RegSection[i].NumMin;
                // A section that starts inside the last grid row of the previous one shares that
                // row, so RowIndex steps back one line. E.g. ColCount 8 and previous max 13: 13 -
                // 5 + 8 - 1 = 15, and a new NumMin of 14 is below it.
                if (RowOffset > 0 && SectionPrevMax > 0)
                    if (RowOffset < SectionPrevMax - SectionPrevMax % RegGridShow.ColCount + RegGridShow.ColCount - 1)
                    {
                        if (IsRegMoni)
                        {
                            RowIndex -= 2;
                        }
                        else
                            RowIndex -= 1;
                    }
                SectionPrevMax = RegGridShow.RegSection[i].NumMax;

                MoniComm.Count = 0;
                // Each j is the first register number of one grid line; only lines inside the
                // visible rows add to Count, so each section yields one contiguous request.
                for (int j = RegGridShow.RegSection[i].NumMin; j <= RegGridShow.RegSection[i].NumMax; j += RegGridShow.ColCount)
                {
                    if (RowIndex >= StartRowIndex && RowIndex <= EndRowIndex)
                    {
                        if (!IsGatherMoni)
                        {
                            if (!PLCPatch.NeedPatch(RegGridShow.UserRegName))
                            {
                                MoniComm.FirstAddr += j;
                            }
                            IsGatherMoni = true;
                        }
                        // The last line of a section holds only the leftover registers, e.g.
                        // NumMin 0, NumMax 19, ColCount 8 gives 8 + 8 + 4 = 20.
                        if (j + RegGridShow.ColCount >= SectionPrevMax)
                        {
                            MoniComm.Count += (SectionPrevMax - j + 1);
                        }
                        else
                        {
                            MoniComm.Count += RegGridShow.ColCount;
                        }
                    }
                    else if (RowIndex > EndRowIndex)
                    {
                        // Lines are in display order, so once past the visible end the rest of the
                        // section can be skipped.
                        break;
                    }
                    if (IsRegMoni)
                    {
                        RowIndex += 2;
                    }
                    else
                        RowIndex += 1;
                }

                // MoniComm is a value copy reused per section, so each Add stores a separate
                // entry.
                if (MoniComm.Count > 0)
                {
                    MoniComm.EndAddr = MoniComm.FirstAddr + MoniComm.Count - 1;
                    MoniComm.OperandString = BitRegName + (MoniComm.FirstAddr - SectionStartAddr) + " - " + BitRegName + (MoniComm.EndAddr - SectionStartAddr);
                    RegMoniComm.Add(MoniComm);
                    if (IsRegMoni)
                    {
                        TGAndCCoilMoniComm.Count = MoniComm.Count;
                        // The coil entry covers the same register numbers, moved from the grid
                        // area onto the coil area's StartAddr.
                        TGAndCCoilMoniComm.FirstAddr = MoniComm.FirstAddr - SectionStartAddr + RegInfo.InterRegInfo[(byte)TGAndCCoilMoniComm.RegType - 1].StartAddr;
                        TGAndCCoilMoniComm.EndAddr = TGAndCCoilMoniComm.FirstAddr + TGAndCCoilMoniComm.Count - 1;
                        TGAndCCoilMoniComm.OperandString = UserBitRegName + (MoniComm.FirstAddr - SectionStartAddr) + " - " + UserBitRegName + (MoniComm.EndAddr - SectionStartAddr);
                        RegMoniComm.Add(TGAndCCoilMoniComm);
                    }

                }
            }

            return true;
        }

        /// <summary>
        /// 收集自由监控界面需要监控的寄存器
        /// </summary>
        /// <returns>收集到的寄存器先关信息</returns>
        public bool GatherFreeMoni()
        {
            int StartRowIndex, EndRowIndex;
            try
            {
                if (thisPLC.FreeMoniFrm.DG.DisplayedRowCount(true) == 0)
                    return true;
                if (thisPLC.FreeMoniFrm.DG.FirstDisplayedScrollingRowIndex < 0)
                    return true;

                StartRowIndex = thisPLC.FreeMoniFrm.DG.FirstDisplayedScrollingRowIndex;

                EndRowIndex = StartRowIndex + thisPLC.FreeMoniFrm.DG.DisplayedRowCount(true);
            }
            catch (Exception)
            {
                return true;
            }

            // EndRowIndex is exclusive below, so it is clamped to the list length.
            if (EndRowIndex > thisPLC.FreeMoniFrm.FreeMoniList.Count - 1)
            {
                EndRowIndex = thisPLC.FreeMoniFrm.FreeMoniList.Count;
            }

            // Free-monitor entries are added as they are, offsets included; Communication resolves
            // and merges them.
            for (int i = StartRowIndex; i < EndRowIndex; i++)
            {
                RegMoniComm.Add(thisPLC.FreeMoniFrm.FreeMoniList[i].MoniComm);
            }
            return true;
        }

        #endregion

        #region 修改PLC寄存器值

        /// <summary>
        /// 修改PLC寄存器内容或线圈位状态
        /// </summary>
        /// <param name="MoniComm">监控寄存器信息，主要用到Moni.RegType，Moni.Bit_Word和Moni.IsUnSigned，其他暂时没来得及赋初值</param>
        /// <param name="val">修改值</param>
        /// <returns>Operate result</returns>
        public ErrCodeEnum SetBitOfReg_Coil(MonitorCommStruct MoniComm, bool val)
        {
            ErrCodeEnum ans;

            short SetVal;
            int Addr = 0;
            // Offset addresses use the D value cached in the last monitor cycle, not a fresh read.
            if (MoniComm.OffSet != -1)
            {
                Addr = MoniComm.FirstAddr + thisPLC.XCRegMoni.D[MoniComm.OffSet];
            }
            else
            {
                Addr = MoniComm.FirstAddr;
            }

            if (MoniComm.ShowBit_Word)
            {
                // A bit inside a word register is written by read-modify-write from the last
                // polled value, so the other bits are written back as last seen; Count 1 writes 16
                // bits, otherwise 32 bits.
                if (!MoniComm.Bit_Word)
                {
                    int TempVal = thisPLC.XCRegMoni.GetValFromPLCMem(MoniComm);
                    TempVal = Utility.SetBit(TempVal, (val ? 1 : 0), MoniComm.BitOffSet);
                    if (MoniComm.Count == 1)
                    {
                        SetVal = (short)TempVal;
                        ans = thisPLC.Comms.WritePLCReg(Addr, SetVal);
                    }
                    else
                    {
                        ans = thisPLC.Comms.WritePLCReg(Addr, TempVal);
                    }
                }
                else
                {
                    // A bit register is written directly as a single coil.
                    ans = thisPLC.Comms.WritePLCCoil(Addr, val);
                }
            }
            else
                ans = ErrCodeEnum.Common;
            return ans;
        }

        /// <summary>
        /// 修改内容
        /// </summary>
        /// <param name="MoniComm">监控寄存器信息，主要用到Moni.RegType，Moni.Bit_Word和Moni.IsUnSigned，其他暂时没来得及赋初值</param>
        /// <param name="val">修改值</param>
        /// <returns>Operate result</returns>
        public ErrCodeEnum SetWordOfReg_Coil(MonitorCommStruct MoniComm, int val)
        {
            ErrCodeEnum ans;


            short SetVal;

            int Addr = 0;
            if (MoniComm.OffSet != -1)
            {
                Addr = MoniComm.FirstAddr + thisPLC.XCRegMoni.D[MoniComm.OffSet];
            }
            else
            {
                Addr = MoniComm.FirstAddr;
            }

            // Only entries shown as values are accepted; bit-style entries return
            // ErrCodeEnum.Common.
            if (!MoniComm.ShowBit_Word)
            {
                if (!MoniComm.Bit_Word)
                {
                    if (MoniComm.Count == 1)
                    {
                        SetVal = (short)val;
                        ans = thisPLC.Comms.WritePLCReg(Addr, SetVal);
                    }
                    else
                    {
                        ans = thisPLC.Comms.WritePLCReg(Addr, val);
                    }
                }
                else
                {
                    // A group of 16 coils is written from a short and any other group from the
                    // full int.
                    if (MoniComm.Count == 16)
                    {
                        SetVal = (short)val;
                        ans = thisPLC.Comms.WritePLCCoil(Addr, SetVal);
                    }
                    else
                    {
                        ans = thisPLC.Comms.WritePLCCoil(Addr, val);
                    }
                }
            }
            else
                ans = ErrCodeEnum.Common;



            return ans;
        }

        #endregion

        #region 起始和停止收集

        /// <summary>
        /// 开始收集
        /// </summary>
        public void TimerStart()
        {
            // The thread is created once with period GatherTime and reused by later starts.
            if (MoniThd == null)
            {
                MoniThd = new MyThread("Thread_MoniRegTimer", MoniRegTimer, GatherTime);
            }
            // The PLC check runs on each start until it succeeds once; TimerStop resets the flag.
            if (!IsCheckFWVer)
            {
                IsCheckFWVer = (thisPLC.Comms.CheckPLC(false, false) == ErrCodeEnum.OK);
            }

            MoniThd.Start();
        }

        public void ThreadPause()
        {
            if (MoniThd != null)
                MoniThd.Pause();
        }

        public void ThreadResume()
        {
            if (MoniThd != null)
                MoniThd.Resume();
        }

        /// <summary>
        /// 停止收集
        /// </summary>
        public void TimerStop()
        {
            // The thread is stopped only when none of the ladder, register or free-monitor views
            // is still monitoring, since they share this thread. Stop is passed four times the
            // port read timeout.
            if (!thisPLC.XCLad.IsMonitor && (thisPLC.MoniFrm == null || !thisPLC.MoniFrm.IsMonitor) && (thisPLC.FreeMoniFrm == null || !thisPLC.FreeMoniFrm.IsMonitor))
            {
                IsCheckFWVer = false;
                if (MoniThd != null)
                {
                    MoniThd.Stop(ComPort.GetReadTimeout() * 4);
                }
            }
        }

        /// <summary>
        ///析构函数
        /// </summary>
        ~RegMoni()
        {
            // Stops the polling thread when the object is finalized.
            if (MoniThd != null)
            {
                MoniThd.Stop();
            }
        }

        #endregion

        /// <summary>
        /// 开启收集PLC寄存器的线程
        /// </summary>
        void MoniRegTimer()//线程启动
        {
            // Each view adds its on-screen registers to RegMoniComm before the single
            // Communication call that reads and clears them.
            if (thisPLC.XCLad.IsMonitor)
            {
                GatherLadMoni(thisPLC.XCLad.DG);
            }
            if (thisPLC.MoniFrm != null && thisPLC.MoniFrm.IsMonitor)
            {
                GatherDataMoni();
            }
            if (thisPLC.FreeMoniFrm.IsMonitor)
            {
                GatherFreeMoni();
                //根据一般实践经验，部分自由监控寄存器设置很合理。具体而言就是，该类型收集的监控寄存器在PLC内连续存储  
                //但是由于可以在自由监控界面“编辑”监控寄存器 只进行简单的优化
            }

            // A port timeout makes the main form check whether the PLC is still present.
            if (Communication() == ErrCodeEnum.ComPort_Timeout)
            {
                MainForm.GetInstance().GetPLCStatus();//当发生通讯错误时，判断PLC是否存在
            }
        }

        /// <summary>
        /// 监控比较(寄存器地址大小)
        /// </summary>
        class IComparerMoni : IComparer<MonitorCommStruct>
        {
            /// <summary>
            /// Bit entries sort before word entries; within a kind, lower FirstAddr first and, for
            /// equal starts, the shorter range first.
            /// </summary>
            int IComparer<MonitorCommStruct>.Compare(MonitorCommStruct t1, MonitorCommStruct t2)
            {
                //Bit_Word
                if (t1.Bit_Word != t2.Bit_Word)
                {
                    if (t1.Bit_Word)
                        return -1;
                    else
                        return 1;
                }

                if (t1.FirstAddr == t2.FirstAddr)
                {
                    if (t1.EndAddr < t2.EndAddr)
                    {
                        return -1;
                    }
                    else if (t1.EndAddr > t2.EndAddr)
                    {
                        return 1;
                    }
                    return 0;
                }
                else if (t1.FirstAddr < t2.FirstAddr)
                {
                    return -1;
                }
                return 1;
            }
        }

        /// <summary>
        /// 偏移量特殊报文比较(偏移量大小)
        /// </summary>
        class IComparerOffsetReg : IComparer<MonitorCommStruct>
        {
            /// <summary>
            /// Sorts by the index register number only; entries with equal offsets keep no set
            /// order among themselves.
            /// </summary>
            int IComparer<MonitorCommStruct>.Compare(MonitorCommStruct t1, MonitorCommStruct t2)
            {
                if (t1.OffSet < t2.OffSet)
                {
                    return -1;
                }
                else if (t1.OffSet > t2.OffSet)
                {
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// 寄存器个数比较
        /// </summary>
        class IComparerMoniRegCount : IComparer<MonitorCommStruct>
        {
            /// <summary>
            /// Bit entries sort before word entries.
            /// </summary>
            int IComparer<MonitorCommStruct>.Compare(MonitorCommStruct t1, MonitorCommStruct t2)
            {
                //Bit_Word
                if (t1.Bit_Word != t2.Bit_Word)
                {
                    if (t1.Bit_Word)
                        return -1;
                    else
                        return 1;
                }

                // Smaller blocks come first; an equal Count compares as greater, never as equal.
                if (t1.Count < t2.Count)
                {
                    return -1;
                }
                return 1;
            }
        }
    }
}
