/*
 * Base docking view for register comments. It builds one grid per ShowRegEnum value, All included,
 * stacks them in one panel and brings the chosen grid to the front. A toolbar button per page
 * records ActiveReg, moves the check mark and calls the virtual ShowGrid, which subclasses
 * override to fill the page. Closing only hides the view.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;
using WeifenLuo.WinFormsUI.Docking;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// Base of the register comment views: one grid per ShowRegEnum page in one panel, a tool
    /// button per page, and a type button whose caption the subclass sets. Subclasses fill a page
    /// in ShowGrid; NeedUpdateShow marks the pages whose rows must be rebuilt.
    /// </summary>
    public class RegCommentBaseForm : DockContent
    {
        protected PLC thisPLC;
        protected DataGridView[] DGArr;
        protected bool[] NeedUpdateShow;
        protected ShowRegEnum ActiveReg = ShowRegEnum.All;

        private ToolStrip toolStrip1;
        private ToolStripButton toolBtnType;
        private Panel panel1;

        public RegCommentBaseForm()
        {
            InitializeComponent();
            // All is the last enum value, so All + 1 grids cover every page, indexed by the enum's
            // integer value, and every page starts marked for rebuild.
            int n = (int)ShowRegEnum.All + 1;
            DGArr = new DataGridView[n];
            NeedUpdateShow = new bool[n];
            for (int i = 0; i < n; i++)
            {
                Utility.InitOneDataGridView(out DGArr[i]);
                DGArr[i].RowHeadersWidth = 80;
                DGArr[i].SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                panel1.Controls.Add(DGArr[i]);
                NeedUpdateShow[i] = true;
            }
        }

        public RegCommentBaseForm(PLC mPLC)
            : this()
        {
            thisPLC = mPLC;
        }

        protected void ChangeToolBtnType(string Caption)
        {
            toolBtnType.Text = Caption;
        }

        public virtual void ChangeFormText()
        {
            TabText = Text;
        }

        public virtual void ShowGrid(ShowRegEnum Reg)
        {
            DGArr[(int)Reg].BringToFront();
        }

        private void toolBtnReg_Click(object sender, EventArgs e)
        {
            // Each button's Tag is its page number as a boxed int, set in InitializeComponent, so
            // the cast recovers the page.
            ActiveReg = (ShowRegEnum)(int)((ToolStripItem)sender).Tag;
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                if (item is ToolStripButton && item.Tag != null)
                {
                    ((ToolStripButton)item).Checked = (int)item.Tag == (int)ActiveReg;
                }
            }
            ShowGrid(ActiveReg);
        }

        private void RegCommentBaseForm_Load(object sender, EventArgs e)
        {
            // thisPLC is set only by the second constructor; without it, loading leaves the
            // caption and page untouched.
            if (thisPLC == null)
            {
                return;
            }
            ChangeFormText();
            ShowGrid(ActiveReg);
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.toolBtnType = new ToolStripButton();
            this.panel1 = new Panel();
            this.SuspendLayout();
            this.toolStrip1.Items.Add(this.toolBtnType);
            this.toolStrip1.Items.Add(new ToolStripSeparator());
            // Pages in ShowRegEnum order, All first as in ShowRegCommentForm.
            for (int k = -1; k < (int)ShowRegEnum.All; k++)
            {
                int i = k < 0 ? (int)ShowRegEnum.All : k;
                ToolStripButton btn = new ToolStripButton(((ShowRegEnum)i).ToString());
                btn.Tag = i;
                btn.Click += new EventHandler(this.toolBtnReg_Click);
                this.toolStrip1.Items.Add(btn);
            }
            this.panel1.Dock = DockStyle.Fill;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.HideOnClose = true;
            this.Load += new EventHandler(this.RegCommentBaseForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
