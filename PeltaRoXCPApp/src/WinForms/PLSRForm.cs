/*
 * Edits a PLSR or PLSA ladder instruction, in its 16-bit form or its 32-bit "D" form, together
 * with its per-segment frequency, pulse-count and time data. One shared form instance does this
 * work; GetInstance creates it on demand and sets it up again for each edit. GetInstStr joins the
 * operand text boxes into the instruction text. The segment spinners and the time spinner are
 * copied to and from the node's extension registers through the nested PLSRInstDataZone, which
 * knows where each value sits in the single-segment and multi-segment layouts. Segment rows are
 * built once, 24 at most, and the SecLen property decides how many rows show and how large the
 * register arrays are.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static PeltaRo.XCPApp.Common.MultiLanguage;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    public partial class PLSRForm : InstCfgBaseForm
    {
        /// <summary>
        /// Upper bound on segment rows. It matches numSection's designer Maximum of 24, and every
        /// loop over the row arrays runs over all of them, hidden or not.
        /// </summary>
        private const int ControlNum = 24;
        /// <summary>
        /// Static, so it is shared rather than tied to the instance. GetInstance and SetLayout set
        /// it, and GetInstStr reads it to choose between PLSA and PLSR text.
        /// </summary>
        private static bool IsPLSA;
        /// <summary>
        /// Number of segment rows in use. It starts at 1 so that ShowControlArray can size the
        /// group box from row SecLen - 1 on the first Load.
        /// </summary>
        private int _SecLen = 1;
        /// <summary>
        /// The setter acts only on an actual change: it lays out the rows again, then resizes the
        /// form's own InstExData registers to the new count in the current single/multi and
        /// 16/32-bit mode. Setting the same value twice does nothing, so callers that need a
        /// relayout in any case call ShowControlArray themselves, as InstDataZoneToControlVal does.
        /// </summary>
        private int SecLen
        {
            get { return _SecLen; }
            set
            {
                if (_SecLen != value)
                {
                    _SecLen = value;
                    this.ShowControlArray();
                    // Wraps the form's current InstExData rather than a passed-in zone, so
                    // changing the count reshapes that data while the form is open.
                    PLSRInstDataZone INST = new PLSRInstDataZone(this.InstExData);
                    INST.ResizeFreq_PlsNumArray(this.SecLen, this.rdoSingle.Checked, this.rdo16.Checked);
                }
            }
        }

        /// <summary>
        /// Single shared instance; GetInstance replaces it once it has been disposed.
        /// </summary>
        private static PLSRForm _PLSRForm;
        /// <summary>
        /// Four parallel arrays indexed by segment (0 to ControlNum - 1). They stay null until
        /// ShowControlArray first runs, and SetNumMax_MinValue uses that null as its test.
        /// </summary>
        private Label[] lblFreq;
        private Label[] lblPlsNum;

        private NumericUpDown[] numFreq;
        private NumericUpDown[] numPlsNum;

        /// <summary>
        /// Builds the segment rows on first use, then shows the first SecLen rows and resizes the
        /// group box and form to fit. Rows 0-11 form a left column below the time controls; rows
        /// 12-23 form a second column that starts level with row 0, to the right of row 0's
        /// pulse-count box. Precondition: SecLen is at least 1, since row SecLen - 1 is read.
        /// </summary>
        private void ShowControlArray()
        {
            string strSegment = LangPLSRForm.Segment;
            string strFreq = " " + LangPLSRForm.Freq + ":";
            string strPlsNum = " " + LangPLSRForm.PlsNum + ":";
            // Testing one array guards all four, because they are always created together.
            if (lblFreq == null)
            {
                lblFreq = new Label[ControlNum];
                lblPlsNum = new Label[ControlNum];
                numFreq = new NumericUpDown[ControlNum];
                numPlsNum = new NumericUpDown[ControlNum];
                for (int index = 0; index < ControlNum; index++)
                {
                    lblFreq[index] = new Label();
                    lblPlsNum[index] = new Label();
                    numFreq[index] = new NumericUpDown();
                    numPlsNum[index] = new NumericUpDown();
                }
                // Row 0 is anchored to the designer's controls: the frequency label goes under
                // lblTime and the pulse-count label under lblSecNum, each 20 pixels lower.
                lblFreq[0].AutoSize = true;
                lblFreq[0].Left = lblTime.Left;
                lblFreq[0].Top = lblTime.Top + lblTime.Height + 20;
                lblFreq[0].Text = strSegment + 1 + strFreq;
                gboxPLSR.Controls.Add(lblFreq[0]);

                numFreq[0].Left = lblFreq[0].Right + 1;
                // Centres the spinner on its label. For example, a 20-pixel box beside a 12-pixel
                // label sits (20 - 12) / 2 = 4 pixels higher; with odd differences the integer
                // division drops the half.
                numFreq[0].Top = lblFreq[0].Top - (numFreq[0].Height - lblFreq[0].Height) / 2;
                numFreq[0].Size = new Size(91, 21);
                gboxPLSR.Controls.Add(numFreq[0]);

                lblPlsNum[0].AutoSize = true;
                lblPlsNum[0].Left = numFreq[0].Right + 10;
                lblPlsNum[0].Top = lblSecNum.Top + lblSecNum.Height + 20;
                lblPlsNum[0].Text = strSegment + 1 + strPlsNum;
                gboxPLSR.Controls.Add(lblPlsNum[0]);

                numPlsNum[0].Left = lblPlsNum[0].Right + 1;
                numPlsNum[0].Top = lblPlsNum[0].Top - (numPlsNum[0].Height - lblPlsNum[0].Height) / 2;
                numPlsNum[0].Size = new Size(91, 21);
                gboxPLSR.Controls.Add(numPlsNum[0]);

                for (int index = 1; index < ControlNum; index++)
                {
                    lblFreq[index].AutoSize = true;
                    lblPlsNum[index].AutoSize = true;
                    lblFreq[index].Text = strSegment + (index + 1).ToString() + strFreq;
                    lblPlsNum[index].Text = strSegment + (index + 1).ToString() + strPlsNum;

                    numFreq[index].Size = new Size(91, 21);
                    numPlsNum[index].Size = new Size(91, 21);

                    // Within 1-23 only index 12 passes this test, so it starts the second column.
                    // Rows 13-23 take the else branch and stack under their predecessor, which for
                    // row 13 is row 12.
                    if (index % 12 == 0)
                    {
                        lblFreq[index].Left = numPlsNum[0].Right + 20;
                        lblFreq[index].Top = lblFreq[0].Top;
                        gboxPLSR.Controls.Add(lblFreq[index]);

                        numFreq[index].Left = lblFreq[index].Right + 1;
                        numFreq[index].Top = numPlsNum[0].Top;
                        gboxPLSR.Controls.Add(numFreq[index]);

                        lblPlsNum[index].Left = numFreq[index].Right + 10;
                        lblPlsNum[index].Top = lblFreq[index].Top;
                        gboxPLSR.Controls.Add(lblPlsNum[index]);

                        numPlsNum[index].Left = lblPlsNum[index].Right + 1;
                        numPlsNum[index].Top = numFreq[index].Top;
                        gboxPLSR.Controls.Add(numPlsNum[index]);
                    }
                    else
                    {
                        // Each row copies the left edge of the row above and drops by that label's
                        // height plus 20 pixels.
                        lblFreq[index].Left = lblFreq[index - 1].Left;
                        lblFreq[index].Top = lblFreq[index - 1].Top + lblFreq[index - 1].Height + 20;
                        gboxPLSR.Controls.Add(lblFreq[index]);

                        numFreq[index].Left = lblFreq[index].Right + 1;
                        numFreq[index].Top = lblFreq[index].Top - (numFreq[index].Height - lblFreq[index].Height) / 2;
                        gboxPLSR.Controls.Add(numFreq[index]);

                        lblPlsNum[index].Left = lblPlsNum[index - 1].Left;
                        lblPlsNum[index].Top = lblPlsNum[index - 1].Top + lblPlsNum[index - 1].Height + 20;
                        gboxPLSR.Controls.Add(lblPlsNum[index]);

                        numPlsNum[index].Left = lblPlsNum[index].Right + 1;
                        numPlsNum[index].Top = lblPlsNum[index].Top - (numPlsNum[index].Height - lblPlsNum[index].Height) / 2;
                        gboxPLSR.Controls.Add(numPlsNum[index]);
                    }
                }
            }
            for (int index = 0; index < ControlNum; index++)
            {
                bool Enable;
                if (index < SecLen)
                {
                    Enable = true;
                }
                else
                {
                    Enable = false;
                }
                lblFreq[index].Visible = Enable;
                numFreq[index].Visible = Enable;
                lblPlsNum[index].Visible = Enable;
                numPlsNum[index].Visible = Enable;
            }
            // With 12 or more segments the left column is full and is the taller one, so row 11
            // sets the height. Otherwise the last visible row does; for example, SecLen 5 uses
            // numPlsNum[4].Bottom + 20.
            if (SecLen >= 12)
            {
                gboxPLSR.Height = numPlsNum[11].Bottom + 20;
            }
            else
            {
                gboxPLSR.Height = numPlsNum[SecLen - 1].Bottom + 20;
            }
            // The form grows or shrinks with the group box, keeping 40 pixels below it.
            this.Height = gboxPLSR.Bottom + 40;

            SetNumMax_MinValue();
        }

        /// <summary>
        /// Returns the shared form, prepared for one instruction. The text becomes "???" unless its
        /// upper-cased copy starts with PLSR, DPLSR, PLSA or DPLSA; otherwise the caller's original
        /// casing is passed on. InitForm also receives a default instruction template for the kind,
        /// and SetLayout then applies the PLSA or PLSR layout.
        /// </summary>
        public static PLSRForm GetInstance(bool mIsPLSA,
                                           string InstStr,
                                           Lad mLad,
                                           int mRowIndex,
                                           int mColIndex)
        {
            // A form that has been disposed cannot be shown again, so a new one is built in that
            // case.
            if (_PLSRForm == null || _PLSRForm.IsDisposed)
            {
                _PLSRForm = new PLSRForm();
            }
            string tempInstStr = InstStr.ToUpper();
            // The prefix is checked on the upper-cased text. A string shorter than a prefix
            // simply does not match it.
            if (!tempInstStr.StartsWith("PLSR", StringComparison.Ordinal)
                && !tempInstStr.StartsWith("DPLSR", StringComparison.Ordinal)
                && !tempInstStr.StartsWith("PLSA", StringComparison.Ordinal)
                && !tempInstStr.StartsWith("DPLSA", StringComparison.Ordinal))
            {
                InstStr = "???";
            }
            PLSRForm.IsPLSA = mIsPLSA;
            if (IsPLSA)
            {
                _PLSRForm.InitForm(InstStr, "PLSA D0 D2 Y0", mLad, mRowIndex, mColIndex, true);
            }
            else
            {
                _PLSRForm.InitForm(InstStr, "PLSR D0 D2 D4 Y0", mLad, mRowIndex, mColIndex, true);
            }

            PLSRForm.SetLayout(IsPLSA);
            return _PLSRForm;
        }

        /// <summary>
        /// Maps segment values onto a node's operand extension registers. In single mode, entry 0
        /// holds the frequency, entry 1 the pulse count and entry 2 the time, and 32-bit values
        /// take two registers, low word first. In multi mode, entry 0 interleaves each segment's
        /// frequency and pulse count (2 registers per segment at 16 bits, 4 at 32 bits), and entry
        /// 1 holds the time.
        /// </summary>
        public class PLSRInstDataZone
        {
            private PLSRForm _Form;
            private InstDataZone _Data;

            /// <summary>
            /// When built from a form, every access goes through that form's current InstExData;
            /// when built from a zone, that zone is used directly.
            /// </summary>
            public PLSRInstDataZone(PLSRForm f)
            {
                _Form = f;
            }
            public PLSRInstDataZone(InstDataZone Data)
            {
                _Data = Data;
            }

            private InstDataZone InstExData
            {
                get
                {
                    if (_Data == null)
                    {
                        return _Form.InstExData;
                    }
                    else
                    {
                        return _Data;
                    }
                }
            }

            /// <summary>
            /// A 32-bit result is rebuilt as (high &lt;&lt; 16) | low, with each word cast to
            /// ushort first so the low word's sign does not spill into the high half. For example,
            /// -2 is stored as low -2 and high -1, and 0xFFFF &lt;&lt; 16 | 0xFFFE gives back -2.
            /// In multi mode, segment i reads register 2i at 16 bits, or registers 4i and 4i+1 at
            /// 32 bits.
            /// </summary>
            public int GetFreq(int index, bool IsSingle, bool Is16Bit)
            {
                if (IsSingle)
                {
                    if (Is16Bit)
                    {
                        return InstExData.OpdExtendDataArr[0].RegData[index];
                    }
                    else
                    {
                        return ((ushort)(InstExData.OpdExtendDataArr[0].RegData[index + 1]) << 16) |
                               ((ushort)(InstExData.OpdExtendDataArr[0].RegData[index]));
                    }
                }
                else
                {
                    if (Is16Bit)
                    {
                        return InstExData.OpdExtendDataArr[0].RegData[(index * 2)];
                    }
                    else
                    {
                        return ((ushort)(InstExData.OpdExtendDataArr[0].RegData[(index * 4 + 1)]) << 16) |
                               ((ushort)(InstExData.OpdExtendDataArr[0].RegData[(index * 4)]));
                    }
                }
            }
            /// <summary>
            /// Inverse of GetFreq. A 16-bit value is truncated to one register; a 32-bit value is
            /// split into its low 16 bits and its shifted high 16 bits. The register slots must
            /// already exist, so ResizeFreq_PlsNumArray has to run first for the current mode.
            /// </summary>
            public void SetFreq(int index, int value, bool IsSingle, bool Is16Bit)
            {
                if (IsSingle)
                {
                    if (Is16Bit)
                    {
                        InstExData.OpdExtendDataArr[0].RegData[index] = (Int16)(value);
                    }
                    else
                    {
                        InstExData.OpdExtendDataArr[0].RegData[index] = (Int16)(value & 0xFFFF);
                        InstExData.OpdExtendDataArr[0].RegData[index + 1] = (Int16)(value >> 16);
                    }
                }
                else
                {
                    if (Is16Bit)
                    {
                        InstExData.OpdExtendDataArr[0].RegData[(index * 2)] = (Int16)(value);
                    }
                    else
                    {
                        InstExData.OpdExtendDataArr[0].RegData[(index * 4)] = (Int16)(value & 0xFFFF);
                        InstExData.OpdExtendDataArr[0].RegData[(index * 4 + 1)] = (Int16)(value >> 16);
                    }
                }
            }

            /// <summary>
            /// Same packing as GetFreq. In multi mode the pulse count sits right after the
            /// segment's frequency: register 2i+1 at 16 bits, or registers 4i+2 (low) and 4i+3
            /// (high) at 32 bits. For example, segment 2 at 32 bits uses registers 10 and 11.
            /// </summary>
            public int GetPlsNum(int index, bool IsSingle, bool Is16Bit)
            {
                if (IsSingle)
                {
                    if (Is16Bit)
                    {
                        return InstExData.OpdExtendDataArr[1].RegData[index];
                    }
                    else
                    {
                        return ((ushort)(InstExData.OpdExtendDataArr[1].RegData[index + 1]) << 16) |
                               ((ushort)(InstExData.OpdExtendDataArr[1].RegData[index]));
                    }
                }
                else
                {
                    if (Is16Bit)
                    {
                        return InstExData.OpdExtendDataArr[0].RegData[(index * 2 + 1)];
                    }
                    else
                    {
                        return ((ushort)(InstExData.OpdExtendDataArr[0].RegData[(index * 4 + 2 + 1)]) << 16) |
                               ((ushort)(InstExData.OpdExtendDataArr[0].RegData[(index * 4 + 2)]));
                    }
                }
            }
            /// <summary>
            /// Inverse of GetPlsNum, with the same truncation and word split as SetFreq.
            /// </summary>
            public void SetPlsNum(int index, int value, bool IsSingle, bool Is16Bit)
            {
                if (IsSingle)
                {
                    if (Is16Bit)
                    {
                        InstExData.OpdExtendDataArr[1].RegData[index] = (Int16)(value);
                    }
                    else
                    {
                        InstExData.OpdExtendDataArr[1].RegData[index] = (Int16)(value & 0xFFFF);
                        InstExData.OpdExtendDataArr[1].RegData[index + 1] = (Int16)(value >> 16);
                    }
                }
                else
                {
                    if (Is16Bit)
                    {
                        InstExData.OpdExtendDataArr[0].RegData[(index * 2 + 1)] = (Int16)(value);
                    }
                    else
                    {
                        InstExData.OpdExtendDataArr[0].RegData[(index * 4 + 2)] = (Int16)(value & 0xFFFF);
                        InstExData.OpdExtendDataArr[0].RegData[(index * 4 + 2 + 1)] = (Int16)(value >> 16);
                    }
                }
            }

            /// <summary>
            /// Read as unsigned, so a stored register of -1 comes back as 65535, the top of
            /// numTime's range.
            /// </summary>
            public UInt16 GetTime(bool IsSingle)
            {
                if (IsSingle)
                {
                    return (UInt16)InstExData.OpdExtendDataArr[2].RegData[0];
                }
                else
                {
                    return (UInt16)InstExData.OpdExtendDataArr[1].RegData[0];
                }
            }
            /// <summary>
            /// Cast to Int16 for storage: 65535 is stored as -1, and GetTime turns it back into
            /// 65535.
            /// </summary>
            public void SetTime(UInt16 value, bool IsSingle)
            {
                if (IsSingle)
                {
                    InstExData.OpdExtendDataArr[2].RegData[0] = (Int16)value;
                }
                else
                {
                    InstExData.OpdExtendDataArr[1].RegData[0] = (Int16)value;
                }
            }

            /// <summary>
            /// Counts segments from the multi-mode register length, leaving out the trailing zeroed
            /// slot that ResizeFreq_PlsNumArray appends. For example, 3 segments at 16 bits give (3
            /// + 1) × 2 = 8 registers, and 8 / 2 - 1 = 3. Results below 1, including -1 from an
            /// empty array, become 1.
            /// </summary>
            public int GetSegmentCount(bool Is16Bit)
            {
                int re;
                if (Is16Bit)
                {
                    re = InstExData.OpdExtendDataArr[0].RegData.Length / 2 - 1;
                }
                else
                {
                    re = InstExData.OpdExtendDataArr[0].RegData.Length / 4 - 1;
                }
                // numSection's Minimum is 1, so a smaller count could not be shown.
                if (re < 1)
                {
                    re = 1;
                }
                return re;
            }

            /// <summary>
            /// Rebuilds the extension entry list for the given mode: it takes the existing entries,
            /// clears the list and adds resized entries back in a fixed order. It expects at least
            /// two entries to exist. Single mode yields three entries: frequency and pulse count of
            /// 1 or 2 registers each, and a one-register time. Multi mode yields two entries: a
            /// paired array of SecLen + 1 slots with the final slot zeroed, and a one-register time
            /// built from the former entry 1.
            /// </summary>
            public void ResizeFreq_PlsNumArray(int SecLen, bool IsSingle, bool Is16Bit)
            {
                if (IsSingle)
                {
                    LadNodeOpdExpandData FreqOpdData = InstExData.OpdExtendDataArr[0];
                    LadNodeOpdExpandData PlsNumOpdData = InstExData.OpdExtendDataArr[1];
                    LadNodeOpdExpandData TimeOpdData;
                    // When there is no third entry, as after a multi-mode resize, a fresh
                    // one-register time entry is made instead.
                    if (InstExData.OpdExtendDataArr.Count == 3)
                    {
                        TimeOpdData = InstExData.OpdExtendDataArr[2];
                    }
                    else
                    {
                        TimeOpdData = new LadNodeOpdExpandData(2, 1, 0);
                    }
                    // The old entries were captured above. Clearing the list is what lets it be
                    // rebuilt in the order that GetFreq, GetPlsNum and GetTime index by.
                    InstExData.OpdExtendDataArr.Clear();
                    if (Is16Bit)
                    {
                        InstExData.OpdExtendDataArr.Add(LadNodeOpdExpandData.NewSize(FreqOpdData, 1));
                        InstExData.OpdExtendDataArr.Add(LadNodeOpdExpandData.NewSize(PlsNumOpdData, 1));
                        InstExData.OpdExtendDataArr.Add(LadNodeOpdExpandData.NewSize(TimeOpdData, 1));
                    }
                    else
                    {
                        InstExData.OpdExtendDataArr.Add(LadNodeOpdExpandData.NewSize(FreqOpdData, 2));
                        InstExData.OpdExtendDataArr.Add(LadNodeOpdExpandData.NewSize(PlsNumOpdData, 2));
                        InstExData.OpdExtendDataArr.Add(LadNodeOpdExpandData.NewSize(TimeOpdData, 1));
                    }
                }
                else
                {
                    LadNodeOpdExpandData FreqOpdData = InstExData.OpdExtendDataArr[0];
                    LadNodeOpdExpandData PlsNumOpdData = InstExData.OpdExtendDataArr[1];
                    InstExData.OpdExtendDataArr.Clear();
                    int index;
                    if (Is16Bit)
                    {
                        // Allocates one extra pair beyond SecLen. For example, SecLen 3 gives 8
                        // registers: segments use registers 0-5 and the last two are zeroed.
                        // GetSegmentCount relies on that extra slot.
                        InstExData.OpdExtendDataArr.Add(LadNodeOpdExpandData.NewSize(FreqOpdData, (SecLen + 1) * 2));
                        index = InstExData.OpdExtendDataArr[0].RegData.Length - 1;
                        InstExData.OpdExtendDataArr[0].RegData[index] = 0;
                        InstExData.OpdExtendDataArr[0].RegData[index - 1] = 0;

                        // Entry 1 becomes the one-register time slot that GetTime reads in multi
                        // mode.
                        InstExData.OpdExtendDataArr.Add(LadNodeOpdExpandData.NewSize(PlsNumOpdData, 1));
                    }
                    else
                    {
                        // Same at 32 bits: SecLen 3 gives 16 registers, and the last four are
                        // cleared.
                        InstExData.OpdExtendDataArr.Add(LadNodeOpdExpandData.NewSize(FreqOpdData, (SecLen + 1) * 4));
                        index = InstExData.OpdExtendDataArr[0].RegData.Length - 1;
                        InstExData.OpdExtendDataArr[0].RegData[index] = 0;
                        InstExData.OpdExtendDataArr[0].RegData[index - 1] = 0;
                        InstExData.OpdExtendDataArr[0].RegData[index - 2] = 0;
                        InstExData.OpdExtendDataArr[0].RegData[index - 3] = 0;

                        InstExData.OpdExtendDataArr.Add(LadNodeOpdExpandData.NewSize(PlsNumOpdData, 1));
                    }
                }
            }
        }

        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        private PLSRForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Works on the shared instance, so it must follow GetInstance. For PLSA the address
        /// (multi) form is forced and the single/multi choice is hidden. If rdoSingle was checked,
        /// checking rdoMulti also runs rdoSingle_CheckedChanged, which swaps the panels. For PLSR
        /// the choice is shown again, keeping whatever mode is already set.
        /// </summary>
        public static void SetLayout(bool mIsPLSA)
        {
            PLSRForm.IsPLSA = mIsPLSA;
            if (IsPLSA)
            {
                _PLSRForm.rdoMulti.Checked = true;
                _PLSRForm.groupBox3.Visible = false;
            }
            else
            {
                _PLSRForm.groupBox3.Visible = true;
            }
        }

        /// <summary>
        /// Fixes placement at runtime. groupBox4 shrinks to its panel's width plus 12 pixels. The
        /// address panel is placed over the single-mode panel, since rdoSingle_CheckedChanged shows
        /// the two alternately. groupBoxes 5-7 line up to the right with 1-pixel gaps. The segment
        /// rows are then built.
        /// </summary>
        private void PLSRForm_Load(object sender, EventArgs e)
        {
            this.groupBox4.Width = this.panelFreqPlsNum.Width + 12;
            this.panelFreqPlsNumStartAddr.Left = this.panelFreqPlsNum.Left;

            groupBox5.Left = groupBox4.Right + 1;
            groupBox6.Left = groupBox5.Right + 1;
            groupBox7.Left = groupBox6.Right + 1;

            this.ShowControlArray();

            SetNumMax_MinValue();
        }

        /// <summary>
        /// Runs both when rdoSingle is checked and when it is unchecked. Single mode shows the
        /// frequency and pulse-count boxes; multi mode shows the address box, the segment count and
        /// the direction group. Hiding the direction group also unchecks chkDirect, so GetInstStr
        /// appends no direction operand. SecLen then follows the count box, or becomes 1 in single
        /// mode, which resizes the registers.
        /// </summary>
        private void rdoSingle_CheckedChanged(object sender, EventArgs e)
        {
            panelFreqPlsNum.Visible = rdoSingle.Checked;
            panelFreqPlsNumStartAddr.Visible = !rdoSingle.Checked;
            lblSecNum.Visible = !rdoSingle.Checked;
            numSection.Visible = !rdoSingle.Checked;
            gboxDirect.Visible = !rdoSingle.Checked;
            if (!gboxDirect.Visible)
            {
                chkDirect.Checked = false;
            }
            if (this.numSection.Visible)
            {
                this.SecLen = (int)this.numSection.Value;
            }
            else
            {
                this.SecLen = 1;
            }
        }

        /// <summary>
        /// Passes the count through SecLen, whose setter lays out the rows and resizes the
        /// registers only if the value differs.
        /// </summary>
        private void numSection_ValueChanged(object sender, EventArgs e)
        {
            SecLen = (int)numSection.Value;
        }

        /// <summary>
        /// Fires for both radio buttons of the pair, so one handler covers a switch in either
        /// direction.
        /// </summary>
        private void rdo16_CheckedChanged(object sender, EventArgs e)
        {
            SetNumMax_MinValue();
        }

        /// <summary>
        /// Sets every row's range for the current width: Int16 limits at 16 bits, Int32 limits at
        /// 32 bits, matching what SetFreq and SetPlsNum can store. Narrowing the range below a
        /// spinner's current value makes the control move its value into range. If the rows do not
        /// exist yet it builds them first; ShowControlArray calls back here, and the recursion
        /// stops because numFreq is then set.
        /// </summary>
        private void SetNumMax_MinValue()
        {
            if (numFreq == null)
            {
                ShowControlArray();
            }
            if (rdo16.Checked)
            {
                for (int index = 0; index < ControlNum; index++)
                {
                    numFreq[index].Minimum = -32768;
                    numFreq[index].Maximum = 32767;
                    numPlsNum[index].Minimum = -32768;
                    numPlsNum[index].Maximum = 32767;
                }
            }
            else
            {
                for (int index = 0; index < ControlNum; index++)
                {
                    numFreq[index].Minimum = Int32.MinValue;
                    numFreq[index].Maximum = Int32.MaxValue;
                    numPlsNum[index].Minimum = Int32.MinValue;
                    numPlsNum[index].Maximum = Int32.MaxValue;
                }
            }
        }

        /// <summary>
        /// Writes the form into Data. It first reshapes the registers for the current mode and
        /// SecLen, then stores only the visible rows and the time. The decimal-to-int casts stay in
        /// range because the spinner limits match the width.
        /// </summary>
        protected override void ControlValToInstDataZone(ref InstDataZone Data)
        {
            PLSRInstDataZone INST = new PLSRInstDataZone(Data);
            INST.ResizeFreq_PlsNumArray(SecLen, rdoSingle.Checked, rdo16.Checked);
            for (int index = 0; index < this.SecLen; index++)
            {
                INST.SetFreq(index, (int)numFreq[index].Value, rdoSingle.Checked, rdo16.Checked);
                INST.SetPlsNum(index, (int)numPlsNum[index].Value, rdoSingle.Checked, rdo16.Checked);
            }
            INST.SetTime((UInt16)numTime.Value, rdoSingle.Checked);
        }

        /// <summary>
        /// Reads Data into the controls, so rdoSingle and rdo16 must already match the instruction.
        /// Setting numSection.Value may resize the form's own zone through SecLen. The explicit
        /// ShowControlArray call covers the case where SecLen did not change. A segment count above
        /// numSection's Maximum of 24 makes the Value setter throw.
        /// </summary>
        protected override void InstDataZoneToControlVal(InstDataZone Data)
        {
            PLSRInstDataZone INST = new PLSRInstDataZone(Data);

            if (rdoSingle.Checked)
            {
                numSection.Value = 1;
            }
            else
            {
                numSection.Value = INST.GetSegmentCount(rdo16.Checked);
            }
            ShowControlArray();
            // Data is reshaped to SecLen before the loop, so every register read below exists.
            INST.ResizeFreq_PlsNumArray(SecLen, rdoSingle.Checked, rdo16.Checked);
            for (int index = 0; index < this.SecLen; index++)
            {
                // A value outside the spinner's limits is shown as its Minimum, not as the nearer
                // limit.
                numFreq[index].Value = INST.GetFreq(index, rdoSingle.Checked, rdo16.Checked) >= numFreq[index].Minimum &&
                                       INST.GetFreq(index, rdoSingle.Checked, rdo16.Checked) <= numFreq[index].Maximum ?
                                       INST.GetFreq(index, rdoSingle.Checked, rdo16.Checked) :
                                       numFreq[index].Minimum;
                numPlsNum[index].Value = INST.GetPlsNum(index, rdoSingle.Checked, rdo16.Checked) >= numPlsNum[index].Minimum &&
                                         INST.GetPlsNum(index, rdoSingle.Checked, rdo16.Checked) <= numPlsNum[index].Maximum ?
                                         INST.GetPlsNum(index, rdoSingle.Checked, rdo16.Checked) :
                                         numPlsNum[index].Minimum;
            }
            numTime.Value = INST.GetTime(rdoSingle.Checked);
        }

        /// <summary>
        /// Fills the form from the ladder node. An operator of exactly "PLSR" or "PLSA" means
        /// 16-bit; any other name means 32-bit. After the boxes are cleared, the operand-type code
        /// picks the layout. "1110" gives single mode with four operands, and "110" gives multi
        /// mode with address, time and Y operands. "1100" gives the same as "110" plus a direction
        /// operand. Any other code leaves the boxes empty and the mode as it was.
        /// </summary>
        protected override void SetInstruction()
        {
            LadNode ladNode = this.InstExData.GetLadNode();

            if (ladNode.Operator == "PLSR" || ladNode.Operator == "PLSA")
            {
                rdo16.Checked = true;
            }
            else
            {
                rdo32.Checked = true;
            }
            SetTxtErr_None();
            if (this.InstExData.GetInstOpdType() == "1110")
            {
                // chkDirect is cleared before switching to single mode; rdoSingle_CheckedChanged
                // then hides the direction group as well.
                chkDirect.Checked = false;
                gboxDirect.Visible = false;
                rdoSingle.Checked = true;
                this.txtFreq.Text = ladNode.GetStrOperand(0);
                this.txtPlsNum.Text = ladNode.GetStrOperand(1);
                this.txtTime.Text = ladNode.GetStrOperand(2);
                this.txtY.Text = ladNode.GetStrOperand(3);
            }
            else if (this.InstExData.GetInstOpdType() == "110")
            {
                chkDirect.Checked = false;
                gboxDirect.Visible = true;
                rdoMulti.Checked = true;
                this.txtFreqPlsNumAddr.Text = ladNode.GetStrOperand(0);
                this.txtTime.Text = ladNode.GetStrOperand(1);
                this.txtY.Text = ladNode.GetStrOperand(2);
            }
            else if (this.InstExData.GetInstOpdType() == "1100")
            {
                // Checking chkDirect shows groupBox7 through chkDirect_CheckedChanged. Checking
                // rdoMulti afterwards keeps chkDirect checked, because that handler clears it only
                // when the direction group is hidden.
                chkDirect.Checked = true;
                gboxDirect.Visible = true;
                rdoMulti.Checked = true;
                this.txtFreqPlsNumAddr.Text = ladNode.GetStrOperand(0);
                this.txtTime.Text = ladNode.GetStrOperand(1);
                this.txtY.Text = ladNode.GetStrOperand(2);
                this.txtDirect.Text = ladNode.GetStrOperand(3);
            }
        }

        /// <summary>
        /// Clearing txtTime also runs txtTime_TextChanged, which shows the time spinner again.
        /// </summary>
        protected override void SetTxtErr_None()
        {
            this.txtFreq.Text = "";
            this.txtPlsNum.Text = "";
            this.txtFreqPlsNumAddr.Text = "";
            this.txtTime.Text = "";
            this.txtY.Text = "";
            this.txtDirect.Text = "";
        }

        /// <summary>
        /// Builds the instruction text from the boxes, with a "D" prefix for 32-bit. PLSA always
        /// takes the address form. PLSR takes frequency and pulse count in single mode, or the
        /// address otherwise. The direction operand is appended only when chkDirect is checked. For
        /// example, a 16-bit single-mode PLSR with D0, D2, D4 and Y0 gives "PLSR D0 D2 D4 Y0".
        /// </summary>
        protected override string GetInstStr()
        {
            if (IsPLSA)
            {
                return (rdo16.Checked ? "" : "D") + "PLSA " + this.txtFreqPlsNumAddr.Text + " " + this.txtTime.Text + " " + this.txtY.Text
                               + (chkDirect.Checked ? " " + this.txtDirect.Text : "");
            }
            else
            {
                return (rdo16.Checked ? "" : "D") + "PLSR " +
                    (rdoSingle.Checked ?
                         this.txtFreq.Text + " " + this.txtPlsNum.Text :
                         this.txtFreqPlsNumAddr.Text)
                    + " " + this.txtTime.Text + " " + this.txtY.Text
                    + (chkDirect.Checked ? " " + this.txtDirect.Text : "");
            }
        }

        /// <summary>
        /// The direction text box group is visible only while the box is checked; GetInstStr reads
        /// the same flag.
        /// </summary>
        private void chkDirect_CheckedChanged(object sender, EventArgs e)
        {
            groupBox7.Visible = chkDirect.Checked;
        }

        /// <summary>
        /// Re-reads numSection.Value after each key release, so a typed count goes through the same
        /// SecLen path as a spin change.
        /// </summary>
        private void numSection_KeyUp(object sender, KeyEventArgs e)
        {
            numSection_ValueChanged(null, null);
        }

        /// <summary>
        /// When trimming changes the text, assigning it raises this event once more; that pass
        /// changes nothing, so it stops. A time operand starting with K, H or B hides the time
        /// spinner and its two labels. Any other text, including empty, shows them.
        /// </summary>
        private void txtTime_TextChanged(object sender, EventArgs e)
        {
            txtTime.Text = txtTime.Text.Trim();
            bool isEnable = true;
            if (txtTime.Text != "")
            {
                //首字母
                string tChar = txtTime.Text.Substring(0, 1);
                if (tChar == "K" || tChar == "H" || tChar == "B")
                {
                    isEnable = false;
                }
            }
            lblTime.Visible = isEnable;
            numTime.Visible = isEnable;
            label21.Visible = isEnable;
        }
    }
}
