using System.Collections.Generic;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// 寄存器注释排序：先按寄存器类型，再按地址(RegComment的Sort与BinarySearch共用)
    /// </summary>
    public class IComparerComment : IComparer<RegCommentStruct>
    {
        /// <summary>
        /// Sort and BinarySearch must both use this order, or BinarySearch misses entries.
        /// </summary>
        public int Compare(RegCommentStruct t1, RegCommentStruct t2)
        {
            if (t1.InternalRegType != t2.InternalRegType)
            {
                return t1.InternalRegType.CompareTo(t2.InternalRegType);
            }
            return t1.StartAddr.CompareTo(t2.StartAddr);
        }
    }
}
