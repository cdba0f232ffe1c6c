/*
 * Turns an operand's encoded register description into a monitor request for a register range,
 * returning false when the operand has no monitorable register. The node-aware overload handles
 * only OUT nodes on T or C registers that carry a second operand; it remaps the register type and
 * picks a count of 1 or 2 from the register number. Every other case falls through to the general
 * overload. That overload looks up the base address in RegInfo.InterRegInfo, can remap patched
 * operands into the model's last register section, and derives the count from isWord, WordNum and
 * the register's bit/word storage.
 */
using System.Xml.Serialization;
using System;


namespace PeltaRo.XCPApp.XCPLC
{
    [Serializable]
    public struct OperandCodeType
    {
        /// <summary>
        /// Compared only against 1; any other value gives a count of 1.
        /// </summary>
        public byte isWord;     //	是否按字操作
        public byte WordNum;    //	字数量
        public OperandCodeDetailType Code;

        public bool GetRegAddrAndCount(out MonitorCommStruct mMoni, LadNode mLadNode, string OperandStr)
        {
            mMoni = new MonitorCommStruct();
            // Only OUT nodes with a second operand on a T or C register take this path; anything
            // else reaches the general overload.
            if (mLadNode.Operator == "OUT" && mLadNode.GetStrOperand(1) != "")
            {
                if (Code.RegType == InternalRegTypeEnum.T || Code.RegType == InternalRegTypeEnum.C)
                {
                    // The enum value is shifted by five, and the table index is the new value
                    // minus one, as in the general overload.
                    mMoni.RegType = (InternalRegTypeEnum)((byte)Code.RegType + 5);
                    int iReg = (byte)mMoni.RegType - 1;
                    mMoni.FirstAddr = RegInfo.InterRegInfo[iReg].StartAddr + Code.RegNo;
                    if (Code.RegType == InternalRegTypeEnum.C)
                    {
                        // For C, RegNo 299 gives Count 1 and RegNo 300 gives Count 2, so EndAddr
                        // becomes FirstAddr + 1.
                        if (Code.RegNo < 300)
                            mMoni.Count = 1;
                        else
                            mMoni.Count = 2;
                    }
                    else
                    {
                        if (Code.RegNo < 600)
                            mMoni.Count = 1;
                        else
                            mMoni.Count = 2;
                    }
                    // This path always monitors words, whatever the register table says about
                    // storage.
                    mMoni.Bit_Word = false;
                    mMoni.ShowBit_Word = false;
                    mMoni.BitOffSet = Code.BitOffset;
                    // -1 marks "no offset register"; it is replaced only for the shifted operand
                    // types below.
                    mMoni.OffSet = -1;
                    mMoni.OperandString = OperandStr;
                    if (Code.OperandType == NodeOperandTypeEnum.ShiftBitReg || Code.OperandType == NodeOperandTypeEnum.WordRegbyShiftBit)
                        mMoni.OffSet = Code.OffsetNo;
                    mMoni.EndAddr = mMoni.FirstAddr + mMoni.Count - 1;
                    return true;
                }
            }
            return GetRegAddrAndCount(out mMoni, OperandStr);
        }
        public bool GetRegAddrAndCount(out MonitorCommStruct mMoni, string OperandStr)
        {
            mMoni = new MonitorCommStruct();
            // Enum value 0 or a value past the table yields false, leaving mMoni at its default.
            int iReg = (byte)Code.RegType - 1;
            if (iReg < 0 || iReg > RegInfo.InterRegInfo.Length - 1)
                return false;
            mMoni.RegType = Code.RegType;
            // A patched operand maps into the last section only if that section starts at 20000,
            // e.g. RegNo 20005 with UserNumStart 100 gives StartAddr + 105; any other layout
            // returns false.
            if (PLCPatch.NeedPatch(OperandStr))
            {
                PLCSelStruct serialModelInfo = WinForms.SerialSelForm.GetSerialModelInfo(XCPProject.ActivePLC.VerInfo.FWInfo.CurFWSerialNo, XCPProject.ActivePLC.VerInfo.FWInfo.CurFWModelNo);
                RegSectionDetailStruct[] sections = RegInfo.GetRegSectionInfo(serialModelInfo.SerialName, serialModelInfo.ModelName)[8].SecDetail;
                if (sections[sections.Length - 1].NumMin == 20000)
                {
                    mMoni.FirstAddr = RegInfo.InterRegInfo[iReg].StartAddr + sections[sections.Length - 1].UserNumStart + Code.RegNo - sections[sections.Length - 1].NumMin;//extern 在最后一段分配
                }
                else return false;
            }
            else
                mMoni.FirstAddr = RegInfo.InterRegInfo[iReg].StartAddr + Code.RegNo;
            // Storage kind comes from the table, while ShowBit_Word below may override how the
            // value is displayed.
            mMoni.Bit_Word = RegInfo.InterRegInfo[iReg].Bit_Word;
            mMoni.BitOffSet = Code.BitOffset;
            mMoni.OperandString = OperandStr;
            if (Code.OperandType== NodeOperandTypeEnum.BitofWordReg ||
                Code.OperandType == NodeOperandTypeEnum.BitofShiftWordReg||
                Code.OperandType == NodeOperandTypeEnum.BitofLongWordReg||
                Code.OperandType == NodeOperandTypeEnum.BitofLongShiftWordReg)
            {
                mMoni.ShowBit_Word = true;
            }
            else if (Code.OperandType == NodeOperandTypeEnum.WordRegbyBit||
                     Code.OperandType == NodeOperandTypeEnum.WordRegbyShiftBit)
            {
                mMoni.ShowBit_Word = false;
            }
            else
            {
                mMoni.ShowBit_Word = mMoni.Bit_Word;
            }

            mMoni.OffSet = -1;
            if (Code.OperandType == NodeOperandTypeEnum.ShiftWordReg ||
                Code.OperandType == NodeOperandTypeEnum.ShiftBitReg ||
                Code.OperandType == NodeOperandTypeEnum.BitofShiftWordReg ||
                Code.OperandType==NodeOperandTypeEnum.LongShiftWordReg||
                Code.OperandType == NodeOperandTypeEnum.WordRegbyShiftBit||
                Code.OperandType == NodeOperandTypeEnum.BitofLongShiftWordReg)
                mMoni.OffSet = Code.OffsetNo;
            else if (Code.OperandType==NodeOperandTypeEnum.K16||
                     Code.OperandType==NodeOperandTypeEnum.K32||
                     Code.OperandType==NodeOperandTypeEnum.F32||
                     Code.OperandType==NodeOperandTypeEnum.LabelKind)
                return false;

            // Bit registers accessed as words count 16 bits per word, e.g. WordNum 2 gives 32;
            // word registers count whole words.
            if (mMoni.Bit_Word)
            {
                if (isWord == 1)
                    mMoni.Count = 16 * WordNum;
                else
                    mMoni.Count = 1;
            }
            else
            {
                if (isWord == 1)
                    mMoni.Count = WordNum;
                else
                    mMoni.Count = 1;
            }
            // EndAddr is inclusive: FirstAddr 100 with Count 32 gives 131.
            mMoni.EndAddr = mMoni.FirstAddr + mMoni.Count - 1;
            return true;
        }
    }
}
