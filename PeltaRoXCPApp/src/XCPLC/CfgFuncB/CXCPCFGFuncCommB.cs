/*
 * Generates C source fragments that build or unpack a free-protocol communication frame. Each
 * FreeCommItem is a constant byte list, a register copy or a checksum, and GetCCodeString emits
 * its code at the running offset D, then advances D by the item's size so the next item lands
 * right after it. Checksum subclasses supply a C function body and a per-instance function name,
 * and CheckoutComm.GetCCode emits the call to it. With BitLen 8 each frame byte takes one D word;
 * with 16 the frame is byte-addressed through B_D. Check should pass first, because code
 * generation throws on registers it cannot resolve.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using static PeltaRo.XCPApp.Common.MultiLanguage;
using PeltaRo.XCPApp.XCPLC.FuncB;

namespace PeltaRo.XCPApp.XCPLC.CfgFuncB
{
    //需返回的C代码格式
    public struct CCodeStruct
    {
        public List<string> FuncNameLst;  //需调用的函数名
        public List<string> FuncCodeLst;  //每个函数的代码
        public string VarDeclare;        //变量声明
        public string Code;               //代码本身

        /// <summary>
        /// Lists start out null in a new struct, so Init must run before FuncNameLst or FuncCodeLst
        /// is added to; every generator here calls it right after construction.
        /// </summary>
        public void Init()
        {
            FuncNameLst = new List<string>();
            FuncCodeLst = new List<string>();
            VarDeclare = "";
            Code = "";
        }
    }

    /// <summary>
    /// These XmlInclude attributes let XmlSerializer write and read the concrete checksum subclass
    /// through the CheckoutComm-typed FreeCommItem.CheckoutItem field.
    /// </summary>
    [XmlInclude(typeof(LRCCheckout))]
    [XmlInclude(typeof(CRCCheckout))]
    [XmlInclude(typeof(BCCCheckout))]
    [XmlInclude(typeof(SUMCheckout))]
    [Serializable]
    /// <summary>
    /// 校验
    /// </summary>
    public class CheckoutComm
    {
        /// <summary>
        /// A trailing "L" or "H" marks the low or high byte of a register; only "H" changes the
        /// address, adding 1 in byte-addressed mode. CheckLen is passed as the Len argument of the
        /// generated function.
        /// </summary>
        public string CheckReg;      //校验寄存器
        public int CheckLen;

        private string _FID;
        /// <summary>
        /// A 32-hex-digit GUID made on first read is appended to the C function name, so two
        /// checksum items never emit functions with the same name. Because it has only a getter,
        /// XmlSerializer does not store it, and a reloaded object makes a new one.
        /// </summary>
        public string FID
        {
            get
            {
                if (_FID == null)
                {
                    _FID = Guid.NewGuid().ToString().Replace("-", "");
                }
                return _FID;
            }
        }

        //取得占用的空间
        public virtual int GetUsedRange()
        {
            // The base class occupies nothing; each subclass returns how many frame elements its
            // checksum result takes.
            return 0;
        }

        //调用的函数
        protected virtual string FuncName
        {
            get
            {
                return "";
            }
        }

        //校验入力值
        public virtual bool CheckValue(out string ErrStr)
        {
            ErrStr = "";
            string regName = CheckReg;
            if (regName == "")
            {
                ErrStr = LangUtility.InputErr + LangUtility.NotEmpty;
                return false;
            }
            else
            {
                //去掉后面的高低位标记
                string regTag = regName.Substring(regName.Length - 1);
                // The suffix is stripped before lookup because DllFunc knows only bare register
                // names.
                if(regTag == "L" || regTag == "H")
                {
                    regName = regName.Substring(0, regName.Length - 1);
                }
            }

            OperandCodeType ot;
            if (DllFunc.GetOperandCodeType(regName, out ot))
            {
                return true;
            }
            else
            {
                ErrStr = LangUtility.InputRegErr + regName;
                return false;
            }
        }

        //取得CCode
        public virtual void GetCCode(int D, int BitLen, out CCodeStruct CCode)
        {
            //每个字节对应一个D，每个坐标对应一个B_D
            //比如(D+1,2)，表示占用D1，D2，占用B_D2，B_D3
            string dStr = string.Format("{0}+{1}", BitLen == 8 ? "D" : "B_D", D);
            // Only the call goes into Code; the body goes into FuncCodeLst and VarDeclare stays
            // empty. For D=10 and BitLen 8 this gives "CheckLRC<FID>(D+n,CheckLen,D+10);".
            CCode = new CCodeStruct();
            CCode.Init();
            CCode.FuncNameLst.Add(FuncName);
            CCode.FuncCodeLst.Add(GetFunc(BitLen));
            CCode.Code = String.Format("{0}({1},{2},{3});",
                FuncName, GetRegRealAddr(BitLen), CheckLen, dStr);
        }

        //取得函数
        public virtual string GetFunc(int BitLen)
        {
            return "";
        }

        /// <summary>
        /// Turns CheckReg into a C pointer expression. In 8-bit mode the L/H suffix is ignored and
        /// the result is "D+n". In 16-bit mode the word number is doubled to a byte index and "H"
        /// adds one: n=5 gives B_D+10, or B_D+11 with "H". An unresolvable name throws.
        /// </summary>
        public string GetRegRealAddr(int BitLen)
        {
            //去掉后面的高低位标记
            string regTag = CheckReg.Substring(CheckReg.Length - 1);
            string regName = CheckReg;
            if(regTag == "L" || regTag == "H")
            {
                regName = regName.Substring(0, regName.Length - 1);
            }

            string s;
            int n;
            if (DllFunc.GetOperandCodeNameAndAddr(regName, out s, out n))
            {
                if (BitLen == 8)
                    return "D+" + n;
                else
                {
                    return "B_D+" + (n * 2 + (regTag == "H" ? 1 : 0));
                }
            }
            else
                throw new Exception(CheckReg + " Input Error!");
        }
    }

    [Serializable]
    public class LRCCheckout : CheckoutComm
    {
        protected override string FuncName
        {
            get
            {
                return "CheckLRC" + FID;
            }
        }

        public override int GetUsedRange()
        {
            return 2;
        }

        //取得函数代码
        public override string GetFunc(int BitLen)
        {
            // The generated C reads Sour as ASCII hex digits: characters below 0x40 have '0'
            // subtracted, others 'A'-10. Even positions go to the high nibble, odd ones to the low
            // nibble, and all are summed into val. The sum is then negated in two's complement and
            // written as two ASCII hex characters, high nibble first. Example: "0103" sums to
            // 0x04, negates to 0xFC, and writes 'F','C', which is why GetUsedRange returns 2.
            StringBuilder code = new StringBuilder();
            string FirType;
            // The pointer parameter type comes from CompileTool for "short" in 8-bit mode (one
            // byte per D word) and "char" otherwise (B_D bytes). The other generators choose it
            // the same way.
            if (BitLen == 8)
                FirType = CompileTool.GetTypeDeclare("short");
            else
                FirType = CompileTool.GetTypeDeclare("char");
            code.AppendLine(String.Format("void {0}({1} Sour,short Len,{1} Chk)", FuncName,
                FirType));
            code.AppendLine("{");
            code.AppendLine("short i;");
            code.AppendLine("char val,sub;");
            code.AppendLine("val=sub=0;");
            code.AppendLine("for(i=0;i<Len;i++)");
            code.AppendLine("{");
            code.AppendLine("if(*Sour<0x40)");
            code.AppendLine("sub=0x30;");
            code.AppendLine("else");
            code.AppendLine("sub=0x41-10;");
            code.AppendLine("");
            code.AppendLine("if(i%2==0)");
            code.AppendLine("val+=(*Sour-sub)<<4;");
            code.AppendLine("else");
            code.AppendLine("val+=*Sour-sub;");
            code.AppendLine("*Sour++;");
            code.AppendLine("}");
            code.AppendLine("val=~val+1;");
            code.AppendLine("");
            code.AppendLine("for(i=0;i<2;i++)");
            code.AppendLine("{");
            code.AppendLine("if(i==0)");
            code.AppendLine("*Chk=(val>>4)&0xF;");
            code.AppendLine("else");
            code.AppendLine("*Chk=val&0xF;");
            code.AppendLine("if(*Chk<10)");
            code.AppendLine("*Chk=0x30+*Chk;");
            code.AppendLine("else");
            code.AppendLine("*Chk=0x41+*Chk-10;");
            code.AppendLine("Chk++;");
            code.AppendLine("}");
            code.AppendLine("}");
            return code.ToString();
        }
    }

    [Serializable]
    public class CRCCheckout : CheckoutComm
    {
        protected override string FuncName
        {
            get
            {
                return "CheckCRC" + FID;
            }
        }

        public override int GetUsedRange()
        {
            return 2;
        }

        public override string GetFunc(int BitLen)
        {
            StringBuilder code = new StringBuilder();
            string FirType;
            if (BitLen == 8)
                FirType = CompileTool.GetTypeDeclare("short");
            else
                FirType = CompileTool.GetTypeDeclare("char");
            code.AppendLine(String.Format("void {0}({1} Sour,short Len,{1} Chk)", FuncName,
                FirType));
            code.AppendLine("{");
            code.AppendLine("short i,j;");
            // The emitted code is a CRC-16 with initial value 0xFFFF and reflected polynomial
            // 0xA001, processing each input byte low bit first.
            code.AppendLine("unsigned short reg_crc=0xffff;");
            code.AppendLine("for(i=0;i<Len;i++)");
            code.AppendLine("{");
            // In 8-bit mode each word holds one frame byte, so only its low 8 bits are XORed into
            // the CRC.
            if (BitLen == 8)
                code.AppendLine("reg_crc^=*Sour++ & 0xff;");
            else
                code.AppendLine("reg_crc^=*Sour++;");
            code.AppendLine("");
            code.AppendLine("for(j=0;j<8;j++)");
            code.AppendLine("{");
            code.AppendLine("if(reg_crc & 0x01)");
            code.AppendLine("reg_crc = (reg_crc>>1)^0xa001 ;");
            code.AppendLine("else");
            code.AppendLine("reg_crc=reg_crc>>1;");
            code.AppendLine("}");
            code.AppendLine("}");
            // The low CRC byte is stored first and the high byte second, two elements in all,
            // matching GetUsedRange.
            code.AppendLine("*Chk++=reg_crc & 0xff;");
            code.AppendLine("*Chk=reg_crc >> 8;");
            code.AppendLine("}");
            return code.ToString();
        }
    }

    [Serializable]
    public class BCCCheckout : CheckoutComm
    {
        protected override string FuncName
        {
            get
            {
                return "CheckBCC" + FID;
            }
        }

        public override int GetUsedRange()
        {
            return 1;
        }

        public override string GetFunc(int BitLen)
        {
            StringBuilder code = new StringBuilder();
            string FirType;
            if (BitLen == 8)
                FirType = CompileTool.GetTypeDeclare("short");
            else
                FirType = CompileTool.GetTypeDeclare("char");
            code.AppendLine(String.Format("void {0}({1} Sour,short Len,{1} Chk)", FuncName,
                FirType));
            code.AppendLine("{");
            code.AppendLine("short i;");
            // The emitted BCC XORs all Len elements into the single result element.
            code.AppendLine("*Chk=0;");
            code.AppendLine("for(i=0;i<Len;i++)");
            code.AppendLine("*Chk^= *Sour++;");
            code.AppendLine("}");
            return code.ToString();
        }
    }

    [Serializable]
    public class SUMCheckout : CheckoutComm
    {
        protected override string FuncName
        {
            get
            {
                return "CheckSum" + FID;
            }
        }

        public override int GetUsedRange()
        {
            return 1;
        }

        public override string GetFunc(int BitLen)
        {
            StringBuilder code = new StringBuilder();
            // In 8-bit mode the low byte of each word is summed and the total masked to 0xFF
            // before being stored in one word. In byte mode the sum is stored through a char,
            // keeping the low byte: 0x80+0x90=0x110 stores 0x10.
            if (BitLen == 8)
            {
                string FirType = CompileTool.GetTypeDeclare("short");
                code.AppendLine(String.Format("void {0}({1} FstD,short Len,{1} D)", FuncName,
                    FirType));
                code.AppendLine("{");
                code.AppendLine("short val,i;");
                code.AppendLine("val=0;");
                code.AppendLine("for(i=0;i<Len;i++)");
                code.AppendLine("{val+=(*FstD++ & 0xFF);}");
                code.AppendLine("val&=0xFF;");
                code.AppendLine("* D = (short)val;");
                code.AppendLine("}");
            }
            else
            {
                string FirType = CompileTool.GetTypeDeclare("char");
                code.AppendLine(String.Format("void {0}({1} FstD,short Len,{1} D)", FuncName,
                    FirType));
                code.AppendLine("{");
                code.AppendLine("short val,i;");
                code.AppendLine("val=0;");
                code.AppendLine("for(i=0;i<Len;i++)");
                code.AppendLine("{val+=*FstD++;}");
                code.AppendLine("* D = (char)val;");
                code.AppendLine("}");
            }
            return code.ToString();
        }
    }

    [Serializable]
    //自由通信块 通信数据定义的一块
    public struct FreeCommItem
    {
        //通信类型
        public CommItemTypeEnum Type;

        //数据内容
        public string Data;

        //寄存器
        public string Reg;
        //寄存器字节数
        public int RegByteCount;

        //检验和
        public CheckoutComm CheckoutItem;

        //获得字节数
        public int GetTotalByteCount()
        {
            // Gives the item's size in frame elements from its type: the parsed constant bytes,
            // the configured register byte count, or the checksum's range. GetCCodeString advances
            // D by the same amounts.
            if (Type == CommItemTypeEnum.Const)
                return GetDataArr().Length;
            else if (Type == CommItemTypeEnum.Reg)
                return RegByteCount;
            else
            {
                return CheckoutItem.GetUsedRange();
            }
        }

        //数据字符串转为byte数组
        private byte[] GetDataArr()
        {
            // Data is a comma-separated token list. A token wrapped in double quotes yields its
            // ASCII bytes, a token starting with H or h is one hex byte, and anything else is one
            // decimal byte. Example: "\"AB\",H0D,10" becomes 0x41,0x42,0x0D,0x0A. The 256-byte
            // work buffer is trimmed to the bytes actually written.
            byte[] data = new byte[256];
            int dataCount = 0;
            string[] varStr = Data.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < varStr.Length; i++)
            {
                if (varStr[i].Length > 2 && varStr[i].Substring(0, 1) == "\"" && 
                    varStr[i].Substring(varStr[i].Length - 1, 1) == "\"")
                {
                    //ascii码
                    byte[] bAscii = Encoding.ASCII.GetBytes(varStr[i].Substring(1, varStr[i].Length - 2));
                    Array.Copy(bAscii, 0, data, dataCount, bAscii.Length);
                    dataCount += bAscii.Length;
                }
                else if (varStr[i].Length > 1 && varStr[i].ToUpper().Substring(0, 1) == "H")
                {
                    //16进制
                    string hcode = varStr[i].ToUpper().Substring(1, varStr[i].Length - 1);
                    try
                    {
                        data[dataCount++] = Convert.ToByte(hcode, 16);
                    }
                    catch (Exception) { }
                }
                else //10进制
                {
                    try
                    {
                        data[dataCount++] = Byte.Parse(varStr[i]);
                    }
                    catch (Exception) { }
                }
            }
            Array.Resize(ref data, dataCount);

            return data;
        }

        //检查输入内容是否正确
        public bool Check(out string errStr)
        {
            // Validates with the same token rules as GetDataArr and reports the first token that
            // fails. Quoted tokens are accepted without further checks.
            errStr = "";
            //数据
            if (Type == CommItemTypeEnum.Const)
            {
                if (Data == "")
                {
                    errStr = LangUtility.InputErr + LangUtility.NotEmpty;
                    return false;
                }
                string[] varStr = Data.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < varStr.Length; i++)
                {
                    if (!(varStr[i].Length > 2 && varStr[i].Substring(0, 1) == "\"" &&
                    varStr[i].Substring(varStr[i].Length - 1, 1) == "\""))
                    {
                        if (varStr[i].Length > 1 && varStr[i].ToUpper().Substring(0, 1) == "H")
                        {
                            //16进制
                            string hcode = varStr[i].ToUpper().Substring(1, varStr[i].Length - 1);
                            try
                            {
                                Convert.ToByte(hcode, 16);
                            }
                            catch (Exception)
                            {
                                errStr = LangUtility.InputErr + varStr[i];
                                return false;
                            }
                        }
                        else //10进制
                        {
                            try
                            {
                                Byte.Parse(varStr[i]);
                            }
                            catch (Exception)
                            {
                                errStr = LangUtility.InputErr + varStr[i];
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            else if (Type == CommItemTypeEnum.Reg)  //寄存器
            {
                errStr = "";
                if (Reg == "")
                {
                    errStr = LangUtility.InputRegErr + LangUtility.NotEmpty;
                    return false;
                }

                OperandCodeType ot;
                // The register name goes to DllFunc as it stands; unlike CheckoutComm, no L/H
                // suffix is stripped here.
                if (DllFunc.GetOperandCodeType(Reg, out ot))
                {
                    return true;
                }
                else
                {
                    errStr = LangUtility.InputRegErr + Reg;
                    return false;
                }
            }
            else //校验
            {
                // Checksum items delegate to CheckoutComm.CheckValue, which validates CheckReg.
                return CheckoutItem.CheckValue(out errStr);
            }
        }

        //取得发送数据常量赋值
        private string GetSendConst(int Dest, byte[] data, int BitLen, out string VarDecl)
        {
            //数据个数
            string d = "";
            VarDecl = "";
            // Bytes become a C initializer list such as "1,2", and the array is named after its
            // offset so each constant block gets its own variable. An empty list produces no code
            // and no declaration.
            int n = data.Length;
            if (n > 0)
            {
                for (int i = 0; i < n; i++)
                {
                    d += data[i] + ",";
                }
                d = d.Substring(0, d.Length - 1);
                // In byte mode a char array is copied n bytes into B_D. In 8-bit mode each byte
                // sits in a short, so n*2 bytes go into D: Dest=4 with {1,2} gives "short
                // data4[]={1,2};" and "memcpy(D+4,data4,4);".
                if (BitLen == 16)
                {
                    VarDecl = "char data" + Dest + "[]={" + d + "};";
                    return string.Format("memcpy(B_D+{0},data{0},{1});", Dest, n);
                }
                else
                {
                    VarDecl = "short data" + Dest + "[]={" + d + "};";
                    return string.Format("memcpy(D+{0},data{0},{1});", Dest, n * 2);
                }
            }
            else
                return "";
        }

        //取得寄存器赋值
        private string GetReg(int Source, int Dest, int Len, int BitLen)
        {
            // Source and Dest are element offsets. In byte mode Len bytes are copied; in 8-bit
            // mode each byte occupies a two-byte word, so Len*2 bytes are copied.
            if (BitLen == 16)
                return string.Format("memcpy(B_D+{0},B_D+{1},{2});", Dest, Source, Len);
            else
                return string.Format("memcpy(D+{0},D+{1},{2});", Dest, Source, Len * 2);
        }

        //取得C代码
        public void GetCCodeString(ref int D, bool IsSend, int BitLen, out CCodeStruct CCode)
        {
            CCode = new CCodeStruct();
            CCode.Init();
            if (Type == CommItemTypeEnum.Const)   //数据
            {
                byte[] data = GetDataArr();

                if (IsSend)
                {
                    CCode.Code = GetSendConst(D, data, BitLen, out CCode.VarDeclare);
                }
                D += data.Length;
            }
            else if (Type == CommItemTypeEnum.Reg)  //寄存器
            {
                OperandCodeType ot;
                int regAddr;
                if (DllFunc.GetOperandCodeType(Reg, out ot))
                {
                    // RegNo is a word number; doubling it in 16-bit mode makes it a B_D byte index
                    // like the frame offset.
                    regAddr = ot.Code.RegNo;
                    //按字节寻址时，寄存器地址需要乘2
                    if (BitLen == 16)
                        regAddr *= 2;
                }
                else
                    throw new Exception(Reg + " Error");

                // Sending copies from the register into the frame at D; receiving reverses the
                // arguments and copies from the frame at D into the register.
                if (IsSend)
                {
                    CCode.Code = GetReg(regAddr, D, RegByteCount, BitLen);
                }
                else
                {
                    CCode.Code = GetReg(D, regAddr, RegByteCount, BitLen);
                }
                D += RegByteCount;
            }
            else //校验
            {
                if (IsSend)
                {
                    // Only the sending side computes a checksum; GetCCode replaces CCode with a
                    // struct holding the function name, body and call.
                    CheckoutItem.GetCCode(D, BitLen, out CCode);
                }
                D += CheckoutItem.GetUsedRange();
            }
        }
    }

}
