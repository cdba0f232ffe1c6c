/*
 * Edits a high-speed count instruction with up to 24 segments. Three text boxes hold the operand
 * strings. The section spinner sets how many segment count fields are shown, and each segment's
 * 32-bit count plus one compare value are stored in the instruction's extended data. GetInstance
 * reuses a single form and hands it to the base class's InitForm, while changes to the section
 * count resize the stored array and update the lazily built controls. All value conversion goes
 * through the nested HCNT24InstDataZone, which splits each 32-bit value into two 16-bit registers,
 * low word first.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using static PeltaRo.XCPApp.Common.MultiLanguage;
using PeltaRo.XCPApp.XCPLC;

#endregion

namespace PeltaRo.XCPApp.WinForms
{
    public class HighSpeedCount24Form : InstCfgBaseForm
    {
        private const int ControlNum = 24;
        /// <summary>
        /// Single cached instance, recreated only when it is null or has been disposed.
        /// </summary>
        private static HighSpeedCount24Form _HighSpeedCount24Form;
        private Label[] lblCount;
        private NumericUpDown[] numCount;

        private IContainer components;
        private GroupBox groupBox3;
        private TextBox txtAddr24;
        private Label label3;
        private GroupBox groupBox2;
        private TextBox txtCompare;
        private Label label2;
        private GroupBox groupBox1;
        private TextBox txtC;
        private Label label1;
        private GroupBox gboxHCNT;
        private Label lblSecNum;
        private NumericUpDown numSection;
        private NumericUpDown numCompare;
        private Label lblCompare;

        public static HighSpeedCount24Form GetInstance(String InstStr, Lad mLad, int mRowIndex, int mColIndex)
        {
            if (_HighSpeedCount24Form == null || _HighSpeedCount24Form.IsDisposed)
                _HighSpeedCount24Form = new HighSpeedCount24Form();
            // An instruction string that InstructionConfig does not recognise is replaced with
            // "???" before the form is initialised.
            if (InstructionConfig.ConfigIndex(InstStr) == InstructionConfig.ConfigIndexEnum.NoExist)
            {
                InstStr = "???";
            }

            _HighSpeedCount24Form.InitForm(InstStr, "OUT C600 D10 D100", mLad, mRowIndex, mColIndex, true);
            return _HighSpeedCount24Form;
        }

        /// <summary>
        /// Starts at 1 to match numSection's initial value, so the setter's equality check skips
        /// the first ValueChanged with value 1.
        /// </summary>
        private int _SecLen = 1;

        private HighSpeedCount24Form()
        {
            InitializeComponent();
        }

        private int SecLen
        {
            get { return _SecLen; }
            set
            {
                if (_SecLen == value)
                {
                    return;
                }
                else
                {
                    _SecLen = value;
                    ShowControlArray();
                    // Wraps the form's current instruction data and resizes the count register
                    // array to match the new segment count.
                    var hcntData = new HCNT24InstDataZone(InstExData);
                    hcntData.ResizeFreq_PlsNumArray(SecLen);
                }
            }
        }

        private void ShowControlArray()
        {
            string SectionStr = LangHCNT24Form.Segment;
            string CountStr = " " + LangHCNT24Form.Count + ":";
            // The 24 label/spinner pairs are built and placed only on the first call; later calls
            // only change visibility and heights.
            if (lblCount == null)
            {
                #region 创建数组

                lblCount = new Label[ControlNum];
                numCount = new NumericUpDown[ControlNum];
                for (int i = 0; i < ControlNum; i++)
                {
                    lblCount[i] = new Label();
                    numCount[i] = new NumericUpDown();
                }

                #endregion

                /*第一行*/
                lblCount[0].AutoSize = true;
                lblCount[0].Left = lblCompare.Left;
                lblCount[0].Top = lblCompare.Top + lblCompare.Height + 20;
                lblCount[0].Text = SectionStr + 1 + CountStr;
                gboxHCNT.Controls.Add(lblCount[0]);
                numCount[0].Left = numCompare.Left;
                // Centres the spinner on its label by shifting it up by half their height
                // difference.
                numCount[0].Top = lblCount[0].Top - (numCount[0].Height - lblCount[0].Height)/2;
                numCount[0].Size = new System.Drawing.Size(91, 21);
                gboxHCNT.Controls.Add(numCount[0]);
                /*剩余行*/
                for (int i = 1; i < ControlNum; i++)
                {
                    lblCount[i].AutoSize = true;
                    lblCount[i].Text = SectionStr + (i + 1) + CountStr;
                    numCount[i].Size = new System.Drawing.Size(91, 21);
                    // Odd indices go in the right column beside the previous entry, and even
                    // indices start a new row 20 pixels under index i-2, so segments 1 and 2 share
                    // row one, 3 and 4 row two, and so on for 12 rows.
                    if (i%2 == 1)
                    {
                        lblCount[i].Left = lblSecNum.Left;
                        lblCount[i].Top = lblCount[i - 1].Top;
                        gboxHCNT.Controls.Add(lblCount[i]);
                        numCount[i].Left = numSection.Left;
                        numCount[i].Top = numCount[i - 1].Top;
                        gboxHCNT.Controls.Add(numCount[i]);
                    }
                    else
                    {
                        lblCount[i].Left = lblCount[i - 2].Left;
                        lblCount[i].Top = lblCount[i - 2].Top + lblCount[i - 2].Height + 20;
                        gboxHCNT.Controls.Add(lblCount[i]);
                        numCount[i].Left = numCount[i - 2].Left;
                        numCount[i].Top = lblCount[i].Top - (numCount[i].Height - lblCount[i].Height)/2;
                        gboxHCNT.Controls.Add(numCount[i]);
                    }
                }
            }

            for (int i = 0; i < ControlNum; i++)
            {
                bool vis;
                if (i < SecLen)
                {
                    vis = true;
                }
                else
                {
                    vis = false;
                }
                lblCount[i].Visible = vis;
                numCount[i].Visible = vis;
            }
            // SecLen must be in 1..24 for this index, and numSection's Minimum and Maximum hold it
            // there.
            gboxHCNT.Height = numCount[SecLen - 1].Bottom + 20;
            Height = gboxHCNT.Bottom + 60;
            SetNumMax_MinValue();
        }

        private void HighSpeedCount24Form_Load(object sender, EventArgs e)
        {
            SetNumMax_MinValue();
            ShowControlArray();
        }


        private void SetNumMax_MinValue()
        {
            // Building the arrays calls back into this method after they exist, so the recursion
            // stops after one level.
            if (numCount == null)
                ShowControlArray();
            for (int i = 0; i < ControlNum; i++)
            {
                numCount[i].Minimum = int.MinValue;
                numCount[i].Maximum = int.MaxValue;
            }
        }


        private void numSection_ValueChanged(object sender, EventArgs e)
        {
            SecLen = (int) numSection.Value;
        }

        /// <summary>
        /// Resizing first makes the array big enough for SetCount, and only the first SecLen
        /// spinners are written.
        /// </summary>
        protected override void ControlValToInstDataZone(ref InstDataZone Data)
        {
            var hcntData = new HCNT24InstDataZone(Data);
            hcntData.ResizeFreq_PlsNumArray(SecLen);
            for (int i = 0; i < SecLen; i++)
            {
                hcntData.SetCount(i, (int) numCount[i].Value);
            }

            hcntData.CompareVal = (int) numCompare.Value;
        }

        protected override void InstDataZoneToControlVal(InstDataZone Data)
        {
            var hcntData = new HCNT24InstDataZone(Data);
            // Assigning the spinner raises ValueChanged, which sets SecLen and resizes the data
            // before the loop below reads it.
            numSection.Value = hcntData.SegmentCount;
            ShowControlArray();

            hcntData.ResizeFreq_PlsNumArray(SecLen);
            for (int i = 0; i < SecLen; i++)
            {
                // A stored count outside the spinner's range is shown as the Minimum instead.
                numCount[i].Value = hcntData.GetCount(i) >= numCount[i].Minimum &&
                                    hcntData.GetCount(i) <=
                                    numCount[i].Maximum
                    ? hcntData.GetCount(i)
                    : numCount[i].Minimum;
            }

            // A stored compare value of 0 is below numCompare's minimum of 1, so it is shown as 1.
            numCompare.Value = hcntData.CompareVal >= numCompare.Minimum && hcntData.CompareVal <= numCompare.Maximum
                ? hcntData.CompareVal
                : numCompare.Minimum;
        }

        protected override void SetInstruction()
        {
            LadNode tmpNode = InstExData.GetLadNode();

            SetTxtErr_None();

            // Operand boxes are filled only for operand type "111", and otherwise they stay empty
            // from SetTxtErr_None.
            if (InstExData.GetInstOpdType() == "111")
            {
                txtC.Text = tmpNode.GetStrOperand(0);
                txtCompare.Text = tmpNode.GetStrOperand(1);
                txtAddr24.Text = tmpNode.GetStrOperand(2);
            }
        }

        protected override void SetTxtErr_None()
        {
            
            txtC.Text = "";
            txtCompare.Text = "";
            txtAddr24.Text = "";           
        }

        protected override string GetInstStr()
        {
            // Rebuilds the instruction text from the three boxes separated by single spaces, so
            // empty boxes leave consecutive spaces.
            return "OUT " + txtC.Text + " " + txtCompare.Text + " " + txtAddr24.Text;
        }

        private void lblCompare_Click(object sender, EventArgs e)
        {
        }

        private void numSection_KeyUp(object sender, KeyEventArgs e)
        {
            // Applies the section count again on every key release, not only when the spinner
            // raises ValueChanged.
            numSection_ValueChanged(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof (HighSpeedCount24Form));
            groupBox3 = new GroupBox();
            txtAddr24 = new TextBox();
            label3 = new Label();
            groupBox2 = new GroupBox();
            txtCompare = new TextBox();
            label2 = new Label();
            groupBox1 = new GroupBox();
            txtC = new TextBox();
            label1 = new Label();
            gboxHCNT = new GroupBox();
            numCompare = new NumericUpDown();
            lblCompare = new Label();
            lblSecNum = new Label();
            numSection = new NumericUpDown();
            groupBox3.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            gboxHCNT.SuspendLayout();
            ((ISupportInitialize) numCompare).BeginInit();
            ((ISupportInitialize) numSection).BeginInit();
            SuspendLayout();
            // 
            // groupBox3
            // 
            groupBox3.AccessibleDescription = null;
            groupBox3.AccessibleName = null;
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.BackgroundImage = null;
            groupBox3.Controls.Add(txtAddr24);
            groupBox3.Controls.Add(label3);
            groupBox3.Font = null;
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            // 
            // txtAddr24
            // 
            txtAddr24.AccessibleDescription = null;
            txtAddr24.AccessibleName = null;
            resources.ApplyResources(txtAddr24, "txtAddr24");
            txtAddr24.BackgroundImage = null;
            txtAddr24.Font = null;
            txtAddr24.Name = "txtAddr24";
            // 
            // label3
            // 
            label3.AccessibleDescription = null;
            label3.AccessibleName = null;
            resources.ApplyResources(label3, "label3");
            label3.Font = null;
            label3.Name = "label3";
            // 
            // groupBox2
            // 
            groupBox2.AccessibleDescription = null;
            groupBox2.AccessibleName = null;
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.BackgroundImage = null;
            groupBox2.Controls.Add(txtCompare);
            groupBox2.Controls.Add(label2);
            groupBox2.Font = null;
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // txtCompare
            // 
            txtCompare.AccessibleDescription = null;
            txtCompare.AccessibleName = null;
            resources.ApplyResources(txtCompare, "txtCompare");
            txtCompare.BackgroundImage = null;
            txtCompare.Font = null;
            txtCompare.Name = "txtCompare";
            // 
            // label2
            // 
            label2.AccessibleDescription = null;
            label2.AccessibleName = null;
            resources.ApplyResources(label2, "label2");
            label2.Font = null;
            label2.Name = "label2";
            // 
            // groupBox1
            // 
            groupBox1.AccessibleDescription = null;
            groupBox1.AccessibleName = null;
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.BackgroundImage = null;
            groupBox1.Controls.Add(txtC);
            groupBox1.Controls.Add(label1);
            groupBox1.Font = null;
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // txtC
            // 
            txtC.AccessibleDescription = null;
            txtC.AccessibleName = null;
            resources.ApplyResources(txtC, "txtC");
            txtC.BackgroundImage = null;
            txtC.Font = null;
            txtC.Name = "txtC";
            // 
            // label1
            // 
            label1.AccessibleDescription = null;
            label1.AccessibleName = null;
            resources.ApplyResources(label1, "label1");
            label1.Font = null;
            label1.Name = "label1";
            // 
            // gboxHCNT
            // 
            gboxHCNT.AccessibleDescription = null;
            gboxHCNT.AccessibleName = null;
            resources.ApplyResources(gboxHCNT, "gboxHCNT");
            gboxHCNT.BackgroundImage = null;
            gboxHCNT.Controls.Add(numCompare);
            gboxHCNT.Controls.Add(lblCompare);
            gboxHCNT.Controls.Add(lblSecNum);
            gboxHCNT.Controls.Add(numSection);
            gboxHCNT.Font = null;
            gboxHCNT.Name = "gboxHCNT";
            gboxHCNT.TabStop = false;
            // 
            // numCompare
            // 
            numCompare.AccessibleDescription = null;
            numCompare.AccessibleName = null;
            resources.ApplyResources(numCompare, "numCompare");
            numCompare.Font = null;
            numCompare.Maximum = new decimal(new[] {int.MaxValue, 0, 0, 0});
            numCompare.Minimum = new decimal(new[] {1, 0, 0, 0});
            numCompare.Name = "numCompare";
            numCompare.Value = new decimal(new[] {1, 0, 0, 0});
            // 
            // lblCompare
            // 
            lblCompare.AccessibleDescription = null;
            lblCompare.AccessibleName = null;
            resources.ApplyResources(lblCompare, "lblCompare");
            lblCompare.Font = null;
            lblCompare.Name = "lblCompare";
            lblCompare.Click += lblCompare_Click;
            // 
            // lblSecNum
            // 
            lblSecNum.AccessibleDescription = null;
            lblSecNum.AccessibleName = null;
            resources.ApplyResources(lblSecNum, "lblSecNum");
            lblSecNum.Font = null;
            lblSecNum.Name = "lblSecNum";
            // 
            // numSection
            // 
            numSection.AccessibleDescription = null;
            numSection.AccessibleName = null;
            resources.ApplyResources(numSection, "numSection");
            numSection.Font = null;
            numSection.Maximum = new decimal(new[] {ControlNum, 0, 0, 0});
            numSection.Minimum = new decimal(new[] {1, 0, 0, 0});
            numSection.Name = "numSection";
            numSection.Value = new decimal(new[] {1, 0, 0, 0});
            numSection.ValueChanged += numSection_ValueChanged;
            numSection.KeyUp += numSection_KeyUp;
            // 
            // HighSpeedCount24Form
            // 
            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            BackgroundImage = null;
            Controls.Add(gboxHCNT);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Font = null;
            Icon = null;
            Name = "HighSpeedCount24Form";
            Load += HighSpeedCount24Form_Load;
            Controls.SetChildIndex(groupBox1, 0);
            Controls.SetChildIndex(groupBox2, 0);
            Controls.SetChildIndex(groupBox3, 0);
            Controls.SetChildIndex(gboxHCNT, 0);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            gboxHCNT.ResumeLayout(false);
            gboxHCNT.PerformLayout();
            ((ISupportInitialize) numCompare).EndInit();
            ((ISupportInitialize) numSection).EndInit();
            ResumeLayout(false);
        }

        #region 代码录入专用函数集

        /// <summary>
        /// Reads and writes the packed values in either a given InstDataZone or, when built from a
        /// form, that form's InstExData. Extended slot 0 holds the compare value, and slot 1 holds
        /// one register pair per segment count.
        /// </summary>
        public class HCNT24InstDataZone
        {
            public HCNT24InstDataZone(HighSpeedCount24Form f)
            {
                _Form = f;
            }

            private HighSpeedCount24Form _Form;

            public HCNT24InstDataZone(InstDataZone Data)
            {
                _Data = Data;
            }

            private InstDataZone _Data;

            /// <summary>
            /// Falls back to the form's data only when no InstDataZone was supplied.
            /// </summary>
            private InstDataZone InstExData
            {
                get
                {
                    if (_Data == null)
                        return _Form.InstExData;
                    else
                        return _Data;
                }
            }

            public int CompareVal
            {
                get
                {
                    // The ushort casts stop the low word from sign-extending, so RegData[1]=1 and
                    // RegData[0]=-1 give (1<<16)|0xFFFF = 131071.
                    return ((ushort) InstExData.OpdExtendDataArr[0].RegData[1] << 16) |
                           (ushort) InstExData.OpdExtendDataArr[0].RegData[0];
                }
                set
                {
                    InstExData.OpdExtendDataArr[0].RegData[0] = (short) (value & 0xffff);
                    // The arithmetic shift leaves the high word in the low 16 bits, and the short
                    // cast keeps exactly those bits.
                    InstExData.OpdExtendDataArr[0].RegData[1] = (short) (value >> 16);
                }
            }

            public int GetCount(int index)
            {
                // Segment index n uses registers 2n (low word) and 2n+1 (high word).
                return ((ushort) InstExData.OpdExtendDataArr[1].RegData[index*2 + 1] << 16) |
                       (ushort) InstExData.OpdExtendDataArr[1].RegData[index*2];
            }

            public void SetCount(int index, int value)
            {
                InstExData.OpdExtendDataArr[1].RegData[index*2] = (short) (value & 0xffff);
                InstExData.OpdExtendDataArr[1].RegData[index*2 + 1] = (short) (value >> 16);
            }

            public void ResizeFreq_PlsNumArray(int SecLen)
            {
                LadNodeOpdExpandData tmpData = InstExData.OpdExtendDataArr[1];
                // Sizes the array to one pair per segment plus one extra pair, so SecLen 3 gives 8
                // registers with counts in 0..5.
                InstExData.OpdExtendDataArr[1] = LadNodeOpdExpandData.NewSize(tmpData, (SecLen + 1)*2);
                int whichIndex = InstExData.OpdExtendDataArr[1].RegData.Length - 1;
                // The extra final pair is always set to zero.
                InstExData.OpdExtendDataArr[1].RegData[whichIndex] = 0;
                InstExData.OpdExtendDataArr[1].RegData[whichIndex - 1] = 0;
            }

            public int SegmentCount
            {
                get
                {
                    // Reverses the sizing in the resize method: 8 registers give 8/2-1 = 3
                    // segments, and lengths below 4 are clamped to 1.
                    int len = InstExData.OpdExtendDataArr[1].RegData.Length/2 - 1;
                    if (len < 1)
                        len = 1;
                    return len;
                }
            }
        }

        #endregion
    }
}
