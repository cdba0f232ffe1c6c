/*
 * Shows a dockable, single-instance tree of instruction classes built from InstructionHelp, lets
 * the user find an instruction by typing its operator, and passes the chosen instruction to the
 * active PLC's ladder form. The tree is built once on Load as a root whose children are class
 * nodes and whose grandchildren are leaf nodes tagged with InstInfoStruct. A click on a leaf fills
 * the tooltip with its description and operand rules. Enter in the search box, or a double-click,
 * hands the leaf to ShowListInst.
 */
#region Include Region
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.XCPLC;
using WeifenLuo.WinFormsUI.Docking;
#endregion

namespace PeltaRo.XCPApp.WinForms
{
    public partial class InstClassForm : DockContent
    {
        private static InstClassForm _InstClassForm;
        /// <summary>
        /// Returns the shared form and creates a new one only when none exists yet or the previous
        /// one was disposed.
        /// </summary>
        public static InstClassForm GetInstance()
        {
            if (_InstClassForm == null || _InstClassForm.IsDisposed)
            {
                _InstClassForm = new InstClassForm();
            }
            return _InstClassForm;
        }
        public InstClassForm()
        {
            InitializeComponent();

        }

        /// <summary>
        /// The designer sets HideOnClose, so the form object survives closing and Load can run on
        /// an existing tree; the count check keeps the root from being added twice.
        /// </summary>
        private void InstClassForm_Load(object sender, EventArgs e)
        {
            //先创建指令节点

            //如果已经存在，则不重新添加了
            if (treeV.Nodes.Count == 0)
                treeV.Nodes.Add(InstructionHelp.GetInstClassTreeNode());
            // Clears the designer tooltip so nothing shows until a leaf is clicked.
            toolTip1.SetToolTip(treeV, "");
        }
        private void treeV_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode n = e.Node;
            if (n == null)
            {
                toolTip1.SetToolTip(treeV, "");
                return;
            }
            // Only leaves carry an InstInfoStruct in Tag; class nodes have children and would fail
            // the cast.
            if ( n.Nodes.Count == 0)
            {
                //指令节点
                string item = "";
                InstructionHelp.InstInfoStruct info = (InstructionHelp.InstInfoStruct)n.Tag;
                // Builds one line per operand, so an instruction with two operands gives a
                // two-line block under the description.
                for (int i = 0; i < info.Operand.Length; i++)
                {
                    item += info.GetOperandAllowInfo(i) + "\r\n";
                }
				toolTip1.ToolTipTitle = info.GetInstName();
                toolTip1.SetToolTip(treeV, info.Description+"\r\n"+item);
            }
            else
            {
                toolTip1.SetToolTip(treeV, "");
            }
        }
        private void treeV_MouseMove(object sender, MouseEventArgs e)
        {
            TreeNode n = treeV.GetNodeAt(e.X, e.Y);
            // Hovering over empty space or a class node clears the tooltip, so a leaf's help does
            // not stay up after the pointer leaves it.
            if (n==null||n.Nodes.Count!=0)
            {
                toolTip1.SetToolTip(treeV, "");
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// 从树结构中查找指令并将焦点放到树节点上
        /// </summary>
        /// <param name="str">要查找的节点指令</param>
        private void FindeInstNode(string str)
        {
            // Assumes the root added on Load exists and searches exactly two levels below it. The
            // input is trimmed and uppercased, so typing " ld" matches an operator stored as "LD".
            // The first match is selected and the search stops.
            TreeNode ClassOrFileName = treeV.Nodes[0];
            for (int k = 0; k < ClassOrFileName.Nodes.Count; k++)
            {
                TreeNode ClassNode = ClassOrFileName.Nodes[k];
                //父节点下的每一子节点遍历
                for (int i = 0; i < ClassNode.Nodes.Count; i++)
                {
                    if (((InstructionHelp.InstInfoStruct)ClassNode.Nodes[i].Tag).UserOperatorStr.Trim() == str.Trim().ToUpper())
                    {
                        treeV.SelectedNode = ClassNode.Nodes[i];
                        return;
                    }
                       
                }
            }
        }
        private void txtFind_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter passes the currently selected node on; any other key searches again, so the
            // selection follows each keystroke.
            if (e.KeyCode == Keys.Return)
            {
                ShowListInst(treeV.SelectedNode);
            }
            else
            {
                FindeInstNode(txtFind.Text);
            }
        }

        private void treeV_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            ShowListInst(e.Node);
        }
        private void ShowListInst(TreeNode theNode)
        {
            // Does nothing when no PLC is active, because the instruction goes into that PLC's
            // ladder form.
            if (XCPProject.ActivePLC == null) return;
			
            if (theNode != null && theNode.Nodes.Count == 0)
            {
                //指令节点
                toolTip1.SetToolTip(treeV, "");
                InstructionHelp.InstInfoStruct info = (InstructionHelp.InstInfoStruct)theNode.Tag;
                // Passes the operator text and the instruction's position in
                // InstructionHelp.InstInfoList, which must be the same object stored in the node's
                // Tag for IndexOf to find it.
                XCPProject.ActivePLC.thisLadFrm.ShowListInst (info.UserOperatorStr,InstructionHelp.InstInfoList.IndexOf(info));
                // Sends two space keystrokes to whichever control has focus once the call returns.
                SendKeys.SendWait(" ");
				SendKeys.SendWait(" ");

            }
        }
        private void InstClassForm_Enter(object sender, EventArgs e)
        {
            // Entering the pane puts the caret in the search box with its text selected, so typing
            // replaces the previous search.
            txtFind.Focus();
            txtFind.SelectAll();
        }
    }
}
