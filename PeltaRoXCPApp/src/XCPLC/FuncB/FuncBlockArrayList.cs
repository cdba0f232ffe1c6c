/*
 * Holds function blocks in one list that never takes the same object twice and sorts it again by
 * function block name after each new add.
 */
using System.Collections.Generic;
namespace PeltaRo.XCPApp.XCPLC.FuncB
{
    public class FuncBlockArrayList : List<FuncBlock>
    {
        public void Add(FuncBlock value)
        {
            if (IndexOf(value) == -1)
            {
                base.Add(value);
                Sort(Compare);
            }
        }
        static private int Compare(FuncBlock a, FuncBlock b)
        {
            return a.Info.FuncBlockName.CompareTo(b.Info.FuncBlockName);
        }

    }
}
