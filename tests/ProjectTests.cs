/*
 * Drives the running program through its File menu, project tree, status bar and backup timer, and
 * checks what each project job leaves in XCPProject and on disk. The tests share one started
 * program through the Program collection and a PLC simulator through the class fixture. xUnit
 * builds a new instance for each test, so the constructor makes the temporary folder and Dispose
 * puts back a fresh project with one default PLC and removes the folder. Dialogs answers the modal
 * windows a job opens, Type fills a file dialog by real keystrokes, Write enters a program as the
 * editor would, and Nodes turns a ladder into a string that is compared before a save and after an
 * open.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PeltaRo.XCPApp;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.XCPLC.CfgFuncB;
using PeltaRo.XCPApp.XCPLC.FuncB;
using PeltaRo.XCPApp.XCPLC.SequenceBlock;
using ICSharpCode.SharpZipLib.Zip;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace PeltaRo.Tests
{
    /// <summary>The project jobs of the File menu and the project tree: new, open, save, close, PLCs, backup.</summary>
    [Collection("Program")]
    public class ProjectTests : IDisposable, IClassFixture<PLCSimFixture>
    {
        /// <summary>
        /// The started main window, shared with the other test classes of the Program collection.
        /// </summary>
        private readonly ProgramFixture program;
        /// <summary>
        /// Simulated PLC device; the close-lock test sets its registers and coils directly.
        /// </summary>
        private readonly PLCSimFixture sim;
        /// <summary>
        /// One folder for all files the tests write; Dispose deletes it with its contents, so each
        /// test starts from an empty folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ProjectTests");

        public ProjectTests(ProgramFixture program, PLCSimFixture sim)
        {
            this.program = program;
            this.sim = sim;
            Directory.CreateDirectory(dir);
        }

        /// <summary>Back to the start's project: one default PLC, nothing to save.</summary>
        public void Dispose()
        {
            // The project is emptied first and a default PLC added after, as a fresh start has it,
            // so a test's PLCs, program and save state do not carry over into the next test.
            XCPProject.InitXCPProject();
            XCPProject.AddDefaultPLC();
            Ui.Pump(200);
            // The delete is recursive, so saved projects, copies and .bak files go with the
            // folder.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Runs the call and hands each dialog it shows, in turn, to the next answer: a DialogResult
        /// closes a message box (its text is returned), an Action&lt;Form&gt; works another dialog.
        /// </summary>
        private static List<string> Dialogs(Action call, params object[] answers)
        {
            // Only message boxes add their text here, so texts[0] is the first message box even
            // when another dialog came before it; a dialog past the last answer adds a "more:"
            // entry as well.
            List<string> texts = new List<string>();
            int n = 0;
            // The dialog answered last; while it is still visible the tick waits, so a closing
            // dialog is not answered twice.
            Form last = null;
            // A WinForms timer ticks on the UI thread, so it keeps running while the call below
            // sits in a dialog's modal loop and can reach that dialog.
            Timer t = new Timer { Interval = 150 };
            t.Tick += (s, e) =>
            {
                if (last != null && last.Visible) return;
                // Takes the first visible modal form in Application.OpenForms; a tick that finds
                // none does nothing.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Modal);
                if (f == null) return;
                last = f;
                // A form with a private msgbox_text field is treated as a message box and its text
                // is recorded; other dialogs leave no text.
                FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                // A dialog more than the answers is cancelled and fails the test.
                object answer = n < answers.Length ? answers[n] : DialogResult.Cancel;
                n++;
                if (msg != null) texts.Add((string)msg.GetValue(f));
                // n already counts this dialog, so n > answers.Length marks a dialog past the last
                // answer; its type and title are kept for the failure message.
                if (n > answers.Length) texts.Add("more: " + f.GetType().Name + " " + f.Text);
                // Setting DialogResult on a modal form closes it with that result; an Action gets
                // the form to work it itself, such as picking a model or typing a path.
                if (answer is DialogResult) f.DialogResult = (DialogResult)answer;
                else ((Action<Form>)answer)(f);
            };
            t.Start();
            // Stopping in finally keeps a failed call from leaving a timer that would answer the
            // dialogs of later tests.
            try { call(); } finally { t.Stop(); }
            // Fails on too few dialogs as well as too many. With answers (No, model) and two
            // dialogs n is 2 and the check passes; a third dialog makes n 3 and fails, with the
            // recorded texts as the message.
            Assert.True(answers.Length == n, string.Join("|", texts));
            return texts;
        }

        /// <summary>A file dialog: the path typed into it, then Enter.</summary>
        private static Action<Form> Type(string path)
        {
            // The form is not used: xdotool sends the keys to the window with focus, which is the
            // dialog just found. The process is not waited for, so the keys arrive while the
            // dialog's loop runs; the path sits inside single quotes in the shell command.
            return f => Process.Start("sh", "-c \"xdotool type --delay 20 '" + path + "'; xdotool key Return\"");
        }

        /// <summary>The program written as an instruction list and shown as ladder, as the editor's two views do.</summary>
        private void Write(PLC plc, string list)
        {
            // The list text is replaced only after the PLC is active and the main form shows the
            // instruction view; ToLad at the end shows the result as ladder.
            XCPProject.ActivePLC = plc;
            program.Main.ToInst();
            plc.XCList.txtInstList.Text = list;
            // The parsed instructions are cleared so EditInstList builds them from the new text;
            // its argument is the last line's index, 3 for a four-line list.
            plc.XCList.ArrInst.Clear();
            plc.XCList.EditInstList(plc.XCList.txtInstList.Lines.Length - 1);
            // A key let go in the list: the editor marks the program changed.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plc.XCList.txtInstList, new object[] { new KeyEventArgs(Keys.End) });
            program.Main.ToLad();
            Ui.Pump(200);
        }

        /// <summary>The ladder's nodes as they are saved: row, column, type and instruction.</summary>
        private static string Nodes(PLC plc)
        {
            // Built from the PLC the way a save builds it, so the string shows what would be
            // written.
            SaveLadNodesStruct s = new SaveLadNodesStruct();
            s.InitSaveLadNodes(plc);
            // Each node becomes "R,C,NT,Inst" and the nodes are joined with ";"; an empty ladder
            // gives "". An instruction holds a tab between operator and operand, as the "OUT\tY3"
            // check shows.
            return string.Join(";", s.LadNodesArr.Select(n => n.R + "," + n.C + "," + n.NT + "," + n.Inst));
        }

        /// <summary>
        /// Adds a register comment as an edit would: the register name is parsed into its internal
        /// type and number, the list is sorted again with IComparerComment, and the project is
        /// flagged as needing save and backup for comments.
        /// </summary>
        private static void Comment(PLC plc, string reg, string text)
        {
            OperandCodeType code;
            DllFunc.GetOperandCodeType(reg, out code);
            plc.XCRegInfo.RegComment.Add(new RegCommentStruct { ShowRegName = reg, Comment = text, InternalRegType = code.Code.RegType, StartAddr = code.Code.RegNo });
            plc.XCRegInfo.RegComment.Sort(new IComparerComment());
            XCPProject.SetNeedSave_Backup(PrjChangeEnum.RegComment, true);
        }

        /// <summary>
        /// Two PLCs must come back from a menu save, a close and an open with their names, ladders,
        /// comments and the window title.
        /// </summary>
        [Fact]
        public void ProjectWithTwoPLCsSavedClosedAndOpenedGivesBackTheirNodesCommentsAndNames()
        {
            string file = Path.Combine(dir, "two.xcp");
            PLC first = XCPProject.ActivePLC;
            Write(first, "LD X0\r\nOUT Y0\r\nLD X1\r\nOUT Y1");
            Comment(first, "X0", "start");
            // After the model dialog that this menu item opens is answered, the new PLC is the
            // active one, which the next line relies on.
            Dialogs(() => Ui.Menu("toolStripMenuItem33"), Ui.Model("XCP-32"));
            PLC second = XCPProject.ActivePLC;
            second.Info.Name = "Pump";
            Write(second, "LD M5\r\nOUT Y3");
            Comment(second, "Y3", "pump on");
            // Snapshots taken before the save are the reference for the reopened project.
            string[] nodes = { Nodes(first), Nodes(second) };
            Assert.Contains("OUT\tY3", nodes[1]);

            // The project has no path yet, so Save opens a file dialog, which gets the path typed
            // into it.
            Dialogs(() => Ui.Menu("toolMnuSave"), Type(file));
            Assert.Equal(file, XCPProject.PrjSavePath);
            // Called without Dialogs: the project was just saved, so the close is expected to ask
            // nothing.
            Ui.Menu("toolMnuCloseProject");
            Assert.Empty(XCPProject.MultiPLC);
            Assert.True(XCPProject.Open(file, false));

            // The PLCs come back in saved order and with their names, the renamed one included.
            Assert.Equal(new[] { "PLC1", "Pump" }, XCPProject.MultiPLC.Select(p => p.Info.Name));
            Assert.Equal(nodes, XCPProject.MultiPLC.Select(Nodes));
            Assert.Equal("start", XCPProject.MultiPLC[0].XCRegInfo.GetComment(InternalRegTypeEnum.X, 0));
            Assert.Equal("pump on", XCPProject.MultiPLC[1].XCRegInfo.GetComment(InternalRegTypeEnum.Y, 3));
            // A project opened from a path shows that path in the main window's title.
            Assert.Equal("PeltaRo XCP - " + file, program.Main.Text);
        }

        [Fact]
        public void ProjectWithTwoPLCsGivenAtTheStartOpensWithItsPanesLaidOut()
        {
            string file = Path.Combine(dir, "start.xcp");
            Write(XCPProject.ActivePLC, "LD X0\r\nOUT Y0");
            string rung = Nodes(XCPProject.ActivePLC);
            Dialogs(() => Ui.Menu("toolStripMenuItem33"), Ui.Model("XCP-32"));
            // The save writes the dock layout beside the program, with a ladder window per PLC (and
            // those of closed projects, which stay hidden in the dock panel).
            Assert.True(XCPProject.Save(file, SaveModeEnum.SourceCode, false, false));
            // Splitting on the LadForm type name gives one more part than there are occurrences,
            // so more than 2 parts means at least two ladder windows in the layout file.
            Assert.True(File.ReadAllText(Utility.Path_DockPanel).Split(new[] { "WinForms.LadForm\"" }, StringSplitOptions.None).Length > 2);
            // At the start no window is docked yet: the shared windows are made anew.
            DockPanel panel = program.Main.dockPanel1;
            // Disposing every content leaves the dock panel empty, so StartAgain has to lay the
            // panes out from the layout file the save wrote.
            foreach (IDockContent content in panel.Contents.ToArray()) content.DockHandler.Form.Dispose();

            ProgramFixture.StartAgain(file);
            Assert.Equal(2, XCPProject.MultiPLC.Count);
            Assert.Equal(rung, Nodes(XCPProject.ActivePLC));
            // The ladder beside the Project pane, each laid out over its part of the window.
            DockPane ladder = XCPProject.ActivePLC.thisLadFrm.Pane, tree = PrjTreeForm.GetInstance(false).Pane;
            // Both rectangles are in screen coordinates, so panes in different containers can be
            // compared.
            Rectangle onLadder = ladder.RectangleToScreen(ladder.ClientRectangle), onTree = tree.RectangleToScreen(tree.ClientRectangle);
            Assert.False(onLadder.IntersectsWith(onTree), onLadder + " " + onTree);
            // Half the panel is the bound: the ladder takes most of the width and the tree most of
            // the height, so neither pane is squeezed into a strip.
            Assert.True(onLadder.Width > panel.Width / 2 && onTree.Height > panel.Height / 2, onLadder + " " + onTree);
        }

        [Fact]
        public void FileWithAWrongHeaderIsRefusedWithItsMessage()
        {
            string file = Path.Combine(dir, "wrong.xcp");
            File.WriteAllText(file, "not a project");
            // open starts true, so the assertion shows that Open returned false rather than the
            // value being left untouched.
            bool open = true;
            // One message box is expected and answered OK; its text ends with the file's path.
            List<string> texts = Dialogs(() => open = XCPProject.Open(file, false), DialogResult.OK);
            Assert.False(open);
            Assert.Equal(MultiLanguage.LangXCPProject.CantOpen + ": " + file, texts[0]);
        }

        [Fact]
        public void OldSingleFormatFileIsReportedAsTheOldFormatItCantRead()
        {
            string file = Path.Combine(dir, "old.xcp");
            // A short file of the older single format, which the opener recognises but cannot
            // read.
            File.WriteAllBytes(file, new byte[] { 0, (byte)'X', (byte)'C', (byte)'P', 1, 2, 3, 4 });
            // Three dialogs in order: the old-version hint, the model choice and the error
            // message; texts holds only the two message texts.
            List<string> texts = Dialogs(() => XCPProject.Open(file, false), DialogResult.OK, Ui.Model("XCP-32"), DialogResult.OK);
            Assert.Equal(MultiLanguage.LangXCPProject.HintOldVersion, texts[0]);
            Assert.StartsWith(MultiLanguage.ErrString(ErrCodeEnum.OpenOldXCPFile), texts[1]);
            // After the failed read a single default PLC remains.
            Assert.Equal("PLC1", Assert.Single(XCPProject.MultiPLC).Info.Name);
        }

        /// <summary>
        /// Reads one entry of a saved project as text, then rewrites the archive: the result of
        /// change replaces the entry, or null removes it. change is called twice, so it has to give
        /// the same result each time. The original text is returned, so x =&gt; x reads an entry
        /// and writes it back unchanged.
        /// </summary>
        private static string Zip(string file, string entry, Func<string, string> change)
        {
            string text;
            // The archive is opened twice: the first handle only reads and is closed before the
            // second begins its update.
            using (ZipFile zip = new ZipFile(file))
            using (StreamReader r = new StreamReader(zip.GetInputStream(zip.GetEntry(entry))))
            {
                text = r.ReadToEnd();
            }
            using (ZipFile zip = new ZipFile(file))
            {
                zip.BeginUpdate();
                if (change(text) == null) zip.Delete(entry);
                else zip.Add(new StringStaticDataSource(change(text)), entry);
                // CommitUpdate writes the changed archive back to the same file.
                zip.CommitUpdate();
            }
            return text;
        }

        /// <summary>
        /// Gives SharpZipLib the bytes of an entry added from a string.
        /// </summary>
        private class StringStaticDataSource : IStaticDataSource
        {
            private readonly string text;
            public StringStaticDataSource(string text) { this.text = text; }
            /// <summary>
            /// A new stream for each call, holding the text as UTF-8.
            /// </summary>
            public Stream GetSource() { return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text)); }
        }

        [Fact]
        public void NewProjectAsksToSaveTheChangedOneThenTheModelAndShowsItsLadder()
        {
            Write(XCPProject.ActivePLC, "LD X0\r\nOUT Y0");
            // No answers the save question, so the changed program is dropped; the second dialog
            // picks the model of the new PLC.
            List<string> texts = Dialogs(() => Ui.Menu("toolMnuCreateNewPrj"), DialogResult.No, Ui.Model("XCP-16"));
            // The question starts with the literal "1", then the code-changed line and the save
            // question joined by CR LF.
            Assert.Equal("1" + MultiLanguage.LangXCPProject.CodeChanged + "\r\n" + MultiLanguage.LangXCPProject.AskNeedSave, texts[0]);
            PLC plc = Assert.Single(XCPProject.MultiPLC);
            Assert.Same(plc, XCPProject.ActivePLC);
            Assert.Equal("XCP-16", plc.VerInfo.SelInfo.ModelName);
            // The new PLC's ladder opens as a document window.
            Assert.Equal(WeifenLuo.WinFormsUI.Docking.DockState.Document, plc.thisLadFrm.DockState);
            // A new project starts with an empty ladder and nothing to save.
            Assert.Equal("", Nodes(plc));
            Assert.False(XCPProject.IsNeedSave(PrjChangeEnum.XCPProject));
        }

        [Fact]
        public void ProjectOpensFromTheFileMenuTheRecentListAndADropOnTheWindow()
        {
            string file = Path.Combine(dir, "open.xcp");
            Write(XCPProject.ActivePLC, "LD X2\r\nOUT Y2");
            string nodes = Nodes(XCPProject.ActivePLC);
            Assert.True(XCPProject.Save(file, SaveModeEnum.SourceCode, false, false));
            // Runs after each route: it checks the path and ladder, then empties the project so
            // the next route really has to open the file.
            Action opened = () =>
            {
                Assert.Equal(file, XCPProject.PrjSavePath);
                Assert.Equal(nodes, Nodes(Assert.Single(XCPProject.MultiPLC)));
                XCPProject.InitXCPProject();
            };

            Dialogs(() => Ui.Menu("toolMnuOpenPrj"), Type(file));
            opened();
            // The open dialog's file name is cleared after use, so the next open starts with an
            // empty name.
            Assert.Equal("", Ui.Field<OpenFileDialog>(program.Main, "openPrjDlg").FileName);

            // Reload reads the stored settings again, so the check sees what was written and not
            // only the copy in memory.
            PeltaRo.XCPApp.Properties.Settings.Default.Reload();
            Assert.Equal(file, PeltaRo.XCPApp.Properties.Settings.Default.XCPPrjPath.Cast<string>().Last());
            ToolStripItem recent = Ui.Field<ToolStripMenuItem>(program.Main, "toolMnuRecentPrj").DropDownItems[0];
            // Recent entries are numbered from 1 ahead of the path.
            Assert.Equal("1." + file, recent.Text);
            recent.PerformClick();
            opened();

            MethodInfo on = typeof(Form).GetMethod("OnDragEnter", BindingFlags.NonPublic | BindingFlags.Instance);
            // The .xcp file gets Link on drag enter and the same name with .txt gets None, so only
            // project files are accepted for a drop.
            foreach (string name in new[] { file, Path.ChangeExtension(file, "txt") })
            {
                DragEventArgs drag = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { name }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                on.Invoke(program.Main, new object[] { drag });
                Assert.Equal(name == file ? DragDropEffects.Link : DragDropEffects.None, drag.Effect);
            }
            // OnDragDrop is protected, so it is invoked by reflection with the .xcp file; the drop
            // must open it like the other two routes.
            typeof(Form).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(program.Main,
                new object[] { new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.All, DragDropEffects.Link) });
            opened();
        }

        [Fact]
        public void SavingAFileOfAnotherFormatVersionAsksFirstAndKeepsTheOldFileAsBak()
        {
            string file = Path.Combine(dir, "v16.xcp"), bak = file + ".bak";
            Assert.True(XCPProject.Save(file, SaveModeEnum.SourceCode, false, false));
            // The saved project is a zip; its FileVersion in PrjInfo.XMD is lowered from 1.7 to
            // 1.6 so the file looks written in another format version.
            Zip(file, "PrjInfo.XMD", x => x.Replace("<FileVersion>1.7<", "<FileVersion>1.6<"));
            byte[] old = File.ReadAllBytes(file);
            // Opening a file of another version keeps its bytes in file + ".bak"; the .bak is
            // deleted so the saves below show whether they make one.
            Assert.True(XCPProject.Open(file, false));
            Assert.Equal(old, File.ReadAllBytes(bak));
            File.Delete(bak);
            // The question shows this program's version 1.7 and the file's 1.6, each on its own
            // line, then the save question.
            string ask = MultiLanguage.LangXCPProject.CurAppSaveFileVer + "1.7\r\n" + MultiLanguage.LangXCPProject.OpenSaveFileVer + "1.6\r\n" + MultiLanguage.LangXCPProject.AskNeedSave;

            // Cancel leaves the file as it was and writes no .bak.
            Assert.Equal(ask, Dialogs(() => Ui.Menu("toolMnuSave"), DialogResult.Cancel)[0]);
            Assert.Equal(old, File.ReadAllBytes(file));
            Assert.False(File.Exists(bak));

            // OK keeps the old bytes as .bak and writes the file in version 1.7.
            Assert.Equal(ask, Dialogs(() => Ui.Menu("toolMnuSave"), DialogResult.OK)[0]);
            Assert.Equal(old, File.ReadAllBytes(bak));
            Assert.Contains("<FileVersion>1.7<", Zip(file, "PrjInfo.XMD", x => x));

            string copy = Path.Combine(dir, "copy.xcp");
            // Save As asks for a path although one is set; the copy then becomes the project's
            // path.
            Dialogs(() => Ui.Menu("toolMnuSaveAs"), Type(copy));
            Assert.Equal(copy, XCPProject.PrjSavePath);
            Assert.True(File.Exists(copy));
        }

        [Fact]
        public void CloseAsksToSaveAChangedProject()
        {
            Write(XCPProject.ActivePLC, "LD X3\r\nOUT Y3");
            // Cancel keeps the project open with its PLC.
            Dialogs(() => Ui.Menu("toolMnuCloseProject"), DialogResult.Cancel);
            Assert.Single(XCPProject.MultiPLC);
            // No closes it without saving, leaving no PLC and no active PLC.
            Dialogs(() => Ui.Menu("toolMnuCloseProject"), DialogResult.No);
            Assert.Empty(XCPProject.MultiPLC);
            Assert.Null(XCPProject.ActivePLC);
        }

        [Fact]
        public void CloseLocksAStoppedPLCAgainWhenTheProjectHasItsPassword()
        {
            // The simulator is set up on a serial link first; the test then gives the project a
            // lock password and presets two simulated registers.
            sim.Serial();
            XCPProject.ActivePLC.Data.LockPsw = "123456";
            sim.Device.Regs[0x4429] = 0x3132;
            sim.Device.Regs[0x4400] = 1;
            Ui.Menu("toolMnuCloseProject");
            Assert.Empty(XCPProject.MultiPLC);
            // Closing is expected to set this coil on the simulated device; it is cleared again so
            // later tests find it off.
            Assert.True(sim.Device.Coils[0x7402]);
            sim.Device.Coils[0x7402] = false;
        }

        [Fact]
        public void PLCsAreAddedRenamedAndDeletedFromTheProjectTree()
        {
            PrjTreeForm tree = PrjTreeForm.GetInstance(false);
            TreeView view = Ui.Field<TreeView>(tree, "treeVPrj");
            // Finds the PLC's node among the roots and their direct children, right-clicks it
            // through the protected OnNodeMouseClick so the context menu belongs to that node, and
            // returns the menu item with the given text.
            Func<PLC, string, ToolStripItem> menu = (plc, item) =>
            {
                TreeNode node = view.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).First(n => n.Text == plc.Info.Name);
                typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0) });
                return Ui.Field<ContextMenuStrip>(tree, "MnuTreeV").Items.Cast<ToolStripItem>().First(i => i.Text == item);
            };
            MultiLanguage.LangPrjTreeFormStruct lang = MultiLanguage.LangPrjTreeForm;
            PLC first = XCPProject.ActivePLC;
            // Each Add PLC opens the model dialog; the new PLCs are named PLC2 and PLC3 in turn.
            Dialogs(() => menu(first, lang.AddPLC).PerformClick(), Ui.Model("XCP-32"));
            Dialogs(() => menu(first, lang.AddPLC).PerformClick(), Ui.Model("XCP-16"));
            Assert.Equal(new[] { "PLC1", "PLC2", "PLC3" }, XCPProject.MultiPLC.Select(p => p.Info.Name));
            PLC second = XCPProject.MultiPLC[1];

            // Renamed as a user does: a right click on its node, Rename, the name typed.
            Action<PLC> rename = plc =>
            {
                ContextMenuStrip strip = Ui.Field<ContextMenuStrip>(tree, "MnuTreeV");
                TreeNode node = view.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).First(n => n.Text == plc.Info.Name);
                node.EnsureVisible();
                program.Main.Activate();
                Ui.Pump(300);
                // A point 5 pixels into the node and halfway down, in screen coordinates for
                // xdotool; click 3 is the right button.
                Point p = view.PointToScreen(new Point(node.Bounds.X + 5, node.Bounds.Y + node.Bounds.Height / 2));
                Process.Start("xdotool", "mousemove " + p.X + " " + p.Y + " click 3").WaitForExit();
                // The real click arrives asynchronously, so this waits up to 50 times 100 ms for
                // the context menu, and below for the label's edit box.
                for (int i = 0; i < 50 && !strip.Visible; i++) Ui.Pump(100);
                // Clicks 10 by 5 pixels inside the Rename item's bounds.
                Ui.Click(strip, strip.Items.Cast<ToolStripItem>().First(i => i.Text == lang.EditPLCName).Bounds.Location + new Size(10, 5));
                for (int i = 0; i < 50 && !view.Controls.OfType<TextBox>().Any(t => t.Visible); i++) Ui.Pump(100);
            };
            rename(second);
            Ui.Type("Pump");
            Ui.Key("Return");
            Assert.Equal("Pump", second.Info.Name);
            Assert.StartsWith("Pump", second.thisLadFrm.Text);
            rename(second);
            // An existing name is typed inside Dialogs: the error message is answered OK and the
            // old name stays.
            List<string> texts = Dialogs(() => { Ui.Type("PLC1"); Ui.Key("Return"); }, DialogResult.OK);
            Assert.Equal(lang.EditPLCNameErr, texts[0]);
            Assert.Equal("Pump", second.Info.Name);

            // The PLC to delete is made active first, to check that the delete moves the active
            // PLC to one still in the project.
            XCPProject.ActivePLC = second;
            Dialogs(() => menu(second, lang.DelPLC).PerformClick(), DialogResult.OK);
            Assert.Equal(new[] { "PLC1", "PLC3" }, XCPProject.MultiPLC.Select(p => p.Info.Name));
            Assert.Contains(XCPProject.ActivePLC, XCPProject.MultiPLC);
            // Deleting a PLC marks the project as needing save.
            Assert.True(XCPProject.IsNeedSave(PrjChangeEnum.XCPProject));
        }

        [Fact]
        public void ModelIsChangedFromTheFileMenuAndTheStatusBar()
        {
            // The status bar item shows the PLC name and its model, joined by a colon.
            ToolStripItem bar = Ui.Field<ToolStripItem>(program.Main, "SBarSerialInfo");
            Dialogs(() => Ui.Menu("toolMnuChangePLCSerial"), Ui.Model("XCP-16"));
            Assert.Equal("PLC1:XCP-16", bar.Text);
            Assert.True(XCPProject.IsNeedSave(PrjChangeEnum.SerialInfo));
            // A double click on the status item through the protected OnDoubleClick opens the same
            // model dialog.
            Dialogs(() => typeof(ToolStripItem).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty }), Ui.Model("XCP-32"));
            Assert.Equal("PLC1:XCP-32", bar.Text);
        }

        [Fact]
        public void ChangeIsBackedUpOnTheTimerAndTheBackupGivesTheProjectBack()
        {
            int time = AppConfig.Backup_LadTime;
            // The backup interval is set to 1 so the backup timer fires within the test's wait;
            // the original value is put back in finally.
            AppConfig.Backup_LadTime = 1;
            try
            {
                Timer timer = Ui.Field<Timer>(program.Main, "timerBackup");
                // The timer is off while the program is written, so no backup is taken before the
                // count is read.
                timer.Enabled = false;
                Write(XCPProject.ActivePLC, "LD X4\r\nOUT Y4");
                string nodes = Nodes(XCPProject.ActivePLC);
                int count = XCPProject.BackupInfo.FileList.Count;
                timer.Enabled = true;
                // Polls up to 100 times 100 ms until a new backup file is listed.
                for (int i = 0; i < 100 && XCPProject.BackupInfo.FileList.Count == count; i++) Ui.Pump(100);
                string backup = XCPProject.BackupInfo.FileList.Last();
                Assert.Equal(count + 1, XCPProject.BackupInfo.FileList.Count);
                // A fresh info object read from its file shows that the new backup was written to
                // disk, not only listed in memory.
                XCPProject.SeriableBackupInfo info = new XCPProject.SeriableBackupInfo(null);
                Assert.Equal(ErrCodeEnum.OK, info.ReadFromFile(false));
                Assert.Equal(backup, info.FileList.Last());

                AppConfig.Backup_LadTime = time;
                // IsSuccessClose false stands for an unclean exit, so Restore offers the last
                // backup; finally sets it back to true.
                XCPProject.BackupInfo.IsSuccessClose = false;
                Write(XCPProject.ActivePLC, "LD X5\r\nOUT Y5");
                Assert.True(XCPProject.IsNeedSave(PrjChangeEnum.ProgramEdit));
                // OK accepts the restore and the second dialog is answered No; the project then
                // holds the backed-up X4 program, not the X5 edit.
                Dialogs(() => XCPProject.Restore(), DialogResult.OK, DialogResult.No);
                Assert.Equal(nodes, Nodes(Assert.Single(XCPProject.MultiPLC)));
            }
            finally
            {
                AppConfig.Backup_LadTime = time;
                XCPProject.BackupInfo.IsSuccessClose = true;
            }
        }

        [Fact]
        public void EveryPartOfAPLCIsSavedAndOpenedAgain()
        {
            string file = Path.Combine(dir, "parts.xcp");
            PLC plc = XCPProject.ActivePLC;
            FreeMoniStruct moni;
            Assert.True(EditFreeMoniForm.InitFreeMoniStruct("D100", 0, 0, out moni));
            plc.FreeMoniList.Add(moni);
            InitRegValStruct init = new InitRegValStruct();
            // Two D registers from 10 with only the second value set, so the reopened array must
            // be {0, 7}.
            init.InitRegVal(10, 2, InternalRegTypeEnum.D);
            init.ValArr[1] = 7;
            plc.Data.InitRegData.Add(init);
            plc.Info.DComment = "line one\r\nline two";
            TBOXDev box = new TBOXDev { DeviceName = "Box" };
            XCPProject.IPDevices.Add(box);
            plc.CommMode.Mode = PeltaRo.XCPApp.Communication.CommModeEnum.UDP;
            // The PLC reaches the device over UDP; after the open it has to point to the very
            // object in the project's device list, not to a copy.
            plc.CommMode.Device = box;
            FuncBlock fb = new FuncBlock();
            fb.Info.FuncBlockName = "Scale";
            fb.SourceCode += "/* scale */";
            // Imported with its source text, which is checked again after the open.
            plc.FuncBlocks.ImportFuncBlock(fb);
            SequenceBlock sb = new SequenceBlock(plc, 0) { Comment = "fill" };
            sb.Items.Add(SequenceBlock.UserBlockItem.Create(plc, SequenceBlock.UserBlockItemTypeEnum.Common));
            plc.SequenceBlocks.SBlocks.Add(sb);
            T_MSG_ConfigBlock cfg = new T_MSG_ConfigBlock(plc, "K0") { Phone = "123" };
            plc.ConfigBlocks.ConfigBlocks.Add(cfg);
            // What a download compiled: a source save keeps none of it.
            plc.Data.CFuncName_InstCodeTbl = new List<CFuncName_InstCode> { new CFuncName_InstCode { FuncBlockName = "Scale" } };
            Assert.True(XCPProject.Save(file, SaveModeEnum.SourceCode, false, false));
            // Reading the entry first makes the test stop here if the save wrote no sequence block
            // file for PLC1.
            Zip(file, "PLC1/SequenceBlockList.XMD", x => x);

            Assert.True(XCPProject.Open(file, false));
            plc = XCPProject.ActivePLC;
            Assert.Equal("D100", Assert.Single(plc.FreeMoniList).Val);
            Assert.Equal(new short[] { 0, 7 }, Assert.Single(plc.Data.InitRegData).ValArr);
            Assert.Equal("line one\r\nline two", plc.Info.DComment);
            Assert.Equal("Box", Assert.Single(XCPProject.IPDevices).DeviceName);
            Assert.Same(XCPProject.IPDevices[0], plc.CommMode.Device);
            Assert.Contains("/* scale */", Assert.Single(plc.FuncBlocks.FuncBlocks).SourceCode);
            Assert.Equal("fill", Assert.Single(plc.SequenceBlocks.SBlocks).Comment);
            Assert.Single(plc.SequenceBlocks.SBlocks[0].Items);
            Assert.Empty(plc.Data.CFuncName_InstCodeTbl);
            Assert.Equal("123", ((T_MSG_ConfigBlock)Assert.Single(plc.ConfigBlocks.ConfigBlocks)).Phone);

            // With the sequence block entry removed the project still opens, now with no sequence
            // blocks.
            Zip(file, "PLC1/SequenceBlockList.XMD", x => null);
            Assert.True(XCPProject.Open(file, false));
            Assert.Empty(XCPProject.ActivePLC.SequenceBlocks.SBlocks);
        }
    }
}
