/*
 * Turns a text-message configuration into PLC ladder instructions. Phone holds comma-separated
 * entries, each either literal text or a register form such as {E100:7}, and Info holds message
 * text whose pieces may be sent as live operand values. ToString fills consecutive registers
 * upward from PLCAddr with an optional phone count, the encoded phones and the encoded message,
 * then appends an MRGW line whose word count comes from UsedWords. UsedWords, LeftWords and
 * GetRegRange re-parse Phone and Info through the same helpers on every call, so nothing is
 * cached.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using PeltaRo.XCPApp.XCPLC.CfgFuncB;

namespace PeltaRo.XCPApp.XCPLC.CfgFuncB
{
    [Serializable]
    /// <summary>
    /// 短信的配置
    /// </summary>
    public class T_MSG_ConfigBlock : ConfigBlock
    {
        /// <summary>
        /// The three constants appear only as operands of the final MRGW line; ToString uses the
        /// single-address one for zero or one phone and the multi-address one for two or more.
        /// </summary>
        private const string StationNum = "HFF";
        private const string GBOXAddrSingle = "HC350";//单个组盒的地址
        private const string GBOXAddrMulti = "HC351";//多个组盒的地址
        /// <summary>
        /// Used only by LeftWords, whose result goes negative when the configuration needs more
        /// words than this.
        /// </summary>
        private const int MaxWordCount = 59;//64个寄存器，5个备份寄存器
        /// <summary>
        /// 电话号码{E100:7}
        /// </summary>
        public string Phone;
        /// <summary>
        /// 类似1:2:3:1000
        /// </summary>
        public string Info;
        /// <summary>
        /// 通信的本地地址
        /// </summary>
        public string PLCAddr;
        /// <summary>
        /// 通信的哪个口
        /// </summary>
        public string ComNum;

        /// <summary>
        /// Leaves the inherited Inst, InstType and thisPLC at their defaults and only clears the
        /// four strings.
        /// </summary>
        public T_MSG_ConfigBlock()
        {
            Init();
        }
        private void Init()
        {
            this.Phone = "";
            this.Info = "";
            this.PLCAddr = "";
            this.ComNum = "";
        }
        //复制
        public void Copy(ref T_MSG_ConfigBlock Dest)
        {
            // Copies the inherited instruction fields as well as the message fields. Dest must
            // already exist, because its fields are written rather than the reference being
            // replaced.
            Dest.InstType = this.InstType;
            Dest.Inst = this.Inst;
            Dest.InstComment = InstComment;
            Dest.thisPLC = thisPLC;

            Dest.Phone = this.Phone;
            Dest.Info = this.Info;
            Dest.PLCAddr = this.PLCAddr;
            Dest.ComNum = this.ComNum;
        }
        /// <summary>
        /// 验证模式
        /// </summary>
        /// <param name="mOperand"></param>
        public T_MSG_ConfigBlock(PLC mPLC, string mOperand)
        {
            // The operand text is kept only inside Inst. Init then clears Phone, Info, PLCAddr and
            // ComNum, so nothing is parsed from mOperand here.
            Inst = ConfigInstTypeEnum.T_MSG + "\t" + mOperand;
            InstType = ConfigInstTypeEnum.T_MSG;
            thisPLC = mPLC;
            Init();
        }
        /// <summary>
        /// 显示编辑用的form
        /// </summary>
        /// <returns></returns>
        public override DialogResult ShowEditForm()
        {
            // Shows the editor modally over the main window. Only an OK result marks the project
            // as needing a save.
            DialogResult r = T_MSGForm.GetInstance(this).ShowDialog(PeltaRo.XCPApp.WinForms.MainForm.GetInstance());
            if (r == DialogResult.OK)
            {
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
            }
            return r;
        }
        /// <summary>
        /// 将配置转换为发送短信的指令
        /// </summary>
        public override string ToString()
        {
            string GBOX;
            int PhoneCount;//共有几个号码
            int RegPhoneTotal;//共有多少个配置寄存器的电话内容
            short[] ConstPhone;//保存常量电话,每个电话第一个放的是电话的长度
            List<string> RegPhone;
            // Constant phones come back already packed as length-prefixed words, while register
            // phones stay as raw text, so they are emitted separately below.
            GetShortArr(this.Phone, out PhoneCount, out RegPhoneTotal, out ConstPhone, out RegPhone);//得到总的电话和配置的电话
            if (PhoneCount > 1)
            {//多个号码
                GBOX = GBOXAddrMulti;//使用组盒的多个地址指令
            }
            else
            {
                GBOX = GBOXAddrSingle;
            }
            List<InfoStruct> Infos = GetInfoStruct(Info);
            OperandCodeType Code;
            string RegType;
            int TmpAddr;
            // Stays "ERROR" when PLCAddr is not accepted as an operand, and in that case no
            // instructions are produced.
            string Ladder = "ERROR";
            if (DllFunc.GetOperandCodeType(this.PLCAddr, out Code))
            { 
                RegType = Code.Code.RegType.ToString();
                // TmpAddr is the running register number. Each emitted word post-increments it, so
                // the next instruction targets the following register.
                TmpAddr = Code.Code.RegNo;
                Ladder = "";
                if (PhoneCount > 1)
                {//多个组盒
                    // Trace with PLCAddr D100 and Phone "13800138000,{E100:7}": two phones, so MOV
                    // K2 D100 is emitted.
                    Ladder = "MOV K" + PhoneCount + " "+RegType+ TmpAddr++ +"\r\n";
                }
                // In the trace, the 11-digit number packs into 6 words, so MOV K6 D101 is followed
                // by six MOVs into D102–D107. Constant phones are placed before register phones,
                // whatever their order in Phone.
                for (int i = 0; i < ConstPhone.Length; i++)
                {//放置常量电话
                    Ladder += "MOV K" + ConstPhone[i] + " " + RegType + TmpAddr++ + "\r\n";
                }
                foreach(string constStr in RegPhone)
                {//放置寄存器电话
                    string strRegAddr;
                    int count;
                    // The text has already passed CheckCfgPhone in GetShortArr; it is parsed again
                    // here to recover its register and word count.
                    CheckCfgPhone(constStr, out strRegAddr, out count);
                    Ladder+="MOV K"+count+" "+RegType+ TmpAddr++ + "\r\n";
                    // The count goes into the current register, and BMOV copies Count words from
                    // the referenced register into the registers right after it. In the trace this
                    // gives MOV K7 D108 and BMOV E100 D109 K7, leaving TmpAddr at 116.
                    Ladder += string.Format("BMOV {0} {1} K{2}",strRegAddr,RegType+TmpAddr,count)+ "\r\n";
                    TmpAddr += count;
                }
                //目的{D100～D107}
                foreach (InfoStruct info in Infos)
                {
                    if (info.Type == InfoEnum.Str)
                    {//常量字符串
                        // Literal text is packed two bytes per word, low byte first.
                        short[] tmpInfoArr = GetOneShortArr(info.Val);
                        for (int t = 0; t < tmpInfoArr.Length; t++)
                        {//放置常量信息
                            Ladder += "MOV K" + tmpInfoArr[t] + " " + RegType + TmpAddr++ + "\r\n";
                        }
                    }
                    else if (info.Type == InfoEnum.Word)
                    {
                        // A one-word value is framed by H00DB marker words, so it takes three
                        // registers, the same three that GetInfoCodeLen counts.
                        Ladder += "MOV H00DB "+RegType+TmpAddr+++"\r\n";
                        Ladder += "MOV " + info.Val + " " + RegType + TmpAddr++ + "\r\n";
                        Ladder += "MOV H00DB " + RegType + TmpAddr++ + "\r\n";
                    }
                    else if (info.Type == InfoEnum.DWord)
                    {
                        Ladder += "MOV H00DB "+RegType+TmpAddr+++"\r\n";
                        // DMOV fills two registers, so TmpAddr is advanced twice by hand. With the
                        // two markers, the entry takes four registers, matching GetInfoCodeLen.
                        Ladder += "DMOV "+info.Val+" "+RegType+TmpAddr+"\r\n";
                        TmpAddr++;TmpAddr++;
                        Ladder += "MOV H00DB " + RegType + TmpAddr++ + "\r\n";
                    }
                }

                //组报文Da1:D0所占的寄存器个数，D2:D4是一个电话，
                //D5:Da1是内部的各种信息，Da2:Db1是要发送数据的一个电话
                Ladder+="MRGW "+StationNum+" "+GBOX+" "+"K"+UsedWords()+" "+RegType+Code.Code.RegNo+" "+this.ComNum;
            } 
            // Ladder ends with the MRGW line: the station and address constants, the UsedWords
            // count, the starting register and ComNum. No newline follows it.
            return (Ladder);
        }
        /// <summary>
        /// 得到替换不固定字符串后填补所占用寄存器个数
        /// </summary>
        /// <returns></returns>
        private int GetInfoCodeLen()
        {
            // Counts the words each Info piece takes in ToString: packed words for text, 3 per
            // Word piece and 4 per DWord piece. For example, "Temp:{D100}" gives 3 words for
            // "Temp:" (5 bytes padded to 6), plus 3 if D100 is accepted as a Word.
            int Len = 0;
            List<InfoStruct> InfoList = GetInfoStruct(Info);
            foreach (InfoStruct tInfo in InfoList)
            {
                if (tInfo.Type == InfoEnum.Str)
                {
                    Len += GetOneShortArr(tInfo.Val).Length;
                }
                else if (tInfo.Type == InfoEnum.Word)
                {
                    Len += 3;
                }
                else if (tInfo.Type == InfoEnum.DWord)
                {
                    Len += 4;
                }
            }
            return (Len);
        }
        /// <summary>
        /// 得到候选的信息组
        /// </summary>
        /// <returns></returns>
        private List<InfoStruct>GetInfoStruct(string Info)
        {
            List<InfoStruct>InfoList=new List<InfoStruct>();
            InfoStruct tInfo;
            //防止{{}是成对出现的
            char[] Spliter = new char[] { '{', '}' };
            // Doubled braces stand for literal brace characters. They are swapped for placeholder
            // sequences before the split on single braces and restored afterwards.
            Info = Info.Replace("{{", "^%$#");
            Info = Info.Replace("}}", "#$%^");
            // Empty pieces, as between "}{", are dropped. The split does not record which pieces
            // were inside braces, so each piece is classified only by its content. For example,
            // "Temp:{D100}C" yields "Temp:", "D100" and "C".
            string[] InfoArr = Info.Split(Spliter, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < InfoArr.Length; i++)
            {
                InfoArr[i] = InfoArr[i].Replace("^%$#", "{");
                InfoArr[i] = InfoArr[i].Replace("#$%^", "}");
            }
            for(int i=0;i<InfoArr.Length;i++)
            {
                // The scratch node is used only to trial-parse an instruction; EditLadNode
                // returning 0 is taken as acceptance.
                LadNode tNode = new LadNode("");
                // Each piece defaults to literal text; its type is changed only when a trial parse
                // succeeds.
                tInfo.Type = InfoEnum.Str;
                tInfo.Val = InfoArr[i];
                //检查是否可以通过MOV指令传输
                if(InfoArr[i].Length>=2&&InfoArr[i].Length<15)
                {//小于ＤＤ１５　　等于DD15内部的表示会超过范围
                    // Pieces of 2 to 14 characters are tried as operands. A leading "DD" marks a
                    // double word: "DD200" becomes "D200" and is tried with DMOV. Replace turns
                    // every "DD" in the upper-cased text into "D", not only the prefix.
                    if (InfoArr[i].Substring(0, 2).ToUpper() == "DD")
                    {//double word
                        string NewStr = InfoArr[i].ToUpper().Replace("DD", "D");
                        if (tNode.EditLadNode("DMOV " + NewStr + " D0") == 0)
                        {
                            tInfo.Val = NewStr;
                            tInfo.Type = InfoEnum.DWord;
                        }
                    }
                    else
                    {
                        // Any other short piece is tried as a single-word MOV source. On success,
                        // its original text is kept as Val.
                        if (tNode.EditLadNode("MOV " + InfoArr[i] + " D0") == 0)
                        {//数据合法
                            tInfo.Type = InfoEnum.Word;
                        }
                    }
                }
                InfoList.Add(tInfo);
            }
            return (InfoList);
        }
        /// <summary>
        /// 剩余多少个可用的寄存器
        /// </summary>
        /// <returns></returns>
        public int LeftWords()
        {
            return (MaxWordCount - UsedWords());
        }
        /// <summary>
        /// 一共使用了的寄存器的个数
        /// </summary>
        /// <returns></returns>
        public int UsedWords()
        {
            //1:基本配置长度 D0的内容;
            //常量电话长度,寄存器内容电话长度
            int PhoneCount;//共有几个号码
            int RegPhoneTotal;//共有多少个配置寄存器的电话内容
            short[] ConstPhone;//保存常量电话,每个电话第一个放的是电话的长度
            List<string> RegPhone;
            GetShortArr(this.Phone, out PhoneCount, out RegPhoneTotal, out ConstPhone, out RegPhone);//得到总的电话和配置的电话
            // One word is always counted for the phone count, however many phones there are, plus
            // the phone words and the Info words. For the ToString trace, this is 1 + 15 + the
            // Info words.
            int CodeLen = 1 +RegPhoneTotal+ GetInfoCodeLen();//基本配置和信息要占用的寄存器
            return (CodeLen);
        }
        /// <summary>
        /// 使用的寄存器范围
        /// </summary>
        /// <returns></returns>
        public string GetRegRange()
        {
            OperandCodeType Code;
            if (DllFunc.GetOperandCodeType(this.PLCAddr, out Code))
            {
                string RegType = Code.Code.RegType.ToString();
                int RegNo = Code.Code.RegNo;
                // For example, PLCAddr "D100" with 16 used words gives "D100 - D115".
                return PLCAddr + " - " + RegType + (RegNo + UsedWords()-1);
            }
            // Returned when PLCAddr cannot be parsed as an operand.
            return "???";
        }
        /// <summary>
        /// 得到开始寄存器的Short数组
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private short[]GetOneShortArr(string Data)
        {
            // For non-ASCII text, the byte count, and so the word count, depends on
            // Encoding.Default.
            byte[] Temp=Encoding.Default.GetBytes(Data);
            byte[] Temp2;//防止除二的时候除不尽
            short[] Ret;
            int c = 0;
            // An odd byte count gets a zero byte appended so the last word is full. For example,
            // "138" becomes 31 33 38 00, which gives 0x3331 and 0x0038. An empty string gives an
            // empty array.
            if (Temp.Length % 2 != 0)
            {//无法整除
                Temp2 = new byte[Temp.Length + 1];
                Array.Copy(Temp, Temp2, Temp.Length);
            }
            else
            {
                Temp2=Temp;
            }
            Ret = new short[Temp2.Length / 2];
            for (int i = 0; i < Temp2.Length; i += 2)
            {
                Ret[c++] = (short)((Temp2[i + 1] << 8) | Temp2[i]);
            }
            return (Ret);
        }
        /// <summary>
        /// 得到常量电话的Short[]数组
        /// </summary>
        /// <param name="Data"></param>
        private void GetShortArr(string Data,out int PhoneCount,out int Total,out short[]ConstPhone,out List<string>RegPhone)
        {//得到包含寄存器和常亮的电话总个数,返回由WORD构成的数据
            // Register phones are only collected and counted here; their instructions are
            // generated in ToString.
            RegPhone=new List<string>();//保存寄存器的电话
            Total=0;
            // Empty entries are removed before trimming, so an entry of only spaces survives as an
            // empty phone and still counts in PhoneCount.
            string[] PhoneArr = Data.Trim().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < PhoneArr.Length; i++)
            {
                PhoneArr[i] = PhoneArr[i].Trim();
            }
            PhoneCount = PhoneArr.Length;
            ArrayList Tarr=new ArrayList();
            int ArrSize=0;
            for (int i = 0; i < PhoneCount; i++)
            {
                string RegStr;
                int Count;
                // Any entry that is not a valid register form is treated as a constant phone, with
                // no further checks.
                if (!CheckCfgPhone(PhoneArr[i], out RegStr, out Count))
                {
                    short[] Tshort = GetOneShortArr(PhoneArr[i]);
                    // A constant phone takes its packed words plus one length word: an
                    // 11-character number takes 6 + 1 = 7.
                    ArrSize+=Tshort.Length+1;
                    Tarr.Add(Tshort);
                }
                else
                {
                    RegPhone.Add(PhoneArr[i]);
                    // A register phone takes its Count words plus one count word: {E100:7} takes
                    // 8.
                    Total += Count+1;
                }
            }
            short[] TShort = new short[ArrSize];
            int Pos = 0;
            for (int i = 0; i < Tarr.Count; i++)
            {
                short[] Temp = (short[])Tarr[i];
                TShort[Pos++] = (short)Temp.Length;
                for (int j = 0; j < Temp.Length; j++)
                {
                    TShort[Pos++] = Temp[j];
                }
            }
            ConstPhone = TShort;
            // Total becomes all phone words, for example 8 + 7 = 15 for the two sample phones.
            Total += ConstPhone.Length;
        }
        /// <summary>
        /// 内部使用的，不能直接构成指令的电话
        /// </summary>
        /// <param name="FmtPhone">E120:4</param>
        /// <param name="Reg"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        private bool CheckCfgPhone(string FmtPhone,out string Reg,out int Count)
        {
            Reg="";
            Count = 0;
            bool Ret = false;
            FmtPhone = FmtPhone.Trim();
            // The first and last characters are dropped without checking what they are; "{D1:5}"
            // is the shortest shape accepted by the length check.
            if (FmtPhone.Length >= 6)
            {
                // Empty parts are removed, and exactly two must remain: register and word count.
                string[] KeyValue=FmtPhone.Substring(1,FmtPhone.Length-2).Split(new string[]{":"},StringSplitOptions.RemoveEmptyEntries);
                if (KeyValue.Length == 2)
                {
                    string RegName;
                    int RegNo;
                    // The register part must be accepted by DllFunc.GetOperandCodeNameAndAddr; the
                    // name and number it returns are not used further.
                    Ret=DllFunc.GetOperandCodeNameAndAddr(KeyValue[0], out RegName, out RegNo);
                    if (Ret)
                    {
                        Reg = KeyValue[0];
                        Ret = false;
                        //检查字数是不是０―１００之间
                        try
                        {
                            // A non-numeric or overflowing count throws and is caught, leaving
                            // false. A count outside 0–100 also gives false, though Count keeps
                            // the parsed value.
                            Count = int.Parse(KeyValue[1]);
                            if (Count >= 0 && Count <= 100)
                            {
                                Ret = true;
                            }
                        }
                        catch (Exception) { }
                    }
                }
            }
            return (Ret);
        }
        /// <summary>
        /// 检查一个电话是否合法
        /// </summary>
        /// <param name="Phone"></param>
        /// <param name="IsNum"></param>
        /// <param name="Reg"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        private bool CheckPhone(string Phone,out bool IsNum,out string Reg,out int Count)
        {
            Phone = Phone.Trim();
            Reg = "";//包含寄存器的运算
            Count = 0;
            bool Ret;
            // Any character outside ASCII letters and digits sends the entry to the register-form
            // check. An entry made only of letters and digits is accepted with no check of length.
            System.Text.RegularExpressions.Regex RegNotNum = new System.Text.RegularExpressions.Regex("[^0-9a-zA-Z]+");
            if(RegNotNum.IsMatch(Phone))
            {//不完全由数字构成
                Ret = CheckCfgPhone(Phone, out Reg, out Count);
                IsNum = false;
            }
            else
            {//完全由数字构成
                Ret = true;
                IsNum = true;
            }
            return (Ret);
        }
        /// <summary>
        /// 检查电话是否填写合法
        /// </summary>
        public bool CheckPhone()
        {
            bool IsNum;
            string Reg;//得到是不是数字
            int Count;
            // Splits the same way as GetShortArr, so both see the same entries. An empty Phone
            // gives no entries and passes.
            string[] PhoneArr = Phone.Trim().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < PhoneArr.Length; i++)
            {
                PhoneArr[i] = PhoneArr[i].Trim();
            }
            for (int i = 0; i < PhoneArr.Length; i++)
            {
                // Stops at the first entry that fails.
                if (!CheckPhone(PhoneArr[i], out IsNum,out Reg,out Count))
                {
                    return false;
                }
            }
            return (true);
        }
        /// <summary>
        /// 信息类型
        /// </summary>
        enum InfoEnum
        {
            /// <summary>
            /// Str is literal text packed into words; Word and DWord are operands whose values are
            /// copied when the ladder runs.
            /// </summary>
            Str,
            Word,
            DWord,
        }
        /// <summary>
        /// 信息结构
        /// </summary>
        struct InfoStruct
        {
            /// <summary>
            /// Val holds the text for Str, the operand as typed for Word, and the operand with "DD"
            /// turned into "D" for DWord.
            /// </summary>
            public InfoEnum Type;
            public string Val;
        }
    }
}
