using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;

namespace PeltaRo.XCPApp.XCPLC.SequenceBlock
{
    /// <summary>
    /// 顺控块步的编辑窗口，每种步一个。This form edits the skip condition, the comment and the one
    /// instruction of a common, pulse, Modbus or wait step; FreqConvItemForm and FreeCommItemForm
    /// put their own settings in place of the instruction. OK writes into the step only when the
    /// values pass UserBlockItem.Check.
    /// </summary>
    public class BaseUserSBlockItemForm : BaseDialogForm
    {
        /// <summary>
        /// There is one cached form per step type, reused until it is disposed. The subclass is
        /// chosen from the type on creation.
        /// </summary>
        private static Dictionary<SequenceBlock.UserBlockItemTypeEnum, BaseUserSBlockItemForm> Forms =
            new Dictionary<SequenceBlock.UserBlockItemTypeEnum, BaseUserSBlockItemForm>();

        protected PLC thisPLC;
        protected SequenceBlock.UserBlockItem thisItem;

        private Label lblSkip;
        private Label lblComment;
        protected Label lblInst;
        private TextBox txtSkip;
        private TextBox txtComment;
        protected TextBox txtInst;

        public static BaseUserSBlockItemForm GetInstance(PLC mPLC, SequenceBlock.UserBlockItemTypeEnum mType, SequenceBlock.UserBlockItem mItem)
        {
            BaseUserSBlockItemForm frm;
            if (!Forms.TryGetValue(mType, out frm) || frm.IsDisposed)
            {
                if (mType == SequenceBlock.UserBlockItemTypeEnum.FreqConv)
                    frm = new FreqConvItemForm();
                else if (mType == SequenceBlock.UserBlockItemTypeEnum.FreeComm)
                    frm = new FreeCommItemForm();
                else
                    frm = new BaseUserSBlockItemForm();
                // The title is set only when the form is created, since each form serves a single
                // step type.
                frm.Text = MultiLanguage.LangSBlock.SBlock + " - " + mType;
                Forms[mType] = frm;
            }
            // The PLC and item are assigned before SetValue, because the overrides read both.
            frm.thisPLC = mPLC;
            frm.thisItem = mItem;
            frm.SetValue();
            return frm;
        }

        protected BaseUserSBlockItemForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblSkip = new Label();
            this.lblComment = new Label();
            this.lblInst = new Label();
            this.txtSkip = new TextBox();
            this.txtComment = new TextBox();
            this.txtInst = new TextBox();
            this.SuspendLayout();
            this.lblSkip.Location = new System.Drawing.Point(12, 15);
            this.lblSkip.Size = new System.Drawing.Size(90, 20);
            this.lblSkip.Text = "Skip";
            this.txtSkip.Location = new System.Drawing.Point(105, 12);
            this.txtSkip.Size = new System.Drawing.Size(120, 21);
            this.txtSkip.CharacterCasing = CharacterCasing.Upper;
            this.lblComment.Location = new System.Drawing.Point(12, 42);
            this.lblComment.Size = new System.Drawing.Size(90, 20);
            this.lblComment.Text = "Comment";
            this.txtComment.Location = new System.Drawing.Point(105, 39);
            this.txtComment.Size = new System.Drawing.Size(300, 21);
            this.lblInst.Location = new System.Drawing.Point(12, 69);
            this.lblInst.Size = new System.Drawing.Size(90, 20);
            this.lblInst.Text = "Instruction";
            this.txtInst.Location = new System.Drawing.Point(105, 66);
            this.txtInst.Size = new System.Drawing.Size(300, 21);
            this.txtInst.CharacterCasing = CharacterCasing.Upper;
            this.ClientSize = new System.Drawing.Size(420, 140);
            this.Controls.Add(this.lblSkip);
            this.Controls.Add(this.txtSkip);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.lblInst);
            this.Controls.Add(this.txtInst);
            this.Name = "BaseUserSBlockItemForm";
            this.FormClosing += new FormClosingEventHandler(this.BaseUserSBlockItemForm_FormClosing);
            this.ResumeLayout(false);
        }

        protected virtual void SetValue()
        {
            txtSkip.Text = thisItem.Skip;
            txtComment.Text = thisItem.Comment;
            txtInst.Text = thisItem.Inst;
        }

        /// <summary>
        /// Writes the values shown into Item.
        /// </summary>
        protected virtual void GetValue(SequenceBlock.UserBlockItem Item)
        {
            // Skip and instruction are trimmed; the comment is kept as typed.
            Item.Skip = txtSkip.Text.Trim();
            Item.Comment = txtComment.Text;
            Item.Inst = txtInst.Text.Trim();
        }

        private void BaseUserSBlockItemForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close other than OK leaves the step unchanged.
            if (this.DialogResult != DialogResult.OK)
                return;

            // The values are checked on a copy, so a refused step keeps what it had.
            SequenceBlock.UserBlockItem tmpItem = thisItem.Copy();
            GetValue(tmpItem);
            string ErrInfo;
            if (!tmpItem.Check(out ErrInfo))
            {
                Utility.ShowErrMsg(ErrInfo);
                e.Cancel = true;
                return;
            }
            // The same GetValue that filled the checked copy now writes the real step, so
            // overrides must write the same fields both times.
            GetValue(thisItem);
        }
    }
}
