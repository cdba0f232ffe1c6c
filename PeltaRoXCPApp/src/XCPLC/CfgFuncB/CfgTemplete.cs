/*
 * Loads configuration templates for function-block instructions from per-group XML files and
 * answers whether a ladder node uses one of those instructions. InitConfigInst reads the group
 * names from an INI file, merges each group's templates into List and registers the names through
 * DllFunc.InitCfg_Func. Both IsNeedConfig overloads read the FuncNames array it fills, so
 * InitConfigInst must run first. ConfigTemplate expands a template's Content by substituting its
 * node values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.XCPLC.CfgFuncB
{
    [Serializable]
    public struct ConfigTemplate
    {
        public ConfigInstTypeEnum Group;
        public string Name;
        public List<TemplateNode> NodeList;
        public string Content;
        public string Comment;

        /// <summary>
        /// Declared without override, so it runs only when called on a value typed as
        /// ConfigTemplate. Replacements run in NodeList order on the growing result, so a
        /// ReplaceValue that contains a later Tag is itself replaced. Example: Content "A+B" with
        /// nodes A→B then B→1 gives "B+B", then "1+1".
        /// </summary>
        public string ToString()
        {
            string returnStr = Content;
            for (int i = 0; i < NodeList.Count; i++)
            {
                returnStr = returnStr.Replace(NodeList[i].Tag, NodeList[i].ReplaceValue);
            }
            return returnStr;
        }
    }

    [Serializable]
    public class TempleteResource
    {
        public List<ConfigTemplate> List = new List<ConfigTemplate>();

        private string[] FuncNames;

        public void InitConfigInst()
        {
          IniClass op=new IniClass(Utility.Path_CfgTempleteInst,Encoding.Default);
          int count = op.ReadIntValue("Inst", "Count");
          this.FuncNames = new string[count];
          for (int i = 0; i < count; i++)
          {
              // Names are upper-cased, so a node's Operator must be upper-case to match in
              // IsNeedConfig.
              string filename = op.ReadStrValue("Inst", "Item" + (i + 1).ToString()).ToUpper();
              // An empty ItemN entry leaves a null slot in FuncNames, and the whole array, null
              // slots included, is still passed to InitCfg_Func.
              if (filename != "")
              {
                  FuncNames[i] = filename;
                  InitTempletes(FuncNames[i]);
              }
          }

          DllFunc.InitCfg_Func(FuncNames);
        }

        public bool IsNeedConfig(LadNode node)
        {
            for (int i = 0; i < FuncNames.Length; i++)
            {
                // Only box nodes count here. The other overload accepts any node type.
                if (node.NodeType == NodeTypeEnum.ND_BOX
                    && node.Operator == FuncNames[i])
                    return true;
            }
            return false;
        }


        public bool IsNeedConfig(LadNode node,out ConfigInstTypeEnum InstType,out string Operand)
        {
            InstType=ConfigInstTypeEnum.NONE;
            Operand="";
            for (int i = 0; i < FuncNames.Length; i++)
            {
                if (node.Operator == FuncNames[i])
                {
                    Type t = typeof(ConfigInstTypeEnum);
                    // The operator name must equal a ConfigInstTypeEnum member name, otherwise
                    // Enum.Parse throws.
                    InstType = (ConfigInstTypeEnum)Enum.Parse(t, FuncNames[i]);
                    Operand = node.GetStrOperand(0);
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Reads &lt;CfgBlockFolder&gt;&lt;Group&gt;.xml into a fresh TempleteResource and appends
        /// its templates to List. Templates repeated across groups are all kept.
        /// </summary>
        private void InitTempletes(string Group)
        {
            TempleteResource resource = new TempleteResource();
            object tmp = resource;
            Utility.ReadObjectFromTextXMLFile(ref tmp, Utility.Path_CfgBlockFolder + Group + ".xml");
            resource = (TempleteResource)tmp;

            foreach (ConfigTemplate c in resource.List)
            {
                this.List.Add(c);
            }
        }

        private static void Write()
        {

        }
        /// <summary>
        /// Loads every xml file found under the block folder rather than the INI list. It then
        /// registers the file names, without extension and upper-cased, as the groups.
        /// </summary>
        private void Init()
        {
            string[] peths = { Utility.Path_CfgBlockFolder };
            List<string> filenames = new List<string>();
            //生成符合条件文件列表
            Utility.GetAllFiles(peths, filenames, "xml");
            foreach (string filename in filenames)
            {
                TempleteResource resource = new TempleteResource();
                object tmp = resource;
                Utility.ReadObjectFromTextXMLFile(ref tmp, filename);
                resource = (TempleteResource)tmp;

                foreach (ConfigTemplate c in resource.List)
                {
                    this.List.Add(c);
                }
            }
            string[] classgroup=new string[filenames.Count];
            for (int i = 0; i < classgroup.Length; i++)
            {
                classgroup[i] = Path.GetFileNameWithoutExtension(filenames[i]).ToUpper();
            }
            DllFunc.InitCfg_Func(classgroup);
        }
    }
}
