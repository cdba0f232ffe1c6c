/*
 * Builds and drives the collapsible block outline shown alongside a ladder grid. InitLadExpand
 * scans every grid row and classifies it with GetRowInfo as the head, body or tail of a block. It
 * pairs heads with tails into a list of ExpandNode objects, a parent/child tree of those nodes and
 * a WinForms TreeNode outline, and gives each row a TagStruct that points at its innermost block.
 * The expand/collapse, navigation and drawing methods then read those tags to hide or show grid
 * rows and paint the outline marks. CheckEditLockValid and FixSize use the same block ranges to
 * keep locked blocks whole and to resize sequence blocks; FixSize rebuilds the outline afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using PeltaRo.XCPApp.Common;
using System.Text.RegularExpressions;
using PeltaRo.XCPApp.WinForms;

namespace PeltaRo.XCPApp.XCPLC
{
    public partial class LadExpand
    {
        /// <summary>
        /// Shared fallback node that GetHeadNode returns for rows with no valid block; each
        /// constructor replaces it with a fresh default node.
        /// </summary>
        public static LadExpand.ExpandNode DefaultHeadNode;

        /// <summary>
        /// Root of the outline tree. Until its Tag holds a NodeInfoStruct, InitLadExpand returns
        /// before scanning any rows.
        /// </summary>
        public TreeNode RootTreeNode = new TreeNode("Root Node");
        private System.Windows.Forms.DataGridView DG;
        private Lad thisLad;
        private PLC thisPLC;
        /// <summary>
        /// One tag per grid row, indexed by row number; InitLadExpand resizes it to the grid's row
        /// count.
        /// </summary>
        private List<TagStruct> TagList = new List<TagStruct>();
        /// <summary>
        /// Every block found by the last scan, in the order of their head rows. During a scan, a
        /// RowEnd of 0 marks a block whose tail has not been seen yet.
        /// </summary>
        private List<ExpandNode> ExpandNodeLst = new List<ExpandNode>();
        private ExpandNode RootNode;
        /// <summary>
        /// Background brush shared by all instances; DrawTagColor changes its color for one call
        /// and then restores it.
        /// </summary>
        private static SolidBrush myBrush;
        /// <summary>
        /// Records whether the last rebuild succeeded, so that a later clean rebuild can clear the
        /// error messages it left.
        /// </summary>
        private static bool IsInitLadOK;

        public LadExpand(Lad mLad, PLC mPLC)
        {
            this.thisLad = mLad;
            this.DG = this.thisLad.DG;
            this.thisPLC = mPLC;

            // The brush takes the grid's column header color, so DrawTag paints the tag area to
            // match the headers.
            LadExpand.myBrush = new SolidBrush(DG.ColumnHeadersDefaultCellStyle.BackColor);
            LadExpand.DefaultHeadNode = LadExpand.ExpandNode.InitDefaultExpandNode();
            this.InitLadExpand(false);
        }

        /// <summary>
        /// The root spans one row before the first row through one row past the last, so every real
        /// block lies inside it.
        /// </summary>
        private void InitRootNode()
        {
            RootNode = new ExpandNode();
            RootNode.RowBegin = -1;
            RootNode.RowEnd = thisLad.RowCount;
            RootNode.ExpandType = ExpandTypeEnum.Root;
            RootNode.Parent = null;
            RootNode.IsExpand = true;
            RootNode.Layer = 0;
            RootNode.PreExpandNode = null;
            RootNode.NextExpandNode = null;
            RootNode.Config = ExpandNodeConfigArr[0];
        }

        /// <summary>
        /// Pads with copies of an empty tag or trims from the end, so that existing tags keep their
        /// HeadNode links for InitLadExpand to reuse.
        /// </summary>
        private void InitTagList(int RowCount)
        {
            TagStruct thisTag = new TagStruct();

            for (int i = TagList.Count; i < RowCount; i++)
            {
                TagList.Add(thisTag);
            }

            for (int i = TagList.Count - 1; i >= RowCount; i--)
            {
                TagList.RemoveAt(i);
            }
        }

        /// <summary>
        /// Shows any hidden row that the tags say should be visible. A row stays hidden only when
        /// its block is collapsed and the row is either not a head or the head's parent block is
        /// also collapsed. Rows beyond the tag list are always shown.
        /// </summary>
        private void FixErrorVisibleRows()
        {
            for (int i = 0; i < DG.RowCount; i++)
            {
                if (DG.Rows[i].Visible == false)
                {
                    if (i < TagList.Count)
                    {
                        if (TagList[i].IsExpand == false && 
                            (TagList[i].TagType != LadExpand.TagTypeEnum.Head ||
                            TagList[i].HeadNode.Parent.IsExpand == false))
                        {
                            continue;
                        }
                    }
                    DG.Rows[i].Visible = true;
                }
            }
        }

        /// <summary>
        /// Returns the outline label for a row and classifies the row through the out parameters.
        /// The label comes first from a sequence block comment, or from a comment row directly
        /// above or below. Failing that, it uses the register comment of the row's first operand,
        /// or the row's instruction text. The classification checks the last column for
        /// FOR/NEXT/SBLOCK/SBLOCKE, then the first column for label or box keywords.
        /// </summary>
        private string GetRowInfo(int RowIndex, out TagTypeEnum TagType, out ExpandTypeEnum ExpandType)
        {
            string tmpInstStr;
            string rowAboutComment = "";
            string sBlockComment = "";
            // For a sequence block head, the label is the block's stored comment, or the
            // instruction text when no matching block is found.
            if (thisLad[RowIndex, thisLad.ColCount - 1].Operator == "SBLOCK")
            {
                XCPLC.SequenceBlock.SequenceBlock sblock = thisPLC.SequenceBlocks.FindSBlock(thisLad[RowIndex, thisLad.ColCount - 1].GetStrInstList());
                if(sblock!=null)
                    sBlockComment = sblock.Comment;
                else
                {
                    // 显示步序的的名称
                    LadNode node = thisLad[RowIndex, thisLad.ColCount - 1];
                    sBlockComment = node.GetStrInstList();
                }
            }
            else if (RowIndex > 0 && thisLad[RowIndex - 1, 0].NodeType == NodeTypeEnum.ND_COMMENT)
            {
                LadNode node = thisLad[RowIndex - 1, 0];
                // Substring(1) drops the first character of the comment node's text.
                sBlockComment = node.GetStrInstList().Substring(1);
            }
            else if (RowIndex < thisLad.RowCount - 1 && thisLad[RowIndex + 1, 0].NodeType == NodeTypeEnum.ND_COMMENT)
            {
                LadNode node = thisLad[RowIndex + 1, 0];
                sBlockComment = node.GetStrInstList().Substring(1);
            }

            tmpInstStr = thisLad[RowIndex, thisLad.ColCount - 1].Operator;

            // The register comment of the last cell's first operand is the default label when no
            // comment row applies.
            if (thisLad.LadNodes[RowIndex, thisLad.ColCount - 1].OperandCodeNum > 0)
            {
                OperandCodeDetailType mOpDetType = thisLad.LadNodes[RowIndex, thisLad.ColCount - 1].OperandCode[0].Code;
                rowAboutComment = thisPLC.XCRegInfo.GetComment(mOpDetType.RegType, (int)mOpDetType.RegNo);
            }
            if (rowAboutComment == "")
            {
                LadNode node = thisLad[RowIndex, thisLad.ColCount - 1];
                rowAboutComment = node.GetStrInstList();
            }

            if (tmpInstStr == "FOR")
            {
                TagType = TagTypeEnum.Head;
                ExpandType = ExpandTypeEnum.For_Next;
            }
            else if (tmpInstStr == "NEXT")
            {
                TagType = TagTypeEnum.Tail;
                ExpandType = ExpandTypeEnum.For_Next;
            }

            else if (tmpInstStr == "SBLOCK")
            {
                TagType = TagTypeEnum.Head;
                ExpandType = ExpandTypeEnum.SBlock;
            }
            else if (tmpInstStr == "SBLOCKE")
            {
                TagType = TagTypeEnum.Tail;
                ExpandType = ExpandTypeEnum.SBlock;
            }

            else
            {
                // If the last column holds none of the block keywords, the first column decides. A
                // first-column operand that is not a label kind replaces the label with its own
                // register comment, falling back to its instruction text.
                tmpInstStr = thisLad[RowIndex, 0].Operator;
                if (thisLad.LadNodes[RowIndex, 0].OperandCodeNum > 0)
                {
                    OperandCodeDetailType mOpDetType = thisLad.LadNodes[RowIndex, 0].OperandCode[0].Code;

                    if (mOpDetType.OperandType != NodeOperandTypeEnum.LabelKind)
                        rowAboutComment = thisPLC.XCRegInfo.GetComment(mOpDetType.RegType, (int)mOpDetType.RegNo);
                }
                if (rowAboutComment == "")
                {
                    LadNode node = thisLad[RowIndex, 0];
                    rowAboutComment = node.GetStrInstList();
                }
                if (thisLad[RowIndex, 0].NodeType == NodeTypeEnum.ND_LABEL || thisLad[RowIndex, 0].NodeType == NodeTypeEnum.ND_BOX)
                {
                    if (tmpInstStr == "STL")//Item2 Parse2 STL手动输入
                    {
                        TagType = TagTypeEnum.Head;
                        ExpandType = ExpandTypeEnum.STL;
                    }
                    else if (tmpInstStr == "STLE")
                    {
                        TagType = TagTypeEnum.Tail;
                        ExpandType = ExpandTypeEnum.STL;
                    }

                    else if (tmpInstStr == "GROUP")
                    {
                        TagType = TagTypeEnum.Head;
                        ExpandType = ExpandTypeEnum.UserDefine;
                    }
                    else if (tmpInstStr == "GROUPE")
                    {
                        TagType = TagTypeEnum.Tail;
                        ExpandType = ExpandTypeEnum.UserDefine;
                    }

                    else if (tmpInstStr != null && Regex.Match(tmpInstStr, "I\\d+").Length == 5)
                    {
                        // Reached when the first match of "I" followed by digits is exactly five
                        // characters long, for example "I" plus four digits.
                        TagType = TagTypeEnum.Head;
                        ExpandType = ExpandTypeEnum.Interrupt;
                    }
                    else if (tmpInstStr == "IRET")
                    {
                        TagType = TagTypeEnum.Tail;
                        ExpandType = ExpandTypeEnum.Interrupt;
                    }

                    else if (tmpInstStr != null && Regex.Match(tmpInstStr, "P\\d+").Length > 0)
                    {
                        // A P label is a body row by default. It becomes a function head only if
                        // an SRET appears in the first column before the next P label.
                        TagType = TagTypeEnum.Body;
                        ExpandType = ExpandTypeEnum.UserDefine;
                        for (int i = RowIndex + 1; i < thisLad.RowCount; i++)
                        {
                            string s = thisLad[i, 0].Operator;

                            if (s == "SRET")
                            {
                                TagType = TagTypeEnum.Head;
                                ExpandType = ExpandTypeEnum.Func;
                                break;
                            }
                            else if (s != null && Regex.Match(s, "P\\d+").Length > 0)
                            {
                                break;
                            }
                        }
                    }
                    else if (tmpInstStr == "SRET")
                    {
                        TagType = TagTypeEnum.Tail;
                        ExpandType = ExpandTypeEnum.Func;
                    }
                    else
                    {
                        TagType = TagTypeEnum.Body;
                        ExpandType = ExpandTypeEnum.UserDefine;
                    }
                }
                else
                {
                    TagType = TagTypeEnum.Body;
                    ExpandType = ExpandTypeEnum.UserDefine;
                }
            }

            // A comment-derived label takes priority over the register or instruction text.
            if (sBlockComment != "")
                return sBlockComment;

            return rowAboutComment;
        }

        /// <summary>
        /// Rebuilds all block state from the current grid. It resets the root, resizes the tags,
        /// clears the tree and node list, then walks each row once, keeping a depth counter of open
        /// blocks. On an unmatched tail or a tail of the wrong kind, it reports the row, restores
        /// row visibility and returns early without refreshing the grid. When IsShowErrMsg is true,
        /// heads still open at the end are reported.
        /// </summary>
        public void InitLadExpand(bool IsShowErrMsg)
        {
            this.InitRootNode();
            this.InitTagList(DG.RowCount);

            this.RootTreeNode.Collapse();
            this.RootTreeNode.Nodes.Clear();
            this.ExpandNodeLst.Clear();

            int CurLayer = 0;
            int deepNum = 1;
            TreeNode CurTreeNode = this.RootTreeNode;

            if (RootTreeNode.Tag == null)
            {
                return;
            }

            NodeInfoStruct NodeInfo = (NodeInfoStruct)RootTreeNode.Tag;
            NodeInfo.NodeType = TreeNodeEnum.LadExpand;
            TreeNode tn;
            ExpandNode thisNode = this.RootNode;
            ExpandNode newExpNode;

            TagStruct thisTag;
            int origExpandLayerID = 0;
            // CurLayer counts open blocks. deepNum and CurTreeNode/thisNode track the tree level
            // under which new heads are added. origExpandLayerID is the index of the innermost
            // open block, which body rows attach to.
            for (int row = 0; row < DG.RowCount; row++)
            {
                // TagStruct is a value type, so this is a copy; it is written back to the list at
                // the end of the iteration.
                thisTag = TagList[row];
                thisTag.RowIndex = row;

                TagTypeEnum TagType;
                ExpandTypeEnum ExpandType;
                string Txt = GetRowInfo(row, out TagType, out ExpandType);
                thisTag.TagType = TagType;
                if (TagType == TagTypeEnum.Head)
                {
                    CurLayer++;
                    newExpNode = new ExpandNode();
                    newExpNode.RowBegin = row;
                    newExpNode.IsExpand = true;
                    newExpNode.ExpandType = ExpandType;
                    newExpNode.Config = ExpandNodeConfigArr[(int)ExpandType];
                    newExpNode.Layer = CurLayer;
                    ExpandNodeLst.Add(newExpNode);
                    origExpandLayerID = ExpandNodeLst.Count - 1;

                    // The new node inherits its collapsed state from whether the row after the
                    // head is currently visible, so a rebuild keeps the user's collapse choices.
                    if (row + 1 < DG.RowCount)
                    {
                        newExpNode.IsExpand = DG.Rows[row + 1].Visible;
                    }
                    else
                    {
                        newExpNode.IsExpand = true;
                    }

                    // The tag's previous block object is being replaced, so its flag is reset to
                    // expanded.
                    if (thisTag.HeadNode != null)
                    {
                        thisTag.HeadNode.UnUse();
                    }

                    thisTag.HeadNode = newExpNode;
                    
                    // deepNum starts at 1, so top-level heads go straight under the root. Trace:
                    // head A (layer 1) is added to the root. Head B (layer 2 > 1) moves down into
                    // A and is added there. Tail B moves back to the root. A later head C at layer
                    // 2 again moves down into A, which is still the root's last child.
                    if (CurLayer > deepNum)
                    {
                        deepNum = CurLayer;
                        CurTreeNode = CurTreeNode.Nodes[CurTreeNode.Nodes.Count - 1];
                        tn = new TreeNode(Txt);
                        NodeInfo.Data = newExpNode;
                        tn.Tag = NodeInfo;
                        tn.ImageKey = PeltaRo.XCPApp.WinForms.PrjTreeForm.ImageKeyEnum.Expand.ToString();
                        tn.SelectedImageKey = tn.ImageKey;
                        CurTreeNode.Nodes.Add(tn);

                        // The ExpandNode tree moves down in step with CurTreeNode, so both
                        // hierarchies stay at the same level.
                        thisNode = thisNode.Childs[thisNode.Childs.Count - 1];
                        thisNode.Childs.Add(newExpNode);
                        newExpNode.Parent = thisNode;

                        // Links the new block to the previous sibling in the outline as a doubly
                        // linked chain.
                        if (tn.PrevNode != null)
                        {
                            newExpNode.PreExpandNode = ((NodeInfoStruct)tn.PrevNode.Tag).thisExpandNode;
                            ExpandNode en = newExpNode.PreExpandNode;
                            en.NextExpandNode = newExpNode;
                        }
                    }
                    else
                    {
                        tn = new TreeNode(Txt);
                        NodeInfo.Data = newExpNode;
                        tn.Tag = NodeInfo;
                        tn.ImageKey = PeltaRo.XCPApp.WinForms.PrjTreeForm.ImageKeyEnum.Expand.ToString();
                        tn.SelectedImageKey = tn.ImageKey;
                        CurTreeNode.Nodes.Add(tn);
                        thisNode.Childs.Add(newExpNode);
                        newExpNode.Parent = thisNode;

                        if (tn.PrevNode != null)
                        {
                            newExpNode.PreExpandNode = ((NodeInfoStruct)tn.PrevNode.Tag).thisExpandNode;
                            ExpandNode en = newExpNode.PreExpandNode;
                            en.NextExpandNode = newExpNode;
                        }
                    }
                }
                else if (TagType == TagTypeEnum.Tail)
                {
                    // The innermost block still open, the last one in the list with RowEnd 0, is
                    // closed by this tail and becomes the tail row's block.
                    CurLayer--;

                    origExpandLayerID = -10;
                    for (int i = ExpandNodeLst.Count - 1; i >= 0; i--)
                    {
                        if (ExpandNodeLst[i].RowEnd == 0)
                        {
                            ExpandNodeLst[i].RowEnd = row;

                            if (thisTag.HeadNode != null)
                            {
                                thisTag.HeadNode.UnUse();
                            }
                            thisTag.HeadNode = ExpandNodeLst[i];
                            origExpandLayerID = i - 1;
                            break;
                        }
                    }

                    // -10 survives only if no open block was found, meaning this tail has no
                    // matching head.
                    if (origExpandLayerID == -10)
                    {
                        IsInitLadOK = false;
                        Utility.AddMsg(MultiLanguage.ErrString(ErrCodeEnum.Expand_Collapse) + row);
                        FixErrorVisibleRows();
                        return;
                    }

                    // Searches downward for the next block still open, which becomes the enclosing
                    // block for the body rows that follow.
                    for (int i = origExpandLayerID; i >= 0; i--)
                    {
                        if (ExpandNodeLst[i].RowEnd == 0)
                        {
                            origExpandLayerID = i;
                            break;
                        }
                    }

                    // A tail must close a block of its own kind. For example, STLE cannot close a
                    // FOR block.
                    if (thisTag.HeadNode.ExpandType != ExpandType)
                    {
                        //对于step语句 STL STLE成对出现
                        IsInitLadOK = false;

                        Utility.AddMsg(MultiLanguage.ErrString(ErrCodeEnum.Expand_Collapse) + row);
                        FixErrorVisibleRows();
                        return;
                    }
                    
                    // Steps the tree cursors back up one level, unless they are already at the
                    // root.
                    if (CurTreeNode != RootTreeNode)
                    {
                        CurTreeNode = CurTreeNode.Parent;
                        thisNode = thisNode.Parent;
                        deepNum--;
                    }
                }
                else
                {
                    // A body row belongs to the innermost open block, or to no block when none is
                    // open.
                    if (thisTag.HeadNode != null)
                    {
                        thisTag.HeadNode.UnUse();
                    }
                    if (CurLayer > 0 && origExpandLayerID >= 0)
                    {
                        thisTag.HeadNode = ExpandNodeLst[origExpandLayerID];
                    }
                    else
                    {
                        thisTag.HeadNode = null;
                    }
                }

                TagList[row] = thisTag;
            }

            // Blocks still open when the scan ends keep RowEnd 0, which is at or below their head
            // row, and are reported by their head row.
            if (IsShowErrMsg)
            {
                if (CurLayer > 0)
                {
                    IsInitLadOK = false;

                    foreach (ExpandNode t in this.ExpandNodeLst)
                    {
                        if (t.RowEnd <= t.RowBegin)
                        {
                            Utility.AddMsg(MultiLanguage.ErrString(ErrCodeEnum.Expand_Collapse) + t.RowBegin);
                        }
                    }
                }
                else if (!IsInitLadOK)
                {
                    IsInitLadOK = true;
                    Utility.ClearMsg(false);
                }
            }
            else
            {
                IsInitLadOK = true;
            }

            // Even after a successful scan, rows hidden earlier may now fall outside any collapsed
            // block and must be shown again.
            FixErrorVisibleRows();
            DG.Refresh();
        }

        public void ExpandTag(int RowIndex)
        {
            if (RowIndex < TagList.Count)
            {
                ExpandTag(RowIndex, !TagList[RowIndex].IsExpand);
            }
        }

        /// <summary>
        /// Returns 1 when the row belongs to an expanded block, 2 when it belongs to a collapsed
        /// block, and 0 when it belongs to no block or lies past the tag list.
        /// </summary>
        public int ExpandStatus(int RowIndex)
        {
            if (RowIndex < TagList.Count)
            {
                if (TagList[RowIndex].HeadNode != null)
                {
                    if (TagList[RowIndex].HeadNode.IsExpand)
                        return 1;
                    else
                        return 2;
                }
                else
                    return 0;//不可展开
            }
            return 0;
        }

        /// <summary>
        /// Expands or collapses the block containing the row by acting on that block's head row.
        /// </summary>
        public void ExpandCurrentTag(int RowIndex, bool IsExpand)
        {
            if (RowIndex < TagList.Count)
            {
                ExpandTag(TagList[RowIndex].HeadNode.RowBegin, IsExpand);
            }
        }

        /// <summary>
        /// Acts only on head rows. Collapsing hides every row from after the head through the tail.
        /// Expanding shows a row only when its own block's parent is expanded and either its block
        /// is expanded or the row is itself a head. This keeps the bodies of nested collapsed
        /// blocks hidden while their head rows show.
        /// </summary>
        private void ExpandTag(int RowIndex, bool IsExpand)
        {
            if (TagList[RowIndex].TagType != TagTypeEnum.Head)
                return;

            if (TagList[RowIndex].HeadNode == null)
                return;

            // Setting IsExpand on the copy writes through to the shared HeadNode, which every row
            // of the block reads.
            TagStruct tag = TagList[RowIndex];
            tag.IsExpand = IsExpand;
            TagList[RowIndex] = tag;

            for (int row = tag.HeadNode.RowBegin + 1; row <= tag.HeadNode.RowEnd; row++)
            {
                if (tag.IsExpand == false)
                {
                    DG.Rows[row].Visible = false;
                }
                else
                {
                    if (TagList[row].HeadNode.Parent.IsExpand == true)
                    {
                        if (TagList[row].IsExpand || TagList[row].TagType == TagTypeEnum.Head)
                            DG.Rows[row].Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the 8×8 box for the expand sign, 10 pixels left of the right edge. It is
        /// centered at half the row height, or at a quarter of the height when comments are shown.
        /// Example: R = (0, 0, 40, 20) without comments gives a center of (30, 10) and a box of
        /// (26, 6, 8, 8).
        /// </summary>
        private Rectangle GetRect(Rectangle R)
        {
            int Radius = 4;
            int Diameter = Radius * 2;
            Point position = new Point();
            position.X = R.Right - Diameter - 2;

            if (this.thisLad.IsShowComment == false)
            {
                position.Y = R.Top + R.Height / 2;
            }
            else
            {
                position.Y = R.Top + R.Height / 4;
            }

            return new Rectangle(position.X - Radius, position.Y - Radius, Diameter, Diameter);
        }

        /// <summary>
        /// Borrows the shared brush with a caller-chosen color and restores the previous color
        /// afterwards.
        /// </summary>
        public void DrawTagColor(Graphics g, Rectangle R, int RowIndex, Color BackColor)
        {
            Color tmpColor = LadExpand.myBrush.Color;
            LadExpand.myBrush.Color = BackColor;
            DrawTag(g, R, RowIndex);
            LadExpand.myBrush.Color = tmpColor;

        }

        /// <summary>
        /// Paints one row's tag area: the background, the row header text placed left of the box,
        /// then the outline mark for the row. A head draws a box with a minus sign, turned into a
        /// plus when collapsed. A body draws a vertical line. A tail ends the line with a
        /// horizontal stroke.
        /// </summary>
        public void DrawTag(Graphics g, Rectangle R, int RowIndex)
        {
            g.FillRectangle(myBrush, R);

            if (RowIndex >= TagList.Count)
                return;

            Rectangle ExpRect = GetRect(R);
            int horiCol = ExpRect.X + ExpRect.Width / 2;
            int vertiCol = ExpRect.Y + ExpRect.Height / 2;
            // The header text is drawn right-aligned, 2 pixels left of the box and centered
            // vertically on it.
            if (DG.Rows[RowIndex].HeaderCell.Value != null)
            {
                string headerText = DG.Rows[RowIndex].HeaderCell.Value.ToString();
                SizeF size = g.MeasureString(headerText, myFont);
                g.DrawString(headerText, myFont, Brushes.Black, ExpRect.X - size.Width - 2, vertiCol - size.Height / 2);
            }

            TagStruct tagInfo = TagList[RowIndex];

            switch (tagInfo.TagType)
            {
                case TagTypeEnum.Head:
                    g.DrawRectangle(P, ExpRect);
                    g.DrawLine(P, ExpRect.X, vertiCol, ExpRect.Right, vertiCol);
                    // For a collapsed head, the vertical stroke turns the minus into a plus. A
                    // nested head also draws the parent's line through the row above and below the
                    // box.
                    if (tagInfo.IsExpand == false)
                    {
                        g.DrawLine(P, horiCol, ExpRect.Y, horiCol, ExpRect.Bottom);
                        if (tagInfo.HeadNode != null)
                        {
                            if (tagInfo.HeadNode.Layer > 1)
                            {
                                g.DrawLine(P, horiCol, R.Y, horiCol, ExpRect.Y);
                                g.DrawLine(P, horiCol, ExpRect.Bottom, horiCol, R.Bottom);
                            }
                        }
                    }
                    else
                    {
                        if (tagInfo.HeadNode != null)
                        {
                            if (tagInfo.HeadNode.Layer > 1)
                                g.DrawLine(P, horiCol, R.Y, horiCol, ExpRect.Y);
                        }
                        g.DrawLine(P, horiCol, ExpRect.Bottom, horiCol, R.Bottom);
                    }
                    break;
                case TagTypeEnum.Body:
                    // The line is drawn only for expanded rows that belong to a block.
                    if (tagInfo.IsExpand && tagInfo.HeadNode != null)
                    {
                        g.DrawLine(P, horiCol, R.Y, horiCol, R.Bottom);
                    }
                    break;
                case TagTypeEnum.Tail:
                    // A top-level tail stops the vertical line at mid-row. A nested tail continues
                    // it to the bottom for the enclosing block.
                    if (tagInfo.IsExpand)
                    {
                        if (tagInfo.HeadNode != null)
                        {
                            if (tagInfo.HeadNode.Layer == 1)
                            {
                                g.DrawLine(P, horiCol, R.Y, horiCol, vertiCol);
                            }
                            else
                            {
                                g.DrawLine(P, horiCol, R.Y, horiCol, R.Bottom);
                            }
                        }
                        else
                        {
                            g.DrawLine(P, horiCol, R.Y, horiCol, R.Bottom);
                        }
                        g.DrawLine(P, horiCol, vertiCol, ExpRect.Right, vertiCol);
                    }
                    break;
            }
        }

        public void GotoTag(ExpandNode mExpNode)
        {
            // Starts from the target block and walks back through the list to the nearest block at
            // layer 1. Every collapsed block from there to the target is expanded, so the target's
            // head becomes reachable.
            int nodeID = ExpandNodeLst.IndexOf(mExpNode);
            int curNodeID = nodeID;
            while (ExpandNodeLst[curNodeID].Layer > 1)
            {
                curNodeID--;
            }
            for (int i = curNodeID; i <= nodeID; i++)
            {
                if (ExpandNodeLst[i].IsExpand == false)
                {
                    ExpandTag(ExpandNodeLst[i].RowBegin, true);
                }
            }
            // Scrolls the grid so the block's head row is the first displayed row and selects it.
            DG.FirstDisplayedCell = DG[0, mExpNode.RowBegin];
            DG.CurrentCell = DG[0, mExpNode.RowBegin];
        }

        public void GotoTag(int RowIndex)
        {
            if (RowIndex < TagList.Count)
            {
                GotoTag(TagList[RowIndex].HeadNode);
                // Reveals the row's block, then scrolls to and selects the row itself rather than
                // the head.
                DG.FirstDisplayedCell = DG[0, RowIndex];
                DG.CurrentCell = DG[0, RowIndex];
            }
        }

        /// <summary>
        /// Sets every block's flag, but changes row visibility only for top-level blocks, whose
        /// ranges cover every nested row. When expanding, it also makes every hidden row visible,
        /// stopping before the last grid row.
        /// </summary>
        public void ExpandAll(bool IsExpand)
        {
            for (int i = 0; i < ExpandNodeLst.Count; i++)
            {
                ExpandNodeLst[i].IsExpand = IsExpand;

                if (ExpandNodeLst[i].Layer == 1)
                {
                    for (int row = ExpandNodeLst[i].RowBegin + 1; row <= ExpandNodeLst[i].RowEnd; row++)
                    {
                        DG.Rows[row].Visible = IsExpand;
                    }
                }
            }

            if (IsExpand)
            {
                for (int i = 0; i < DG.Rows.Count - 1; i++)
                {
                    if (!DG.Rows[i].Visible)
                        DG.Rows[i].Visible = true;
                }
            }
        }

        /// <summary>
        /// Returns every (column, row) cell of the block containing the point, limited to the
        /// block's column range. The list is empty when the row has no block, the point's column
        /// lies outside the range, or the predicate rejects the block.
        /// </summary>
        public List<Point> GetAllNodes(Point point, Predicate<ExpandNode> func)
        {
            List<Point> points = new List<Point>();
            TagStruct thisTag = GetTag(point.Y);
            if (thisTag.HeadNode != null && thisTag.HeadNode.Config.IsInColRange(point.X) && func(thisTag.HeadNode))
            {
                for (int row = thisTag.HeadNode.RowBegin; row <= thisTag.HeadNode.RowEnd; row++)
                {
                    for (int col = thisTag.HeadNode.Config.MinColIndex; col <= thisTag.HeadNode.Config.MaxColIndex; col++)
                    {
                        points.Add(new Point(col, row));
                    }
                }
            }
            return points;
        }

        /// <summary>
        /// Falls back to the shared default node when the row is out of range, has no block, or has
        /// a block with no closing row after its head.
        /// </summary>
        public ExpandNode GetHeadNode(int RowIndex)
        {
            bool isInRange;
            if (RowIndex < TagList.Count)
            {
                if (TagList[RowIndex].IsHeadNodeValid)
                    isInRange = true;
                else
                    isInRange = false;
            }
            else
            {
                isInRange = false;
            }

            if (isInRange)
            {
                return TagList[RowIndex].HeadNode;
            }
            else
            {
                return LadExpand.DefaultHeadNode;
            }
        }

        /// <summary>
        /// Rows past the tag list get a fresh body tag with no block, so callers always receive a
        /// usable value.
        /// </summary>
        public TagStruct GetTag(int RowIndex)
        {
            if (RowIndex < TagList.Count)
            {
                return TagList[RowIndex];
            }
            else
            {
                TagStruct thisTag = new TagStruct();
                thisTag.Init(RowIndex);
                return thisTag;
            }
        }

        public TagTypeEnum TagType(int RowIndex)
        {
            if (RowIndex < TagList.Count)
            {
                return TagList[RowIndex].TagType;
            }
            return TagTypeEnum.Body;
        }

        public bool TagVisible(int RowIndex)
        {
            if (RowIndex < TagList.Count)
            {
                return TagList[RowIndex].Visible;
            }
            return true;
        }

        /// <summary>
        /// Orders points by row (Y) first, then by column (X). For example, (5, 2) comes before (1,
        /// 3).
        /// </summary>
        private static int Compare(Point a, Point b)
        {
            int rowID = a.Y - b.Y;
            if (rowID == 0)
                return a.X - b.X;
            return rowID;
        }

        /// <summary>
        /// Checks that a selection contains either none or all of the cells of each locked block it
        /// touches. It takes the last remaining point; if that point lies in a locked block, every
        /// cell of the block must be in the list and is removed from it. Otherwise only the point
        /// is removed. Example: a locked sequence block spanning rows 3–5 in columns 10–11 has 6
        /// cells, so selecting only (10, 4) fails at (10, 3).
        /// </summary>
        public bool CheckEditLockValid(Point[] pArr, bool NeedSort)
        {
            List<Point> lst = new List<Point>(pArr);

            while (lst.Count > 0)
            {
                Point p = lst[lst.Count - 1];

                // The predicate reads the last list entry while the list is still unchanged, so it
                // tests the lock against the column of p.
                List<Point> pointsLst = this.GetAllNodes(p, en => en.Config.IsLock(lst[lst.Count-1].X));

                if (pointsLst.Count > 0)
                {
                    // TrueForAll stops at the first block cell missing from the selection. The
                    // point itself lies inside its block and is removed here, so the loop always
                    // shrinks the list.
                    bool valid = pointsLst.TrueForAll(delegate(Point pt)
                    {
                        int index = lst.LastIndexOf(pt);
                        if (index > -1)
                            lst.RemoveAt(index);
                        return index >= 0;
                    });
                    if (!valid)
                    {
                        return false;
                    }
                }
                else
                {
                    lst.RemoveAt(lst.Count - 1);
                    continue;
                }
            }
            return true;
        }

        /// <summary>
        /// Converts cells to points with X as the column and Y as the row, as GetAllNodes expects.
        /// </summary>
        public bool CheckEditLockValid(DataGridViewCell[] Arr, bool NeedSort)
        {
            Point[] arr = new Point[Arr.Length];
            int i = 0;
            foreach (DataGridViewCell cell in Arr)
            {
                arr[i].X = cell.ColumnIndex;
                arr[i].Y = cell.RowIndex;
                i++;
            }
            return this.CheckEditLockValid(arr, NeedSort);
        }

        /// <summary>
        /// Reads the block list of the LadExpand reachable through the PLC's ladder form, not
        /// necessarily this instance's list.
        /// </summary>
        public List<ExpandNode> GetExpandNodeLst(ExpandTypeEnum ExpandType)
        {
            List<ExpandNode> lst = new List<ExpandNode>();
            for (int i = 0; i < this.thisPLC.thisLadFrm.LadExp.ExpandNodeLst.Count; i++)
            {
                if (this.thisPLC.thisLadFrm.LadExp.ExpandNodeLst[i].ExpandType == ExpandType)
                {
                    lst.Add(this.thisPLC.thisLadFrm.LadExp.ExpandNodeLst[i]);
                }
            }
            return lst;
        }

        /// <summary>
        /// Resizes each block to the body row count returned by the delegate, moving its SBLOCKE
        /// tail in column 11, then rebuilds the outline. Blocks are processed from last to first,
        /// so rows inserted or deleted below a block do not shift the head rows of blocks still to
        /// be processed.
        /// </summary>
        public void FixSize(GetFixCountDelegate GetFixCount)
        {
            for (int i = this.ExpandNodeLst.Count - 1; i >= 0; i--)
            {
                ExpandNode Node = this.ExpandNodeLst[i];
                int newsize = GetFixCount(Node);
                if (newsize >= 0)
                {
                    // oldsize is the number of body rows between head and tail. Example: head at
                    // row 7 and tail at row 10 gives 2.
                    int oldsize = Node.RowEnd - Node.RowBegin - 1;
                    if (oldsize >= 0 && newsize != oldsize)
                    {
                        int res;
                        if (oldsize < newsize)
                        {
                            int addCount = newsize - oldsize;
                            // Grows the ladder first so that the new tail row and the row after it
                            // exist.
                            if (Node.RowBegin + newsize + 1 + 1 >= thisLad.RowCount)
                                thisLad.RowCount = Node.RowBegin + newsize + 1 + 1 + 1;
                            // Uses empty rows after the tail in columns 10–11 before inserting new
                            // ones, stopping at a comment or label row. Trace: tail at 10, growing
                            // from 2 to 4 body rows with rows 11 and 12 empty, ends with res = 3
                            // and addCount = 0.
                            for (res = 1; thisLad.CheckIsEmpty(Node.RowEnd + res, 10, 11) && addCount !=0; res++,addCount--)
                            {
                                NodeTypeEnum nodeType = thisLad.LadNodes[Node.RowEnd + res, 0].NodeType;
                                if (nodeType == NodeTypeEnum.ND_COMMENT || nodeType == NodeTypeEnum.ND_LABEL)
                                {
                                    break;
                                }
                            }
                            // Only the rows that could not be taken from empty space are inserted.
                            if (addCount > 0)
                            {
                                thisLad.InsertRows(Node.RowEnd + res, addCount);
                            }
                            // Clears the old tail cell and writes SBLOCKE at the new last row. In
                            // the trace above that is row 10 + 3 + 0 − 1 = 12, leaving body rows
                            // 8–11.
                            thisLad.LadNodes[Node.RowEnd, 11].SetNodeNull(true);
                            thisLad.LadNodes[Node.RowEnd + res + addCount - 1, 11].EditLadNode("SBLOCKE");
                        }
                        else if (oldsize > newsize)
                        {
                            // The tail moves up by the difference. Up to that many fully empty
                            // rows, counting back from the old tail row, are then deleted.
                            // Example: old tail at 12 and shrinking from 4 to 2 puts SBLOCKE at 10
                            // and deletes rows 11–12 if they are empty.
                            int DelRowCount = oldsize - newsize;
                            thisLad.LadNodes[Node.RowEnd, 11].SetNodeNull(true);
                            thisLad.LadNodes[Node.RowEnd - DelRowCount, 11].EditLadNode("SBLOCKE");
                            for (res = 0; thisLad.CheckIsEmpty(Node.RowEnd - res, 0, 11) && DelRowCount != 0; res++,DelRowCount--)
                            { }
                            if (res > 0)
                            {
                                thisLad.DeleteRows(Node.RowEnd - res + 1, res);
                            }
                        }
                    }
                }
            }
            // Block ranges have changed, so all block state is rebuilt from the edited ladder.
            InitLadExpand(false);
            this.DG.Refresh();
        }

        /// <summary>
        /// Returns the wanted body row count for a block; a negative value leaves that block
        /// unchanged.
        /// </summary>
        public delegate int GetFixCountDelegate(ExpandNode ExpNode);
    }
}
