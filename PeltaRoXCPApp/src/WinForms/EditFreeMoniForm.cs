/*
 * Dialog for adding or editing one free-monitor entry, working through the static FreeMoni and
 * Count. GetInstance resets Count, clears FreeMoni when adding, and loads the fields. On OK, the
 * operand is parsed by DllFunc.GetOperandMoniComm, the count and word length are checked, and
 * MoniComm is sized by SetWordLen. FreeMoni and Count are set only after all checks pass, so after
 * Cancel Count stays 0. InitFreeMoniStruct builds the same kind of entry from older project
 * settings without showing the dialog.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// Adds or edits one free-monitor entry. The result is left in the static FreeMoni, and Count
    /// holds how many consecutive entries FreeMonitorForm generates from it.
    /// </summary>
    public class EditFreeMoniForm : Form
    {
        private static MultiLanguage.LangFreeMonitorFormStruct Lang = MultiLanguage.LangFreeMonitorForm;
        private static EditFreeMoniForm _EditFreeMoniForm;
        public static FreeMoniStruct FreeMoni;
        public static int Count;

        /// <summary>
        /// Word length choices in cmbWordLen order.
        /// </summary>
        private enum WordLenEnum { Bit, SWord, DWord, Float }
        /// <summary>
        /// Indexed in cmbFormat order; ASCII maps to Char. Float is not listed, so a float entry's
        /// format opens at index 0.
        /// </summary>
        private static readonly ShowStyleEnum[] Styles = { ShowStyleEnum.Decimal, ShowStyleEnum.Bin, ShowStyleEnum.Hex, ShowStyleEnum.NoSign, ShowStyleEnum.Char };

        private TextBox txtReg;
        private ComboBox cmbWordLen;
        private ComboBox cmbFormat;
        private NumericUpDown numCount;
        private TextBox txtComment;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// IsAdd true opens empty fields; false shows the entry the caller put in FreeMoni.
        /// </summary>
        public static EditFreeMoniForm GetInstance(bool IsAdd)
        {
            if (_EditFreeMoniForm == null || _EditFreeMoniForm.IsDisposed)
            {
                _EditFreeMoniForm = new EditFreeMoniForm();
            }
            // Reset so a cancelled dialog leaves Count at 0.
            Count = 0;
            if (IsAdd)
            {
                // When editing, the FreeMoni the caller set is kept and shown.
                FreeMoni = new FreeMoniStruct() { Val = "", Comment = "" };
            }
            _EditFreeMoniForm.ShowFreeMoni();
            return _EditFreeMoniForm;
        }

        /// <summary>
        /// 旧版本工程的自由监控项：ViewMode 为显示格式(ShowStyleEnum 的值)，MoniMode 为字数(2 为双字)。
        /// Returns false when the operand cannot be monitored.
        /// </summary>
        public static bool InitFreeMoniStruct(string RegName, byte ViewMode, byte MoniMode, out FreeMoniStruct mFreeMoni)
        {
            mFreeMoni = new FreeMoniStruct() { Val = RegName, Comment = "" };
            // An operand that cannot be monitored returns false, with only Val and Comment set.
            if (!DllFunc.GetOperandMoniComm(RegName, out mFreeMoni.MoniComm))
            {
                return false;
            }
            // An undefined ViewMode falls back to Decimal.
            mFreeMoni.ShowStyle = Enum.IsDefined(typeof(ShowStyleEnum), (int)ViewMode) ? (ShowStyleEnum)ViewMode : ShowStyleEnum.Decimal;
            // Entries shown as single bits keep the size parsed from the operand. Otherwise a
            // Float style selects Float whatever MoniMode is, MoniMode 2 selects DWord, and any
            // other value selects SWord.
            if (!mFreeMoni.MoniComm.ShowBit_Word)
            {
                SetWordLen(ref mFreeMoni.MoniComm, mFreeMoni.ShowStyle == ShowStyleEnum.Float ? WordLenEnum.Float : (MoniMode == 2 ? WordLenEnum.DWord : WordLenEnum.SWord));
            }
            return true;
        }

        /// <summary>
        /// Bit registers shown as words take 16 or 32 bits; word registers take 1 or 2 words.
        /// </summary>
        private static void SetWordLen(ref MonitorCommStruct MoniComm, WordLenEnum Len)
        {
            MoniComm.ShowBit_Word = false;
            MoniComm.IsFloat = Len == WordLenEnum.Float;
            // Example: a bit register with DWord takes 2 × 16 = 32 bits; a word register with
            // SWord takes 1 word.
            MoniComm.Count = (Len == WordLenEnum.SWord ? 1 : 2) * (MoniComm.Bit_Word ? 16 : 1);
            // EndAddr is inclusive: FirstAddr 100 with Count 32 gives 131.
            MoniComm.EndAddr = MoniComm.FirstAddr + MoniComm.Count - 1;
        }

        private EditFreeMoniForm()
        {
            InitializeComponent();
        }

        private void ShowFreeMoni()
        {
            txtReg.Text = FreeMoni.Val;
            txtComment.Text = FreeMoni.Comment;
            numCount.Value = 1;
            ActiveControl = txtReg;
            // A blank entry opens as one word in decimal.
            if (FreeMoni.Val == null || FreeMoni.Val == "")
            {
                cmbWordLen.SelectedIndex = (int)WordLenEnum.SWord;
                cmbFormat.SelectedIndex = 0;
                return;
            }
            // Count 1 or 16 means one word: either a word register or 16 bits of a bit register.
            if (FreeMoni.MoniComm.ShowBit_Word)
                cmbWordLen.SelectedIndex = (int)WordLenEnum.Bit;
            else if (FreeMoni.MoniComm.IsFloat)
                cmbWordLen.SelectedIndex = (int)WordLenEnum.Float;
            else if (FreeMoni.MoniComm.Count == 1 || FreeMoni.MoniComm.Count == 16)
                cmbWordLen.SelectedIndex = (int)WordLenEnum.SWord;
            else
                cmbWordLen.SelectedIndex = (int)WordLenEnum.DWord;
            // IndexOf gives -1 for a style not in Styles, and Math.Max turns it into 0.
            cmbFormat.SelectedIndex = Math.Max(0, Array.IndexOf(Styles, FreeMoni.ShowStyle));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            FreeMoniStruct newMoni = new FreeMoniStruct();
            // The operand is trimmed and upper-cased before parsing.
            newMoni.Val = txtReg.Text.Trim().ToUpper();
            // An empty entry is rejected before it is parsed.
            if (newMoni.Val == "" || !DllFunc.GetOperandMoniComm(newMoni.Val, out newMoni.MoniComm))
            {
                Utility.ShowErrMsg(MultiLanguage.LangEditFreeMoniForm.InputErr + newMoni.Val);
                return;
            }
            int num = (int)numCount.Value;
            WordLenEnum Len = (WordLenEnum)cmbWordLen.SelectedIndex;
            if (newMoni.MoniComm.ShowBit_Word && !newMoni.MoniComm.Bit_Word)
            {
                // A bit of a word ("D10.3") stays a bit; the generated bits must stay in the word.
                if (newMoni.MoniComm.BitOffSet + num > 16 * newMoni.MoniComm.Count)
                {
                    Utility.ShowErrMsg(MultiLanguage.LangEditFreeMoniForm.MonitorNumNeedNum);
                    return;
                }
            }
            else if (Len == WordLenEnum.Bit)
            {
                // The Bit length is only valid for bit registers.
                if (!newMoni.MoniComm.Bit_Word)
                {
                    Utility.ShowErrMsg(MultiLanguage.LangEditFreeMoniForm.InputErr + newMoni.Val);
                    return;
                }
            }
            else
            {
                SetWordLen(ref newMoni.MoniComm, Len);
            }
            // Math.Max guards against no format being selected (-1).
            newMoni.ShowStyle = Styles[Math.Max(0, cmbFormat.SelectedIndex)];
            newMoni.Comment = txtComment.Text;
            // Assigned only after every check passes, so an error leaves the earlier entry
            // unchanged.
            FreeMoni = newMoni;
            Count = num;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.txtReg = new TextBox();
            this.cmbWordLen = new ComboBox();
            this.cmbFormat = new ComboBox();
            this.numCount = new NumericUpDown();
            this.txtComment = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            string[] captions = { Lang.Reg, Lang.WordLen, Lang.NumFormat, MultiLanguage.LangEditFreeMoniForm.Num, Lang.Comment };
            Control[] inputs = { txtReg, cmbWordLen, cmbFormat, numCount, txtComment };
            for (int i = 0; i < inputs.Length; i++)
            {
                this.Controls.Add(new Label() { Text = captions[i], Location = new System.Drawing.Point(12, 15 + i * 30), AutoSize = true });
                inputs[i].Location = new System.Drawing.Point(110, 12 + i * 30);
                inputs[i].Size = new System.Drawing.Size(200, 21);
                this.Controls.Add(inputs[i]);
            }
            this.cmbWordLen.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbWordLen.Items.AddRange(new object[] { Lang.Bit, Lang.SWord, Lang.DWord, Lang.Float });
            this.cmbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFormat.Items.AddRange(new object[] { Lang.Dec, Lang.Bin, Lang.Hex, Lang.NoSign, "ASCII" });
            this.numCount.Minimum = 1;
            this.numCount.Maximum = 1000;
            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(154, 165);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(235, 165);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(325, 200);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "EditFreeMoniForm";
            this.Text = Lang.FreeMonitor;
            this.ResumeLayout(false);
        }
    }
}
