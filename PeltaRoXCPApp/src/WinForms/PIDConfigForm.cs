/*
 * Edits the PID instruction of a ladder cell by mapping the form's controls onto the instruction's
 * extended register block and back. The nested PIDInstDataZone exposes each register word of that
 * block as a typed property. InstDataZoneToControlVal loads the block into the controls,
 * ControlValToInstDataZone writes them back, and SetInstruction and GetInstStr move the four
 * operand texts. Setting the parameter operand text starts a worker thread that reads a register
 * from the active PLC, then marshals a summary of that reading and of the parameter table's
 * address range back onto lblParamInfo. Radio buttons and combo boxes enable or disable the panels
 * that hold the parameters for the chosen modes.
 */
using System;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

using PeltaRo.XCPApp.Common;
using static PeltaRo.XCPApp.Common.MultiLanguage;
using PeltaRo.XCPApp.XCPLC;
using System.Diagnostics;



namespace PeltaRo.XCPApp.WinForms
{
    public partial class PIDConfigForm : InstCfgBaseForm
    {
        /// <summary>
        /// Holds the single shared form. GetInstance replaces it only when it is null or has been
        /// disposed, so every caller gets the same window.
        /// </summary>
        static private PIDConfigForm _PIDConfigForm;


        /// <summary>
        /// Returns the shared form, initialised for the instruction text, ladder and cell passed
        /// in. "PID D0 D10 D4000 Y0" is handed to InitForm together with that text.
        /// </summary>
        public static PIDConfigForm GetInstance(string InstStr, Lad mLad, int mRowIndex, int mColIndex)
        {
            if (_PIDConfigForm == null || _PIDConfigForm.IsDisposed)
            {
                _PIDConfigForm = new PIDConfigForm();
            }
            // The prefix test ignores case because it runs on an upper-cased copy. Any text that
            // does not start with "PID", including "PIDX" being accepted while "XPID" is not, is
            // replaced by "???" before it reaches InitForm.
            string str = InstStr.ToUpper();
            if (!str.StartsWith("PID"))
            {
                InstStr = "???";
            }

            _PIDConfigForm.InitForm(InstStr, "PID D0 D10 D4000 Y0", mLad, mRowIndex, mColIndex, true);

            return _PIDConfigForm;
        }

        /// <summary>
        /// The constructor is private, so GetInstance is the only way to obtain the form.
        /// </summary>
        private PIDConfigForm()
        {
            // This must come first, because lblSuggestionValue and toolTipPID are created here and
            // the next line reads the label's text as the tooltip title.
            InitializeComponent();
            //配置ToolTip的标题信息
            toolTipPID.ToolTipTitle = lblSuggestionValue.Text;
        }



        /// <summary>
        /// Enables the advanced panel only when the common option is cleared, that is, when
        /// rdoAdvance is selected. The two buttons share groupBox1, so changing either one raises
        /// this event.
        /// </summary>
        private void rdoCommon_CheckedChanged(object sender, EventArgs e)
        {
            panelAdvConfig.Enabled = (!rdoCommon.Checked);
        }

        #region 内部类，用于将控件的参数与指令数据区建立联系，方便实例数据区与界面的数据交换
        /// <summary>
        /// Wraps one instruction data block and maps each property to a fixed word of
        /// OpdExtendDataArr[0].RegData. Every getter and setter works directly on that array and
        /// keeps no copy of it.
        /// </summary>
        public class PIDInstDataZone
        {
            /// <summary>
            /// Spans words 0 to 43, the highest index used by the Adv* properties. GetElecRegAddr
            /// uses it to show the table's end register, for example D4000 to D4043.
            /// </summary>
            public const int PIDParamBufSize = 44;  //PID参数表的大小

            private PIDConfigForm _Form;
            private InstDataZone _Data;
            /// <summary>
            /// Uses the block given to the constructor when there is one. Otherwise it reads the
            /// owning form's InstExData each time, so it follows whatever block the form currently
            /// holds.
            /// </summary>
            private InstDataZone InstExData
            {
                get
                {
                    if (this._Data == null)
                    {
                        return this._Form.InstExData;
                    }
                    return this._Data;
                }
            }
            //采样时间        应小于PID控制器周期  

            public uint SampleTimer
            {
                get
                {
                    // Joins word 1 as the high half and word 0 as the low half. Word 0 is cast to
                    // UInt16 first so that a negative low word, such as -1 (0xFFFF), does not
                    // sign-extend over the high half.
                    return (uint)(InstExData.OpdExtendDataArr[0].RegData[1] << 16 | (UInt16)InstExData.OpdExtendDataArr[0].RegData[0]);
                }
                set
                {
                    // Splits the value across two words, low half first. For example, 70000
                    // (0x00011170) stores 0x1170 in word 0 and 1 in word 1.
                    InstExData.OpdExtendDataArr[0].RegData[0] = (Int16)(value & 0xffff);
                    InstExData.OpdExtendDataArr[0].RegData[1] = (Int16)((value >> 16) & 0xffff);
                }
            }

            //控制方式设置 16bit     //见图7.2.1(1)
            public Int16 ModeSet
            {
                get
                {
                    return InstExData.OpdExtendDataArr[0].RegData[2];
                }
                set
                {
                    InstExData.OpdExtendDataArr[0].RegData[2] = value;
                }
            }

            //比例系数         0~32767
            public Int16 KP
            {
                get
                {
                    return InstExData.OpdExtendDataArr[0].RegData[3];
                }
                set
                {
                    InstExData.OpdExtendDataArr[0].RegData[3] = value;
                }
            }
            //积分系数              0~32767
            public Int16 TI
            {
                get
                {
                    return InstExData.OpdExtendDataArr[0].RegData[4];
                }
                set
                {
                    InstExData.OpdExtendDataArr[0].RegData[4] = value;
                }
            }
            //微分系数                  0~32767
            public Int16 TD
            {
                get
                {
                    return InstExData.OpdExtendDataArr[0].RegData[5];
                }
                set
                {
                    InstExData.OpdExtendDataArr[0].RegData[5] = value;
                }
            }
            //输出上下限            0~32767
            public Int16 PIDLimit
            {
                get
                {
                    return InstExData.OpdExtendDataArr[0].RegData[6];
                }
                set
                {
                    InstExData.OpdExtendDataArr[0].RegData[6] = value;
                }
            }

            //死区范围                    0~32767
            public Int16 DeadSection
            {
                get
                {
                    return InstExData.OpdExtendDataArr[0].RegData[7];
                }
                set
                {
                    InstExData.OpdExtendDataArr[0].RegData[7] = value;
                }
            }

            //启用无超调功能       1-启用无超调功能；0-不启用
            public Int16 EnOvershoot
            {
                get
                {
                    return InstExData.OpdExtendDataArr[0].RegData[9];
                }
                set
                {
                    InstExData.OpdExtendDataArr[0].RegData[9] = value;
                }
            }
            //抑制超调时，每个控制周期的输出增加量。取值范围：1~100。 [高字节]
            private Int16 NoOvershootAdd1
            {
                // Reads the high byte of word 10 by shifting the sign-extended word right by 8.
                get
                {
                    return (Int16)(InstExData.OpdExtendDataArr[0].RegData[10] >> 8);
                }
                // Clears the high byte while keeping the low byte, then ORs the value in above it.
                // InitDefaultValue sets both halves to 1 this way, giving 0x0101.
                set
                {
                    InstExData.OpdExtendDataArr[0].RegData[10] = (Int16)(InstExData.OpdExtendDataArr[0].RegData[10] & 0xff);
                    InstExData.OpdExtendDataArr[0].RegData[10] = (Int16)(InstExData.OpdExtendDataArr[0].RegData[10] | (value << 8));
                }
            }
            //自动抑制超调的增加量。取值范围：1~100。[低字节]
            private Int16 NoOvershootAdd2
            {
                get
                {
                    return (Int16)(InstExData.OpdExtendDataArr[0].RegData[10] & 0xff);
                }
                // Masks the value to 8 bits and replaces only the low byte of word 10, leaving the
                // high byte as it was.
                set
                {
                    value = (Int16)(value & 0xff);
                    InstExData.OpdExtendDataArr[0].RegData[10] = (Int16)(InstExData.OpdExtendDataArr[0].RegData[10] & 0xff00);
                    InstExData.OpdExtendDataArr[0].RegData[10] = (Int16)(InstExData.OpdExtendDataArr[0].RegData[10] | value);
                }
            }
            public Int16 NoOvershootAdd 
            {
                get
                {
                    // Reads as 1 when the low byte is 0. Otherwise the low byte is clamped
                    // into 1..100, so 0x0101 (257) reads as 1.
                    Int16 val = (Int16)(InstExData.OpdExtendDataArr[0].RegData[10] & 0xff);
                    if (val > 100)
                    {
                        val = 100;
                    }
                    else if (val < 1)
                    {
                        val = 1;
                    }
                    return val;
                }
                // Clamps to 1..100 (150 stores 100, 0 stores 1) and then writes the whole of word
                // 10, so the high byte becomes 0.
                set
                {
                    if (value > 100)
                    {
                        value = 100;
                    }
                    else if (value < 1)
                    {
                        value = 1;
                    }
                    InstExData.OpdExtendDataArr[0].RegData[10] = value;
                }
            }
            //开始抑制超调的次数。取值范围：0~32767。
            public Int16 NoOvershootCount
            {
                get
                {
                    return InstExData.OpdExtendDataArr[0].RegData[11];
                }
                set
                {
                    InstExData.OpdExtendDataArr[0].RegData[11] = value;
                }
            }

            //模拟量输入地址
            public UInt16 AD
            {
                // The word is stored signed but read as UInt16, so the numAD range up to 65535
                // round-trips. For example, 65535 is stored as -1 and read back as 65535.
                get
                {
                    return (UInt16)(InstExData.OpdExtendDataArr[0].RegData[8]);
                }
                set
                {
                    InstExData.OpdExtendDataArr[0].RegData[8] = (Int16)value;
                }
            }

            /// <summary>
            /// Words 40 to 43 hold the advanced settings. ControlValToInstDataZone writes them only
            /// when rdoAdvance is checked.
            /// </summary>
            public Int16 AdvFilterNum
            {
                get
                {
                    return InstExData.OpdExtendDataArr[0].RegData[40];
                }
                set
                {
                    InstExData.OpdExtendDataArr[0].RegData[40] = value;
                }
            }
            public Int16 AdvTD
            {
                get
                {
                    return InstExData.OpdExtendDataArr[0].RegData[41];
                }
                set
                {
                    InstExData.OpdExtendDataArr[0].RegData[41] = value;
                }
            }
            public Int16 AdvUpperLimit
            {
                get
                {
                    return InstExData.OpdExtendDataArr[0].RegData[42];
                }
                set
                {
                    InstExData.OpdExtendDataArr[0].RegData[42] = value;
                }
            }
            public Int16 AdvLowerLimit
            {
                get
                {
                    return InstExData.OpdExtendDataArr[0].RegData[43];
                }
                set
                {
                    InstExData.OpdExtendDataArr[0].RegData[43] = value;
                }
            }

            /// <summary>
            /// Writes start-up values into a new data block through a temporary wrapper. The
            /// advanced defaults, 50 and 4095, and the count of 15 match the initial values of the
            /// matching controls.
            /// </summary>
            public static void InitDefaultValue(InstDataZone Data)
            {
                PIDConfigForm.PIDInstDataZone Temp = new PIDConfigForm.PIDInstDataZone(Data);

                //调整方向默认为：负作用
                Utility.SetBit(Temp.ModeSet, 0, 0);

                //默认为：软件PID
                Utility.SetBit(Temp.ModeSet, 0, 7);

                //默认标准功能
                Utility.SetBit(Temp.ModeSet, 0, 15);

                Temp.SampleTimer = 0;
                Temp.KP = 0;
                Temp.TI = 0;
                Temp.TD = 0;
                Temp.PIDLimit = 0;
                Temp.DeadSection = 0;
                Temp.EnOvershoot = 0;
                // These two assignments together leave word 10 as 0x0101, which the public
                // NoOvershootAdd getter reads as 1.
                Temp.NoOvershootAdd1 = 1;
                Temp.NoOvershootAdd2 = 1;
                Temp.NoOvershootCount = 15;
                Temp.AdvFilterNum = 0;
                Temp.AdvTD = 50;
                Temp.AdvUpperLimit = 4095;
                Temp.AdvLowerLimit = 0;
                Temp.AD = 0;
            }

            public PIDInstDataZone(PIDConfigForm f)
            {
                _Form = f;
            }

            public PIDInstDataZone(InstDataZone Data)
            {
                _Data = Data;
            }
        }
        #endregion

        #region IPIDControl 成员

        /// <summary>
        /// 将控件值--->属性值
        /// </summary>
        /// <param name="Data"></param>
        protected override void ControlValToInstDataZone(ref InstDataZone Data)
        {
            // Wraps the block passed by reference. Every write below lands directly in its
            // register array.
            PIDInstDataZone PIDData = new PIDInstDataZone(Data);

            // Starting from zero clears every mode bit, so only the bits set below survive.
            PIDData.ModeSet = 0x0000;
            // numSampleTimer's maximum is the UInt32 maximum, so this cast always fits. It is
            // written in both PID modes.
            PIDData.SampleTimer = (UInt32)this.numSampleTimer.Value;
            // Manual mode leaves bit 7 at 0 and writes the three gains. Auto mode sets bit 7 and
            // leaves the gain words as they were. The gain controls stop at 32767, so the Int16
            // casts fit.
            if (this.rdoHandPID.Checked == true)
            {
                PIDData.ModeSet = (Int16)Utility.SetBit(PIDData.ModeSet, 0, 7);
                PIDData.KP = (Int16)numProportion.Value;
                PIDData.TI = (Int16)numIntegral.Value;
                PIDData.TD = (Int16)numDiff.Value;
            }
            else
            {
                PIDData.ModeSet = (Int16)Utility.SetBit(PIDData.ModeSet, 1, 7);
            }
            PIDData.PIDLimit = (Int16)numPIDLimit.Value;
            PIDData.DeadSection = (Int16)numDeadSection.Value;
            // numAD allows up to 65535, which is why this cast goes to UInt16 and not to Int16.
            PIDData.AD = (UInt16)numAD.Value;

            // The same position arguments are used with GetBits in InstDataZoneToControlVal, so
            // each combo index round-trips through ModeSet.
            PIDData.ModeSet = (Int16)Utility.SetBits(PIDData.ModeSet, combAutoMethod.SelectedIndex, 9, 2);
            PIDData.ModeSet = (Int16)Utility.SetBits(PIDData.ModeSet, combAutoCtlMode.SelectedIndex, 13, 2);
            
            if (rdoPositive.Checked == true)
            {
                //调整方向为：正作用
                PIDData.ModeSet = (Int16)Utility.SetBit(PIDData.ModeSet, 1, 0);
            }
            else
            {
                //调整方向为：负作用
                PIDData.ModeSet = (Int16)Utility.SetBit(PIDData.ModeSet, 0, 0);
            }

            if (this.rdoAdvance.Checked == true)
            {
                //高级功能
                PIDData.ModeSet = (Int16)Utility.SetBit(PIDData.ModeSet, 1, 15);

                PIDData.AdvFilterNum = (Int16)numAdvFilterNum.Value;
                PIDData.AdvTD = (Int16)numAdvDiff.Value;
                PIDData.AdvUpperLimit = (Int16)numAdvUpperLimit.Value;
                PIDData.AdvLowerLimit = (Int16)numAdvLowerLimit.Value;
            }
            else
            {
                //标准功能
                PIDData.ModeSet = (Int16)Utility.SetBit(PIDData.ModeSet, 0, 15);
            }

            // Clearing rdoEnOvershoot means rdoUnOvershoot is checked. That case stores
            // EnOvershoot = 1 together with the amount and count. Otherwise only 0 is stored, and
            // the amount and count words keep their previous contents.
            if (this.rdoEnOvershoot.Checked == false)
            {
                PIDData.EnOvershoot = 1;
                PIDData.NoOvershootAdd = (Int16)numNoOvershootAdd.Value;
                PIDData.NoOvershootCount = (Int16)numNoOvershootCount.Value;
            }
            else
            {
                PIDData.EnOvershoot = 0;
            }
        }

        /// <summary>
        /// 将属性值--->控件值
        /// </summary>
        /// <param name="Data"></param>
        protected override void InstDataZoneToControlVal(InstDataZone Data)
        {
            // NumericUpDown.Value throws when it is set outside Minimum..Maximum. So each stored
            // value below is shown only if it is in range and falls back to the control's Minimum
            // otherwise.
            PIDInstDataZone PIDData = new PIDInstDataZone(Data);

            if (Utility.GetBit(PIDData.ModeSet, 7) == 0)
            {
                this.rdoHandPID.Checked = true;
            }
            else
            {
                this.rdoAutoPID.Checked = true;
            }

            // Setting the radio buttons above raises rdoHandPID_CheckedChanged, which updates the
            // panels before the values are loaded.
            this.numSampleTimer.Value = ((decimal)PIDData.SampleTimer >= this.numSampleTimer.Minimum &&
                (decimal)PIDData.SampleTimer <= this.numSampleTimer.Maximum) ?
                (decimal)PIDData.SampleTimer : this.numSampleTimer.Minimum;
            numProportion.Value = ((decimal)PIDData.KP >= this.numProportion.Minimum &&
                (decimal)PIDData.KP <= this.numProportion.Maximum) ? (decimal)PIDData.KP : this.numProportion.Minimum;
            numIntegral.Value = ((decimal)PIDData.TI >= this.numIntegral.Minimum &&
                (decimal)PIDData.TI <= this.numIntegral.Maximum) ? (decimal)PIDData.TI : this.numIntegral.Minimum;
            numDiff.Value = ((decimal)PIDData.TD >= this.numDiff.Minimum &&
                (decimal)PIDData.TD <= this.numDiff.Maximum) ? (decimal)PIDData.TD : this.numDiff.Minimum;
            numPIDLimit.Value = ((decimal)PIDData.PIDLimit >= this.numPIDLimit.Minimum &&
                (decimal)PIDData.PIDLimit <= this.numPIDLimit.Maximum) ? (decimal)PIDData.PIDLimit : this.numPIDLimit.Minimum;
            numDeadSection.Value = ((decimal)PIDData.DeadSection >= this.numDeadSection.Minimum &&
                (decimal)PIDData.DeadSection <= this.numDeadSection.Maximum) ? (decimal)PIDData.DeadSection : this.numDeadSection.Minimum;
            numAD.Value = ((decimal)PIDData.AD >= this.numAD.Minimum &&
                (decimal)PIDData.AD <= this.numAD.Maximum) ? (decimal)PIDData.AD : this.numAD.Minimum;
            
            // A field value at or beyond the item count leaves the combo with no selection.
            // combAutoMethod has two items, so a stored 2 or 3 clears it. A changed index raises
            // combAutoMethod_SelectedIndexChanged, and that handler sets gBoxOverShoot.Enabled
            // after rdoHandPID_CheckedChanged has already set it, so the combo's result wins.
            int temp = Utility.GetBits(PIDData.ModeSet, 9, 2);
            if (temp < combAutoMethod.Items.Count)
            {
                combAutoMethod.SelectedIndex = temp;
            }
            else
            {
                combAutoMethod.SelectedIndex = -1;
            }
            // combAutoCtlMode has three items, so only a stored 3 falls back to no selection.
            temp = Utility.GetBits(PIDData.ModeSet, 13, 2);
            if (temp < combAutoCtlMode.Items.Count)
            {
                combAutoCtlMode.SelectedIndex = temp;
            }
            else
            {
                combAutoCtlMode.SelectedIndex = -1;
            }
            if (Utility.GetBit(PIDData.ModeSet, 0) == 1)
            {
                this.rdoPositive.Checked = true;
            }
            else
            {
                this.rdoNegative.Checked = true;
            }
            if (Utility.GetBit(PIDData.ModeSet, 15) == 1)
            {
                this.rdoAdvance.Checked = true;
            }
            else
            {
                this.rdoCommon.Checked = true;
            }
            this.numAdvFilterNum.Value = ((decimal)PIDData.AdvFilterNum >= this.numAdvFilterNum.Minimum &&
                (decimal)PIDData.AdvFilterNum <= this.numAdvFilterNum.Maximum) ?
                (decimal)PIDData.AdvFilterNum : this.numAdvFilterNum.Minimum;
            this.numAdvDiff.Value = ((decimal)PIDData.AdvTD >= this.numAdvDiff.Minimum &&
                (decimal)PIDData.AdvTD <= this.numAdvDiff.Maximum) ? (decimal)PIDData.AdvTD : this.numAdvDiff.Minimum;
            this.numAdvUpperLimit.Value = ((decimal)PIDData.AdvUpperLimit >= this.numAdvUpperLimit.Minimum &&
                (decimal)PIDData.AdvUpperLimit <= this.numAdvUpperLimit.Maximum) ? (decimal)PIDData.AdvUpperLimit : this.numAdvUpperLimit.Minimum;
            // numAdvLowerLimit goes down only to -32767, so a stored -32768 is out of range and
            // shows as -32767, its Minimum.
            this.numAdvLowerLimit.Value = ((decimal)PIDData.AdvLowerLimit >= this.numAdvLowerLimit.Minimum &&
                (decimal)PIDData.AdvLowerLimit <= this.numAdvLowerLimit.Maximum) ? (decimal)PIDData.AdvLowerLimit : this.numAdvLowerLimit.Minimum;

            // Mirrors the write side: a stored 1 selects rdoUnOvershoot, and any other value
            // selects rdoEnOvershoot.
            if (PIDData.EnOvershoot == 1)
            {
                this.rdoUnOvershoot.Checked = true;
            }
            else
            {
                this.rdoEnOvershoot.Checked = true;
            }
            this.numNoOvershootAdd.Value = ((decimal)PIDData.NoOvershootAdd >= this.numNoOvershootAdd.Minimum &&
                (decimal)PIDData.NoOvershootAdd <= this.numNoOvershootAdd.Maximum) ?
                (decimal)PIDData.NoOvershootAdd : this.numNoOvershootAdd.Minimum;
            this.numNoOvershootCount.Value = ((decimal)PIDData.NoOvershootCount >= this.numNoOvershootCount.Minimum &&
                (decimal)PIDData.NoOvershootCount <= this.numNoOvershootCount.Maximum) ?
                (decimal)PIDData.NoOvershootCount : this.numNoOvershootCount.Minimum;
        }

        /// <summary>
        /// 设置指令参数
        /// </summary>
        protected override void SetInstruction()
        {
            // Operands are read from the ladder node in order 0 to 3: SV, PV, parameter table and
            // output. Any exception is swallowed, which can leave the later boxes empty.
            LadNode TempNode = InstExData.GetLadNode();

            //参数
            try
            {
                SetTxtErr_None();
                txtSV.Text = TempNode.GetStrOperand(0);
                txtPV.Text = TempNode.GetStrOperand(1);
                // Setting this text raises txtParam_TextChanged, which takes the instruction text
                // and starts the register read, so the output operand is set first.
                txtOutput.Text = TempNode.GetStrOperand(3);
                txtParam.Text = TempNode.GetStrOperand(2);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Clearing txtParam also raises txtParam_TextChanged when the box had text, so a register
        /// read starts here too.
        /// </summary>
        protected override void SetTxtErr_None()
        {
            txtSV.Text = "";
            txtPV.Text = "";
            txtParam.Text = "";
            txtOutput.Text = "";
        }
        
        /// <summary>
        /// Joins the four operand boxes with single spaces after "PID", for example "PID D0 D10
        /// D4000 Y0". Empty boxes leave consecutive spaces.
        /// </summary>
        protected override string GetInstStr()
        {
            string InstStr = "";
            InstStr = "PID " + txtSV.Text + " " + txtPV.Text + " "
                + txtParam.Text + " " + txtOutput.Text;
            return InstStr;
        }
        #endregion

		/// <summary>
		/// The overshoot panel is enabled only while rdoUnOvershoot is selected, the case that
		/// ControlValToInstDataZone stores as EnOvershoot = 1.
		/// </summary>
		private void rdoEnOvershoot_CheckedChanged(object sender, EventArgs e)
		{
			this.panelOvershoot.Enabled = (!rdoEnOvershoot.Checked);
		}

		/// <summary>
		/// Manual mode enables the gain panel and disables the AD panel and the overshoot group,
		/// and auto mode does the reverse. Both buttons share groupBox3, so selecting either one
		/// raises this handler.
		/// </summary>
		private void rdoHandPID_CheckedChanged(object sender, EventArgs e)
		{
			this.panelPIDCfg.Enabled = rdoHandPID.Checked;
            this.panelAD.Enabled = !rdoHandPID.Checked;
            this.gBoxOverShoot.Enabled = !rdoHandPID.Checked;
		}

        /// <summary>
        /// The instruction text is captured here on the UI thread because the worker reads it from
        /// _ParamInstStr, not from the text boxes. Each change starts a new thread.
        /// </summary>
        private void txtParam_TextChanged(object sender, EventArgs e)
        {
            _ParamInstStr = this.GetInstStr();
            MyThread GetBitThread = new MyThread("Thread_GetElecRegAddr",
            new MyThread.ThreadEventHandler(GetElecRegAddr), 0, 1);
            GetBitThread.Start();
        }


        /// <summary>
        /// 读取PLC中保持寄存器的首地址，并显示
        /// </summary>
        private void GetElecRegAddr()
        {
            ErrCodeEnum Err;
            Int16 PLCHoldMemAddr;

            // Runs on the worker thread and talks to the active PLC, so a slow or failed link
            // delays only the label. On any error code the text says the address could not be
            // read.
            Err = XCPProject.ActivePLC.Comms.ReadPLCReg((UInt16)SpecRegAddrEnum.HoldMem_D, out PLCHoldMemAddr);
            string str = LangPIDConfigForm.HoldMemRegAddr;
            if (Err == ErrCodeEnum.NONE_ERR)    //读取成功
            {
                str += ":D" + PLCHoldMemAddr.ToString() + "\r\n";
            }
            else
            {
                str += ":" + LangPIDConfigForm.CantRead + "\r\n";
            }

            //并显示PID参数表范围
            str += LangPIDConfigForm.RegRange + ":";

            //读取当前D组件的地址
            LadNode Node = new LadNode("");
            // Parses the captured instruction text into a fresh node. The range is added only when
            // parsing reports OK, so otherwise the text ends after the colon.
            Node.EditLadNode(_ParamInstStr);
            if ((UInt16)Node.NodeInfo == (UInt16)ErrCodeEnum.OK)
            {
                // Operand index 2 is the parameter table. For example, D4000 gives "D4000 -
                // D4043".
                str += "D" + Node.OperandCode[2].Code.RegNo + " - D" + (Node.OperandCode[2].Code.RegNo
                + PIDConfigForm.PIDInstDataZone.PIDParamBufSize - 1);
            }

            try
            {
                // Updates the label directly when already on the UI thread. Otherwise it queues
                // the update with BeginInvoke. Exceptions, such as those raised once the form's
                // handle is gone, are only logged.
                if (!InvokeRequired)
                {
                    RefreshlblParamInfo(str);
                }
                else
                {
                    ShowlblInfoHandle fn = new ShowlblInfoHandle(RefreshlblParamInfo);
                    BeginInvoke(fn, new object[] { str });
                }
            }
            catch (Exception ex)
            {
                Utility.Debug(ex);
            }
        }

        /// <summary>
        /// Written by txtParam_TextChanged on the UI thread and read by GetElecRegAddr on workers,
        /// hence volatile. A worker that starts late can see a newer string than the one that
        /// started it.
        /// </summary>
        private volatile string _ParamInstStr = "";
        private delegate void ShowlblInfoHandle(string str);
        private void RefreshlblParamInfo(string str)
        {
            lblParamInfo.Text = str;
        }

        /// <summary>
        /// The control-mode combo is usable only for method index 1. The overshoot group is enabled
        /// exactly when that combo is not.
        /// </summary>
        private void combAutoMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            combAutoCtlMode.Enabled = (combAutoMethod.SelectedIndex == 1);
            gBoxOverShoot.Enabled = !combAutoCtlMode.Enabled;
        }
    }
}
