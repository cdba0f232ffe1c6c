/*
 * Writes a new value to one monitored operand of the PLC. GetInstance reuses one dialog, and each
 * time it becomes visible the title, caption and current value are refreshed from MoniComm through
 * the active PLC. OK checks the text against the operand's width and type, then sends it with
 * SetWordOfReg_Coil. The dialog closes only if the write reports OK.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// Writes a new value to one monitored operand of the ladder (right-click menu while
    /// monitoring). The caller sets Operand, MoniComm and Caption before ShowDialog.
    /// </summary>
    public class EditOperandValForm : Form
    {
        private static MultiLanguage.LangEditOperandValFormStruct Lang = MultiLanguage.LangEditOperandValForm;
        private static EditOperandValForm _EditOperandValForm;

        /// <summary>
        /// Operand, MoniComm and Caption are public and are set by the caller for each use, because
        /// the instance is reused.
        /// </summary>
        public OperandCodeType Operand;
        public MonitorCommStruct MoniComm;
        public string Caption;

        private Label lblOperand;
        private TextBox txtVal;
        private Button btnOK;
        private Button btnCancel;

        public static EditOperandValForm GetInstance()
        {
            if (_EditOperandValForm == null || _EditOperandValForm.IsDisposed)
            {
                _EditOperandValForm = new EditOperandValForm();
            }
            return _EditOperandValForm;
        }

        private EditOperandValForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A value shown as one word (one register, or 16 bits) is 16 bits wide; anything else is
        /// 32 bits.
        /// </summary>
        private bool IsSWord
        {
            // The width decides both the allowed range in btnOK_Click and which title is shown.
            get { return MoniComm.Count == 1 || MoniComm.Count == 16; }
        }

        /// <summary>
        /// The instance is reused, so the texts are filled each time it is shown.
        /// </summary>
        private void EditOperandValForm_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
            {
                return;
            }
            if (MoniComm.Bit_Word)
                this.Text = IsSWord ? Lang.EditSWordRegOfBit : Lang.EditDWordRegOfBit;
            else
                this.Text = IsSWord ? Lang.EditSWordReg : Lang.EditDWordReg;
            lblOperand.Text = Caption;
            // This needs an active PLC. The current value is shown in decimal and selected, so
            // typing replaces it.
            txtVal.Text = XCPProject.ActivePLC.XCRegMoni.GetValStrFromPLCMem(MoniComm, ShowStyleEnum.Decimal);
            txtVal.SelectAll();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A 16-bit value allows -32768 to 32767. Otherwise the full int range is allowed.
            long min = IsSWord ? short.MinValue : int.MinValue;
            long max = IsSWord ? short.MaxValue : int.MaxValue;
            int val;
            float f;
            long l;
            // A float is accepted only for a 32-bit operand. A float operand shown as one word
            // always ends up in the error branch.
            if (MoniComm.IsFloat && !IsSWord && float.TryParse(txtVal.Text.Trim(), out f))
            {
                // A float goes to the PLC as its raw 32-bit pattern, as FreeMonitorForm writes it.
                val = BitConverter.ToInt32(BitConverter.GetBytes(f), 0);
            }
            else if (!MoniComm.IsFloat && long.TryParse(txtVal.Text.Trim(), out l) && l >= min && l <= max)
            {
                val = (int)l;
            }
            else
            {
                // A float operand gets an input error message. An integer operand gets the allowed
                // range instead.
                Utility.ShowErrMsg(MoniComm.IsFloat ? MultiLanguage.LangUtility.InputErr + txtVal.Text : Lang.CheckInputRange + min + Lang.To + max);
                return;
            }
            // If the write fails, the error is shown and the dialog stays open. The Enter key also
            // runs this method, because btnOK is the AcceptButton.
            ErrCodeEnum err = XCPProject.ActivePLC.XCRegMoni.SetWordOfReg_Coil(MoniComm, val);
            if (err != ErrCodeEnum.OK)
            {
                Utility.ShowErrMsg(err);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblOperand = new Label();
            this.txtVal = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblOperand.AutoSize = true;
            this.lblOperand.Location = new System.Drawing.Point(12, 15);
            this.txtVal.Location = new System.Drawing.Point(12, 38);
            this.txtVal.Size = new System.Drawing.Size(240, 21);
            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(96, 72);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(177, 72);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { this.lblOperand, this.txtVal, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(264, 107);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "EditOperandValForm";
            this.VisibleChanged += new EventHandler(this.EditOperandValForm_VisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
