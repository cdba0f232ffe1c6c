/*
 * Drives the ladder, register and free monitor windows of the running program against the
 * simulator device on its serial side. Each test opens a window from its menu and waits with Until
 * for values held in Sim.Device to appear. It then edits or forces values through the window's own
 * controls and checks the device's memory. Before each test the constructor sets D0 to 1234 and M0
 * to off. Each test turns its monitor off again in finally, so the next test finds it off.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PeltaRo.XCPApp;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC;
using Xunit;
using static PeltaRo.Tests.OnlineTests;

namespace PeltaRo.Tests
{
    /// <summary>
    /// Ladder, register and free monitoring against the PLC stand-in: live values, values edited
    /// and bits forced from each window, the free monitor list kept with the project.
    /// </summary>
    [Collection("Program")]
    public class MonitorTests : IClassFixture<PLCSimFixture>
    {
        /// <summary>
        /// Shared by all tests of the class through IClassFixture, so a value one test leaves in
        /// the device's memory is seen by the next; tests put back what they change.
        /// </summary>
        readonly PLCSimFixture Sim;

        /// <summary>
        /// Taking ProgramFixture makes the program start before the first test, and xUnit runs this
        /// constructor again before every test, so the resets below apply to each.
        /// </summary>
        public MonitorTests(ProgramFixture program, PLCSimFixture sim)
        {
            Sim = sim;
            // Repoints whatever PLC is active now, since a project opened by an earlier test makes
            // a new active PLC.
            Sim.Serial();
            // 1234 is what the register grid's first cell must show, and it is the 04D2 the free
            // monitor shows in hex (0x4D2 = 1234).
            Sim.Device.Regs[0] = 1234;
            Sim.Device.Coils[0] = false;
        }

        /// <summary>A value typed into a grid cell, as the user ends the edit.</summary>
        static void Edit(DataGridView DG, int Col, int Row, string Text)
        {
            // Selecting the cell first makes BeginEdit open the editor there; the callers check
            // the device right after EndEdit, so the commit writes to the PLC during that call.
            DG.CurrentCell = DG[Col, Row];
            DG.BeginEdit(true);
            DG.EditingControl.Text = Text;
            DG.EndEdit();
        }

        [Fact]
        public void LadderMonitorShowsLiveValuesAndForcesAndEditsFromItsMenu()
        {
            PLC Plc = XCPProject.ActivePLC;
            LadForm Lad = Plc.thisLadFrm;
            // typed into the first cells; the output node moves to the last column
            Lad.EditOneInst("LD M0", 0, 0);
            Lad.EditOneInst("MOV D0 D1", 0, 1);
            // Columns of row 0 that hold a node; Cols[0] must be the LD M0 node and Cols[1] the
            // MOV node, which the caption asserts below confirm.
            int[] Cols = Enumerable.Range(0, Lad.DG.ColumnCount).Where(c => Plc.XCLad.LadNodes[0, c].IsExistLadNode()).ToArray();
            // Changed from the constructor's 1234 so the later wait can only pass on a value read
            // after monitoring started.
            Sim.Device.Regs[0] = 2345;
            // The menu item toggles ladder monitoring: this click turns it on, the one in finally
            // turns it off, and the last assert checks that.
            Ui.Menu("toolMnuLadMonitor");
            try
            {
                Assert.True(Plc.XCLad.IsMonitor);
                MonitorCommStruct D0;
                // Parses the operand text into the structure the register monitor uses to look up
                // D0's value in its copy of PLC memory.
                Assert.True(DllFunc.GetOperandMoniComm("D0", out D0));
                // what DrawLadNode draws under the MOV node
                Until(() => Plc.XCRegMoni.GetValStrFromPLCMem(D0, ShowStyleEnum.Decimal) == "2345");

                // the right-click menu of a node
                ContextMenuStrip Menu = Ui.Field<ContextMenuStrip>(Lad, "DGMenu");
                // Selecting the node's cell and calling the private InitDGMenu rebuilds the
                // context menu as a right-click would; the first item tagged ChangeNodeValMoni is
                // returned.
                System.Func<int, ToolStripItem> FirstChange = Col =>
                {
                    Lad.DG.CurrentCell = Lad.DG[Cols[Col], 0];
                    Call(Lad, "InitDGMenu");
                    return Menu.Items.Cast<ToolStripItem>().First(i => i.Tag is ChangeNodeValMoni);
                };
                // set M0 ON
                ToolStripItem Item = FirstChange(0);
                Assert.Equal("M0", ((ChangeNodeValMoni)Item.Tag).Caption);
                // For the bit the click writes at once, so the coil is already set on return; the
                // monitor's own copy M[0] only follows on a later read, hence Until.
                Item.PerformClick();
                Assert.True(Sim.Device.Coils[0]);
                Until(() => Plc.XCRegMoni.M[0]);
                // edit D0
                Item = FirstChange(1);
                Assert.Equal("D0", ((ChangeNodeValMoni)Item.Tag).Caption);
                // The handler is registered before the click that shows the dialog; by the time
                // the click returns, 4321 has reached the device, as the next assert checks.
                Ui.WhenShown<EditOperandValForm>(f =>
                {
                    Ui.Field<TextBox>(f, "txtVal").Text = "4321";
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                });
                Item.PerformClick();
                Assert.Equal(4321, Sim.Device.Regs[0]);
            }
            finally
            {
                Ui.Menu("toolMnuLadMonitor");
                // The cursor goes back to the first cell so that DeleteRows removes the rung typed
                // at the start, leaving the ladder as it was.
                Lad.DG.CurrentCell = Lad.DG[0, 0];
                Lad.DeleteRows(1);
            }
            Assert.False(Plc.XCLad.IsMonitor);
        }

        [Fact]
        public void RegisterMonitorShowsLiveValuesEditsThemAndForcesBits()
        {
            Ui.Menu("toolMnuRegMonitor");
            RegMonitorForm f = XCPProject.ActivePLC.MoniFrm;
            try
            {
                ToolStrip Bar = Ui.Field<ToolStrip>(f, "toolStrip1");
                // Single also checks that exactly one toolbar button has this caption; clicking it
                // brings the D grid to the front.
                Bar.Items.Cast<ToolStripItem>().Single(i => i.Text == "D").PerformClick();
                DataGridView DG = f.GridShow[(int)ShowRegEnum.D].DG;
                // Cells hold strings, and row 0 holds D0 onward by column, so column 5 in the edit
                // below is D5.
                Until(() => "1234".Equals(DG[0, 0].Value));
                Edit(DG, 5, 0, "555");
                Assert.Equal(555, Sim.Device.Regs[5]);

                Bar.Items.Cast<ToolStripItem>().Single(i => i.Text == "M").PerformClick();
                DG = f.GridShow[(int)ShowRegEnum.M].DG;
                Until(() => "OFF".Equals(DG[0, 0].Value));
                // The private double-click handler is invoked with the event args a real
                // double-click on M0's cell would carry; it flips M0 from OFF to ON.
                Call(f, "DG_CellDoubleClick", DG, new DataGridViewCellEventArgs(0, 0));
                Assert.True(Sim.Device.Coils[0]);
                Until(() => "ON".Equals(DG[0, 0].Value));
            }
            finally
            {
                Ui.Menu("toolMnuRegMonitor");
                f.Close();
                // D5 goes back to 0 because the device outlives this test.
                Sim.Device.Regs[5] = 0;
            }
            Assert.False(f.IsMonitor);
        }

        [Fact]
        public void DataMonitorListsTheModelsInputsAndOutputsByTheirOctalNames()
        {
            Ui.Menu("toolMnuRegMonitor");
            RegMonitorForm f = XCPProject.ActivePLC.MoniFrm;
            try
            {
                ToolStrip Bar = Ui.Field<ToolStrip>(f, "toolStrip1");
                ToolStripComboBox Sections = Ui.Field<ToolStripComboBox>(f, "cmbSection");
                foreach (string Reg in new[] { "X", "Y" })
                {
                    Bar.Items.Cast<ToolStripItem>().Single(i => i.Text == Reg).PerformClick();
                    // X and Y are numbered in octal, so the 16 points 0 to 15 are named X0 to X17
                    // and fit in the one section listed.
                    Assert.Equal(new object[] { Reg + "0-" + Reg + "17" }, Sections.Items.Cast<object>().ToArray());
                }
            }
            finally
            {
                Ui.Menu("toolMnuRegMonitor");
                f.Close();
            }
        }

        /// <summary>
        /// WordLen and Format are combo box indexes: 1 with 2 gives D0 as a word in hex, 0 gives M0
        /// as a bit, and 2 gives double words, as the expected rows show.
        /// </summary>
        static void Add(FreeMonitorForm f, string Reg, int WordLen, int Format, int Count, string Comment)
        {
            Ui.WhenShown<EditFreeMoniForm>(d =>
            {
                Ui.Field<TextBox>(d, "txtReg").Text = Reg;
                Ui.Field<ComboBox>(d, "cmbWordLen").SelectedIndex = WordLen;
                Ui.Field<ComboBox>(d, "cmbFormat").SelectedIndex = Format;
                Ui.Field<NumericUpDown>(d, "numCount").Value = Count;
                Ui.Field<TextBox>(d, "txtComment").Text = Comment;
                Ui.Field<Button>(d, "btnOK").PerformClick();
            });
            // This button opens the add dialog that the handler above fills and confirms.
            Ui.Field<ToolStripButton>(f, "toolStripButton2").PerformClick();
        }

        static string[] Rows(PLC Plc)
        {
            // One string per entry (name, count, bit flag, show style as a number, comment), so a
            // whole list is compared with a single Equal.
            return Plc.FreeMoniList.Select(m => m.Val + " " + m.MoniComm.Count + " " + m.MoniComm.ShowBit_Word + " " + (int)m.ShowStyle + " " + m.Comment).ToArray();
        }

        [Fact]
        public void FreeMonitorWatchesEditsForcesAndKeepsItsListWithTheProject()
        {
            string File = Path.Combine(Path.GetTempPath(), "MonitorTests.xcp");
            PLC Plc = XCPProject.ActivePLC;
            Ui.Menu("toolMnuFreeMonitor");
            FreeMonitorForm f = Plc.FreeMoniFrm;
            try
            {
                // D0 in hex, M0 as a bit, D10 and D12 as double words; D12 deleted again
                Assert.False(XCPProject.IsNeedSave(PrjChangeEnum.FreeMoni));
                Add(f, "D0", 1, 2, 1, "speed");
                Assert.True(XCPProject.IsNeedSave(PrjChangeEnum.FreeMoni));
                // Lower-case m0 comes back as M0 in the expected rows.
                Add(f, "m0", 0, 0, 1, "");
                // Count 2 adds two double-word entries, D10 and D12, as rows 2 and 3; row 3 is
                // then selected and removed, leaving three rows.
                Add(f, "D10", 2, 0, 2, "");
                DataGridView DG = Ui.Field<DataGridView>(f, "DG");
                DG.CurrentCell = DG[0, 3];
                Ui.Field<ToolStripButton>(f, "toolStripButton4").PerformClick();
                int Hex = (int)ShowStyleEnum.Hex, Dec = (int)ShowStyleEnum.Decimal;
                Assert.Equal(new[] { "D0 1 False " + Hex + " speed", "M0 1 True " + Dec + " ", "D10 2 False " + Dec + " " }, Rows(Plc));

                Sim.Device.Regs[10] = 1;
                Sim.Device.Regs[11] = 2;
                // With D10 = 1 and D11 = 2 the double word reads 2 × 65536 + 1 = 131073, so D11 is
                // the high word; D0's 1234 shows in hex as 04D2.
                Until(() => "04D2".Equals(DG[1, 0].Value) && "131073".Equals(DG[1, 2].Value));
                // D0's entry is shown in hex, so the text is read as 0x10E1 = 4321.
                Edit(DG, 1, 0, "10E1");
                Assert.Equal(4321, Sim.Device.Regs[0]);
                Until(() => "OFF".Equals(DG[1, 1].Value));
                // Double-clicking the value column of M0's row forces the bit on.
                Call(f, "DG_CellDoubleClick", DG, new DataGridViewCellEventArgs(1, 1));
                Assert.True(Sim.Device.Coils[0]);

                Assert.True(XCPProject.Save(File, SaveModeEnum.SourceCode, false, false));
                string[] Saved = Rows(Plc);
                // Reopening makes a new PLC object, and its list must match the rows taken before
                // the save, so the list makes the round trip through the file.
                Assert.True(XCPProject.Open(File, false));
                PLC Again = XCPProject.ActivePLC;
                Assert.NotSame(Plc, Again);
                Assert.Equal(Saved, Rows(Again));

                // The opened project's PLC starts with its own communication settings, so it is
                // repointed before its free monitor is started from the menu.
                Sim.Serial();
                Ui.Menu("toolMnuFreeMonitor");
                Sim.Device.Regs[0] = 77;
                DG = Ui.Field<DataGridView>(Again.FreeMoniFrm, "DG");
                // 77 = 0x4D, shown with four hex digits.
                Until(() => "004D".Equals(DG[1, 0].Value));
                Ui.Menu("toolMnuFreeMonitor");
                Assert.False(Again.FreeMoniFrm.IsMonitor);
            }
            finally
            {
                // Turns monitoring off even when a step failed; StartAgain then starts the program
                // over with no arguments, dropping the opened project.
                XCPProject.SetMonitor(PLC.MoniEnum.Free, false);
                ProgramFixture.StartAgain();
                System.IO.File.Delete(File);
                Sim.Device.Regs[10] = Sim.Device.Regs[11] = 0;
            }
        }
    }
}
