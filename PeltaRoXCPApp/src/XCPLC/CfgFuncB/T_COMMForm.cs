/*
 * Stores one free-communication setup (SEND or RCV, base register, channel, buffer width, byte
 * items) and turns it into PLC instruction text, register-range lists and generated C source.
 * T_COMM_ConfigBlock owns a FreeCommInfo and hands it a back reference, which FreeCommInfo needs
 * before it can reach the PLC. GetString registers a lazily built TempFuncBlock on the PLC; that
 * block calls back into GetFuncString, which asks each FreeCommItem for its C code while advancing
 * a shared register number. The FreqConv structs keep remote read/write entries, build REGR/REGW
 * lines and move values to and from WinForms controls.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.Common;
using static PeltaRo.XCPApp.Common.MultiLanguage;
using PeltaRo.XCPApp.XCPLC.CfgFuncB;
using PeltaRo.XCPApp.XCPLC.FuncB;
using PeltaRo.XCPApp.Communication;
using System.Collections.Generic;
using System.Xml.Serialization;



namespace PeltaRo.XCPApp.XCPLC.CfgFuncB
{
    /// <summary>
    /// Instruction settings plus the ordered byte items; Inst values other than SEND are handled as
    /// receive.
    /// </summary>
    [Serializable()]
    public class FreeCommInfo
    {
        public const string SEND = "SEND";//发送指令
        public const string RCV = "RCV";//接收指令

        public bool IsUserInst;//是否是用户指令
        public string Inst;//发送指令或接收指令
        public string PLCAddr;//本站地址寄存器
        public string ComNum;//本站发送通道
        /// <summary>
        /// GetUsedReg treats any value other than 8 as the 16 case, where each byte takes half a
        /// register (L or H), while GetSourceCode doubles the register number only when the value
        /// is exactly 16.
        /// </summary>
        public int BufferCount;//接收区数量 0~3 分别代表 64,128,256,512 16为8,32为16
        public List<FreeCommItem> FreeCommItems;


        /// <summary>
        /// Serialized, so the generated function block name, which is hashed from it, stays the
        /// same across save and load.
        /// </summary>
        public Guid GUID;
        /// <summary>
        /// Not serialized: rebuilt on first GetTmpFuncBlock call, and the back reference must be
        /// set again through SetT_COMM_ConfigBlock.
        /// </summary>
        [NonSerialized]private TempFuncBlock tmpFuncBlock;
        [NonSerialized]private T_COMM_ConfigBlock thisT_COMM_ConfigBlock;
        public void SetT_COMM_ConfigBlock(T_COMM_ConfigBlock mT_COMM_ConfigBlock)
        {
            this.thisT_COMM_ConfigBlock = mT_COMM_ConfigBlock;
        }
        /// <summary>
        /// Resolves the PLC through the owning block, so it throws if the back reference was never
        /// set.
        /// </summary>
        private PLC thisPLC
        {
            get
            {
                return thisT_COMM_ConfigBlock.GetPLC();
            }
        }

        /// <summary>
        /// Defaults: SEND, no user instruction, empty address, channel K2 and 8-bit buffer.
        /// </summary>
        public FreeCommInfo(T_COMM_ConfigBlock mT_COMM_ConfigBlock)
        {
            GUID = Guid.NewGuid();
            FreeCommItems = new List<FreeCommItem>();
            this.thisT_COMM_ConfigBlock = mT_COMM_ConfigBlock;
            this.Inst = SEND;
            this.IsUserInst = false;
            this.PLCAddr = "";
            this.ComNum = "K2";
            this.BufferCount = 8;
        }
        /// <summary>
        /// Leaves Inst, PLCAddr and ComNum null and BufferCount 0, with no back reference.
        /// </summary>
        public FreeCommInfo()
        {
            GUID = Guid.NewGuid();
            FreeCommItems = new List<FreeCommItem>();
            
            
        }
        /// <summary>
        /// Works in half-register units: "D90L" is 90, "D90H" is 90.5. With BeginReg "D90L", Len 3
        /// and IsNext false, a=90 and b=91, giving "D90L - D91L". The next call with Len 2 and
        /// IsNext true starts at 91.5 and gives "D91H - D92L". BeginReg is left at the range end so
        /// calls chain.
        /// </summary>
        private string GetUsed16Reg(ref string BeginReg, int Len, bool IsNext)
        {
            //090H
            double a = double.Parse(BeginReg.Substring(1, BeginReg.Length - 2)) + (BeginReg.Substring(BeginReg.Length - 1, 1) == "H" ? 0.5 : 0);
            if (IsNext) a += 0.5;
            double b = a + (Len - 1) * 0.5;
            string a2, b2;
            // The text test on ".5" relies on double.ToString writing a dot as the decimal
            // separator, so the invariant culture is used.
            if (a.ToString(CultureInfo.InvariantCulture).IndexOf(".5") > -1)
                a2 = "D" + a.ToString(CultureInfo.InvariantCulture).Replace(".5", "H");
            else
                a2 = "D" + a.ToString(CultureInfo.InvariantCulture) + "L";
            if (b.ToString(CultureInfo.InvariantCulture).IndexOf(".5") > -1)
                b2 = "D" + b.ToString(CultureInfo.InvariantCulture).Replace(".5", "H");
            else
                b2 = "D" + b.ToString(CultureInfo.InvariantCulture) + "L";
            BeginReg = b2;
            return a2 + " - " + b2;
        }
        //获取字节数时也调用此方法
        public List<string> GetUsedReg()
        {
            OperandCodeType oct;
            string RegType;
            int RegNo = 0;
            List<string> lst = new List<string>();
            // Only a plain operand without '[' yields register ranges; otherwise each entry is
            // just the item's byte count as text.
            if (PLCAddr != null && PLCAddr.IndexOf("[") == -1 && DllFunc.GetOperandCodeType(PLCAddr, out oct))
            {               
                RegType = oct.Code.RegType.ToString();
                RegNo = oct.Code.RegNo;
                int begin = RegNo;
                int end = RegNo;
                string lastH = "";
                // The 16-bit ranges always start at the low half of D with the base number,
                // whatever the operand type.
                string beg16Reg = "D" + RegNo + "L";

                for (int i = 0; i < FreeCommItems.Count; i++)
                {
                    FreeCommItem item = FreeCommItems[i];
                    int bytecount = item.GetTotalByteCount();

                    // In 8-bit mode one register holds one byte: base D100 with items of 4 and 2
                    // bytes gives "D100 - D103" and "D104 - D105".
                    if (BufferCount == 8)
                    {
                        end = begin + bytecount - 1;
                        lst.Add(RegType + begin + " - " + RegType + end);
                        begin = end + 1;
                    }
                    else
                    {//16
                        // The first item starts exactly at the base, and each later item starts
                        // half a register after the previous end.
                        if (lastH == "")
                            lastH = GetUsed16Reg(ref beg16Reg, bytecount, false);
                        else
                            lastH = GetUsed16Reg(ref beg16Reg, bytecount, true);
                        lst.Add(lastH);
                    }
                }

            }
            else
            {
                for (int i = 0; i < FreeCommItems.Count; i++)
                    lst.Add(FreeCommItems[i].GetTotalByteCount().ToString());
            }
            return lst;
        }
        /// <summary>
        /// 因为reg D90H是不能用内存初始化C代码初始化的，会把已经初始化的值冲掉，必须加指令在之后初始化其它寄存器
        /// </summary>
        public string GetUsedRegInst()
        {
            List<string> lst = GetUsedReg();
            StringBuilder sb = new StringBuilder() ;
            // With an empty list, begin 1 and end 0 leave the loop below without output, so an
            // empty string is returned.
            int begin = 1, end = 0;
            int i = 0;
            //只求第一个和最后一个，中间的就不求了，因为都是连接的。
            while (i < lst.Count)
            {
                string[] bb;
                if (BufferCount == 16)
                {
                    // L/H markers are dropped so only register numbers remain, and a range ending
                    // on a high half still counts that whole register.
                    bb = lst[i].Replace("L", "").Replace("H", "").Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                }
                else
                    bb = lst[i].Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                if (i == 0)
                {
                    // The number is read after the first character of each bound, with D assumed
                    // in the emitted INC lines.
                    begin = int.Parse(bb[0].Trim().Substring(1));
                    end = int.Parse(bb[1].Trim().Substring(1));
                    if (i == lst.Count - 1) break;
                    // Jumps straight to the last range, because the ranges are contiguous and only
                    // the overall end is needed.
                    i = lst.Count - 1;
                }
                else
                {
                    end = int.Parse(bb[1].Trim().Substring(1));
                    i++;
                }
            }
            // For "D100 - D103" and "D104 - D105" this emits INC D100 through INC D105, one line
            // per register.
            for (int j = begin; j <= end; j++)
                sb.AppendLine("INC D" + j);
            return sb.ToString();
        }
        public bool Check(out string errStr)
        {
            errStr = "";
            OperandCodeType oct;
            // Same address test as GetUsedReg, so a configuration that passes here gets real
            // register ranges there.
            if (PLCAddr == null || PLCAddr.IndexOf("[") > -1 || !DllFunc.GetOperandCodeType(PLCAddr, out oct))
            {
                errStr = LangT_COMMForm.FstAddr + ":"+ PLCAddr;
                return false;
            }
            if (this.FreeCommItems.Count == 0)
            {
                errStr = LangCommon.NoData;
                return false;
            }
            int count = 0;
            for (int i = 0; i < FreeCommItems.Count; i++)
            {
                FreeCommItem item = FreeCommItems[i];
                count += item.GetTotalByteCount();
            }
            // The summed byte count of all items is capped at 128.
            if (count > 128)
            {
                errStr = string.Format("{0} 128 bytes", LangUtility.NotLarge);
                return false;
            }

            return true ;
        }

        /// <summary>
        /// ComNum such as "K2" gives channel 2. err is 1 when the channel's mode is anything other
        /// than 0xff, and 2 when its buffer width differs from BufferCount; false means no port
        /// change is needed.
        /// </summary>
        public bool IsNeedConfigComPort(out int err)
        {
            err = 0;
            int m = thisPLC.Data.GetCommMode(int.Parse(this.ComNum.Substring(1)));
            if (m != 0xff)
            {
                err = 1;
                return true;
            }
            int bit = thisPLC.Data.GetBufferBitCount(int.Parse(this.ComNum.Substring(1)));
            if (bit != this.BufferCount)
            {
                err = 2;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each call adds the function block to the PLC's TempFuncBlocks again. GetTmpFuncBlock
        /// must run first because the lines below read tmpFuncBlock.
        /// </summary>
        public string GetString()
        {
            thisPLC.TempFuncBlocks.Add(GetTmpFuncBlock());

            int count = 0;
            foreach (FreeCommItem item in FreeCommItems)
            {
                count += item.GetTotalByteCount();
            }
            StringBuilder sb = new StringBuilder();
            #region
            // For SEND the function block line comes before the instruction; for RCV it comes
            // after. With PLCAddr D100, 10 bytes and K2 the instruction is "SEND D100 K10 K2".
            if (Inst == SEND.ToString())
            {
                sb.AppendLine(tmpFuncBlock.FuncBlockName + " D0 M0");
                // User instructions get only the function block line; the SEND or RCV line is left
                // out.
                if (!IsUserInst)
                {
                    sb.AppendLine(Inst+" " + this.PLCAddr+" K" +count +" "+ ComNum);
                }

            }
            else
            {
                if (!IsUserInst)
                {
                    sb.AppendLine(Inst + " " + this.PLCAddr + " K" + count + " " + ComNum);
                }
                sb.AppendLine(tmpFuncBlock.FuncBlockName + " D0 M0");                
            }
            #endregion
            return sb.ToString();
        }
        public TempFuncBlock GetTmpFuncBlock()
        {
            // Built once per instance; the name is the CRC16 of the GUID's 16 bytes as four
            // uppercase hex digits. GetFuncString is passed in as the callback that produces its C
            // code.
            if (tmpFuncBlock == null)
            {
                Byte High;
                Byte Low;
                Byte[] xx = this.GUID.ToByteArray();
                Modbus.CRC16(xx, xx.Length, out High, out Low);
                string str = (High.ToString("x2") + Low.ToString("x2")).ToUpper();
                tmpFuncBlock = new TempFuncBlock("COMM", str, ConfigInstTypeEnum.T_COMM.ToString(), GetFuncString);
            }
            return tmpFuncBlock;
        }

        public string GetFuncString(out string FuncCode)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(GetSourceCode(out FuncCode));
            return sb.ToString();
        }

        /// <summary>
        /// Throws when the address can't be converted. In 16-bit mode the register number is
        /// doubled so it counts bytes, and each item advances it by ref so items lie back to back.
        /// </summary>
        private string GetSourceCode(out string FuncCode)
        {
            string mRegType;
            int mRegNo;
            if (DllFunc.RegNoConvertToRealRegNo(this.PLCAddr, out mRegType, out mRegNo))
            {
                if (BufferCount == 16)
                    mRegNo = mRegNo * 2;
            }
            else
            {
                throw new Exception(this.PLCAddr + " Error");
            }
            bool IsSend = this.Inst == SEND.ToString();
            StringBuilder allCode = new StringBuilder();
            StringBuilder allvarDeclare = new StringBuilder();
            StringBuilder allFuncCode = new StringBuilder();
            CCodeStruct c;
            List<string> FuncNameLst = new List<string>();
            foreach (FreeCommItem item in FreeCommItems)
            {
                item.GetCCodeString(ref mRegNo, IsSend, BufferCount, out c);
                allCode.AppendLine(c.Code);
                if (c .VarDeclare!= "")
                    allvarDeclare.AppendLine(c.VarDeclare);

                // Helper functions are kept once by name across all items, so two items using the
                // same helper emit its code only once.
                for (int i = 0; i < c.FuncNameLst.Count; i++)
                {
                    if (FuncNameLst.IndexOf(c.FuncNameLst[i]) == -1)
                    {
                        FuncNameLst.Add(c.FuncNameLst[i]);
                        allFuncCode.AppendLine(c.FuncCodeLst[i]);
                    }
                }
            }
            FuncCode = allFuncCode.ToString();
            // Declarations, then the SysRegAddr_D define, then the item code form the returned
            // body; helper functions go out separately through FuncCode.
            allvarDeclare.AppendLine("#define SysRegAddr_D");
            return allvarDeclare.ToString() + allCode.ToString();

        }
    }
    /// <summary>
    /// Configuration block for the T_COMM instruction; its text, register init and function block
    /// all come from the owned FreeCommInfo.
    /// </summary>
    [Serializable()]
    public class T_COMM_ConfigBlock : ConfigBlock
    {
        public FreeCommInfo FreeCommInfo;

        /// <summary>
        /// Dest gets the same FreeCommInfo object, not a copy, and that object's back reference
        /// still points to this block.
        /// </summary>
        public void Copy(ref T_COMM_ConfigBlock Dest)
        {
            Dest.InstType = InstType;
            Dest.Inst = Inst;
            Dest.InstComment = InstComment;
            Dest.thisPLC = thisPLC;
            Dest.FreeCommInfo = this.FreeCommInfo;
        }
        /// <summary>
        /// Sets the FreeCommInfo back reference again; it isn't serialized, and FreeCommInfo can't
        /// reach the PLC without it.
        /// </summary>
        public override void SetPLC(PLC mPLC)
        {
            base.SetPLC(mPLC);
            this.FreeCommInfo.SetT_COMM_ConfigBlock(this);
        }
        public T_COMM_ConfigBlock(PLC mPLC, string mOperand)
        {
            // Instruction text is the type name, a tab, then the operand.
            this.Inst = ConfigInstTypeEnum.T_COMM + "\t" + mOperand;
            this.InstType = ConfigInstTypeEnum.T_COMM;
            this.thisPLC = mPLC;
            this.FreeCommInfo = new FreeCommInfo(this);
        }
        public T_COMM_ConfigBlock()
        {
            this.FreeCommInfo = new FreeCommInfo(this);
        }
        public override DialogResult ShowEditForm()
        {
            // On OK the project is flagged as changed for save and backup.
            DialogResult ret = T_COMMForm.GetInstance(this, thisPLC, false).ShowDialog(MainForm.GetInstance());
            if (ret == DialogResult.OK)
            {
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
            }
            return ret;
        }

        /// <summary>
        /// Goes through GetString, so building the text also registers the temporary function block
        /// on the PLC.
        /// </summary>
        public override string ToString()
        {
            return this.FreeCommInfo.GetString();
        }
        public override string GetUsedRegInst()
        {
            return FreeCommInfo.GetUsedRegInst();
        }

        public override TempFuncBlock GetTempFuncBlock()
        {
            return this.FreeCommInfo.GetTmpFuncBlock();
        }
    }
    /// <summary>
    /// One remote register access. Read entries copy into LocalAddr; write entries send a constant
    /// (WriteVal) or a local register value.
    /// </summary>
    [Serializable()]
    public struct FreqConvItem
    {
        public bool IsRead;
        public string RemoteAddr;
        public bool IsConst;
        public string LocalAddr;
        public string WriteVal;// "K1" "K2" "K0"
        public string Comment;//read

        /// <param name="StationNUM">本站地址</param>
        public string GetString(int StationNUM, int ComNum)
        {
            // An entry with neither local address nor value produces no line.
            if (LocalAddr == "" && WriteVal == "") return "";
            if (IsRead)
            {//998 K1 2000H D99 K2
                // Station 1, RemoteAddr "2000", LocalAddr D99 and channel 2 give "REGR K1 H2000 K1
                // D99 K2".
                return "REGR K" + StationNUM + " H" + RemoteAddr + " K1 " + LocalAddr + " K" + ComNum;
            }
            else
            {//998 2000H D99 H2
                if (IsConst)
                {
                    string tmp = WriteVal.Substring(0, 1);
                    string val = WriteVal;
                    // A constant without K or H gets K, so "5" becomes "K5" while "H10" stays as
                    // is.
                    if (tmp != "K" && tmp != "H")
                        val = "K" + val;
                    return "REGW K" + StationNUM + " H" + RemoteAddr + " " + val + " K" + ComNum;
                }
                else
                    return "REGW K" + StationNUM + " H" + RemoteAddr + " " + LocalAddr + " K" + ComNum;
            }
        }
        /// <summary>
        /// Empty entries pass. RemoteAddr must parse as a hex Int32, and a constant must parse as
        /// hex after H or as decimal with optional K. Otherwise LocalAddr must be a valid operand.
        /// ErrInfo keeps the last failing text.
        /// </summary>
        public bool Check(out string ErrInfo)
        {
            ErrInfo = "";
            bool ret = true;
            if (LocalAddr == "" && WriteVal == "") return true;
            try
            {
                Convert.ToInt32(RemoteAddr, 16);//这样写可以检查数值范围
            }
            catch (Exception)
            {
                ErrInfo = RemoteAddr; ret = false;
            }
            if (IsConst)
            {
                try
                {
                    if (WriteVal.Substring(0, 1) == "H")
                        Convert.ToInt32(WriteVal.Substring(1), 16);
                    else
                        int.Parse(WriteVal.Substring(0, 1) == "K" ? WriteVal.Substring(1) : WriteVal);
                }
                catch (Exception)
                {
                    ErrInfo = WriteVal; ret = false;
                }
            }
            else
            {
                string mRegType;
                int mRegNo;
                if (!DllFunc.GetOperandCodeNameAndAddr(LocalAddr, out mRegType, out mRegNo))
                {
                    ret = false;
                    ErrInfo = LocalAddr;
                }
            }

            return ret;
        }
        /// <summary>
        /// Orders by RemoteAddr text, then writes before reads, since false compares below true.
        /// </summary>
        public static int CompareFreqConvItem(FreqConvItem a, FreqConvItem b)
        {
            int ret = a.RemoteAddr.CompareTo(b.RemoteAddr);
            if (ret == 0)
                return a.IsRead.CompareTo(b.IsRead);
            else
                return ret;
        }
    }
    /// <summary>
    /// Holds a single write entry. Because it is a struct, these methods change only the variable
    /// or field they are called on, not a copy.
    /// </summary>
    [Serializable()]
    public struct FreqConvWrite //写
    {
        public FreqConvItem Item;
        public void Init()
        {
            Item.IsRead = false;
            // Fixed remote address given to a new write entry; the local address and value start
            // empty.
            Item.RemoteAddr = "2000";
            Item.LocalAddr = "";
            Item.WriteVal = "";
        }
        /// <summary>
        /// Only the field for the chosen mode is updated; the other keeps its old content.
        /// </summary>
        public void Refresh(bool mIsConst,string mLocalAddr ,string mWriteVal )
        {
            Item.IsConst = mIsConst;
            if (Item.IsConst)
            { Item.WriteVal = mWriteVal; }
            else
                Item.LocalAddr = mLocalAddr;
        }
        /// <summary>
        /// Checks the first radio button whose Tag text equals WriteVal; if none matches, the panel
        /// stays as it was.
        /// </summary>
        public void InitControlWriteVal(Panel p)
        {
            foreach (Control c in p.Controls)
            {
                if (c is RadioButton)
                {
                    RadioButton rb = (RadioButton)c;
                    if (rb.Tag.ToString()  == Item.WriteVal)
                    {
                        rb.Checked = true;
                        break;
                    }
                }

            }
        }
        /// <summary>
        /// WriteVal is left unchanged when no radio button is checked.
        /// </summary>
        public void GetControlWriteVal(Panel p)
        {
            foreach (Control c in p.Controls)
            {
                if (c is RadioButton)
                {
                    RadioButton rb = (RadioButton)c;
                    if (rb.Checked)
                    {
                        Item.WriteVal = rb.Tag.ToString();
                        break;
                    }
                }

            }
        }
    }
    /// <summary>
    /// Read entries keyed by remote address, where each text box's Tag holds that address.
    /// </summary>
    [Serializable()]
    public struct FreqConvRead //读
    {
        public List<FreqConvItem> Items;
        public void Init()
        {
            Items = new List<FreqConvItem>();
        }
        /// <summary>
        /// Clearing the text removes the entry, and other text updates or adds it. FreqConvItem is
        /// a struct, so the changed copy must be written back into the list.
        /// </summary>
        public void Refresh(TextBox txt)
        {

            string addr = txt.Tag.ToString();
            string val = txt.Text.Trim();
            for (int i = 0; i < Items.Count; i++)
            {
                FreqConvItem fci = Items[i];
                if (fci.RemoteAddr == addr)
                {
                    if (val == "")
                    {
                        Items.RemoveAt(i);
                    }
                    else
                    {
                        fci.LocalAddr = val;
                        Items[i] = fci;
                    }
                    return;
                }

            }
            if (val != "")
            {
                FreqConvItem fci = new FreqConvItem();
                fci.IsConst = false; fci.IsRead = true;
                fci.LocalAddr = val; fci.RemoteAddr = addr; fci.WriteVal = ""; fci.Comment = "";
                Items.Add(fci);
            }
        }
        /// <summary>
        /// Shows the local address of the first entry for the box's address, or clears the box.
        /// </summary>
        public void InitControlVal(TextBox txt)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].RemoteAddr == txt.Tag.ToString())
                {
                    txt.Text = Items[i].LocalAddr;
                    return;
                }
            }
            txt.Text = "";
        }
    }

    /// <summary>
    /// General list of read and write entries shown in a four-column grid.
    /// </summary>
    [Serializable()]
    public struct FreqConvDef
    {
        public List<FreqConvItem> Items;
        public void Init()
        {
            Items = new List<FreqConvItem>();
        }
        /// <summary>
        /// Sorts Items in place before filling rows. Columns hold the kind, the remote address, the
        /// value or local address, and the comment; each row's Tag holds a copy of its entry.
        /// </summary>
        public void InitControlVal(DataGridView DG)
        {
            Items.Sort(FreqConvItem.CompareFreqConvItem);
            DG.RowCount = Items.Count;
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].IsRead)
                    DG[0, i].Value = "Read";
                else
                    DG[0, i].Value = "Write";

                DG[1, i].Value = Items[i].RemoteAddr;
                if (Items[i].IsConst)
                    DG[2, i].Value = Items[i].WriteVal;
                else
                    DG[2, i].Value = Items[i].LocalAddr;
                DG[3, i].Value = Items[i].Comment;
                DG.Rows[i].Tag = Items[i];
            }
        }
        public void Delete(FreqConvItem Item)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                // Matching is by RemoteAddr and by read/write kind. After a removal, i steps back,
                // so the entry that moved into slot i is checked.
                if (Items[i].RemoteAddr == Item.RemoteAddr && Items[i].IsRead == Item.IsRead)
                {
                    Items.RemoveAt(i);
                    i--;
                }
            }
        }
        public void Edit(FreqConvItem Item)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                // The first entry with this RemoteAddr and the same read/write kind is replaced.
                // If nothing matches, the entry is added.
                if (Items[i].RemoteAddr == Item.RemoteAddr && Items[i].IsRead == Item.IsRead)
                {
                    Items[i] = Item;
                    return;
                }
            }
            Add(Item);
        }
        /// <summary>
        /// Appends with no duplicate check; Edit is the path that replaces a matching entry.
        /// </summary>
        public void Add(FreqConvItem Item)
        {
            Items.Add(Item);
        }
    }
}
