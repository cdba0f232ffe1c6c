/*
 * Hosts the PLC configuration pages in one dialog, with a tree of pages on the left and the
 * selected page's form docked in a panel. Each page is described by a ConfigPage that holds
 * delegates into its own form, so loading, saving, reading and writing all go through one table
 * without knowing the page types. GetInstance reuses a single dialog: it has PLC.Data load the
 * requested page from the PLC, rebuilds the table, reloads every page's temporary data and shows
 * the page. Closing with OK saves the pages one by one and stops at the first that refuses. The
 * static tree builder and combo-box helpers are shared with other forms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// PLC配置对话框：左边配置树，右边显示当前配置页。各页先在暂存数据上编辑，
    /// 确定时全部存入 PLC.Data 并标记工程已改；读、写按钮在当前页与PLC之间传送数据。
    /// 也提供各配置窗口共用的下拉框初始化。
    /// </summary>
    public class PLCConfigBaseForm : BaseDialogForm
    {
        private static MultiLanguage.LangPLCConfigBaseFormStruct Lang = MultiLanguage.LangPLCConfigBaseForm;
        private static PLCConfigBaseForm _PLCConfigBaseForm = null;
        /// <summary>
        /// thisPLC and CurPage are static and belong to the single dialog. GetInstance overwrites
        /// both on every call.
        /// </summary>
        private static PLC thisPLC = null;
        /// <summary>
        /// Besides the shown page, CurPage decides which page the Read and Write buttons act on.
        /// </summary>
        private static ConfigPageEnum CurPage;

        private System.ComponentModel.IContainer components = null;
        private TreeView treeV;
        private Panel panelPage;
        private Button btnRead;
        private Button btnWrite;

        /// <summary>
        /// 一个配置页：窗口和它的载入、保存、读、写操作（读写为 null 表示该页不与PLC交换）
        /// </summary>
        private class ConfigPage
        {
            public Form Form;
            public Action Load;
            public Func<bool> Save;
            public Func<bool> Read;
            public Func<bool> Write;
            /// <summary>
            /// These are the messages shown when Read or Write returns false. Pages without PLC
            /// exchange pass empty strings, which are never shown because their buttons are
            /// disabled.
            /// </summary>
            public string ReadErr;
            public string WriteErr;
            public ConfigPage(Form f, Action l, Func<bool> s, Func<bool> r, Func<bool> w, string re, string we)
            {
                Form = f; Load = l; Save = s; Read = r; Write = w; ReadErr = re; WriteErr = we;
            }
        }
        /// <summary>
        /// Rebuilt by InitPages on every open. Saving on OK follows this dictionary's enumeration
        /// order.
        /// </summary>
        private Dictionary<ConfigPageEnum, ConfigPage> Pages = new Dictionary<ConfigPageEnum, ConfigPage>();

        /// <summary>
        /// 每次打开都重新载入各页的暂存数据。打开的页在PLC在线且尚未载入时先从PLC读取
        /// （PLC.Data.InitDataFromPLC）。
        /// </summary>
        public static PLCConfigBaseForm GetInstance(PLC mPLC, ConfigPageEnum mPage)
        {
            if (_PLCConfigBaseForm == null || _PLCConfigBaseForm.IsDisposed)
            {
                _PLCConfigBaseForm = new PLCConfigBaseForm();
            }
            thisPLC = mPLC;
            CurPage = mPage;
            // This must run before InitPages, because the Load delegates copy PLC.Data into each
            // page's temporary data.
            thisPLC.Data.InitDataFromPLC(thisPLC, mPage);
            // Every page is reloaded on every open, so edits from an earlier open that ended with
            // Cancel are discarded.
            _PLCConfigBaseForm.InitPages();
            _PLCConfigBaseForm.LoadTree();
            _PLCConfigBaseForm.ShowPage(mPage);
            return _PLCConfigBaseForm;
        }

        private PLCConfigBaseForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.treeV = new TreeView();
            this.panelPage = new Panel();
            this.btnRead = new Button();
            this.btnWrite = new Button();
            this.SuspendLayout();
            this.treeV.HideSelection = false;
            this.treeV.Location = new Point(8, 8);
            this.treeV.Name = "treeV";
            this.treeV.Size = new Size(160, 400);
            this.treeV.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeV_NodeMouseClick);
            this.panelPage.Location = new Point(174, 8);
            this.panelPage.Name = "panelPage";
            this.panelPage.Size = new Size(460, 400);
            this.btnRead.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnRead.Location = new Point(174, 240);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new Size(75, 23);
            this.btnRead.Text = "Read";
            this.btnRead.Click += new EventHandler(this.btnRead_Click);
            this.btnWrite.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnWrite.Location = new Point(255, 240);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new Size(75, 23);
            this.btnWrite.Text = "Write";
            this.btnWrite.Click += new EventHandler(this.btnWrite_Click);
            this.Controls.Add(this.treeV);
            this.Controls.Add(this.panelPage);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnWrite);
            this.Name = "PLCConfigBaseForm";
            this.Text = Lang.PLCConfig;
            this.FormClosing += new FormClosingEventHandler(this.PLCConfigBaseForm_FormClosing);
            this.ResumeLayout(false);
        }

        private void InitPages()
        {
            Pages.Clear();
            // Each page form is itself a reused instance from its own GetInstance, bound to
            // thisPLC.
            ConfigPswForm psw = ConfigPswForm.GetInstance(thisPLC);
            // The password page has null Read and Write delegates, so ShowPage disables both
            // buttons while it is shown.
            Pages[ConfigPageEnum.Psw] = new ConfigPage(psw, () => { psw.PLCDataToTempData(); psw.InitPswPanel(); },
                psw.TempDataToPLCData, null, null, "", "");
            ConfigPLCSerialForm serial = ConfigPLCSerialForm.GetInstance(thisPLC);
            Pages[ConfigPageEnum.Serial] = new ConfigPage(serial, () => { serial.PLCDataToTempData(); serial.InitSerialPanel(); },
                serial.TempDataToPLCData, serial.ReadDataFromPLC, serial.WriteDataToPLC, Lang.ReadComPortErr, Lang.WriteComPortErr);
            ConfigBDForm bd = ConfigBDForm.GetInstance(thisPLC);
            Pages[ConfigPageEnum.BD] = new ConfigPage(bd, () => { bd.PLCDataToTempData(); bd.InitBDPanel(); },
                bd.TempDataToPLCData, bd.ReadDataFromPLC, bd.WriteDataToPLC, Lang.ReadBDErr, Lang.WriteBDErr);
            ConfigCANForm can = ConfigCANForm.GetInstance(thisPLC);
            Pages[ConfigPageEnum.CAN] = new ConfigPage(can, () => { can.PLCDataToTempData(); can.InitCANPanel(); },
                can.TempDataToPLCData, can.ReadDataFromPLC, can.WriteDataToPLC, Lang.ReadCANErr, Lang.WriteCANErr);
            ConfigHoldMemForm hold = ConfigHoldMemForm.GetInstance(thisPLC);
            Pages[ConfigPageEnum.HoldMem] = new ConfigPage(hold, () => { hold.PLCDataToTempData(); hold.InitHoldMemPanel(); },
                hold.TempDataToPLCData, hold.ReadDataFromPLC, hold.WriteDataToPLC, Lang.ReadHoldMemErr, Lang.WriteHoldMemErr);
            ConfigPLCModuleForm module = ConfigPLCModuleForm.GetInstance(thisPLC);
            Pages[ConfigPageEnum.Module] = new ConfigPage(module, () => { module.PLCDataToTempData(); module.InitModulePanel(); },
                module.TempDataToPLCData, module.ReadDataFromPLC, module.WriteDataToPLC, Lang.ReadModuleErr, Lang.WriteModuleErr);
            ConfigIOForm io = ConfigIOForm.GetInstance(thisPLC);
            Pages[ConfigPageEnum.IO] = new ConfigPage(io, () => { io.PLCDataToTempData(); io.InitIOPanel(); },
                io.TempDataToPLCData, io.ReadDataFromPLC, io.WriteDataToPLC, Lang.ReadIOErr, Lang.WriteIOErr);
            ConfigMAModuleForm ma = ConfigMAModuleForm.GetInstance(thisPLC);
            Pages[ConfigPageEnum.MAModule] = new ConfigPage(ma, () => { ma.PLCDataToTempData(); ma.InitMAModulePanel(); },
                ma.TempDataToPLCData, ma.ReadDataFromPLC, ma.WriteDataToPLC, Lang.ReadModuleErr, Lang.WriteModuleErr);
            ConfigMotionForm motion = ConfigMotionForm.GetInstance(thisPLC);
            // The motion page has no messages of its own and uses the generic error text.
            Pages[ConfigPageEnum.Motion] = new ConfigPage(motion, () => { motion.PLCDataToTempData(); motion.InitMotionPanel(); },
                motion.TempDataToPLCData, motion.ReadDataFromPLC, motion.WriteDataToPLC, MultiLanguage.LangUtility.Err, MultiLanguage.LangUtility.Err);
            // All pages are loaded, not only the one shown, because OK saves every page in the
            // table.
            foreach (ConfigPage page in Pages.Values)
            {
                page.Load();
            }
        }

        private void LoadTree()
        {
            treeV.ImageList = PrjTreeForm.GetImageList();
            treeV.Nodes.Clear();
            treeV.Nodes.Add(InitConfigTreeV(thisPLC));
            // Only the root's direct children are searched. TreeNodeEnum and ConfigPageEnum are
            // compared by integer value, so the two enums must give each page the same number.
            foreach (TreeNode node in treeV.Nodes[0].Nodes)
            {
                if ((int)((NodeInfoStruct)node.Tag).NodeType == (int)CurPage)
                {
                    treeV.SelectedNode = node;
                }
            }
        }

        private void ShowPage(ConfigPageEnum mPage)
        {
            ConfigPage page;
            // An unknown page is ignored, and the current page and buttons stay as they were.
            if (!Pages.TryGetValue(mPage, out page))
            {
                return;
            }
            CurPage = mPage;
            foreach (ConfigPage p in Pages.Values)
            {
                // All pages are hidden first, so only the chosen form is visible in the shared
                // panel.
                p.Form.Visible = false;
            }
            Utility.FormDockToPanel(page.Form, panelPage, true);
            page.Form.Visible = true;
            page.Form.BringToFront();
            btnRead.Enabled = page.Read != null;
            btnWrite.Enabled = page.Write != null;
            // 按当前页的大小排列：树与面板等高，按钮在面板下方
            treeV.Height = panelPage.Height;
            // The width is the panel's right edge plus an 8-pixel margin. The height adds room for
            // the buttons under the panel. With the designer panel, Right 634 and Bottom 408 give
            // a width of 642 and a height of 424 plus the OK button's height.
            this.ClientSize = new Size(panelPage.Right + 8, panelPage.Bottom + BtnOK.Height + 16);
        }

        private void treeV_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeV.SelectedNode = e.Node;
            TreeNodeEnum t = ((NodeInfoStruct)e.Node.Tag).NodeType;
            // The range check relies on the page types Psw through Motion being consecutive
            // values. Clicks on the root or any node outside that range do nothing.
            if (t >= TreeNodeEnum.Psw && t <= TreeNodeEnum.Motion)
            {
                ShowPage((ConfigPageEnum)(int)t);
            }
        }

        private bool IsOnline(string Msg)
        {
            if (thisPLC.Comms.GetPLCStatus() != ErrCodeEnum.OK)
            {
                Utility.ShowErrMsg(Msg);
                return false;
            }
            return true;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            // The button is enabled only when the page has a Read delegate, so Read is not null
            // here. It runs only after the online check passes.
            ConfigPage page = Pages[CurPage];
            if (IsOnline(Lang.OfflineCantRead) && !page.Read())
            {
                // Offline produces the general message from IsOnline, while a failed read produces
                // the page's own message.
                Utility.ShowErrMsg(page.ReadErr);
            }
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            ConfigPage page = Pages[CurPage];
            if (IsOnline(Lang.OfflineCantWrite) && !page.Write())
            {
                Utility.ShowErrMsg(page.WriteErr);
            }
        }

        /// <summary>
        /// 确定时各页存入 PLC.Data；某页数据有误时显示该页并保持窗口打开
        /// </summary>
        private void PLCConfigBaseForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                return;
            }
            // Pages are saved in enumeration order. The first page that returns false is brought
            // into view and the close is cancelled, while pages earlier in the order have already
            // run their Save.
            foreach (KeyValuePair<ConfigPageEnum, ConfigPage> p in Pages)
            {
                if (!p.Value.Save())
                {
                    ShowPage(p.Key);
                    e.Cancel = true;
                    return;
                }
            }
            // The project is marked changed only after every page has saved.
            XCPProject.SetNeedSave_Backup(PrjChangeEnum.ConfigInfo, true);
        }

        #region 配置树
        /// <summary>
        /// The NodeInfoStruct in Tag is what LoadTree and treeV_NodeMouseClick read back to find
        /// the page type.
        /// </summary>
        private static TreeNode NewNode(PLC mPLC, string Name, TreeNodeEnum Type, PrjTreeForm.ImageKeyEnum Image)
        {
            NodeInfoStruct mNodeData = new NodeInfoStruct();
            mNodeData.thisPLC = mPLC;
            mNodeData.Name = Name;
            mNodeData.NodeType = Type;
            TreeNode node = new TreeNode(Name);
            mNodeData.TreeNode = node;
            node.Tag = mNodeData;
            // The image key is the enum member's name, so the shared image list must hold images
            // under those names.
            node.ImageKey = Image.ToString();
            node.SelectedImageKey = node.ImageKey;
            return node;
        }

        /// <summary>
        /// 配置节点及各配置页的子节点（工程树和本对话框共用）
        /// </summary>
        public static TreeNode InitConfigTreeV(PLC mPLC)
        {
            // The root carries NoUse, so clicking it opens no page.
            TreeNode root = NewNode(mPLC, Lang.PLCConfig, TreeNodeEnum.NoUse, PrjTreeForm.ImageKeyEnum.FolderClose);
            root.Nodes.Add(NewNode(mPLC, Lang.Psw, TreeNodeEnum.Psw, PrjTreeForm.ImageKeyEnum.Psw));
            root.Nodes.Add(NewNode(mPLC, Lang.ComPort, TreeNodeEnum.Serial, PrjTreeForm.ImageKeyEnum.SerialPort));
            root.Nodes.Add(NewNode(mPLC, Lang.BD, TreeNodeEnum.BD, PrjTreeForm.ImageKeyEnum.BD));
            root.Nodes.Add(NewNode(mPLC, "CAN", TreeNodeEnum.CAN, PrjTreeForm.ImageKeyEnum.CAN));
            root.Nodes.Add(NewNode(mPLC, Lang.HoldMem, TreeNodeEnum.HoldMem, PrjTreeForm.ImageKeyEnum.HoldMem));
            root.Nodes.Add(NewNode(mPLC, Lang.Module, TreeNodeEnum.Module, PrjTreeForm.ImageKeyEnum.Module));
            root.Nodes.Add(NewNode(mPLC, Lang.IO, TreeNodeEnum.IO, PrjTreeForm.ImageKeyEnum.IO));
            root.Nodes.Add(NewNode(mPLC, "MA", TreeNodeEnum.MAModule, PrjTreeForm.ImageKeyEnum.Module));
            root.Nodes.Add(NewNode(mPLC, Lang.Motion, TreeNodeEnum.Motion, PrjTreeForm.ImageKeyEnum.Motion));
            root.ExpandAll();
            return root;
        }
        #endregion

        #region 配置下拉框（选项的 Value 是写入配置字节的位值）
        private static void InitComb(ComboBox comb, params object[] NameValues)
        {
            comb.Items.Clear();
            // Arguments come in pairs: a display name at the even index and its value at the next
            // index. For example, ("0~10V", 0, "0~5V", 1) adds two items.
            for (int i = 0; i < NameValues.Length; i += 2)
            {
                ItemStruct item;
                item.Name = (string)NameValues[i];
                item.Value = NameValues[i + 1];
                comb.Items.Add(item);
            }
        }

        /// <summary>
        /// 电流量程
        /// </summary>
        public static void InitElecComb(ComboBox comb)
        {
            InitComb(comb, "0~20mA", 0, "4~20mA", 1);
        }

        /// <summary>
        /// 电压量程
        /// </summary>
        public static void InitVolComb(ComboBox comb)
        {
            InitComb(comb, "0~10V", 0, "0~5V", 1);
        }

        /// <summary>
        /// 电压量程（-B 型输出）
        /// </summary>
        public static void InitVolComb2(ComboBox comb)
        {
            InitComb(comb, "0~10V", 0, "-10~10V", 1);
        }

        /// <summary>
        /// 滤波（2位）
        /// </summary>
        public static void InitFilterComb(ComboBox comb)
        {
            // Four filter choices use the values 0 to 3, which fit the two bits.
            InitComb(comb, Lang.No, 0, Lang.Filter + " 1", 1, Lang.Filter + " 2", 2, Lang.Filter + " 3", 3);
        }

        /// <summary>
        /// 温度控制方式（1位）
        /// </summary>
        public static void InitTemplComb(ComboBox comb)
        {
            InitComb(comb, Lang.No, 0, Lang.Set, 1);
        }

        /// <summary>
        /// 热电偶类型（4位）
        /// </summary>
        public static void InitTCTypeComb(ComboBox comb)
        {
            // The eight thermocouple types take the values 0 to 7.
            InitComb(comb, "K", 0, "J", 1, "E", 2, "N", 3, "B", 4, "R", 5, "S", 6, "T", 7);
        }

        /// <summary>
        /// 电压/电流方式：0 电压，1 电流（各模块窗口据此切换量程列表）
        /// </summary>
        public static void InitVol_ElecModeComb(ComboBox comb)
        {
            InitComb(comb, Lang.Voltage, 0, Lang.Elec, 1);
        }
        #endregion
    }
}
