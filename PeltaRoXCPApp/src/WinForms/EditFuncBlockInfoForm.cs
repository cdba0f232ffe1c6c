/*
 * Lets the user edit a C function block's name, version, author and comment, either for a new
 * block, for an existing one, or while exporting one to a .FCB file. GetInstance reuses one
 * dialog, sets the mode and target block, clears RtnFuncBlock and fills the controls through
 * SetValue. When the dialog is closed with OK, FormClosing checks the name and, in Export mode,
 * writes the file first. If any check or the export fails, closing is cancelled and the dialog
 * stays open. Otherwise the fields are copied into the block, the block is put in RtnFuncBlock and
 * the project is marked as needing a save.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.XCPLC.FuncB;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 编辑C函数块的信息：新建(Add)、修改(Edit)、导出为.FCB文件(Export)。
    /// Add works on a new block and hands it back in RtnFuncBlock; Edit and Export change the given
    /// block. The info is written only when OK passes the name checks.
    /// </summary>
    public class EditFuncBlockInfoForm : BaseDialogForm
    {
        public enum EditMode
        {
            Add,
            Edit,
            Export
        }

        /// <summary>
        /// Stays null from GetInstance until a closing with OK gets through every check, so callers
        /// can test it for null to see whether the dialog succeeded.
        /// </summary>
        public static FuncBlock RtnFuncBlock;

        private static EditFuncBlockInfoForm _EditFuncBlockInfoForm;
        private static MultiLanguage.LangEditFuncBlockInfoFormStruct Lang = MultiLanguage.LangEditFuncBlockInfoForm;
        private EditMode Mode;
        private FuncBlock thisFuncBlock;

        private Label lblName;
        private Label lblVersion;
        private Label lblAuthor;
        private Label lblComment;
        private TextBox txtName;
        private TextBox txtVersion;
        private TextBox txtAuthor;
        private TextBox txtComment;
        private CheckBox chkSerect;
        private CheckBox chkEncrypt;
        private SaveFileDialog saveDlg;

        public static EditFuncBlockInfoForm GetInstance(EditMode mMode, PLC mPLC, FuncBlock mFuncBlock)
        {
            // One instance is reused across calls and only rebuilt after it has been disposed, so
            // every per-use field is set again below.
            if (_EditFuncBlockInfoForm == null || _EditFuncBlockInfoForm.IsDisposed)
            {
                _EditFuncBlockInfoForm = new EditFuncBlockInfoForm();
            }
            _EditFuncBlockInfoForm.Mode = mMode;
            // A new block already has its own unique ID and default name.
            _EditFuncBlockInfoForm.thisFuncBlock = (mMode == EditMode.Add) ? new FuncBlock() : mFuncBlock;
            // Cleared on each call so a result from an earlier use can't be mistaken for this one.
            RtnFuncBlock = null;
            // This must run after Mode and thisFuncBlock are set, because it reads both of them to
            // choose the title and fill the fields.
            _EditFuncBlockInfoForm.SetValue();
            return _EditFuncBlockInfoForm;
        }

        private EditFuncBlockInfoForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblVersion = new Label();
            this.lblAuthor = new Label();
            this.lblComment = new Label();
            this.txtName = new TextBox();
            this.txtVersion = new TextBox();
            this.txtAuthor = new TextBox();
            this.txtComment = new TextBox();
            this.chkSerect = new CheckBox();
            this.chkEncrypt = new CheckBox();
            this.saveDlg = new SaveFileDialog();
            this.SuspendLayout();
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Size = new System.Drawing.Size(80, 20);
            this.lblName.Text = "Name";
            this.txtName.Location = new System.Drawing.Point(95, 12);
            this.txtName.Size = new System.Drawing.Size(270, 21);
            this.txtName.CharacterCasing = CharacterCasing.Upper;
            this.lblVersion.Location = new System.Drawing.Point(12, 42);
            this.lblVersion.Size = new System.Drawing.Size(80, 20);
            this.lblVersion.Text = "Version";
            this.txtVersion.Location = new System.Drawing.Point(95, 39);
            this.txtVersion.Size = new System.Drawing.Size(270, 21);
            this.lblAuthor.Location = new System.Drawing.Point(12, 69);
            this.lblAuthor.Size = new System.Drawing.Size(80, 20);
            this.lblAuthor.Text = "Author";
            this.txtAuthor.Location = new System.Drawing.Point(95, 66);
            this.txtAuthor.Size = new System.Drawing.Size(270, 21);
            this.lblComment.Location = new System.Drawing.Point(12, 96);
            this.lblComment.Size = new System.Drawing.Size(80, 20);
            this.lblComment.Text = "Comment";
            this.txtComment.Location = new System.Drawing.Point(95, 93);
            this.txtComment.Size = new System.Drawing.Size(270, 90);
            this.txtComment.Multiline = true;
            this.txtComment.ScrollBars = ScrollBars.Vertical;
            this.chkSerect.Location = new System.Drawing.Point(95, 190);
            this.chkSerect.Size = new System.Drawing.Size(130, 20);
            this.chkSerect.Text = "Secret";
            this.chkEncrypt.Location = new System.Drawing.Point(235, 190);
            this.chkEncrypt.Size = new System.Drawing.Size(130, 20);
            this.chkEncrypt.Text = "Encrypt";
            this.saveDlg.Filter = "*.FCB|*.FCB";
            this.saveDlg.OverwritePrompt = false;
            this.ClientSize = new System.Drawing.Size(380, 255);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.txtVersion);
            this.Controls.Add(this.lblAuthor);
            this.Controls.Add(this.txtAuthor);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.chkSerect);
            this.Controls.Add(this.chkEncrypt);
            this.Name = "EditFuncBlockInfoForm";
            this.FormClosing += new FormClosingEventHandler(this.EditFuncBlockInfoForm_FormClosing);
            this.ResumeLayout(false);
        }

        private void SetValue()
        {
            if (Mode == EditMode.Add)
                this.Text = MultiLanguage.LangPrjTreeForm.AddNewFuncB;
            else if (Mode == EditMode.Export)
                this.Text = MultiLanguage.LangPrjTreeForm.ExportFuncB;
            else
                this.Text = MultiLanguage.LangFuncBlockForm.FuncBlock + thisFuncBlock.Info.FuncBlockName;

            txtName.Text = thisFuncBlock.Info.FuncBlockName;
            txtVersion.Text = thisFuncBlock.Info.Version;
            txtAuthor.Text = thisFuncBlock.Info.Author;
            txtComment.Text = thisFuncBlock.Info.Comment;
            // The Secret and Encrypt options only matter for writing a file, so they are hidden in
            // Add and Edit.
            chkSerect.Visible = chkEncrypt.Visible = (Mode == EditMode.Export);
            // A secret block has no source left, so it can only be exported as it is.
            chkSerect.Checked = thisFuncBlock.Info.IsSerect;
            chkSerect.Enabled = chkEncrypt.Enabled = !thisFuncBlock.Info.IsSerect;
            chkEncrypt.Checked = thisFuncBlock.Info.IsEncrypt;
        }

        /// <summary>
        /// The name must not be blank, must be a C identifier that is no instruction name, and no
        /// other block of the project may have it.
        /// </summary>
        private bool Check(string Name)
        {
            // The caller has already trimmed the text, so a name of only spaces also arrives here
            // as "".
            if (Name == "")
            {
                Utility.ShowErrMsg(Lang.FuncNameCantBlank);
                return false;
            }
            if (!FuncBlockDesStruct.CheckFuncBlockName(Name))
            {
                Utility.ShowErrMsg(Lang.HintFuncBName);
                return false;
            }
            foreach (FuncBlock f in XCPProject.FuncBlocks.FuncBlocks)
            {
                // The comparison is by reference so the block being edited doesn't clash with its
                // own name. In Add mode the new block isn't in the project yet, so any existing
                // name is rejected.
                if (f != thisFuncBlock && f.Info.FuncBlockName == Name)
                {
                    Utility.ShowErrMsg(Lang.HintWhenSameName);
                    return false;
                }
            }
            return true;
        }

        private void EditFuncBlockInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel and other non-OK closings skip every check and change nothing.
            if (this.DialogResult != DialogResult.OK)
                return;

            // For example, " myfb " becomes "MYFB". The box already upper-cases what is typed, and
            // ToUpper also covers text that reaches it another way.
            string Name = txtName.Text.Trim().ToUpper();
            // The || short-circuits, so Export runs only once the name is valid and only in Export
            // mode. A failed or declined export cancels the close.
            if (!Check(Name) || (Mode == EditMode.Export && !Export(Name)))
            {
                e.Cancel = true;
                return;
            }

            // This also runs after a successful export, so in Export mode the block's own info is
            // updated too.
            thisFuncBlock.Info.FuncBlockName = Name;
            thisFuncBlock.Info.Version = txtVersion.Text;
            thisFuncBlock.Info.Author = txtAuthor.Text;
            thisFuncBlock.Info.Comment = txtComment.Text;
            // The timestamp is refreshed on every successful OK, whatever the mode.
            thisFuncBlock.Info.CreateDate = DateTime.Now.ToString();
            RtnFuncBlock = thisFuncBlock;
            XCPProject.SetNeedSave_Backup(PrjChangeEnum.CFuncB, true);
        }

        /// <summary>
        /// Writes the block, with the info shown, to the .FCB file the user picks. A secret export
        /// keeps only the object code, so the block is compiled first; an encrypted one keeps the
        /// source encrypted. The block itself stays as it was.
        /// </summary>
        private bool Export(string Name)
        {
            // The save dialog proposes the checked name, so "MYFB" becomes "MYFB.FCB".
            saveDlg.FileName = Name + ".FCB";
            if (saveDlg.ShowDialog(this) != DialogResult.OK)
                return false;
            // OverwritePrompt is off on saveDlg, so this is where overwriting is asked about. A
            // "no" returns false and the form stays open.
            if (File.Exists(saveDlg.FileName) && Utility.ShowAskMsg(Lang.IsReplaceFile) != DialogResult.OK)
                return false;

            FuncBlock FB = new FuncBlock();
            FB.Info = thisFuncBlock.Info;
            FB.Info.FuncBlockName = Name;
            FB.Info.Version = txtVersion.Text;
            FB.Info.Author = txtAuthor.Text;
            FB.Info.Comment = txtComment.Text;
            FB.Info.IsEncrypt = chkEncrypt.Checked;
            FB.SourceCode = thisFuncBlock.SourceCode;
            FB.ObjCode = thisFuncBlock.ObjCode;
            // The block is compiled only when Secret is newly ticked. A block that is already
            // secret keeps the ObjCode copied above, since its checkbox is disabled.
            if (chkSerect.Checked && !thisFuncBlock.Info.IsSerect)
            {
                string ErrInfo;
                // The compiler messages are added to the message list whether or not the compile
                // succeeds.
                bool ok = CompileCode.CompileOneFuncB(thisFuncBlock, true, out ErrInfo);
                Utility.AddMsg(ErrInfo);
                if (!ok)
                    return false;
                // The compiled object code is read from the .r30 file named after the block in the
                // project's function block folder.
                FB.ObjCode = File.ReadAllBytes(Utility.Path_PrjFuncBlcoks + thisFuncBlock.Info.FuncBlockName + ".r30");
                FB.Info.IsSerect = true;
            }
            SeriableFuncBlock s = new SeriableFuncBlock();
            // A write error shows a message and returns false, which cancels the dialog's closing.
            if (s.WriteToFile(FB, saveDlg.FileName, false) != ErrCodeEnum.OK)
            {
                Utility.ShowErrMsg(Lang.Err);
                return false;
            }
            return true;
        }
    }
}
