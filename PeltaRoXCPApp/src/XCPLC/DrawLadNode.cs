/*
 * Renders one cell of a ladder-diagram grid onto a GDI+ surface. It picks the symbol from the
 * cell's node type and overlays live PLC values and register comments. A caller sets the surface
 * with ReSetGraphics, then calls DrawNode for each cell; DrawNode loads the node, its row's expand
 * tag and the cell geometry into fields that the drawing helpers read. Cells inside a
 * sequence-block expansion go through DrawSBlockNode, which can swap in a block item's condition
 * or result node; all other cells go straight to DrawCommonNode. Pen and brush colours are shared
 * and changed by helpers along the way, and SelectNodeColor sets them again at the start of every
 * DrawNode.
 */
using System;
using System.Drawing;
using PeltaRo.XCPApp.Common;
using System.Text;
using PeltaRo.XCPApp.XCPLC.CfgFuncB;
using System.Collections.Generic;
using PeltaRo.XCPApp.XCPLC.SequenceBlock;
using PeltaRo.XCPApp.WinForms;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// All per-cell fields are overwritten by each DrawNode call, so cells are drawn one after
    /// another through the same state.
    /// </summary>
    public class DrawLadNode
    {
        /// <summary>
        /// Base font size in points: a zoom of exactly 1 maps back to it, and it is the fallback
        /// when scaling rounds to zero.
        /// </summary>
        private const int DefFontSize = 8;
        /// <summary>
        /// Target surface, null until ReSetGraphics is called; every drawing helper draws through
        /// it.
        /// </summary>
        private System.Drawing.Graphics myGraphic;
        private System.Drawing.Pen myPen;
        /// <summary>
        /// Text brush. SelectNodeColor reassigns its colour for each cell, and the monitor and
        /// comment helpers change it for a while.
        /// </summary>
        private System.Drawing.SolidBrush myBrush = new SolidBrush(Color.Green);
        private System.Drawing.Font myFont = null;
        /// <summary>
        /// Full cell rectangle as passed to DrawNode, including the comment half when comments are
        /// shown.
        /// </summary>
        private Rectangle rect = new Rectangle();
        /// <summary>
        /// Bottom of the symbol area. It equals rect.Bottom without comments, or the middle of the
        /// cell with them, leaving the lower half for ShowComment.
        /// </summary>
        private int RectBottom = 1;
        /// <summary>
        /// Static, so a zoom applied through one instance is shared by all instances, while each
        /// instance keeps its own myFont.
        /// </summary>
        private static int FontSize = DefFontSize;//当前缩放字体大小

        /// <summary>
        /// Reused buffer for the box monitor text; ShowBoxMoniVal empties it on each call.
        /// </summary>
        private StringBuilder strBuf = new StringBuilder();
        private Lad thisLad;
        /// <summary>
        /// Node being drawn: DrawNode loads it from the grid, and DrawSBlockNode may swap it for a
        /// sequence-block item's node.
        /// </summary>
        private LadNode CurNode;
        private PLC thisPLC;

        private int RowIndex;
        private int ColIndex;
        /// <summary>
        /// Tag of the current row. Its head node's row range and its tag type drive the
        /// sequence-block handling and the lower connection line.
        /// </summary>
        private LadExpand.TagStruct ExpandTag;
        /// <summary>
        /// True when the grid node's operator is "SBLOCK"; DrawND_BOX then shows the sequence
        /// block's comment.
        /// </summary>
        private bool IsSBLOCK;
        /// <summary>
        /// Normal drawing colour: unselected nodes use it, and several helpers restore to it after
        /// drawing in another colour.
        /// </summary>
        public Color ForeColor = Color.Black;
        #region//绘图参数
        /// <summary>
        /// Two fifths of the cell width, e.g. 40 for a 100-pixel cell; contacts and coils use it as
        /// the length of each side wire.
        /// </summary>
        private int Pwidth; //宽度1/5
        /// <summary>
        /// A third of the symbol area height: symbols occupy the middle band, operand text the
        /// upper band and monitor values the lower band.
        /// </summary>
        private int Pheight;//高度1/3
        private int Xmid;  //矩形的中点x坐标
        private int Ymid;  //矩形的中点y坐标
        #endregion
        /// <summary>
        /// Number style passed to the value formatters for word, box and comparison monitor values.
        /// </summary>
        public ShowStyleEnum MoniValStyle = ShowStyleEnum.ShowDec;//默认十进制

        /// <summary>
        /// Only stores the ladder and PLC and creates the font and pen; ReSetGraphics must be
        /// called before any drawing.
        /// </summary>
        public DrawLadNode(Lad mLad, PLC mPLC)
        {
            thisLad = mLad;
            thisPLC = mPLC;

            initDrawTool();
        }

        /// <summary>
        /// 根据缩放的倍数，缩放、放大字体大小
        /// </summary>
        /// <param name="z"></param>
        public void ZoomIn_OutFontSize(double z)
        {
            // Exactly 1 restores the base size; any other scale is rounded, e.g. z = 1.5 gives 12
            // points and z = 0.75 gives 6.
            if (z == 1)
            {
                FontSize = DefFontSize;
            }
            else
            {
                FontSize = (int)Math.Round(z * DefFontSize);
            }

            //若FontSize为0，就会出现异常弹窗，
            if (FontSize == 0)
                FontSize = DefFontSize;

            //设置梯形图字体大小     
            if (FontSize != myFont.Size)
            {
                // A new font is built only when the size really changes, so repeated calls with
                // the same scale keep the current font object.
                myFont = new Font("Arial", FontSize, FontStyle.Regular);
            }

        }
        private bool _IsShowComment;
        //是否显示注释 属性
        public bool IsShowComment
        {
            get { return _IsShowComment; }
            // The early return on an unchanged value matters: without it the row height below
            // would be doubled or halved a second time.
            set
            {
                //选项没有变化
                if (_IsShowComment == value)
                    return;

                //修改新的选项配置
                _IsShowComment = value;

                //变化通知
                if (_IsShowComment != (AppConfig.IsShowLadComment == 1))
                {
                    // The stored setting is written back and saved only when it disagrees with the
                    // new value.
                    AppConfig.IsShowLadComment = _IsShowComment ? 1 : 0;
                    AppConfig.SetIsShowLadComment();
                }

                //刷新行高
                if (_IsShowComment)
                {
                    // Doubling gives each cell a lower half for comment text, e.g. a 20-pixel row
                    // becomes 40 and initPosition keeps the top 20 for the symbol.
                    thisLad.DGRowHeight = thisLad.DGRowHeight * 2;
                }
                else
                {
                    thisLad.DGRowHeight = thisLad.DGRowHeight / 2;
                }
                // Resizes the grid to the new height for all its rows and repaints it.
                thisLad.ResizeDGHeight(thisLad.DG.RowCount);
                thisLad.DG.Refresh();
            }
        }

        /// <summary>
        /// Any non-zero NodeInfo draws the node red. Because this runs at the start of every
        /// DrawNode, it also undoes colour changes left by the previous cell.
        /// </summary>
        private void SelectNodeColor()
        {
            //选中的图形显示成红色。其他显示正常的颜色
            if (CurNode.NodeInfo != 0)
            {
                myBrush.Color = Color.Red;
                myPen.Color = Color.Red;
            }
            else
            {
                myBrush.Color = ForeColor;
                myPen.Color = ForeColor;
            }

        }

        /// <summary>
        /// For a 100 by 40 cell at the origin without comments: RectBottom 40, Pwidth 40, Xmid 50,
        /// Pheight 13, Ymid 20. An 80-high cell with comments gives the same values, since only its
        /// top half is used.
        /// </summary>
        private void initPosition(Rectangle mRect)
        {
            rect = mRect;
            RectBottom = rect.Top + rect.Height / (IsShowComment ? 2 : 1);
            Pwidth = (rect.Right - rect.Left) * 2 / 5;
            Xmid = (rect.Right + rect.Left) / 2;
            Pheight = (RectBottom - rect.Top) / 3;
            Ymid = (rect.Top + RectBottom) / 2;
        }

        private void initDrawTool()
        {
            myFont = new Font("Arial", DefFontSize, FontStyle.Regular);
            myPen = new Pen(Brushes.Black, 1);
            myPen.Width *= 1;
        }

        /// <summary>
        /// Must be given the current paint surface before DrawNode; the surface is kept until it is
        /// replaced.
        /// </summary>
        public void ReSetGraphics(System.Drawing.Graphics initG)
        {
            myGraphic = initG;
        }

        //设置有监控时的背景颜色
        private void SetMonitorBackColor()
        {
            // Fills the symbol area inset 5 pixels left and right and 3 top and bottom. It then
            // turns pen and brush white so the symbol drawn afterwards shows on the fill, which is
            // why callers run it before drawing their lines.
            myBrush.Color = AppConfig.AppColor.Monitor;
            myGraphic.FillRectangle(myBrush, rect.Left + 5, rect.Top + 3, rect.Width - 10, RectBottom - rect.Top - 6);
            myBrush.Color = Color.White;
            myPen.Color = Color.White;
            myPen.Width = 1;
        }

        /// <summary>
        /// ShowBitMoniVal sets this from a word-state value of 1. DrawSBlockNode clears it before
        /// drawing a condition node and reads it afterwards.
        /// </summary>
        bool SBlockSkipArrowVal = false;

        /// <summary>
        /// Only in monitor mode. A set flag draws a downward arrow 15 pixels in from the right
        /// edge, running from the symbol middle to 5 pixels above the cell bottom; otherwise a
        /// small arrowhead ends the wire at the right edge.
        /// </summary>
        private void DrawSBlockSkipArrow()
        {
            if (!thisLad.IsMonitor)
                return;

            if (SBlockSkipArrowVal)
            {
                myGraphic.DrawLine(myPen, rect.Right - 15, Ymid, rect.Right - 15, rect.Bottom - 5);
                myGraphic.DrawLine(myPen, rect.Right - 15 - 5, rect.Bottom - 10, rect.Right - 15, rect.Bottom - 5);
                myGraphic.DrawLine(myPen, rect.Right - 15 + 5, rect.Bottom - 10, rect.Right - 15, rect.Bottom - 5);
            }
            else
            {
                myGraphic.DrawLine(myPen, rect.Right - 5, Ymid - 5, rect.Right, Ymid);
                myGraphic.DrawLine(myPen, rect.Right - 5, Ymid + 5, rect.Right, Ymid);
            }
        }

        /// <summary>
        /// Frames the whole cell, comment half included, in green at width 2 while the block
        /// reports the item as monitoring. The pen colour is restored, but its width is set back to
        /// 1.
        /// </summary>
        private void DrawActiveSBlockItemNode(SequenceBlock.SequenceBlock Block, int ItemIndex)
        {
            if (!thisLad.IsMonitor)
                return;

            //激活步监控状态，显示绿色
            if (Block.IsMonitoring(ItemIndex))
            {
                Color oldColor = myPen.Color;
                myPen.Color = Color.Green;
                myPen.Width = 2;
                myGraphic.DrawRectangle(myPen, rect.Left + 2, rect.Top + 2, rect.Width - 4, rect.Height - 3);
                myPen.Width = 1;
                myPen.Color = oldColor;
            }
        }

        /// <summary>
        /// Column 11 of the block's head row holds the SBLOCK instruction, and its instruction text
        /// is used to find the block. Body rows map to block items by their offset below that head
        /// row.
        /// </summary>
        private void DrawSBlockNode()
        {
            LadNode SBlockInstNode = thisLad.LadNodes[ExpandTag.HeadNode.RowBegin, 11]; //头节点中定位SBLOCK标记列位置，获取步指令节点信息
            SequenceBlock.SequenceBlock Block = thisPLC.SequenceBlocks.FindSBlock(SBlockInstNode.GetStrInstList());
            // E.g. head row 20 and current row 23 give item 2.
            int ItemIndex = (RowIndex - ExpandTag.HeadNode.RowBegin - 1);//步函数的Index

            if ((Block != null) && (ExpandTag.TagType == LadExpand.TagTypeEnum.Body))
            {
                // Body rows past the block's item count draw nothing at all, not even connection
                // lines.
                if (ItemIndex >= Block.Items.Count)
                    return;

                // Column 10 holds the item's skip condition. With a skip expression, the item's
                // condition node is drawn in place of the cell node; without one, the cell becomes
                // a plain wire.
                if (ColIndex == 10)//步指令中间的节点
                {
                    if (Block.Items[ItemIndex].Skip != "")
                        CurNode = Block.Items[ItemIndex].GetConditionNode();
                    else
                    {
                        CurNode.SetNodeNull(true);
                        CurNode.NodeType = NodeTypeEnum.ND_LIN;
                    }
                    CurNode.ConnectLineType = ConnectLineTypeEnum.BOTH;
                    // Cleared before DrawCommonNode because drawing a contact there may set it
                    // through ShowBitMoniVal. DrawSBlockSkipArrow has to run afterwards to read
                    // the fresh value.
                    SBlockSkipArrowVal = false;
                    DrawCommonNode();
                    DrawSBlockSkipArrow();
                }
                else
                {
                    // Other body columns show the item's result. An empty result draws a box
                    // holding the item's comment, and the active-step frame is drawn last so it
                    // lies over the symbol.
                    CurNode = Block.Items[ItemIndex].ResultNode;
                    if (CurNode.NodeType == NodeTypeEnum.ND_NONE)
                    {
                        DrawNullNode(Block.Items[ItemIndex].Comment); //显示注释
                    }
                    else
                    {
                        DrawCommonNode();
                    }
                    DrawActiveSBlockItemNode(Block, ItemIndex); //激活步序执行状态
                }
            }
            else
            {
                if (ColIndex == 10) //步首尾指令后面的节点，步首尾指令的中间节点，显示为直线
                {
                    CurNode.SetNodeNull(true);
                    CurNode.NodeType = NodeTypeEnum.ND_LIN;
                    if (ExpandTag.TagType == LadExpand.TagTypeEnum.Head) //步首指令后一个节点
                    {
                        CurNode.ConnectLineType = ConnectLineTypeEnum.DOWN;
                    }
                    else if (ExpandTag.TagType == LadExpand.TagTypeEnum.Tail) //步尾指令后一个节点
                    {
                        CurNode.ConnectLineType = ConnectLineTypeEnum.UP;
                    }
                    else  //若步序执行中间，补齐步序中的空行
                    {
                        CurNode.ConnectLineType = ConnectLineTypeEnum.BOTH;
                    }
                }
                else //步首尾指令上一个节点，隐藏执行结果，显示为默认PLC程序结束符
                {
                    // An empty node in these rows is filled with placeholder text, and the colour
                    // is picked again for the edited node.
                    if (CurNode.NodeType == NodeTypeEnum.ND_NONE)
                    {
                        CurNode.EditLadNode("???");
                        SelectNodeColor();
                    }
                    // No connection line is drawn for these cells.
                    CurNode.ConnectLineType = ConnectLineTypeEnum.NONE;
                }

                DrawCommonNode();
            }
        }

        /// <summary>
        /// The left connection line is drawn first for every node type, empty ones included. The
        /// switch then picks the symbol; TMR, the CN types, BOX and ZRST all share DrawND_BOX.
        /// </summary>
        private void DrawCommonNode()
        {
            DrawConnectLine();
            switch (CurNode.NodeType)
            {
                case NodeTypeEnum.ND_LIN:
                    DrawND_LIN(); break;
                case NodeTypeEnum.ND_INML:
                    DrawND_INML(); break;
                case NodeTypeEnum.ND_INOT:
                    DrawND_INOT(); break;
                case NodeTypeEnum.ND_EQ_Left:
                    DrawND_EQ_Left(); break;
                case NodeTypeEnum.ND_EQ_Right:
                    DrawND_EQ_Right(); break;
                case NodeTypeEnum.ND_GE_Left:
                    DrawND_GE_Left(); break;
                case NodeTypeEnum.ND_GE_Right:
                    DrawND_GE_Right(); break;
                case NodeTypeEnum.ND_NEQ_Left:
                    DrawND_NEQ_Left(); break;
                case NodeTypeEnum.ND_NEQ_Right:
                    DrawND_NEQ_Right(); break;
                case NodeTypeEnum.ND_NGE_Left:
                    DrawND_NGE_Left(); break;
                case NodeTypeEnum.ND_NGE_Right:
                    DrawND_NGE_Right(); break;
                case NodeTypeEnum.ND_DI:
                    DrawND_DI(); break;
                case NodeTypeEnum.ND_NDI:
                    DrawND_NDI(); break;
                case NodeTypeEnum.ND_LABEL:
                    DrawND_LABEL(); break;
                case NodeTypeEnum.ND_TMR:
                case NodeTypeEnum.ND_CN_Top2:
                case NodeTypeEnum.ND_CN_Top3:
                case NodeTypeEnum.ND_CN_Mid:
                case NodeTypeEnum.ND_CN_Frame:
                case NodeTypeEnum.ND_CN_Bottom:
                case NodeTypeEnum.ND_BOX:
                case NodeTypeEnum.ND_ZRST_Inst:
                    DrawND_BOX(); break;
                case NodeTypeEnum.ND_OUT_Inst:
                    DrawOUT_Inst(); break;
                case NodeTypeEnum.ND_SET_Inst:
                    DrawND_SET_Inst(); break;
                case NodeTypeEnum.ND_RST_Inst:
                    DrawND_RST_Inst(); break;
                case NodeTypeEnum.ND_COMMENT:
                    DrawND_COMMENT(); break;
                case NodeTypeEnum.ND_G_Left:
                    DrawND_G_Left(); break;
                case NodeTypeEnum.ND_G_Right:
                    DrawND_G_Right(); break;
                case NodeTypeEnum.ND_LE_Left:
                    DrawND_LE_Left(); break;
                case NodeTypeEnum.ND_LE_Right:
                    DrawND_LE_Right(); break;
                case NodeTypeEnum.ND_UpPulse:
                    DrawND_UpPulse(); break;
                case NodeTypeEnum.ND_DownPulse:
                    DrawND_DownPulse(); break;
                case NodeTypeEnum.ND_OUTD_Inst:
                    DrawND_OUTD_Inst(); break;

                // All DW left halves draw the same 'D' marker and base; each DW right half draws
                // its own operator glyph.
                case NodeTypeEnum.ND_DW_EQ_Left:
                    DrawDLeftCompareBase(); break;
                case NodeTypeEnum.ND_DW_EQ_Right:
                    DrawND_DW_EQ_Right(); break;
                case NodeTypeEnum.ND_DW_GE_Left:
                    DrawDLeftCompareBase(); break;
                case NodeTypeEnum.ND_DW_GE_Right:
                    DrawND_DW_GE_Right(); break;
                case NodeTypeEnum.ND_DW_NEQ_Left:
                    DrawDLeftCompareBase(); break;
                case NodeTypeEnum.ND_DW_NEQ_Right:
                    DrawND_DW_NEQ_Right(); break;
                case NodeTypeEnum.ND_DW_NGE_Left:
                    DrawDLeftCompareBase(); break;
                case NodeTypeEnum.ND_DW_NGE_Right:
                    DrawND_DW_NGE_Right(); break;
                case NodeTypeEnum.ND_DW_G_Left:
                    DrawDLeftCompareBase(); break;
                case NodeTypeEnum.ND_DW_G_Right:
                    DrawND_DW_G_Right(); break;
                case NodeTypeEnum.ND_DW_LE_Left:
                    DrawDLeftCompareBase(); break;
                case NodeTypeEnum.ND_DW_LE_Right:
                    DrawND_DW_LE_Right(); break;

                // Empty and unknown types leave only the connection line.
                case NodeTypeEnum.ND_NONE:
                default:
                    break;
            }
        }

        /// <summary>
        /// The fields set here are read by every helper, and SelectNodeColor has to run after
        /// CurNode is loaded and before anything is drawn.
        /// </summary>
        public void DrawNode(int mRowIndex, int mColIndex, Rectangle mRect)
        {
            RowIndex = mRowIndex;
            ColIndex = mColIndex;
            CurNode = thisLad.LadNodes[mRowIndex, mColIndex];
            ExpandTag = thisPLC.thisLadFrm.LadExp.GetTag(mRowIndex); //获取行表达式标记，识别步指令相关行
            // Checked on the grid's node, before any sequence-block substitution.
            IsSBLOCK = (CurNode.Operator == "SBLOCK");

            initPosition(mRect);
            SelectNodeColor();

            // Only columns that the row's tag places inside the SBlock range take the
            // sequence-block path.
            if (ExpandTag.IsInRange(ColIndex, LadExpand.ExpandTypeEnum.SBlock))
            {
                DrawSBlockNode(); //处理步控制指令相关卡片显示逻辑
            }
            else
            {
                DrawCommonNode(); //处理常规卡片显示逻辑
            }
        }
        //新加的比较指令
        private void DrawND_DW_LE_Right()
        {
            // Adds a bar under the '<'. With Pwidth 40 the strip is 20 wide, and the bar runs from
            // (Left+1, Ymid+10) to (Left+18, RectBottom-Pheight).
            DrawND_DW_NGE_Right();
            int localWidth = (Pwidth) / 2;
            int localHeight = (localWidth) / 2;

            myGraphic.DrawLine(myPen, rect.Left + 1, Ymid + localHeight, rect.Left + localWidth - 2, RectBottom - Pheight);//Large'<' Line_1  |
        }

        /// <summary>
        /// Draws '&gt;' in the strip left of the base's vertical bar. E.g. Pwidth 40 gives
        /// localWidth 20 and localHeight 10, so both strokes meet at (Left+18, Ymid).
        /// </summary>
        private void DrawND_DW_G_Right()
        {
            DrawRightCompareBase();
            int localWidth = (Pwidth) / 2;
            int localHeight = (localWidth) / 2;

            myGraphic.DrawLine(myPen, rect.Left + 1, rect.Top + Pheight + localHeight, rect.Left + localWidth - 2,Ymid );//Large'>' Line_1|
            myGraphic.DrawLine(myPen, rect.Left + 1, RectBottom - Pheight - localHeight, rect.Left + localWidth - 2,Ymid );//Large'>' Line_2|
        }

        /// <summary>
        /// Mirror of DrawND_DW_G_Right: both strokes start at (Left+1, Ymid) and open to the right.
        /// </summary>
        private void DrawND_DW_NGE_Right()
        {
            DrawRightCompareBase();
            int localWidth = (Pwidth) / 2;
            int localHeight = (localWidth) / 2;

            myGraphic.DrawLine(myPen, rect.Left + 1, Ymid, rect.Left + localWidth - 2, rect.Top + Pheight + localHeight);//Large'<' Line_1|
            myGraphic.DrawLine(myPen, rect.Left + 1, Ymid, rect.Left + localWidth - 2, RectBottom- Pheight - localHeight);//Large'<' Line_1|

        }
        /// <summary>
        /// Crosses the '=' with a stroke whose vertical reach is localWidth, e.g. Ymid-20 to
        /// Ymid+20 for Pwidth 40.
        /// </summary>
        private void DrawND_DW_NEQ_Right()
        {
            DrawND_DW_EQ_Right();
            int localWidth = (Pwidth) / 2;
            myGraphic.DrawLine(myPen, rect.Left + 1, Ymid - localWidth, rect.Left + localWidth - 1, Ymid + localWidth);//EQ'=' Line-3|
        }

        /// <summary>
        /// Adds a bar under the '&gt;' drawn by DrawND_DW_G_Right.
        /// </summary>
        private void DrawND_DW_GE_Right()
        {
            DrawND_DW_G_Right();
            int localWidth = (Pwidth) / 2;
            int localHeight = (localWidth) / 2;
            myGraphic.DrawLine(myPen, rect.Left + 1, RectBottom - Pheight, rect.Left + localWidth - 2, Ymid + localHeight);//Equal'=' Line-3|
        }
        /// <summary>
        /// The strokes sit a quarter of localWidth above and below Ymid, e.g. Ymid±5 for Pwidth 40,
        /// and end 4 pixels short of the strip.
        /// </summary>
        private void DrawND_DW_EQ_Right()
        {
            DrawRightCompareBase();
            int localWidth = (Pwidth) / 2;
            int localHeight = (localWidth) / 4;
            //根据矩形指令的左右指示引脚来定义矩形指令中间的直线是否均分的问题
            myGraphic.DrawLine(myPen, rect.Left + 1, Ymid - localHeight, rect.Left + localWidth - 4, Ymid - localHeight);//EQ'=' Line_1|
            myGraphic.DrawLine(myPen, rect.Left + 1, Ymid + localHeight, rect.Left + localWidth - 4, Ymid + localHeight);//EQ'=' Line_2|
        }

        /// <summary>
        /// Writes 'D' just right of the vertical bar that DrawLeftCompareBase places at Right -
        /// Pwidth/2, using the brush colour as it stands at that point.
        /// </summary>
        private void DrawDLeftCompareBase()
        {
            int localWidth = (Pwidth) / 2;
            SizeF tempStrSize = myGraphic.MeasureString("D", myFont);
            myGraphic.DrawString("D", myFont, myBrush, rect.Right - localWidth + 1, Ymid - tempStrSize.Height / 2);
            DrawLeftCompareBase();
        }

        /// <summary>
        /// Non-DW glyphs straddle the edge between the two halves. Here the strokes run from
        /// Pheight/4 left of rect.Left to the same distance right of it, e.g. 3 pixels each way for
        /// Pheight 13.
        /// </summary>
        private void DrawND_NGE_Right()
        {
            DrawRightCompareBase();
            int locWidth = Pheight / 4;
            myGraphic.DrawLine(myPen, rect.Left - locWidth, Ymid, rect.Left + locWidth, rect.Top + Pheight + locWidth);
            myGraphic.DrawLine(myPen, rect.Left - locWidth, Ymid, rect.Left + locWidth, RectBottom - Pheight - locWidth);
        }
        /// <summary>
        /// Draws the same shape around rect.Right, so the left half and the right half each draw it
        /// at their shared edge.
        /// </summary>
        private void DrawND_NGE_Left()
        {
            DrawLeftCompareBase();
            int locWidth = Pheight / 4;
            myGraphic.DrawLine(myPen, rect.Right - locWidth, Ymid, rect.Right + locWidth, rect.Top + Pheight + locWidth);
            myGraphic.DrawLine(myPen, rect.Right - locWidth, Ymid, rect.Right + locWidth, RectBottom - Pheight - locWidth);
        }

        /// <summary>
        /// '&lt;' from DrawND_NGE_Right plus a bar under it; DrawND_LE_Left does the same at
        /// rect.Right.
        /// </summary>
        private void DrawND_LE_Right()
        {
            DrawND_NGE_Right();
            int locWidth = Pheight / 4;
            myGraphic.DrawLine(myPen, rect.Left - locWidth, Ymid + locWidth, rect.Left + locWidth, RectBottom - Pheight);
        }

        private void DrawND_LE_Left()
        {
            DrawND_NGE_Left();
            int locWidth = Pheight / 4;
            myGraphic.DrawLine(myPen, rect.Right - locWidth, Ymid + locWidth, rect.Right + locWidth, RectBottom - Pheight);
        }

        /// <summary>
        /// Crosses the '=' with a slash spanning the middle band; DrawND_NEQ_Left does the same at
        /// rect.Right.
        /// </summary>
        private void DrawND_NEQ_Right()
        {
            DrawND_EQ_Right();
            int locWidth = Pheight / 4;
            myGraphic.DrawLine(myPen, rect.Left - locWidth, rect.Top + Pheight, rect.Left + locWidth, RectBottom - Pheight);
        }
        private void DrawND_NEQ_Left()
        {
            DrawND_EQ_Left();
            int locWidth = Pheight / 4;
            myGraphic.DrawLine(myPen, rect.Right - locWidth, rect.Top + Pheight, rect.Right + locWidth, RectBottom - Pheight);
        }
        /// <summary>
        /// Strokes from either band edge meet at (Left + locWidth, Ymid), forming '&gt;' across the
        /// shared edge.
        /// </summary>
        private void DrawND_G_Right()
        {
            DrawRightCompareBase();
            int locWidth = Pheight / 4;
            myGraphic.DrawLine(myPen, rect.Left - locWidth, rect.Top + Pheight + locWidth, rect.Left + locWidth, Ymid);
            myGraphic.DrawLine(myPen, rect.Left - locWidth, RectBottom - Pheight - locWidth, rect.Left + locWidth, Ymid);
        }
        private void DrawND_G_Left()
        {
            DrawLeftCompareBase();
            int locWidth = Pheight / 4;
            myGraphic.DrawLine(myPen, rect.Right - locWidth, rect.Top + Pheight + locWidth, rect.Right + locWidth, Ymid);
            myGraphic.DrawLine(myPen, rect.Right - locWidth, RectBottom - Pheight - locWidth, rect.Right + locWidth, Ymid);
        }
        /// <summary>
        /// '&gt;' plus a bar under it.
        /// </summary>
        private void DrawND_GE_Right()
        {
            DrawND_G_Right();
            int locWidth = Pheight / 4;
            myGraphic.DrawLine(myPen, rect.Left - locWidth, RectBottom - Pheight, rect.Left + locWidth, Ymid + locWidth);
        }
        private void DrawND_GE_Left()
        {
            DrawND_G_Left();
            int locWidth = Pheight / 4;
            myGraphic.DrawLine(myPen, rect.Right - locWidth, RectBottom - Pheight, rect.Right + locWidth, Ymid + locWidth);
        }
        /// <summary>
        /// With Pheight 13, locWidth is 3 and locH2 is 1, so the strokes are 3 pixels long at
        /// Ymid-1 and Ymid+1, starting at the shared edge.
        /// </summary>
        private void DrawND_EQ_Right()
        {
            DrawRightCompareBase();
            int locWidth = Pheight / 4;
            int locH2 = locWidth / 2;
            //根据矩形指令的左右指示引脚来定义矩形指令中间的直线是否均分的问题
            myGraphic.DrawLine(myPen, rect.Left, Ymid - locH2, rect.Left + locWidth, Ymid - locH2);
            myGraphic.DrawLine(myPen, rect.Left, Ymid + locH2, rect.Left + locWidth, Ymid + locH2);
        }

        /// <summary>
        /// Strokes end at rect.Right, so together with the right half's strokes from rect.Left they
        /// form a 6-pixel '=' on the shared edge.
        /// </summary>
        private void DrawND_EQ_Left()
        {
            DrawLeftCompareBase();
            int locWidth = Pheight / 4;
            int locH2 = locWidth / 2;
            myGraphic.DrawLine(myPen, rect.Right - locWidth, Ymid - locH2, rect.Right, Ymid - locH2);
            myGraphic.DrawLine(myPen, rect.Right - locWidth, Ymid + locH2, rect.Right, Ymid + locH2);
        }

        /// <summary>
        /// Draws the vertical branch wire on the cell's left edge. In rows that are not expanded,
        /// the upper half follows the current node, but the lower half follows the node in the same
        /// column at the head's RowEnd. Expanded rows use only the current node. Lower segments run
        /// to rect.Bottom, so with comments shown they also cross the comment half.
        /// </summary>
        public void DrawConnectLine()
        {
            if (!ExpandTag.IsExpand)
            {
                if (CurNode.ConnectLineType == ConnectLineTypeEnum.UP 
                    || CurNode.ConnectLineType == ConnectLineTypeEnum.BOTH)
                {
                    myGraphic.DrawLine(myPen, rect.Left, rect.Top, rect.Left, Ymid);//Draw line up
                }

                if (thisLad.LadNodes[ExpandTag.HeadNode.RowEnd, ColIndex].ConnectLineType == ConnectLineTypeEnum.DOWN
                    || thisLad.LadNodes[ExpandTag.HeadNode.RowEnd, ColIndex].ConnectLineType == ConnectLineTypeEnum.BOTH)
                {
                    myGraphic.DrawLine(myPen, rect.Left, Ymid, rect.Left, rect.Bottom);//Draw line down
                }
            }
            else//展开行左连接线绘制
            {
                if (CurNode.ConnectLineType == ConnectLineTypeEnum.DOWN)
                {
                    myGraphic.DrawLine(myPen, rect.Left, Ymid, rect.Left, rect.Bottom);
                }
                else if (CurNode.ConnectLineType == ConnectLineTypeEnum.UP)
                {
                    myGraphic.DrawLine(myPen, rect.Left, rect.Top, rect.Left, Ymid);
                }
                else if (CurNode.ConnectLineType == ConnectLineTypeEnum.BOTH)
                {
                    myGraphic.DrawLine(myPen, rect.Left, rect.Top, rect.Left, rect.Bottom);
                }
            }
        }

        /// <summary>
        /// Left half of a comparison: operand 0 in the top band, a wire from the left edge to a bar
        /// at Right - Pwidth/2 (x = 80 for a 100-pixel cell at the origin), the live value, then
        /// the comment.
        /// </summary>
        private void DrawLeftCompareBase()
        {
            DrawStrOperand(0);
            int locationW = rect.Right - Pwidth / 2;
            myGraphic.DrawLine(myPen, rect.Left, Ymid, locationW, Ymid);
            myGraphic.DrawLine(myPen, locationW, rect.Top + Pheight, locationW, RectBottom - Pheight);

            ShowCompareMoniVal(true);

            if (IsShowComment)
                ShowComment(0);
        }

        /// <summary>
        /// Mirrors the left half using operand 1, with the bar at Left + Pwidth/2 and the wire
        /// running on to the right edge.
        /// </summary>
        private void DrawRightCompareBase()
        {
            DrawStrOperand(1);
            int locationW = rect.Left + Pwidth / 2;
            myGraphic.DrawLine(myPen, locationW, Ymid, rect.Right, Ymid);
            myGraphic.DrawLine(myPen, locationW, rect.Top + Pheight, locationW, RectBottom - Pheight);

            ShowCompareMoniVal(false);

            if (IsShowComment)
                ShowComment(1);
        }

        /// <summary>
        /// Contact with a vertical arrow through its centre and a 4-pixel head at the bottom of the
        /// middle band; DrawND_UpPulse puts the head at the top.
        /// </summary>
        private void DrawND_DownPulse()
        {
            DrawND_INML();
            int locYTop = rect.Top + Pheight;
            int locYBottom = RectBottom - Pheight;
            myGraphic.DrawLine(myPen, Xmid, locYTop, Xmid, locYBottom);
            myGraphic.DrawLine(myPen, Xmid, locYBottom, Xmid - 4, locYBottom - 4);
            myGraphic.DrawLine(myPen, Xmid, locYBottom, Xmid + 4, locYBottom - 4);
        }
        private void DrawND_UpPulse()
        {
            DrawND_INML();
            int locYTop = rect.Top + Pheight;
            int locYBottom = RectBottom - Pheight;
            myGraphic.DrawLine(myPen, Xmid, locYTop, Xmid, locYBottom);
            myGraphic.DrawLine(myPen, Xmid, locYTop, Xmid - 4, locYTop + 4);
            myGraphic.DrawLine(myPen, Xmid, locYTop, Xmid + 4, locYTop + 4);
        }

        /// <summary>
        /// Coil with 'D' centred inside it; the RST and SET drawers below do the same with 'R' and
        /// 'S'.
        /// </summary>
        private void DrawND_OUTD_Inst()
        {
            DrawOUT_Inst();
            SizeF tempStrSize = myGraphic.MeasureString("D", myFont);
            myGraphic.DrawString("D", myFont, myBrush, Xmid - tempStrSize.Width / 2, Ymid - tempStrSize.Height / 2);
        }

        /// <summary>
        /// Left-aligned 5 pixels in, in the comment colour; the brush keeps that colour until the
        /// next SelectNodeColor.
        /// </summary>
        private void DrawND_COMMENT()
        {
            myBrush.Color = AppConfig.AppColor.Comment;
            string tempComment = CurNode.Comment;
            SizeF tempStrSize = myGraphic.MeasureString(tempComment, myFont);
            myGraphic.DrawString(tempComment, myFont, myBrush, rect.Left + 5, Ymid - tempStrSize.Height / 2);
        }

        private void DrawND_RST_Inst()
        {
            DrawOUT_Inst();
            SizeF tempStrSize = myGraphic.MeasureString("R", myFont);
            myGraphic.DrawString("R", myFont, myBrush, Xmid - tempStrSize.Width / 2, Ymid - tempStrSize.Height / 2);
        }
        private void DrawND_SET_Inst()
        {
            DrawOUT_Inst();
            SizeF tempStrSize = myGraphic.MeasureString("S", myFont);
            myGraphic.DrawString("S", myFont, myBrush, Xmid - tempStrSize.Width / 2, Ymid - tempStrSize.Height / 2);
        }
        /// <summary>
        /// The listed operators skip monitoring. The others go through ShowBitMoniVal before the
        /// frame is drawn, so any background fill lies underneath.
        /// </summary>
        private void DrawND_LABEL()
        {
            switch (CurNode.Operator) //只指令类标签不进行监控（目前STL指令可以进行监控，但是ActionB的STL--不需要--监控，所以就进行透传）
            {
                case "SRET":
                case "STLE":
                case "GROUP":
                case "GROUPE":
                case "IRET":
                case "GPMOD":
                case "GPEMOD":
                case "GPPLS":
                case "GPEPLS":
                case "END":
                case "FEND":
                    break;
                default:
                    ShowBitMoniVal();
                    break;
            }


            // Frame inset 5 pixels inside the symbol area; tabs in the instruction text are shown
            // as spaces.
            myGraphic.DrawRectangle(myPen, rect.Left + 5, rect.Top + 5, rect.Width - 10, RectBottom - rect.Top - 10);
            string tempSTR = (string)CurNode.GetStrInstList();
            tempSTR = tempSTR.Replace("\t", " ");
            SizeF tempStrSize = myGraphic.MeasureString(tempSTR, myFont);
            myGraphic.DrawString(tempSTR, myFont, myBrush, Xmid - tempStrSize.Width / 2, Ymid - tempStrSize.Height / 2);
            // Only STL shows a comment, taken from operand 0.
            if (IsShowComment && CurNode.Operator == "STL")
                ShowComment(0);
        }
        /// <summary>
        /// DI contact with the same slash as DrawND_INOT.
        /// </summary>
        private void DrawND_NDI()
        {
            DrawND_DI();
            myGraphic.DrawLine(myPen, rect.Left + Pwidth - 4, RectBottom - Pheight, rect.Right - Pwidth + 4, rect.Top + Pheight);
        }
        private void DrawND_DI()
        {
            DrawND_INML();
            SizeF tempStrSize = myGraphic.MeasureString("D", myFont);
            // The text's left edge sits a third of its width left of Xmid, so its centre is a
            // sixth of its width right of Xmid.
            myGraphic.DrawString("D", myFont, myBrush, Xmid - tempStrSize.Width / 3, Ymid - tempStrSize.Height / 2);
        }

        /// <summary>
        /// Centres the text within the top band, rect.Top to rect.Top + Pheight. The index goes
        /// straight to GetStrOperand, including the -1 used by contacts and coils.
        /// </summary>
        private void DrawStrOperand(int Index)
        {
            string tempSTR = CurNode.GetStrOperand(Index);
            SizeF tempStrSize = myGraphic.MeasureString(tempSTR, myFont);
            myGraphic.DrawString(tempSTR, myFont, myBrush, rect.Left + (rect.Width - tempStrSize.Width) / 2, rect.Top + (Pheight - tempStrSize.Height) / 2);
        }

        /// <summary>
        /// 绘制特殊的Box指令
        /// </summary>
        /// <param name="i"></param>
        /// <param name="w"></param>
        /// <param name="b"></param>
        private void DrawSpecialND_BOX(int i, int w, Brush b)
        {
            // Draws a 2-pixel frame one pixel larger on each side than the area it then fills with
            // the given brush, restoring the pen width in between.
            float OldPenWidth = myPen.Width;
            myPen.Width = 2;
            myGraphic.DrawRectangle(myPen, rect.Left + i - 1, rect.Top + Pheight - 1, w + 2, Pheight + 2);//绘画框
            myPen.Width = OldPenWidth;
            myGraphic.FillRectangle(b, rect.Left + i, rect.Top + Pheight, w, Pheight);
        }

        //绘制填充指令
        void DrawNullNode(string Info)
        {
            // Same layout as the plain box in DrawND_BOX, with 8-pixel stubs and a frame over the
            // middle band, here holding the given text centred.
            int gap = 8;
            int w = rect.Width - gap * 2;

            myGraphic.DrawLine(myPen, rect.Left, Ymid, rect.Left + gap, Ymid);
            myGraphic.DrawLine(myPen, rect.Right - gap, Ymid, rect.Right, Ymid);
            myGraphic.DrawRectangle(myPen, rect.Left + gap, rect.Top + Pheight, w, Pheight);

            SizeF size = myGraphic.MeasureString(Info, myFont);
            myGraphic.DrawString(Info, myFont, myBrush, rect.Left + gap + (w - size.Width) / 2, Ymid - size.Height / 2);
        }

        /// <summary>
        /// E.g. a 100-pixel cell gives 8-pixel stubs and an 84-pixel box. The first matching kind
        /// sets the style: IsCFuncNode gives grey, IsCfgFuncNode khaki, others a plain frame.
        /// </summary>
        private void DrawND_BOX()
        {
            bool f = false;
            LadNode node = CurNode;
            int gap = 8;
            int w = rect.Width - gap * 2;

            myGraphic.DrawLine(myPen, rect.Left, Ymid, rect.Left + gap, Ymid);
            myGraphic.DrawLine(myPen, rect.Right - gap, Ymid, rect.Right, Ymid);

            if (node.IsCFuncNode(thisPLC))
            {
                DrawSpecialND_BOX(gap, w, Brushes.LightGray);
            }
            else if (node.IsCfgFuncNode())
            {
                DrawSpecialND_BOX(gap, w, Brushes.DarkKhaki);
                f = true;
            }
            else
            {
                myGraphic.DrawRectangle(myPen, rect.Left + gap, rect.Top + Pheight, w, Pheight);
            }

            // Config nodes show the operator plus the config block's comment, and SBLOCK nodes the
            // operator plus the sequence block's comment. The config case is checked first, and
            // raw instruction text stays when no block is found.
            string s = node.GetStrInstList();
            if (f)
            {
                ConfigBlock cfgBlock = thisPLC.ConfigBlocks.GetConfigBlock(s);
                if (cfgBlock != null)
                {
                    s = node.Operator + "\t" + cfgBlock.InstComment;
                }
            }
            else if (IsSBLOCK)
            {
                SequenceBlock.SequenceBlock SBlock = thisPLC.SequenceBlocks.FindSBlock(node.GetStrInstList());
                if (SBlock != null)
                {
                    s = node.Operator + "\t" + SBlock.Comment;
                }
            }

            SizeF tmpSF = myGraphic.MeasureString(s, myFont);
            // Text wider than the box is measured again with tabs as spaces; it is drawn centred
            // even if it is still too wide.
            if (tmpSF.Width > w)
            {
                s = s.Replace("\t", " ");
                tmpSF = myGraphic.MeasureString(s, myFont);
            }
            myGraphic.DrawString(s, myFont, myBrush, rect.Left + gap + (w - tmpSF.Width) / 2, Ymid - tmpSF.Height / 2);

            //显示监控值
            ShowBoxMoniVal();

            // -1 collects comments for every operand.
            if (IsShowComment)
                ShowComment(-1);
        }

        /// <summary>
        /// DrawND_INML contact plus a slash from lower left to upper right, reaching 4 pixels past
        /// each vertical bar.
        /// </summary>
        private void DrawND_INOT()
        {
            DrawND_INML();
            myGraphic.DrawLine(myPen, rect.Left + Pwidth - 4, RectBottom - Pheight, rect.Right - Pwidth + 4, rect.Top + Pheight);
        }
        private void DrawND_LIN()
        {
            myGraphic.DrawLine(myPen, rect.Left, Ymid, rect.Right, Ymid);
        }

        /// <summary>
        /// The monitor value comes first so a fill lies under the coil. Each arc has a
        /// Pheight-square box: the left arc sweeps 120 degrees from 120, the right arc from 300,
        /// giving the two sides of a circle.
        /// </summary>
        private void DrawOUT_Inst()
        {
            ShowBitMoniVal();

            DrawStrOperand(-1);
            Draw2HLine();
            myGraphic.DrawArc(myPen, rect.Left + Pwidth , rect.Top + Pheight, Pheight , Pheight, 120, 120);
            myGraphic.DrawArc(myPen, rect.Right-Pwidth-Pheight, rect.Top + Pheight, Pheight, Pheight, 300, 120);

            // Coils with more than one operand code list every operand's comment; the others show
            // operand 0's comment.
            if (IsShowComment)
                if (CurNode.OperandCodeNum > 1)
                    ShowComment(-1);
                else
                    ShowComment(0);
        }

        /// <summary>
        /// Basic contact: stubs Pwidth long at each side and two bars at their inner ends over the
        /// middle band; the pulse, DI and negated contacts build on it.
        /// </summary>
        public void DrawND_INML()
        {
            ShowBitMoniVal();

            DrawStrOperand(-1);
            Draw2HLine();
            Draw2VLine();

            if (IsShowComment)
                ShowComment(0);
        }

        /// <summary>
        /// With -1 it walks all operands except label-kind ones, gathering 'operand:comment' lines
        /// for those that have a comment, and stops after the first operand with empty text.
        /// Otherwise only operand RegIndex is used. Nothing is drawn when no comment is found.
        /// </summary>
        private void ShowComment(int RegIndex)
        {
            OperandCodeDetailType opDetailType;
            string str = "";
            string TMPSTR, commentstr;
            bool IsFindIt = false;
            if (RegIndex == -1)
            {
                LadNode nd = CurNode;
                int op_Count = nd.GetOperandCount();
                for (int i = 0; i < op_Count; i++)
                {
                    if (nd.OperandCode[i].Code.OperandType != NodeOperandTypeEnum.LabelKind)
                    {
                        TMPSTR = nd.GetStrOperand(i);
                        opDetailType = nd.OperandCode[i].Code;
                        commentstr = thisPLC.XCRegInfo.GetComment(opDetailType.RegType, (int)opDetailType.RegNo);
                        if (commentstr != "")
                        {
                            str += TMPSTR + ":" + commentstr + "\n";
                            IsFindIt = true; //找到了，如果没有找到这一行显示为空，用户只会认为界面刷新显示
                        }
                        if (TMPSTR == "")
                            break;
                    }
                }
            }
            else
            {
                opDetailType = CurNode.OperandCode[RegIndex].Code;
                commentstr = thisPLC.XCRegInfo.GetComment(opDetailType.RegType, (int)opDetailType.RegNo);
                str = commentstr;
                if (commentstr != "")
                    IsFindIt = true; //找到了，如果没有找到这一行显示为空，用户只会认为界面刷新显示
            }

            if (!IsFindIt)
                return;

            // Text wraps within the area below RectBottom. Backslash-n pairs in comments become
            // line breaks, and afterwards the brush is set to ForeColor whatever it was before.
            RectangleF rect2 = new RectangleF(rect.Left, RectBottom, rect.Width, rect.Bottom - RectBottom);
            myBrush.Color = AppConfig.AppColor.Comment;
            myGraphic.DrawString(str.Replace("\\n", "\n"), myFont, myBrush, rect2);
            myBrush.Color = ForeColor;
        }

        /// <summary>
        /// When the pen differs from ForeColor, e.g. red for a selected node or white over a
        /// monitor fill, the outer 5 pixels of each stub are redrawn in ForeColor so wires still
        /// join neighbouring cells in the normal colour.
        /// </summary>
        private void Draw2HLine()
        {
            myGraphic.DrawLine(myPen, rect.Left, Ymid, rect.Left + Pwidth, Ymid);
            myGraphic.DrawLine(myPen, rect.Right - Pwidth, Ymid, rect.Right, Ymid);

            if (myPen.Color != ForeColor)//如果有节点信息，重新再画一下短横线的线颜色
            {
                Color _color = myPen.Color;
                myPen.Color = ForeColor;

                myGraphic.DrawLine(myPen, rect.Left, Ymid, rect.Left + 5, Ymid);
                myGraphic.DrawLine(myPen, rect.Right - 5, Ymid, rect.Right, Ymid);

                myPen.Color = _color;
            }
        }
        /// <summary>
        /// Bars at the inner ends of the stubs, spanning the middle band.
        /// </summary>
        private void Draw2VLine()
        {
            myGraphic.DrawLine(myPen, rect.Left + Pwidth, rect.Top + Pheight, rect.Left + Pwidth, RectBottom - Pheight);
            myGraphic.DrawLine(myPen, rect.Right - Pwidth, rect.Top + Pheight, rect.Right - Pwidth, RectBottom - Pheight);
        }
        //显示梯形图指令位状态时，支持同一个操作数可以显示中间是 常开、上升沿、常闭、下降沿 四种形式
        private void ShowBitMoniVal()
        {
            // Returns without drawing in edit mode or when the first operand's address does not
            // resolve.
            if (thisLad.IsMonitor)
            {
                MonitorCommStruct myMonitorComm;
                if (!CurNode.OperandCode[0].GetRegAddrAndCount(out myMonitorComm, CurNode, CurNode.GetStrOperand(0)))
                    return;
                int v = thisPLC.XCRegMoni.GetValFromPLCMem(myMonitorComm);

                // State-type operands fill the cell when the contact conducts: a value of 1 for
                // ordinary contacts, 0 for INOT and NDI. E.g. v = 0 on an INOT contact fills it.
                if (myMonitorComm.ShowBit_Word)
                {
                    if (myMonitorComm.Bit_Word) //1 字状态
                    {
                        if (v == 1)
                        {
                            if (CurNode.NodeType != NodeTypeEnum.ND_INOT && CurNode.NodeType != NodeTypeEnum.ND_NDI)
                            {
                                SetMonitorBackColor();
                            }
                            // Word-state values also set the skip-arrow flag, true only for 1.
                            SBlockSkipArrowVal = (v == 1);
                        }
                        else
                        {
                            if (CurNode.NodeType == NodeTypeEnum.ND_INOT || CurNode.NodeType == NodeTypeEnum.ND_NDI)
                            {
                                SetMonitorBackColor();
                            }
                            SBlockSkipArrowVal = (v == 1);
                        }
                    }
                    else //2 BIT
                    {
                        // In bit mode, BitOffSet picks the bit tested from the value read.
                        if (Common.Utility.GetBit(v, myMonitorComm.BitOffSet) == 1)
                        {
                            if (CurNode.NodeType != NodeTypeEnum.ND_INOT && CurNode.NodeType != NodeTypeEnum.ND_NDI)
                            {
                                SetMonitorBackColor();
                                return;
                            }
                        }
                        else
                        {
                            if (CurNode.NodeType == NodeTypeEnum.ND_INOT || CurNode.NodeType == NodeTypeEnum.ND_NDI)
                            {
                                SetMonitorBackColor();
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // Other operands print their value in the lower band. Counts of 1 or 16 are
                    // cast to a 16-bit short, e.g. 65535 is passed on as -1; other non-float
                    // values stay 32-bit, and floats reinterpret the 32 bits as a single.
                    string s;
                    if (myMonitorComm.Count == 1 || myMonitorComm.Count == 16)
                        s = Common.Utility.GetShowStyleValue(MoniValStyle, (short)v);
                    else if (!myMonitorComm.IsFloat)
                        s = Common.Utility.GetShowStyleValue(MoniValStyle, v);
                    else
                        s = BitConverter.ToSingle(BitConverter.GetBytes(v), 0).ToString();

                    myBrush.Color = AppConfig.AppColor.Monitor;
                    SizeF size = myGraphic.MeasureString(s, myFont);
                    myGraphic.DrawString(s, myFont, myBrush, Xmid - size.Width / 2, Ymid + Pheight - size.Height / 2);
                    myBrush.Color = ForeColor;
                }
            }
        }

        //显示Box指令执行情况
        private void ShowBoxMoniVal()
        {
            // Builds one line of values for operands whose address resolves, each followed by a
            // tab and the whole line prefixed by two tabs, then centres it in the lower band.
            // Special-draw instructions use each operand's own mode. The brush keeps the monitor
            // colour afterwards.
            if (thisLad.IsMonitor)
            {
                MonitorCommStruct myMonitorComm;
                // The buffer is shared across cells, so it is emptied first.
                strBuf.Remove(0, strBuf.Length);
                strBuf.Append("\t\t");
                int num = CurNode.GetOperandCount();
                for (int i = 0; i < num; i++)
                {
                    if (CurNode.OperandCode[i].GetRegAddrAndCount(out myMonitorComm, CurNode, CurNode.GetStrOperand(i)))
                    {
                        if (CurNode.IsSpecDrawInst)
                        {
                            strBuf.Append(thisPLC.XCRegMoni.GetValStrFromPLCMem(myMonitorComm, CurNode.GetOperandSpecDrawMode(i)));
                        }
                        else
                        {
                            strBuf.Append(thisPLC.XCRegMoni.GetValStrFromPLCMem(myMonitorComm, MoniValStyle));
                        }

                        strBuf.Append("\t");
                    }
                }

                myBrush.Color = AppConfig.AppColor.Monitor;
                SizeF size = myGraphic.MeasureString(strBuf.ToString(), myFont);
                myGraphic.DrawString(strBuf.ToString(), myFont, myBrush, Xmid - size.Width / 2, Ymid + Pheight - size.Height / 2);
            }
        }

        //比较指令显示监控值
        private void ShowCompareMoniVal(bool Left_Right)
        {
            // true selects operand 0 for a left half, false operand 1 for a right half; nothing is
            // drawn if the address does not resolve.
            if (thisLad.IsMonitor)
            {
                MonitorCommStruct myMonitorComm;
                string opMoniVal;
                int iOp = Left_Right ? 0 : 1;
                if (CurNode.OperandCode[iOp].GetRegAddrAndCount(out myMonitorComm, CurNode, CurNode.GetStrOperand(iOp)))
                {
                    //显示寄存器或者常数的监控值
                    opMoniVal = thisPLC.XCRegMoni.GetValStrFromPLCMem(myMonitorComm, MoniValStyle);

                    SizeF tempStrSize = myGraphic.MeasureString(opMoniVal, myFont);
                    myBrush.Color = AppConfig.AppColor.Monitor;
                    myGraphic.DrawString(opMoniVal, myFont, myBrush, Xmid - tempStrSize.Width / 2, Ymid + Pheight - tempStrSize.Height / 2);
                }
            }
        }
    }
}
