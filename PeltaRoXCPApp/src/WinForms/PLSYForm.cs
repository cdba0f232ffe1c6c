/*
 * Edits a PLSY or DPLSY instruction: the frequency, pulse-count and output operands as text, plus
 * initial values for the first two held in the instruction's extended data. The base class calls
 * SetInstruction to load the operands. InstDataZoneToControlVal and ControlValToInstDataZone move
 * the initial values between the numeric boxes and the register arrays, and GetInstStr rebuilds
 * the instruction text. The 16/32-bit choice sets both the D prefix and the range the numeric
 * boxes accept.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// PLSY/DPLSY 参数设置（停靠在 PLSRConfigForm 中）。操作数 0 为频率、1 为脉冲数，
    /// 扩展数据是两者的初始值（16位各1个寄存器，32位各2个）。
    /// </summary>
    public class PLSYForm : InstCfgBaseForm
    {
        private static PLSYForm _PLSYForm;
        private System.ComponentModel.IContainer components = null;
        private RadioButton rdo16;
        private RadioButton rdo32;
        private Label lblFreq;
        private TextBox txtFreq;
        private NumericUpDown numFreq;
        private Label lblPlsNum;
        private TextBox txtPlsNum;
        private NumericUpDown numPlsNum;
        private Label lblY;
        private TextBox txtY;

        /// <summary>
        /// Reuses the one shared form unless it has been disposed. Text not starting with PLSY or
        /// DPLSY becomes "???", and "PLSY D0 D2 Y0" is the default passed to InitForm, with the
        /// last argument true, unlike the PLSF and PWM forms.
        /// </summary>
        public static PLSYForm GetInstance(string InstStr, Lad mLad, int mRowIndex, int mColIndex)
        {
            if (_PLSYForm == null || _PLSYForm.IsDisposed)
            {
                _PLSYForm = new PLSYForm();
            }
            string str = InstStr.ToUpper();
            if (!str.StartsWith("PLSY") && !str.StartsWith("DPLSY"))
            {
                InstStr = "???";
            }
            _PLSYForm.InitForm(InstStr, "PLSY D0 D2 Y0", mLad, mRowIndex, mColIndex, true);
            return _PLSYForm;
        }

        private PLSYForm()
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
            this.numFreq = new NumericUpDown();
            this.lblPlsNum = new Label();
            this.txtPlsNum = new TextBox();
            this.numPlsNum = new NumericUpDown();
            this.lblY = new Label();
            this.txtY = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numFreq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPlsNum)).BeginInit();
            this.SuspendLayout();
            this.rdo16.Location = new Point(12, 12);
            this.rdo16.Size = new Size(80, 20);
            this.rdo16.Text = "16 Bit";
            this.rdo16.Checked = true;
            this.rdo16.CheckedChanged += new EventHandler(this.rdo16_CheckedChanged);
            this.rdo32.Location = new Point(100, 12);
            this.rdo32.Size = new Size(80, 20);
            this.rdo32.Text = "32 Bit";
            this.lblFreq.Location = new Point(12, 45);
            this.lblFreq.Size = new Size(80, 20);
            this.lblFreq.Text = MultiLanguage.LangPLSRForm.Freq;
            this.txtFreq.Location = new Point(100, 42);
            this.txtFreq.Size = new Size(80, 21);
            this.numFreq.Location = new Point(190, 42);
            this.numFreq.Size = new Size(91, 21);
            this.lblPlsNum.Location = new Point(12, 75);
            this.lblPlsNum.Size = new Size(80, 20);
            this.lblPlsNum.Text = MultiLanguage.LangPLSRForm.PlsNum;
            this.txtPlsNum.Location = new Point(100, 72);
            this.txtPlsNum.Size = new Size(80, 21);
            this.numPlsNum.Location = new Point(190, 72);
            this.numPlsNum.Size = new Size(91, 21);
            this.lblY.Location = new Point(12, 105);
            this.lblY.Size = new Size(80, 20);
            this.lblY.Text = "Y";
            this.txtY.Location = new Point(100, 102);
            this.txtY.Size = new Size(80, 21);
            this.ClientSize = new Size(292, 170);
            this.Controls.AddRange(new Control[] { this.rdo16, this.rdo32, this.lblFreq, this.txtFreq, this.numFreq,
                this.lblPlsNum, this.txtPlsNum, this.numPlsNum, this.lblY, this.txtY });
            this.Name = "PLSYForm";
            ((System.ComponentModel.ISupportInitialize)(this.numFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPlsNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            SetNumMax_MinValue();
        }

        /// <summary>
        /// Sets the limits of both numeric boxes from the radio state. It runs at the end of
        /// InitializeComponent and again on every rdo16 change, so switching to 16 bit clamps a
        /// value such as 100000 down to 32767.
        /// </summary>
        private void SetNumMax_MinValue()
        {
            // 16位值存入一个 Int16 寄存器，32位值占两个寄存器
            numFreq.Minimum = numPlsNum.Minimum = rdo16.Checked ? short.MinValue : int.MinValue;
            numFreq.Maximum = numPlsNum.Maximum = rdo16.Checked ? short.MaxValue : int.MaxValue;
        }

        private void rdo16_CheckedChanged(object sender, EventArgs e)
        {
            SetNumMax_MinValue();
        }

        private int GetVal(InstDataZone Data, int Index)
        {
            short[] reg = Data.OpdExtendDataArr[Index].RegData;
            // A one-register value is read as a signed short; otherwise the first two registers
            // are combined by Utility.ConvToInt.
            return reg.Length == 1 ? reg[0] : Utility.ConvToInt(reg, 0);
        }

        private void SetVal(InstDataZone Data, int Index, int Value)
        {
            short[] reg = Data.OpdExtendDataArr[Index].RegData;
            if (reg.Length == 1)
            {
                // The cast keeps the low 16 bits; with 16 Bit selected the box range already fits
                // a short.
                reg[0] = (short)Value;
            }
            else
            {
                Utility.IntToArr(Value, reg, 0);
            }
        }

        protected override void ControlValToInstDataZone(ref InstDataZone Data)
        {
            // 操作数为常数时指令没有扩展数据
            if (Data.OpdExtendDataArr.Count < 2)
            {
                return;
            }
            // Index 0 holds the frequency and index 1 the pulse count, in the same order as the
            // operands.
            SetVal(Data, 0, (int)numFreq.Value);
            SetVal(Data, 1, (int)numPlsNum.Value);
        }

        protected override void InstDataZoneToControlVal(InstDataZone Data)
        {
            if (Data.OpdExtendDataArr.Count < 2)
            {
                return;
            }
            // With fewer than two extended entries the return above leaves the boxes showing their
            // previous values.
            Utility.SetUIControl(numFreq, GetVal(Data, 0));
            Utility.SetUIControl(numPlsNum, GetVal(Data, 1));
        }

        protected override void SetInstruction()
        {
            LadNode node = InstExData.GetLadNode();
            SetTxtErr_None();
            // As in PLSF, only the exact operator "PLSY" selects 16 bit; anything else selects 32
            // bit.
            rdo16.Checked = node.Operator == "PLSY";
            rdo32.Checked = !rdo16.Checked;
            txtFreq.Text = node.GetStrOperand(0);
            txtPlsNum.Text = node.GetStrOperand(1);
            txtY.Text = node.GetStrOperand(2);
        }

        protected override void SetTxtErr_None()
        {
            txtFreq.Text = "";
            txtPlsNum.Text = "";
            txtY.Text = "";
        }

        protected override string GetInstStr()
        {
            // For example, 32 Bit with D0, D2 and Y0 gives "DPLSY D0 D2 Y0".
            return (rdo16.Checked ? "" : "D") + "PLSY " + txtFreq.Text + " " + txtPlsNum.Text + " " + txtY.Text;
        }
    }
}
