/*
 * Edits the page title and four page margins held in Printer.ConfigData, and starts print setup,
 * preview or printing. Stored values are copied into the controls when the form loads and copied
 * back at each button click, before the chosen action runs. GetInstance keeps one instance in a
 * static field and resets its caption on every call.
 */
using System;
using System.Net.Sockets;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// Shared dialog for the page title and margins. It is opened only through GetInstance, so at
    /// most one undisposed instance exists.
    /// </summary>
    public class PrinterForm : Form
    {
        private System.ComponentModel.IContainer components;
        Label label1;
        NumericUpDown numRight;
        Label label5;
        NumericUpDown numLeft;
        Label label4;
        NumericUpDown numBottom;
        Label label3;
        NumericUpDown numTop;
        GroupBox groupBox1;
        Label label2;
        TextBox txtTitle;
        Button btnPrint;
        /// <summary>
        /// btnCancel has no click handler and closes the dialog only when it is shown modally,
        /// through its DialogResult of Cancel.
        /// </summary>
        Button btnCancel;
        Button btnPriview;
        Button btnPrintSet;
        /// <summary>
        /// Stays null until the first GetInstance call and is replaced once the instance it holds
        /// is disposed.
        /// </summary>
        private static PrinterForm _PrinterForm = null;

        private static string tmpcaption="";
        public static PrinterForm GetInstance(string caption)
        {
            // A closed form is disposed, so a new one is built then. The caption is always the
            // designer caption, two spaces, then the given text.
            if (_PrinterForm == null || _PrinterForm.IsDisposed)
            {
                _PrinterForm = new PrinterForm();
                // The designer caption is saved once for each new instance, so later calls replace
                // the suffix instead of appending to the last one.
                tmpcaption = _PrinterForm.Text;
            }
            // For example, a designer caption "Title" and a caption of "PLC1" give "Title  PLC1"
            // on every call, however often it is called.
            _PrinterForm.Text = tmpcaption + "  " + caption;
            return _PrinterForm;
        }

        private PrinterForm()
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrinterForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numRight = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numLeft = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numBottom = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numTop = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.btnPrintSet = new System.Windows.Forms.Button();
            this.btnPriview = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTop)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.numRight);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.numLeft);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numBottom);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numTop);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // numRight
            // 
            this.numRight.AccessibleDescription = null;
            this.numRight.AccessibleName = null;
            resources.ApplyResources(this.numRight, "numRight");
            this.numRight.Font = null;
            this.numRight.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numRight.Name = "numRight";
            this.numRight.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // numLeft
            // 
            this.numLeft.AccessibleDescription = null;
            this.numLeft.AccessibleName = null;
            resources.ApplyResources(this.numLeft, "numLeft");
            this.numLeft.Font = null;
            this.numLeft.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numLeft.Name = "numLeft";
            this.numLeft.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // numBottom
            // 
            this.numBottom.AccessibleDescription = null;
            this.numBottom.AccessibleName = null;
            resources.ApplyResources(this.numBottom, "numBottom");
            this.numBottom.Font = null;
            this.numBottom.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numBottom.Name = "numBottom";
            this.numBottom.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // numTop
            // 
            this.numTop.AccessibleDescription = null;
            this.numTop.AccessibleName = null;
            resources.ApplyResources(this.numTop, "numTop");
            this.numTop.Font = null;
            this.numTop.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numTop.Name = "numTop";
            this.numTop.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // txtTitle
            // 
            this.txtTitle.AccessibleDescription = null;
            this.txtTitle.AccessibleName = null;
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.BackgroundImage = null;
            this.txtTitle.Font = null;
            this.txtTitle.Name = "txtTitle";
            // 
            // btnPrintSet
            // 
            this.btnPrintSet.AccessibleDescription = null;
            this.btnPrintSet.AccessibleName = null;
            resources.ApplyResources(this.btnPrintSet, "btnPrintSet");
            this.btnPrintSet.BackgroundImage = null;
            this.btnPrintSet.Font = null;
            this.btnPrintSet.Name = "btnPrintSet";
            this.btnPrintSet.Tag = "0";
            this.btnPrintSet.UseVisualStyleBackColor = true;
            this.btnPrintSet.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPriview
            // 
            this.btnPriview.AccessibleDescription = null;
            this.btnPriview.AccessibleName = null;
            resources.ApplyResources(this.btnPriview, "btnPriview");
            this.btnPriview.BackgroundImage = null;
            this.btnPriview.Font = null;
            this.btnPriview.Name = "btnPriview";
            this.btnPriview.Tag = "1";
            this.btnPriview.UseVisualStyleBackColor = true;
            this.btnPriview.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.AccessibleDescription = null;
            this.btnPrint.AccessibleName = null;
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.BackgroundImage = null;
            this.btnPrint.Font = null;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Tag = "2";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // PrinterForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnPriview);
            this.Controls.Add(this.btnPrintSet);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrinterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.PrinterForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
        #region 自定義 


        /// <summary>
        /// Runs only from the Load handler, so the controls show the stored settings each time a
        /// new instance is first displayed.
        /// </summary>
        void ConfigDataToControl()
        {
            txtTitle.Text = Printer.ConfigData.PageTitle;
            // An empty stored title falls back to the active PLC name.
            if (txtTitle.Text == "")
            {
                txtTitle.Text = XCPProject.ActivePLC.Info.Name;
            }
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a stored margin outside
            // the control's range, whose maximum is 400 here.
            this.numTop.Value = Printer.ConfigData.MarginsTop;
            this.numRight.Value = Printer.ConfigData.MarginsRight;
            this.numBottom.Value = Printer.ConfigData.MarginsBottom;
            this.numLeft.Value = Printer.ConfigData.MarginsLeft;
        }

        /// <summary>
        /// Writes back without any range check, relying on the controls' limits of 0 to 400; the
        /// int casts truncate any fractional part toward zero.
        /// </summary>
        void ControlToConfigData()
        {
            Printer.ConfigData.PageTitle = txtTitle.Text;
            Printer.ConfigData.MarginsTop = (int)numTop.Value;
            Printer.ConfigData.MarginsRight = (int)numRight.Value;
            Printer.ConfigData.MarginsBottom = (int)numBottom.Value;
            Printer.ConfigData.MarginsLeft = (int)numLeft.Value;

        }

        private void PrinterForm_Load(object sender, EventArgs e)
        {
            this.ConfigDataToControl();
        }

        /// <summary>
        /// Setup, preview and print share this handler, and the button Tag picks the action: "0"
        /// setup, "1" preview, "2" print. Any other number does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Only btnPrintSet, btnPriview and btnPrint are wired to this handler, so the cast
            // always succeeds for events raised by the form.
            Button b = (Button)sender;

            // The values are saved before the switch so that every action, print setup included,
            // uses what is on screen.
            ControlToConfigData();
            try
            {
                // A missing or non-numeric Tag throws here and is reported by the catch, the same
                // as a failing action.
                switch (int.Parse(b.Tag.ToString()))
                {
                    case 0:
                        Printer.SetupThePrinting();
                        break;
                    case 1:
                        XCPProject.Priview();
                        break;
                    case 2:
                        XCPProject.Print();
                        break;
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type and stack trace, not just the message.
                Utility.ShowErrMsg(ex.ToString());
            }
        }
        #endregion
    }
}
