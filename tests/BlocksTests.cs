/*
 * UI tests that drive the running WinForms program through its real menus, tree, ladder grid and
 * dialogs, then check the blocks these create, the source they keep, how they survive a save and
 * reopen, and what a download writes to the simulated device. Dialogs answers the modal dialogs an
 * action opens, in order, from a timer that ticks on the UI thread. TreeMenu reaches private
 * PrjTreeForm methods by reflection to build and click a node's context menu. Reopen does a
 * save-and-open round trip. Each test starts from the fixtures' shared program, and Dispose puts
 * it back, so tests do not see one another's blocks.
 */
using System;
using System.Collections.Generic;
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
using Xunit;

namespace PeltaRo.Tests
{
    /// <summary>C function blocks, the C function library, config blocks and sequence blocks.</summary>
    [Collection("Program")]
    public class BlocksTests : IDisposable, IClassFixture<PLCSimFixture>
    {
        /// <summary>
        /// The fixture of the "Program" collection; its Main form gives the tool bar and menu items
        /// the tests click.
        /// </summary>
        private readonly ProgramFixture program;
        /// <summary>
        /// The simulated device a download goes to; the download tests set it up with Serial and
        /// then read the files it received.
        /// </summary>
        private readonly PLCSimFixture sim;
        /// <summary>
        /// The project file Reopen saves to and opens from; Dispose deletes it after each test.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "BlocksTests.xcp");

        public BlocksTests(ProgramFixture program, PLCSimFixture sim) { this.program = program; this.sim = sim; }

        /// <summary>
        /// xUnit makes a new instance per test, so this runs after every test. The program is
        /// restarted first; the editor forms of any function blocks still listed are closed over a
        /// copy of the list, and then the list is cleared.
        /// </summary>
        public void Dispose()
        {
            // Back to the program as at its start, with the default PLC.
            ProgramFixture.StartAgain();
            foreach (FuncBlock f in XCPProject.FuncBlocks.FuncBlocks.ToList()) f.CloseForm();
            XCPProject.FuncBlocks.FuncBlocks.Clear();
            File.Delete(file);
            // Lets queued window messages run before the next test begins.
            Ui.Pump(200);
        }

        /// <summary>
        /// Puts text into the control that Ui.Field finds on the form under the given name.
        /// </summary>
        private static void Set(Form f, string box, string text) { Ui.Field<Control>(f, box).Text = text; }

        /// <summary>
        /// Runs the call; each dialog it shows, one after the other (nested ones too), is handed to
        /// the next step and then closed with OK unless the step closed it.
        /// </summary>
        private static void Dialogs(Action call, params Action<Form>[] steps)
        {
            // Each modal dialog takes the next step in the order given; once the steps run out,
            // later dialogs are left alone.
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            // Dialogs that have been given a step and are still shown. Leaving them out keeps a
            // dialog from getting a second step and lets the tick find a nested dialog opened on
            // top of it.
            HashSet<Form> busy = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread, so it keeps firing while call sits in a
            // modal dialog's message loop.
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                // The last visible modal form that has no step yet; when a dialog opens another,
                // this is the innermost one.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal && !busy.Contains(x));
                if (f == null || queue.Count == 0) return;
                busy.Add(f);
                // Once the dialog is hidden, it leaves busy and the handler detaches itself, so a
                // dialog shown again can take a new step.
                EventHandler gone = null;
                gone = (o, a) => { if (!f.Visible) { busy.Remove(f); f.VisibleChanged -= gone; } };
                f.VisibleChanged += gone;
                // The step is dequeued in the tick, so a later tick cannot hand out the same step
                // while this one is still waiting to run.
                Action<Form> step = queue.Dequeue();
                // Run from the message loop, so that the dialogs it opens are seen by later ticks.
                f.BeginInvoke((Action)(() =>
                {
                    // A dialog shown again keeps its last result under Mono.
                    f.DialogResult = DialogResult.None;
                    // The step may open nested dialogs. Their modal loops run inside this call,
                    // and the timer answers them with the following steps.
                    step(f);
                    // A step that set no result gets OK, which closes the dialog; a step that set
                    // Cancel or OK itself is left as it is.
                    if (f.DialogResult == DialogResult.None) f.DialogResult = DialogResult.OK;
                }));
            };
            t.Start();
            // The timer stops even when call throws, so it cannot answer dialogs of a later test.
            try { call(); } finally { t.Stop(); }
            // Every step must have been used: an action that opened fewer dialogs than there are
            // steps fails here.
            Assert.Empty(queue);
        }

        /// <summary>Clicks the button of the dialog that has this text.</summary>
        private static void Press(Control c, string text)
        {
            // Depth-first walk over the control tree from c. The first Button whose text matches
            // exactly is clicked, and the walk stops there.
            Stack<Control> all = new Stack<Control>(new[] { c });
            while (all.Count > 0)
            {
                Control x = all.Pop();
                if (x is Button && x.Text == text) { ((Button)x).PerformClick(); return; }
                foreach (Control y in x.Controls) all.Push(y);
            }
            // No button with this text anywhere under c.
            throw new ArgumentException(text);
        }

        /// <summary>
        /// Closes the step's dialog with OK. A refused step keeps it open with an error: it is then
        /// cancelled, and the error is returned.
        /// </summary>
        private static string Ok(Form f)
        {
            // Setting OK asks the dialog to close, and the pump lets its check run; a non-null
            // result from Answer is the refusal's error message.
            string err = ProgramFixture.Answer(() => { f.DialogResult = DialogResult.OK; Ui.Pump(300); }, DialogResult.OK);
            // A refused dialog has stayed open; Cancel closes it, and because the result is no
            // longer None, Dialogs' wrapper does not set OK again.
            if (err != null) f.DialogResult = DialogResult.Cancel;
            return err;
        }

        /// <summary>Fills an inverter step's dialog: run command K1 and one parameter row.</summary>
        private static void InverterStep(Form f, string addr, string value)
        {
            // Single throws unless exactly one radio button in pnlWrite reads K1.
            Ui.Field<Panel>(f, "pnlWrite").Controls.OfType<RadioButton>().Single(r => r.Text == "K1").Checked = true;
            // Add makes grid row 0. Column 1 takes the address and column 2 the value: "2001" and
            // "5000" later download as "REGW K1 H2001 K5000 K2".
            Press(f, "Add");
            Ui.Field<DataGridView>(f, "DG")[1, 0].Value = addr;
            Ui.Field<DataGridView>(f, "DG")[2, 0].Value = value;
        }

        /// <summary>A free communication config block at D200 from the tool bar menu, with one item of that data.</summary>
        private void FreeCommBlock(string data)
        {
            // Three dialogs in turn. The block dialog is given D200, and its Add opens the item
            // dialog, which takes the data and is closed with OK by Dialogs. The dialog that
            // follows is cancelled; the ladder test notes that this leaves the port's free
            // communication setup for later.
            Dialogs(() => Ui.Field<ToolStripMenuItem>(program.Main, "toolMnuItemT_FCOMM").PerformClick(),
                f => { Set(f, "txtPLCAddr", "D200"); Press(f, "Add"); },
                f => Set(f, "txtData", data),
                f => f.DialogResult = DialogResult.Cancel);
        }

        /// <summary>
        /// Acts like a right-click on the tree: the PLC's node of that type is found, or its child
        /// at that index when child is not negative, and the menu item with exactly that text is
        /// clicked.
        /// </summary>
        private static void TreeMenu(PLC plc, TreeNodeEnum type, string item, int child = -1)
        {
            PrjTreeForm tree = PrjTreeForm.GetInstance(false);
            // GetTreeNode is chosen by its (PLC, TreeNodeEnum) signature, so another overload of
            // that name cannot be picked.
            MethodInfo get = typeof(PrjTreeForm).GetMethod("GetTreeNode", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(PLC), typeof(TreeNodeEnum) }, null);
            TreeNode node = (TreeNode)get.Invoke(tree, new object[] { plc, type });
            if (child >= 0) node = node.Nodes[child];
            // InitMnuTreeV fills MnuTreeV for this node and PLC, so the menu items exist before
            // one is searched for.
            typeof(PrjTreeForm).GetMethod("InitMnuTreeV", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { node, plc });
            Ui.Field<ContextMenuStrip>(tree, "MnuTreeV").Items.Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick();
            // Lets the clicked item's work finish before the test checks its result.
            Ui.Pump(200);
        }

        /// <summary>Opens the block's editor and types the code at the start of its body.</summary>
        private static TextBox TypeInBody(FuncBlock fb, string code)
        {
            // The pump lets the editor form load its text before the caret is placed.
            fb.ShowForm();
            Ui.Pump(300);
            TextBox editor = Ui.Field<TextBox>(fb.FuncBlockFrm, "txtEditor");
            editor.Focus();
            // The caret goes just after the first '{', which opens the body after the protected
            // header. This relies on the editor's text lining up with SourceCode.
            editor.Select(fb.SourceCode.IndexOf('{') + 1, 0);
            Ui.Type(code);
            return editor;
        }

        private PLC Reopen()
        {
            // The project is saved as source code and opened again. ActivePLC then holds the
            // reopened PLC, so callers must replace the PLC object they had.
            Assert.True(XCPProject.Save(file, SaveModeEnum.SourceCode, false, false));
            Assert.True(XCPProject.Open(file, false));
            Ui.Pump(300);
            return XCPProject.ActivePLC;
        }

        /// <summary>
        /// Turns CRLF into LF, so the comparisons hold whichever line ends the code writes.
        /// </summary>
        private static string Lf(string s) { return s.Replace("\r\n", "\n"); }

        [Fact]
        public void FunctionBlockMadeInTheTreeIsEditedInItsEditorUsedInTheLadderAndComesBackWithTheProject()
        {
            PLC plc = XCPProject.ActivePLC;
            Dialogs(() => TreeMenu(plc, TreeNodeEnum.FuncBlockList, MultiLanguage.LangPrjTreeForm.AddNewFuncB),
                f => { Set(f, "txtName", "add1"); Set(f, "txtComment", "adds one"); });
            FuncBlock fb = Assert.Single(plc.FuncBlocks.FuncBlocks);
            // The name typed as "add1" is stored in capitals and registered under that name in the
            // project's list.
            Assert.Equal("ADD1", fb.Info.FuncBlockName);
            Assert.Same(fb, XCPProject.FuncBlocks.GetFuncBlock("ADD1"));

            TextBox editor = TypeInBody(fb, "W[0]++;");
            Assert.Contains("void ADD1( WORD W , BIT B )\n{W[0]++;", Lf(fb.SourceCode));
            // A key in the protected header opens the block's information instead.
            editor.Select(10, 0);
            Dialogs(() => Ui.Type("x"), f => Set(f, "txtVersion", "2.0"));
            Assert.DoesNotContain("x", fb.SourceCode.Substring(0, fb.HeadLength));
            Assert.Contains("Version:            2.0\n", Lf(fb.SourceCode));
            Assert.Contains("{W[0]++;", fb.SourceCode);
            // Compiled from the editor: the compiler's errors come in the output window.
            TextBox output = Ui.Field<TextBox>(OutPutForm.GetInstance(), "txtOutPut");
            // A successful compile leaves ADD1.r30 in the project's function block folder.
            Ui.Field<ToolStripButton>(fb.FuncBlockFrm, "toolBtnCompile").PerformClick();
            Assert.True(File.Exists(Utility.Path_PrjFuncBlcoks + "ADD1.r30"));
            editor.Focus();
            Ui.Pump(100);
            editor.Select(fb.SourceCode.IndexOf("++;") + 3, 0);
            Ui.Type(" W[1] = ;");
            Ui.Field<ToolStripButton>(fb.FuncBlockFrm, "toolBtnCompile").PerformClick();
            Assert.Contains("[Error(ccom):ADD1.c,line 10] expected expression", output.Text);

            // The ladder cell at row 0, column 0 gets the block's name with D0 and M0 as its
            // operands.
            plc.thisLadFrm.EditOneInst("ADD1 D0 M0", 0, 0);
            Assert.True(plc.XCLad[0, 0].IsCFuncNode(plc));
            string source = fb.SourceCode;

            plc = Reopen();
            fb = Assert.Single(plc.FuncBlocks.FuncBlocks);
            Assert.Equal(Lf(source), Lf(fb.SourceCode));
            Assert.Equal("adds one", fb.Info.Comment);
            Assert.True(plc.XCLad[0, 0].IsCFuncNode(plc));
            // The reopened node lists its instruction with tab-separated operands.
            Assert.Equal("ADD1\tD0\tM0", plc.XCLad[0, 0].GetStrInstList());
        }

        [Fact]
        public void FunctionBlockWritingABitUnderAConditionCompiles()
        {
            PLC plc = XCPProject.ActivePLC;
            Dialogs(() => TreeMenu(plc, TreeNodeEnum.FuncBlockList, MultiLanguage.LangPrjTreeForm.AddNewFuncB), f => Set(f, "txtName", "BIT1"));
            FuncBlock fb = Assert.Single(plc.FuncBlocks.FuncBlocks);
            // The code is typed into the body, then compiled; the .r30 file shows that the compile
            // succeeded.
            TypeInBody(fb, "if (B[0]==1) B[1]=1;");
            Ui.Field<ToolStripButton>(fb.FuncBlockFrm, "toolBtnCompile").PerformClick();
            Assert.True(File.Exists(Utility.Path_PrjFuncBlcoks + "BIT1.r30"));
        }

        [Fact]
        public void FunctionBlockExportedEncryptedComesBackFromItsFileAndIsChosenForASecondPLC()
        {
            MultiLanguage.LangPrjTreeFormStruct Lang = MultiLanguage.LangPrjTreeForm;
            PLC plc = XCPProject.ActivePLC;
            string fcb = Path.Combine(Path.GetTempPath(), "SUB1.FCB");
            File.Delete(fcb);
            Dialogs(() => TreeMenu(plc, TreeNodeEnum.FuncBlockList, Lang.AddNewFuncB), f => Set(f, "txtName", "SUB1"));
            string source = plc.FuncBlocks[0].SourceCode;
            Dialogs(() => TreeMenu(plc, TreeNodeEnum.FuncBlockList, Lang.ExportFuncB, 0),
                f => Ui.Field<CheckBox>(f, "chkEncrypt").Checked = true,
                f => { Ui.Type(fcb); Press(f, "Save"); });
            // An encrypted export does not hold the function's header in readable text.
            Assert.DoesNotContain("SUB1(", File.ReadAllText(fcb));

            // The empty step lets Dialogs close the confirmation with OK.
            Dialogs(() => TreeMenu(plc, TreeNodeEnum.FuncBlockList, Lang.RemoveFuncBFromPrj, 0), f => { });
            Assert.Empty(XCPProject.FuncBlocks.FuncBlocks);
            Dialogs(() => TreeMenu(plc, TreeNodeEnum.FuncBlockList, Lang.IncFuncBFromDisk), f => { Ui.Type(fcb); Press(f, "Open"); });
            FuncBlock fb = Assert.Single(plc.FuncBlocks.FuncBlocks);
            Assert.Equal(Lf(source), Lf(fb.SourceCode));
            Assert.True(fb.Info.IsEncrypt);

            // Ui.Model gives the step that picks the model in the add-PLC dialog.
            Dialogs(() => MainForm.AddOnePLC(), Ui.Model("XCP-32"));
            PLC plc2 = XCPProject.MultiPLC[1];
            Assert.Equal(0, plc2.FuncBlocks.Count);
            Dialogs(() => TreeMenu(plc2, TreeNodeEnum.FuncBlockList, Lang.IncFuncBFromPrj), f => Ui.Field<CheckedListBox>(f, "lstFuncBlocks").SetItemChecked(0, true));
            // Including from the project gives the second PLC the same block object, not a copy.
            Assert.Same(fb, Assert.Single(plc2.FuncBlocks.FuncBlocks));
            File.Delete(fcb);
        }

        [Fact]
        public void LibraryFunctionFromTheToolBarMenuJoinsThePLCAndIsCalledFromTheLadder()
        {
            PLC plc = XCPProject.ActivePLC;
            // The library's menu items read name, then a description; the item is found by its
            // name at the start of its text.
            ToolStripItem item = Ui.Field<ToolStripDropDownButton>(program.Main, "toolBtnCFuncLib").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.StartsWith("LIMITW"));
            Assert.Equal("LIMITW    W[0] kept between W[1] and W[2]", item.Text);
            item.PerformClick();
            FuncBlock fb = Assert.Single(plc.FuncBlocks.FuncBlocks);
            Assert.Equal("LIMITW", fb.Info.FuncBlockName);
            Assert.Contains("if (W[0] < W[1]) W[0] = W[1];", fb.SourceCode);
            plc.thisLadFrm.EditOneInst("LIMITW D10 M0", 0, 0);
            Assert.True(plc.XCLad[0, 0].IsCFuncNode(plc));
        }

        /// <summary>
        /// Raises the ladder's private double-click handler on the chosen cell. The click's x lies
        /// 10 pixels past the row headers, so it lands in a cell rather than in a header.
        /// </summary>
        private void DoubleClick(PLC plc, int row, int col)
        {
            plc.thisLadFrm.DG.CurrentCell = plc.thisLadFrm.DG[col, row];
            typeof(LadForm).GetMethod("DG_MouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(plc.thisLadFrm, new object[] { null, new MouseEventArgs(MouseButtons.Left, 2, plc.thisLadFrm.DG.RowHeadersWidth + 10, 10, 0) });
        }

        [Fact]
        public void ConfigBlocksMadeFromTheLadderAndTheToolBarAreEditedAndComeBackWithTheProject()
        {
            PLC plc = XCPProject.ActivePLC;
            // A message block from its node typed in the ladder.
            plc.thisLadFrm.EditOneInst("T_MSG K5", 0, 0);
            // The dialog opens from the T_MSG node. Afterwards the node's operand K5 has become
            // K0, the number of the block that was made.
            Dialogs(() => DoubleClick(plc, 0, 0), f => { Set(f, "txtPhone", "13800001111"); Set(f, "txtInfo", "Temp {D10} high"); Set(f, "txtPLCAddr", "D100"); });
            Assert.Equal("T_MSG\tK0", plc.XCLad[0, 0].GetStrInstList());
            T_MSG_ConfigBlock msg = (T_MSG_ConfigBlock)plc.ConfigBlocks.GetConfigBlock("T_MSG\tK0");
            // The last line of the block's instruction list.
            Assert.Equal("MRGW HFF HC350 K17 D100 K2", msg.ToString().Split('\n').Last());

            // A free communication block from the tool bar menu; its port is not set up for free
            // communication, which is left for later.
            plc.thisLadFrm.DG.CurrentCell = plc.thisLadFrm.DG[0, 1];
            FreeCommBlock("H01,H03,\"AB\"");
            Assert.Equal("T_COMM\tK1", plc.XCLad[1, 0].GetStrInstList());
            // Edited again from its node: a CRC of the four bytes is added.
            Dialogs(() => DoubleClick(plc, 1, 0),
                f => { Ui.Field<DataGridView>(f, "DG").CurrentCell = Ui.Field<DataGridView>(f, "DG")[0, 0]; Press(f, "Add"); },
                f => { Ui.Field<ComboBox>(f, "combSel").SelectedIndex = 1; Ui.Field<RadioButton>(f, "rdoCRC").Checked = true; Set(f, "txtCheckReg", "D200"); Ui.Field<NumericUpDown>(f, "numCheck").Value = 4; },
                f => f.DialogResult = DialogResult.Cancel);

            plc = Reopen();
            // The reopened project lists T_COMM K1 ahead of T_MSG K0.
            Assert.Equal(new[] { "T_COMM\tK1", "T_MSG\tK0" }, plc.ConfigBlocks.ConfigBlocks.Select(c => c.Inst));
            Assert.Equal("Temp {D10} high", ((T_MSG_ConfigBlock)plc.ConfigBlocks.ConfigBlocks[1]).Info);
            FreeCommInfo comm = ((T_COMM_ConfigBlock)plc.ConfigBlocks.ConfigBlocks[0]).FreeCommInfo;
            Assert.Equal("D200", comm.PLCAddr);
            // With the CRC item added, the block uses D200 to D203 and D204 to D205.
            Assert.Equal(new[] { "D200 - D203", "D204 - D205" }, comm.GetUsedReg());
            Assert.IsType<CRCCheckout>(comm.FreeCommItems[1].CheckoutItem);
            Assert.True(plc.XCLad[1, 0].IsCfgFuncNode());
        }

        [Fact]
        public void ConfigBlockAddedFromTheTreeGoesToThePLCWhoseListWasRightClicked()
        {
            PLC plc = XCPProject.ActivePLC;
            Dialogs(() => MainForm.AddOnePLC(), Ui.Model("XCP-32"));
            PLC plc2 = XCPProject.MultiPLC[1];
            // The other PLC is made active, so the check below shows the block goes to the PLC
            // whose list was clicked, not to the active one.
            XCPProject.ActivePLC = plc2;
            plc.thisLadFrm.DG.CurrentCell = plc.thisLadFrm.DG[0, 0];
            Dialogs(() => TreeMenu(plc, TreeNodeEnum.CfgBlockList, MultiLanguage.LangPrjTreeForm.AddT_MSGCfgB),
                f => { Set(f, "txtPhone", "13800001111"); Set(f, "txtInfo", "Hi"); Set(f, "txtPLCAddr", "D100"); });
            Assert.Equal("T_MSG\tK0", plc.XCLad[0, 0].GetStrInstList());
            Assert.Empty(plc2.ConfigBlocks.ConfigBlocks);
        }

        [Fact]
        public void SequenceBlockWithTwoStepsIsAddedToTheLadderAndComesBackListedTheSame()
        {
            PLC plc = XCPProject.ActivePLC;
            plc.thisLadFrm.DG.CurrentCell = plc.thisLadFrm.DG[0, 0];
            // In the block dialog, each Add opens a common step, filled by the next two steps; Up
            // then moves a step, and the assert below shows the order after the move.
            Dialogs(() => Ui.Field<ToolStripButton>(program.Main, "toolBtnSequenceBlock").PerformClick(),
                f => { Set(f, "txtComment", "Fill"); Ui.Field<ToolStripItem>(f, "toolBtnAddCommonItem").PerformClick(); Ui.Field<ToolStripItem>(f, "toolBtnAddCommonItem").PerformClick(); Ui.Field<ToolStripItem>(f, "toolBtnUp").PerformClick(); },
                f => { Set(f, "txtSkip", "X1"); Set(f, "txtComment", "load"); Set(f, "txtInst", "MOV K5 D0"); },
                f => { Set(f, "txtComment", "count"); Set(f, "txtInst", "INC D1"); });
            SequenceBlock blk = Assert.Single(plc.SequenceBlocks.SBlocks);
            Assert.Equal(new[] { "INC D1", "MOV K5 D0" }, blk.Items.Select(i => i.Inst));
            // SBLOCK sits in column 11, and its end in row 3: rows 1 and 2 hold the two steps.
            Assert.Equal("SBLOCK\tK0", plc.XCLad[0, 11].GetStrInstList());
            Assert.Equal("SBLOCKE", plc.XCLad[3, 11].GetStrInstList());

            // A step is edited from its row in the ladder.
            Dialogs(() => DoubleClick(plc, 2, 11), f => Set(f, "txtInst", "MOV K7 D0"));
            plc = Reopen();
            blk = Assert.Single(plc.SequenceBlocks.SBlocks);
            Assert.Equal("Fill", blk.Comment);
            Assert.Equal(new[] { "|count|INC D1", "X1|load|MOV K7 D0" }, blk.Items.Select(i => i.Skip + "|" + i.Comment + "|" + i.Inst));
            Assert.Equal("SBLOCK\tK0", plc.XCLad[0, 11].GetStrInstList());
            Assert.Equal("SBLOCKE", plc.XCLad[3, 11].GetStrInstList());
            SequenceBlock.UserBlockItem item;
            // Ladder row 2 maps back to the block's second item.
            Assert.True(plc.SequenceBlocks.FindBlockItem(2, out item));
            Assert.Same(blk.Items[1], item);
        }

        [Fact]
        public void SequenceBlockConvertedFromTheListGetsItsStepRowsBeforeItsLinesAndSteps()
        {
            PLC plc = XCPProject.ActivePLC;
            plc.thisLadFrm.EditOneInst("LD X0", 0, 0);
            plc.thisLadFrm.DG.CurrentCell = plc.thisLadFrm.DG[1, 0];
            Dialogs(() => Ui.Field<ToolStripButton>(program.Main, "toolBtnSequenceBlock").PerformClick(),
                f => { Ui.Field<ToolStripItem>(f, "toolBtnAddCommonItem").PerformClick(); Ui.Field<ToolStripItem>(f, "toolBtnAddCommonItem").PerformClick(); },
                f => Set(f, "txtInst", "MOV K5 D0"),
                f => Set(f, "txtInst", "INC D1"));
            string[] list = { "LD X0", "SBLOCK K0", "SBLOCKE" };
            // Both conversions are done twice, so a second pass must give the same list and the
            // same ladder as the first.
            for (int i = 0; i < 2; i++)
            {
                program.Main.ToInst();
                Assert.False(plc.thisLadFrm.CurDGVisible);
                Assert.Equal(list, plc.thisLadFrm.txtInstList.Lines.Where(l => l != "").ToArray());
                program.Main.ToLad();
                Assert.True(plc.thisLadFrm.CurDGVisible);
                Assert.Equal("SBLOCKE", plc.XCLad[3, 11].GetStrInstList());
                Assert.Equal(NodeTypeEnum.ND_LIN, plc.XCLad[3, 0].NodeType);
                // Row 1 is the step row: it is empty in all 12 columns.
                Assert.All(Enumerable.Range(0, 12), c => Assert.Equal(NodeTypeEnum.ND_NONE, plc.XCLad[1, c].NodeType));
                // The row headers number rows 0 and 2 and leave the two step rows blank.
                Assert.Equal(new object[] { "0", "", "", "2" }, Enumerable.Range(0, 4).Select(r => plc.thisLadFrm.DG.Rows[r].HeaderCell.Value).ToArray());
            }
        }

        [Fact]
        public void FrequencyInverterStepTakesTheRunCommandChosenInItsDialog()
        {
            SequenceBlock.UserBlockItem item = SequenceBlock.UserBlockItem.Create(XCPProject.ActivePLC, SequenceBlock.UserBlockItemTypeEnum.FreqConv);
            // A refused step keeps its dialog open with an error: it is then cancelled.
            string err = ProgramFixture.Answer(() => Dialogs(() => item.ShowEditForm(), f =>
            {
                Ui.Field<Panel>(f, "pnlWrite").Controls.OfType<RadioButton>().Single(r => r.Text == "K1").Checked = true;
                f.DialogResult = DialogResult.OK;
                Ui.Pump(300);
                // A dialog still shown after OK has refused the step; it is cancelled so that
                // Dialogs can finish.
                if (f.Visible) f.DialogResult = DialogResult.Cancel;
            }), DialogResult.OK);
            Assert.Null(err);
            Assert.Equal("REGW K1 H2000 K1 K2", item.GetInstList().Trim());
        }

        private static bool Has(byte[] data, params byte[] part)
        {
            // Slides a window of part's length over data. With data of length 5 and part of length
            // 3, the starts tried are 0, 1 and 2. A part longer than data by two or more makes the
            // range's count negative, and Enumerable.Range throws.
            return Enumerable.Range(0, data.Length - part.Length + 1).Any(i => data.Skip(i).Take(part.Length).SequenceEqual(part));
        }

        [Fact]
        public void BlocksAreCompiledWithTheProgramAndDownloaded()
        {
            PLC plc = XCPProject.ActivePLC;
            // The simulator is set up for a serial download, with one register set beforehand as
            // the other download test does too.
            sim.Serial();
            sim.Device.Regs[0x4400] = 1;
            Dialogs(() => TreeMenu(plc, TreeNodeEnum.FuncBlockList, MultiLanguage.LangPrjTreeForm.AddNewFuncB), f => Set(f, "txtName", "INC1"));
            // Fills the new block's empty body with one statement, without going through the
            // editor.
            plc.FuncBlocks[0].SourceCode = plc.FuncBlocks[0].SourceCode.Replace("{\n\n}", "{\n\tW[0]++;\n}");
            plc.thisLadFrm.EditOneInst("LD X0", 0, 0);
            plc.thisLadFrm.EditOneInst("INC1 D0 M0", 0, 1);
            plc.thisLadFrm.EditOneInst("LD X2", 1, 0);
            plc.thisLadFrm.DG.CurrentCell = plc.thisLadFrm.DG[1, 1];
            Dialogs(() => Ui.Field<ToolStripMenuItem>(program.Main, "toolMnuItemT_MSG").PerformClick(), f => { Set(f, "txtPhone", "1380"); Set(f, "txtPLCAddr", "D100"); });
            plc.thisLadFrm.EditOneInst("LD X3", 2, 0);
            plc.thisLadFrm.DG.CurrentCell = plc.thisLadFrm.DG[1, 2];
            FreeCommBlock("H01,H03");
            plc.thisLadFrm.DG.CurrentCell = plc.thisLadFrm.DG[0, 3];
            Dialogs(() => Ui.Field<ToolStripButton>(program.Main, "toolBtnSequenceBlock").PerformClick(),
                f => Ui.Field<ToolStripItem>(f, "toolBtnAddCommonItem").PerformClick(),
                f => { Set(f, "txtSkip", "X1"); Set(f, "txtInst", "MOV K5 D0"); });

            // A null answer means the download finished without an error message.
            Assert.Null(ProgramFixture.Answer(() => Ui.Field<ToolStripMenuItem>(program.Main, "toolMnuDCode").PerformClick(), DialogResult.OK));
            byte[] blocks = sim.Device.Files[10];
            // Block 0 with one step: a common step, "LD X1" (instruction 1, one bit operand: X, 1)
            // and "MOV K5 D0" (instruction 54, a constant 5 and register D0).
            Assert.Equal(new byte[] { 0, 0, 1, 0, 0, 10, 0, 1, 0, 1, 4, 1, 1, 0, 0, 0, 0, 17, 0, 54, 0, 2, 1, 0, 5, 0, 0, 0, 0, 5, 8, 0, 0, 0, 0, 0 }, blocks);
            // This byte of file 1 must equal the sequence file's length, 36 bytes here.
            Assert.Equal(blocks.Length, sim.Device.Files[1][28]);
            // The message block's list in place of its node: its MRGW (91) with five operands.
            Assert.True(Has(sim.Device.Files[4], 91, 0, 5));
            // The free communication block: its frame function, then SEND (89) of its two bytes.
            string comm = plc.TempFuncBlocks[0].FuncBlockName;
            Assert.True(Has(sim.Device.Files[4], 89, 0, 3));
            Assert.Contains("INC1", System.Text.Encoding.ASCII.GetString(sim.Device.Files[5]));
            Assert.Contains(comm, System.Text.Encoding.ASCII.GetString(sim.Device.Files[5]));
        }

        [Fact]
        public void InverterAndFreeCommunicationStepsOfSeveralLinesPassTheCheckAndAreDownloaded()
        {
            PLC plc = XCPProject.ActivePLC;
            plc.thisLadFrm.DG.CurrentCell = plc.thisLadFrm.DG[0, 0];
            // Their dialogs write one instruction a line, with Mono's line end. Each step has its
            // own Dialogs, so that only Ok sees a refusal's message box.
            string[] err = new string[2];
            // Each step dialog is answered by its own Dialogs inside the block dialog's step. A
            // refusal's message box is therefore seen only by Ok.
            Dialogs(() => Ui.Field<ToolStripButton>(program.Main, "toolBtnSequenceBlock").PerformClick(), f =>
            {
                Dialogs(() => Ui.Field<ToolStripItem>(f, "toolBtnFreqConv").PerformClick(), g => { InverterStep(g, "2001", "5000"); err[0] = Ok(g); });
                Dialogs(() => Ui.Field<ToolStripItem>(f, "toolBtnFreeComms").PerformClick(),
                    g => { Press(g, "T_COMM ..."); err[1] = Ok(g); },
                    g => { Set(g, "txtPLCAddr", "D210"); Press(g, "Add"); },
                    g => Set(g, "txtData", "H01,H03"),
                    g => g.DialogResult = DialogResult.Cancel);
                // A block left without steps would be refused too.
                if (err[0] != null && err[1] != null) f.DialogResult = DialogResult.Cancel;
            });
            // Neither step was refused.
            Assert.Equal(new string[2], err);
            plc = Reopen();
            Assert.Equal(new[] { "FreqConv", "FreeComm" }, Assert.Single(plc.SequenceBlocks.SBlocks).Items.Select(i => i.Type.ToString()));
            sim.Serial();
            sim.Device.Regs[0x4400] = 1;
            Assert.Null(ProgramFixture.Answer(() => Ui.Field<ToolStripMenuItem>(program.Main, "toolMnuDCode").PerformClick(), DialogResult.OK));
            byte[] blocks = sim.Device.Files[10];
            // The parameter row: "REGW K1 H2001 K5000 K2" (instruction 88, four operands).
            Assert.True(Has(blocks, 88, 0, 4, 1, 0, 1, 0, 0, 0, 0, 1, 0, 0x01, 0x20, 0, 0, 0, 1, 0, 0x88, 0x13));
            // After the frame function: "SEND D210 K2 K2" (instruction 89, three operands).
            Assert.True(Has(blocks, 89, 0, 3, 5, 8, 210, 0));
        }

        [Fact]
        public void UsedRegistersListThoseOfAFreeCommunicationBlockAndAnInverterStep()
        {
            PLC plc = XCPProject.ActivePLC;
            plc.thisLadFrm.DG.CurrentCell = plc.thisLadFrm.DG[0, 0];
            FreeCommBlock("H01,H03");
            plc.thisLadFrm.DG.CurrentCell = plc.thisLadFrm.DG[0, 1];
            // Both texts end their lines as StringBuilder.AppendLine does under Mono.
            Dialogs(() => Ui.Field<ToolStripButton>(program.Main, "toolBtnSequenceBlock").PerformClick(),
                f => Ui.Field<ToolStripItem>(f, "toolBtnFreqConv").PerformClick(),
                f => InverterStep(f, "2002", "D41"));
            // The register comment form lists the registers in use; clicking toolBtnType gives the
            // order checked below.
            plc.OpenOneForm(TreeNodeEnum.ShowRegComment);
            Ui.Pump(200);
            Ui.Field<ToolStripItem>(plc.RegShowCommentFrm, "toolBtnType").PerformClick();
            Assert.Equal(new[] { "D41", "D200", "D201" }, plc.RegShowCommentFrm.GetPrintControl().Rows.Cast<DataGridViewRow>().Select(r => r.HeaderCell.Value));
            // The ladder form is made active again.
            plc.thisLadFrm.Activate();
        }
    }
}
