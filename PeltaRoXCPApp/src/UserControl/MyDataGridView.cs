/*
 * Keeps a grid's view in place when its client size changes. Every Scroll event records the
 * top-left displayed cell, and each ClientSizeChanged event scrolls back to that cell if it still
 * lies within the current rows.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.UserControl
{
    //自定义DataGridView, 解决增加修改删除行时，画面及查看位置总是回到最顶端的问题
    public class MyDataGridView : DataGridView
    {
        /// <summary>
        /// Top-left visible cell saved by the last scroll. It stays null until the first scroll,
        /// and until then resizes leave the position alone.
        /// </summary>
        private DataGridViewCell LastFirstDisplayedCell;

        public MyDataGridView()
        {
            InitializeComponent();
            Init();
        }

        public MyDataGridView(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Both constructors call this after InitializeComponent, so each instance wires its
        /// handlers exactly once.
        /// </summary>
        private void Init()
        {
            this.Scroll += new ScrollEventHandler(DG_Scroll);
            this.ClientSizeChanged += new EventHandler(DG_ClientSizeChanged);
        }

        private void DG_ClientSizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Restores only when something is displayed and the saved row index is still in
                // range. For example, after rows drop from 10 to 5, a saved row 7 is skipped. Any
                // exception from setting FirstDisplayedCell is swallowed, so a resize never throws
                // from here.
                if ((this.DisplayedRowCount(true) > 0)
                    && (this.DisplayedColumnCount(true) > 0)
                    && LastFirstDisplayedCell != null
                    && LastFirstDisplayedCell.RowIndex > -1
                    && LastFirstDisplayedCell.RowIndex < this.RowCount)
                {
                    this.FirstDisplayedCell = LastFirstDisplayedCell;
                }

            }
            catch (Exception)
            {
            }
        }

        void DG_Scroll(object sender, ScrollEventArgs e)
        {
            LastFirstDisplayedCell = this.FirstDisplayedCell;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        private System.ComponentModel.IContainer components;

        #endregion
    }
}
