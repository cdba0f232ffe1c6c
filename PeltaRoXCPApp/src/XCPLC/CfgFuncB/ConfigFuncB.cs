/*
 * Declares the value types and enums for function-block configuration. These include template
 * nodes that carry a tag, a replacement value and a type code, and a serializable pairing of a
 * ushort function ID with a block name.
 */
namespace PeltaRo.XCPApp.XCPLC.CfgFuncB
{
    public  enum CommItemTypeEnum:int
    {
        Const,
        Reg,
        Checkout
    }

    public  enum ConfigInstTypeEnum:int
    {
        /// <summary>
        /// NONE is 0, so an uninitialized ConfigInstTypeEnum field reads as NONE.
        /// </summary>
        NONE,
        T_MSG,
        T_PLS,
        T_MOD,
        T_COMM
    }

    [System.Serializable()]
    public struct TemplateNode
    {
        public string Tag;
        public string Description;

        public string ReplaceValue;
        public string Comment;

        public TemplateNodeTypeEnum Type;
        public System.Int32 NormalData;
    }
    public  enum TemplateNodeTypeEnum:int
    {
        Normal,
        
        APP_PLSR=1,
    }



}

namespace PeltaRo.XCPApp.XCPLC.FuncB
{
    [System.Serializable()]
    public struct CFuncName_InstCode
    {
        public ushort FuncID;
        public string FuncBlockName;
    }
}
