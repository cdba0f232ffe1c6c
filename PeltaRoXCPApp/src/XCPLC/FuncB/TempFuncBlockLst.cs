/*
 * Keeps the temporary function blocks of one PLC and calls DllFunc.C_FuncEdit after each change.
 * Add ignores a block already in the list, replaces one with the same name, or appends the block,
 * giving it a new ID on a clash. GatherTempFuncBlocks empties the list, lets the sequence and
 * config blocks supply theirs, then renumbers every block in list order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.XCPLC.FuncB
{
    public class TempFuncBlockLst
    {
        private List<TempFuncBlock> TempFuncBlocks;
        PLC thisPLC;

        public TempFuncBlockLst(PLC mPLC)
        {
            TempFuncBlocks = new List<TempFuncBlock>();
            thisPLC = mPLC;
        }

        public TempFuncBlock this[int Index]
        {
            get { return TempFuncBlocks[Index]; }
        }

        public int Count
        {
            get { return TempFuncBlocks.Count; }
        }

        public void Add(TempFuncBlock tmpFunc)
        {
            // The same instance already in the list is ignored, and no edit call is made.
            if (TempFuncBlocks.IndexOf(tmpFunc) != -1)
                return;

            foreach (TempFuncBlock tmpTemp in TempFuncBlocks)
            {
                if (tmpTemp.FuncBlockName == tmpFunc.FuncBlockName)
                {
                    // Returning right after Remove keeps the foreach from moving on over the
                    // changed list, which would throw; the replacement goes to the end of the
                    // list.
                    TempFuncBlocks.Remove(tmpTemp);
                    TempFuncBlocks.Add(tmpFunc);
                    DllFunc.C_FuncEdit(thisPLC);
                    return;
                }
                if (tmpTemp.FuncID == tmpFunc.FuncID)
                {
                    // A clash with a block already scanned gets a fresh ID, and the scan
                    // continues.
                    tmpFunc.SetFuncIDJustForOpen(FuncBlockDesStruct.CreateFuncID());
                }

            }
            TempFuncBlocks.Add(tmpFunc);
            DllFunc.C_FuncEdit(thisPLC);
        }

        public void GatherTempFuncBlocks()
        {
            TempFuncBlocks.Clear();
            thisPLC.SequenceBlocks.GetTempFuncBlocks();
            thisPLC.ConfigBlocks.GetTempFuncBlocks();

            ResetAllFuncID();
        }

        /// <summary>
        /// 重新编译，保证两边的ID都是从3616开始连续的。
        /// </summary>
        private void ResetAllFuncID()
        {
            // Every ID is set to 0 before any new one is handed out; the second loop then creates
            // IDs in list order.
            foreach (TempFuncBlock tmpTemp in TempFuncBlocks)
            {
                tmpTemp.SetFuncIDJustForOpen(0);
            }
            foreach (TempFuncBlock tmpTemp in TempFuncBlocks)
            {
                tmpTemp.SetFuncIDJustForOpen(FuncBlockDesStruct.CreateFuncID());
            }
            DllFunc.C_FuncEdit(thisPLC);
            

        }
    }
}
