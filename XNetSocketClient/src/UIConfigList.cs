/*
 * Shows the names of a ConfigDataList, which it edits in place, and lets the user add an entry of
 * a chosen network type or delete the selected one. Each selection by mouse or by adding raises
 * RefreshUI with the entry left and the entry now selected, then records the new index. This lets
 * the host save its editor into the old entry before showing the new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace XNetSocketClient
{
    internal class UIConfigList : UserControl
    {
        ConfigDataList _lst;
        /// <summary>
        /// 响应AddNewConfigData事件
        /// </summary>
        public Func<SupportNetType, string, ConfigData> AddNewConfigData;

        public event Action<ConfigData, ConfigData> RefreshUI;

        /// <summary>
        /// Index of the entry last passed to RefreshUI as the new one; set to -1 after a deletion.
        /// </summary>
        int _oldIndex;

        private IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton2;
        private ListBox listBox1;
        private ToolStripDropDownButton toolStripButton1;
        private ToolStripMenuItem toolMnuModbus;
        private ToolStripMenuItem toolMnuFree;

        ConfigData OldConfigData
        {
            get
            {
                if (_oldIndex == -1 || _oldIndex >= _lst.Count)
                {
                    return null;
                }
                return _lst[_oldIndex];
            }
        }

        public ConfigData ActiveConfigData
        {
            get
            {
                if (listBox1.SelectedIndex == -1)
                {
                    return null;
                }
                return _lst[listBox1.SelectedIndex];
            }
        }

        public UIConfigList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the first entry whose Name equals the argument, or null.
        /// </summary>
        public ConfigData Find(string comNum)
        {
            return _lst.Find(delegate(ConfigData data)
            {
                return data.Name.Equals(comNum);
            });
        }

        public void UpdateName()
        {
            FillListBox();
        }

        private void RefreshUIAndLock()
        {
            if (RefreshUI != null)
                RefreshUI(OldConfigData, ActiveConfigData);
            _oldIndex = listBox1.SelectedIndex;
        }

        private void FillListBox()
        {
            listBox1.BeginUpdate();
            var tmpSelIndex = listBox1.SelectedIndex;

            // Items are rebuilt only when the counts differ; otherwise names are overwritten in
            // place so that renames show and the selection stays.
            if (listBox1.Items.Count != _lst.Count)
            {
                listBox1.Items.Clear();
                _lst.ForEach((data) =>
                    {
                        listBox1.Items.Add(data.Name);
                    });
            }
            else
            {
                for (int i = 0; i < _lst.Count; i++)
                {
                    listBox1.Items[i] = _lst[i].Name;
                }
            }

            // Clamps the earlier selection: an empty list gives -1 and no selection gives 0. After
            // deleting index 2 of 3 items, the count is 2, so the selection becomes 1.
            if (listBox1.Items.Count == 0)
            {
                tmpSelIndex = -1;
            }
            else if (tmpSelIndex < 0)
            {
                tmpSelIndex = 0;
            }
            else if (tmpSelIndex >= listBox1.Items.Count)
            {
                tmpSelIndex = listBox1.Items.Count - 1;
            }
            listBox1.SelectedIndex = tmpSelIndex;

            listBox1.EndUpdate();
        }

        public void Init(ConfigDataList lst)
        {
            _lst = lst;
            FillListBox();
            RefreshUIAndLock();
        }

        //删除
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex == -1) return;
            _lst.RemoveAt(listBox1.SelectedIndex);
            // With no old index, the entry that is gone or has shifted is not passed to RefreshUI
            // as one to save into.
            _oldIndex = -1;
            Init(_lst);
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Selection is handled on mouse click and not in SelectedIndexChanged, so the selections
        /// that FillListBox sets in code raise no RefreshUI.
        /// </summary>
        private void listBox1_MouseClick(object sender, MouseEventArgs e)
        {
            RefreshUIAndLock();
        }

        private void toolMnuAdd_Click(object sender, EventArgs e)
        {
            var type = int.Parse((sender as ToolStripMenuItem).Tag.ToString());

            int index = -1;

            // Takes the key after the last entry's ComNum in SupportComNum.Keys. The first key is
            // used when the list is empty or the ComNum is not found. Once the final key is
            // reached, it is reused: with keys A, B, C, a last entry B gives C and a last entry C
            // gives C.
            if (_lst.Count > 0)
            {
                index = Array.IndexOf<string>(XNetConfigParams.SupportComNum.Keys, (_lst[_lst.Count - 1] as XNetworkConfig).ComNum);
            }
            string comNum;
            if (index == -1)
            {
                comNum = XNetConfigParams.SupportComNum.Keys[0];
            }
            else if (index < XNetConfigParams.SupportComNum.Keys.Length - 1)
            {
                comNum = XNetConfigParams.SupportComNum.Keys[index + 1];
            }
            else
            {
                comNum = XNetConfigParams.SupportComNum.Keys[index];
            }

            var obj = AddNewConfigData((SupportNetType)((byte)type), comNum);
            _lst.Add(obj);

            // Only the list box is refilled (Init would reload the entry on screen over its edits);
            // selecting the new entry then saves the edits into the entry left.
            var objIndex = _lst.IndexOf(obj);

            FillListBox();

            listBox1.SelectedIndex = objIndex;

            RefreshUIAndLock();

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UIConfigList));
            this.toolStrip1 = new ToolStrip();
            this.toolStripButton2 = new ToolStripButton();
            this.listBox1 = new ListBox();
            this.toolStripButton1 = new ToolStripDropDownButton();
            this.toolMnuModbus = new ToolStripMenuItem();
            this.toolMnuFree = new ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new EventHandler(this.toolStripButton2_Click);
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Name = "listBox1";
            this.listBox1.MouseClick += new MouseEventHandler(this.listBox1_MouseClick);
            this.listBox1.SelectedIndexChanged += new EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolMnuModbus,
            this.toolMnuFree});
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            // 
            // toolMnuModbus
            // 
            this.toolMnuModbus.Name = "toolMnuModbus";
            resources.ApplyResources(this.toolMnuModbus, "toolMnuModbus");
            this.toolMnuModbus.Tag = "1";
            this.toolMnuModbus.Click += new EventHandler(this.toolMnuAdd_Click);
            // 
            // toolMnuFree
            // 
            this.toolMnuFree.Name = "toolMnuFree";
            resources.ApplyResources(this.toolMnuFree, "toolMnuFree");
            this.toolMnuFree.Tag = "2";
            this.toolMnuFree.Click += new EventHandler(this.toolMnuAdd_Click);
            // 
            // UIConfigList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "UIConfigList";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
