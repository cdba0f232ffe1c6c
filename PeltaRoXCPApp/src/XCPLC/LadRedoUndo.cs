/*
 * Adds ladder-editor refresh to the base redo/undo history of one PLC. NewChange snapshots the
 * ladder through SaveLadNodes and hands it to the base. Redo and Undo step the base, refill the
 * ladder through SaveLadNodes.FillLadNodes, then update the toolbar buttons, repaint the grid and
 * rerun the row expansion.
 */
namespace PeltaRo.XCPApp.XCPLC
{
    public class LadRedoUndo : RedoUndo
    {
        SaveLadNodesStruct SaveLadNodes;

        public LadRedoUndo(PLC mPLC, int MaxCount)
            : base(mPLC, MaxCount)
        {
            thisPLC = mPLC;
            PathBackup = mPLC.tmpPath + "\\LadEditBackup";
            // An existing backup folder is left as it is.
            System.IO.Directory.CreateDirectory(PathBackup);
        }

        public void Redo()
        {
            base.Redo();
            SaveLadNodes.FillLadNodes(thisPLC,o);
            
            WinForms.MainForm.GetInstance().ToolBtnReUndoEnabled();
            thisPLC.thisLadFrm.DG.Refresh();
            NeedProcess();
        }
        public void Undo()
        {
            base.Undo();
            SaveLadNodes.FillLadNodes(thisPLC,o);
            WinForms.MainForm.GetInstance().ToolBtnReUndoEnabled();
            thisPLC.thisLadFrm.DG.Refresh();
            NeedProcess();
        }

        /// <summary>
        /// 新变更
        /// </summary>
        public void NewChange()
        {
            // Runs before InitSaveLadNodes, so the snapshot is taken after InitLadExpand(false).
            NeedProcess();
            SaveLadNodes.InitSaveLadNodes(thisPLC);
            base.NewChange(SaveLadNodes);
            if (!thisPLC.RegShowCommentFrm.IsHidden)
            {
                thisPLC.RegShowCommentFrm.FillDGRegComment();
            }
            WinForms.MainForm.GetInstance().ToolBtnReUndoEnabled();
        }
        //扩展行处理
        void NeedProcess()
        {
            if (thisPLC.thisLadFrm != null)
            {
                thisPLC.thisLadFrm.InitLadExpand(false);
            }
        }
    }
}
