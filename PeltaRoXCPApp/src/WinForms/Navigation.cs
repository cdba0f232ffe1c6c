/*
 * Records a back/forward history of the grid cells the user enters and moves through it on
 * request. Each CellEnter event inserts the cell's position after the current index when the row
 * changes. Back and Forward step the index, select the stored cell while recording is paused, and
 * refresh the main form's back/forward buttons through SetEnd. The history holds at most MaxCount
 * entries.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
	public class Navigation
	{
		private const int MaxCount = 100;
		private DataGridView DG;
		/// <summary>
		/// Each point stores the column as X and the row as Y.
		/// </summary>
		private List<System.Drawing.Point> PosArr = new List<System.Drawing.Point>();
		private int curIndex;
		/// <summary>
		/// Set while Back or Forward changes CurrentCell, so that the CellEnter it raises is not
		/// recorded as a new step.
		/// </summary>
		private bool Lock;
		private PeltaRo.XCPApp.XCPLC.PLC thisPLC;

		public Navigation(PeltaRo.XCPApp.XCPLC.PLC mPLC, DataGridView mDG)
		{
			this.thisPLC = mPLC;
			this.DG = mDG;
			this.DG.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_CellEnter);
		}

		private void DG_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (Lock)
			{
				return;
			}

			if (curIndex < 0)
				curIndex = 0;

			if (PosArr.Count >= MaxCount)
			{
				// At capacity, drops the entry farther from the current index. With 100 entries
				// and curIndex 30, 70 > 30, so the last entry goes; with curIndex 70, the first
				// goes.
				if ((PosArr.Count - curIndex) > curIndex)
					PosArr.RemoveAt(PosArr.Count - 1);
				else
					PosArr.RemoveAt(0);
			}
			else if (PosArr.Count == 0)
			{
				curIndex = 0;
				PosArr.Add(new System.Drawing.Point(e.ColumnIndex, e.RowIndex));
				return;
			}
			if (curIndex < 0)
				curIndex = 0;
			else if (curIndex >= PosArr.Count)
				curIndex = PosArr.Count - 1;

			// Only a row change is recorded, and entries after the current index are kept rather
			// than discarded.
			if (PosArr[curIndex].Y != e.RowIndex)
			{
				PosArr.Insert(curIndex = curIndex + 1, new System.Drawing.Point(e.ColumnIndex, e.RowIndex));
				SetEnd();
			}
		}

		public bool Back()
		{
			curIndex--;

			if (curIndex < 0 || PosArr.Count == 0)
				return false;
			// Past the end, resumes at the last entry and skips entries equal to the current cell.
			if (curIndex >= PosArr.Count)
			{
				curIndex = PosArr.Count - 1;
				while (curIndex >= 0)
				{
					if (PosArr[curIndex].Y == DG.CurrentCell.RowIndex
						&& PosArr[curIndex].X == DG.CurrentCell.ColumnIndex)
					{
						curIndex--;
					}
					else break;
				}
				if (curIndex == -1)
					return false;
			}
			if (PosArr[curIndex].Y < DG.RowCount)
			{
				Lock = true;
				// A hidden target cell in the ladder form's grid is first brought into view with
				// GotoTag.
				if (!DG[PosArr[curIndex].X, PosArr[curIndex].Y].Visible && DG == thisPLC.thisLadFrm.DG)
					thisPLC.thisLadFrm.GotoTag(PosArr[curIndex].Y);

				if (DG[PosArr[curIndex].X, PosArr[curIndex].Y].Visible)
					DG.CurrentCell = DG[PosArr[curIndex].X, PosArr[curIndex].Y];
				Lock = false;
			}
			SetEnd();

			// True while earlier entries remain.
			return curIndex > 0;
		}

		public bool Forward()
		{
			curIndex++;

			if (curIndex >= PosArr.Count || PosArr.Count == 0)
				return false;

			if (curIndex < 0)
			{
				curIndex = 0;
				while (curIndex < PosArr.Count)
				{
					if (PosArr[curIndex].Y == DG.CurrentCell.RowIndex
						&& PosArr[curIndex].X == DG.CurrentCell.ColumnIndex)
					{
						curIndex++;
					}
					else break;
				}
				if (curIndex == PosArr.Count)
					return false;
			}

			if (PosArr[curIndex].Y < DG.RowCount)
			{
				Lock = true;
				if (!DG[PosArr[curIndex].X, PosArr[curIndex].Y].Visible && DG == thisPLC.thisLadFrm.DG)
					thisPLC.thisLadFrm.GotoTag(PosArr[curIndex].Y);

				if (DG[PosArr[curIndex].X, PosArr[curIndex].Y].Visible)
					DG.CurrentCell = DG[PosArr[curIndex].X, PosArr[curIndex].Y];
				Lock = false;
			}
			SetEnd();

			return curIndex < PosArr.Count - 1;
		}

		private void SetEnd()
		{
			// The first argument enables Back and the second enables Forward.
			if (curIndex <= 0)
				MainForm.GetInstance().SetToolBtnBack_ForwardEanble(false, true);
			else if (curIndex >= PosArr.Count - 1)
				MainForm.GetInstance().SetToolBtnBack_ForwardEanble(true, false);
			else if (PosArr.Count == 0)
				MainForm.GetInstance().SetToolBtnBack_ForwardEanble(false, false);
			else
				MainForm.GetInstance().SetToolBtnBack_ForwardEanble(true, true);
		}
	}
}
