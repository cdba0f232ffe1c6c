/*
 * Keeps the register tables a controller model needs and answers questions about them. InitRegInfo
 * fills three static tables: user registers from the object ini file, a fixed internal register
 * table with start addresses, and a display table built from the other two. Each instance loads
 * the section ranges for its PLC's serial and model from RegAssist.ini through a cache keyed by
 * model name, then adjusts them by firmware version. The remaining methods turn addresses into
 * names, check operand ranges against the sections, look up register comments, and work out
 * hold-memory ranges from values read from the device or from cached data. InitRegInfo must run
 * before any instance is built, because the constructor writes into UserRegInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC
{
    public class RegInfo
    {
        /// <summary>
        /// Static and shared by every instance. Entry i comes from ini section "Object{i+1}" and
        /// gets UserRegNo i+1. It needs at least 25 entries, because InitRegInfo reads indexes 9
        /// and 21 to 24 and UpdateRegInfo writes index 8.
        /// </summary>
        public static UserRegInfoStruct[] UserRegInfo;
        /// <summary>
        /// Static, with 18 fixed entries ordered X to SSFD. IsValid indexes it by (byte)type - 1,
        /// so each entry's position must stay one below its enum value.
        /// </summary>
        public static InternalRegInfoStruct[] InterRegInfo;
        /// <summary>
        /// Static, with 15 display rows. Each row pairs a shown name and starting number with the
        /// internal type, the count and the internal start number it maps to.
        /// </summary>
        public static ShowRegStruct[] ShowRegInfo;
        /// <summary>
        /// Holds the array returned from the dictRegSectionInfo cache, so every instance with the
        /// same model name shares it. Entry k holds the type whose value is k + 1, in the order X,
        /// Y, M, S, T, C, SM, D, FD, TD, CD, SD, SFD, ED.
        /// </summary>
        public RegSectionStruct[] RegSectionInfo;
        /// <summary>
        /// Searched linearly by GetComment(type, number). Nothing shown here fills it.
        /// </summary>
        public List<RegCommentStruct> RegComment = new List<RegCommentStruct>();

        private PLC thisPLC;
        /// <summary>
        /// Loads the section ranges right away. UserRegInfo must already be filled, or
        /// UpdateRegInfo fails on its index 8.
        /// </summary>
        public RegInfo( PLC mPLC )
        {
            thisPLC = mPLC;
            InitRegAssistInfo();
        }

        /// <summary>
        /// Returns the result of the device read. Arr is always a new list and stays empty when the
        /// read fails.
        /// </summary>
        public ErrCodeEnum GetRegRealAddrArr(out List<RegRealAddr> Arr)
        {
            Arr = new List<RegRealAddr>();
            // The object base table file is parsed only when this read returns OK.
            ErrCodeEnum ret = thisPLC.Comms.ReadObjBaseTbl();
            if (ret == ErrCodeEnum.OK)
            {
                try
                {

                    // Each record is 5 bytes: one type byte, then a 4-byte address decoded by
                    // Utility.ConvToInt. A 10-byte file gives two entries.
                    byte[] buffer = File.ReadAllBytes(Utility.Path_ObjBaseTbl);
                    // This is a struct local with its fields set on every pass, so each Add stores
                    // that pass's values.
                    RegRealAddr reg;

                    for (int i = 0; i < buffer.Length; )
                    {
                        reg.RegType = (InternalRegTypeEnum)buffer[i++];
                        reg.Addr = Utility.ConvToInt(buffer, i);
                        i += 4;
                        Arr.Add(reg);
                    }
                }
                catch (Exception)
                {
                    // Any read or parse error becomes this generic exception, and the cause is
                    // dropped.
                    throw new Exception("Import SysRegAddr Error!");
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds text such as "D0-D7999" from the loaded sections. It returns "NULL" when the
        /// type's index lies past the section table or the type has no sections.
        /// </summary>
        public String GetRegRangeInfo(InternalRegTypeEnum t)
        {
            string type = t.ToString();
            // The section table is ordered so that entry k holds the type whose value is k + 1.
            int i = (int)t - 1;
            if (i >= RegSectionInfo.Length)
            {
                return "NULL";
            }
            RegSectionDetailStruct[] detail = RegSectionInfo[i].SecDetail;
            if (detail.Length == 0)
            {
                return "NULL";
            }
            // By default the range runs from the first section's minimum to the last section's
            // maximum. This assumes the sections are listed in ascending order.
            int MinVal = detail[0].NumMin;
            int MaxVal = detail[detail.Length-1].NumMax;
            
            // For D and FD, sections starting at 8000 or above are left out. With sections 0-7999
            // and 8000-8511, MaxVal becomes 7999. If the very first section already starts at 8000
            // or above, the loop breaks at once and MaxVal keeps the last section's maximum.
            if( t == InternalRegTypeEnum.D || t == InternalRegTypeEnum.FD )
            {
                for(int j = 0; j < detail.Length; j ++ )
                {
                    if (detail[j].NumMin >= 8000)
                    {
                        break;
                    }
                    MaxVal = detail[j].NumMax;
                }
            }
            else if (t == InternalRegTypeEnum.SFD)
            {
                // SFD numbers are shown shifted by 8000. With sections 0-511 the text is
                // "SFD8000-SFD8511".
                MinVal += 8000;
                MaxVal += 8000;
            }

            return string.Format("{0}{1}-{0}{2}", type, MinVal, MaxVal);
        }

        /// <summary>
        /// Applies firmware-dependent limits after the sections load. UserRegInfo is static, so the
        /// change to entry 8 applies to every instance. RegSectionInfo is the cached array, so the
        /// SM change also reaches later instances with the same model name.
        /// </summary>
        private void UpdateRegInfo()
        {
            // Below firmware number 30, user entry 8 ends at 8511. From 30 up it ends at 8767.
            if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo < 30)
            {
                UserRegInfo[8].NumMax = 8512 - 1;

                if (thisPLC.VerInfo.SelInfo.SerialName != "XC1")
                {
                    // Index 6 is SM. Its first section is capped at 511 unless the serial name is
                    // exactly "XC1".
                    RegSectionInfo[6].SecDetail[0].NumMax = 512 - 1;
                }
            }
            else
            {
                UserRegInfo[8].NumMax = 8768 - 1;
            }
        }

        /// <summary>
        /// The key is the model name only. Two serials whose models share a name get whichever
        /// entry loaded first.
        /// </summary>
        private static Dictionary<string, RegSectionStruct[]> dictRegSectionInfo = new Dictionary<string, RegSectionStruct[]>();

        /// <summary>
        /// Reads RegAssist.ini from &lt;SerialFolder&gt;&lt;serial&gt;\&lt;model&gt;\ as GB2312.
        /// The section named after the type gives "num". Sections type+1 to type+num then give
        /// NoMin, NoMax and ObjNo; for D with num=2, sections D1 and D2 are read.
        /// </summary>
        private static ErrCodeEnum getRegAssistInfo(string serialName, string modelName, InternalRegTypeEnum RegType, out RegSectionStruct RegSection)
        {
            int cnt;
            string sRegType = RegType.ToString();
            string iniFile = Utility.Path_SerialFolder + serialName + "\\" + modelName + "\\RegAssist.ini";
            IniClass ini = new IniClass(iniFile, Encoding.GetEncoding("gb2312"));

            // An out parameter must be assigned on every path, so the section is created with its
            // type set before anything can fail. On failure SecDetail may be null or only partly
            // filled.
            RegSection = new RegSectionStruct();
            RegSection.InternalRegNo = RegType;
            try
            {
                cnt = ini.ReadIntValue(sRegType, "num" );
                RegSection.SecDetail = new RegSectionDetailStruct[cnt];
                for (int i = 1; i <= cnt; i++)
                {
                    RegSection.SecDetail[i - 1].NumMin = ini.ReadIntValue(sRegType + i.ToString(), "NoMin");
                    RegSection.SecDetail[i - 1].NumMax = ini.ReadIntValue(sRegType + i.ToString(), "NoMax");
                    RegSection.SecDetail[i - 1].UserNumStart = ini.ReadIntValue(sRegType + i.ToString(), "ObjNo");
                }
                return ErrCodeEnum.OK;
            }
            catch (Exception)
            {
                return ErrCodeEnum.RegInit;
            }
        }

        /// <summary>
        /// Loads all 14 types in table order and stops at the first failure. Entries after the
        /// failure keep their defaults, with no SecDetail. The result is cached even after a
        /// failure, so later calls return it without reloading or reporting again.
        /// </summary>
        public static RegSectionStruct[] GetRegSectionInfo(string serialName, string modelName)
        {
            if (!dictRegSectionInfo.ContainsKey(modelName))
            {
                ErrCodeEnum ret;
                RegSectionStruct[] RegSectionInfo = new RegSectionStruct[14];

                ret = getRegAssistInfo(serialName, modelName, InternalRegTypeEnum.X, out RegSectionInfo[0]);
                if (ret == ErrCodeEnum.OK)
                {
                    ret = getRegAssistInfo(serialName, modelName, InternalRegTypeEnum.Y, out RegSectionInfo[1]);
                }
                if (ret == ErrCodeEnum.OK)
                {
                    ret = getRegAssistInfo(serialName, modelName, InternalRegTypeEnum.M, out RegSectionInfo[2]);
                }
                if (ret == ErrCodeEnum.OK)
                {
                    ret = getRegAssistInfo(serialName, modelName, InternalRegTypeEnum.S, out RegSectionInfo[3]);
                }
                if (ret == ErrCodeEnum.OK)
                {
                    ret = getRegAssistInfo(serialName, modelName, InternalRegTypeEnum.T, out RegSectionInfo[4]);
                }
                if (ret == ErrCodeEnum.OK)
                {
                    ret = getRegAssistInfo(serialName, modelName, InternalRegTypeEnum.C, out RegSectionInfo[5]);
                }
                if (ret == ErrCodeEnum.OK)
                {
                    ret = getRegAssistInfo(serialName, modelName, InternalRegTypeEnum.SM, out RegSectionInfo[6]);
                }
                if (ret == ErrCodeEnum.OK)
                {
                    ret = getRegAssistInfo(serialName, modelName, InternalRegTypeEnum.D, out RegSectionInfo[7]);
                }
                if (ret == ErrCodeEnum.OK)
                {
                    ret = getRegAssistInfo(serialName, modelName, InternalRegTypeEnum.FD, out RegSectionInfo[8]);
                }
                if (ret == ErrCodeEnum.OK)
                {
                    ret = getRegAssistInfo(serialName, modelName, InternalRegTypeEnum.TD, out RegSectionInfo[9]);
                }
                if (ret == ErrCodeEnum.OK)
                {
                    ret = getRegAssistInfo(serialName, modelName, InternalRegTypeEnum.CD, out RegSectionInfo[10]);
                }
                if (ret == ErrCodeEnum.OK)
                {
                    ret = getRegAssistInfo(serialName, modelName, InternalRegTypeEnum.SD, out RegSectionInfo[11]);
                }
                if (ret == ErrCodeEnum.OK)
                {
                    ret = getRegAssistInfo(serialName, modelName, InternalRegTypeEnum.SFD, out RegSectionInfo[12]);
                }
                if (ret == ErrCodeEnum.OK)
                {
                    ret = getRegAssistInfo(serialName, modelName, InternalRegTypeEnum.ED, out RegSectionInfo[13]);
                }

                // The result is stored whether or not every type loaded.
                dictRegSectionInfo.Add(modelName, RegSectionInfo);

                // Passes on the final code: OK, or the first failure.
                Utility.AddMsg(ret);
            }
            return dictRegSectionInfo[modelName];
        }

        /// <summary>
        /// Can be called again after the PLC's selected serial or model changes. It reloads through
        /// the cache and applies the firmware limits again.
        /// </summary>
        public void InitRegAssistInfo()
        {
            RegSectionInfo = GetRegSectionInfo(thisPLC.VerInfo.SelInfo.SerialName, thisPLC.VerInfo.SelInfo.ModelName);
            UpdateRegInfo();
        }

        /// <summary>
        /// Fills the three static tables in order. The display table reads user entries 9 and 21 to
        /// 24, so a file with fewer than 25 objects makes the method return RegInit, with the first
        /// two tables already assigned.
        /// </summary>
        public static ErrCodeEnum InitRegInfo()
        {
            //UserRegInfoStruct
            string sectionName;
            int isVisual;
            int RegCnt = 0;

            IniClass ini = new IniClass(Utility.Path_ObjectIniFile, Encoding.GetEncoding("gb2312"));
            try
            {
                // Num defaults to 0 when it is absent, and 0 is treated as an init failure.
                RegCnt = ini.ReadValue("Object", "Num", RegCnt);
                if (RegCnt == 0)
                {
                    return ErrCodeEnum.RegInit;
                }
                UserRegInfo = new UserRegInfoStruct[RegCnt];

                for (int i = 0; i < RegCnt; i++)
                {
                    sectionName = "Object" + (i + 1).ToString();
                    UserRegInfo[i].UserRegType = ini.ReadStrValue(sectionName, "ObjName");
                    // ObjTypeNo is narrowed to a byte before it is cast to the enum.
                    UserRegInfo[i].InternalRegNo = (InternalRegTypeEnum)(byte)ini.ReadIntValue(sectionName, "ObjTypeNo");
                    UserRegInfo[i].InternalRegName = ini.ReadStrValue(sectionName, "ObjTypeStr");
                    UserRegInfo[i].UserRegName = ini.ReadStrValue(sectionName, "UserObjStr");
                    UserRegInfo[i].Carry = ini.ReadIntValue(sectionName, "CarryUnit");
                    UserRegInfo[i].NumMin = ini.ReadIntValue(sectionName, "UserNoMin");
                    UserRegInfo[i].NumMax = ini.ReadIntValue(sectionName, "UserNoMax");
                    UserRegInfo[i].UserNumStart = ini.ReadIntValue(sectionName, "ObjNo");
                    UserRegInfo[i].Reg_Coil = ini.ReadIntValue(sectionName, "BitNotWord");
                    UserRegInfo[i].UserRegNo = i + 1;
                    // Visibility comes from the [Object] section under a key equal to this
                    // object's ObjName. Any nonzero value makes it visible.
                    isVisual = ini.ReadIntValue("Object", UserRegInfo[i].UserRegType);
                    UserRegInfo[i].UserNoVisual = (isVisual == 0) ? false : true;
                }

                //InternalRegInfoStruct
                InterRegInfo = new InternalRegInfoStruct[18];
                //0
                InterRegInfo[0].InternalRegNo = InternalRegTypeEnum.X;
                // Start addresses lie in two spaces, bit and word, picked by Bit_Word. X and SD
                // both start at 0x4000, so a start address means nothing without its Bit_Word
                // flag. These bases match the ranges decoded in GetRegName.
                InterRegInfo[0].InternalRegName = "X";
                InterRegInfo[0].StartAddr = 0x4000;
                // X and Y are numbered in base 8 (Carry 8); GetRegName formats them in octal. All
                // other types use 10.
                InterRegInfo[0].Carry = 8;
                InterRegInfo[0].NumMin = 0;
                InterRegInfo[0].NumMax = 576;
                InterRegInfo[0].Bit_Word = true;
                //1
                InterRegInfo[1].InternalRegNo = InternalRegTypeEnum.Y;
                InterRegInfo[1].InternalRegName = "Y";
                InterRegInfo[1].StartAddr = 0x4800;
                InterRegInfo[1].Carry = 8;
                InterRegInfo[1].NumMin = 0;
                InterRegInfo[1].NumMax = 576;
                InterRegInfo[1].Bit_Word = true;
                //2
                InterRegInfo[2].InternalRegNo = InternalRegTypeEnum.M;
                InterRegInfo[2].InternalRegName = "M";
                InterRegInfo[2].StartAddr = 0x0000;
                InterRegInfo[2].Carry = 10;
                InterRegInfo[2].NumMin = 0;
                InterRegInfo[2].NumMax = 7999;
                InterRegInfo[2].Bit_Word = true;
                //3
                InterRegInfo[3].InternalRegNo = InternalRegTypeEnum.S;
                InterRegInfo[3].InternalRegName = "S";
                InterRegInfo[3].StartAddr = 0x5000;
                InterRegInfo[3].Carry = 10;
                InterRegInfo[3].NumMin = 0;
                InterRegInfo[3].NumMax = 1023;
                InterRegInfo[3].Bit_Word = true;
                //4
                InterRegInfo[4].InternalRegNo = InternalRegTypeEnum.T;
                InterRegInfo[4].InternalRegName = "T";
                InterRegInfo[4].StartAddr = 0x6400;
                InterRegInfo[4].Carry = 10;
                InterRegInfo[4].NumMin = 0;
                InterRegInfo[4].NumMax = 639;
                InterRegInfo[4].Bit_Word = true;
                //5
                InterRegInfo[5].InternalRegNo = InternalRegTypeEnum.C;
                InterRegInfo[5].InternalRegName = "C";
                InterRegInfo[5].StartAddr = 0x6C00;
                InterRegInfo[5].Carry = 10;
                InterRegInfo[5].NumMin = 0;
                InterRegInfo[5].NumMax = 639;
                InterRegInfo[5].Bit_Word = true;
                //6
                InterRegInfo[6].InternalRegNo = InternalRegTypeEnum.SM;
                InterRegInfo[6].InternalRegName = "SM";
                InterRegInfo[6].StartAddr = 0x6000; //带M前缀 用法同“M”
                InterRegInfo[6].Carry = 10;
                InterRegInfo[6].NumMin = 0;
                InterRegInfo[6].NumMax = 767;
                InterRegInfo[6].Bit_Word = true;
                //7
                InterRegInfo[7].InternalRegNo = InternalRegTypeEnum.D;
                InterRegInfo[7].InternalRegName = "D";
                InterRegInfo[7].StartAddr = 0x0000;
                InterRegInfo[7].Carry = 10;
                InterRegInfo[7].NumMin = 0;
                InterRegInfo[7].NumMax = 10199;
                InterRegInfo[7].Bit_Word = false;
                //8
                InterRegInfo[8].InternalRegNo = InternalRegTypeEnum.FD;
                InterRegInfo[8].InternalRegName = "FD";
                InterRegInfo[8].StartAddr = 0x4800;
                InterRegInfo[8].Carry = 10;
                InterRegInfo[8].NumMin = 0;
                InterRegInfo[8].NumMax = 20015;
                InterRegInfo[8].Bit_Word = false;
                //9
                InterRegInfo[9].InternalRegNo = InternalRegTypeEnum.TD;
                InterRegInfo[9].InternalRegName = "TD";
                InterRegInfo[9].StartAddr = 0x3000;
                InterRegInfo[9].Carry = 10;
                InterRegInfo[9].NumMin = 0;
                InterRegInfo[9].NumMax = 640 - 1;
                InterRegInfo[9].Bit_Word = false;
                //10
                InterRegInfo[10].InternalRegNo = InternalRegTypeEnum.CD;
                InterRegInfo[10].InternalRegName = "CD";
                InterRegInfo[10].StartAddr = 0x3800;
                InterRegInfo[10].Carry = 10;
                InterRegInfo[10].NumMin = 0;
                InterRegInfo[10].NumMax = 640 - 1;
                InterRegInfo[10].Bit_Word = false;
                //11 sd
                InterRegInfo[11].InternalRegNo = InternalRegTypeEnum.SD;
                InterRegInfo[11].InternalRegName = "SD";
                InterRegInfo[11].StartAddr = 0x4000;
                InterRegInfo[11].Carry = 10;
                InterRegInfo[11].NumMin = 0;
                InterRegInfo[11].NumMax = 1024 - 1;
                InterRegInfo[11].Bit_Word = false;
                //12 sfd
                InterRegInfo[12].InternalRegNo = InternalRegTypeEnum.SFD;
                InterRegInfo[12].InternalRegName = "SFD";
                InterRegInfo[12].StartAddr = 0x6800;
                InterRegInfo[12].Carry = 10;
                InterRegInfo[12].NumMin = 0;
                InterRegInfo[12].NumMax = 1099;
                InterRegInfo[12].Bit_Word = false;
                //13
                InterRegInfo[13].InternalRegNo = InternalRegTypeEnum.ED;
                InterRegInfo[13].InternalRegName = "ED";
                InterRegInfo[13].StartAddr = 0x7000;
                InterRegInfo[13].Carry = 10;
                InterRegInfo[13].NumMin = 0;
                InterRegInfo[13].NumMax = 100000;
                InterRegInfo[13].Bit_Word = false;

                //14
                InterRegInfo[14].InternalRegNo = InternalRegTypeEnum.TG;
                InterRegInfo[14].InternalRegName = "TG";
                InterRegInfo[14].StartAddr = 0x7800;
                InterRegInfo[14].Carry = 10;
                InterRegInfo[14].NumMin = 0;
                InterRegInfo[14].NumMax = 4096;
                InterRegInfo[14].Bit_Word = true;
                //15
                InterRegInfo[15].InternalRegNo = InternalRegTypeEnum.SSM;
                InterRegInfo[15].InternalRegName = "SSM";
                InterRegInfo[15].StartAddr = 0x7400;
                InterRegInfo[15].Carry = 10;
                InterRegInfo[15].NumMin = 0;
                InterRegInfo[15].NumMax = 128 - 1;
                InterRegInfo[15].Bit_Word = true;
                //16 ssd
                InterRegInfo[16].InternalRegNo = InternalRegTypeEnum.SSD;
                InterRegInfo[16].InternalRegName = "SSD";
                InterRegInfo[16].StartAddr = 0x4400;
                InterRegInfo[16].Carry = 10;
                InterRegInfo[16].NumMin = 0;
                InterRegInfo[16].NumMax = 128 - 1;
                InterRegInfo[16].Bit_Word = false;
                //17 ssfd
                InterRegInfo[17].InternalRegNo = InternalRegTypeEnum.SSFD;
                InterRegInfo[17].InternalRegName = "SSFD";
                InterRegInfo[17].StartAddr = 0x6C00;
                InterRegInfo[17].Carry = 10;
                InterRegInfo[17].NumMin = 0;
                InterRegInfo[17].NumMax = 128 - 1;
                InterRegInfo[17].Bit_Word = false;

                // Copies the start address of the first internal entry whose type matches. A user
                // entry with no matching type keeps its default StartAddr.
                for (int i = 0; i < RegCnt; i++)
                {
                    for (int j = 0; j < InterRegInfo.Length; j++)
                    {
                        if (UserRegInfo[i].InternalRegNo == InterRegInfo[j].InternalRegNo)
                        {
                            UserRegInfo[i].StartAddr = InterRegInfo[j].StartAddr;
                            break;
                        }
                    }
                }

                //ShowRegStruct
                ShowRegInfo = new ShowRegStruct[15];

                // Rows 0-5 show X, Y, M, S, T and C over their full internal range: NumMax -
                // NumMin + 1, so M gives 8000.
                for (int i = 0; i < 6; i++)
                {
                    ShowRegInfo[i].RegName = InterRegInfo[i].InternalRegName;
                    ShowRegInfo[i].startRegNum = 0;
                    ShowRegInfo[i].count = InterRegInfo[i].NumMax - InterRegInfo[i].NumMin + 1;
                    ShowRegInfo[i].InternalRegType = InterRegInfo[i].InternalRegNo;
                    ShowRegInfo[i].InternalRegStartNum = 0;
                }

                //增加D
                ShowRegInfo[6].RegName = InterRegInfo[7].InternalRegName;
                ShowRegInfo[6].startRegNum = 0;
                ShowRegInfo[6].count = UserRegInfo[9].NumMax - UserRegInfo[9].NumMin + 1;//D在用户的结束寄存器号
                ShowRegInfo[6].InternalRegType = InternalRegTypeEnum.D;
                ShowRegInfo[6].InternalRegStartNum = 0;

                //增加FD
                ShowRegInfo[7].RegName = InterRegInfo[8].InternalRegName;
                ShowRegInfo[7].startRegNum = 0;
                ShowRegInfo[7].count = InterRegInfo[8].NumMax - InterRegInfo[8].NumMin + 1;
                ShowRegInfo[7].InternalRegType = InternalRegTypeEnum.FD;
                ShowRegInfo[7].InternalRegStartNum = 0;
                //增加sm
                ShowRegInfo[8].RegName = "M";
                // SM is shown as M numbers from 8000 upward. Rows 9 and 10 do the same for SD as D
                // and for SFD as FD.
                ShowRegInfo[8].startRegNum = 8000;
                ShowRegInfo[8].count = InterRegInfo[6].NumMax - InterRegInfo[6].NumMin + 1;
                ShowRegInfo[8].InternalRegType = InternalRegTypeEnum.SM;
                ShowRegInfo[8].InternalRegStartNum = 0;
                //增加sd
                ShowRegInfo[9].RegName = "D";
                ShowRegInfo[9].startRegNum = 8000;
                ShowRegInfo[9].count = InterRegInfo[11].NumMax - InterRegInfo[11].NumMin + 1;
                ShowRegInfo[9].InternalRegType = InternalRegTypeEnum.SD;
                ShowRegInfo[9].InternalRegStartNum = 0;
                //增加SFD
                ShowRegInfo[10].RegName = "FD";
                ShowRegInfo[10].startRegNum = 8000;
                ShowRegInfo[10].count = InterRegInfo[12].NumMax - InterRegInfo[12].NumMin + 1;
                ShowRegInfo[10].InternalRegType = InternalRegTypeEnum.SFD;
                ShowRegInfo[10].InternalRegStartNum = 0;

                //增加D 20180411 为了加上ID的值
                ShowRegInfo[11].RegName = "ID";
                // Rows 11-14 take their count and internal start number from user entries 21 to
                // 24. Rows 11 and 12 map onto D, row 13 onto ED and row 14 onto FD.
                ShowRegInfo[11].startRegNum = 0;
                ShowRegInfo[11].count = UserRegInfo[21].NumMax - UserRegInfo[21].NumMin + 1;
                ShowRegInfo[11].InternalRegType = InternalRegTypeEnum.D;
                ShowRegInfo[11].InternalRegStartNum = UserRegInfo[21].UserNumStart;
                ShowRegInfo[12].RegName = "QD";
                ShowRegInfo[12].startRegNum = 0;
                ShowRegInfo[12].count = UserRegInfo[22].NumMax - UserRegInfo[22].NumMin + 1;
                ShowRegInfo[12].InternalRegType = InternalRegTypeEnum.D;
                ShowRegInfo[12].InternalRegStartNum = UserRegInfo[22].UserNumStart;
                ShowRegInfo[13].RegName = "ED";
                ShowRegInfo[13].startRegNum = 0;
                ShowRegInfo[13].count = UserRegInfo[23].NumMax - UserRegInfo[23].NumMin + 1;
                ShowRegInfo[13].InternalRegType = InternalRegTypeEnum.ED;
                ShowRegInfo[13].InternalRegStartNum = UserRegInfo[23].UserNumStart;
                ShowRegInfo[14].RegName = "FS";
                ShowRegInfo[14].startRegNum = 0;
                ShowRegInfo[14].count = UserRegInfo[24].NumMax - UserRegInfo[24].NumMin + 1;
                ShowRegInfo[14].InternalRegType = InternalRegTypeEnum.FD;
                ShowRegInfo[14].InternalRegStartNum = UserRegInfo[24].UserNumStart;
                return ErrCodeEnum.OK;
            }
            catch (Exception)
            {
                // Any ini read error or short user table ends here, leaving the tables set so far
                // in place.
                return ErrCodeEnum.RegInit;
            }
        }

        /// <summary>
        /// Parses one instruction text and joins the comment of each non-label operand as
        /// "operand:comment\t", for example "X0:Start\tY1:Lamp\t". Operands without a comment are
        /// skipped. A parse failure gives "".
        /// </summary>
        public string GetComment(string Inst)
        {
            LadNode tempNode = new LadNode("");
            string comment = "";
            if (tempNode.EditLadNode(Inst) == ErrCodeEnum.OK)
            {
                int OperandCnt = tempNode.GetOperandCount();
                for (int i = 0; i < OperandCnt; i++)
                {
                    if (tempNode.OperandCode[i].Code.OperandType != NodeOperandTypeEnum.LabelKind)
                    {
                        string sOperand = tempNode.GetStrOperand(i);
                        OperandCodeDetailType detail = tempNode.OperandCode[i].Code;
                        // The lookup goes through the PLC's XCRegInfo instance rather than this
                        // one.
                        string tempComment = thisPLC.XCRegInfo.GetComment(detail.RegType, (int)detail.RegNo);
                        if (tempComment != "")
                            comment = comment + sOperand + ":" + tempComment+"\t";
                    }
                }
            }
            return comment;
        }


        /// <summary>
        /// TD and CD are looked up as T and C, so word and bit uses of a timer or counter share one
        /// comment. The first entry whose type and StartAddr match exactly wins. It returns "" when
        /// none does.
        /// </summary>
        public string GetComment(InternalRegTypeEnum type, int RegNum)
        {
            if (type == InternalRegTypeEnum.CD)
            {
                type = InternalRegTypeEnum.C;
            }
            else if (type == InternalRegTypeEnum.TD)
            {
                type = InternalRegTypeEnum.T;
            }

            for (int i = 0; i < RegComment.Count; i++)
            {
                RegCommentStruct temp = RegComment[i];
                if ((temp.InternalRegType == type) && (temp.StartAddr == RegNum))
                {
                    return temp.Comment;
                }
            }
            return "";
        }
        /// <summary>
        /// Cuts the name at the first '[' or, if there is none, at the first '.': "D100[2]" gives
        /// "D100", "D10.3" gives "D10".
        /// </summary>
        private static String GetBaseRegName(String RegName)
        {
            int pos = RegName.IndexOf('[');
            if(pos == -1)
                pos = RegName.IndexOf('.');
            if(pos == -1)
                return RegName;
            return RegName.Substring(0, pos);
        }

        /// <summary>
        /// Reads the static user table directly by position, with no range check.
        /// </summary>
        public UserRegInfoStruct this[int Index]
        {
            get
            {
                return RegInfo.UserRegInfo[Index];
            }
        }

        /// <summary>
        /// The user table is indexed one past the enum's numeric value.
        /// </summary>
        public UserRegInfoStruct this[UserRegTypeEnum RegType]
        {
            get
            {
                return RegInfo.UserRegInfo[(byte)RegType + 1];
            }
        }

		/// <summary>
		/// Computes the hold-memory ranges per type. It takes the section ranges, trims or drops
		/// each one against the hold start values, shifts each type's ranges so they run on without
		/// gaps, then removes the dropped ones. The array ends with a default entry. If the device
		/// read fails, an empty array comes back without that entry.
		/// </summary>
		public RegRangeStruct[] GetHoldMemRegRangeArr()
		{
            short[] ReBuf = new short[thisPLC.Data.HoldMem.Length];
            short[] ExReBuf = new short[thisPLC.Data.DetailHoldMem.Length];
            RegRangeStruct[] Ret = new RegRangeStruct[0];
            List<RegRangeStruct> RegHoldMemRangeLst = GetHoldMemRegRangeList();
            // A copy of the untrimmed ranges. The shift pass reads each range's original NumMin
            // from here.
            List<RegRangeStruct> alllist = new List<RegRangeStruct>();
            for (int xx = 0; xx < RegHoldMemRangeLst.Count; xx++) 
            {
                alllist.Add(RegHoldMemRangeLst[xx]);
            }
            List<int> LstDelPos = new List<int>();

			int first = -1;
			int second = -1;
            // DetailHoldMem must hold exactly 12 values. ExReBuf indexes 0 onward serve T and 7
            // onward serve C.
            if (thisPLC.Data.DetailHoldMem.Length != 12) 
            {
				throw new Exception("Detail HoldMem Length Error");
            }

            ErrCodeEnum Ret1;
            // With no cached hold data, it is read from the device. The detail block is read only
            // when the T or C slot holds 0xFFFF.
            if (Utility.IsAllZero(thisPLC.Data.HoldMem))
            {
				Ret1 = thisPLC.Comms.ReadPLCReg(0x68CA, ReBuf.Length, out ReBuf);
				if (Ret1 == ErrCodeEnum.OK)
				{
					if ((((ushort)ReBuf[2]) == 0xffff) || (((ushort)ReBuf[3]) == 0xffff))
					{
						Ret1 = thisPLC.Comms.ReadPLCReg(0x6943, ExReBuf.Length, out ExReBuf);
					}
				}
				if (Ret1 != ErrCodeEnum.OK)
				{
					return Ret;
				}
            }
            else
            {
                ReBuf = thisPLC.Data.HoldMem;
                ExReBuf = thisPLC.Data.DetailHoldMem;
            }
            // ReBuf slot 0 holds the start for D/FD, 1 for M, 2 for T, 3 for C and 4 for S. ED
            // ranges are never trimmed. A start inside a range raises that range's minimum to the
            // start. A start past a range drops the range. A start below a range keeps it whole.
            for (int i = 0; i < RegHoldMemRangeLst.Count; i++) 
            {
                RegRangeStruct tempRange = RegHoldMemRangeLst[i];
				if ((tempRange.RegType == InternalRegTypeEnum.D) || (tempRange.RegType == InternalRegTypeEnum.FD))
				{
                    // D and FD ranges from 8000 up are always dropped. With range 0-7999 and
                    // ReBuf[0]=200, the range becomes 200-7999.
                    if (tempRange.NumMin >= 8000) 
                    {
                        LstDelPos.Add(i);
                        continue;
                    }
                    if ((ReBuf[0] >= tempRange.NumMin) && (ReBuf[0] <= tempRange.NumMax)) 
                    {
                        tempRange.NumMin = ReBuf[0];
                        RegHoldMemRangeLst[i] = tempRange;
                        continue;
                    }
                    if (ReBuf[0] > tempRange.NumMax) 
                    {
                        LstDelPos.Add(i); 
						continue;
                    }
				}
				else if (tempRange.RegType == InternalRegTypeEnum.M)
				{
					if ((ReBuf[1] >= tempRange.NumMin) && (ReBuf[1] <= tempRange.NumMax))
					{
						tempRange.NumMin = ReBuf[1];
						RegHoldMemRangeLst[i] = tempRange;
						continue;
					}
					if (ReBuf[1] > tempRange.NumMax)
					{
						LstDelPos.Add(i);
						continue;
					}
				}
				else if (tempRange.RegType == InternalRegTypeEnum.T)
				{
					if (((ushort)ReBuf[2]) != 0xffff)
					{
						if ((ReBuf[2] >= tempRange.NumMin) && (ReBuf[2] <= tempRange.NumMax))
						{
							tempRange.NumMin = ReBuf[2];
							RegHoldMemRangeLst[i] = tempRange;
							continue;
						}
						if (ReBuf[2] > tempRange.NumMax)
						{
							LstDelPos.Add(i);
							continue;
						}
					}
					else
					{
						// When slot 2 is 0xFFFF, each T range takes its own start from ExReBuf[0],
						// [1] and so on, in list order.
						first++;
						if (ExReBuf.Length > 12)
						{
							throw new Exception("Detail Hold Memory overflow!");
						}
						if ((ExReBuf[first] >= tempRange.NumMin) && (ExReBuf[first] <= tempRange.NumMax))
						{
							tempRange.NumMin = ExReBuf[first];
							RegHoldMemRangeLst[i] = tempRange;
							continue;
						}
						if (ExReBuf[first] > tempRange.NumMax)
						{
							LstDelPos.Add(i);
							continue;
						}
					}
				}
				else if (tempRange.RegType == InternalRegTypeEnum.C)
				{
					if (((ushort)ReBuf[3]) != 0xffff)
					{
						if ((ReBuf[3] >= tempRange.NumMin) && (ReBuf[3] <= tempRange.NumMax))
						{
							tempRange.NumMin = ReBuf[3];
							RegHoldMemRangeLst[i] = tempRange;
							continue;
						}
						if (ReBuf[3] > tempRange.NumMax)
						{
							LstDelPos.Add(i);
							continue;
						}
					}
					else
					{                        
						// When slot 3 is 0xFFFF, each C range takes its own start from ExReBuf[7],
						// [8] and so on.
						second++;
						if (ExReBuf.Length > 12)
						{
							throw new Exception("Detail Hold Memory overflow!");
						}
						if ((ExReBuf[7 + second] >= tempRange.NumMin) && (ExReBuf[7 + second] <= tempRange.NumMax))
						{
							tempRange.NumMin = ExReBuf[7 + second];
							RegHoldMemRangeLst[i] = tempRange;
							continue;
						}
						if (ExReBuf[7 + second] > tempRange.NumMax)
						{
							LstDelPos.Add(i);
							continue;
						}
					}
				}
				else if (tempRange.RegType == InternalRegTypeEnum.S)
				{
					if ((ReBuf[4] >= tempRange.NumMin) && (ReBuf[4] <= tempRange.NumMax))
					{
						tempRange.NumMin = ReBuf[4];
						RegHoldMemRangeLst[i] = tempRange;
						continue;
					}
					if (ReBuf[4] > tempRange.NumMax)
					{
						LstDelPos.Add(i);
						continue;
					}
				}

			}

			// Shifts every range, including ones marked for removal, so the removal indexes stay
			// aligned. A type's first range is moved down by its original NumMin. Each later range
			// is moved so that it starts one past the previous shifted maximum. With D ranges
			// 0-999 and 4000-4999 and a start of 200, they become 200-999 and 1000-1999.
			string lasttype = "";
			for (int i = 0; i < RegHoldMemRangeLst.Count; i++)
			{
				RegRangeStruct tempRange = RegHoldMemRangeLst[i];
				if (lasttype != tempRange.RegType.ToString())
				{
					lasttype = tempRange.RegType.ToString();
                    int offval = alllist[i].NumMin;
					if (offval != 0)
					{
						tempRange.NumMin -= offval;
						tempRange.NumMax -= offval;
						RegHoldMemRangeLst[i] = tempRange;
					}
				}
				else
				{
                    int offval = alllist[i].NumMin - RegHoldMemRangeLst[i - 1].NumMax - 1;
					if (offval != 0)
					{
						tempRange.NumMin -= offval;
						tempRange.NumMax -= offval;
						RegHoldMemRangeLst[i] = tempRange;
					}
				}
			}

            // Removes from the back. LstDelPos is ascending, so indexes not yet removed stay
            // valid.
            for (int i = LstDelPos.Count - 1; i >= 0; i-- ) 
            {
                RegHoldMemRangeLst.RemoveAt(LstDelPos[i]);
            }

            Ret = new RegRangeStruct[RegHoldMemRangeLst.Count + 1];

            for (int i = 0; i < RegHoldMemRangeLst.Count; i++)
            {
                Ret[i] = RegHoldMemRangeLst[i];
            }
            // A default entry marks the end of the array.
            Ret[Ret.Length - 1] = new RegRangeStruct();
            return Ret;
		}

        /// <summary>
        /// Collects ranges in the order D, M, T, C, S, ED. Only M, S and ED have their adjoining
        /// sections merged.
        /// </summary>
        private List<RegRangeStruct> GetHoldMemRegRangeList() 
        {
            List<RegRangeStruct> RegHoldMemRangeLst = new List<RegRangeStruct>();
            GetHoldMemRegRangeList(InternalRegTypeEnum.D, ref RegHoldMemRangeLst, false);
            GetHoldMemRegRangeList(InternalRegTypeEnum.M, ref RegHoldMemRangeLst, true);
            GetHoldMemRegRangeList(InternalRegTypeEnum.T, ref RegHoldMemRangeLst, false);
            GetHoldMemRegRangeList(InternalRegTypeEnum.C, ref RegHoldMemRangeLst, false);
            GetHoldMemRegRangeList(InternalRegTypeEnum.S, ref RegHoldMemRangeLst, true);
            GetHoldMemRegRangeList(InternalRegTypeEnum.ED, ref RegHoldMemRangeLst, true);
            return RegHoldMemRangeLst;
        }

        /// <summary>
        /// Reads sections from thisPLC.XCRegInfo and not from this instance. It builds "min-max,"
        /// text, then parses each two-part item into a range.
        /// </summary>
        private void GetHoldMemRegRangeList(InternalRegTypeEnum RegType,ref List<RegRangeStruct> RegRangeLst, bool IsCombine) 
        {
			RegSectionStruct Range = thisPLC.XCRegInfo.RegSectionInfo[(byte)RegType - 1];
			string alldetail = "";
			for (int i = 0; i < Range.SecDetail.Length; i++ )
			{
                if (IsCombine)
                {
                    // When merging, if the text holds NumMin - 1, that number is replaced by
                    // NumMax. Sections 0-511 and 512-1023 give "0-1023".
                    if (alldetail.IndexOf((Range.SecDetail[i].NumMin - 1).ToString()) > -1)
                    {
                        alldetail = alldetail.Replace((Range.SecDetail[i].NumMin - 1).ToString(), Range.SecDetail[i].NumMax.ToString());
                        continue; 
                    }
                }
				alldetail += Range.SecDetail[i].NumMin + "-" + Range.SecDetail[i].NumMax + ",";
			}
			// The trailing comma is removed before splitting. Items that do not split into exactly
			// two numbers are skipped.
			if ((alldetail.Length > 0) && (alldetail.Substring(alldetail.Length - 1) == ",")) 
			{
				alldetail = alldetail.Substring(0, alldetail.Length - 1);
			}
			foreach(string item in alldetail.Split(new char[]{ ','}, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] temp = item.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                if (temp.Length == 2)
                { 
                    RegRangeStruct tempRange = new RegRangeStruct();
                    tempRange.RegType = RegType;
                    tempRange.NumMin = int.Parse(temp[0]);
                    tempRange.NumMax = int.Parse(temp[1]);
                    RegRangeLst.Add(tempRange);
                }
			}
        }

        /// <summary>
        /// 通过启动寄存器号计算寄存器名字
        /// </summary>
        /// <param name="Address"></param>
        /// <param name="IsBit"></param>
        /// <returns></returns>
        public static string GetRegName(int Address, bool IsBit)
        {
            // Bit addresses: 0x0000-0x3FFF give M, X and Y are shown in octal (0x4009 gives
            // "X11"), and 0x5000-0x5FFF give S.
            if (IsBit == true)
            {
                if ((0x0000 <= Address) && (Address < 0x4000))
                {
                    return "M" + Address;
                }
                if ((0x4000 <= Address) && (Address < 0x4800))
                {
                    return "X" + Convert.ToString((Address - 0x4000), 8);
                }
                if ((0x4800 <= Address) && (Address < 0x5000))
                {
                    return "Y" + Convert.ToString((Address - 0x4800), 8);
                }
                if ((0x5000 <= Address) && (Address < 0x6000L))
                {
                    return "S" + (Address - 0x5000);
                }
                // The T check must come before the 0x6000 check. Otherwise 0x6400-0x6BFF would be
                // named M; only 0x6000-0x63FF reaches the M8000 branch, where 0x6010 gives
                // "M8016".
                if ((0x6400L <= Address) && (Address < 0x6c00L))
                {
                    return "T" + (Address - 0x6400L);
                }
                if ((0x6000L <= Address) && (Address < 0x6c00L))
                {
                    return "M" + (8000 + (Address - 0x6000L));
                }
                if ((0x6c00L <= Address) && (Address < 0x7400L))
                {
                    return "C" + (Address - 0x6c00L);
                }
            }
            else
            {
                // Word addresses: D below 0x3000; T and C for the timer and counter word areas;
                // 0x4000-0x43FF as D8000 upward; FD from 0x4800; FD8000 upward from 0x6800; ED
                // from 0x7000. 0x4400-0x47FF and negative addresses give "".
                if ((0x0000L <= Address) && (Address < 0x3000L))
                {
                    return "D" + Address;
                }
                if ((0x3000L <= Address) && (Address < 0x3800L))
                {
                    return "T" + (Address - 0x3000L);
                }
                if ((0x3800L <= Address) && (Address < 0x4000L))
                {
                    return "C" + (Address - 0x3800L);
                }
                if ((0x4000L <= Address) && (Address < 0x4400L))
                {
                    return "D" + (8000L + Address - 0x4000L);
                }
                if ((0x4800L <= Address) && (Address < 0x6800L))
                {
                    return "FD" + (Address - 0x4800);
                }
                if ((0x6800L <= Address) && (Address < 0x7000L))
                {
                    return "FD" + (8000L + Address - 0x6800L);
                }
                if ((0x7000L <= Address))
                {
                    return "ED" + (Address - 0x7000L);
                }
            }
            return "";
        }

        /// <summary>
        /// Nine types count as bit types. Every other value, listed or not, counts as a word type.
        /// </summary>
        public static bool IsBit(InternalRegTypeEnum r) 
        {
            switch (r) 
            {
                case InternalRegTypeEnum.X:
                case InternalRegTypeEnum.Y:
                case InternalRegTypeEnum.M:
                case InternalRegTypeEnum.S:
                case InternalRegTypeEnum.T:
                case InternalRegTypeEnum.C:
                case InternalRegTypeEnum.SM:
				case InternalRegTypeEnum.TG:
				case InternalRegTypeEnum.SSM:
                    return true;
                case InternalRegTypeEnum.D:
                case InternalRegTypeEnum.FD:
                case InternalRegTypeEnum.TD:
                case InternalRegTypeEnum.CD:
                case InternalRegTypeEnum.SD:
                case InternalRegTypeEnum.SFD:
                case InternalRegTypeEnum.ED:
				case InternalRegTypeEnum.SSD:
				case InternalRegTypeEnum.SSFD:
                    return false;
                default:
                    return false;
            }
        }

		/// <summary>
		/// Checks that Count consecutive numbers starting at the operand lie inside the type's
		/// sections. With D at StartAddr 0, FirstAddr 100 and Count 3, it checks 100, 101 and 102.
		/// </summary>
		public bool IsValid(string OperandBuf, int Count)
		{
			int Addr;
			bool IsInRegionRange;
			MonitorCommStruct mCommStruct;
			IsInRegionRange = DllFunc.GetOperandMoniComm(OperandBuf, out mCommStruct);
			if (IsInRegionRange == false)
			{
				return false;
			}
            // Operands that PLCPatch flags are accepted without a range check.
            if (PLCPatch.NeedPatch(OperandBuf))
                return true;
			foreach (RegSectionStruct sec in RegSectionInfo)
			{
				if (sec.InternalRegNo == mCommStruct.RegType)
				{
					// Turns the operand's address into a register number by subtracting the
					// internal start address. This assumes the sections use the same numbering.
					Addr = mCommStruct.FirstAddr - InterRegInfo[(byte)mCommStruct.RegType - 1].StartAddr;
					for (int i = 0; i < Count; i++)
					{
						IsInRegionRange = false;
						int AddrTmp = Addr + i;
						for (int j = 0; j < sec.SecDetail.Length; j++)
						{
							if ((AddrTmp >= sec.SecDetail[j].NumMin) && (AddrTmp <= sec.SecDetail[j].NumMax))
							{
								IsInRegionRange = true;
								break;
							}
						}

						if (!IsInRegionRange)
						{
							return false;
						}
					}        
					return true;
				}
			}
			// Reached only when no section has the operand's type. The parse had then succeeded,
			// so this returns true.
			return IsInRegionRange;
		}
    }
}
