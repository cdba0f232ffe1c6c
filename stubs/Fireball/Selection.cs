// Stand-in for the Fireball code editor (not served by NuGet): the selection of a
// CodeEditorControl, read from its text box.
using System.Windows.Forms;

namespace Fireball.CodeEditor.EditorControl
{
    public class Selection
    {
        private readonly TextBox box;

        public Selection(TextBox box)
        {
            this.box = box;
        }

        /// <summary>Character index where the selection starts.</summary>
        public int LogicalSelStart
        {
            get { return box.SelectionStart; }
        }

        /// <summary>Character index just past the selection.</summary>
        public int SelEnd
        {
            get { return box.SelectionStart + box.SelectionLength; }
        }

        /// <summary>The rows the selection covers (FirstRow indexes SyntaxDocument.Lines).</summary>
        public TextRange LogicalBounds
        {
            get
            {
                string before = box.Text.Substring(0, LogicalSelStart);
                return new TextRange(before.Length - before.Replace("\n", "").Length);
            }
        }
    }

    public class TextRange
    {
        public readonly int FirstRow;

        public TextRange(int firstRow)
        {
            FirstRow = firstRow;
        }
    }
}
