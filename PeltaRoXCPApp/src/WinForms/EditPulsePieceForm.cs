/*
 * Edits one pulse segment in place and is opened through a single reused dialog. Each GetInstance
 * call runs Init, which copies the segment into a backup and loads the three fields. While it
 * loads them, a flag stops the change handler from writing back. After that, every field change
 * rewrites the whole segment from all three controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 编辑一段脉冲（NewPulseForm）：输入值立即写入该段并刷新表格与曲线；
    /// 取消时恢复原值，确定时由 CheckInput 检查整张表；两者都刷新表格与曲线。
    /// </summary>
    public class EditPulsePieceForm : BaseDialogForm
    {
        public delegate void delegateRefresh();
        public delegate bool delegateCheckInput(out string errStr);

        /// <summary>
        /// One shared dialog; a new one is built only when none exists or the old one was disposed.
        /// </summary>
        private static EditPulsePieceForm _EditPulsePieceForm;
        private System.ComponentModel.IContainer components = null;
        private NumericUpDown[] nums;
        private Label[] lbls;

        private NewPulseForm.PulsePerce thisPiece;
        /// <summary>
        /// Created once and overwritten by Init on every opening, so it always holds the segment as
        /// it was when this opening began.
        /// </summary>
        private NewPulseForm.PulsePerce backupPiece = new NewPulseForm.PulsePerce();
        private delegateRefresh RefreshHandler;
        private delegateCheckInput CheckHandler;
        private bool IsIniting;

        /// <summary>
        /// Index 为要选中的字段：0 起始频率，1 结束频率，2 脉冲数。
        /// </summary>
        public static EditPulsePieceForm GetInstance(ref NewPulseForm.PulsePerce pp, int Index, delegateRefresh mRefresh, delegateCheckInput mCheckInput)
        {
            if (_EditPulsePieceForm == null || _EditPulsePieceForm.IsDisposed)
            {
                _EditPulsePieceForm = new EditPulsePieceForm();
            }
            // Init runs for a reused instance too, so the segment, backup and both delegates are
            // taken again on every call.
            _EditPulsePieceForm.Init(pp, Index, mRefresh, mCheckInput);
            return _EditPulsePieceForm;
        }

        private EditPulsePieceForm()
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
            string[] names = { "Start Freq", "End Freq", "Pulse Count" };
            nums = new NumericUpDown[3];
            lbls = new Label[3];
            this.SuspendLayout();
            for (int i = 0; i < 3; i++)
            {
                lbls[i] = new Label();
                lbls[i].Location = new Point(12, 17 + i * 30);
                lbls[i].Size = new Size(90, 20);
                lbls[i].Text = names[i];
                nums[i] = new NumericUpDown();
                nums[i].Location = new Point(110, 15 + i * 30);
                nums[i].Size = new Size(120, 21);
                nums[i].Minimum = (i == 2) ? int.MinValue : 0;
                nums[i].Maximum = (i == 2) ? int.MaxValue : uint.MaxValue;
                nums[i].ValueChanged += new EventHandler(this.num_ValueChanged);
                this.Controls.Add(lbls[i]);
                this.Controls.Add(nums[i]);
            }
            this.ClientSize = new Size(292, 140);
            this.Name = "EditPulsePieceForm";
            this.FormClosing += new FormClosingEventHandler(this.EditPulsePieceForm_FormClosing);
            this.ResumeLayout(false);
        }

        private void Init(NewPulseForm.PulsePerce pp, int Index, delegateRefresh mRefresh, delegateCheckInput mCheckInput)
        {
            thisPiece = pp;
            pp.CopyTo(backupPiece);
            RefreshHandler = mRefresh;
            CheckHandler = mCheckInput;
            // Without the flag, setting nums[0] would fire num_ValueChanged and write the old
            // nums[1] and nums[2] values from the previous opening into the new segment.
            IsIniting = true;
            nums[0].Value = pp.StartFreq;
            nums[1].Value = pp.EndFreq;
            nums[2].Value = pp.PulseCount;
            IsIniting = false;
            // An out-of-range Index such as -1 leaves the focus where it is.
            if (Index >= 0 && Index < nums.Length)
            {
                this.ActiveControl = nums[Index];
            }
        }

        private void num_ValueChanged(object sender, EventArgs e)
        {
            if (IsIniting)
            {
                return;
            }
            // All three fields are written on any single change, so the segment always matches the
            // controls.
            thisPiece.StartFreq = (uint)nums[0].Value;
            thisPiece.EndFreq = (uint)nums[1].Value;
            thisPiece.PulseCount = (int)nums[2].Value;
            RefreshHandler();
        }

        private void EditPulsePieceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                string errStr;
                // Cancelling the close keeps the dialog open so the user can correct the table
                // after reading the message.
                if (!CheckHandler(out errStr))
                {
                    Utility.ShowErrMsg(errStr);
                    e.Cancel = true;
                }
            }
            else
            {
                backupPiece.CopyTo(thisPiece);
            }
            // Runs even when the close was cancelled, so the curve always shows the segment's
            // current values.
            RefreshHandler();
        }
    }
}
