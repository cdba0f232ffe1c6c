namespace PeltaRo.XCPApp.Common
{
    /// <summary>
    /// 用作组合框、列表等选择项
    /// </summary>
    public struct ItemStruct
    {
        /// <summary>
        /// 显示信息
        /// </summary>
        public string Name;

        /// <summary>
        /// 真实内容
        /// </summary>
        public object Value;

        /// <summary>
        /// 输出显示信息
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Lists and combo boxes show an item by its ToString, so the item appears under Name
            // while Value stays hidden.
            return Name;
        }
    }
}
