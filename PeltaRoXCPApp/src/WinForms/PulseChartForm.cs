/*
 * Plots a pulse profile as frequency against pulse position in a borderless form holding a single
 * ZedGraph control. GetInstance reuses one form until it is disposed, and each Draw call replaces
 * the previous curve with a new one.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using ZedGraph;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 脉冲曲线图（嵌入 NewPulseForm）：横轴为脉冲位置，纵轴为频率，每段从起始频率变到结束频率。
    /// </summary>
    public class PulseChartForm : Form
    {
        private static PulseChartForm _PulseChartForm;
        private System.ComponentModel.IContainer components = null;
        private ZedGraphControl zgc;

        public static PulseChartForm GetInstance()
        {
            if (_PulseChartForm == null || _PulseChartForm.IsDisposed)
            {
                _PulseChartForm = new PulseChartForm();
            }
            return _PulseChartForm;
        }

        private PulseChartForm()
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
            this.zgc = new ZedGraphControl();
            this.SuspendLayout();
            this.zgc.Dock = DockStyle.Fill;
            this.zgc.Name = "zgc";
            this.zgc.GraphPane.Title.Text = "";
            this.zgc.GraphPane.XAxis.Title.Text = MultiLanguage.LangPLSRForm.PlsNum;
            this.zgc.GraphPane.YAxis.Title.Text = MultiLanguage.LangPLSRForm.Freq;
            this.ClientSize = new Size(400, 250);
            this.Controls.Add(this.zgc);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "PulseChartForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 画出各段。Direction 为 1（反向）时脉冲位置递减；PTOA 的脉冲数是绝对位置，从初始脉冲数开始。
        /// </summary>
        public void Draw(List<NewPulseForm.PulsePerce> lstPulse, int Direction, bool IsPTOA, int InitPulseCount)
        {
            PointPairList points = new PointPairList();
            // Example: segments of 100 and 200 pulses give x values 0, 100, 100, 300 going forward
            // and 0, -100, -100, -300 with Direction 1. For PTOA starting at 50 with absolute
            // targets 100 and 300, x runs 50, 100, 100, 300.
            double x = IsPTOA ? InitPulseCount : 0;
            foreach (NewPulseForm.PulsePerce pp in lstPulse)
            {
                // Each segment adds a start and an end point, and the next start shares the
                // previous end's x, so a change of frequency between segments is drawn as a
                // vertical step.
                points.Add(x, pp.StartFreq);
                if (IsPTOA)
                {
                    x = pp.PulseCount;
                }
                else
                {
                    x += (Direction == 1) ? -pp.PulseCount : pp.PulseCount;
                }
                points.Add(x, pp.EndFreq);
            }
            GraphPane pane = zgc.GraphPane;
            pane.CurveList.Clear();
            pane.AddCurve("", points, Color.Blue, SymbolType.Circle);
            // AxisChange rescales the axes to the new points before Invalidate repaints.
            zgc.AxisChange();
            zgc.Invalidate();
        }
    }
}
