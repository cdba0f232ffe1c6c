using System;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// 复制到剪贴板("CopyLadNode")的一个梯形图结点，行列号相对于选区左上角
    /// </summary>
    [Serializable]
    public struct CopyLadNode
    {
        public LadNode Node;
        public int RowIndex;
        public int ColIndex;

        /// <summary>把结点的操作数数组升级为当前的格式(剪贴板内容可能来自旧版本)</summary>
        public void UpdateNode()
        {
            // Nodes without operand arrays are left as they are, so UpdateOperand is never given a
            // null array.
            if (Node.OperandCode != null && Node.Operand != null)
            {
                Node.UpdateOperand();
            }
        }

        /// <summary>按行、再按列排序，粘贴时从左上角开始</summary>
        public static int Compare(CopyLadNode a, CopyLadNode b)
        {
            // Rows are compared first and columns only break ties. This matches
            // Comparison<CopyLadNode>, so it can be passed to List.Sort.
            if (a.RowIndex != b.RowIndex)
            {
                return a.RowIndex.CompareTo(b.RowIndex);
            }
            return a.ColIndex.CompareTo(b.ColIndex);
        }
    }
}
