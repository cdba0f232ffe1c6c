/*
 * Edits a PLC's CAN settings: the baud rate, the local and master node IDs, the send frequency,
 * and four lists of node mappings (read bit, read word, write bit, write word). Each mapping holds
 * a remote node ID, a remote address, a local address and a count. Settings travel through two
 * working arrays: a header array indexed by the CAN* constants, and a node array that packs four
 * shorts per mapping, category after category. PLCDataToTempData or ReadDataFromPLC fill these
 * arrays, InitCANPanel and InitCANInfo turn them into controls, and GatherCANInfo rebuilds them
 * from the controls for WriteDataToPLC and TempDataToPLCData. Each mapping lives in a child tree
 * node's Tag; the grid shows one category's children and writes edits back into the selected
 * child.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    public partial class ConfigCANForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so every instance shares the one set of strings fetched when the type is first
        /// used.
        /// </summary>
        private static MultiLanguage.LangConfigCANFormStruct Lang = MultiLanguage.LangConfigCANForm;
        /// <summary>
        /// 当前配置页
        /// </summary>
        public ConfigPageEnum CurPage = ConfigPageEnum.CAN;
        /// <summary>
        /// The single form instance handed out by GetInstance. thisPLC is also static, so each
        /// GetInstance call repoints every later read and write to the PLC it was given.
        /// </summary>
        private static ConfigCANForm _ConfigCANForm = null;
        private static XCPLC.PLC thisPLC = null;
 
        private ConfigCANForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Reuses the form until it is disposed, then builds a new one. The PLC is replaced on
        /// every call, even when the form is reused.
        /// </summary>
        public static ConfigCANForm GetInstance(XCPLC.PLC mPLC)
        {
            if (_ConfigCANForm == null || _ConfigCANForm.IsDisposed)
            {
                _ConfigCANForm = new ConfigCANForm();
            }
            thisPLC = mPLC;     

            return _ConfigCANForm;
        }


        /// <summary>
        /// One node mapping, with its fields in the same order as its four-short group in the node
        /// buffer.
        /// </summary>
        private struct CANNodeStruct
        {
            public short FarNodeID;
            public short FarNodeAddr;
            public short SelfAddr;
            public short Count;
        }
        /// <summary>
        /// Positions in the header buffer. The counts at 9 to 12 tell InitCANInfo how many
        /// four-short groups of the node buffer belong to each category, in the order RB, RW, WB,
        /// WW.
        /// </summary>
        private const int CANBaudRate = 0;
        private const int CANSelfNum = 1;
        private const int CANMasterNum = 2;
        private const int CANSendFreq = 3;
        private const int CANReadBitCount = 9;
        private const int CANReadWordCount = 10;
        private const int CANWriteBitCount = 11;
        private const int CANWriteWordCount = 12;

        /// <summary>
        /// Rebuilds the baud-rate list, the four category roots and the grid columns, then loads
        /// the controls from tmpCANBuf and tmpCANNodeBuf. Those buffers should already be filled by
        /// PLCDataToTempData, ReadDataFromPLC or GatherCANInfo. Ends with the read-bit root
        /// selected.
        /// </summary>
        public void InitCANPanel()
        {

            combCANBaudRate.Items.Clear();
            XCPApp.Common.ItemStruct mItem;

            // Each item's Value is its list position, from 0 for 1K through 17 for 1000K. That
            // code is what the header buffer stores at CANBaudRate.
            mItem.Name = "1K";
            mItem.Value = 0;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "2K";
            mItem.Value = 1;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "5K";
            mItem.Value = 2;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "10K";
            mItem.Value = 3;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "20K";
            mItem.Value = 4;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "40K";
            mItem.Value = 5;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "50K";
            mItem.Value = 6;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "80K";
            mItem.Value = 7;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "100K";
            mItem.Value = 8;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "150K";
            mItem.Value = 9;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "200K";
            mItem.Value = 10;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "250K";
            mItem.Value = 11;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "300K";
            mItem.Value = 12;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "400K";
            mItem.Value = 13;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "500K";
            mItem.Value = 14;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "600K";
            mItem.Value = 15;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "800K";
            mItem.Value = 16;
            combCANBaudRate.Items.Add(mItem);

            mItem.Name = "1000K";
            mItem.Value = 17;
            combCANBaudRate.Items.Add(mItem);


            
            // The keys RB, RW, WB and WW are how the rest of the form finds each category root.
            // Clearing the roots also drops every mapping loaded earlier.
            this.treeVCAN.Nodes.Clear();
            this.treeVCAN.Nodes.Add("RB", Lang.ReadBitItemNum);
            this.treeVCAN.Nodes.Add("RW", Lang.ReadWordItemNum);
            this.treeVCAN.Nodes.Add("WB", Lang.WriteBitItemNum);
            this.treeVCAN.Nodes.Add("WW", Lang.WriteWordItemNum);

            this.treeVCAN.Nodes[0].Tag = 0;
            this.treeVCAN.Nodes[1].Tag = 1;
            this.treeVCAN.Nodes[2].Tag = 2;
            this.treeVCAN.Nodes[3].Tag = 3;

            InitCANDG();
            InitCANInfo(tmpCANBuf, tmpCANNodeBuf);
            this.treeVCAN.SelectedNode = this.treeVCAN.Nodes["RB"];
            this.treeVCAN.ExpandAll();
        }
        /// <summary>
        /// With a null header buffer only the grid is refreshed, and the other controls keep their
        /// values.
        /// </summary>
        private void InitCANInfo(short[] mCANBuf, short[] mCANNodeBuf)
        {
            if (mCANBuf != null)
            {
                Common.Utility.SetCombSelectIndex(combCANBaudRate, mCANBuf[CANBaudRate]);
                txtFreq.Text = mCANBuf[CANSendFreq].ToString();
                // Called on the buffer slot by ref, so an out-of-range ID is corrected inside the
                // array itself before it reaches the numeric box, whose range is 1 to 1022.
                SetDefaultCanIDNum(ref mCANBuf[CANSelfNum]);
                UpDownSelfNum.Value = mCANBuf[CANSelfNum];
                SetDefaultMasterIDNum(ref mCANBuf[CANMasterNum]);
                UpDownMasterNum.Value = mCANBuf[CANMasterNum];

                int j;
                // j is not reset between categories, so each one picks up where the previous one
                // stopped. With counts 2, 1, 0, 3, the read bits take groups 0 and 1, the read
                // word takes group 2, and the write words take groups 3 to 5. The node buffer must
                // hold at least four shorts per counted mapping.
                int MaskCount = mCANBuf[CANReadBitCount];
                TreeNode tmpNode;
                treeVCAN.Nodes[0].Nodes.Clear();//读位变量
                for (j = 0; j < MaskCount; j++)
                {
                    InitOneTreeNode(out tmpNode, mCANNodeBuf, j);
                    treeVCAN.Nodes[0].Nodes.Add(tmpNode);
                }

                treeVCAN.Nodes[1].Nodes.Clear();//读字变量
                MaskCount += mCANBuf[CANReadWordCount];
                for (; j < MaskCount; j++)
                {
                    InitOneTreeNode(out tmpNode, mCANNodeBuf, j);
                    treeVCAN.Nodes[1].Nodes.Add(tmpNode);
                }

                treeVCAN.Nodes[2].Nodes.Clear();//写位变量
                MaskCount += mCANBuf[CANWriteBitCount];
                for (; j < MaskCount; j++)
                {
                    InitOneTreeNode(out tmpNode, mCANNodeBuf, j);
                    treeVCAN.Nodes[2].Nodes.Add(tmpNode);
                }

                treeVCAN.Nodes[3].Nodes.Clear();//写字变量
                MaskCount += mCANBuf[CANWriteWordCount];
                for (; j < MaskCount; j++)
                {
                    InitOneTreeNode(out tmpNode, mCANNodeBuf, j);
                    treeVCAN.Nodes[3].Nodes.Add(tmpNode);
                }
            }
            RefreshDGCAN(treeVCAN.Nodes["RB"]);
        }

        /// <summary>
        /// The group for Index starts at short offset Index*4, so Index 2 reads offsets 8 to 11.
        /// Loaded nodes are always labelled as configured, whatever their count.
        /// </summary>
        private void InitOneTreeNode(out TreeNode tmpTreeNode, short[] ValArr, int Index)
        {
            CANNodeStruct OneBufName = new CANNodeStruct();
            Index = Index * 4;//每个节点4个数据

            OneBufName.FarNodeID = ValArr[Index];
            OneBufName.FarNodeAddr = ValArr[Index + 1];
            OneBufName.SelfAddr = ValArr[Index + 2];
            OneBufName.Count = ValArr[Index + 3];

            tmpTreeNode = new TreeNode(Lang.Configed);
            tmpTreeNode.Tag = OneBufName;


        }

        /// <summary>
        /// Columns 0 to 3 match the CANNodeStruct field order that RefreshDGCAN and
        /// DGCan_CellEndEdit use by position. Sorting is disabled because grid row i must stay
        /// aligned with tree child i.
        /// </summary>
        private void InitCANDG()
        {
            this.DGCan.ColumnCount = 4;
            this.DGCan.Columns[0].HeaderText = Lang.RemoteNodeID;
            this.DGCan.Columns[1].HeaderText = Lang.RemoteAddr;
            this.DGCan.Columns[2].HeaderText = Lang.LocalAddr;
            this.DGCan.Columns[3].HeaderText = Lang.Num;
            this.DGCan.Columns[0].Width = this.DGCan.Width / 5;
            this.DGCan.Columns[3].Width = this.DGCan.Width / 5;
            for (int i = 0; i < this.DGCan.ColumnCount; i++)
            {
                this.DGCan.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            }


        }

        #region//上下文菜单操作
        /// <summary>
        /// Adds an empty mapping under the selected category, or under the selected mapping's
        /// category.
        /// </summary>
        private void AddNode()
        {
            // GetNodeCount(true) counts the roots too, so subtracting the root count leaves the
            // mappings across all four categories. The 257th mapping is refused.
            if (treeVCAN.GetNodeCount(true) - treeVCAN.Nodes.Count >= 256)
            {
                Utility.ShowErrMsg(Lang.TotolNum);
                return;
            }
            TreeNode tmpTreeNode;
            TreeNode FatherNode;
            CANNodeStruct OneBufName = new CANNodeStruct();
            if (this.treeVCAN.SelectedNode == null) return;

            if (this.treeVCAN.SelectedNode.Parent == null)
            {
                FatherNode = this.treeVCAN.SelectedNode;
            }
            else
            {
                FatherNode = this.treeVCAN.SelectedNode.Parent;
            }

            // The new mapping has every field zero, so GetConfigedNodeCount and GetConfigedNodes
            // skip it until a nonzero count is entered. Its remote node ID of 0 also fails
            // CheckIDNum, so the ID column must be set before any other edit in the row is kept.
            tmpTreeNode = new TreeNode(Lang.NotConfig);
            tmpTreeNode.Tag = OneBufName;
            FatherNode.Nodes.Add(tmpTreeNode);
            this.treeVCAN.ExpandAll();

            RefreshDGCAN(FatherNode);


        }
        /// <summary>
        /// Only mappings are removed; a selected root or no selection does nothing. Afterwards the
        /// selection moves to the mapping that took the removed one's place, or to the new last
        /// mapping: deleting index 2 of 3 selects index 1.
        /// </summary>
        private void DelNode()
        {
            TreeNode FatherNode;
            int delIndex = 0;
            if (this.treeVCAN.SelectedNode == null) return;
            if (this.treeVCAN.SelectedNode.Parent == null) return;
            FatherNode = this.treeVCAN.SelectedNode.Parent;
            delIndex = this.treeVCAN.SelectedNode.Index;
            FatherNode.Nodes.Remove(this.treeVCAN.SelectedNode);
            this.treeVCAN.ExpandAll();
            if (delIndex < FatherNode.Nodes.Count)
            {
                this.treeVCAN.SelectedNode = FatherNode.Nodes[delIndex];
            }
            else if (FatherNode.Nodes.Count > 0)
            {
                this.treeVCAN.SelectedNode = FatherNode.Nodes[FatherNode.Nodes.Count - 1];
            }

            RefreshDGCAN(FatherNode);

        }
        /// <summary>
        /// Sizes the grid to the category's child count and fills row i from child i's Tag. The
        /// address and count columns are shown unsigned, so a stored -1 appears as 65535, while the
        /// node ID stays signed.
        /// </summary>
        private void RefreshDGCAN(TreeNode FatherNode)
        {
            CANNodeStruct OneBufName;
            DGCan.RowCount = FatherNode.Nodes.Count;
            for (int i = 0; i < DGCan.RowCount; i++)
            {
                OneBufName = (CANNodeStruct)FatherNode.Nodes[i].Tag;
                DGCan[0, i].Value = OneBufName.FarNodeID;
                DGCan[1, i].Value = (UInt16)OneBufName.FarNodeAddr;
                DGCan[2, i].Value = (UInt16)OneBufName.SelfAddr;
                DGCan[3, i].Value = (UInt16)OneBufName.Count;
            }
        }

        private void toolMnuAdd_Click(object sender, EventArgs e)
        {
            AddNode();
        }

        private void toolMnuDel_Click(object sender, EventArgs e)
        {
            DelNode();
        }

        #endregion
        /// <summary>
        /// Clicking a root shows its mappings and moves to the first row; clicking a mapping shows
        /// its siblings and moves to its own row.
        /// </summary>
        private void treeVCAN_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Parent == null)//父节点 显示所有子节点
            {
                RefreshDGCAN(e.Node);
                if (DGCan.RowCount > 0)
                {
                    DGCan.CurrentCell = DGCan[0, 0];
                }
            }
            else//子节点 
            {
                RefreshDGCAN(e.Node.Parent);
                // The loop stops at the row whose position equals the clicked node's Index, which
                // is the node's own row because rows follow child order.
                for (int i = 0; i < e.Node.Parent.Nodes.Count; i++)
                {
                    if (e.Node.Index == e.Node.Parent.Nodes[i].Index)
                    {
                        DGCan.CurrentCell = DGCan[0, i];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the tree selection on the mapping that matches the entered row, because
        /// DGCan_CellEndEdit writes into the selected tree node. With a root selected, row i
        /// selects its i-th child; with a mapping selected, it selects its i-th sibling. Negative
        /// indexes and rows past the child count are ignored.
        /// </summary>
        private void DGCan_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            Int32 i = e.RowIndex;
            if (this.treeVCAN.SelectedNode == null) return;
            if (i > -1)
            {
                if (this.treeVCAN.SelectedNode.Parent == null)
                {
                    if (i < this.treeVCAN.SelectedNode.Nodes.Count)
                    {
                        this.treeVCAN.SelectedNode = this.treeVCAN.SelectedNode.Nodes[i];
                    }
                }
                else
                {
                    if (i < this.treeVCAN.SelectedNode.Parent.Nodes.Count)
                    {
                        this.treeVCAN.SelectedNode = this.treeVCAN.SelectedNode.Parent.Nodes[i];
                    }

                }
            }
        }

        /// <summary>
        /// The whole row is validated before any field is stored, so one bad cell keeps the node's
        /// previous values. The node ID is parsed as signed, while the other three are parsed
        /// unsigned and then cast, so 65535 is stored as -1 and RefreshDGCAN shows it as 65535
        /// again.
        /// </summary>
        private void DGCan_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!CheckDGCanInput()) return;

            CANNodeStruct OneBufName;
            OneBufName.FarNodeID = Int16.Parse(DGCan[0, e.RowIndex].Value.ToString());
            OneBufName.FarNodeAddr = (Int16)UInt16.Parse(DGCan[1, e.RowIndex].Value.ToString());
            OneBufName.SelfAddr = (Int16)UInt16.Parse(DGCan[2, e.RowIndex].Value.ToString());
            OneBufName.Count = (Int16)UInt16.Parse(DGCan[3, e.RowIndex].Value.ToString());

            this.treeVCAN.SelectedNode.Tag = OneBufName;
        }
        /// <summary>
        /// Parses all four cells of the current row as UInt16. An empty cell, text, a negative
        /// number or anything above 65535 throws, and the catch shows NeedNum. The remote node ID
        /// must also be between 1 and 1022. As a side effect, the selected node is labelled not
        /// configured for a count of 0 and configured otherwise.
        /// </summary>
        private bool CheckDGCanInput()
        {
            try
            {
                UInt16 FarNodeID = UInt16.Parse(DGCan[0, DGCan.CurrentCell.RowIndex].Value.ToString());
                UInt16 FarNodeAddr = UInt16.Parse(DGCan[1, DGCan.CurrentCell.RowIndex].Value.ToString());
                UInt16 SelfAddr = UInt16.Parse(DGCan[2, DGCan.CurrentCell.RowIndex].Value.ToString());
                UInt16 Count = UInt16.Parse(DGCan[3, DGCan.CurrentCell.RowIndex].Value.ToString());
                if (!CheckIDNum((short)FarNodeID)) return false;
                if (this.treeVCAN.SelectedNode == null)
                {
                    Utility.ShowErrMsg(Lang.SelTreeNode);
                    return false;
                }
                if (Count == 0)
                {
                    this.treeVCAN.SelectedNode.Text = Lang.NotConfig;
                }
                else
                {
                    this.treeVCAN.SelectedNode.Text = Lang.Configed;
                }
                return true;
            }
            catch (Exception)
            {
                Utility.ShowErrMsg(Lang.NeedNum);
                return false;
            }

        }
        /// <summary>
        /// A local ID outside 1 to 1022 falls back to 1.
        /// </summary>
        private void SetDefaultCanIDNum(ref short Num)
        {
            if (Num < 1 || Num > 1022) Num = 1;
        }
        /// <summary>
        /// A master ID falls back to 1022. Unlike the local ID, 1 itself is replaced too, so 0, 1
        /// and 1023 all become 1022.
        /// </summary>
        private void SetDefaultMasterIDNum(ref short Num)
        {
            if (Num <= 1 || Num > 1022) Num = 1022;
        }
        /// <summary>
        /// Node IDs must be between 1 and 1022; otherwise an error message is shown and false is
        /// returned.
        /// </summary>
        private bool CheckIDNum(Int16 Num)
        {
            if (Num < 1 || Num > 1022)
            {
                Utility.ShowErrMsg(Lang.NodeIDNum);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Working copies of the PLC's CAN header and node arrays. The form edits and sends these,
        /// and it changes the PLC data object only through TempDataToPLCData.
        /// </summary>
        private short[] tmpCANBuf;
        private short[] tmpCANNodeBuf;

        /// <summary>
        ///  暂存信息
        /// </summary>
        /// <returns></returns>
        private bool GatherCANInfo()
        {
            // Fresh arrays are built on every call: the header gets the PLC header's length, and
            // slots not named by the index constants stay zero. The node buffer is emptied first,
            // so a failed gather leaves it empty.
            tmpCANBuf = new short[thisPLC.Data.CANBuf.Length];
            tmpCANNodeBuf = new short[0];
            try
            {
                tmpCANBuf[CANBaudRate] = Int16.Parse(Utility.GetSelectCombVal(combCANBaudRate).ToString());
                tmpCANBuf[CANSelfNum] = (Int16)UpDownSelfNum.Value;
                tmpCANBuf[CANMasterNum] = (Int16)UpDownMasterNum.Value;
                // An empty, non-numeric or out-of-range frequency throws here and is reported as
                // CANInputErr.
                tmpCANBuf[CANSendFreq] = Int16.Parse(txtFreq.Text);
                // Only mappings with a count above zero are counted, matching what
                // GetConfigedNodes packs, so InitCANInfo can split the packed buffer back into the
                // same categories.
                tmpCANBuf[CANReadBitCount] = GetConfigedNodeCount(treeVCAN.Nodes["RB"]);
                tmpCANBuf[CANReadWordCount] = GetConfigedNodeCount(treeVCAN.Nodes["RW"]);
                tmpCANBuf[CANWriteBitCount] = GetConfigedNodeCount(treeVCAN.Nodes["WB"]);
                tmpCANBuf[CANWriteWordCount] = GetConfigedNodeCount(treeVCAN.Nodes["WW"]);
                if (!CheckIDNum(tmpCANBuf[CANSelfNum])) return false;
                if (!CheckIDNum(tmpCANBuf[CANMasterNum])) return false;
                GetConfigedNodes(out tmpCANNodeBuf);
                return true;
            }
            catch (System.Exception)
            {
                Utility.ShowErrMsg(Lang.CANInputErr);
                return false;
            }
        }
        /// <summary>
        /// Reads as many header registers as tmpCANBuf currently holds, so that buffer must exist
        /// first. The node read length is four registers per mapping, taken from the header just
        /// read; counts of 2, 1, 0 and 3 read 24 registers. The controls are refreshed only when
        /// both reads succeed.
        /// </summary>
        public bool ReadDataFromPLC()
        {
            ErrCodeEnum mErr;
            mErr = thisPLC.Comms.ReadPLCReg((int)(SpecRegAddrEnum.CANBaudRate),
                tmpCANBuf.Length, out tmpCANBuf);
            if (mErr == ErrCodeEnum.NoErr)
                mErr = thisPLC.Comms.ReadPLCReg((int)(SpecRegAddrEnum.CANNodeInfo),
                (tmpCANBuf[CANReadBitCount] + tmpCANBuf[CANWriteBitCount] + tmpCANBuf[CANReadWordCount] + tmpCANBuf[CANWriteWordCount]) * 4,
                out tmpCANNodeBuf); 

            if (mErr == ErrCodeEnum.NoErr)
            {
                InitCANInfo(tmpCANBuf, tmpCANNodeBuf);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the header first, then the node block only when at least one mapping is
        /// configured. The node write is skipped if the header write fails. Returns false if the
        /// gather or either write fails.
        /// </summary>
        public bool WriteDataToPLC()
        {

            if (GatherCANInfo())
            {
                ErrCodeEnum mErr;
                mErr = thisPLC.Comms.WritePLCReg((int)(SpecRegAddrEnum.CANBaudRate),
                    tmpCANBuf.Length, tmpCANBuf);                
                if (mErr == ErrCodeEnum.NoErr)
                {
                    if (tmpCANNodeBuf.Length > 0)
                    {
                        mErr = thisPLC.Comms.WritePLCReg((int)(SpecRegAddrEnum.CANNodeInfo),
                       tmpCANNodeBuf.Length, tmpCANNodeBuf);
                    }
                }
                if (mErr == ErrCodeEnum.NoErr)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Hands the freshly gathered arrays to the PLC data object itself. Because GatherCANInfo
        /// allocates new arrays each time, later gathers do not write into them.
        /// </summary>
        public bool TempDataToPLCData()
        {
            if (GatherCANInfo())
            {
                thisPLC.Data.CANBuf = tmpCANBuf;
                thisPLC.Data.CANNodeBuf = tmpCANNodeBuf;
                return true;
            }
            else
            {
                Utility.ShowErrMsg(Lang.CANConfigErr);
                return false;
            }
        }
        /// <summary>
        /// Counts the children whose Tag has a Count above zero.
        /// </summary>
        private Int16 GetConfigedNodeCount(TreeNode FNode)
        {
            CANNodeStruct mStr;
            Int16 n = 0;
            for (int i = 0; i < FNode.Nodes.Count; i++)
            {
                mStr = (CANNodeStruct)FNode.Nodes[i].Tag;
                if (mStr.Count > 0) n++;
            }
            return n;
        }
        /// <summary>
        /// Makes two passes over RB, RW, WB and WW. The first sizes the array at four shorts per
        /// configured mapping; the second packs the ID, remote address, local address and count in
        /// that order, which InitOneTreeNode reads back.
        /// </summary>
        private void GetConfigedNodes(out Int16[] NodeBuf)
        {
            int i;
            int tmpCount = 0;
            String[] Name = new String[4] { "RB", "RW", "WB", "WW" };
            CANNodeStruct OneNodeBuf;
            for (int j = 0; j < Name.Length; j++)
            {
                for (i = 0; i < this.treeVCAN.Nodes[Name[j]].Nodes.Count; i++)
                {
                    OneNodeBuf = (CANNodeStruct)treeVCAN.Nodes[Name[j]].Nodes[i].Tag;
                    if (OneNodeBuf.Count > 0) tmpCount++;
                }
            }
            NodeBuf = new Int16[tmpCount * 4];
            tmpCount = 0;
            for (int j = 0; j < Name.Length; j++)
            {
                for (i = 0; i < this.treeVCAN.Nodes[Name[j]].Nodes.Count; i++)
                {
                    OneNodeBuf = (CANNodeStruct)treeVCAN.Nodes[Name[j]].Nodes[i].Tag;
                    if (OneNodeBuf.Count > 0)
                    {
                        NodeBuf[tmpCount++] = OneNodeBuf.FarNodeID;
                        NodeBuf[tmpCount++] = OneNodeBuf.FarNodeAddr;
                        NodeBuf[tmpCount++] = OneNodeBuf.SelfAddr;
                        NodeBuf[tmpCount++] = OneNodeBuf.Count;
                    }
                }

            }
        }


        /// <summary>
        /// 重置暂存信息
        /// </summary>
        public void PLCDataToTempData()
        {
            // Copies element by element into new arrays, so edits to the working buffers leave the
            // PLC data untouched until TempDataToPLCData.
            tmpCANBuf = new short[thisPLC.Data.CANBuf.Length];
            thisPLC.Data.CANBuf.CopyTo(tmpCANBuf, 0);

            tmpCANNodeBuf = new short[thisPLC.Data.CANNodeBuf.Length];
            thisPLC.Data.CANNodeBuf.CopyTo(tmpCANNodeBuf, 0);
        }

        /// <summary>
        /// Leaving the form captures the current control values into the working buffers. An
        /// invalid entry shows an error and leaves the buffers as a failed GatherCANInfo does.
        /// </summary>
        private void ConfigCANForm_Leave(object sender, EventArgs e)
        {
            GatherCANInfo();
        }

    }
}
