/*
 * Builds a single control for entering a dotted four-part address from four borderless,
 * three-character text boxes. The Text property joins the four segments with dots, or splits a
 * dotted string into them. KeyDown handlers move focus and caret between neighbouring boxes when a
 * segment fills up or the caret reaches an edge. A shared KeyUp handler clamps every segment to
 * 0–255 and clears any segment that is not a number, and the Paint handler draws the dots between
 * boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PeltaRo.ControlLib
{
    /// <summary>
    /// IP地址文本框控件 自定义控件
    /// </summary>
    public class IPTextBox : UserControl
    {
        /// 组件设计器必需的变量。
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The four segment boxes, in order, each limited to three characters and placed 26 pixels
        /// apart at x = 0, 26, 52 and 78.
        /// </summary>
        private System.Windows.Forms.TextBox txtIP1;
        private System.Windows.Forms.TextBox txtIP2;
        private System.Windows.Forms.TextBox txtIP3;
        private System.Windows.Forms.TextBox txtIP4;

        /// <summary>
        /// 构造函数
        /// </summary>
        public IPTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// IP地址文本框的文本属性
        /// </summary>
        public string Text
        {
            get
            {
                // Empty segments are kept as empty text, so segments "192", "", "", "1" read back
                // as "192...1".
                return txtIP1.Text + "." + txtIP2.Text + "." + txtIP3.Text + "." + txtIP4.Text;
            }
            set
            {
                // The value needs at least three dots to fill all four boxes; any parts after the
                // fourth are ignored.
                string[] ip = value.Split('.');
                txtIP1.Text = ip[0];
                txtIP2.Text = ip[1];
                txtIP3.Text = ip[2];
                txtIP4.Text = ip[3];
            }
        }

        /// <summary>
        /// 纠正每个IP段的值
        /// </summary>
        /// <param name="txt"></param>
        private void FixValue(TextBox txt)
        {
            try
            {
                // Spaces are removed only for parsing; a segment that is already in range keeps
                // its text as typed.
                int intValue = Int32.Parse(txt.Text.Replace(" ", ""));
                // Out-of-range values are rewritten and the caret moves to the end, e.g. "300"
                // becomes "255" and "-5" becomes "0".
                if (intValue < 0)
                {
                    intValue = 0;
                    txt.Text = intValue.ToString();
                    txt.SelectionStart = txt.Text.Length;
                }
                else if (intValue > 255)
                {
                    intValue = 255;
                    txt.Text = intValue.ToString();
                    txt.SelectionStart = txt.Text.Length;
                }
            }
            catch (Exception)
            {
                // Any text that does not parse, including an empty segment, leaves the box empty.
                txt.Text = "";
            }

        }

        private void txtIP1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 重绘，实现 *.*.*.*的外观
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IPTextBox_Paint(object sender, PaintEventArgs e)
        {
            Graphics g;
            g = CreateGraphics();
            // A separator is drawn after each of the first three boxes. For txtIP1, Right = 20 and
            // Bottom = 15, so the black stroke runs from (22,11) to (23,11).
            Pen p = new Pen(Color.Black, 1);

            g.DrawLine(p, txtIP1.Right + 2, txtIP1.Bottom - 4, txtIP1.Right + 3, txtIP1.Bottom - 4);
            g.DrawLine(p, txtIP2.Right + 2, txtIP2.Bottom - 4, txtIP2.Right + 3, txtIP2.Bottom - 4);
            g.DrawLine(p, txtIP3.Right + 2, txtIP3.Bottom - 4, txtIP3.Right + 3, txtIP3.Bottom - 4);

            // The white stroke covers (Right+2, Bottom-4) up to (Right+2, Bottom-5) and goes over
            // the first pixel of the black stroke.
            p.Color = Color.White;
            g.DrawLine(p, txtIP1.Right + 2, txtIP1.Bottom - 4, txtIP1.Right + 2, txtIP1.Bottom - 5);
            g.DrawLine(p, txtIP2.Right + 2, txtIP2.Bottom - 4, txtIP2.Right + 2, txtIP2.Bottom - 5);
            g.DrawLine(p, txtIP3.Right + 2, txtIP3.Bottom - 4, txtIP3.Right + 2, txtIP3.Bottom - 5);
            p.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// txtIP1按键后的反应：根据位置和输入的是否是数字来判断是否跳转到下一个控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIP1_KeyDown(object sender, KeyEventArgs e)
        {
            // Key values 48–57 are the top-row digit keys. Because && binds tighter than ||, Space
            // moves to the next box from any caret position. A digit or Right arrow moves on only
            // when the caret is at position 3, and a digit also moves on at position 2.
            if ((txtIP1.SelectionStart == 3 && (e.KeyCode == Keys.Right || (e.KeyValue >= 48 && e.KeyValue <= 57)))
                || (txtIP1.SelectionStart == 2 && (e.KeyValue >= 48 && e.KeyValue <= 57) || e.KeyCode == Keys.Space))
            {
                txtIP2.Focus();
                // The caret is placed at the start of the next box so typing continues there.
                txtIP2.SelectionStart = 0;
            }

        }

        /// <summary>
        /// txtIP2按键后的反应：1，判断输入是否是数字和光标位置来判断是否要跳转到下一个控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIP2_KeyDown(object sender, KeyEventArgs e)
        {
            if ((txtIP2.SelectionStart == 3 && (e.KeyCode == Keys.Right || (e.KeyValue >= 48 && e.KeyValue <= 57)))
                || (txtIP2.SelectionStart == 2 && (e.KeyValue >= 48 && e.KeyValue <= 57) || e.KeyCode == Keys.Space))
            {
                txtIP3.Focus();
                txtIP3.SelectionStart = 0;
            }
            else if (txtIP2.SelectionStart == 0)
            {
                // Left or Backspace at the very start of this box returns to the end of the
                // previous box.
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Back)
                {
                    txtIP1.Focus();
                    txtIP1.SelectionStart = 3;
                }
            }
        }

        private void txtIP3_KeyDown(object sender, KeyEventArgs e)
        {
            if ((txtIP3.SelectionStart == 3 && (e.KeyCode == Keys.Right || (e.KeyValue >= 48 && e.KeyValue <= 57)))
                || (txtIP3.SelectionStart == 2 && (e.KeyValue >= 48 && e.KeyValue <= 57) || e.KeyCode == Keys.Space))
            {
                txtIP4.Focus();
                txtIP4.SelectionStart = 0;
            }
            else if (txtIP3.SelectionStart == 0)
            {
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Back)
                {
                    txtIP2.Focus();
                    txtIP2.SelectionStart = 3;
                }
            }
        }

        /// <summary>
        /// This is the last box, so it only moves backwards; it never moves forward.
        /// </summary>
        private void txtIP4_KeyDown(object sender, KeyEventArgs e)
        {
            if (txtIP4.SelectionStart == 0)
            {
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Back)
                {
                    txtIP3.Focus();
                    txtIP3.SelectionStart = 3;
                }
            }
        }

        /// <summary>
        /// This handler is attached to KeyUp on all four boxes, so every key release re-checks
        /// every segment, not just txtIP4.
        /// </summary>
        private void txtIP4_KeyUp(object sender, KeyEventArgs e)
        {
            FixValue(txtIP1);
            FixValue(txtIP2);
            FixValue(txtIP3);
            FixValue(txtIP4);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only when it is not null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtIP1 = new System.Windows.Forms.TextBox();
            this.txtIP2 = new System.Windows.Forms.TextBox();
            this.txtIP3 = new System.Windows.Forms.TextBox();
            this.txtIP4 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtIP1
            // 
            this.txtIP1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtIP1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIP1.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtIP1.Location = new System.Drawing.Point(0, 1);
            this.txtIP1.MaxLength = 3;
            this.txtIP1.Name = "txtIP1";
            this.txtIP1.Size = new System.Drawing.Size(20, 14);
            this.txtIP1.TabIndex = 0;
            this.txtIP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtIP1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtIP4_KeyUp);
            this.txtIP1.TextChanged += new System.EventHandler(this.txtIP1_TextChanged);
            this.txtIP1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP1_KeyDown);
            // 
            // txtIP2
            // 
            this.txtIP2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtIP2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIP2.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtIP2.Location = new System.Drawing.Point(26, 1);
            this.txtIP2.MaxLength = 3;
            this.txtIP2.Name = "txtIP2";
            this.txtIP2.Size = new System.Drawing.Size(20, 14);
            this.txtIP2.TabIndex = 2;
            this.txtIP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtIP2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtIP4_KeyUp);
            this.txtIP2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP2_KeyDown);
            // 
            // txtIP3
            // 
            this.txtIP3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtIP3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIP3.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtIP3.Location = new System.Drawing.Point(52, 1);
            this.txtIP3.MaxLength = 3;
            this.txtIP3.Name = "txtIP3";
            this.txtIP3.Size = new System.Drawing.Size(20, 14);
            this.txtIP3.TabIndex = 4;
            this.txtIP3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtIP3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtIP4_KeyUp);
            this.txtIP3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP3_KeyDown);
            // 
            // txtIP4
            // 
            this.txtIP4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtIP4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIP4.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtIP4.Location = new System.Drawing.Point(78, 1);
            this.txtIP4.MaxLength = 3;
            this.txtIP4.Name = "txtIP4";
            this.txtIP4.Size = new System.Drawing.Size(20, 14);
            this.txtIP4.TabIndex = 6;
            this.txtIP4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtIP4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtIP4_KeyUp);
            this.txtIP4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP4_KeyDown);
            // 
            // IPTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.txtIP4);
            this.Controls.Add(this.txtIP3);
            this.Controls.Add(this.txtIP2);
            this.Controls.Add(this.txtIP1);
            this.Name = "IPTextBox";
            this.Size = new System.Drawing.Size(101, 18);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.IPTextBox_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
