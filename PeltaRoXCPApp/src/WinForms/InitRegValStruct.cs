/*
 * Describes a block of PLC registers to initialise, holding its first and last register names,
 * count, absolute start address and a value array, all filled in by InitRegVal.
 */
using System;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    [Serializable]
    public struct InitRegValStruct
    {
        public string BeginReg;
        public string EndReg;
        public int BeginNum;
        public int Num;
        public string Comment;
        public InternalRegTypeEnum InternalRegType;
        public int StartAddr;//该起始寄存器所在类型寄存器的绝对起始地址
        public short[] ValArr;

        public void InitRegVal(int Begin, int Len, InternalRegTypeEnum UserRegT)
        {
            int rBegin = Begin;
            string rRegT = UserRegT.ToString();
            // SFD registers take the FD prefix and sit 8000 lower in address: Begin 8010 and Len 4
            // give names FD8010 to FD8013 and an address offset of 10.
            if (UserRegT == InternalRegTypeEnum.SFD)
            {
                rBegin -= 8000;
                rRegT = "FD";
            }
            int End = Begin + Len - 1;

            BeginNum = Begin;
            BeginReg = rRegT + Begin.ToString();
            EndReg = rRegT + End.ToString();
            Num = Len;
            InternalRegType = UserRegT;
            // The register type table is indexed by the enum's numeric value minus one.
            StartAddr = RegInfo.InterRegInfo[((int)UserRegT) - 1].StartAddr + rBegin;
            Comment = "";
            // Array.Resize creates the array when ValArr is null and keeps existing values up to
            // Num.
            Array.Resize(ref ValArr, Num);
        }
    }
}
