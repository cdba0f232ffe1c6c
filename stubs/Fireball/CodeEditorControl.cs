// Stand-in for the Fireball code editor (not served by NuGet): a plain multi-line text box that
// edits a SyntaxDocument. It draws no colouring, margins or tips; their settings are only kept.
// A key whose KeyDown handler sets Handled or SuppressKeyPress changes nothing in the text.
using System;
using System.Drawing;
using System.Windows.Forms;
using Fireball.CodeEditor.EditorControl;
using Fireball.Syntax;
using Fireball.Windows.Forms.CodeEditor;

namespace Fireball.Windows.Forms
{
    public class CodeEditorControl : TextBox
    {
        private SyntaxDocument document;
        private bool syncing;
        private bool keySuppressed;

        public event RowMouseHandler RowDoubleClick;

        public CodeEditorControl()
        {
            Multiline = true;
            AcceptsTab = true;
            WordWrap = false;
            ScrollBars = ScrollBars.Both;
            Font = new Font(FontFamily.GenericMonospace, 9f);
        }

        public SyntaxDocument Document
        {
            get { return document; }
            set
            {
                if (document != null) document.Change -= Document_Change;
                document = value;
                if (document != null)
                {
                    document.Change += Document_Change;
                    Document_Change(document, EventArgs.Empty);
                }
            }
        }

        public Selection Selection
        {
            get { return new Selection(this); }
        }

        public ActiveView ActiveView { get; set; }
        public Point? AutoListPosition { get; set; }
        public string AutoListSelectedText { get; set; }
        public bool AutoListVisible { get; set; }
        public bool CopyAsRTF { get; set; }
        public bool HighLightActiveLine { get; set; }
        public int InfoTipCount { get; set; }
        public Point? InfoTipPosition { get; set; }
        public int InfoTipSelectedIndex { get; set; }
        public bool InfoTipVisible { get; set; }
        public LineMarginRender LineMarginRender { get; set; }
        public Color LineNumberBackColor { get; set; }
        public bool LockCursorUpdate { get; set; }
        public bool Saved { get; set; }
        public bool ShowGutterMargin { get; set; }
        public bool ShowScopeIndicator { get; set; }
        public bool SmoothScroll { get; set; }
        public bool SplitView { get; set; }
        public int SplitviewH { get; set; }
        public int SplitviewV { get; set; }
        public Color TabGuideColor { get; set; }
        public Color WhitespaceColor { get; set; }

        /// <summary>Takes back the last edit of the document.</summary>
        public new void Undo()
        {
            document.Undo();
        }

        private void Document_Change(object sender, EventArgs e)
        {
            if (base.Text == document.Text) return;
            // A loaded text gets the caret where it was (at the start for a new text), not a
            // selection of all of it, as a code editor does.
            int caret = SelectionStart;
            syncing = true;
            base.Text = document.Text;
            syncing = false;
            Select(Math.Min(caret, TextLength), 0);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The document follows the box before TextChanged handlers read it.
            if (!syncing && document != null) document.Edit(base.Text);
            base.OnTextChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            keySuppressed = e.Handled || e.SuppressKeyPress;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (keySuppressed) e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            RowDoubleClick?.Invoke(this, new RowMouseEventArgs(Selection.LogicalBounds.FirstRow));
        }
    }
}
