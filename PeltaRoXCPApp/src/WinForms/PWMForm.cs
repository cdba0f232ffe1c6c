/*
 * Edits the duty, frequency and output operands of a PWM or DPWM instruction as plain text, with a
 * 16/32-bit choice that adds or drops the D prefix. InstCfgBaseForm drives it. GetInstance passes
 * the instruction and its ladder cell to InitForm, SetInstruction fills the boxes from the ladder
 * node, and GetInstStr builds the text that goes back. The extended-data hooks do nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// PWM/DPWM 参数设置（停靠在 PLSRConfigForm 中）。操作数 0 为占空比、1 为频率、2 为输出；
    /// InstructionConfig 中 PWM 没有扩展数据，所以只编辑操作数，也没有读写按钮。
    /// </summary>
    public class PWMForm : InstCfgBaseForm
    {
        private static PWMForm _PWMForm;
        private System.ComponentModel.IContainer components = null;
        private RadioButton rdo16;
        private RadioButton rdo32;
        private Label lblDuty;
        private TextBox txtDuty;
        private Label lblFreq;
        private TextBox txtFreq;
        private Label lblY;
        private TextBox txtY;

        /// <summary>
        /// One shared form is reused until it has been disposed. Text not beginning with PWM or
        /// DPWM, compared in upper case, is replaced by "???", and "PWM D0 D2 Y0" is the default
        /// text.
        /// </summary>
        public static PWMForm GetInstance(string InstStr, Lad mLad, int mRowIndex, int mColIndex)
        {
            if (_PWMForm == null || _PWMForm.IsDisposed)
            {
                _PWMForm = new PWMForm();
            }
            string str = InstStr.ToUpper();
            if (!str.StartsWith("PWM") && !str.StartsWith("DPWM"))
            {
                InstStr = "???";
            }
            _PWMForm.InitForm(InstStr, "PWM D0 D2 Y0", mLad, mRowIndex, mColIndex, false);
            return _PWMForm;
        }

        private PWMForm()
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
            this.lblDuty = new Label();
            this.txtDuty = new TextBox();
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
            this.lblDuty.Location = new Point(12, 45);
            this.lblDuty.Size = new Size(80, 20);
            this.lblDuty.Text = "Duty";
            this.txtDuty.Location = new Point(100, 42);
            this.txtDuty.Size = new Size(80, 21);
            this.lblFreq.Location = new Point(12, 75);
            this.lblFreq.Size = new Size(80, 20);
            this.lblFreq.Text = MultiLanguage.LangPLSRForm.Freq;
            this.txtFreq.Location = new Point(100, 72);
            this.txtFreq.Size = new Size(80, 21);
            this.lblY.Location = new Point(12, 105);
            this.lblY.Size = new Size(80, 20);
            this.lblY.Text = "Y";
            this.txtY.Location = new Point(100, 102);
            this.txtY.Size = new Size(80, 21);
            this.ClientSize = new Size(292, 170);
            this.Controls.AddRange(new Control[] { this.rdo16, this.rdo32, this.lblDuty, this.txtDuty,
                this.lblFreq, this.txtFreq, this.lblY, this.txtY });
            this.Name = "PWMForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void ControlValToInstDataZone(ref InstDataZone Data)
        {
            // PWM 没有扩展数据
        }

        protected override void InstDataZoneToControlVal(InstDataZone Data)
        {
            // PWM 没有扩展数据
        }

        protected override void SetInstruction()
        {
            LadNode node = InstExData.GetLadNode();
            SetTxtErr_None();
            // Only the exact operator "PWM" selects 16 bit; everything else, DPWM included,
            // selects 32 bit.
            rdo16.Checked = node.Operator == "PWM";
            rdo32.Checked = !rdo16.Checked;
            txtDuty.Text = node.GetStrOperand(0);
            txtFreq.Text = node.GetStrOperand(1);
            txtY.Text = node.GetStrOperand(2);
        }

        protected override void SetTxtErr_None()
        {
            txtDuty.Text = "";
            txtFreq.Text = "";
            txtY.Text = "";
        }

        protected override string GetInstStr()
        {
            // Operands are joined in node order with duty first, so 16 Bit with D0, D2 and Y0
            // gives "PWM D0 D2 Y0".
            return (rdo16.Checked ? "" : "D") + "PWM " + txtDuty.Text + " " + txtFreq.Text + " " + txtY.Text;
        }
    }
}
