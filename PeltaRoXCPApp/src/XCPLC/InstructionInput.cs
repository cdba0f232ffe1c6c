/*
 * TextBox for typing one instruction line, with autocomplete over the instruction names and an
 * owner-drawn tooltip for the operand under the caret. On each text change it works out which
 * instruction is meant, strips suffixes left by autocomplete picks, and counts which operand holds
 * the caret. The tooltip then shows the instruction title with that operand in bold, its class and
 * description, and what the operand allows. HelpEnable ties the feature to a saved app setting,
 * and IsCall stops the handler from reacting to its own edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC
{
    public class InstructionInput : TextBox
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolTip t = new ToolTip();
        /// <summary>
        /// 1-based operand number of the caret, from GetCursorPoi; 0 means the caret is still in
        /// the instruction name.
        /// </summary>
        private int CursorPoi;//光标所在位置
        /// <summary>
        /// Index into InstructionHelp.InstInfoList of the instruction being typed; it is -1 until
        /// one is recognized.
        /// </summary>
        public int InstIndex = -1;
        /// <summary>
        /// Autocomplete entries in InstInfoList order, so an entry's position is also its
        /// instruction index.
        /// </summary>
        private static string[] tmpInstNameList;
        private SolidBrush ToolTipBrush = new SolidBrush(Color.LightYellow);
        /// <summary>
        /// Set while the handler itself changes Text or sends keys, so the nested TextChanged calls
        /// return at once.
        /// </summary>
        private bool IsCall = false;
        private Font ToolTipFont = new System.Drawing.Font("Arial", 8.0F);
        private Font ToolTipFontBold = new System.Drawing.Font("Arial", 8.0F, FontStyle.Bold);
        private SizeF NeedSize;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // InstructionInput
            // 
            this.TextChanged += new System.EventHandler(this.InstructionInput_TextChanged);
            this.ResumeLayout(false);

        }


        public bool HelpEnable
        {
            get
            {
                return AppConfig.InputInstHelpEnable == 1;
            }
            // Saves the setting, then either rebuilds autocomplete through Init or switches the
            // mode off.
            set
            {
                AppConfig.InputInstHelpEnable = value ? 1 : 0;
                AppConfig.SetInputInstHelpEnable();

                if (HelpEnable)
                {
                    if (this.AutoCompleteMode != AutoCompleteMode.Suggest)
                    {
                        Init();
                    }
                }
                else
                {
                    if (this.AutoCompleteMode != AutoCompleteMode.None)
                    {
                        this.AutoCompleteMode = AutoCompleteMode.None;
                    }
                }
            }
        }
        #region 构造函数
        public InstructionInput()
        {
            InitializeComponent();
            // With owner drawing, Popup sets the size and DrawToolTip paints all of the content.
            t.OwnerDraw = true;
            t.Popup += new PopupEventHandler(this.Popup);
            t.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.DrawToolTip);
        }
        #endregion


        private void Popup(object sender, PopupEventArgs e)
        {
            // A 10-pixel margin on each side. The 60 leaves room for the title and description
            // rows and the separators above the operand text, which starts at y 50.
            e.ToolTipSize = new Size((int)NeedSize.Width + 20, 60 + (int)NeedSize.Height);
        }

        private void DrawToolTip(object sender, DrawToolTipEventArgs e)
        {
            e.Graphics.FillRectangle(ToolTipBrush, e.Bounds);
            e.Graphics.DrawRectangle(Pens.Black, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width - 1, e.Bounds.Height - 1);

            // Word CursorPoi of the title is drawn bold blue. For a title MOV S D with CursorPoi
            // 2, MOV S is drawn plain and D is bold.
            string[] S = t.ToolTipTitle.Split(' ');
            string str = "";
            int i;
            // Words before the operand at the caret are drawn in normal weight, up to the number
            // of words the title has.
            for (i = 0; i < CursorPoi && i < S.Length; i++)
            {
                str += S[i] + " ";
            }
            SizeF ssize = e.Graphics.MeasureString(str, ToolTipFont);
            e.Graphics.DrawString(str, ToolTipFont, Brushes.Black, 10, 5);
            if (CursorPoi < S.Length)
            {
                e.Graphics.DrawString(S[CursorPoi] + " ", ToolTipFontBold, Brushes.Blue, 10 + ssize.Width - CursorPoi, 5);
                SizeF xsize = e.Graphics.MeasureString(S[CursorPoi], ToolTipFontBold);
                str = "";
                for (i = CursorPoi + 1; i < S.Length; i++)
                {
                    str += S[i] + " ";
                }
                e.Graphics.DrawString(str, ToolTipFont, Brushes.Black, 10 + ssize.Width + xsize.Width, 5);
            }
            e.Graphics.DrawLine(Pens.Black, e.Bounds.Left, 20, e.Bounds.Right, 20);
            // InstIndex must be valid here; the handler returns before showing the tooltip when it
            // is negative.
            e.Graphics.DrawString(Common.MultiLanguage.LangInstHelp.InstClass[InstructionHelp.InstInfoList[InstIndex].InstClass] + ":" + InstructionHelp.InstInfoList[InstIndex].Description, ToolTipFont, Brushes.Black, 10, 25);
            e.Graphics.DrawLine(Pens.Black, e.Bounds.Left, 40, e.Bounds.Right, 40);
            e.Graphics.DrawString(e.ToolTipText, ToolTipFont, Brushes.Black, 10, 50);
        }

        private void SetToolTip(string str)
        {
            t.SetToolTip(this, str);
        }

        private void GetSize(string Title, string str)
        {
            // Width and height are each the largest among the title, the operand text and the
            // class-and-description line.
            Graphics g = this.CreateGraphics();
            SizeF size1 = g.MeasureString(Title, ToolTipFont);
            SizeF size2 = g.MeasureString(str, ToolTipFont);
            SizeF size3 = g.MeasureString(Common.MultiLanguage.LangInstHelp.InstClass[InstructionHelp.InstInfoList[InstIndex].InstClass] + ":" + InstructionHelp.InstInfoList[InstIndex].Description, ToolTipFont);
            if (size1.Width < size2.Width)
            {
                NeedSize.Width = size2.Width;
            }
            else
            {
                NeedSize.Width = size1.Width;
            }
            if (size1.Height < size2.Height)
            {
                NeedSize.Height = size2.Height;
            }
            else
            {
                NeedSize.Height = size1.Height;
            }
            if (NeedSize.Width < size3.Width)
            {
                NeedSize.Width = size3.Width;
            }
            if (NeedSize.Height < size3.Height)
            {
                NeedSize.Height = size3.Height;
            }
        }

        private void ShowToolTip(string Title, string str)
        {
            GetSize(Title, str);
            t.ToolTipTitle = Title;
            // Shown just below the control, in its parent's coordinates, for 100000 ms.
            t.Show(str, this.Parent, this.Left, this.Bottom, 100000);
        }

        private void HideToolTip()
        {
            t.Hide(this.Parent);
        }

        public void Init()
        {
            this.AutoCompleteCustomSource.Clear();//清除原来的

            tmpInstNameList = new string[InstructionHelp.InstInfoList.Count];
            for (int i = 0; i < InstructionHelp.InstInfoList.Count; i++)
            {
                tmpInstNameList[i] = InstructionHelp.InstInfoList[i].GetInstName();
                // A name equal to the entry just before it (as already marked) gets a trailing
                // space and asterisk. This keeps adjacent duplicates distinct, so each entry maps
                // back to its own index.
                if (i > 0 && tmpInstNameList[i] == tmpInstNameList[i - 1])
                    tmpInstNameList[i] += " *";
            }
            this.AutoCompleteCustomSource.AddRange(tmpInstNameList);//添加数据

            this.AutoCompleteMode = AutoCompleteMode.Suggest;//设置获得在自动完成中允许的是模式：
            this.AutoCompleteSource = AutoCompleteSource.CustomSource;//设置获得自动完成数据来源方式
            this.ImeMode = ImeMode.Close;
        }

        private void InstructionInput_TextChanged(object sender, EventArgs e)
        {
            if (!HelpEnable)
                return;

            if (IsCall)
                return;
            // Only text that is exactly a full-width semicolon is handled apart: it is rewritten
            // as an ASCII one with the caret kept in place.
            if (this.Text.Substring(0) != ";" && this.Text.Substring(0) != "；")
            {
                string InstName = GetInstName();
                int index;

                // An exact match to an autocomplete entry picks that entry, which tells a starred
                // duplicate from the first one.
                index = Array.IndexOf(tmpInstNameList, this.Text);
                if (index != -1)
                {
                    InstIndex = index;
                }
                else
                {
                    int ii = InstructionHelp.GetInstIndex(this.Text);
                    // The current instruction is kept while its operator text still equals the
                    // typed name, so a chosen duplicate survives while operands are typed.
                    if (InstIndex < 0 || InstructionHelp.InstInfoList[InstIndex].UserOperatorStr != InstName)
                    {
                        InstIndex = ii;
                    }
                    // No instruction (the box is emptied as it closes): no help either.
                    if (InstIndex < 0)
                    {
                        HideToolTip();
                        return;
                    }
                }
                IsCall = true;
                int oldSel = this.SelectionStart;
                int oldLen = this.Text.Length;
                // Removes the type and duplicate markers carried by picked entries and moves the
                // caret back by the number of removed characters: MOV * with the caret at 5
                // becomes MOV with the caret at 3.
                this.Text = this.Text.Replace(" BIT", "");
                this.Text = this.Text.Replace(" DWORD", "");
                this.Text = this.Text.Replace(" WORD", "");
                this.Text = this.Text.Replace(" *", "");
                this.SelectionStart = Math.Max(0, oldSel - (oldLen - this.Text.Length));
                IsCall = false;

                CursorPoi = GetCursorPoi();
                if (CursorPoi <= 0)
                {
                    HideToolTip();
                    return;
                }
                IsCall = true;
                // When the text is just the name plus one space, SendWait sends a space and then a
                // backspace while IsCall makes the TextChanged events they raise return at once.
                if (GetCursorPoi() == 1 && this.Text == InstName + " ")
                {
                    SendKeys.SendWait(" ");
                    SendKeys.SendWait(new string((char)8, 1));
                }
                IsCall = false;
                string Title = InstructionHelp.InstInfoList[InstIndex].GetInstName();
                // GetOperandAllowInfo takes a 0-based operand index.
                string str = InstructionHelp.InstInfoList[InstIndex].GetOperandAllowInfo(CursorPoi < 0 ? 0 : CursorPoi - 1);
                ShowToolTip(Title, str);
            }
            else if (this.Text.Substring(0) == "；")
            {
                int index = this.SelectionStart;
                this.Text = ";" + this.Text.Substring(1);
                this.SelectionStart = index;

            }
        }

        /// <summary>
        /// Counts runs of non-space characters that are followed by a space before the caret, so
        /// repeated spaces count once. In MOV D0 D1 a caret inside MOV gives 0, after MOV plus a
        /// space gives 1, and at the end gives 2.
        /// </summary>
        private int GetCursorPoi()
        {
            int num = 0;
            bool IsSpace = false;
            for (int i = 0; i < this.SelectionStart; i++)
            {
                if (this.Text[i] == ' ')
                {
                    if (IsSpace)
                    {
                        num++;
                        IsSpace = false;
                    }
                }
                else
                {
                    IsSpace = true;
                }
            }
            return num;
        }
        private string GetInstName()
        {
            // The text before the first space, trimmed, or the whole trimmed text when there is no
            // space.
            int i = this.Text.IndexOf(' ');
            if (i == -1)
            {
                return this.Text.Trim();
            }
            else
            {
                return this.Text.Substring(0, i).Trim();
            }
        }
    }
}
