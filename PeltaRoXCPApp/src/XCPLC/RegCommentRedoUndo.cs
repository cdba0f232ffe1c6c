/*
 * Adds undo and redo for the PLC's register comment list. Each edit is snapshotted with NewChange.
 * Undo or Redo loads a snapshot, copies it back into the list and refreshes the comment window's
 * buttons and grid.
 */
using System.Collections.Generic;

using System.IO;


using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC
{
    public class RegCommentRedoUndo : RedoUndo
    {



        

        public RegCommentRedoUndo(PLC mPLC, int MaxCount)
            :base(mPLC,MaxCount)
        {
            thisPLC = mPLC;

            PathBackup = mPLC.tmpPath + "\\RegCommentBackup";

            Directory.CreateDirectory(PathBackup);

            // Slot 0 holds the list as it was on opening, so undo can return to it.
            NewChange(thisPLC.XCRegInfo.RegComment);

        }
        public void Redo()
        {
            // If the base returns early, o keeps its last loaded value and FillRegComment applies
            // that again.
            base.Redo();
            FillRegComment();

            thisPLC.RegShowCommentFrm.ToolBtnReUndoEnabled();

            thisPLC.RegShowCommentFrm.FillDGRegComment();
        }

        public void Undo()
        {
            base.Undo();
            FillRegComment();
            
            thisPLC.RegShowCommentFrm.ToolBtnReUndoEnabled();

            thisPLC.RegShowCommentFrm.FillDGRegComment();
        }


        public void NewChange()
        {
            NewChange(thisPLC.XCRegInfo.RegComment);

            thisPLC.RegShowCommentFrm.ToolBtnReUndoEnabled();
        }


        private void FillRegComment()
        {
            if (o == null) return;

            List<RegCommentStruct> comment = (List<RegCommentStruct>)o;

            // Clearing and refilling keeps the existing list instance rather than replacing it
            // with the loaded one.
            thisPLC.XCRegInfo.RegComment.Clear();

            for (int i = 0; i < comment.Count; i++)
            {
                thisPLC.XCRegInfo.RegComment.Add(comment[i]);
            }


        }

    }
}
