/*
 * Describes one tree-view node: its display name, kind, the TreeNode it belongs to, the owning PLC
 * and an untyped payload in Data. Typed accessors cast that payload to the device or block class
 * the caller expects. A wrong cast throws InvalidCastException, and a null Data yields null.
 * ToString returns Name so list controls show it as text.
 */
namespace PeltaRo.XCPApp.WinForms
{
    using PeltaRo.XCPApp.Common;
    using PeltaRo.XCPApp.Properties;
    using System.Resources;
    using System.Windows.Forms;

    public struct NodeInfoStruct
    {
        public string Name;
        public TreeNodeEnum NodeType;
        public TreeNode TreeNode;
        public PeltaRo.XCPApp.XCPLC.PLC thisPLC;
        /// <summary>
        /// Holds whichever object the node represents; only the matching typed accessor below can
        /// read it.
        /// </summary>
        public object Data;
        public PeltaRo.XCPApp.XCPLC.IPDeviceBase thisIPDevice
        {
            get
            {
                return (PeltaRo.XCPApp.XCPLC.IPDeviceBase) this.Data;
            }
        }
        public PeltaRo.XCPApp.XCPLC.FuncB.FuncBlock thisFuncBlock
        {
            get
            {
                return (PeltaRo.XCPApp.XCPLC.FuncB.FuncBlock) this.Data;
            }
        }
        public PeltaRo.XCPApp.XCPLC.CfgFuncB.ConfigBlock thisCfgBlock
        {
            get
            {
                return (PeltaRo.XCPApp.XCPLC.CfgFuncB.ConfigBlock) this.Data;
            }
        }
        public PeltaRo.XCPApp.XCPLC.SequenceBlock.SequenceBlock thisSBlock
        {
            get
            {
                return (PeltaRo.XCPApp.XCPLC.SequenceBlock.SequenceBlock) this.Data;
            }
        }
        public PeltaRo.XCPApp.XCPLC.LadExpand.ExpandNode thisExpandNode
        {
            get
            {
                return (PeltaRo.XCPApp.XCPLC.LadExpand.ExpandNode) this.Data;
            }
        }
        public override string ToString()
        {
            return this.Name;
        }
    }
}
