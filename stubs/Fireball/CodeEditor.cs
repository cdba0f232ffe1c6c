// Stand-in for the Fireball code editor (not served by NuGet): the small types that
// CodeEditorControl's settings and events use.
using System;
using System.Drawing;

namespace Fireball.Windows.Forms.CodeEditor
{
    public enum ActiveView
    {
        BottomRight
    }

    public class LineMarginRender
    {
        public Rectangle Bounds { get; set; }
    }

    public class RowMouseEventArgs : EventArgs
    {
        /// <summary>Index of the row that was double-clicked.</summary>
        public readonly int Row;

        public RowMouseEventArgs(int row)
        {
            Row = row;
        }
    }

    public delegate void RowMouseHandler(object sender, RowMouseEventArgs e);
}
