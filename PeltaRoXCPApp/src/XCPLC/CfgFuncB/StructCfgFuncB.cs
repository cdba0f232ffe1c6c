/*
 * Defines the abstract base for configuration instructions stored as XML, with the two XmlInclude
 * subclasses readable through the base type, and a generic subclass built from a list of
 * templates. Each block keeps its type, instruction text and comment, and its ToString text is
 * what gets compiled by the DLL, split into register lines or converted to a ladder. Subclasses
 * decide that text by overriding ToString.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using PeltaRo.XCPApp.XCPLC.FuncB;

namespace PeltaRo.XCPApp.XCPLC.CfgFuncB
{
    /// <summary>
    /// 配置指令基类
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(T_MSG_ConfigBlock))]
    [XmlInclude(typeof(T_COMM_ConfigBlock))]
    public abstract class ConfigBlock
    {
        /// <summary>
        /// 指令类型
        /// </summary>
        public ConfigInstTypeEnum InstType;
        /// <summary>
        /// 具体配置指令
        /// </summary>
        public string Inst;

        /// <summary>
        /// 实例备注
        /// </summary>
        public string InstComment;


        /// <summary>
        /// Not public, so XmlSerializer skips it; after loading, GetPLC returns null until SetPLC
        /// has been called.
        /// </summary>
        [NonSerialized]
        protected PLC thisPLC;
        /// <summary>
        /// 显示具体的编辑form
        /// </summary>
        public abstract DialogResult ShowEditForm();

        /// <summary>
        /// 设置配置指令对应的父PLC
        /// </summary>
        public virtual void SetPLC(PLC mPLC)
        { //显示源码的form不需要执行该操作
            this.thisPLC = mPLC;
        }

        /// <summary>
        /// 返回该配置指令对应的PLC
        /// </summary>
        public PLC GetPLC()
        {
            return this.thisPLC;
        }

        /// <summary>
        /// Returns the instruction type name and the comment joined by a tab.
        /// </summary>
        public string GetInstList()
        {
            return InstType + "\t" + InstComment;
        }

        /// <summary>
        /// 对配置指令进行编译，如果失败弹出错误提示
        /// </summary>
        public PeltaRo.XCPApp.Common.ErrCodeEnum CompileToInterCode(int index)
        {//调用编译函数,将字符串解析到变量，或返回错误码
            int len, rerr;
            // Sends both Inst and the full ToString text with the index; a nonzero return means
            // failure, and rerr then holds the code, narrowed to ushort before the cast to the
            // enum.
            int rtn = DllFunc.Cfg_FuncbEdit(this.Inst, this.ToString(), index, out len, out rerr);
            if (rtn!=0)
            {
                return (Common.ErrCodeEnum)(ushort)rerr;
            }
            return Common.ErrCodeEnum.OK;
        }

        public string[] GetUsedRegInstContent()
        {
            string[] mSeparator = { "\r\n", "\n" };
            // Both CRLF and LF separate lines, and empty entries are dropped, so the trailing
            // "\r\n" from CommonConfigBlock.ToString yields no blank item.
            return this.GetUsedRegInst().Split(mSeparator, StringSplitOptions.RemoveEmptyEntries);
        }
        public virtual string GetUsedRegInst()
        {
            return ToString();
        }

        /// <summary>
        /// 将配置指令转换为梯形图
        /// </summary>
        public Lad GetLad()
        {
            Lad mLad = new Lad(1);
            InstList.InstListToLad(this.ToString(), mLad);
            return mLad;
        }

        /// <summary>
        /// 将配置指令添加至梯形图窗口
        /// </summary>
        public void AddToLad(PLC mPLC)
        {
            mPLC.thisLadFrm.EditOneInst(this.Inst);
        }

        public virtual PeltaRo.XCPApp.XCPLC.FuncB.TempFuncBlock GetTempFuncBlock()
        {
            return null;
        }

        /// <summary>
        /// Orders blocks by Inst with string.CompareTo, usable as a Comparison for List.Sort; a
        /// null Inst on c1 throws.
        /// </summary>
        public static int Compare(ConfigBlock c1, ConfigBlock c2)
        { 

            return c1.Inst.CompareTo(c2.Inst);
        }

    }

    
    /// <summary>
    /// 通用配置指令
    /// </summary>
    [Serializable]
    public class CommonConfigBlock : ConfigBlock
    {
        public List<ConfigTemplate> List=new List<ConfigTemplate>();

        /// <summary>
        /// Appends each template's text followed by CRLF, so two templates give "a\r\nb\r\n" and an
        /// empty list gives "".
        /// </summary>
        public override string ToString()
        {
            string str = "";
            for (int i = 0; i < List.Count; i++)
			{
                str +=List[i].ToString() + "\r\n";
			}
            return str;
        }

        public override DialogResult ShowEditForm()
        {
            throw new Exception("The method or operation is not implemented.");
        }

    }
}
