/*
 * Exercises the ladder editor of the active PLC through simulated keys, menu items and a few
 * direct calls, then reads the resulting nodes of Lad and the instruction-list text. xUnit builds
 * a new instance per test, so the constructor puts each test on an empty one-row ladder in ladder
 * view. At selects a grid cell and Enter types into it. Text reads one node as list text, List
 * switches to the instruction view and returns its lines, and TypeList types a whole list there
 * and converts back. At and Lad take (row, column), while the grid's indexer takes (column, row).
 */
using System;
using System.Drawing;
using System.Linq;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using PeltaRo.XCPApp;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC;
using Xunit;

namespace PeltaRo.Tests
{
    /// <summary>Ladder and instruction-list editing of the default PLC, by keys and menus.</summary>
    [Collection("Program")]
    public class EditorTests
    {
        private readonly ProgramFixture program;
        /// <summary>
        /// These properties re-read ActivePLC on each use, so they follow whichever PLC is active.
        /// </summary>
        private PLC Plc { get { return XCPProject.ActivePLC; } }
        private LadForm Frm { get { return Plc.thisLadFrm; } }
        private Lad Lad { get { return Plc.XCLad; } }

        /// <summary>Each test starts on an empty ladder.</summary>
        public EditorTests(ProgramFixture program)
        {
            this.program = program;
            // ToLad is called only when the ladder is hidden, as after a test that ended in the
            // instruction view through List.
            if (!Frm.CurDGVisible)
            {
                program.Main.ToLad();
            }
            // An empty list is converted into the ladder and the rows cut to one; refresh and a
            // 100 ms pump let the grid repaint before keys are sent.
            InstList.InstListToLad("", Lad);
            Lad.RowCount = 1;
            Frm.DG.Refresh();
            Ui.Pump(100);
        }

        /// <summary>Selects a cell of the ladder, as a click on it does.</summary>
        private void At(int row, int col)
        {
            // Activating the main form and pumping first lets the keystrokes that follow reach the
            // grid.
            program.Main.Activate();
            Ui.Pump(100);
            Frm.DG.Focus();
            Frm.DG.ClearSelection();
            // The grid indexer takes column then row, the reverse of At's arguments.
            Frm.DG.CurrentCell = Frm.DG[col, row];
            Frm.DG[col, row].Selected = true;
            Ui.Pump(100);
        }

        /// <summary>Types an instruction into the current cell and ends it with Enter.</summary>
        private void Enter(string inst)
        {
            Ui.Type(inst);
            Ui.Key("Return");
        }

        private string Text(int row, int col)
        {
            // Tabs in the list text become single spaces so assertions can write "OUT Y0".
            return Lad[row, col].GetStrInstList().Replace("\t", " ");
        }

        private string[] List()
        {
            // Leaves the editor in the instruction view; callers that need the ladder must switch
            // back.
            program.Main.ToInst();
            Assert.False(Frm.CurDGVisible);
            return Frm.txtInstList.Lines;
        }

        /// <summary>Types the lines over the whole instruction list, then back to the ladder.</summary>
        private void TypeList(string[] lines)
        {
            List();
            Frm.txtInstList.Focus();
            // SelectAll makes the first typed line replace the whole old list.
            Frm.txtInstList.SelectAll();
            foreach (string line in lines)
            {
                Enter(line);
            }
            // Switching back converts the typed list to the ladder, which must succeed.
            program.Main.ToLad();
            Assert.True(Frm.CurDGVisible);
        }

        private ListView Errors()
        {
            // The output window's private list view; error texts are read from sub-item 2.
            return Ui.Field<ListView>(OutPutForm.GetInstance(), "listTask");
        }

        [Fact]
        public void TypingInstructionsIntoCellsDrawsTheRungAndItsList()
        {
            At(0, 0);
            Enter("LD X0");
            // The output typed after the contact is placed in the last column, 11, with a line
            // node filling between, e.g. at column 5.
            Enter("OUT Y0");
            Assert.Equal(NodeTypeEnum.ND_INML, Lad[0, 0].NodeType);
            Assert.Equal(NodeTypeEnum.ND_LIN, Lad[0, 5].NodeType);
            Assert.Equal(NodeTypeEnum.ND_OUT_Inst, Lad[0, 11].NodeType);
            Assert.Equal("OUT Y0", Text(0, 11));
            Assert.Equal(new[] { "LD X0", "OUT Y0" }, List());
        }

        [Fact]
        public void AWrongOperandIsMarkedAndListedInTheOutputWindow()
        {
            // Clearing the output window first makes the new error item 0.
            Utility.ClearMsg(true);
            At(0, 0);
            Enter("LD X8");
            Assert.Equal(ErrCodeEnum.XYNotOctLetter, Lad[0, 0].NodeInfo);
            Assert.Equal(MultiLanguage.ErrString(ErrCodeEnum.XYNotOctLetter), Errors().Items[0].SubItems[2].Text);
        }

        [Fact]
        public void ToolbarAndFunctionKeysEnterAndChangeInstructions()
        {
            At(0, 0);
            // The toolbar button supplies LDI, so only the operand is typed.
            Ui.Menu("toolBtnLDI");
            Enter("X1");
            Assert.Equal("LDI X1", Text(0, 0));
            At(0, 0);
            // Each key rewrites the same selected contact in place and keeps X1, so each step
            // starts from the instruction the previous key left.
            foreach (string[] k in new[] { new[] { "shift+F5", "LDP X1" }, new[] { "F6", "LDI X1" }, new[] { "shift+F6", "LDF X1" }, new[] { "F5", "LD X1" } })
            {
                Ui.Key(k[0]);
                Assert.Equal(k[1], Text(0, 0));
            }
            At(0, 1);
            Enter("OUT Y1");
            // The output typed in column 1 ended in column 11, which is selected for the coil
            // keys.
            At(0, 11);
            foreach (string[] k in new[] { new[] { "shift+F7", "SET Y1" }, new[] { "shift+F8", "RST Y1" }, new[] { "F7", "OUT Y1" } })
            {
                Ui.Key(k[0]);
                Assert.Equal(k[1], Text(0, 11));
            }
        }

        [Fact]
        public void LinesNodesAndRowsAreAddedAndDeleted()
        {
            Frm.EditOneInst("LD X0", 0, 0);
            Frm.EditOneInst("OUT Y0", 0, 1);
            At(0, 1);
            // F12 at (0, 1) draws a vertical line to row 1, recorded as DOWN above and UP below;
            // shift+F12 removes it.
            Ui.Key("F12");
            Assert.Equal(ConnectLineTypeEnum.DOWN, Lad[0, 1].ConnectLineType);
            Assert.Equal(ConnectLineTypeEnum.UP, Lad[1, 1].ConnectLineType);
            At(0, 1);
            Ui.Key("shift+F12");
            Assert.Equal(ConnectLineTypeEnum.NONE, Lad[1, 1].ConnectLineType);
            At(1, 0);
            Ui.Menu("toolMnuHLine");
            Assert.Equal(NodeTypeEnum.ND_LIN, Lad[1, 0].NodeType);
            At(0, 0);
            // Insert pushes LD X0 one column right; shift+Insert moves it down to row 1 and
            // shift+Delete brings it back to row 0.
            Ui.Key("Insert");
            Assert.Equal("LD X0", Text(0, 1));
            Ui.Key("shift+Insert");
            Assert.Equal("LD X0", Text(1, 1));
            Ui.Key("shift+Delete");
            Assert.Equal("LD X0", Text(0, 1));
        }

        [Fact]
        public void CopyPasteDeleteUndoAndRedo()
        {
            Frm.EditOneInst("LD X0", 0, 0);
            Frm.EditOneInst("OUT Y0", 0, 1);
            At(0, 0);
            Ui.Key("ctrl+c");
            At(1, 0);
            Ui.Key("ctrl+v");
            Assert.Equal("LD X0", Text(1, 0));
            At(1, 0);
            Ui.Key("Delete");
            Assert.Equal("", Text(1, 0));
            // Undo and redo switch the deleted cell back and forth; cut at (0, 11) empties the
            // output cell.
            Ui.Key("ctrl+z");
            Assert.Equal("LD X0", Text(1, 0));
            Ui.Key("ctrl+y");
            Assert.Equal("", Text(1, 0));
            At(0, 11);
            Ui.Key("ctrl+x");
            Assert.Equal("", Text(0, 11));
        }

        [Fact]
        public void TheListIsEditedAsTextAndComesBackAsTheSameLadder()
        {
            // A comment line, parallel blocks joined by ANB, an MPS/MRD/MPP branch and a compare
            // contact; the comment takes row 0, which puts MOV on row 5, and the list must come
            // back line for line.
            string[] program1 = { ";START", "LD X0", "OR X1", "ANI X2", "OUT Y0", "LD X3", "MPS", "AND X4", "LD X5", "OR X6", "ANB",
                "OUT Y1", "MRD", "AND= D0 K5", "MOV K1 D1", "MPP", "OUT T0 K100", "END" };
            Frm.EditOneInst("LD X7", 0, 0);
            Frm.EditOneInst("OUT Y7", 0, 1);
            TypeList(program1);
            Assert.Equal(";START", Lad[0, 0].GetStrInstList());
            Assert.Equal("MOV K1 D1", Text(5, 11));
            Assert.Equal(program1, List());
        }

        [Fact]
        public void DeleteInTheListRemovesTheSelectionAndLeavesTheClipboardAsItWas()
        {
            List();
            // Once with text on the clipboard and once with it empty; both times the clipboard
            // must be unchanged, so Delete removes the selection without cutting it.
            foreach (string clip in new[] { "kept", "" })
            {
                if (clip == "") Clipboard.Clear(); else Clipboard.SetText(clip);
                Frm.txtInstList.Text = "LD X0\nOUT Y0";
                // Selects the first five characters, "LD X0".
                Frm.txtInstList.Select(0, 5);
                Ui.Menu("toolMnuDelete");
                Assert.Equal("OUT Y0", Frm.txtInstList.Text.Trim());
                Assert.Equal(clip, Clipboard.GetText());
            }
            // The list is emptied; the next test's constructor returns to the ladder view.
            Frm.txtInstList.Text = "";
        }

        [Fact]
        public void ConvertingListsTheLadderErrorsAndADoubleClickGoesToTheCell()
        {
            Frm.EditOneInst("LD X0", 0, 0);
            Frm.EditOneInst("OUT Y0", 0, 1);
            Frm.EditOneInst("LD Y0", 1, 0);
            // MOV with one operand gives LackOp on convert, the only error listed.
            Frm.EditOneInst("MOV D0", 1, 1);
            Ui.Menu("toolBtnConvert");
            Assert.True(Frm.CurDGVisible);
            ListViewItem err = Assert.Single(Errors().Items.OfType<ListViewItem>());
            Assert.Equal(MultiLanguage.ErrString(ErrCodeEnum.LackOp), err.SubItems[2].Text);
            // The selection is moved away first so the double click is seen to move it to the MOV
            // cell at column 1, row 1.
            At(0, 0);
            err.Selected = true;
            // The output list's private double-click handler is invoked by reflection with the
            // error item selected.
            OutPutForm.GetInstance().GetType().GetMethod("listTask_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(OutPutForm.GetInstance(), new object[] { null, EventArgs.Empty });
            Assert.Equal(new Point(1, 1), new Point(Frm.DG.CurrentCell.ColumnIndex, Frm.DG.CurrentCell.RowIndex));
        }

        [Fact]
        public void ZoomAutoSizeCollapseAndExpand()
        {
            // GROUP and GROUPE on rows 0 and 2 enclose the rung on row 1, which collapsing hides.
            Frm.EditOneInst("GROUP", 0, 0);
            Frm.EditOneInst("LD X0", 1, 0);
            Frm.EditOneInst("OUT Y0", 1, 1);
            Frm.EditOneInst("GROUPE", 2, 0);
            int height = Lad.DGRowHeight;
            Ui.Menu("toolMnuZoomIn");
            Assert.True(Lad.DGRowHeight > height);
            Ui.Menu("toolMnuZoomOut");
            // Zooming out only has to bring the height back within 1 of the original.
            Assert.True(Lad.DGRowHeight < height + 2);
            // AutoSize toggles: the first call leaves user-resizable columns, the second sets Fill
            // with column 11 four times the width of column 0.
            Ui.Menu("toolMnuAutoSize");
            Assert.True(Frm.DG.AllowUserToResizeColumns);
            Ui.Menu("toolMnuAutoSize");
            Assert.Equal(DataGridViewAutoSizeColumnsMode.Fill, Frm.DG.AutoSizeColumnsMode);
            Assert.True(Frm.DG.Columns[11].Width == 4 * Frm.DG.Columns[0].Width);
            Frm.InitLadExpand(false);
            Frm.LadExp.ExpandCurrentTag(0, false);
            Assert.False(Frm.DG.Rows[1].Visible);
            Frm.LadExp.ExpandCurrentTag(0, true);
            Assert.True(Frm.DG.Rows[1].Visible);
        }

        [Fact]
        public void SearchReplaceGoToStepAndBack()
        {
            Frm.EditOneInst("LD X0", 0, 0);
            Frm.EditOneInst("OUT Y0", 0, 1);
            Frm.EditOneInst("LD X1", 1, 0);
            Frm.EditOneInst("OUT Y1", 1, 1);
            At(0, 0);
            Ui.Key("ctrl+r");
            SearchReplaceForm sr = SearchReplaceForm.GetInstance();
            Assert.True(sr.Visible && Ui.Field<TextBox>(sr, "txtReplace").Visible);
            // Lowercase "x1" finds X1 on row 1, so the search ignores case.
            Ui.Field<TextBox>(sr, "txtFind").Text = "x1";
            Ui.Field<Button>(sr, "btnFindNext").PerformClick();
            Assert.Equal(1, Frm.DG.CurrentCell.RowIndex);
            Ui.Field<TextBox>(sr, "txtFind").Text = "Y1";
            Ui.Field<TextBox>(sr, "txtReplace").Text = "Y2";
            // Replace all shows a box, which is answered OK.
            ProgramFixture.Answer(() => Ui.Field<Button>(sr, "btnReplaceAll").PerformClick(), DialogResult.OK);
            sr.Hide();
            Assert.Equal("OUT Y2", Text(1, 11));
            Ui.Menu("toolMnuStepSearch");
            SearchStepsForm steps = SearchStepsForm.GetInstance(false);
            // Steps count from 0, one per instruction: LD X0 is 0, OUT Y0 1, LD X1 2, so step 2 is
            // the contact at column 0, row 1.
            Ui.Field<NumericUpDown>(steps, "numVal").Value = 2;
            Ui.Field<Button>(steps, "btnGoto").PerformClick();
            steps.Hide();
            Assert.Equal(new Point(0, 1), new Point(Frm.DG.CurrentCell.ColumnIndex, Frm.DG.CurrentCell.RowIndex));
            // Back and Forward move between the positions before and after the step jump.
            Ui.Menu("toolMnuBack");
            Assert.Equal(0, Frm.DG.CurrentCell.RowIndex);
            Ui.Menu("toolMnuForward");
            Assert.Equal(1, Frm.DG.CurrentCell.RowIndex);
        }

        [Fact]
        public void ANodesRegisterCommentIsEditedShownAndUndoneInTheCommentTable()
        {
            Frm.EditOneInst("LD X10", 0, 0);
            using (EditRegCommentForm form = new EditRegCommentForm(Plc, Lad[0, 0]))
            {
                form.Show();
                // Column 1 of the first grid row holds the comment text.
                Ui.Field<DataGridView>(form, "DG")[1, 0].Value = "Start button";
                Ui.Field<Button>(form, "btnOK").PerformClick();
            }
            // X10 is looked up at index 8, ten read as octal.
            Assert.Equal("Start button", Plc.XCRegInfo.GetComment(InternalRegTypeEnum.X, 8));
            Assert.Contains("X10: Start button", Lad[0, 0].ShowNodeMsg(Plc));
            Plc.OpenOneForm(TreeNodeEnum.ShowRegComment);
            Ui.Pump(200);
            // Undo in the comment table removes the comment; Frm.Activate returns focus to the
            // ladder.
            Ui.Field<ToolStripItem>(Plc.RegShowCommentFrm, "toolBtnUndo").PerformClick();
            Assert.Equal("", Plc.XCRegInfo.GetComment(InternalRegTypeEnum.X, 8));
            Frm.Activate();
        }

        [Fact]
        public void AnInstructionFromTheTreeOpensTheInputBoxWithItsHelp()
        {
            At(0, 0);
            Frm.HelpEnable = true;
            InstClassForm tree = InstClassForm.GetInstance();
            tree.Show();
            Ui.Pump(200);
            Ui.Field<TextBox>(tree, "txtFind").Focus();
            Ui.Pump(100);
            // Return on MOV in the tree's find box opens the ladder's input box with MOV in it, so
            // only the operands are typed.
            Ui.Type("MOV");
            Ui.Key("Return");
            Assert.True(Frm.txtInst.Visible);
            Enter("K1 D0");
            Assert.Equal("MOV K1 D0", Text(0, 0));
            // The help tooltip's title shows the operand types, WORD WORD for MOV.
            Assert.Equal("MOV WORD WORD", Ui.Field<ToolTip>(Frm.txtInst, "t").ToolTipTitle);
            Frm.HelpEnable = false;
        }

        [Fact]
        public void TheInputHelpGoesWithTheInputBox()
        {
            At(0, 0);
            Frm.HelpEnable = true;
            try
            {
                // Typing into the selected cell opens the input box; after "ZRST " the help window
                // must show.
                Ui.Type("ZRST ");
                // The tooltip's private tooltip_window control is read to test its visibility.
                Control tip = Ui.Field<Control>(Ui.Field<ToolTip>(Frm.txtInst, "t"), "tooltip_window");
                Assert.True(tip.Visible);
                Ui.Type("D0 D10");
                Ui.Pump(500);
                Ui.Key("Return");
                Assert.False(Frm.txtInst.Visible);
                // The help must be hidden within a second after the input box closes.
                Ui.Pump(1000);
                Assert.False(tip.Visible);
            }
            finally
            {
                Frm.HelpEnable = false;
            }
        }

        [Fact]
        public void InputHelpTurnedOnStaysOnForAnAddedPLCAndAfterARestart()
        {
            Frm.HelpEnable = true;
            try
            {
                Ui.WhenShown<SerialSelForm>(Ui.Model("XCP-32"));
                MainForm.AddOnePLC();
                Assert.Equal(2, XCPProject.MultiPLC.Count);
                // The added PLC takes the help setting that was on for the first one.
                Assert.True(XCPProject.MultiPLC[1].thisLadFrm.HelpEnable);
                // A start reads the settings from the file.
                AppConfig.Init();
                Assert.Equal(1, AppConfig.InputInstHelpEnable);
            }
            finally
            {
                // The added PLC is removed so later tests find one PLC.
                if (XCPProject.MultiPLC.Count > 1) XCPProject.DeletePLC(XCPProject.MultiPLC[1]);
                Frm.HelpEnable = false;
            }
        }

        [Fact]
        public void AnEndOfRungInstructionTypedInAMiddleCellGoesToTheLastColumn()
        {
            At(0, 0);
            Enter("LD X0");
            // ZRST typed in column 1 is moved to the last column, 11, as a ZRST node.
            Enter("ZRST D0 D10");
            Assert.Equal(NodeTypeEnum.ND_ZRST_Inst, Lad[0, 11].NodeType);
            Assert.Equal("ZRST D0 D10", Text(0, 11));
            Assert.Equal(new[] { "LD X0", "ZRST D0 D10" }, List());
        }

        [Fact]
        public void TheLadderCountsTheListsBlockInstructionsInItsStepsAndGoesToThem()
        {
            // Steps count every instruction from 0, including ANB, MPS and MPP: LD X3 is step 5,
            // LD X5 step 11, and the 13 instructions give 13 in the status bar.
            string[] program1 = { "LD X0", "LD X1", "OR X2", "ANB", "OUT Y0", "LD X3", "MPS", "AND X4", "OUT Y1", "MPP", "OUT Y2",
                "LD X5", "OUT Y3" };
            TypeList(program1);
            // Rows are found by content because the blocks take several rows.
            int row = Enumerable.Range(0, Lad.RowCount).Single(r => Text(r, 0) == "LD X5");
            Assert.Equal("5", Frm.DG.Rows[Enumerable.Range(0, Lad.RowCount).Single(r => Text(r, 0) == "LD X3")].HeaderCell.Value);
            Assert.Equal("11", Frm.DG.Rows[row].HeaderCell.Value);
            Assert.EndsWith(":13", Ui.Field<ToolStripItem>(program.Main, "SBarSteps").Text);
            Ui.Menu("toolMnuStepSearch");
            SearchStepsForm steps = SearchStepsForm.GetInstance(false);
            Ui.Field<NumericUpDown>(steps, "numVal").Value = 11;
            Ui.Field<Button>(steps, "btnGoto").PerformClick();
            steps.Hide();
            Assert.Equal(row, Frm.DG.CurrentCell.RowIndex);
        }

        [Fact]
        public void PrintingTheLadderDrawsItsRungsOnAPage()
        {
            Frm.EditOneInst("LD X0", 0, 0);
            Frm.EditOneInst("OUT Y0", 0, 1);
            At(0, 0);
            string name;
            // PrintInit must succeed and give the ladder form's caption as the document name.
            Assert.True(XCPProject.PrintInit(out name));
            Assert.Equal(Frm.Text, name);
            using (Bitmap page = new Bitmap(800, 1100))
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                // The page is an 800 × 1100 bitmap with a 700 × 1000 print area at (60, 40).
                Printer.PrintEventArgs args = new Printer.PrintEventArgs { Graphics = g, Rect = new Rectangle(60, 40, 700, 1000), PrintRange = PrintRange.AllPages };
                Assert.False(Frm.PrintDG(Frm.DG, ref args));
                Assert.Equal(1, args.PageCount);
                // Some pixel with x from 90 to 389, a quarter row height below the top of the
                // area, must be drawn.
                Assert.Contains(Enumerable.Range(90, 300), x => page.GetPixel(x, 40 + Lad.DGRowHeight / 4).ToArgb() != Color.White.ToArgb());
            }
        }

        [Fact]
        public void ALadderThatIsNotSeriesParallelIsNotConverted()
        {
            // a bridge: X2 joins the junction after X0 to the one before X3, which X4 also reaches
            Frm.EditOneInst("LD X0", 0, 0);
            Lad.EditConnectLine(0, 1, true, true);
            Frm.EditOneInst("LD X1", 0, 2);
            Frm.EditOneInst("OUT Y0", 0, 3);
            Frm.EditOneInst("LD X2", 1, 1);
            Frm.EditOneInst("LD X3", 1, 2);
            Frm.EditOneInst("LD X4", 2, 0);
            Lad.EditConnectLine(2, 1, true, true);
            Lad.EditConnectLine(0, 1, false, true);
            Lad.EditConnectLine(0, 3, false, true);
            Lad.EditConnectLine(1, 2, false, true);
            // Conversion fails and the output window lists LinkLogicError first.
            Assert.False(Frm.LadToInstList());
            Assert.Equal(MultiLanguage.ErrString(ErrCodeEnum.LinkLogicError), Errors().Items[0].SubItems[2].Text);
        }

        [Fact]
        public void AListWhoseBlocksDoNotCloseIsNotDrawnAndItsErrorLineIsGiven()
        {
            // Each list leaves a block open or unjoined: an MPS with no MPP, an OUT with no
            // contact, two LD with no join, an OR after an output.
            foreach (string list in new[] { "LD X0\r\nMPS\r\nOUT Y0", "OUT Y0", "LD X0\r\nLD X1\r\nOUT Y0", "LD X0\r\nOUT Y0\r\nOR X1\r\nOUT Y1" })
            {
                Assert.NotEqual(ErrCodeEnum.OK, InstList.InstListToLad(list, Lad).Err);
            }
            // AND X9 is line index 1, counted from 0, and that row comes back with XYNotOctLetter.
            ErrInstInfo err = InstList.InstListToLad("LD X0\r\nAND X9\r\nOUT Y0", Lad);
            Assert.Equal(ErrCodeEnum.XYNotOctLetter, err.Err);
            Assert.Equal(1, err.RowIndex);
        }
    }
}
