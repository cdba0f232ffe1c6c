/*
 * Shows the project as a dockable tree with a root project node and one branch per PLC in
 * XCPProject.MultiPLC; a PLC that talks through a TBox_Slave or GBox_Slave device is grouped under
 * a node for that device. Each PLC branch holds nodes for code, block lists, monitors,
 * configuration and information. Each node's Tag holds a NodeInfoStruct with its NodeType, owning
 * PLC and data object, and every click, menu and label-edit handler reads that Tag to decide what
 * to do. The static loaders write into the TreeView of the one instance kept in _PrjTreeForm, so
 * GetInstance must have created it before LoadTreeVPrj, LoadBlockLst or GetImageList run. After a
 * block list changes, the handlers rebuild only that list through LoadBlockLst instead of
 * reloading the whole tree.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using PeltaRo.XCPApp;
using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 工程项目管理窗口
    /// </summary>
    public class PrjTreeForm : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Owns the context menu and the image list, so Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TreeView treeVPrj;
        /// <summary>
        /// One shared context menu; InitMnuTreeV clears and refills it on every right click, so its
        /// items always belong to the last right-clicked node.
        /// </summary>
        private ContextMenuStrip MnuTreeV;
        /// <summary>
        /// Node images are looked up by key name, and the keys are the member names of
        /// ImageKeyEnum.
        /// </summary>
        private ImageList imgLst;

        /// <summary>
        /// Localized labels for node names, menu items and messages. The block-list labels also
        /// serve as the Name keys that GetBlockTreeNode searches for.
        /// </summary>
        private static MultiLanguage.LangPrjTreeFormStruct Lang = MultiLanguage.LangPrjTreeForm;

        /// <summary>
        /// The single instance handed out by GetInstance and used by every static method of this
        /// class.
        /// </summary>
        private static PrjTreeForm _PrjTreeForm = null;

        /// <summary>
        /// Each member name is registered as a key in imgLst, and nodes use the name through
        /// ToString().
        /// </summary>
        public enum ImageKeyEnum : int
        {
            /// <summary>
            /// The numbers are not image indices. Project is 1, but the key "Project" sits at index
            /// 2 of imgLst.
            /// </summary>
            Project = 1,
            PLC = 2,
            Lad = 3,
            Inst = 4,
            Func = 5,
            ValidC = 6,
            TConfigBlock = 7,
            CfgForm = 8,
            RegComment = 9,
            FreeMoni = 10,
            RegMoni = 11,
            RegInitVal = 12,
            Record = 13,
            Expand = 14,
            FolderOpen = 15,
            FolderClose = 16,
            Psw = 17,
            SerialPort = 18,
            BD = 19,
            CAN = 20,
            HoldMem = 21,
            Module = 22,
            IO = 23,
            Motion = 24,
            SelfInfo = 25,
            BDInfo = 26,
            ModuleInfo = 27,
            ScanCycle = 28,
            ErrInfo = 29,
            ClockInfo = 30,
            SBlockList = 31,
        }

        /// <summary>
        /// Releases the designer components when disposing explicitly, then lets the docking base
        /// class clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The tree's resource nodes are replaced by LoadTreeVPrj. Label editing is
        /// switched on here and then limited by BeforeLabelEdit. HideOnClose makes closing hide the
        /// dock panel rather than dispose it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrjTreeForm));
            this.treeVPrj = new TreeView();
            this.MnuTreeV = new ContextMenuStrip(this.components);
            this.imgLst = new ImageList(this.components);
            this.SuspendLayout();
            // 
            // treeVPrj
            // 
            this.treeVPrj.ContextMenuStrip = this.MnuTreeV;
            resources.ApplyResources(this.treeVPrj, "treeVPrj");
            this.treeVPrj.ImageList = this.imgLst;
            this.treeVPrj.ItemHeight = 19;
            this.treeVPrj.LabelEdit = true;
            this.treeVPrj.Name = "treeVPrj";
            this.treeVPrj.Nodes.AddRange(new TreeNode[] {
                ((TreeNode)(resources.GetObject("treeVPrj.Nodes"))),
                ((TreeNode)(resources.GetObject("treeVPrj.Nodes1")))});
            this.treeVPrj.ShowRootLines = false;
            this.treeVPrj.StateImageList = this.imgLst;
            this.treeVPrj.AfterLabelEdit += new NodeLabelEditEventHandler(this.treeVPrj_AfterLabelEdit);
            this.treeVPrj.DoubleClick += new EventHandler(this.treeVPrj_DoubleClick);
            this.treeVPrj.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeVPrj_NodeMouseClick);
            this.treeVPrj.BeforeLabelEdit += new NodeLabelEditEventHandler(this.treeVPrj_BeforeLabelEdit);
            // 
            // MnuTreeV
            // 
            this.MnuTreeV.Name = "MnuTreeV";
            resources.ApplyResources(this.MnuTreeV, "MnuTreeV");
            // 
            // imgLst
            // 
            this.imgLst.ImageStream = ((ImageListStreamer)(resources.GetObject("imgLst.ImageStream")));
            this.imgLst.TransparentColor = Color.Transparent;
            this.imgLst.Images.SetKeyName(0, "");
            this.imgLst.Images.SetKeyName(1, "Lad");
            this.imgLst.Images.SetKeyName(2, "Project");
            this.imgLst.Images.SetKeyName(3, "Inst");
            this.imgLst.Images.SetKeyName(4, "RegComment");
            this.imgLst.Images.SetKeyName(5, "RegInitVal");
            this.imgLst.Images.SetKeyName(6, "Record");
            this.imgLst.Images.SetKeyName(7, "Config");
            this.imgLst.Images.SetKeyName(8, "Func");
            this.imgLst.Images.SetKeyName(9, "ErrInfo");
            this.imgLst.Images.SetKeyName(10, "PLC");
            this.imgLst.Images.SetKeyName(11, "Expand");
            this.imgLst.Images.SetKeyName(12, "ModuleInfo");
            this.imgLst.Images.SetKeyName(13, "Psw");
            this.imgLst.Images.SetKeyName(14, "SelfInfo");
            this.imgLst.Images.SetKeyName(15, "FolderOpen");
            this.imgLst.Images.SetKeyName(16, "HoldMem");
            this.imgLst.Images.SetKeyName(17, "Module");
            this.imgLst.Images.SetKeyName(18, "FolderClose");
            this.imgLst.Images.SetKeyName(19, "IO");
            this.imgLst.Images.SetKeyName(20, "Motion");
            this.imgLst.Images.SetKeyName(21, "BD");
            this.imgLst.Images.SetKeyName(22, "CAN");
            this.imgLst.Images.SetKeyName(23, "BDInfo");
            this.imgLst.Images.SetKeyName(24, "SerialPort");
            this.imgLst.Images.SetKeyName(25, "FreeMoni");
            this.imgLst.Images.SetKeyName(26, "RegMoni");
            this.imgLst.Images.SetKeyName(27, "ClockInfo");
            this.imgLst.Images.SetKeyName(28, "ScanCycle");
            this.imgLst.Images.SetKeyName(29, "TConfigBlock");
            this.imgLst.Images.SetKeyName(30, "CfgForm");
            this.imgLst.Images.SetKeyName(31, "SBlockList");
            this.imgLst.Images.SetKeyName(32, "ValidC");
            // 
            // PrjTreeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.treeVPrj);
            this.HideOnClose = true;
            this.Name = "PrjTreeForm";
            this.Load += new EventHandler(this.PrjTreeForm_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Recreates the form only when there is none or the old one was disposed. Passing New as
        /// true also rebuilds the tree at once. A fresh form rebuilds it again from its Load event.
        /// </summary>
        public static PrjTreeForm GetInstance(bool New)
        {
            // This line sets _PrjTreeForm before LoadTreeVPrj runs, because that method writes
            // into this instance's tree.
            if (_PrjTreeForm == null || _PrjTreeForm.IsDisposed) _PrjTreeForm = new PrjTreeForm();
            if (New) LoadTreeVPrj();
            return _PrjTreeForm;
        }
        /// <summary>
        /// Private so that GetInstance is the only way to get the form.
        /// </summary>
        private PrjTreeForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Fills the tree when the form is first loaded.
        /// </summary>
        private void PrjTreeForm_Load(object sender, EventArgs e)
        {
            LoadTreeVPrj();
        }
        /// <summary>
        /// 加载工程目录树
        /// </summary>
        public static void LoadTreeVPrj()
        {
            #region 加载工程项目
            // The tree is built on a detached root and swapped into the view at the end, so the
            // old tree stays visible until the new one is complete.
            TreeNode ProjectPrjNode = new TreeNode(Lang.Project);
            NodeInfoStruct ProjectNodeInfo = new NodeInfoStruct();
            ProjectNodeInfo.Name = Lang.Project;
            ProjectNodeInfo.NodeType = TreeNodeEnum.NoUse;
            ProjectNodeInfo.thisPLC = null;
            ProjectNodeInfo.Data = null;
            ProjectNodeInfo.TreeNode = ProjectPrjNode;
            ProjectPrjNode.Tag = ProjectNodeInfo;
            ProjectPrjNode.ImageKey = ImageKeyEnum.Project.ToString();
            ProjectPrjNode.SelectedImageKey = ProjectPrjNode.ImageKey;
            #endregion

            #region 加载每个PLC项目

            TreeNode[] nodes = new TreeNode[XCPProject.MultiPLC.Count];

            NodeInfoStruct PLCNodeInfo = new NodeInfoStruct();
            NodeInfoStruct IPNodeInfo = new NodeInfoStruct();
            for (int i = 0; i < nodes.Length; i++)
            {
                PLCNodeInfo.thisPLC = XCPProject.MultiPLC[i];
                PLCNodeInfo.Name = PLCNodeInfo.thisPLC.Info.Name;
                PLCNodeInfo.NodeType = TreeNodeEnum.PLCName;
                PLCNodeInfo.TreeNode = nodes[i];
                // Suffix appended to box-connected PLC labels; ChangeTreeNodePLCName strips it
                // again when the name is edited.
                string tmpNumStr = Lang.Station + PLCNodeInfo.thisPLC.CommMode.StationNum.ToString();//"\r站号"
                TreeNode PLCNode;
                // PLCs that are connected through a TBox or GBox slave device go under that
                // device's node. All other PLCs, including those not connected, go directly under
                // the root.
                if (PLCNodeInfo.thisPLC.CommMode.Mode != Communication.CommModeEnum.NotConnect
                    && (PLCNodeInfo.thisPLC.CommMode.Device.DeviceType == IPDeviceBase.DeviceTypeEnum.TBox_Slave
                    || PLCNodeInfo.thisPLC.CommMode.Device.DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave))
                {
                    TreeNode TBoxNode;
                    // A device node is made only the first time its device is seen. For example,
                    // PLCs A (station 1) and B (station 2) on the same TBox give one device node
                    // with children A + station 1 and B + station 2.
                    if (CheckIPDevIsLoad(PLCNodeInfo.thisPLC.CommMode.Device, ProjectPrjNode, out TBoxNode) == false)
                    {
                        IPNodeInfo.Name = PLCNodeInfo.thisPLC.CommMode.Device.DeviceName;
                        if (PLCNodeInfo.thisPLC.CommMode.Device.DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave) IPNodeInfo.NodeType = TreeNodeEnum.GBOX;
                        else IPNodeInfo.NodeType = TreeNodeEnum.TBOX;
                        IPNodeInfo.thisPLC = null;
                        IPNodeInfo.Data = PLCNodeInfo.thisPLC.CommMode.Device;
                        // The two-string Add sets both the key and the text to the device name.
                        TBoxNode = ProjectPrjNode.Nodes.Add(IPNodeInfo.Name, IPNodeInfo.Name);
                        IPNodeInfo.TreeNode = TBoxNode;
                        TBoxNode.Tag = IPNodeInfo;

                        // The PLC node under a new device is given its key, text, tag and
                        // children, but no PLC image key.
                        TBoxNode.Nodes.Add(PLCNodeInfo.Name + tmpNumStr, PLCNodeInfo.Name + tmpNumStr);
                        TBoxNode.Nodes[TBoxNode.Nodes.Count - 1].Tag = PLCNodeInfo;
                        LoadOnePLCNodes(TBoxNode.Nodes[TBoxNode.Nodes.Count - 1], PLCNodeInfo.thisPLC);
                    }
                    else
                    {
                        // The device node already exists, so the PLC is added beside its earlier
                        // siblings.
                        PLCNode = TBoxNode.Nodes.Add(PLCNodeInfo.Name + tmpNumStr, PLCNodeInfo.Name + tmpNumStr);
                        PLCNodeInfo.TreeNode = PLCNode; ;
                        PLCNode.Tag = PLCNodeInfo;
                        LoadOnePLCNodes(PLCNode, PLCNodeInfo.thisPLC);
                    }

                }
                else
                {
                    // A directly attached PLC shows its plain name without a station suffix and
                    // uses the PLC image.
                    PLCNode = ProjectPrjNode.Nodes.Add(PLCNodeInfo.Name, PLCNodeInfo.Name);
                    PLCNodeInfo.TreeNode = PLCNode; ;

                    PLCNode.Tag = PLCNodeInfo;
                    PLCNode.ImageKey = ImageKeyEnum.PLC.ToString();
                    PLCNode.SelectedImageKey = PLCNode.ImageKey;
                    LoadOnePLCNodes(PLCNode, PLCNodeInfo.thisPLC);
                }
            }
            // Replacing everything discards any expand state or selection the old tree had, so the
            // whole tree is expanded again.
            _PrjTreeForm.treeVPrj.Nodes.Clear();
            _PrjTreeForm.treeVPrj.Nodes.Add(ProjectPrjNode);
            _PrjTreeForm.treeVPrj.ExpandAll();
            #endregion
        }
        /// <summary>
        /// Looks only at the root's direct children, the level where device nodes are added, and
        /// matches thisIPDevice by reference. On a miss it returns false with a new detached node,
        /// which the caller overwrites.
        /// </summary>
        private static bool CheckIPDevIsLoad(IPDeviceBase mIPDev, TreeNode Root, out TreeNode mNode)
        {
            foreach (TreeNode node in Root.Nodes)
            {
                if (((NodeInfoStruct)node.Tag).thisIPDevice == mIPDev)
                {
                    mNode = node;
                    return true;
                }
            }
            mNode = new TreeNode();
            return false;
        }
        /// <summary>
        /// Rebuilds the children of one block-list node. The list node's info serves as a template,
        /// so each child carries the list's PLC, is switched to the item type and holds its block
        /// in Data.
        /// </summary>
        private static void LoadBlockLst(TreeNode BlockLstNode, TreeNodeEnum NodeType)
        {
            // GetBlockTreeNode returns null when the PLC has no such list, for example when the
            // PLC is not saved as source code. In that case the method does nothing.
            if (BlockLstNode == null) return;
            // Old children are removed before the type check, so a type other than the three block
            // kinds leaves the list empty.
            BlockLstNode.Nodes.Clear();
            TreeNode tmpNode;
            NodeInfoStruct NodeInfo = (NodeInfoStruct)BlockLstNode.Tag;
            NodeInfo.NodeType = NodeType;

            // Config blocks are labelled with their instruction text from GetInstList. Function
            // blocks use their name, and sequence blocks use their Comment.
            if (NodeType == TreeNodeEnum.CfgBlock)
            {
                foreach (XCPLC.CfgFuncB.ConfigBlock tmpCfgBlock in NodeInfo.thisPLC.ConfigBlocks.ConfigBlocks)
                {
                    NodeInfo.Data = tmpCfgBlock;
                    NodeInfo.Name = NodeInfo.thisCfgBlock.GetInstList();
                    tmpNode = new TreeNode(NodeInfo.Name);
                    NodeInfo.TreeNode = tmpNode;
                    BlockLstNode.Nodes.Add(tmpNode);
                    tmpNode.ImageKey = ImageKeyEnum.CfgForm.ToString();
                    tmpNode.SelectedImageKey = ImageKeyEnum.CfgForm.ToString();
                    tmpNode.Tag = NodeInfo;
                }
            }
            else if (NodeType == TreeNodeEnum.FuncBlock)
            {
                foreach (XCPLC.FuncB.FuncBlock tmpFuncB in NodeInfo.thisPLC.FuncBlocks.FuncBlocks)
                {
                    NodeInfo.Data = tmpFuncB;
                    NodeInfo.Name = NodeInfo.thisFuncBlock.Info.FuncBlockName;
                    tmpNode = new TreeNode(NodeInfo.Name);
                    NodeInfo.TreeNode = tmpNode;
                    BlockLstNode.Nodes.Add(tmpNode);
                    // Only valid function blocks get the ValidC image. Any other function block is
                    // given no image key here.
                    if (tmpFuncB.Info.IsValid)
                    {
                        tmpNode.ImageKey = ImageKeyEnum.ValidC.ToString();
                        tmpNode.SelectedImageKey = ImageKeyEnum.ValidC.ToString();
                    }
                    tmpNode.Tag = NodeInfo;
                }
            }
            else if (NodeType == TreeNodeEnum.SBlock)
            {
                foreach (XCPLC.SequenceBlock.SequenceBlock Sb in NodeInfo.thisPLC.SequenceBlocks.SBlocks)
                {
                    NodeInfo.Data = Sb;
                    NodeInfo.Name = NodeInfo.thisSBlock.Comment;
                    tmpNode = new TreeNode(NodeInfo.Name);
                    NodeInfo.TreeNode = tmpNode;
                    BlockLstNode.Nodes.Add(tmpNode);
                    tmpNode.ImageKey = ImageKeyEnum.CfgForm.ToString();
                    tmpNode.SelectedImageKey = ImageKeyEnum.CfgForm.ToString();
                    tmpNode.Tag = NodeInfo;
                }
            }
            else
            {
                // This early return skips ExpandAll.
                return;
            }
            BlockLstNode.ExpandAll();
        }
        /// <summary>
        /// Maps the block type to its localized list label, which LoadOnePLCNodes stored as the
        /// list node's Name key, and then rebuilds that list for the given PLC.
        /// </summary>
        public static void LoadBlockLst(PLC mPLC, TreeNodeEnum NodeType)
        {
            string tmpNodeName;
            if (NodeType == TreeNodeEnum.CfgBlock) tmpNodeName = Lang.CfgBlock;
            else if (NodeType == TreeNodeEnum.FuncBlock) tmpNodeName = Lang.FuncBlock;
            else if (NodeType == TreeNodeEnum.SBlock) tmpNodeName = Lang.SBlock;
            else return;
            LoadBlockLst(GetBlockTreeNode(mPLC, tmpNodeName), NodeType);
        }
        /// <summary>
        /// Rebuilds the given block list for every PLC. Callers use it after a change that affects
        /// blocks shared across PLCs.
        /// </summary>
        public static void LoadAllPLCBlockLst(TreeNodeEnum NodeType)
        {
            foreach (PLC tmpPLC in XCPProject.MultiPLC)
            {
                LoadBlockLst(tmpPLC, NodeType);
            }
        }
        /// <summary>
        /// Nodes.Find with true searches all levels by Name. Every PLC's list has the same key, so
        /// the Tag's PLC picks the right one. Returns null if none matches.
        /// </summary>
        private static TreeNode GetBlockTreeNode(PLC mPLC, string Key)
        {
            TreeNode[] nodes = _PrjTreeForm.treeVPrj.Nodes.Find(Key, true);

            foreach (TreeNode mNode in nodes)
            {
                NodeInfoStruct NodeInfo = (NodeInfoStruct)mNode.Tag;
                if (NodeInfo.thisPLC == mPLC) return mNode;
            }
            return null;
        }



        /// <summary>
        /// 加载一个PLC项目节点下的节点
        /// </summary>
        /// <param name="PLCNode"></param>
        /// <param name="mPLC"></param>
        private static void LoadOnePLCNodes(TreeNode PLCNode, PLC mPLC)
        {
            // The children are added in a fixed order. Source-code PLCs get a code folder,
            // register comments, initial values and configuration. Every PLC gets the free
            // monitor, data monitor, PLC information subtree and record node.
            TreeNode CodePLCNode;
            TreeNode ChildNode;
            // A single info value is reused and refilled for each child, and its PLC is set only
            // once here.
            NodeInfoStruct ChildNodeInfo = new NodeInfoStruct();
            ChildNodeInfo.thisPLC = mPLC;
            ChildNodeInfo.Data = null;
            //############添加编译项目
            if (mPLC.Info.SaveMode == SaveModeEnum.SourceCode)
            {
                // The code folder has type NoUse, so a click on it opens nothing.
                ChildNodeInfo.Name = Lang.Code;
                ChildNodeInfo.NodeType = TreeNodeEnum.NoUse;
                CodePLCNode = new TreeNode(ChildNodeInfo.Name);
                ChildNodeInfo.TreeNode = CodePLCNode;
                CodePLCNode.Tag = ChildNodeInfo;
                // The empty key matches the unnamed image at index 0 of imgLst.
                CodePLCNode.ImageKey = "";
                CodePLCNode.SelectedImageKey = CodePLCNode.ImageKey;

                #region 梯形图==》LadInstList
                ChildNodeInfo.Name = Lang.Ladder;
                ChildNodeInfo.NodeType = TreeNodeEnum.LadEdit;

                ChildNode = new TreeNode(ChildNodeInfo.Name);
                ChildNodeInfo.TreeNode = ChildNode;
                ChildNode.Tag = ChildNodeInfo;
                ChildNode.ImageKey = ImageKeyEnum.Lad.ToString();
                ChildNode.SelectedImageKey = ChildNode.ImageKey;
                // The ladder node is attached before the ladder form adds its expand-tag children
                // to it.
                CodePLCNode.Nodes.Add(ChildNode);

                //梯形图扩展标签
                mPLC.thisLadFrm.InitLadExpand(ChildNode);


                ChildNodeInfo.Name = Lang.InstList;
                ChildNodeInfo.NodeType = TreeNodeEnum.InstEdit;
                ChildNode = new TreeNode(ChildNodeInfo.Name);
                ChildNodeInfo.TreeNode = ChildNode;
                ChildNode.Tag = ChildNodeInfo;
                ChildNode.ImageKey = ImageKeyEnum.Inst.ToString();
                ChildNode.SelectedImageKey = ChildNode.ImageKey;
                CodePLCNode.Nodes.Add(ChildNode);
                #endregion

                #region 函数块
                ChildNodeInfo.Name = Lang.FuncBlock;
                ChildNodeInfo.NodeType = TreeNodeEnum.FuncBlockList;
                ChildNode = new TreeNode(ChildNodeInfo.Name);
                ChildNode.Name = Lang.FuncBlock;//添加Key为了FindNodes(Key).
                ChildNodeInfo.TreeNode = ChildNode;
                ChildNode.Tag = ChildNodeInfo;
                ChildNode.ImageKey = ImageKeyEnum.Func.ToString();
                ChildNode.SelectedImageKey = ChildNode.ImageKey;
                // The list is filled before it is attached, because LoadBlockLst only works on the
                // node's own children.
                LoadBlockLst(ChildNode, TreeNodeEnum.FuncBlock);
                CodePLCNode.Nodes.Add(ChildNode);
                #endregion

                #region 配置块
                ChildNodeInfo.Name = Lang.CfgBlock;
                ChildNodeInfo.NodeType = TreeNodeEnum.CfgBlockList;
                ChildNode = new TreeNode(ChildNodeInfo.Name);
                ChildNode.Name = Lang.CfgBlock;//添加Key为了FindNodes(Key).
                ChildNodeInfo.TreeNode = ChildNode;
                ChildNode.Tag = ChildNodeInfo;
                ChildNode.ImageKey = ImageKeyEnum.TConfigBlock.ToString();
                ChildNode.SelectedImageKey = ChildNode.ImageKey;
                LoadBlockLst(ChildNode, TreeNodeEnum.CfgBlock);
                CodePLCNode.Nodes.Add(ChildNode);
                #endregion

                #region 顺控块
                ChildNodeInfo.Name = Lang.SBlock;
                ChildNodeInfo.NodeType = TreeNodeEnum.SBlockList;
                ChildNode = new TreeNode(ChildNodeInfo.Name);
                ChildNode.Name = Lang.SBlock;//添加Key为了FindNodes(Key).
                ChildNodeInfo.TreeNode = ChildNode;
                ChildNode.Tag = ChildNodeInfo;
                ChildNode.ImageKey = ImageKeyEnum.SBlockList.ToString();
                ChildNode.SelectedImageKey = ChildNode.ImageKey;
                LoadBlockLst(ChildNode, TreeNodeEnum.SBlock);
                CodePLCNode.Nodes.Add(ChildNode);
                #endregion

                // The code folder goes in only after its five children are in place.
                PLCNode.Nodes.Add(CodePLCNode);

            }

            // Register comments are offered only for PLCs kept as source code.
            if (mPLC.Info.SaveMode == SaveModeEnum.SourceCode)
            {
                #region 批量软元件注释==》软元件注释监控表

                ChildNodeInfo.Name = Lang.RegComment;
                ChildNodeInfo.NodeType = TreeNodeEnum.ShowRegComment;
                ChildNode = new TreeNode(ChildNodeInfo.Name);
                ChildNodeInfo.TreeNode = ChildNode;
                ChildNode.Tag = ChildNodeInfo;
                ChildNode.ImageKey = ImageKeyEnum.RegComment.ToString();
                ChildNode.SelectedImageKey = ChildNode.ImageKey;
                PLCNode.Nodes.Add(ChildNode);

                #endregion
            }

            #region 自由监控==》自由监控表

            //自由监控
            ChildNodeInfo.Name = Lang.FreeMonitor;
            // The free monitor and data monitor nodes are added for every PLC, whatever its save
            // mode.
            ChildNodeInfo.NodeType = TreeNodeEnum.FreeMoni;
            ChildNode = new TreeNode(ChildNodeInfo.Name);
            ChildNodeInfo.TreeNode = ChildNode;
            ChildNode.Tag = ChildNodeInfo;
            ChildNode.ImageKey = ImageKeyEnum.FreeMoni.ToString();
            ChildNode.SelectedImageKey = ChildNode.ImageKey;
            PLCNode.Nodes.Add(ChildNode);

            //数据监控
            ChildNodeInfo.Name = Lang.DataMonitor;
            ChildNodeInfo.NodeType = TreeNodeEnum.RegMoni;
            ChildNode = new TreeNode(ChildNodeInfo.Name);
            ChildNodeInfo.TreeNode = ChildNode;
            ChildNode.Tag = ChildNodeInfo;
            ChildNode.ImageKey = ImageKeyEnum.RegMoni.ToString();
            ChildNode.SelectedImageKey = ChildNode.ImageKey;
            PLCNode.Nodes.Add(ChildNode);

            // Initial values and configuration are also limited to source-code PLCs.
            if (mPLC.Info.SaveMode == SaveModeEnum.SourceCode)
            {
                #region 软元件初始值设置

                //软元件初始值设置
                ChildNodeInfo.Name = Lang.SetRegInitValue;
                ChildNodeInfo.NodeType = TreeNodeEnum.SetRegInitVal;
                ChildNode = new TreeNode(ChildNodeInfo.Name);
                ChildNodeInfo.TreeNode = ChildNode;
                ChildNode.Tag = ChildNodeInfo;
                ChildNode.ImageKey = ImageKeyEnum.RegInitVal.ToString();
                ChildNode.SelectedImageKey = ChildNode.ImageKey;
                PLCNode.Nodes.Add(ChildNode);
                #endregion

                #region 配置==》详细配置子节点
                // The configuration subtree is built by the configuration form, including its
                // nodes and tags.
                ChildNode = PLCConfigBaseForm.InitConfigTreeV(mPLC);
                PLCNode.Nodes.Add(ChildNode);
                #endregion
            }

            // PLC信息监视
            PLCNode.Nodes.Add(PLCInfoBaseForm.InitPLCInfoTreeV(mPLC));

            // The record node carries NodeType PLCInfo, which a left click passes to OpenOneForm.
            ChildNodeInfo.Name = Lang.Record;
            ChildNodeInfo.NodeType = TreeNodeEnum.PLCInfo;
            ChildNode = new TreeNode(ChildNodeInfo.Name);
            ChildNodeInfo.TreeNode = ChildNode;
            ChildNode.Tag = ChildNodeInfo;
            ChildNode.ImageKey = ImageKeyEnum.Record.ToString();
            ChildNode.SelectedImageKey = ChildNode.ImageKey;
            PLCNode.Nodes.Add(ChildNode);
            #endregion
        }
        /// <summary>
        /// 节点鼠标单击事件，帮定节点右击功能菜单到相应的节点。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeVPrj_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A right click also selects the node, so menu handlers such as EditPLCName can act on
            // SelectedNode.
            treeVPrj.SelectedNode = e.Node;
            NodeInfoStruct NodeInfo = (NodeInfoStruct)e.Node.Tag;
            #region 右键菜单
            // The menu is only rebuilt here. It opens because it is the tree's ContextMenuStrip.
            if (e.Button == MouseButtons.Right)
            {
                InitMnuTreeV(e.Node, NodeInfo.thisPLC);
                return;
            }
            #endregion
            //当前激活的PLC为点击节点属于的PLC
            if (NodeInfo.thisPLC != null)
                XCPProject.ActivePLC = NodeInfo.thisPLC;
            #region 选中状态处理
            // Ladder expand tags keep their selection visible while focus is in the ladder grid.
            // All other nodes hide it.
            if (NodeInfo.NodeType == TreeNodeEnum.LadExpand) treeVPrj.HideSelection = false;
            else treeVPrj.HideSelection = true;
            #endregion

            //非叶子节点，节点双击是展开/合并下级节点
            if (NodeInfo.NodeType == TreeNodeEnum.NoUse || NodeInfo.NodeType == TreeNodeEnum.TBOX || NodeInfo.NodeType == TreeNodeEnum.GBOX) return;

            else if (NodeInfo.NodeType == TreeNodeEnum.FuncBlock)
            {
                // A single left click opens the editor, and the double-click handler only serves
                // ladder expand tags.
                NodeInfo.thisFuncBlock.ShowForm();
            }
            else if (NodeInfo.NodeType == TreeNodeEnum.CfgBlock)
            {
                // The instruction text is read before and after the dialog, and the label is
                // changed only when the dialog returns OK with different text.
                string CfgInst = NodeInfo.thisCfgBlock.GetInstList();
                if (NodeInfo.thisCfgBlock.ShowEditForm() == DialogResult.OK)
                {
                    string NewCfgInst = NodeInfo.thisCfgBlock.GetInstList();
                    if (CfgInst != NewCfgInst) e.Node.Text = NewCfgInst;
                }
            }
            else if (NodeInfo.NodeType == TreeNodeEnum.SBlock)
            {
                NodeInfo.thisSBlock.ShowForm(false);
            }
            else
            {
                // Every other type, including the list nodes and monitor nodes, goes to the PLC's
                // OpenOneForm with the node type.
                NodeInfo.thisPLC.OpenOneForm(NodeInfo.NodeType);
            }
        }
        /// <summary>
        /// Each item's Tag carries what its handler needs: the PLC, the IP device, the node info,
        /// or a config instruction type. Node types without a case leave the menu empty.
        /// </summary>
        private void InitMnuTreeV(TreeNode mNode, PLC mPLC)
        {
            ToolStripItem tsI;
            NodeInfoStruct NodeInfo = (NodeInfoStruct)mNode.Tag;
            MnuTreeV.Items.Clear();
            #region PLC节点操作
            // PLC nodes can be renamed, given another communication mode or model and, for
            // source-code PLCs only, used to add or delete a PLC.
            if (NodeInfo.NodeType == TreeNodeEnum.PLCName)
            {
                #region 编辑PLC名称
                tsI = MnuTreeV.Items.Add(Lang.EditPLCName, null, EditPLCName);
                tsI.Tag = mPLC;
                MnuTreeV.Items.Add(new ToolStripSeparator());
                #endregion
                #region 编辑PLC通讯模式
                tsI = MnuTreeV.Items.Add(Lang.EditPLCCommsMode, null, EditPLCCommMode);
                tsI.Tag = mPLC;
                #endregion
                #region 编辑PLC机型
                tsI = MnuTreeV.Items.Add(Lang.EditPLCModel, null, EditPLCSerial);
                tsI.Tag = mPLC;
                if (mPLC.Info.SaveMode == SaveModeEnum.SourceCode)
                {
                    MnuTreeV.Items.Add(new ToolStripSeparator());
                    #region 添加一个PLC(整个工程，或者一个PLC)
                    // This item has no Tag because AddOnePLC does not read one.
                    tsI = MnuTreeV.Items.Add(Lang.AddPLC, null, AddOnePLC);
                    #endregion
                    #region 删除(当前PLC)
                    tsI = MnuTreeV.Items.Add(Lang.DelPLC, null, DelOnePLC);
                    tsI.Tag = mPLC;
                    #endregion
                }
                #endregion
            }
            #endregion
            else if (NodeInfo.NodeType == TreeNodeEnum.TBOX)
            {
                #region 编辑PLC通讯模式
                // The device object comes from the node info of the TBox node.
                tsI = MnuTreeV.Items.Add(Lang.EditTBOXDev, null, EditBOX);
                tsI.Tag = NodeInfo.thisIPDevice;
                tsI = MnuTreeV.Items.Add(Lang.DelTBOXDev, null, DelBOX);
                tsI.Tag = NodeInfo.thisIPDevice;
                #endregion
            }
            else if (NodeInfo.NodeType == TreeNodeEnum.GBOX)
            {
                #region 编辑GBOX通讯模式
                // The GBOX labels reuse the TBOX strings with the word replaced.
                tsI = MnuTreeV.Items.Add(Lang.EditTBOXDev.Replace("TBOX", "GBOX"), null, EditBOX);
                tsI.Tag = NodeInfo.thisIPDevice;
                tsI = MnuTreeV.Items.Add(Lang.DelTBOXDev.Replace("TBOX", "GBOX"), null, DelBOX);
                tsI.Tag = NodeInfo.thisIPDevice;
                #endregion
                MnuTreeV.Items.Add(new ToolStripSeparator());
                #region 连接/断开GBOX
                tsI = MnuTreeV.Items.Add(Lang.ConnectToGBOX, null, ConnectGBOXToGPRS);
                tsI.Tag = NodeInfo.thisIPDevice;
                tsI = MnuTreeV.Items.Add(Lang.DisconnectToGBOX, null, DisconnectGBOXToGPRS);
                tsI.Tag = NodeInfo.thisIPDevice;
                #endregion
            }
            #region 函数块列表操作==>添加/导入/
            else if (NodeInfo.NodeType == TreeNodeEnum.FuncBlockList)
            {
                #region 新增函数块
                tsI = MnuTreeV.Items.Add(Lang.AddNewFuncB, null, AddOneFuncBlock);
                tsI.Tag = NodeInfo;
                #endregion
                #region 从硬盘导入函数块
                tsI = MnuTreeV.Items.Add(Lang.IncFuncBFromDisk, null, ImportFuncBlockFromDisk);
                tsI.Tag = NodeInfo;
                #endregion
                #region 从工程导入函数块
                // Importing from the project is offered only when there are at least two PLCs.
                if (XCPProject.MultiPLC.Count > 1)
                {
                    tsI = MnuTreeV.Items.Add(Lang.IncFuncBFromPrj, null, ImportFuncBlockFromPrjList);
                    tsI.Tag = NodeInfo;
                }
                #endregion
            }
            #endregion
            else if (NodeInfo.NodeType == TreeNodeEnum.FuncBlock)
            {
                #region  导出单个函数块
                tsI = MnuTreeV.Items.Add(Lang.ExportFuncB, null, ExportOneFuncBlockFromPrj);
                tsI.Tag = NodeInfo;
                MnuTreeV.Items.Add(new ToolStripSeparator());
                #endregion
                #region 从PLC删除单个函数块
                // Removing a block from one PLC is offered only when more than one PLC exists.
                // Removing it from the project is always offered.
                if (XCPProject.MultiPLC.Count > 1)
                {
                    tsI = MnuTreeV.Items.Add(Lang.RemoveFuncBFromPLC, null, DelOneFuncBlockFromPLC);
                    tsI.Tag = NodeInfo;
                }
                #endregion
                #region  从工程删除单个函数块
                tsI = MnuTreeV.Items.Add(Lang.RemoveFuncBFromPrj, null, DelOneFuncBlockFromPrj);
                tsI.Tag = NodeInfo;
                #endregion
            }
            #region 配置块(T型指令)
            else if (NodeInfo.NodeType == TreeNodeEnum.CfgBlockList)
            {
                // The delegate captures this PLC. Both items share it and are told apart by the
                // instruction type in their Tag.
                EventHandler mEventHandle = delegate(object s, EventArgs ev) { AddCfgBlock(mPLC, s); };
                tsI = MnuTreeV.Items.Add(Lang.AddT_MSGCfgB, null, mEventHandle);
                tsI.Tag = XCPLC.CfgFuncB.ConfigInstTypeEnum.T_MSG;
                tsI = MnuTreeV.Items.Add(Lang.AddT_COMMCfgB, null, mEventHandle);
                tsI.Tag = XCPLC.CfgFuncB.ConfigInstTypeEnum.T_COMM;

            }
            else if (NodeInfo.NodeType == TreeNodeEnum.CfgBlock)
            {
                tsI = MnuTreeV.Items.Add(Lang.AddCfgBToLad, null, AddCfgBToLad);
                tsI.Tag = NodeInfo;

                tsI = MnuTreeV.Items.Add(Lang.DeleteCfgB, null, DeleteCfgB);
                tsI.Tag = NodeInfo;
            }
            #endregion
            #region 顺控块
            else if (NodeInfo.NodeType == TreeNodeEnum.SBlockList)
            {
                // The handler reads the PLC from the list node's info in the item Tag.
                EventHandler mEventHandle = new EventHandler(AddSBlock);
                tsI = MnuTreeV.Items.Add(Lang.AddSBlock, null, mEventHandle);
                tsI.Tag = NodeInfo;
            }
            else if (NodeInfo.NodeType == TreeNodeEnum.SBlock)
            {
                tsI = MnuTreeV.Items.Add(Lang.AddSBlockToLad, null, AddSBlockToLad);
                tsI.Tag = NodeInfo;

                tsI = MnuTreeV.Items.Add(Lang.DeleteSBlock, null, DeleteSBlock);
                tsI.Tag = NodeInfo;
            }
            #endregion
        }
        /// <summary>
        /// Deletes a sequence block after the user confirms.
        /// </summary>
        private void DeleteSBlock(object sender, EventArgs e)
        {
            if (Utility.ShowAskMsg(Lang.AskDeleteSBlock) != DialogResult.OK) return;
            NodeInfoStruct NodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
            // The block is taken out of the ladder before it is dropped from the PLC's list. The
            // list and the ladder grid are then redrawn.
            NodeInfo.thisSBlock.RemoveFromLad();//从梯形图中删除
            NodeInfo.thisPLC.SequenceBlocks.SBlocks.Remove(NodeInfo.thisSBlock);
            LoadBlockLst(NodeInfo.thisPLC, TreeNodeEnum.SBlock);
            NodeInfo.thisPLC.thisLadFrm.DG.Refresh();
        }
        /// <summary>
        /// 把顺控块添加到梯形图光标所在位置
        /// </summary>
        private void AddSBlockToLad(object sender, EventArgs e)
        {
            // Uses the current cell of the PLC's ladder grid as the place to insert.
            NodeInfoStruct NodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
            int Row = NodeInfo.thisPLC.thisLadFrm.DG.CurrentCell.RowIndex;
            int Col = NodeInfo.thisPLC.thisLadFrm.DG.CurrentCell.ColumnIndex;
            // Placement is refused when the cells checked by CheckIsEmpty with a width of 11 are
            // not empty, or when the row's expand tag already has a sequence block in that range.
            // After that, the block is added only if CheckSBlockUsedStatusInLad reports 0 uses.
            if (NodeInfo.thisPLC.XCLad.CheckIsEmpty(Row, Col, 11) == false
                || NodeInfo.thisPLC.thisLadFrm.LadExp.GetTag(Row).IsInRange(11, LadExpand.ExpandTypeEnum.SBlock))
            {
                Utility.ShowInfoMsg(Lang.SBlockPlaceErr);
                return;
            }
            //检查该顺控块是否已经在其它梯形图行使用
            if (NodeInfo.thisPLC.SequenceBlocks.CheckSBlockUsedStatusInLad(NodeInfo.thisSBlock) == 0)
                NodeInfo.thisSBlock.AddToLad(Row, Col);
            else
                Utility.ShowInfoMsg(Lang.SBlockRepeatUse);
        }
        /// <summary>
        /// 添加顺控块
        /// </summary>
        private void AddSBlock(object sender, EventArgs e)
        {
            // The new sequence block is edited at the ladder's current cell, and this handler does
            // not reload the tree.
            NodeInfoStruct NodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
            int Row = NodeInfo.thisPLC.thisLadFrm.DG.CurrentCell.RowIndex;
            int Col = NodeInfo.thisPLC.thisLadFrm.DG.CurrentCell.ColumnIndex;
            NodeInfo.thisPLC.SequenceBlocks.Edit(Row, Col);
        }
        /// <summary>
        /// 移除配置块
        /// </summary>
        private void DeleteCfgB(object sender, EventArgs e)
        {
            // Deletes a config block after the user confirms.
            if (Utility.ShowAskMsg(Lang.AskDeleteCfgB) != DialogResult.OK) return;
            NodeInfoStruct NodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
            NodeInfo.thisPLC.ConfigBlocks.ConfigBlocks.Remove(NodeInfo.thisCfgBlock);
            // The ladder nodes are corrected after the block leaves the list and before the tree
            // list is rebuilt.
            NodeInfo.thisPLC.ConfigBlocks.FixLadNodesConfigBlock();//修正与该配置块相关的梯形图节点。
            LoadBlockLst(NodeInfo.thisPLC, TreeNodeEnum.CfgBlock);
        }
        /// <summary>
        /// 添加配置块到梯形图(指定行)
        /// </summary>
        private void AddCfgBToLad(object sender, EventArgs e)
        {
            // The block chooses its own ladder position for the given PLC.
            NodeInfoStruct NodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
            NodeInfo.thisCfgBlock.AddToLad(NodeInfo.thisPLC);
        }
        /// <summary>
        /// 添加配置块指令
        /// </summary>
        private void AddCfgBlock(PLC mPLC, object sender)
        {
            // The instruction type, T_MSG or T_COMM, comes from the clicked item's Tag.
            XCPLC.CfgFuncB.ConfigInstTypeEnum ConfigInstType = (XCPLC.CfgFuncB.ConfigInstTypeEnum)((ToolStripItem)sender).Tag;
            // The PLC is the one whose config block list was right-clicked, handed on when the
            // menu was built.
            int Row = mPLC.thisLadFrm.DG.CurrentCell.RowIndex;
            int Col = mPLC.thisLadFrm.DG.CurrentCell.ColumnIndex;
            mPLC.ConfigBlocks.EditConfigBlock(ConfigInstType, Row, Col);
        }
        private void DisconnectGBOXToGPRS(object sender, EventArgs e)
        {
            // The Tag holds the GBOX device of the right-clicked node.
            IPDeviceBase mIPDevice = (IPDeviceBase)((ToolStripItem)sender).Tag;
            ErrCodeEnum ret = mIPDevice.SoftDev.DisconnectGBOXToGPRS();
            // Whatever code the disconnect returns is passed to ShowErrMsg.
            Utility.ShowErrMsg(ret);
        }
        private void ConnectGBOXToGPRS(object sender, EventArgs e)
        {
            // Connecting is done in a modal dialog for that device.
            IPDeviceBase mIPDevice = (IPDeviceBase)((ToolStripItem)sender).Tag;
            ConnectToGBOXForm.GetInstance(mIPDevice).ShowDialog();
        }
        private void EditPLCName(object sender, EventArgs e)
        {
            // Starts editing the label of the right-clicked node, which NodeMouseClick selected.
            // The edit then goes through BeforeLabelEdit and AfterLabelEdit.
            treeVPrj.SelectedNode.BeginEdit();
        }
        private void ExportOneFuncBlockFromPrj(object sender, EventArgs e)
        {
            // Export uses the block-info dialog in Export mode, pre-filled with the block's
            // current name.
            NodeInfoStruct NodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
            NodeInfo.thisFuncBlock.EditFuncBlockInfo(EditFuncBlockInfoForm.EditMode.Export, NodeInfo.thisFuncBlock.Info.FuncBlockName);

        }
        private void DelOneFuncBlockFromPrj(object sender, EventArgs e)
        {
            // Removes the block from every PLC and from the project-wide list, so
            // LoadAllPLCBlockLst is then needed to refresh every PLC's list.
            NodeInfoStruct NodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
            if (Utility.ShowAskMsg(Lang.HintWhenRemoveFuncBlock) == DialogResult.OK)
            {
                // Remove on a list that lacks the block does nothing, so looping over all PLCs
                // handles PLCs without it.
                foreach (PLC tmpPLC in XCPProject.MultiPLC)
                {
                    tmpPLC.FuncBlocks.FuncBlocks.Remove(NodeInfo.thisFuncBlock);
                }
                XCPProject.FuncBlocks.FuncBlocks.Remove(NodeInfo.thisFuncBlock);
                //移除时删除已经打开的函数块编辑窗口
                NodeInfo.thisFuncBlock.CloseForm();
                LoadAllPLCBlockLst(TreeNodeEnum.FuncBlock);
                // Only the PLC of the clicked node is passed to C_FuncEdit.
                DllFunc.C_FuncEdit(NodeInfo.thisPLC);//编译每次修改后要一次
            }
        }
        private void ImportFuncBlockFromPrjList(object sender, EventArgs e)
        {
            // On OK the dialog has changed this PLC's block list, so only this list is rebuilt.
            NodeInfoStruct NodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
            if (FuncBlockLstForm.GetInstance(NodeInfo.thisPLC).ShowDialog() == DialogResult.OK)
            {
                LoadBlockLst(NodeInfo.thisPLC, TreeNodeEnum.FuncBlock);
                DllFunc.C_FuncEdit(NodeInfo.thisPLC);//编译每次修改后要一次
            }
        }
        private void ImportFuncBlockFromDisk(object sender, EventArgs e)
        {
            NodeInfoStruct NodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
            // The paths come from a file dialog, and the list is rebuilt only when the import
            // reports success.
            if (NodeInfo.thisPLC.FuncBlocks.ImportFuncBlockFromDisk(FuncBlockLstForm.GetInstance(NodeInfo.thisPLC).GetFuncBFilePathsFromDlg()))
            {
                LoadBlockLst(NodeInfo.thisPLC, TreeNodeEnum.FuncBlock);
                DllFunc.C_FuncEdit(NodeInfo.thisPLC);//编译每次修改后要一次
            }
        }
        /// <summary>
        /// 添加一个函数块
        /// </summary>
        private void AddOneFuncBlock(object sender, EventArgs e)
        {
            // The list is reloaded only when adding succeeds. This handler does not call
            // C_FuncEdit.
            NodeInfoStruct NodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
            if (NodeInfo.thisPLC.FuncBlocks.AddNewFuncBlock(NodeInfo.thisPLC))
                LoadBlockLst(NodeInfo.thisPLC, TreeNodeEnum.FuncBlock);
        }
        private void DelOneFuncBlockFromPLC(object sender, EventArgs e)
        {
            // Removes the block from this PLC only, and the project-wide list keeps it.
            NodeInfoStruct NodeInfo = (NodeInfoStruct)((ToolStripItem)sender).Tag;
            //移除时删除已经打开的函数块编辑窗口
            NodeInfo.thisFuncBlock.CloseForm();
            NodeInfo.thisPLC.FuncBlocks.FuncBlocks.Remove(NodeInfo.thisFuncBlock);
            // The block's own tree node is removed directly instead of rebuilding the list.
            NodeInfo.TreeNode.Parent.Nodes.Remove(NodeInfo.TreeNode);
            DllFunc.C_FuncEdit(NodeInfo.thisPLC);//编译每次修改后要一次
        }
        private void EditBOX(object sender, EventArgs e)
        {
            // The Tag is cast to GBOXDev or TBOXDev according to DeviceType, so each kind gets its
            // own edit dialog.
            IPDeviceBase mIPDev = (IPDeviceBase)((ToolStripItem)sender).Tag;

            if (mIPDev.DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave)
            {
                EditGBOXForm.GetInstance((GBOXDev)((ToolStripItem)sender).Tag).ShowDialog();
            }
            else
            {
                EditTBOXForm.GetInstance((TBOXDev)((ToolStripItem)sender).Tag).ShowDialog();
            }
        }
        private void DelBOX(object sender, EventArgs e)
        {
            // Deleting a device is handed to the TCP/IP form.
            TCP_IPForm.GetInstance().DelIPDevFromIPDevs((IPDeviceBase)((ToolStripItem)sender).Tag);
        }
        private void EditPLCCommMode(object sender, EventArgs e)
        {
            // Opens the communication-mode dialog for the PLC stored in the item Tag.
            SelCommModeForm.GetInstance((PLC)((ToolStripItem)sender).Tag).ShowDialog();
        }
        private void AddOnePLC(object sender, EventArgs e)
        {
            // Adding and deleting PLCs are handled by the main form.
            MainForm.AddOnePLC();
        }
        private void DelOnePLC(object sender, EventArgs e)
        {
            MainForm.DelOnePLC((PLC)((ToolStripItem)sender).Tag);
        }
        private void EditPLCSerial(object sender, EventArgs e)
        {
            // The model is edited for the active PLC, so the right-clicked PLC is made active
            // first, as a left click on its node does.
            XCPProject.ActivePLC = (PLC)((ToolStripItem)sender).Tag;
            MainForm.EditPLCSerial();
        }
        /// <summary>
        /// Only PLC nodes and TBOX or GBOX device nodes may be renamed. Every other node cancels
        /// the edit before it starts.
        /// </summary>
        private void treeVPrj_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            NodeInfoStruct NodeInfo = (NodeInfoStruct)e.Node.Tag;
            if (NodeInfo.NodeType != TreeNodeEnum.PLCName
                && NodeInfo.NodeType != TreeNodeEnum.TBOX
                && NodeInfo.NodeType != TreeNodeEnum.GBOX)
            {
                e.CancelEdit = true;
            }
        }
        private void treeVPrj_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // An empty label, or a null one when the user made no change, is rejected so the old
            // text stays.
            NodeInfoStruct NodeInfo = (NodeInfoStruct)e.Node.Tag;
            if (e.Label == "" || e.Label == null)
            {
                e.CancelEdit = true;
                return;
            }
            if (NodeInfo.NodeType == TreeNodeEnum.PLCName)
            {
                // An invalid PLC name shows an error and cancels, which restores the label.
                if (ChangeTreeNodePLCName(NodeInfo.thisPLC, e.Label) == false)
                {
                    MessageBox.Show(Lang.EditPLCNameErr, Lang.EditPLCName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.CancelEdit = true;
                    return;
                }
            }
            else if (NodeInfo.NodeType == TreeNodeEnum.TBOX
                || NodeInfo.NodeType == TreeNodeEnum.GBOX)
            {

                // Device nodes take the new text as the device name without further checks.
                NodeInfo.thisIPDevice.DeviceName = e.Label;
            }
        }
        /// <summary>
        /// Strips the station suffix that box-connected PLC labels show, validates the rest and
        /// applies it. For example, with station 3, the input "Pump" + station 3 gives "Pump". It
        /// returns true whenever the name is valid, even if no node is found.
        /// </summary>
        public bool ChangeTreeNodePLCName(PLC mPlc, string Name)
        {
            string tmpNumStr = Lang.Station + mPlc.CommMode.StationNum.ToString();//"\r站号"
            string NewName = Name.Replace(tmpNumStr, "");
            // A label made only of the suffix gives an empty name and is refused.
            if (NewName == "") return false;
            if (XCPProject.CheckNewPLCNameValid(NewName))
            {
                TreeNode tmpNode = GetTreeNode(mPlc, TreeNodeEnum.PLCName);
                if (tmpNode != null)
                {
                    mPlc.Info.Name = NewName;
                    // The suffix is added back to the node text when the PLC is connected through
                    // a TBox_Slave device.
                    if (mPlc.CommMode.Mode != Communication.CommModeEnum.NotConnect && mPlc.CommMode.Device.DeviceType == IPDeviceBase.DeviceTypeEnum.TBox_Slave)
                    {
                        tmpNode.Text = NewName + tmpNumStr;
                    }
                    else
                    {
                        tmpNode.Text = NewName;
                    }
                    // The PLC's open forms are renamed, and the project is marked as needing a
                    // save with a backup.
                    mPlc.ChangeAllFormName();
                    XCPProject.SetNeedSave_Backup(PrjChangeEnum.XCPProject, true);
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Searches each root depth first and returns the first node whose Tag matches both the PLC
        /// and the node type, or null.
        /// </summary>
        private TreeNode GetTreeNode(PLC mPLC, TreeNodeEnum NodeType)
        {
            foreach (TreeNode tmpNode in treeVPrj.Nodes)
            {
                TreeNode Node = GetTreeNode(tmpNode, mPLC, NodeType);
                if (Node != null)
                    return Node;
            }
            return null;
        }
        private TreeNode GetTreeNode(TreeNode Node, PLC mPLC, TreeNodeEnum NodeType)
        {
            if (Node == null) return null;
            NodeInfoStruct NodeInfo = (NodeInfoStruct)Node.Tag;
            // The node itself is tested before its children, so the match nearest the top of the
            // tree wins.
            if (NodeInfo.thisPLC == mPLC && NodeInfo.NodeType == NodeType)
                return Node;
            foreach (TreeNode tmpNode in Node.Nodes)
            {
                TreeNode Node1 = GetTreeNode(tmpNode, mPLC, NodeType);
                if (Node1 != null)
                    return Node1;
            }
            return null;
        }
        /// <summary>
        /// Double-click only acts on ladder expand tags. It focuses the ladder grid and jumps to
        /// the tagged spot.
        /// </summary>
        private void treeVPrj_DoubleClick(object sender, EventArgs e)
        {
            if (treeVPrj.SelectedNode == null) return;
            NodeInfoStruct NodeInfo = (NodeInfoStruct)treeVPrj.SelectedNode.Tag;
            if (NodeInfo.NodeType == TreeNodeEnum.LadExpand)
            {
                NodeInfo.thisPLC.thisLadFrm.DG.Focus();
                NodeInfo.thisPLC.thisLadFrm.GotoTag(NodeInfo.thisExpandNode);
            }
        }
        /// <summary>
        /// Lets other code use the same keyed images. The instance must exist first.
        /// </summary>
        public static ImageList GetImageList()
        {
            return _PrjTreeForm.imgLst;
        }
    }
}
