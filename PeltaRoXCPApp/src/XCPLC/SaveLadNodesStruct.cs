/*
 * Converts the ladder grid in mPLC.XCLad to and from a compact serializable form. InitSaveLadNodes
 * scans every cell row by row, left to right. Empty cells with a connecting line and ND_LIN cells
 * become SLL entries; every other node becomes an SLN entry holding its instruction strings. It
 * also records the current cell. FillLadNodes takes a deserialized struct, resizes and clears the
 * grid, replays line entries and then node entries, restores the cursor and recomputes step
 * counts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using PeltaRo.XCPApp.WinForms;
using System.Windows.Forms.PropertyGridInternal;

namespace PeltaRo.XCPApp.XCPLC
{
    [Serializable]
    public struct SaveLadNodesStruct
    {
        /// <summary>
        /// Saved cursor position; FillLadNodes restores it only when the row is below the rebuilt
        /// RowCount.
        /// </summary>
        public int CurRowIndex;
        public int CurColIndex;
        /// <summary>
        /// LT below 10 is a plain line type on an ND_NONE cell, and 10 or more marks an ND_LIN cell
        /// with line type LT minus 10. For example, an ND_LIN cell with line type 2 is stored as
        /// 12.
        /// </summary>
        public List<SLL> LadNodesLineArr;
        public List<SLN> LadNodesArr;

        /// <summary>
        /// Both lists are emptied before the scan. If the grid has no current cell, cell 0,0 is
        /// made current first, which changes the selection as a side effect.
        /// </summary>
        public void InitSaveLadNodes(PLC mPLC)
        {
            if (LadNodesArr == null)
                LadNodesArr = new List<SLN>();
            if (LadNodesLineArr == null)
                LadNodesLineArr = new List<SLL>();
            LadNodesLineArr.Clear();
            LadNodesArr.Clear();
            if (mPLC.XCLad.DG.CurrentCell == null)
            {
                mPLC.XCLad.DG.CurrentCell = mPLC.XCLad.DG[0, 0];
            }
            CurRowIndex = mPLC.XCLad.DG.CurrentCell.RowIndex;
            CurColIndex = mPLC.XCLad.DG.CurrentCell.ColumnIndex;

            SLL lLad;
            SLN nLad;
            for (int i = 0; i < mPLC.XCLad.RowCount; i++)
            {
                for (int j = 0; j < mPLC.XCLad.ColCount; j++)
                {
                    // ND_NONE cells without a line are skipped, so the lists are sparse and hold
                    // only used cells.
                    if (mPLC.XCLad.LadNodes[i, j].NodeType == NodeTypeEnum.ND_NONE)
                    {
                        if (mPLC.XCLad.LadNodes[i, j].ConnectLineType != ConnectLineTypeEnum.CLT_NONE)
                        {
                            lLad.R = i;lLad.C = j;lLad.LT = (byte)mPLC.XCLad.LadNodes[i, j].ConnectLineType;
                            LadNodesLineArr.Add(lLad);
                        }
                    }
                    else if (mPLC.XCLad.LadNodes[i, j].NodeType == NodeTypeEnum.ND_LIN)
                    {
                        lLad.R = i;
                        lLad.C = j;
                        lLad.LT = (byte)(10 + (byte)mPLC.XCLad.LadNodes[i, j].ConnectLineType);
                        LadNodesLineArr.Add(lLad);
                    }
                    else
                    {
                        // Node type and line type are narrowed to byte.
                        nLad.R = i;nLad.C = j;nLad.CLT = (byte)mPLC.XCLad.LadNodes[i, j].ConnectLineType;nLad.NT = (byte)mPLC.XCLad.LadNodes[i, j].NodeType;
                        nLad.Inst = mPLC.XCLad.LadNodes[i, j].GetStrInstList();
                        LadNodesArr.Add(nLad);
                    }
                }
            }
        }

        /// <summary>
        /// A null o returns without touching the grid. Any other object must be a
        /// SaveLadNodesStruct, or the cast throws.
        /// </summary>
        public void FillLadNodes(PLC mPLC, object o)
        {
            int RowCurLineList, RowCurNodeList;
            RowCurLineList = 0;
            RowCurNodeList = 0;

            if (o == null) return;

            // Replaces every field of this struct with the deserialized contents, cursor indexes
            // included.
            this = (SaveLadNodesStruct)o;
            SLL lLad;
            SLN nLad;
            int LineListCnt, NodeListCnt;
            // Row count comes from the last entry's R, which relies on the row-ordered lists
            // InitSaveLadNodes builds. For example, a last line at row 4 and a last node at row 6
            // give 5 and 7, so RowCount becomes 8.
            if (LadNodesLineArr.Count > 0) RowCurLineList = LadNodesLineArr[LadNodesLineArr.Count - 1].R + 1;
            if (LadNodesArr.Count > 0) RowCurNodeList = LadNodesArr[LadNodesArr.Count - 1].R + 1;
            // With no entries the grid shrinks to one row and only its node types are reset;
            // cursor and step updates are skipped.
            if (LadNodesLineArr.Count == 0 && LadNodesArr.Count == 0)
            {
                mPLC.XCLad.RowCount = 1;
                for (int i = 0; i < mPLC.XCLad.ColCount; i++)
                {
                    mPLC.XCLad.LadNodes[0, i].NodeType = NodeTypeEnum.ND_NONE;                    
                }
                return;
            }
            else{
                if (RowCurLineList > RowCurNodeList ) mPLC.XCLad.RowCount = RowCurLineList + 1;
                else mPLC.XCLad.RowCount = RowCurNodeList + 1;
            }

            LineListCnt= LadNodesLineArr.Count;
            NodeListCnt = LadNodesArr.Count;

            for (int i = 0; i < mPLC.XCLad.RowCount; i++)
            {
                for (int j = 0; j < mPLC.XCLad.ColCount; j++)
                {
                    // Every cell is cleared first, so cells with no saved entry end up empty.
                    mPLC.XCLad.LadNodes[i, j].SetNodeNull(true);
                }
            }

            for (int i = 0; i < LineListCnt; i++)
            {
                lLad = LadNodesLineArr[i];
                if (lLad.LT < 10)
                {
                    mPLC.XCLad.LadNodes[lLad.R, lLad.C].NodeType = NodeTypeEnum.ND_NONE;
                    mPLC.XCLad.LadNodes[lLad.R, lLad.C].ConnectLineType = (ConnectLineTypeEnum)(lLad.LT);
                }
                else
                {
                    mPLC.XCLad.LadNodes[lLad.R, lLad.C].NodeType = NodeTypeEnum.ND_LIN;
                    mPLC.XCLad.LadNodes[lLad.R, lLad.C].ConnectLineType = (ConnectLineTypeEnum)(byte)(lLad.LT - 10);
                }
            }

            
            // Each node entry is rebuilt from its instruction strings, then its stored line and
            // node type are applied and its count updated before the cell is assigned.
            LadNode ld = new LadNode();
            ld.InitLadNode();
            for (int i = 0; i < NodeListCnt; i++)
            {
                nLad = LadNodesArr[i];
                ld.EditLadNode(LadNodesArr[i].Inst);
                ld.ConnectLineType = (ConnectLineTypeEnum)(nLad.CLT);
                ld.NodeType = (NodeTypeEnum)(nLad.NT);
                ld.UpdateLadNodeOptCount();
                mPLC.XCLad.LadNodes[nLad.R, nLad.C] = ld;
            }

            // This runs before the cursor restore, which then checks row visibility.
            mPLC.thisLadFrm.InitLadExpand(true);
            if (CurRowIndex < mPLC.XCLad.RowCount)
            {
                // Walks upward to the nearest visible row so the cursor does not land on a hidden
                // row.
                while (CurRowIndex >= 0 && !mPLC.XCLad.DG.Rows[CurRowIndex].Visible)
                    CurRowIndex--;
                mPLC.XCLad.DG.CurrentCell = mPLC.XCLad.DG[CurColIndex, CurRowIndex];
            }


            // Steps are recomputed from row 0, and the form's step display is refreshed only when
            // that call returns true.
            if (mPLC.XCLad.UpdateLadNodesAccSteps(0, false))
            {
                mPLC.thisLadFrm.UpdateDGSteps(0);
            }
        }
    }
}
