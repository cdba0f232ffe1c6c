/*
 * Shows a dialog of information about one PLC: a tree on the left lists six topics, and each topic
 * has its own panel on the right into which a separate child form is docked. GetInstance keeps one
 * dialog alive and stores the PLC and the starting topic in static fields. The Load handler reads
 * those fields to build the tree, stack the panels and open the requested topic. Clicking a tree
 * node goes through ShowPanel, which hides every panel, docks the matching child form, shows its
 * panel and resizes the dialog to fit. The scan-cycle and clock forms have timers that follow
 * their panel's visibility.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.Common;
using WeifenLuo.WinFormsUI.Docking;

using static PeltaRo.XCPApp.Common.MultiLanguage;

namespace PeltaRo.XCPApp.WinForms
{
    #region 初始化
	/// <summary>
	/// Description of PLCInfo.
	/// </summary>
	public class PLCInfoBaseForm : Form
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TreeView treeV;
        private System.Windows.Forms.Panel panelPLCSelfInfo;
        private System.Windows.Forms.Panel panelBDInfo;
        private System.Windows.Forms.Panel panelModuleInfo;
        private System.Windows.Forms.Panel panelScanCycInfo;
        private System.Windows.Forms.Panel panelErrInfo;
        private System.Windows.Forms.Panel panelClockInfo;

        /// <summary>
        /// 要显示的面板
        /// </summary>
        static PLCInfoShowEnum PLCInfoPanel;

        /// <summary>
        /// Captured once when the class is first used; InitPLCInfoTreeV takes every node caption
        /// from it.
        /// </summary>
        static MultiLanguage.LangPLCInfoBaseFormStruct Lang = MultiLanguage.LangPLCInfoBaseForm;
		/// <summary>
		/// 本类自身实例
		/// </summary>
        static PLCInfoBaseForm _PLCInfoBaseForm = null;
        /// <summary>
        /// 类成员PLC
        /// </summary>
        static PLC thisPLC = null;
        /// <summary>
        /// 获取单例
        /// </summary>
        public static PLCInfoBaseForm GetInstance(PLC mPLC,PLCInfoShowEnum mPLCInfoPanel)
        {
            // A closed (disposed) dialog is replaced, so a caller never gets back a form that
            // cannot be shown again.
            if (_PLCInfoBaseForm == null || _PLCInfoBaseForm.IsDisposed)
            {
                _PLCInfoBaseForm = new PLCInfoBaseForm(mPLC,mPLCInfoPanel);
            }
            // Set on every call, even when the dialog is reused, so the Load handler and the child
            // forms see the latest PLC and topic. GetInstance must run before the form is shown,
            // because PLCInfoPanel is set only here.
            thisPLC = mPLC;
            PLCInfoPanel = mPLCInfoPanel;
            return _PLCInfoBaseForm;
        }
		/// <summary>
		/// 构造函数
		/// </summary>
        private PLCInfoBaseForm(PLC mPLC, PLCInfoShowEnum mPLCInfoPanel)
		{
			// InitializeComponent runs before thisPLC is set, so the VisibleChanged handlers it
			// wires guard against a null PLC.
			InitializeComponent();
            thisPLC = mPLC;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources loads each control's localized layout from the resource file under the
        /// control's Name. All six panels are added to Controls and later sit on top of one
        /// another. Only the scan-cycle and clock panels get VisibleChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLCInfoBaseForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.treeV = new System.Windows.Forms.TreeView();
            this.panelPLCSelfInfo = new System.Windows.Forms.Panel();
            this.panelBDInfo = new System.Windows.Forms.Panel();
            this.panelModuleInfo = new System.Windows.Forms.Panel();
            this.panelScanCycInfo = new System.Windows.Forms.Panel();
            this.panelErrInfo = new System.Windows.Forms.Panel();
            this.panelClockInfo = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // treeV
            // 
            this.treeV.AccessibleDescription = null;
            this.treeV.AccessibleName = null;
            resources.ApplyResources(this.treeV, "treeV");
            this.treeV.BackgroundImage = null;
            this.treeV.Font = null;
            this.treeV.HideSelection = false;
            this.treeV.Name = "treeV";
            this.treeV.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeV_NodeMouseClick);
            // 
            // panelPLCSelfInfo
            // 
            this.panelPLCSelfInfo.AccessibleDescription = null;
            this.panelPLCSelfInfo.AccessibleName = null;
            resources.ApplyResources(this.panelPLCSelfInfo, "panelPLCSelfInfo");
            this.panelPLCSelfInfo.BackColor = System.Drawing.SystemColors.Control;
            this.panelPLCSelfInfo.BackgroundImage = null;
            this.panelPLCSelfInfo.Font = null;
            this.panelPLCSelfInfo.Name = "panelPLCSelfInfo";
            // 
            // panelBDInfo
            // 
            this.panelBDInfo.AccessibleDescription = null;
            this.panelBDInfo.AccessibleName = null;
            resources.ApplyResources(this.panelBDInfo, "panelBDInfo");
            this.panelBDInfo.BackColor = System.Drawing.SystemColors.Control;
            this.panelBDInfo.BackgroundImage = null;
            this.panelBDInfo.Font = null;
            this.panelBDInfo.Name = "panelBDInfo";
            // 
            // panelModuleInfo
            // 
            this.panelModuleInfo.AccessibleDescription = null;
            this.panelModuleInfo.AccessibleName = null;
            resources.ApplyResources(this.panelModuleInfo, "panelModuleInfo");
            this.panelModuleInfo.BackColor = System.Drawing.SystemColors.Control;
            this.panelModuleInfo.BackgroundImage = null;
            this.panelModuleInfo.Font = null;
            this.panelModuleInfo.Name = "panelModuleInfo";
            // 
            // panelScanCycInfo
            // 
            this.panelScanCycInfo.AccessibleDescription = null;
            this.panelScanCycInfo.AccessibleName = null;
            resources.ApplyResources(this.panelScanCycInfo, "panelScanCycInfo");
            this.panelScanCycInfo.BackColor = System.Drawing.SystemColors.Control;
            this.panelScanCycInfo.BackgroundImage = null;
            this.panelScanCycInfo.Font = null;
            this.panelScanCycInfo.Name = "panelScanCycInfo";
            this.panelScanCycInfo.VisibleChanged += new System.EventHandler(this.panelScanCycInfo_VisibleChanged);
            // 
            // panelErrInfo
            // 
            this.panelErrInfo.AccessibleDescription = null;
            this.panelErrInfo.AccessibleName = null;
            resources.ApplyResources(this.panelErrInfo, "panelErrInfo");
            this.panelErrInfo.BackColor = System.Drawing.SystemColors.Control;
            this.panelErrInfo.BackgroundImage = null;
            this.panelErrInfo.Font = null;
            this.panelErrInfo.Name = "panelErrInfo";
            // 
            // panelClockInfo
            // 
            this.panelClockInfo.AccessibleDescription = null;
            this.panelClockInfo.AccessibleName = null;
            resources.ApplyResources(this.panelClockInfo, "panelClockInfo");
            this.panelClockInfo.BackgroundImage = null;
            this.panelClockInfo.Font = null;
            this.panelClockInfo.Name = "panelClockInfo";
            this.panelClockInfo.VisibleChanged += new System.EventHandler(this.panelClockInfo_VisibleChanged);
            // 
            // PLCInfoBaseForm
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.panelClockInfo);
            this.Controls.Add(this.panelErrInfo);
            this.Controls.Add(this.panelScanCycInfo);
            this.Controls.Add(this.panelModuleInfo);
            this.Controls.Add(this.panelBDInfo);
            this.Controls.Add(this.panelPLCSelfInfo);
            this.Controls.Add(this.treeV);
            this.Controls.Add(this.btnOK);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PLCInfoBaseForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.PLCInfoBaseForm_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region 内部方法
        /// <summary>
        /// 确定按钮单击事件
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            // Each child form is fetched through its own GetInstance with the current PLC and
            // closed before the dialog itself closes.
            PLCSelfInfoForm.GetInstance(thisPLC).Close();
            BDInfoForm.GetInstance(thisPLC).Close();
            PLCModuleInfoForm.GetInstance(thisPLC).Close();
            ScanCycForm.GetInstance(thisPLC).Close();
            ClockInfoForm.GetInstance(thisPLC).Close();
            ErrInfoForm.GetInstance(thisPLC).Close();
            
            Close();
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        void PLCInfoBaseForm_Load(object sender, EventArgs e)
        {
            // Order matters: the tree must exist before SetSelect, and the panels must be
            // positioned before ShowPanel sizes the dialog from the visible panel.
            LoadTree();
            initPanelPoi();
            ShowPanel(PLCInfoPanel);
        }

        private void initPanelPoi()
        {
            // Every panel goes to the same spot, 2 px right of the tree and level with its top;
            // for example, with a tree Left of 10 and Width of 150, each panel gets Left 162. Only
            // one panel is visible at a time.
            foreach (Control c in this.Controls)
            {
                if (c is Panel)
                {
                    ((Panel)c).Left = treeV.Left + treeV.Width + 2;
                    ((Panel)c).Top = treeV.Top;
                }
            }
        }

        /// <summary>
        /// 载入节点树
        /// </summary>
        private void LoadTree()
        {
            TreeNode tmpRootNode = InitPLCInfoTreeV(thisPLC);

            // The image keys set in InitPLCInfoTreeV are names from PrjTreeForm.ImageKeyEnum, so
            // they must exist in this image list.
            treeV.ImageList = PrjTreeForm.GetImageList();
            treeV.Nodes.Clear();
            // 添加到树里
            treeV.Nodes.Add(tmpRootNode);
            //更新选择到企业
            SetSelect();
        }


        private void SetSelect()
        {
            // Only the direct children of the single root are searched. A TreeNodeEnum value is
            // compared with a PLCInfoShowEnum value as integers, so the two enums must share
            // numbers for these six topics. If nothing matches, no node is selected.
            foreach (TreeNode _tree in treeV.Nodes[0].Nodes)
            {
                NodeInfoStruct mNodeData = ((NodeInfoStruct)_tree.Tag);
                if ((int)mNodeData.NodeType == (int)PLCInfoPanel)
                {
                    treeV.SelectedNode = _tree;
                    return;
                }
            }
        }

        //初始化树状菜单
        public static TreeNode InitPLCInfoTreeV(PLC mPLC)
        {
            //PLCINFO节点
            NodeInfoStruct mNodeData = new NodeInfoStruct();
            // The same mNodeData is filled again before each node is created, and each node's Tag
            // gets the values set just before it.
            mNodeData.thisPLC = mPLC;
            mNodeData.Data = null;
            System.Windows.Forms.TreeNode tmpRootNode = new System.Windows.Forms.TreeNode(Lang.PLCInfo);
            mNodeData.Name = Lang.PLCInfo;

            //工程节点，“工程名称”节点
            mNodeData.NodeType = TreeNodeEnum.NoUse;
            // The returned root carries the NoUse type and the PLC-info caption. The six topic
            // nodes below it are added in a fixed order.
            TreeNode mTreeNode4Prj = new TreeNode(mNodeData.Name);
            mNodeData.TreeNode = mTreeNode4Prj;
            mTreeNode4Prj.Tag = mNodeData;
            mTreeNode4Prj.ImageKey = PrjTreeForm.ImageKeyEnum.FolderClose.ToString();
            mTreeNode4Prj.SelectedImageKey = mTreeNode4Prj.ImageKey;

            int Length = 0;

            #region 创建PLC自身信息节点

            Length = 0;
            // The array has exactly six slots, and Length ends at 6. Adding a seventh topic means
            // enlarging the array, or the assignment throws.
            TreeNode[] mTreeNodeArray1 = new TreeNode[6];

            mNodeData.Name = Lang.PLCSelfInfo;
            mNodeData.NodeType = TreeNodeEnum.PLCSelfInfo;
            mTreeNodeArray1[Length] = new TreeNode(mNodeData.Name);
            mNodeData.TreeNode = mTreeNodeArray1[Length];
            mTreeNodeArray1[Length].Tag = mNodeData;
            
            mTreeNodeArray1[Length].ImageKey = PrjTreeForm.ImageKeyEnum.SelfInfo.ToString();
            mTreeNodeArray1[Length].SelectedImageKey = mTreeNodeArray1[Length].ImageKey;
           
            Length++;
            #endregion
            #region 创建GD信息节点

            mNodeData.Name = Lang.BDInfo;
            mNodeData.NodeType = TreeNodeEnum.BDInfo;
            mTreeNodeArray1[Length] = new TreeNode(mNodeData.Name);
            mNodeData.TreeNode = mTreeNodeArray1[Length];
            mTreeNodeArray1[Length].Tag = mNodeData;

            mTreeNodeArray1[Length].ImageKey = PrjTreeForm.ImageKeyEnum.BDInfo.ToString();
            mTreeNodeArray1[Length].SelectedImageKey = mTreeNodeArray1[Length].ImageKey;

            Length++;
            #endregion
            #region 创建模块信息节点

            mNodeData.Name = Lang.ModuleInfo;
            mNodeData.NodeType = TreeNodeEnum.ModuleInfo;
            mTreeNodeArray1[Length] = new TreeNode(mNodeData.Name);
            mNodeData.TreeNode = mTreeNodeArray1[Length];
            mTreeNodeArray1[Length].Tag = mNodeData;

            mTreeNodeArray1[Length].ImageKey = PrjTreeForm.ImageKeyEnum.ModuleInfo.ToString();
            mTreeNodeArray1[Length].SelectedImageKey = mTreeNodeArray1[Length].ImageKey;

            Length++;
            #endregion
            #region 创建PLC扫描周期信息节点

            mNodeData.Name = Lang.ScanCycle;
            mNodeData.NodeType = TreeNodeEnum.ScanCycInfo;
            mTreeNodeArray1[Length] = new TreeNode(mNodeData.Name);
            mNodeData.TreeNode = mTreeNodeArray1[Length];
            mTreeNodeArray1[Length].Tag = mNodeData;

            mTreeNodeArray1[Length].ImageKey = PrjTreeForm.ImageKeyEnum.ScanCycle.ToString();
            mTreeNodeArray1[Length].SelectedImageKey = mTreeNodeArray1[Length].ImageKey;

            Length++;
            #endregion
            #region 创建时钟信息节点

            mNodeData.Name = Lang.ClockInfo;
            mNodeData.NodeType = TreeNodeEnum.ClockInfo;
            mTreeNodeArray1[Length] = new TreeNode(mNodeData.Name);
            mNodeData.TreeNode = mTreeNodeArray1[Length];
            mTreeNodeArray1[Length].Tag = mNodeData;

            mTreeNodeArray1[Length].ImageKey = PrjTreeForm.ImageKeyEnum.ClockInfo.ToString();
            mTreeNodeArray1[Length].SelectedImageKey = mTreeNodeArray1[Length].ImageKey;

            Length++;
            #endregion
            #region 创建PLC自身的错误节点

            mNodeData.Name = Lang.ErrInfo;
            mNodeData.NodeType = TreeNodeEnum.ErrInfo;
            mTreeNodeArray1[Length] = new TreeNode(mNodeData.Name);
            mNodeData.TreeNode = mTreeNodeArray1[Length];
            mTreeNodeArray1[Length].Tag = mNodeData;

            mTreeNodeArray1[Length].ImageKey = PrjTreeForm.ImageKeyEnum.ErrInfo.ToString();
            mTreeNodeArray1[Length].SelectedImageKey = mTreeNodeArray1[Length].ImageKey;

            Length++;
            #endregion
            // ExpandAll makes all six topics visible at once without the user opening the root.
            mTreeNode4Prj.Nodes.AddRange(mTreeNodeArray1);
            mTreeNode4Prj.ExpandAll();
            return mTreeNode4Prj;
        }

        private void ShowPanel(PLCInfoShowEnum Show)
        {
            Panel curPanel = new Panel();
            // Hiding every panel first also fires VisibleChanged on a previously shown scan-cycle
            // or clock panel, which turns its timer off.
            DisVisibleAllPanel();
            switch (Show)
            {
                case PLCInfoShowEnum.PLCSelfInfo:
                    {
                        PeltaRo.XCPApp.Common.Utility.FormDockToPanel(PLCSelfInfoForm.GetInstance(thisPLC), panelPLCSelfInfo, true);
                        // The child form is docked first and then told to fill its panel.
                        PLCSelfInfoForm.GetInstance(thisPLC).InitSelfInfoPanel();
                        curPanel = panelPLCSelfInfo;
                        break;
                    }

                case PLCInfoShowEnum.BDInfo:
                    {
                        PeltaRo.XCPApp.Common.Utility.FormDockToPanel(BDInfoForm.GetInstance(thisPLC), panelBDInfo, true);
                        BDInfoForm.GetInstance(thisPLC).InitBDInfoPanel();
                        curPanel = panelBDInfo;
                        break;
                    }

                case PLCInfoShowEnum.ModuleInfo:
                    {
                        PeltaRo.XCPApp.Common.Utility.FormDockToPanel(PLCModuleInfoForm.GetInstance(thisPLC), panelModuleInfo, true);
                        PLCModuleInfoForm.GetInstance(thisPLC).InitModuleInfoPanel();
                        curPanel = panelModuleInfo;
                        break;
                    }

                case PLCInfoShowEnum.ScanCycInfo:
                    {
                        PeltaRo.XCPApp.Common.Utility.FormDockToPanel(ScanCycForm.GetInstance(thisPLC), panelScanCycInfo, true);
                        // The timer is switched on here as well as in
                        // panelScanCycInfo_VisibleChanged. That handler does nothing when the
                        // panel's visibility does not actually change, for example when the panel
                        // is already visible.
                        ScanCycForm.GetInstance(thisPLC).SetTimerEnable(true);
                        curPanel = panelScanCycInfo;
                        break;
                    }
                case PLCInfoShowEnum.ClockInfo:
                    {
                        PeltaRo.XCPApp.Common.Utility.FormDockToPanel(ClockInfoForm.GetInstance(thisPLC), panelClockInfo, true);
                        ClockInfoForm.GetInstance(thisPLC).SetTimerEnable(true);
                        curPanel = panelClockInfo;
                        break;
                    }
                case PLCInfoShowEnum.ErrInfo:
                    {
                        PeltaRo.XCPApp.Common.Utility.FormDockToPanel(ErrInfoForm.GetInstance(thisPLC), panelErrInfo, true);
                        ErrInfoForm.GetInstance(thisPLC).InitErrInfoPanel();
                        curPanel = panelErrInfo;
                        break;
                    }
                default:
                    // A value matching no case leaves every panel hidden and the layout unchanged.
                    return;
            }
            // The tree is made as tall as the shown panel, and the dialog is sized from that
            // panel. Example: with a panel Right of 500 and Bottom of 400 and a button 75 × 23,
            // the button goes to Left 405 and Top 410. The dialog then gets Width 505 and Height
            // 433 + 23 + 10 = 466.
            treeV.Height = curPanel.Height;
            curPanel.BringToFront();
            curPanel.Visible = true;
            btnOK.Left = curPanel.Right - btnOK.Width-20;
            btnOK.Top = curPanel.Bottom + 10;
            this.Width= curPanel.Right + 5;
            this.Height = btnOK.Bottom + btnOK.Height + 10;
        }

        private void DisVisibleAllPanel()
        {
            foreach (Control c in this.Controls)
            {
                if (c is Panel)
                {
                    ((Panel)c).Visible = false;
                }
            }
        }

        private void treeV_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The clicked node is selected explicitly so the highlight follows the click.
            // HideSelection being false keeps that highlight visible when the tree loses focus.
            treeV.SelectedNode = e.Node; 
            // The node's TreeNodeEnum is cast straight to PLCInfoShowEnum, relying on the same
            // shared numbering as SetSelect.
            ShowPanel((PLCInfoShowEnum)((NodeInfoStruct)e.Node.Tag).NodeType);
        }
        #endregion

        private void panelScanCycInfo_VisibleChanged(object sender, EventArgs e)
        {
            if (thisPLC != null)
            {
                // The timer runs only while the panel is visible, so hiding the panel for another
                // topic stops the scan-cycle updates.
                ScanCycForm.GetInstance(thisPLC).SetTimerEnable(panelScanCycInfo.Visible);
            }
        }

        private void PLCInfoBaseForm_Shown(object sender, EventArgs e)
        {
            
        }

        private void panelClockInfo_VisibleChanged(object sender, EventArgs e)
        {
            if (thisPLC != null)
            {
                // Same rule for the clock form: its timer follows this panel's visibility.
                ClockInfoForm.GetInstance(thisPLC).SetTimerEnable(panelClockInfo.Visible);
            }
        }
    }
}
