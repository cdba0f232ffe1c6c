/*
 * Base for dialogs that edit one ladder instruction together with its extended data. InitForm
 * parses the instruction text, takes a copy of the stored data or builds a default, then lets the
 * derived class fill the operand boxes and controls. Before saving, reading or writing, GatherInst
 * parses the operand boxes again and pulls the control values back into InstExData. Saving writes
 * the instruction into the cell at RowIndex and ColIndex and the data into the ladder's
 * extended-data area. A top-level form saves when it closes with OK; an embedded form saves when
 * OK is clicked and then sets its parent's result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 带参数指令配置窗口的基类。InstExData 是所编辑指令扩展数据的副本：确定时指令写入梯形图单元格，
    /// 扩展数据写入梯形图的扩展数据区；读、写按钮与PLC交换扩展数据。
    /// 窗口停靠在 PLSRConfigForm 的面板中时（TopLevel 为 false），确定、取消作用于外层窗口。
    /// </summary>
    public abstract class InstCfgBaseForm : BaseDialogForm
    {
        private System.ComponentModel.IContainer components = null;
        protected Button btnRead;
        protected Button btnWrite;

        /// <summary>
        /// The working copy: the ladder sees it only through SaveToLad, so closing without OK
        /// leaves the ladder unchanged.
        /// </summary>
        public InstDataZone InstExData;
        protected Lad thisLad;
        protected int RowIndex;
        protected int ColIndex;

        protected InstCfgBaseForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnRead = new Button();
            this.btnWrite = new Button();
            this.SuspendLayout();
            // 
            // btnRead
            // 
            this.btnRead.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnRead.Location = new Point(10, 240);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new Size(75, 23);
            this.btnRead.TabIndex = 98;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new EventHandler(this.btnRead_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnWrite.Location = new Point(91, 240);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new Size(75, 23);
            this.btnWrite.TabIndex = 99;
            this.btnWrite.Text = "Write";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new EventHandler(this.btnWrite_Click);
            this.BtnOK.Click += new EventHandler(this.BtnOK_Click);
            this.BtnCancel.Click += new EventHandler(this.BtnCancel_Click);
            // 
            // InstCfgBaseForm
            // 
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnWrite);
            this.Name = "InstCfgBaseForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 初始化窗口：InstStr 不是合法指令时（如 "???"）改用示例指令 SampleInstStr。
        /// 扩展数据取自梯形图扩展数据区的副本，没有时按指令的默认配置新建。
        /// </summary>
        protected void InitForm(string InstStr, string SampleInstStr, Lad mLad, int mRowIndex, int mColIndex, bool mIsShowReadWrite)
        {
            thisLad = mLad;
            RowIndex = mRowIndex;
            ColIndex = mColIndex;
            btnRead.Visible = mIsShowReadWrite;
            btnWrite.Visible = mIsShowReadWrite;

            // The blank LadNode serves only as a parser. EditLadNode checks the text, and
            // GetStrInstList gives the instruction string that keys the extended-data area.
            LadNode node = new LadNode("");
            if (node.EditLadNode(InstStr) != ErrCodeEnum.OK)
            {
                node.EditLadNode(SampleInstStr);
            }
            string str = node.GetStrInstList();
            // Lookup uses the parsed string rather than the raw text, so the data is keyed by the
            // same form that GatherInst produces.
            InstDataZone saved = thisLad.DataExtend.GetInstDataZone(str);
            if (saved == null)
            {
                InstExData = new InstDataZone(str);
            }
            else
            {
                // Clone 不复制 Tag（PTOA 的初始脉冲数保存在其中）
                InstExData = saved.Clone();
                InstExData.Tag = saved.Tag;
            }
            SetInstruction();
            // SetInstruction runs first so the operand boxes match InstExData before the data
            // values are put into the other controls.
            InstDataZoneToControlVal(InstExData);
        }

        #region 派生类实现
        /// <summary>
        /// 将控件值--->扩展数据
        /// </summary>
        protected abstract void ControlValToInstDataZone(ref InstDataZone Data);

        /// <summary>
        /// 将扩展数据--->控件值
        /// </summary>
        protected abstract void InstDataZoneToControlVal(InstDataZone Data);

        /// <summary>
        /// 按 InstExData 的指令设置操作数输入框
        /// </summary>
        protected abstract void SetInstruction();

        /// <summary>
        /// 清空操作数输入框
        /// </summary>
        protected abstract void SetTxtErr_None();

        /// <summary>
        /// 由操作数输入框组成指令字符串
        /// </summary>
        protected abstract string GetInstStr();

        /// <summary>
        /// 从PLC读扩展数据前调整数据大小；大小固定的指令不需调整
        /// </summary>
        protected virtual ErrCodeEnum ChangeDataSize(InstDataZone Data)
        {
            return ErrCodeEnum.OK;
        }
        #endregion

        /// <summary>
        /// 按输入框的指令更新 InstExData，并收集控件值。指令改变而配置结构相同时保留原数据。
        /// </summary>
        private bool GatherInst()
        {
            LadNode node = new LadNode("");
            ErrCodeEnum err = node.EditLadNode(GetInstStr());
            if (err != ErrCodeEnum.OK)
            {
                Utility.ShowErrMsg(err);
                return false;
            }
            string str = node.GetStrInstList();
            // The zone is rebuilt only when the parsed instruction changed. If IsSameConfigData
            // reports the same layout for the new and old data, the old operand data is kept.
            // Otherwise the new instruction starts from its defaults. Tag is carried over in both
            // cases.
            if (str != InstExData.InstStr)
            {
                InstDataZone newData = new InstDataZone(str);
                if (InstructionConfig.IsSameConfigData(newData, InstExData))
                {
                    newData.OpdExtendDataArr = InstExData.OpdExtendDataArr;
                }
                newData.Tag = InstExData.Tag;
                InstExData = newData;
            }
            // Passed by ref, so the derived class may replace the zone object as well as change
            // its fields.
            ControlValToInstDataZone(ref InstExData);
            return true;
        }

        /// <summary>
        /// 指令写入单元格，扩展数据写入扩展数据区
        /// </summary>
        private bool SaveToLad()
        {
            // When the operand text does not parse, the error has already been shown and nothing
            // is written to the ladder.
            if (!GatherInst())
            {
                return false;
            }
            thisLad.thisPLC.thisLadFrm.EditOneInst(InstExData.InstStr, RowIndex, ColIndex);
            thisLad.DataExtend.SetInstDataZone(InstExData);
            XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
            return true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 派生类的 FormClosing 先检查，未取消时才保存
            base.OnFormClosing(e);
            // The base handler runs first, so a derived FormClosing can cancel before anything is
            // saved. Only a top-level form saves here; an embedded one saves in BtnOK_Click. A
            // failed save cancels the close so the user's input stays on screen.
            if (TopLevel && !e.Cancel && DialogResult == DialogResult.OK && !SaveToLad())
            {
                e.Cancel = true;
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // The parent's result is set only after a successful save, so an invalid instruction
            // keeps the outer window open.
            if (!TopLevel && SaveToLad())
            {
                ParentForm.DialogResult = DialogResult.OK;
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            if (!TopLevel)
            {
                ParentForm.DialogResult = DialogResult.Cancel;
            }
        }

        private bool IsOnline(string Msg)
        {
            // Any status other than OK is treated as offline.
            if (thisLad.thisPLC.Comms.GetPLCStatus() != ErrCodeEnum.OK)
            {
                Utility.ShowErrMsg(Msg);
                return false;
            }
            return true;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            // GatherInst runs before the read so the data zone matches the current operand text;
            // ChangeDataSize then sizes it for the PLC read.
            if (!IsOnline(MultiLanguage.LangPLCConfigBaseForm.OfflineCantRead) || !GatherInst())
            {
                return;
            }
            ErrCodeEnum err = ChangeDataSize(InstExData);
            if (err == ErrCodeEnum.OK)
            {
                err = thisLad.DataExtend.ReadFromPLC(InstExData);
            }
            if (err == ErrCodeEnum.OK)
            {
                // The controls are refreshed only on success. On failure the error is shown and
                // the controls keep their values.
                InstDataZoneToControlVal(InstExData);
            }
            else
            {
                Utility.ShowErrMsg(err);
            }
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            if (IsOnline(MultiLanguage.LangPLCConfigBaseForm.OfflineCantWrite) && GatherInst())
            {
                // Unlike a read, a write does not refresh the controls afterwards.
                Utility.ShowErrMsg(thisLad.DataExtend.WriteToPLC(InstExData));
            }
        }
    }
}
