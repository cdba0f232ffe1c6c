/*
 * Shows a PLC's register comments in grid views, one grid per register category. The All grid
 * lists every stored comment, one row each, and is rebuilt on each call. A category grid gets its
 * row headers built once, from that category's range, and its comment column is cleared and
 * refilled from the PLC's comment list on each call. Row header tags hold either the comment
 * object or the row's internal address as text, and the fill step parses that address back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.XCPLC;
using System.Xml.Serialization;
using static PeltaRo.XCPApp.Common.MultiLanguage;

namespace PeltaRo.XCPApp.WinForms
{
    public class RegCommentForm : RegCommentBaseForm
    {
        private System.ComponentModel.IContainer components = null;

        #region 构造函数
        public RegCommentForm(PLC mPLC)
            : base(mPLC)
        {
            InitializeComponent();
            // Only the PLC-bound constructor sets the tool button type; the parameterless one
            // skips it.
            ChangeToolBtnType(LangRegCommentForm.Comment);
        }

        public RegCommentForm()
        {
            InitializeComponent();
        }
        #endregion

        #region 文件处理
        public override void ChangeFormText()
        {
            // Title is the PLC name followed by the localized suffix, and the dock tab shows the
            // same text.
            this.Text = this.thisPLC.Info.Name + LangRegCommentForm.RegComment;
            base.TabText = this.Text;
        }        
        #endregion
        #region 加载数据

        public override void ShowGrid(ShowRegEnum Reg)
        {
            if (Reg == ShowRegEnum.All)
            {

                // The All grid has no NeedUpdateShow check, so its rows and headers are rebuilt on
                // every call.
                DGArr[(int)Reg].ColumnCount = 1;

                DGArr[(int)Reg].Columns[0].HeaderCell.Value = LangRegCommentForm.Comment;
                DGArr[(int)Reg].MultiSelect = true;
                DGArr[(int)Reg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                DGArr[(int)Reg].AlternatingRowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                DGArr[(int)Reg].RowCount = thisPLC.XCRegInfo.RegComment.Count;
                for (int i = 0; i < thisPLC.XCRegInfo.RegComment.Count; i++)
                {
                    DGArr[(int)Reg].Rows[i].HeaderCell.Value = thisPLC.XCRegInfo.RegComment[i].ShowRegName;
                    // Here the tag holds the comment entry itself, whereas category grids store
                    // the internal address as a string.
                    DGArr[(int)Reg].Rows[i].HeaderCell.Tag = thisPLC.XCRegInfo.RegComment[i];
                    DGArr[(int)Reg][0, i].Value = thisPLC.XCRegInfo.RegComment[i].Comment;
                }
            }
            else
            {
                // Headers are built only while this flag is set, and it is cleared at the end so
                // later calls only refresh comments.
                if (NeedUpdateShow[(int)Reg])
                {
                    DGArr[(int)Reg].ColumnCount = 1;

                    DGArr[(int)Reg].Columns[0].HeaderCell.Value = LangRegCommentForm.Comment;

                    DGArr[(int)Reg].MultiSelect = true;

                    DGArr[(int)Reg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                    DGArr[(int)Reg].AlternatingRowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    DGArr[(int)Reg].RowCount = RegInfo.ShowRegInfo[(int)Reg].count;

                    for (int i = 0; i < RegInfo.ShowRegInfo[(int)Reg].count; i++)
                    {
                        if (Reg == ShowRegEnum.X || Reg == ShowRegEnum.Y)
                        {
                            // X and Y are numbered in octal: with startRegNum 0, row 8 is named
                            // RegName followed by "10".
                            DGArr[(int)Reg].Rows[i].HeaderCell.Value = RegInfo.ShowRegInfo[(int)Reg].RegName + Convert.ToString(RegInfo.ShowRegInfo[(int)Reg].startRegNum + i, 8);
                        }
                        else
                        {
                            DGArr[(int)Reg].Rows[i].HeaderCell.Value = RegInfo.ShowRegInfo[(int)Reg].RegName + Convert.ToString(RegInfo.ShowRegInfo[(int)Reg].startRegNum + i);
                        }
                        // Row i's tag is InternalRegStartNum + i, so row 0's tag gives the grid's
                        // base address.
                        DGArr[(int)Reg].Rows[i].HeaderCell.Tag = Convert.ToString(RegInfo.ShowRegInfo[(int)Reg].InternalRegStartNum + i);
                    }
                    NeedUpdateShow[(int)Reg] = false;
                }

                bool BeginFlag = false;  //标志，用于查找

                int beginAddr = 0;
                // With no rows, beginAddr stays 0 and no comment can fit within RowCount, so
                // nothing is written.
                if (DGArr[(int)Reg].RowCount > 0)
                {
                    beginAddr = int.Parse(DGArr[(int)Reg].Rows[0].HeaderCell.Tag.ToString());
                }

                //清除所有注释
                for (int i = 0; i < DGArr[(int)Reg].RowCount; i++)
                {
                    if (DGArr[(int)Reg][0, i].Value != null)
                    {
                        DGArr[(int)Reg][0, i].Value = null;
                    }
                }

                //填充该寄存器的注释
                RegCommentStruct thisRegComment;
                for (int i = 0; i < thisPLC.XCRegInfo.RegComment.Count; i++)
                {
                    thisRegComment = thisPLC.XCRegInfo.RegComment[i];
                    // A matching comment goes to row StartAddr - beginAddr; with beginAddr 100 and
                    // StartAddr 105 it lands in row 5.
                    if (thisRegComment.InternalRegType == RegInfo.ShowRegInfo[(int)Reg].InternalRegType
                        && thisRegComment.StartAddr >= beginAddr && thisRegComment.StartAddr - beginAddr < DGArr[(int)Reg].RowCount)
                    {
                        DGArr[(int)Reg][0, thisRegComment.StartAddr - beginAddr].Value = thisRegComment.Comment;
                        BeginFlag = true;
                    }
                    else
                    {
                        // After the first match, the first non-matching entry ends the scan, which
                        // assumes matching comments sit together in the list.
                        if (BeginFlag)
                            break;
                    }
                }
            }
            // The grids share one area, so the shown one is raised above the rest.
            DGArr[(int)Reg].BringToFront();
        }

        #endregion

        #region 自动生成代码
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
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 380);
            this.Name = "RegCommentForm";
            this.TabText = "软元件注释";
            this.Text = "软元件注释";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
