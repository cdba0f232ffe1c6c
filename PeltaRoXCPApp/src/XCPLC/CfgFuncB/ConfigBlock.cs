/*
 * Saves, loads, edits and compiles the configuration function blocks tied to a PLC's ladder
 * program. SerailableConfigBlockLst writes the PLC's block list with a version number to
 * ConfigFuncList.XMD under the project's save folder, and reads it back, rebinding each block to
 * the PLC. ConfigBlockLst holds the live list: EditConfigBlock finds or creates the block for a
 * ladder cell and, when its form returns OK, adds it in sorted order and writes it into the
 * ladder. CreateOperand first resets entries whose block is missing, then picks the lowest free K
 * number.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Communication;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC.CfgFuncB;
using PeltaRo.XCPApp.XCPLC.FuncB;

namespace PeltaRo.XCPApp.XCPLC.CfgFuncB
{
    //实际序列化保存的类
    [Serializable]
    public struct SerailableConfigBlockLst
    {
        public const int CurVersion = 1;//版本号

        public int Version;

        public List<ConfigBlock> ConfigBlocks;

        public ErrCodeEnum WriteToFile(PLC mPLC, bool IsBinXML)
        {
            // The current format version and the PLC's live list are copied in before writing, so
            // the file always carries CurVersion.
            this.Version = SerailableConfigBlockLst.CurVersion;
            this.ConfigBlocks = mPLC.ConfigBlocks.ConfigBlocks;
            if (Utility.WriteObjectToXMLFile(this, Utility.Path_SaveZipFolder + mPLC.Info.Name + "\\" + "ConfigFuncList.XMD", IsBinXML))
                return ErrCodeEnum.OK;
            else
                return ErrCodeEnum.SaveConfigBlcok;
        }

        public ErrCodeEnum ReadFromFile(PLC mPLC, bool IsBinXML)
        {
            bool ret;
            SerailableConfigBlockLst SaveStruct;
            // obj boxes a copy of this so the reader can replace it by ref; the result is unboxed
            // into SaveStruct and this struct is left unchanged.
            object obj = this;

            string filename = Utility.Path_SaveZipFolder + mPLC.Info.Name + "\\" + "ConfigFuncList.XMD";
            // A missing file is not an error: the PLC gets an empty list and OK is returned with
            // no version message.
            if (System.IO.File.Exists(filename))
            {
                ret = Utility.ReadObjectFromXMLFile(ref obj, filename, IsBinXML);
                if (ret)
                {
                    SaveStruct = (SerailableConfigBlockLst)obj;

                    // A fresh list bound to the PLC is created, each loaded block is attached with
                    // SetPLC, and then the loaded list replaces the empty one.
                    mPLC.ConfigBlocks = new ConfigBlockLst(mPLC);
                    for (int i = 0; i < SaveStruct.ConfigBlocks.Count; i++)
                    {
                        SaveStruct.ConfigBlocks[i].SetPLC(mPLC);
                    }
                    mPLC.ConfigBlocks.ConfigBlocks = SaveStruct.ConfigBlocks;
                }
                else
                    return ErrCodeEnum.OpenConfigBlcok;
            }
            else
            {
                mPLC.ConfigBlocks = new ConfigBlockLst(mPLC);
                return ErrCodeEnum.OK;
            }
            Utility.AddMsg(Utility.DecideVersion(SaveStruct.Version, SerailableConfigBlockLst.CurVersion));
            return ErrCodeEnum.OK;
        }
    }

    [Serializable]
    public class ConfigBlockLst
    {
        /// <summary>
        /// Kept out of serialization; set by the constructor and needed by EditConfigBlock and
        /// FixLadNodesConfigBlock.
        /// </summary>
        [NonSerialized]
        PLC thisPLC;

        public List<ConfigBlock> ConfigBlocks;  //配置功能块列表

        public ConfigBlockLst(PLC mPLC)
        {
            thisPLC = mPLC;
            this.ConfigBlocks = new List<ConfigBlock>();
        }

        /// <summary>
        /// Linear search on exact Inst text: the first match wins, and null comes back when the
        /// list is null or nothing matches.
        /// </summary>
        public ConfigBlock GetConfigBlock(string strInst)
        {
            if (ConfigBlocks == null)
                return null;

            foreach (ConfigBlock blk in ConfigBlocks)
            {
                if (blk.Inst == strInst)
                    return blk;
            }

            return null;
        }

        /// <summary>
        /// 配置块界面打开时调用
        /// </summary>
        /// <param name="RowIndex"></param>
        /// <param name="ColIndex"></param>
        public void EditConfigBlock(string Operator, int RowIndex, int ColIndex)
        {
            // Any exception, whether from a name that is not a ConfigInstTypeEnum member or from
            // the edit itself, is swallowed and nothing further happens.
            try
            {
                Type typ = typeof(ConfigInstTypeEnum);
                ConfigInstTypeEnum inst = (ConfigInstTypeEnum)Enum.Parse(typ, Operator);

                this.EditConfigBlock(inst, RowIndex, ColIndex);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 配置块界面打开时调用
        /// </summary>
        /// <param name="RowIndex"></param>
        /// <param name="ColIndex"></param>
        public void EditConfigBlock(ConfigInstTypeEnum InstType, int RowIndex, int ColIndex)
        {
            bool NewAdd = false;
            string strOperand = "";

            LadNode aLadNode = thisPLC.XCLad[RowIndex, ColIndex];

            if (InstType == ConfigInstTypeEnum.NONE)
                return;

            //监控时不可以打开
            if (!thisPLC.thisLadFrm.CurDGVisible)
                return;

            //加锁时，加锁段内的功能块不可以打开编辑
            if (thisPLC.thisLadFrm.LadExp.GetHeadNode(RowIndex).Config.IsLock(ColIndex))
                return;
            

            ConfigBlock curConfigBlock = null;
            // An existing block is found by the cell's instruction text; its first operand is read
            // only when a block is found.
            if (aLadNode.IsExistLadNode())
            {
                curConfigBlock = thisPLC.ConfigBlocks.GetConfigBlock(aLadNode.GetStrInstList());
                if (curConfigBlock != null)
                    strOperand = aLadNode.GetStrOperand(0);
            }

            // Reached only when no block was found, so strOperand is still empty: T_MSG and T_COMM
            // get a new block with the next free K operand, and other types return.
            if (curConfigBlock == null)
            {
                switch (InstType)
                {
                    case ConfigInstTypeEnum.T_MSG:
                        if (strOperand == "")
                            curConfigBlock = new T_MSG_ConfigBlock(thisPLC, CreateOperand());
                        break;
                    case ConfigInstTypeEnum.T_COMM:
                        if (strOperand == "")
                            curConfigBlock = new T_COMM_ConfigBlock(thisPLC, CreateOperand());
                        break;
                    default:
                        break;
                }
                
                if (curConfigBlock == null)
                    return;

                NewAdd = true;
            }

            
            // Nothing changes unless the form returns OK; only then does a new block join the
            // list, re-sorted with ConfigBlock.Compare, before the block is written into the
            // ladder and the tree's block list is reloaded.
            if (curConfigBlock.ShowEditForm() == System.Windows.Forms.DialogResult.OK)
            {
                if (NewAdd)
                {
                    thisPLC.ConfigBlocks.ConfigBlocks.Add(curConfigBlock);
                    thisPLC.ConfigBlocks.ConfigBlocks.Sort(ConfigBlock.Compare);
                }

                curConfigBlock.AddToLad(thisPLC);
                PrjTreeForm.LoadAllPLCBlockLst(TreeNodeEnum.CfgBlock);
            }
        }

        public string CreateOperand()
        {
            // Entries whose block is missing are reset first, before a new K number is chosen.
            FixLadNodesConfigBlock();

            bool bFind;
            // A number counts as taken when any block's Inst equals its own InstType, a tab, K and
            // that number; with K0 and K1 taken the result is K2. An empty string is returned if 0
            // through 32766 are all taken.
            for (int i = 0; i < 32767; i++)
            {
                bFind = false;
                foreach (ConfigBlock blk in ConfigBlocks)
                {
                    if (blk.Inst == blk.InstType + "\t" + "K" + i)
                    {
                        bFind = true;
                        break;
                    }
                }
                if (!bFind)
                    return "K" + i;
            }
            return "";
        }

        //产生得到空白时候运行，保证操作数不出错
        //考虑点击异常导致多5个空白问题，发生在新建5个功能块时候，其中点击功能块但未输入参数
        //然后就算保存时候会报错，有特殊处理，所以也不会保存，导致下次读取时候都是占用，不可能是空白，
        //所以5个后面的功能块肯定是没有输入参数的空白功能块、产生的点击异常
        //所以这样的话可以这么解决，从新添加的时候检查block时对于不存在操作数的功能块删除，但是不报错
        //但是这样的话有可能会出现功能块删除时候空出，然后下次读取定义了相同操作数，这样也不会报错
        public ErrCodeEnum FixLadNodesConfigBlock()
        {
            ErrCodeEnum err = ErrCodeEnum.OK;
            if (thisPLC.thisLadFrm.CurDGVisible)
            {
                for (int i = 0; i < thisPLC.XCLad.RowCount; i++)
                {
                    for (int j = 0; j < thisPLC.XCLad.ColCount; j++)
                    {
                        // A configuration-function cell with no matching block is re-parsed from
                        // its Operator and redrawn; InvalidateCell takes column then row, hence j,
                        // i. err keeps the last result.
                        if (thisPLC.XCLad.LadNodes[i, j].IsCfgFuncNode()
                            && GetConfigBlock(thisPLC.XCLad.LadNodes[i, j].GetStrInstList()) == null)
                        {
                            err = thisPLC.XCLad.LadNodes[i, j].EditLadNode(thisPLC.XCLad.LadNodes[i, j].Operator);
                            thisPLC.thisLadFrm.DG.InvalidateCell(j, i);
                        }
                    }
                }
            }
            else
            {
                //指令表不存在，将缺失的块删除，把节点类型设置为None，指令表由原来的替换为None
                ErrCodeEnum err2 = ErrCodeEnum.OK;
                // Each line is parsed into a throwaway LadNode, and err is overwritten by each
                // parse.
                foreach (string strLine in thisPLC.XCList.txtInstList.Lines)
                {
                    LadNode aLadNode = new LadNode("");
                    err = aLadNode.EditLadNode(strLine);
                    if (aLadNode.IsCfgFuncNode() && GetConfigBlock(aLadNode.GetStrInstList()) == null)
                    {
                        // Every whole line equal to the one being checked is replaced; other
                        // lines that merely contain its text are left alone.
                        string[] lines = thisPLC.XCList.txtInstList.Lines;
                        for (int k = 0; k < lines.Length; k++)
                        {
                            if (lines[k] == strLine)
                                lines[k] = aLadNode.Operator;
                        }
                        thisPLC.XCList.txtInstList.Lines = lines;
                        // err2 holds only the last replacement's re-parse result; if that is not
                        // OK, the whole instruction list is re-checked and err2 becomes the return
                        // value.
                        err2 = aLadNode.EditLadNode(aLadNode.Operator);
                    }
                }
                if (err2 != ErrCodeEnum.OK)
                {
                    thisPLC.thisLadFrm.CheckAllInstListErr();
                    err = err2;
                }
            }
            return err;
        }

        public ErrCodeEnum ToInterCodes()
        {
            ErrCodeEnum err;
            for (int i = 0; i < this.ConfigBlocks.Count; i++)
            {
                // Blocks compile in list order, each passed its index; the first non-OK result
                // stops the loop and is returned, and an empty list gives OK.
                err = this.ConfigBlocks[i].CompileToInterCode(i);
                if (err != ErrCodeEnum.OK)
                    return err;
            }
            return ErrCodeEnum.OK;
        }

        public void ReplaceCfgToMainInterCode()
        {
            // The external replacement runs only when at least one block exists.
            if (this.ConfigBlocks.Count > 0)
                DllFunc.ReplaceCfgToMainInterCode();
        }

        public void GetTempFuncBlocks()
        {
            foreach (ConfigBlock block in ConfigBlocks)
            {
                // Null results are skipped; the rest are appended to the PLC's TempFuncBlocks
                // without clearing it first.
                TempFuncBlock babk = block.GetTempFuncBlock();
                if (babk != null)
                    thisPLC.TempFuncBlocks.Add(babk);
            }
        }

    }
}
