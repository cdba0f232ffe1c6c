/*
 * Keeps a fixed-size ring of snapshots on disk, one XML file per slot named by its index under
 * PathBackup, so earlier states can be reloaded. NewChange writes the newest slot. Undo and Redo
 * move the current index around the ring and load that slot into o for a derived class to apply.
 * IsEnd reports whether the current slot is the oldest or the newest. PathBackup must be set
 * before the first NewChange.
 */
using System;


using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC
{
    public class RedoUndo
    {
        
        protected PLC thisPLC;
        protected string PathBackup = "";
        /// <summary>
        /// Ring capacity; once CurCount reaches it, each new snapshot overwrites the oldest slot.
        /// </summary>
        private int ReUnDoMaxCount = 10;
        private int CurIndex = -1;
        private int CurCount = 0;
        private int EndIndex = 0;

        protected object o = null;

        protected int ChangeCount = 0;

        protected RedoUndo(PLC mPLC, int MaxCount)
        {
            thisPLC = mPLC;
            ReUnDoMaxCount = MaxCount;
            ChangeCount = 0;
        }

        protected void NewChange(object obj)
        {
            if (ChangeCount < Int32.MaxValue)
                ChangeCount++;

            // While the ring is not full, the slot count follows the position: on the first change
            // CurIndex goes from -1 to 0 and CurCount becomes 1. Saving after an undo can shrink
            // CurCount, dropping the redo slots beyond it.
            if (CurCount < ReUnDoMaxCount)
                CurCount = CurIndex + 2;

            if (CurIndex < CurCount - 1)
                CurIndex++;
            else
                CurIndex = 0;

            // The newest snapshot marks the end of the redo range.
            EndIndex = CurIndex;
            Utility.WriteObjectToBinXMLFile( obj, PathBackup + "\\" + CurIndex + ".xml");
        }

        protected void Redo()
        {
            if (CurIndex == EndIndex)
                return;

           

            if (CurIndex < CurCount - 1)
                CurIndex++;
            else
                CurIndex = 0;


            if (CurIndex < CurCount)
            {
                o = new object();
                Utility.ReadObjectFromBinXMLFile(ref o, PathBackup + "\\" + CurIndex + ".xml");

            }
              
        }

        protected void Undo()
        {
            // Once the ring has wrapped, the slot after EndIndex holds the oldest snapshot, so
            // undo stops there.
            if (CurIndex == EndIndex + 1) 
                return;

            if (CurIndex > 0)
                CurIndex--;
            else
                CurIndex = CurCount - 1;
            if (CurIndex >= 0)
            {
                o = new object();
                Utility.ReadObjectFromBinXMLFile(ref o, PathBackup + "\\" + CurIndex + ".xml");

            }
            
        }

        public int IsEnd()
        {

            int tmpEndIndex = 0;
            if (CurCount == ReUnDoMaxCount)
            {
                // With capacity 10 and EndIndex 3 this gives -6, so the oldest slot is 4.
                tmpEndIndex = EndIndex - CurCount + 1;

                if (tmpEndIndex < 0)
                    tmpEndIndex = EndIndex + 1;
            }

            // The oldest-slot check comes first, so a single snapshot reports -1 rather than 1.
            if (CurIndex == tmpEndIndex)
                return -1;

            if (CurIndex == EndIndex)
                return 1;


            return 0;
        }

        

    }
}
