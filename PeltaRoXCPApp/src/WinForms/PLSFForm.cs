/*
 * Edits the frequency and output operands of a PLSF or DPLSF ladder instruction through one reused
 * form that InstCfgBaseForm drives. GetInstance hands the base class the instruction text and its
 * ladder cell. SetInstruction then copies the node's operator and operands into the controls, and
 * GetInstStr turns the controls back into instruction text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// PLSF/DPLSF 参数设置（停靠在 PLSRConfigForm 中）。操作数 0 为频率、1 为输出；
    /// InstructionConfig 中 PLSF 没有扩展数据，所以只编辑操作数，也没有读写按钮。
    /// </summary>
    public class PLSFForm : InstCfgBaseForm
    {
        private static PLSFForm _PLSFForm;
        private System.ComponentModel.IContainer components = null;
        private RadioButton rdo16;
        private RadioButton rdo32;
        private Label lblFreq;
        private TextBox txtFreq;
        private Label lblY;
        private TextBox txtY;

        /// <summary>
        /// Returns the single shared form and creates it again only after it has been disposed.
        /// Text that does not start with PLSF or DPLSF, compared in upper case, is replaced by
        /// "???" before InitForm, and "PLSF D0 Y0" is passed as the default text.
        /// </summary>
        public static PLSFForm GetInstance(string InstStr, Lad mLad, int mRowIndex, int mColIndex)
        {
            if (_PLSFForm == null || _PLSFForm.IsDisposed)
            {
                _PLSFForm = new PLSFForm();
            }
            string str = InstStr.ToUpper();
            if (!str.StartsWith("PLSF") && !str.StartsWith("DPLSF"))
            {
                InstStr = "???";
            }
            _PLSFForm.InitForm(InstStr, "PLSF D0 Y0", mLad, mRowIndex, mColIndex, false);
            return _PLSFForm;
        }

        private PLSFForm()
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
            this.rdo16 = new RadioButton();
            this.rdo32 = new RadioButton();
            this.lblFreq = new Label();
            this.txtFreq = new TextBox();
            this.lblY = new Label();
            this.txtY = new TextBox();
            this.SuspendLayout();
            this.rdo16.Location = new Point(12, 12);
            this.rdo16.Size = new Size(80, 20);
            this.rdo16.Text = "16 Bit";
            this.rdo16.Checked = true;
            this.rdo32.Location = new Point(100, 12);
            this.rdo32.Size = new Size(80, 20);
            this.rdo32.Text = "32 Bit";
            this.lblFreq.Location = new Point(12, 45);
            this.lblFreq.Size = new Size(80, 20);
            this.lblFreq.Text = MultiLanguage.LangPLSRForm.Freq;
            this.txtFreq.Location = new Point(100, 42);
            this.txtFreq.Size = new Size(80, 21);
            this.lblY.Location = new Point(12, 75);
            this.lblY.Size = new Size(80, 20);
            this.lblY.Text = "Y";
            this.txtY.Location = new Point(100, 72);
            this.txtY.Size = new Size(80, 21);
            this.ClientSize = new Size(292, 140);
            this.Controls.AddRange(new Control[] { this.rdo16, this.rdo32, this.lblFreq, this.txtFreq, this.lblY, this.txtY });
            this.Name = "PLSFForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void ControlValToInstDataZone(ref InstDataZone Data)
        {
            // PLSF 没有扩展数据
        }

        protected override void InstDataZoneToControlVal(InstDataZone Data)
        {
            // PLSF 没有扩展数据
        }

        protected override void SetInstruction()
        {
            LadNode node = InstExData.GetLadNode();
            SetTxtErr_None();
            // Only an operator exactly equal to "PLSF" selects 16 bit; DPLSF or any other text
            // selects 32 bit.
            rdo16.Checked = node.Operator == "PLSF";
            rdo32.Checked = !rdo16.Checked;
            txtFreq.Text = node.GetStrOperand(0);
            txtY.Text = node.GetStrOperand(1);
        }

        protected override void SetTxtErr_None()
        {
            txtFreq.Text = "";
            txtY.Text = "";
        }

        protected override string GetInstStr()
        {
            // A leading D marks the 32-bit form, so 32 Bit with D10 and Y1 gives "DPLSF D10 Y1";
            // the operand text is joined as typed.
            return (rdo16.Checked ? "" : "D") + "PLSF " + txtFreq.Text + " " + txtY.Text;
        }
    }
}
