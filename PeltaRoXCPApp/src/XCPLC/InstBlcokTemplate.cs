/*
 * Defines a serializable instruction-block template holding a version, a name, and lists of SLL,
 * SLN and Config entries. Both constructors run the same initializer. The named constructor then
 * saves the template as an XML file in the application's startup folder and shows the save result.
 */
using System;
using PeltaRo.XCPApp.Common;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
namespace PeltaRo.XCPApp.XCPLC
{
    [Serializable]
    public class InstBlcokTemplate
    {
        public InstBlcokTemplate(string TemplateName)
        {
            InitInstBlcokTemplate();
            Name = TemplateName;
            // Name must be set first because WriteToFile builds the file name from it; the
            // returned bool is shown as its string form.
            Utility.ShowErrMsg(this.WriteToFile().ToString());
        }
        public InstBlcokTemplate()
        {
            InitInstBlcokTemplate();
        }
        void InitInstBlcokTemplate()
        {
            Name = "";
            Version = constVersion;
            LadNodesLineArr = new List<SLL>();
            LadNodesArr = new List<SLN>();
            ConfigArr = new List<Config>();

            // Each list starts with one default entry rather than empty, so a fresh template holds
            // one line, one node and one config.
            LadNodesLineArr.Add(new SLL());
            LadNodesArr.Add(new SLN());

            Config config = new Config();
            config.InstArr = new List<InstItem>();
            InstItem institem = new InstItem();
            // InstNames is created explicitly because a struct's reference-type field starts as
            // null.
            institem.InstNames = new List<string>();
            config.InstArr.Add(institem);
            ConfigArr.Add(config);
        }
        public bool WriteToFile()
        {
            object o = this;
            // For example, Name "A" gives the path StartupPath\A.xml.
            return Utility.WriteObjectToTextXMLFile(o,Application.StartupPath+"\\"+Name+".xml");
        }
        //用户编辑层级
        public enum EditLevelEnum
        {
            Forbid = 0,//禁止用户编辑
            Inst = 1,
            Operator = 2,
            InstAndOp = 3,
            User = 4,
            Advanced = 100,//用户可编辑高权限区域
        }
        //用户自定义 配置
        [Serializable]
        public struct Config
        {
            public int GPIndex;//切换功能索引
            public int EditIndex;//gp里的切换 编辑结果索引
            public int R;//显示范围 行
            public int C;//显示范围 列
            public List<InstItem> InstArr;
        }
        [Serializable]
        public struct InstItem
        {
            public EditLevelEnum EditLevel;
            public bool IsIn;
            public List<string> InstNames;
        }

        /// <summary>
        /// Every initialized template gets Version 1.0 from this constant.
        /// </summary>
        const Double constVersion = 1.0;
        /// <summary>  版本 </summary>
        public Double Version;
        /// <summary> 指令块名称 </summary>
        public string Name;
        public List<SLL> LadNodesLineArr;
        public List<SLN> LadNodesArr;
        public List<Config> ConfigArr;

    }
}
