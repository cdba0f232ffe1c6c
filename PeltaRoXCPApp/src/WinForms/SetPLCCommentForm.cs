/*
 * A dockable window bound to one PLC for its whole life, used to edit two text fields of that
 * PLC's Info. A change in either box copies both boxes into Info and marks the project as needing
 * a save, except while Lock is set during filling from code. Activating or entering the window
 * makes its PLC the active one, and closing the window only hides it.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;
using WeifenLuo.WinFormsUI.Docking;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// PLC信息窗口：下载注释(Info.DComment，随程序下载到PLC)和工程记录(Info.Comment)。
    /// </summary>
    public class SetPLCCommentForm : DockContent
    {
        private static MultiLanguage.LangSetPLCCommentFormStruct Lang = MultiLanguage.LangSetPLCCommentForm;
        readonly PLC thisPLC;
        /// <summary>
        /// Set while the boxes are filled from Info, so that filling does not mark the project
        /// changed.
        /// </summary>
        private bool Lock;

        private Label lblDComment;
        private TextBox txtDComment;
        private TextBox txtComment;

        public SetPLCCommentForm(PLC mPLC)
        {
            InitializeComponent();
            thisPLC = mPLC;
        }

        public void ChangeFormText()
        {
            // TabText is set as well so that the dock tab shows the same caption.
            this.Text = thisPLC.Info.Name + Lang.Record;
            TabText = Text;
        }

        /// <summary>
        /// Shows Info.DComment again after an upload has replaced it.
        /// </summary>
        public void SetDComment()
        {
            Lock = true;
            txtDComment.Text = thisPLC.Info.DComment;
            Lock = false;
        }

        public TextBox GetPrintControl()
        {
            return txtComment;
        }

        private void SetPLCCommentForm_Load(object sender, EventArgs e)
        {
            ChangeFormText();
            SetDComment();
            Lock = true;
            txtComment.Text = thisPLC.Info.Comment;
            Lock = false;
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            if (Lock)
            {
                return;
            }
            // Both fields are copied on every change, so a change to one box also rewrites the
            // other field from its box.
            thisPLC.Info.DComment = txtDComment.Text;
            thisPLC.Info.Comment = txtComment.Text;
            XCPProject.SetNeedSave_Backup(PrjChangeEnum.PLCInfo, true);
        }

        private void SetPLCCommentForm_Activated(object sender, EventArgs e)
        {
            XCPProject.ActivePLC = thisPLC;
        }

        /// <summary>
        /// Controls are added fill-first so that the later, top-docked ones take the top edge: the
        /// label is uppermost, the download box sits below it, and the record box fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDComment = new Label();
            this.txtDComment = new TextBox();
            this.txtComment = new TextBox();
            this.SuspendLayout();
            this.lblDComment.Text = "Download comment:";
            this.lblDComment.Dock = DockStyle.Top;
            this.lblDComment.AutoSize = true;
            this.txtDComment.Dock = DockStyle.Top;
            this.txtDComment.TextChanged += new EventHandler(this.txt_TextChanged);
            this.txtComment.Dock = DockStyle.Fill;
            this.txtComment.Multiline = true;
            this.txtComment.AcceptsReturn = true;
            this.txtComment.AcceptsTab = true;
            this.txtComment.ScrollBars = ScrollBars.Both;
            this.txtComment.WordWrap = false;
            this.txtComment.TextChanged += new EventHandler(this.txt_TextChanged);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.txtDComment);
            this.Controls.Add(this.lblDComment);
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.HideOnClose = true;
            this.Name = "SetPLCCommentForm";
            this.Load += new EventHandler(this.SetPLCCommentForm_Load);
            this.Activated += new EventHandler(this.SetPLCCommentForm_Activated);
            this.Enter += new EventHandler(this.SetPLCCommentForm_Activated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
