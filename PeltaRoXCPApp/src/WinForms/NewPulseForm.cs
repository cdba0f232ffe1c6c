#region << 文 件 说 明 >>
/*----------------------------------------------------------------
// 文件名称：NewPulseForm
// 功能描述：脉冲输出设置
//----------------------------------------------------------------*/
#endregion

using System;
using System.Collections.Generic;

using System.Windows.Forms;
using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 脉冲输出设置
    /// </summary>
    public partial class NewPulseForm : InstCfgBaseForm
    {
        /// <summary>
        /// Texts for this form. The ToString overrides of the instruction classes below read it, so
        /// those names appear in combSelInst and follow the active language.
        /// </summary>
        public static MultiLanguage.LangNewPulseFormStruct Lang = MultiLanguage.LangNewPulseConfigForm;
        /// <summary>
        /// 脉 冲 类
        /// </summary>
        /// <remarks>2008-8-13</remarks>
        public class PulsePerce
        {
            /// <summary>
            /// StartFreq, EndFreq and PulseCount are each stored as two Int16 cells, so one segment
            /// fills the six cells counted by Length. The frequencies are cast to Int32 and back
            /// when stored.
            /// </summary>
            public UInt32 StartFreq;//起始频率
            public UInt32 EndFreq;//结束频率
            public Int32 PulseCount;//脉 冲 数
            /// <summary>
            /// 数据数组中基序
            /// </summary>
            public static int Length = 6;
            #region 接口函数..................................
            /// <summary>
            /// 将本体的数据成员写入short数组的指定位置
            /// </summary>
            /// <param name="arr">short数组</param>
            /// <param name="index">起始位置</param>
            /// <remarks>2010.11.27</remarks>
            public void ToArray(Int16[] arr, int index)
            {
                // Segment layout relative to index: start frequency at +0, end frequency at +2,
                // pulse count at +4. For example, index 8 fills cells 8 to 13.
                Utility.IntToArr((Int32)StartFreq, arr, index);
                Utility.IntToArr((Int32)EndFreq, arr, index + 2);
                Utility.IntToArr(PulseCount, arr, index + 4);
            }
            /// <summary>
            /// 将本体的数据成员从short数组的指定位置开始读入
            /// </summary>
            /// <param name="arr">short数组</param>
            /// <param name="index">起始位置</param>
            /// <remarks>2010.11.27</remarks>
            public void FromArray(Int16[] arr, int index)
            {
                // Reads the same +0/+2/+4 layout that ToArray writes, so a FromArray followed by
                // ToArray at the same index gives back the same cells.
                this.StartFreq = (UInt32)Utility.ConvToInt(arr, index);
                this.EndFreq = (UInt32)Utility.ConvToInt(arr, index + 2);
                this.PulseCount = Utility.ConvToInt(arr, index + 4);
            }
            /// <summary>
            /// 将本体的数据成员拷贝到data对象
            /// </summary>
            /// <param name="data">目标PulsePerce对象</param>
            /// <remarks>2008-8-13</remarks>
            public void CopyTo(PulsePerce data)
            {
                // Copies field by field into an existing object, so the caller keeps its own
                // reference and no new PulsePerce is made.
                data.StartFreq = this.StartFreq;
                data.EndFreq = this.EndFreq;
                data.PulseCount = this.PulseCount;
            }
            #endregion
        }

        /// <summary>
        /// 脉冲接口指令基类
        /// </summary>
        /// <remarks>2008-8-14</remarks>
        class PTOBase
        {
            /// <summary>
            /// Shared by every PTOBase instance. InitControl must set it before any subclass is
            /// built, because each constructor reads this form's text boxes.
            /// </summary>
            public static NewPulseForm _Form;
            #region                 -- 变 量 定 义 --
            public string InstName;//指令名字
            /// <summary>
            /// Text boxes in operand order. The position in this array is the operand index used by
            /// SetInstruction and GetInstStr, so changing the order changes the instruction text.
            /// </summary>
            protected TextBox[] txtArr;//地址输入框
            protected bool IsDirection;//方向输出
            #endregion

            #region                                 -- 函 数 定 义 --
            /// <summary>
            /// 设置控件显示值
            /// </summary>
            /// <param name="Node">显示与此指令相关的内容</param>
            /// <remarks>2008-8-14</remarks>
            public void SetInstruction(LadNode Node)
            {
                //设置地址输入框
                for (int i = 0; i < txtArr.Length; i++)
                {
                    // Operand i of the node goes to box i. If the node has fewer operands than the
                    // array has boxes, what happens depends on LadNode. Exceptions here are
                    // swallowed by the form's SetInstruction.
                    txtArr[i].Text = Node.GetStrOperand(i);
                }
            }
            /// <summary>
            /// 获取指令字符串
            /// </summary>
            /// <returns>指令字符串</returns>
            /// <remarks>2008-8-14</remarks>
            public string GetInstStr()
            {
                //获取指令字符串
                string Instr = InstName + " ";
                // Joins the name and every box text with single spaces and leaves a trailing
                // space. For example, PTO with D0 and Y0 gives "PTO D0 Y0 ".
                for (int i = 0; i < txtArr.Length; i++)
                {
                    Instr = Instr + txtArr[i].Text + " ";
                }
                return Instr;
            }
            /// <summary>
            /// 设置方向输出是否可见
            /// </summary>
            /// <remarks>2008-8-14</remarks>
            public virtual void SetVisible()
            {
                // The direction box shows only for the *_Direct variants. The signal box is hidden
                // here, and only PTO_Signal shows it again after calling this base method.
                SettxtDirectVisible(IsDirection);
                //脉冲信号不可见
                _Form.lblSignal.Visible = false;
                _Form.txtSignal.Visible = false;
            }
            /// <summary>
            /// 设置方向信号是否可见
            /// </summary>
            /// <param name="vis">是否可见</param>
            /// <remarks>2008-8-14</remarks>
            protected void SettxtDirectVisible(bool vis)
            {
                _Form.lblDirect.Visible = vis;
                _Form.txtDirect.Visible = vis;
            }
            #endregion

            #region  接口函数
            /// <summary>
            /// 获得脉冲基类
            /// </summary>
            /// <param name="n">梯形图节点</param>
            /// <returns>脉冲指令基类</returns>
            /// <remarks>2008-8-14</remarks>
            public static PTOBase GetPTO(LadNode n)
            {
                // Picks the class from the operator and the operand count. Two operands give the
                // plain PTO or PTOA. For PTO, a second operand starting with "X" means a signal
                // input, and anything else means a direction output. Any other operator falls back
                // to PTO.
                if (n.Operator.Equals("PTO"))
                {
                    if (n.GetOperandCount() == 2)
                    {
                        // Covers "PTO D0 Y0". A three-operand line such as "PTO D0 X1 Y0" reaches
                        // the "X" test below.
                        return new PTO();
                    }
                    if (n.GetStrOperand(1).Substring(0, 1) == "X")
                    {
                        return new PTO_Signal();
                    }
                    else
                    {
                        return new PTO_Direct();
                    }
                }
                else if (n.Operator.Equals("PTOA"))
                {
                    if (n.GetOperandCount() == 2)
                    {
                        return new PTOA();
                    }
                    else
                    {
                        return new PTOA_Direct();
                    }
                }
                return new PTO();
            }
            #endregion
        }

        /// <summary>
        /// PTO指令
        /// </summary>
        /// <remarks>2008-8-14</remarks>
        class PTO : PTOBase
        {
            public override string ToString()
            {
                // Used as the display text of this item in combSelInst.
                return Lang.PTO;
            }
            public PTO()
            {
                // Operand order: data address, then output.
                txtArr = new TextBox[2];
                txtArr[0] = _Form.txtDataAddr;
                txtArr[1] = _Form.txtOutput;

                IsDirection = false;
                InstName = "PTO";
            }
        }

        /// <summary>
        /// PTO_Signal指令
        /// </summary>
        /// <remarks>2008-8-14</remarks>
        class PTO_Signal : PTOBase
        {
            public override string ToString()
            {
                return Lang.PTO_Signal;
            }
            public PTO_Signal()
            {
                // Operand order: data address, signal, output. The signal comes second, which
                // matches the test in GetPTO on operand 1.
                txtArr = new TextBox[3];
                txtArr[0] = _Form.txtDataAddr;
                txtArr[1] = _Form.txtSignal;
                txtArr[2] = _Form.txtOutput;

                IsDirection = false;
                InstName = "PTO";
            }

            /// <summary>
            /// Calls the base method first so the direction box gets hidden, then shows the signal
            /// box that the base method hid.
            /// </summary>
            public override void SetVisible()
            {
                base.SetVisible();

                //脉冲信号可见
                _Form.lblSignal.Visible = true;
                _Form.txtSignal.Visible = true;
            }
        }

        /// <summary>
        /// PTO_Direct指令
        /// </summary>
        /// <remarks>2008-8-14</remarks>
        class PTO_Direct : PTOBase
        {
            public override string ToString()
            {
                return Lang.PTO_Direct;
            }
            public PTO_Direct()
            {
                // Operand order: data address, output, direction. The direction comes last, unlike
                // the signal in PTO_Signal.
                txtArr = new TextBox[3];
                txtArr[0] = _Form.txtDataAddr;
                txtArr[1] = _Form.txtOutput;
                txtArr[2] = _Form.txtDirect;

                IsDirection = true;
                InstName = "PTO";
            }
        }

        /// <summary>
        /// PTOA指令
        /// </summary>
        /// <remarks>2008-8-14</remarks>
        class PTOA : PTOBase
        {
            public override string ToString()
            {
                return Lang.PTOA;
            }
            public PTOA()
            {
                // Same boxes as PTO, but the InstName is PTOA. The form uses that name to show the
                // initial pulse count box and to run the PTOA pulse count check.
                txtArr = new TextBox[2];
                txtArr[0] = _Form.txtDataAddr;
                txtArr[1] = _Form.txtOutput;

                IsDirection = false;
                InstName = "PTOA";
            }
        }

        /// <summary>
        /// PTOA_Direct指令
        /// </summary>
        /// <remarks>2008-8-14</remarks>
        class PTOA_Direct : PTOBase
        {
            public override string ToString()
            {
                return Lang.PTOA_Direct;
            }
            public PTOA_Direct()
            {
                // InstName is "PTOA", the same as PTOA, so every test of InstName == "PTOA" in the
                // form also holds for this variant.
                txtArr = new TextBox[3];
                txtArr[0] = _Form.txtDataAddr;
                txtArr[1] = _Form.txtOutput;
                txtArr[2] = _Form.txtDirect;

                IsDirection = true;
                InstName = "PTOA";
            }
        }

        /// <summary>
        /// Header size in 32-bit values. Times two, it gives the 8 Int16 cells before the first
        /// segment: section count at 0, total pulse at 2, direction at 4 and down frequency at 6.
        /// </summary>
        public const int RegHeadCount = 4;
        /// <summary>
        /// Segments being edited. The grid, the chart and the saved data are all built from this
        /// list, and it is rebuilt from the data zone each time the form loads.
        /// </summary>
        public List<PulsePerce> lstPulse = new List<PulsePerce>();
        private const int MaxSectionCount = 255;
        private const int SectionCountIndex = 0;
        private static NewPulseForm _NewPluseForm;
        /// <summary>
        /// The instruction variant chosen in combSelInst. It is set in the SelectedIndexChanged
        /// handler, and InitDG, CheckInput and GetInstStr all read it.
        /// </summary>
        private PTOBase SelPulseInst;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <remarks>2008-8-16</remarks>
        private NewPulseForm()
        {
            // The Designer code has to run first; it creates the tool strip text box used on the
            // next line.
            InitializeComponent();
            // Mono 按文字宽度排列工具条中的文本框（空时几乎没有宽度）：给它最小宽度
            tooltxtInitPulseCount.TextBox.MinimumSize = new System.Drawing.Size(60, 0);
        }
        /// <summary>
        /// 初始化控件值
        /// </summary>
        /// <param name="Data">节点数据</param>
        /// <remarks>2008-8-14</remarks>
        private void InitControl(InstDataZone data)
        {
            // The combo is filled only on the first load of this form instance. Later loads reuse
            // the same five items and the same embedded chart.
            if (this.combSelInst.Items.Count == 0)
            {
                // Has to come before the constructors below, because they read this form's text
                // boxes through _Form.
                PTOBase._Form = this;
                this.combSelInst.Items.Add(new PTO());
                this.combSelInst.Items.Add(new PTO_Signal());
                this.combSelInst.Items.Add(new PTO_Direct());
                this.combSelInst.Items.Add(new PTOA());
                this.combSelInst.Items.Add(new PTOA_Direct());
                //嵌入图表
                Utility.FormDockToPanel(PulseChartForm.GetInstance(), panel1, false);
            }

            for (int i = 0; i < combSelInst.Items.Count; i++)
            {
                // Compares types only: GetPTO builds a throwaway object that is used to find the
                // matching combo item.
                if (((PTOBase)combSelInst.Items[i]).GetType().Equals(
                    PTOBase.GetPTO(data.GetLadNode()).GetType()))
                {
                    combSelInst.SelectedIndex = i;
                    return;
                }
            }
            // Fallback to the first item when no item has a matching type.
            combSelInst.SelectedIndex = 0;
        }

        /// <summary>
        /// 显示指令
        /// </summary>
        /// <remarks>2008-8-14</remarks>
        protected override void SetInstruction()
        {
            // On any exception, the boxes stay cleared or partly filled.
            try
            {
                SetTxtErr_None();
                SelPulseInst.SetInstruction(InstExData.GetLadNode());
            }
            catch (Exception)
            {
            }
        }
        protected override void SetTxtErr_None()
        {
            // Resets every input to empty or zero, including direction index 0 and down frequency
            // 0. Callers that load stored values have to set them after this runs.
            txtDataAddr.Text = "";
            txtSignal.Text = "";
            txtOutput.Text = "";
            txtDirect.Text = "";
            numDownFreq.Value = 0;
            combDirection.SelectedIndex = 0;
        }

        /// <summary>
        /// 获取指令构成的字符串
        /// </summary>
        /// <returns>指令构成的字符串</returns>
        /// <remarks>2008-8-14</remarks>
        protected override string GetInstStr()
        {
            return SelPulseInst.GetInstStr();
        }

        /// <summary>
        /// 选择不同的脉冲接口指令
        /// </summary>
        /// <remarks>2008-8-14</remarks>
        private void combSelInst_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switches the active variant. Every later GetInstStr, CheckInput and chart draw
            // follows this item.
            SelPulseInst = (PTOBase)combSelInst.Items[combSelInst.SelectedIndex];
            SelPulseInst.SetVisible();
            //显示或隐藏初始化个数
            tooltxtInitPulseCount.Visible = SelPulseInst.InstName.Equals("PTOA");
            toolStripButton2.Visible = tooltxtInitPulseCount.Visible;
            //画图
            InitDG();
        }
        /// <summary>
        /// 检测sectionCount等于2的情况
        /// </summary>
        private void CheckTotalPulseEnable()
        {
            // Disabled by default. The total pulse box is only enabled for the exact three-segment
            // shape below.
            txtTotalPulse.Enabled = false;
            if (lstPulse.Count != 3)
            {
                return;
            }
            // The middle segment must have pulse count 0 to qualify.
            if (lstPulse[1].PulseCount != 0)
            {
                return;
            }
            else
            {
                // Needs a flat middle segment that starts at the first segment's end frequency,
                // plus either a first segment that does not fall and a third that does not rise,
                // or a first that does not rise and a third that does not fall. For example,
                // 0→1000, 1000→1000 with 0 pulses, then 1000→0 enables the box.
                txtTotalPulse.Enabled = (lstPulse[1].StartFreq == lstPulse[1].EndFreq) &&
                    (lstPulse[0].EndFreq == lstPulse[1].StartFreq) && (lstPulse[1].EndFreq == lstPulse[1].StartFreq) &&
                    ((lstPulse[0].StartFreq <= lstPulse[0].EndFreq) && (lstPulse[2].StartFreq >= lstPulse[2].EndFreq) ||
                    (lstPulse[0].StartFreq >= lstPulse[0].EndFreq) && !(lstPulse[2].StartFreq > lstPulse[2].EndFreq));
            }
        }

        public void InitDG()
        {
            // Remembers the selected row and clamps it to the new last row. For example, if row 4
            // was selected and the list now has 3 segments, row index 2 is selected again.
            int index = -1;
            if (DG.CurrentCell != null)
            {
                index = DG.CurrentCell.RowIndex;
                if (index >= lstPulse.Count)
                {
                    index = lstPulse.Count - 1;
                }
            }
            int totalPulseCount = 0;
            // Sets the grid size directly from the list, and then every cell is rewritten from
            // lstPulse.
            DG.RowCount = lstPulse.Count;
            for (int i = 0; i < lstPulse.Count; i++)
            {
                // Column 0 shows the 1-based segment number, not data from the segment.
                DG[0, i].Value = i + 1;
                DG[1, i].Value = lstPulse[i].StartFreq;
                DG[2, i].Value = lstPulse[i].EndFreq;
                DG[3, i].Value = lstPulse[i].PulseCount;
                totalPulseCount += lstPulse[i].PulseCount;
            }
            if (index > -1)
            {
                DG.CurrentCell = DG[0, index];
            }
            RefreshlblRegUsedRange();

            int count;
            // If the text does not parse, count stays 0, so the chart is drawn with an initial
            // count of 0.
            int.TryParse(this.tooltxtInitPulseCount.Text, out count);
            // Redraws the embedded chart from the segments, the direction index and whether the
            // variant is PTOA.
            PulseChartForm.GetInstance().Draw(lstPulse, this.combDirection.SelectedIndex, SelPulseInst.InstName.Equals("PTOA"), count);

            CheckTotalPulseEnable();
        }

        private void toolBtnAdd_Click(object sender, EventArgs e)
        {
            // The count is checked before the new segment is added.
            if (lstPulse.Count > MaxSectionCount)
            {
                Utility.ShowInfoMsg(string.Format("section count must be less than {0}", MaxSectionCount));
                return;
            }
            PulsePerce pp = new PulsePerce();
            lstPulse.Add(pp);
            //取出第一段的终点地址作为第二段的起始地址
            if (lstPulse.Count > 1)
            {
                // The new segment starts where the previous one ends, so the default curve is
                // continuous.
                pp.StartFreq = this.lstPulse[lstPulse.Count - 2].EndFreq;
            }
            // The dialog edits pp in place and gets InitDG and CheckInput as callbacks. On OK the
            // new last row is selected; on cancel the segment added above is taken out again.
            if (EditPulsePieceForm.GetInstance(ref pp, 1, this.InitDG, new EditPulsePieceForm.delegateCheckInput(CheckInput)).ShowDialog(this) == DialogResult.OK)
            {
                DG.CurrentCell = DG[0, DG.RowCount - 1];
            }
            else
            {
                lstPulse.Remove(pp);
            }
            //强制重画图
            InitDG();
        }

        /// <summary>
        /// 编辑某一行的设置
        /// </summary>
        private void EditPulsePiece()
        {
            if (DG.CurrentCell != null)
            {
                // The PulsePerce object in the list is edited in place, so there is no need to
                // copy it back.
                PulsePerce pp = lstPulse[DG.CurrentCell.RowIndex];
                // The clicked column index minus one is passed, because column 0 is the segment
                // number. For example, a click in the start frequency column (1) passes 0.
                EditPulsePieceForm.GetInstance(ref pp, DG.CurrentCell.ColumnIndex - 1, this.InitDG, new EditPulsePieceForm.delegateCheckInput(CheckInput)).ShowDialog();
                InitDG();
            }
        }

        /// <summary>
        /// 检测数据的合法性
        /// </summary>
        /// <param name="errStr">错误提示</param>
        /// <returns>检测通过返回true 否则返回false</returns>
        bool CheckInput(out string errStr)
        {
            // Only PTOA and PTOA_Direct get this check. Other variants always pass.
            if (this.SelPulseInst.InstName == "PTOA")
            { //PTOA指令检测输出脉冲是否重复
                for (int i = 0; i < lstPulse.Count - 1; i++)
                {
                    // Rejects two adjacent segments with the same non-zero pulse count. For
                    // example, if rows 2 and 3 both hold 500, the message names segments 2 and 3
                    // and the value 500.
                    if (lstPulse[i].PulseCount != 0 && lstPulse[i].PulseCount == lstPulse[i + 1].PulseCount)
                    {
                        errStr = string.Format("{0}\r\n{1} {2} - {3} {4}:{5} {6}",
                            Lang.PTOAPulseCountLimit, DG.Columns[0].HeaderText, i + 1, DG.Columns[0].HeaderText, i + 1 + 1,
                            DG.Columns[3].HeaderText, lstPulse[i].PulseCount);
                        return false;
                    }
                }
            }
            // The out parameter must be set on the success path too.
            errStr = "";
            return true;
        }

        private void toolBtnEdit_Click(object sender, EventArgs e)
        {
            EditPulsePiece();
        }

        private void DG_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            EditPulsePiece();
        }

        private void toolBtnDelete_Click(object sender, EventArgs e)
        {
            if (DG.CurrentCell != null)
            {
                // The row index matches the list index because InitDG fills row i from
                // lstPulse[i]. The InitDG call below clamps the selection if the last row was
                // removed.
                lstPulse.RemoveAt(DG.CurrentCell.RowIndex);
                InitDG();
            }
        }

        private void toolBtnUp_Click(object sender, EventArgs e)
        {
            if (DG.CurrentCell != null)
            {
                if (DG.CurrentCell.RowIndex > 0)
                {
                    // The grid is not refreshed until InitDG, so CurrentCell.RowIndex is still the
                    // old row when RemoveAt and Insert read it.
                    PulsePerce pp = lstPulse[DG.CurrentCell.RowIndex];
                    lstPulse.RemoveAt(DG.CurrentCell.RowIndex);
                    lstPulse.Insert(DG.CurrentCell.RowIndex - 1, pp);
                    InitDG();
                    // InitDG brings the selection back to the old row, and this line then moves it
                    // up to follow the segment that was moved.
                    DG.CurrentCell = DG[0, DG.CurrentCell.RowIndex - 1];
                }
            }
        }

        private void toolBtnDown_Click(object sender, EventArgs e)
        {
            if (DG.CurrentCell != null)
            {
                // Stops at the last row, so Insert at RowIndex + 1 stays within the list after the
                // removal.
                if (DG.CurrentCell.RowIndex < DG.RowCount - 1)
                {
                    PulsePerce pp = lstPulse[DG.CurrentCell.RowIndex];
                    lstPulse.RemoveAt(DG.CurrentCell.RowIndex);
                    lstPulse.Insert(DG.CurrentCell.RowIndex + 1, pp);
                    InitDG();
                    // Same as moving up: InitDG keeps the old row selected, then the selection
                    // moves one row down.
                    DG.CurrentCell = DG[0, DG.CurrentCell.RowIndex + 1];
                }
            }
        }

        protected override ErrCodeEnum ChangeDataSize(InstDataZone Data)
        {
            // Returned without any change when there is no active PLC, or when operand 0 does not
            // give a plain register.
            ErrCodeEnum err = ErrCodeEnum.Common;//返回错误码
            //没有plc不改变
            if (XCPProject.ActivePLC == null)
            {
                return err;
            }

            bool isFlag;
            // Operand 0 is the data address, and its first register holds the section count. That
            // is why SectionCountIndex is both the operand index and the array offset.
            int sectionCountReg = Data.GetLadNode().GetOperandRegAddr(XCPProject.ActivePLC, SectionCountIndex, out isFlag);
            if (!isFlag)
            {
                int secCount;
                // Resizes the extended data only after a good read with a count from 0 to 255.
                // Otherwise the read error code is returned and the size is left as it was.
                err = XCPProject.ActivePLC.Comms.ReadPLCReg(sectionCountReg, out secCount);
                //允许从PLC中读取脉冲个数
                if (err == ErrCodeEnum.OK && secCount >= 0 && secCount <= MaxSectionCount)
                {
                    ChangeOpdExtendDataSize(Data, secCount);
                }
            }
            return err;
        }
        /// <summary>
        /// 从控件状态收集数据到 InstDataZone 类
        /// </summary>
        /// <param name="Data">指令数据区</param>
        /// <remarks>2008-8-14</remarks>
        protected override void ControlValToInstDataZone(ref InstDataZone Data)
        {
            //清 0
            Int16[] regArr = Data.OpdExtendDataArr[0].RegData;
            // Clears every cell so nothing from the old settings stays in the header or the
            // segment area.
            Array.Clear(regArr, 0, regArr.Length);

            SetSectionCount(Data, lstPulse.Count);
            int totalPulse;
            int.TryParse(this.txtTotalPulse.Text, out totalPulse);
            // The total pulse count is saved only when CheckTotalPulseEnable enabled the box.
            // Otherwise 0 is written, and an unparsable text also gives 0.
            SetTotalPulseCount(Data, this.txtTotalPulse.Enabled ? totalPulse : 0);
            SetDownFreq(Data, (int)this.numDownFreq.Value);
            SetDirection_Pulse0(Data, this.combDirection.SelectedIndex);

            // Resizes the extended data to fit lstPulse and writes the segments after the header.
            PulseToLstInstExData(ref Data);
            
            // The initial pulse count text is kept in Tag only for the PTOA variants. For the
            // others, Tag is cleared to null.
            Data.Tag = tooltxtInitPulseCount.Visible ? tooltxtInitPulseCount.Text : null;
        }

        /// <summary>
        /// 从 InstDataZone 类简化数据到控件状态
        /// </summary>
        /// <param name="Data">指令数据区</param>
        /// <remarks>2008-8-14</remarks>
        protected override void InstDataZoneToControlVal(InstDataZone Data)
        {
            //初始化控件
            this.InitControl(Data);

            // Runs after InitControl has picked the variant and before the header values are
            // loaded, because it resets direction and down frequency to defaults first.
            SetInstruction();
            this.txtTotalPulse.Text = GetTotalPulseCount(Data).ToString();
            Utility.SetUIControl(numDownFreq, GetDownFreq(Data));
            Utility.SetUIControl(combDirection, GetDirection_Pulse0(Data));

            // With no stored Tag the box shows "0". Its TextChanged handler redraws the grid and
            // chart.
            tooltxtInitPulseCount.Text = (Data.Tag == null) ? "0" : Data.Tag.ToString();
            //初始化表格
            InstExDataToLstPulse(Data);
            // The final redraw, using the segment list that was just loaded.
            InitDG();
        }
        /// <summary>
        /// 从 InstDataZone 类的 InstExData 中读取置数扩展数据到 LstPulse
        /// </summary>
        /// <param name="Data">指令数据区</param>
        /// <remarks>2008-8-14</remarks>
        private void InstExDataToLstPulse(InstDataZone Data)
        {
            // Cleared first, so the list holds only what the stored array has.
            lstPulse.Clear();

            //读取PTO指令的信息并显示出来
            Int16[] regArr = Data.OpdExtendDataArr[0].RegData;
            //整个PTO指令的长度
            int instLen = GetPulsePerceCount(regArr.Length) * PulsePerce.Length + RegHeadCount * 2;//包括头的16位寄存器数
            // Segments start at cell 8 and advance 6 cells each. With 3 segments, they are read at
            // 8, 14 and 20.
            for (int i = RegHeadCount * 2; i < instLen; i += PulsePerce.Length)
            {
                PulsePerce pp = new PulsePerce();
                pp.FromArray(regArr, i);
                lstPulse.Add(pp);
            }
        }
        /// <summary>
        /// 刷新当前界面中显示的参数信息到InstDataZone的InstExData中（是直接参数名，不是寄存器参数名…唉）
        /// </summary>
        /// <param name="Data">指令数据区</param>
        /// <remarks>2010-11-27</remarks>
        private void PulseToLstInstExData(ref InstDataZone Data)
        {
            // Sizes the array for the current count with GetUsedCount, then reads the array back
            // after the resize, because ChangeOpdExtendDataSize replaces OpdExtendDataArr[0].
            ChangeOpdExtendDataSize(Data, this.lstPulse.Count);
            Int16[] regArrPulse = Data.OpdExtendDataArr[0].RegData;
            //整个PTO指令的长度
            int index = 0;
            int instLen = lstPulse.Count * PulsePerce.Length + RegHeadCount * 2;//包括头的16位寄存器数
            for (int i = RegHeadCount * 2; i < instLen; i += PulsePerce.Length)
            {
                // index follows the list and i follows the cells. With 2 segments, lstPulse[0]
                // goes to 8 and lstPulse[1] to 14.
                lstPulse[index++].ToArray(regArrPulse, i);
            }
        }

        #region                                 -- 接 口 函 数 --

        /// <summary>
        /// 显示指令配置窗体
        /// </summary>
        /// <param name="InstStr">指令的字符串</param>
        /// <param name="mLad">指令所属的梯形图</param>
        /// <param name="mRowIndex">指令所在的行</param>
        /// <param name="mColIndex">指令所在的列</param>
        /// <remarks>2008-8-14</remarks>
        public static NewPulseForm GetInstance(string InstStr, Lad mLad, int mRowIndex, int mColIndex)
        {
            //创建窗体
            if (_NewPluseForm == null || _NewPluseForm.IsDisposed)
            {
                // One shared form, made again only if it was never built or has been disposed.
                _NewPluseForm = new NewPulseForm();
            }
            // Compares on the uppercased text, so "pto d0 y0" and any "PTOA ..." pass unchanged.
            string instUp = InstStr.ToUpper();
            // Text not starting with PTO, also text shorter than that, is replaced by "???".
            if (!instUp.StartsWith("PTO", StringComparison.Ordinal))
            {
                InstStr = "???";
            }
            // "PTO D0 Y0" is passed as the default instruction text.
            _NewPluseForm.InitForm(InstStr, "PTO D0 Y0", mLad, mRowIndex, mColIndex, true);
            return _NewPluseForm;
        }
        #endregion

        #region InstExData...............................

        /// <summary>
        /// 获算段数
        /// </summary>
        /// <param name="data">数据区</param>
        /// <returns>段数</returns>
        /// <remarks>2008-8-15 03:39</remarks>
        private int GetSectionCount(InstDataZone data)
        {
            // Reads the 32-bit section count from cells 0 and 1. SetSectionCount writes the same
            // place.
            return Utility.ConvToInt(data.OpdExtendDataArr[0].RegData, SectionCountIndex);
        }

        /// <summary>
        /// 设置段数
        /// </summary>
        /// <param name="data">数据区</param>
        /// <remarks>2008-8-15 03:39</remarks>
        private void SetSectionCount(InstDataZone data, int value)
        {
            Utility.IntToArr(value, data.OpdExtendDataArr[0].RegData, SectionCountIndex);
        }

        /// <summary>
        /// 获算总脉冲数
        /// </summary>
        /// <param name="data">数据区</param>
        /// <returns>总脉冲数</returns>
        /// <remarks>2008-8-15 03:39</remarks>
        private int GetTotalPulseCount(InstDataZone data)
        {
            // The total pulse count takes header cells 2 and 3.
            return Utility.ConvToInt(data.OpdExtendDataArr[0].RegData, 2);
        }

        /// <summary>
        /// 设置总脉冲数
        /// </summary>
        /// <param name="data">数据区</param>
        /// <remarks>2008-8-15 03:39</remarks>
        private void SetTotalPulseCount(InstDataZone data, int value)
        {
            Utility.IntToArr(value, data.OpdExtendDataArr[0].RegData, 2);
        }

        /// <summary>
        /// 获取方向
        /// </summary>
        /// <param name="data">数据区</param>
        /// <returns></returns>
        /// <remarks>2008-8-15 03:39</remarks>
        private int GetDirection_Pulse0(InstDataZone data)
        {
            // The direction index takes cells 4 and 5. The combDirection index is stored here as
            // it is.
            return Utility.ConvToInt(data.OpdExtendDataArr[0].RegData, 4);
        }

        /// <summary>
        /// 设置方向
        /// </summary>
        /// <param name="data">数据区</param>
        /// <remarks>2008-8-15 03:39</remarks>
        private void SetDirection_Pulse0(InstDataZone data, int value)
        {
            //0,正向,1反向
            Utility.IntToArr(value, data.OpdExtendDataArr[0].RegData, 4);
        }

        /// <summary>
        /// 获取下降频率
        /// </summary>
        /// <param name="data">数据区</param>
        /// <returns></returns>
        /// <remarks>2008-8-15 03:39</remarks>
        private int GetDownFreq(InstDataZone data)
        {
            // The down frequency takes cells 6 and 7, which complete the eight-cell header.
            return Utility.ConvToInt(data.OpdExtendDataArr[0].RegData, 6);
        }

        /// <summary>
        /// 设置下降频率
        /// </summary>
        /// <param name="data">数据区</param>
        /// <remarks>2008-8-15 03:39</remarks>
        private void SetDownFreq(InstDataZone data, int value)
        {
            Utility.IntToArr(value, data.OpdExtendDataArr[0].RegData, 6);
        }
        #endregion

        private void ChangeOpdExtendDataSize(InstDataZone data, int secCount)
        {
            // Replaces element 0 with a resized instance, so any earlier reference to its RegData
            // may point to the old array.
            data.OpdExtendDataArr[0] = LadNodeOpdExpandData.NewSize(data.OpdExtendDataArr[0], GetUsedCount(secCount));
        }

        /// <summary>
        /// 获取指定PTO指令所占的short值个数
        /// </summary>
        /// <param name="N">脉冲段</param>
        /// <returns></returns>
        /// <remarks>2010.11.27</remarks>
        static int GetUsedCount(int N)
        {
            // Number of Int16 cells for N segments: 20 per segment plus 8 header cells plus 18.
            // For example, N = 3 gives 60+8+18 = 86.
            return 20 * N + RegHeadCount * 2 + 18;
        }
        /// <summary>
        /// 通过数组的大小得到实际的脉冲段数
        /// </summary>
        /// <param name="count">short数组的大小</param>
        /// <returns>脉冲段数</returns>
        /// <remarks>2010-11-27</remarks>
        static int GetPulsePerceCount(int count)
        {
            // The inverse of GetUsedCount for sizes it produced. Integer division drops any
            // remainder.
            return (count - (RegHeadCount * 2 + 18)) / 20;
        }
        /// <summary>
        /// 刷新使用寄存器的范围信息；
        /// </summary>
        private void RefreshlblRegUsedRange()
        {
            try
            {
                LadNode l = new LadNode();
                // Parses a temporary "PTO <addr> Y0" only to check and decode the data address;
                // the form's instruction is not touched.
                if (l.EditLadNode("PTO " + txtDataAddr.Text + " Y0") == ErrCodeEnum.OK)
                {
                    // Shows the first register up to the last one used. For example, register 100
                    // with 2 segments gives 100 + 66 - 1 = 165 as the end.
                    lblUsedRegRange.Text = l.GetStrOperand(0) + " - " + l.OperandCode[0].Code.RegType.ToString() + (l.OperandCode[0].Code.RegNo + GetUsedCount(lstPulse.Count) - 1);
                }
                else
                {
                    lblUsedRegRange.Text = "";
                }
            }
            catch (Exception)
            {
                // Any failure while parsing or building the label leaves it empty.
                lblUsedRegRange.Text = "";
            }
        }

        private void txtDataAddr_TextChanged(object sender, EventArgs e)
        {
            RefreshlblRegUsedRange();
        }

        private void combDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The direction changes the chart, so the whole grid and chart are rebuilt.
            InitDG();
        }

        private void NewPulseForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            string errStr;
            // Checks only when the form closes with OK. Any other way of closing skips the check.
            if (this.DialogResult == DialogResult.OK)
            {
                if (!CheckInput(out errStr))
                {
                    Utility.ShowErrMsg(errStr);
                    // Keeps the form open so the user can correct the segments.
                    e.Cancel = true;
                }
            }
        }

        private void tooltxtInitPulseCount_TextChanged(object sender, EventArgs e)
        {
            // A change in the initial pulse count changes the chart, so InitDG redraws it.
            this.InitDG();
        }

    }
}
