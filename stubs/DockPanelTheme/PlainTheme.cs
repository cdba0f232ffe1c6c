// Stand-in for a DockPanelSuite 3.1.1 theme (the package ships none and NuGet serves no theme
// package): every Extender factory filled with plain controls in system colours. Documents get a
// row of tabs at the top; tool windows get a caption and, when they hold more than one window, a
// row of tabs at the bottom. Drag indicators, outlines and auto-hide strips draw nothing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockPanelTheme
{
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            Factory f = new Factory();
            Extender.AutoHideStripFactory = f;
            Extender.AutoHideWindowFactory = f;
            Extender.WindowSplitterControlFactory = f;
            Extender.DockWindowFactory = f;
            Extender.DockPaneSplitterControlFactory = f;
            Extender.DockPaneCaptionFactory = f;
            Extender.DockPaneStripFactory = f;
            Extender.DockIndicatorFactory = f;
            Extender.DockOutlineFactory = f;
            Extender.PaneIndicatorFactory = f;
            Extender.PanelIndicatorFactory = f;
        }

        /// <summary>Panes and float windows keep the Extender's own factories.</summary>
        private class Factory : DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IDockWindowFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new Splitter(); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new Window(dockPanel, dockState); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) { return new DockPanel.DockDragHandler.DockIndicator(handler); }
            public DockOutlineBase CreateDockOutline() { return new Outline(); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new Indicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new Indicator(); }
        }

        /// <summary>
        /// DockingMdi documents are MDI children that show through a hole in the dock panel's
        /// window region; Mono ignores that region, so the MDI client is laid over the documents'
        /// area below their tabs instead.
        /// </summary>
        private class Window : DockWindow
        {
            public Window(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState)
            {
                // The dock panel moves and changes size when the tool bars above it are hidden or
                // shown. Mono tells it so before it moves its window, when the screen coordinates
                // that the docking library places the documents by are still the old ones: laid
                // out again after.
                EventHandler again = (s, e) => { if (IsHandleCreated) { BeginInvoke(new MethodInvoker(PerformLayout)); } };
                dockPanel.LocationChanged += again;
                dockPanel.SizeChanged += again;
            }

            protected override void OnLayout(LayoutEventArgs e)
            {
                MdiClient client = PlaceMdiClient();
                base.OnLayout(e);
                // The documents fill it (their places come from the same screen coordinates).
                if (client != null)
                {
                    foreach (Form f in client.MdiChildren) { f.Bounds = client.ClientRectangle; }
                }
            }

            protected override void OnVisibleChanged(EventArgs e)
            {
                base.OnVisibleChanged(e);
                PlaceMdiClient();
                // A hidden window's panes are sized 0x0, which Mono shows by unmapping them; a
                // size message still queued (Application.DoEvents) can give them their old size
                // back without mapping them again. Shown again, each pane is sized anew.
                foreach (Control c in Controls)
                {
                    if (Visible && c is DockPane) { Rectangle r = c.Bounds; c.Bounds = Rectangle.Empty; c.Bounds = r; }
                }
            }

            // Mono's MDI child runs a Closed handler that takes it out of the MDI client and then
            // reads its MdiParent, which the docking library has cleared by then: the handler's
            // NullReferenceException, after its work is done, is not let through.
            private static readonly System.Collections.Generic.HashSet<object> wrapped = new System.Collections.Generic.HashSet<object>();
            private static readonly System.Reflection.FieldInfo managerField = typeof(Form).GetField("window_manager", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            private static void WrapClosedHandler(Control child)
            {
                object wm = managerField == null ? null : managerField.GetValue(child);
                System.Reflection.MethodInfo closed = wm == null ? null : wm.GetType().GetMethod("FormClosed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (closed == null || !wrapped.Add(wm)) { return; }
                EventHandler handler = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), wm, closed);
                Form form = (Form)child;
                form.Closed -= handler;
                form.Closed += (s, e) => { try { handler(s, e); } catch (NullReferenceException) { } };
            }

            private MdiClient PlaceMdiClient()
            {
                if (DockState != DockState.Document || DockPanel.Parent == null) { return null; }
                foreach (Control c in DockPanel.Parent.Controls)
                {
                    if (!(c is MdiClient)) { continue; }
                    if (Visible && DockPanel.DocumentStyle == DocumentStyle.DockingMdi)
                    {
                        Rectangle r = DisplayingRectangle;
                        int tabs = Font.Height + 8;
                        r = new Rectangle(r.X, r.Y + tabs, r.Width, r.Height - tabs);
                        // Mono's screen coordinates are off under some window managers: add up the
                        // locations instead.
                        for (Control k = this; k != DockPanel.Parent; k = k.Parent) { r.Offset(k.Location); }
                        c.Dock = DockStyle.None;
                        c.Bounds = r;
                        c.BringToFront();
                        if (wrapped.Add(c))
                        {
                            c.ControlAdded += (s, e) => WrapClosedHandler(e.Control);
                            // Mono lays the MDI client out as it activates a child, where the docking
                            // library puts the pane's active document in view and the others off to the
                            // left, but raises MdiChildActivate, which makes the child the active
                            // document, only after: laid out again then.
                            ((Form)c.Parent).MdiChildActivate += (s, e) => c.PerformLayout();
                        }
                        foreach (Control child in c.Controls) { WrapClosedHandler(child); }
                        return (MdiClient)c;
                    }
                    c.SendToBack();
                }
                return null;
            }
        }

        private class Splitter : SplitterBase
        {
            protected override int SplitterSize { get { return 4; } }
        }

        private class AutoHideStrip : AutoHideStripBase
        {
            public AutoHideStrip(DockPanel panel) : base(panel) { }
            // Mono ignores the empty Region that hides the strip on Windows, so it keeps no size.
            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) { base.SetBoundsCore(x, y, 0, 0, specified); }
            protected override int MeasureHeight() { return 0; }
            protected override IDockContent HitTest(Point point) { return null; }
            protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }
        }

        private class Outline : DockOutlineBase
        {
            protected override void OnShow() { }
            protected override void OnClose() { }
        }

        private class Indicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            public DockStyle Status { get; set; }
            public GraphicsPath DisplayingGraphicsPath { get { return new GraphicsPath(); } }
            public DockStyle HitTest(Point pt) { return DockStyle.None; }
        }

        /// <summary>The pane's title in the caption colours, active or not.</summary>
        private class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane) { }

            protected override int MeasureHeight() { return Font.Height + 6; }

            protected override void OnPaint(PaintEventArgs e)
            {
                bool active = DockPane.IsActivated;
                e.Graphics.FillRectangle(active ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, ClientRectangle);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, Rectangle.Inflate(ClientRectangle, -3, 0),
                    active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }

            protected override void OnRefreshChanges() { Invalidate(); }
        }

        /// <summary>One tab per window, as wide as its text; the active one in the window colour.</summary>
        private class Strip : DockPaneStripBase
        {
            public Strip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            }

            private bool IsDocument { get { return Appearance == DockPane.AppearanceStyle.Document; } }

            protected override int MeasureHeight()
            {
                return IsDocument || Tabs.Count > 1 ? Font.Height + 8 : 0;
            }

            private Rectangle TabRect(int index)
            {
                int x = 2;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    int w = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText ?? "", Font).Width + 16;
                    if (i == index) { return new Rectangle(x, IsDocument ? 2 : 0, w, Height - 2); }
                    x += w;
                }
                return Rectangle.Empty;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.Control);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    Rectangle r = TabRect(i);
                    bool active = Tabs[i].Content == DockPane.ActiveContent;
                    e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.Control, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, Tabs[i].Content.DockHandler.TabText, Font, r, SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }

            protected override void OnRefreshChanges() { Invalidate(); }

            protected override void EnsureTabVisible(IDockContent content) { }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                {
                    if (TabRect(i).Contains(point)) { return i; }
                }
                return -1;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                return TabRect(Tabs.IndexOf(tab));
            }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(DockPane.RectangleToScreen(DockPane.ClientRectangle));
                return path;
            }
        }
    }
}
