/*
 * Binds a ComboBox to a bit field inside one byte of a byte array, so a configuration buffer and
 * the on-screen selection can be synced either way. Create builds the binding, InitComb fills the
 * combo's items by kind, GetValue writes the selection into the buffer and SetCombIndex selects
 * the item matching the buffer. The buffer is passed in on each call, not held.
 */
using System;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms.Config.Module
{
    
    public struct Cfg
    {
        /// <summary>
        /// NULL matches no case in InitComb, so such a combo keeps whatever items it already has.
        /// </summary>
        public enum CombType { Elec, Vol, Vol2, Filter, TC, TemplTime, Elec_Vol, NULL }

        public Cfg.CombType Type;
        public System.Windows.Forms.ComboBox comb;
        public int ByteIndex;
        public int BitIndex;
        public int BitCount;

        public static Cfg Create(Cfg.CombType mType, System.Windows.Forms.ComboBox mcomb, object Tag,
           int mByteIndex, int mBitIndex, int mBitCount)
        {
            // Tag is set on the ComboBox itself, so every Cfg sharing that combo sees it; a null
            // mcomb throws here.
            Cfg f = Create(mType, mcomb, mByteIndex, mBitIndex, mBitCount);
            f.comb.Tag = Tag;
            return f;
        }

        public static Cfg Create(Cfg.CombType mType, System.Windows.Forms.ComboBox mcomb,
           int mByteIndex, int mBitIndex, int mBitCount)
        {
            Cfg f = new Cfg();
            f.Type = mType;
            f.comb = mcomb;
            f.ByteIndex = mByteIndex;
            f.BitIndex = mBitIndex;
            f.BitCount = mBitCount;
            return f;
        }

        public void InitComb()
        {
            switch (Type)
            {
                case Cfg.CombType.Elec:
                    PLCConfigBaseForm.InitElecComb(comb);
                    break;
                case Cfg.CombType.Vol:
                    PLCConfigBaseForm.InitVolComb(comb);
                    break;
                case Cfg.CombType.Vol2:
                    PLCConfigBaseForm.InitVolComb2(comb);
                    break;
                case Cfg.CombType.Filter:
                    PLCConfigBaseForm.InitFilterComb(comb);
                    break;
                case Cfg.CombType.TC:
                    PLCConfigBaseForm.InitTCTypeComb(comb);
                    break;
                case Cfg.CombType.TemplTime:
                    PLCConfigBaseForm.InitTemplComb(comb);
                    break;
                case Cfg.CombType.Elec_Vol:
                    PLCConfigBaseForm.InitVol_ElecModeComb(comb);
                    break;
            }
        }

        public void GetValue(byte[] arr)
        {
            // A width of one uses the single-bit helpers, any other width the multi-bit ones
            // starting at BitIndex. Only arr[ByteIndex] is read and replaced, so ByteIndex must
            // lie inside arr.
            if (BitCount == 1)
                arr[ByteIndex] = (byte)Utility.SetBit(arr[ByteIndex], (int)Utility.GetSelectCombVal(comb), BitIndex);
            else
                arr[ByteIndex] = (byte)Utility.SetBits(arr[ByteIndex], (int)Utility.GetSelectCombVal(comb), BitIndex, BitCount);
        }

        public void SetCombIndex(byte[] arr)
        {
            // Reads the same field GetValue writes, so one Cfg round-trips the selection.
            if (BitCount == 1)
                Utility.SetCombSelectIndex(comb, Utility.GetBit(arr[ByteIndex], BitIndex));
            else
                Utility.SetCombSelectIndex(comb, Utility.GetBits(arr[ByteIndex], BitIndex, BitCount));
        }
    }
}
