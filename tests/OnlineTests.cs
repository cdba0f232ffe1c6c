/*
 * Exercises the online PLC menu commands of the running program against the simulator device on
 * its serial side. Each command is started through Ui.Menu, and the test then checks the device's
 * registers and coils. A dialog that a command opens is answered by a handler registered
 * beforehand with Ui.WhenShown. Message boxes are answered through ProgramFixture.Answer, whose
 * returned text is compared with the program's language strings. Call and Until also serve the
 * monitor tests.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using PeltaRo.XCPApp;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC;
using Xunit;

namespace PeltaRo.Tests
{
    /// <summary>
    /// The online commands of the PLC menus against the PLC stand-in: run and stop, password lock,
    /// outputs, initialisation, the PLC information window, retained memory, stop at power-on and
    /// the 485 search.
    /// </summary>
    [Collection("Program")]
    public class OnlineTests : IClassFixture<PLCSimFixture>
    {
        /// <summary>
        /// One device serves all tests of the class, so each test puts back in finally the memory
        /// it changes.
        /// </summary>
        readonly PLCSimFixture Sim;

        public OnlineTests(ProgramFixture program, PLCSimFixture sim)
        {
            Sim = sim;
            Sim.Serial();
        }

        internal static void Call(object o, string Method, params object[] Args)
        {
            // Reaches a private instance method by name so tests can drive event handlers
            // directly; if no such method exists, GetMethod gives null and the call throws,
            // failing the test.
            o.GetType().GetMethod(Method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, Args);
        }

        internal static void Until(Func<bool> Done)
        {
            // Up to 50 tries with 100 ms of message pumping between them, about five seconds; the
            // final assert calls Done once more, so it must be free of side effects.
            for (int i = 0; i < 50 && !Done(); i++)
                Ui.Pump(100);
            Assert.True(Done());
        }

        /// <summary>The password a download leaves in the PLC (6 bytes from 0x4429, high byte first).</summary>
        void PutPsw(string Psw)
        {
            // Each register packs two characters, the first in the high byte: "abc123" puts 'a' <<
            // 8 | 'b' = 0x6162 at 0x4429, then "c1" and "23"; Psw needs at least six characters.
            for (int i = 0; i < 3; i++)
                Sim.Device.Regs[0x4429 + i] = (ushort)(Psw[i * 2] << 8 | Psw[i * 2 + 1]);
        }

        static void SetHidePsw(string[] Psws)
        {
            // Creates the key if it is missing and replaces the whole list; an empty array leaves
            // no hidden passwords.
            using (RegistryKey Key = Registry.CurrentUser.CreateSubKey(@"Software\PeltaRo\XCPApp"))
                Key.SetValue("HidePsw", Psws, RegistryValueKind.MultiString);
        }

        static void TypePsw(string Psw)
        {
            Ui.WhenShown<PswForm>(f =>
            {
                Ui.Field<TextBox>(f, "txtPsw").Text = Psw;
                Ui.Field<Button>(f, "btnOK").PerformClick();
            });
        }

        [Fact]
        public void RunAndStopSwitchTheStatusRegister()
        {
            // Run must write 2 and Stop must write 1, so the register starts at 1 to see both
            // changes.
            Sim.Device.Regs[0x4400] = 1;
            Ui.Menu("toolMnuRun");
            Assert.Equal(2, Sim.Device.Regs[0x4400]);
            Ui.Menu("toolMnuStopPLC");
            Assert.Equal(1, Sim.Device.Regs[0x4400]);
        }

        [Fact]
        public void LockedPLCStaysLockedUntilTheRightPasswordIsGiven()
        {
            string[] Old;
            // The hidden passwords are saved for the finally block and then emptied, so nothing
            // unlocks the PLC without the password dialog.
            Utility.ReadRegistryHidePsw(out Old);
            SetHidePsw(new string[0]);
            try
            {
                PutPsw("abc123");
                Ui.Menu("toolMnuPswOpen");
                // Opening the lock sets coil 0x7402; the asserts below follow it as the locked
                // flag.
                Assert.True(Sim.Device.Coils[0x7402]);
                TypePsw("abc124");
                // The wrong password first: the message box text must be the unlock-password
                // error, and the coil stays set.
                Assert.Equal(MultiLanguage.ErrString(ErrCodeEnum.UnLockPsw), ProgramFixture.Answer(() => Ui.Menu("toolMnuPswClose"), DialogResult.OK));
                Assert.True(Sim.Device.Coils[0x7402]);
                TypePsw("abc123");
                // Null means the call showed no message box, so the right password unlocks
                // silently.
                Assert.Null(ProgramFixture.Answer(() => Ui.Menu("toolMnuPswClose"), DialogResult.OK));
                Assert.False(Sim.Device.Coils[0x7402]);
                // the project takes the PLC's password
                Assert.Equal("abc123", XCPProject.ActivePLC.Data.LockPsw);
            }
            finally
            {
                SetHidePsw(Old);
                PutPsw("      ");
            }
        }

        [Fact]
        public void HiddenDefaultPasswordsUnlockWithoutAsking()
        {
            string[] Old;
            Utility.ReadRegistryHidePsw(out Old);
            try
            {
                Ui.WhenShown<SetHidePswForm>(f =>
                {
                    // The empty middle line is dropped from the stored list, as the assert on Psws
                    // shows.
                    Ui.Field<TextBox>(f, "txtPsw").Lines = new[] { "zzz999", "", "abc123" };
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                });
                Ui.Menu("ToolMnuSetDefaultPsw");
                string[] Psws;
                Utility.ReadRegistryHidePsw(out Psws);
                Assert.Equal(new[] { "zzz999", "abc123" }, Psws);

                PutPsw("abc123");
                Ui.Menu("toolMnuPswOpen");
                Assert.True(Sim.Device.Coils[0x7402]);
                bool Asked = false;
                // The handler only lives for this one menu call; had the dialog shown, Cancel
                // would leave the PLC locked and Asked would record it.
                using (Ui.WhenShown<PswForm>(f => { Asked = true; f.DialogResult = DialogResult.Cancel; }))
                    Ui.Menu("toolMnuPswClose");
                Assert.False(Asked);
                Assert.False(Sim.Device.Coils[0x7402]);
            }
            finally
            {
                SetHidePsw(Old);
                PutPsw("      ");
            }
        }

        [Fact]
        public void ForbidAllOutputsAndInitializeSetTheirCoils()
        {
            // The menu item is fetched so its check mark can be checked against the coil after
            // each toggle.
            ToolStripMenuItem Forbid = Ui.Field<ToolStripMenuItem>(MainForm.GetInstance(), "toolMnuForbidAllOutput");
            Ui.Menu("toolMnuForbidAllOutput");
            Assert.True(Sim.Device.Coils[0x6022] && Forbid.Checked);
            Ui.Menu("toolMnuForbidAllOutput");
            Assert.False(Sim.Device.Coils[0x6022] || Forbid.Checked);

            // Initialisation must show the success box and set coil 0x601E, which is cleared again
            // right after because the device is shared.
            Assert.Equal(MainForm.Lang.PLCInitSuccess, ProgramFixture.Answer(() => Ui.Menu("toolMnuPLCInit"), DialogResult.OK));
            Assert.True(Sim.Device.Coils[0x601E]);
            Sim.Device.Coils[0x601E] = false;
        }

        [Fact]
        public void PLCInformationWindowShowsThePLCAndSetsItsClockToThePCTime()
        {
            PLC Plc = XCPProject.ActivePLC;
            // Read back by the scan cycle page as 7ms.
            Sim.Device.Regs[0x400A] = 7;
            // module 1 with 16 inputs and 8 outputs; error SM66 with code 5
            Sim.Device.Regs[0x40FA] = 1;
            Sim.Device.Regs[0x4140] = 0x0810;
            Sim.Device.Coils[0x6042] = true;
            Sim.Device.Regs[0x4042] = 5;
            // the PLC's clock runs in 2010
            Sim.Device.Answer(new byte[] { 0x03, 0x40, 0x0D, 0x00, 0x07 });
            Sim.Device.Answer(new byte[] { 0x06, 0x40, 0x12, 0x00, 0x10 });
            try
            {
                Ui.Menu("toolMnuPLCSelfInfo");
                // Single fails the test if the command opened no information window or more than
                // one.
                PLCInfoBaseForm f = Application.OpenForms.OfType<PLCInfoBaseForm>().Single();
                TreeView Tree = Ui.Field<TreeView>(f, "treeV");
                // Clicks the i-th child of the tree's first node through the private handler; the
                // shows below bring up the board, module, scan cycle, clock and error pages, the
                // forms checked after each.
                Action<int> Show = i => Call(f, "treeV_NodeMouseClick", Tree, new TreeNodeMouseClickEventArgs(Tree.Nodes[0].Nodes[i], MouseButtons.Left, 1, 0, 0));
                Assert.Equal("XCP XCP-32", Ui.Field<ListView>(PLCSelfInfoForm.GetInstance(Plc), "lstInfo").Items[0].SubItems[1].Text);

                Show(1);
                Assert.Equal(MultiLanguage.LangBDInfoForm.BDNone, Ui.Field<TabControl>(BDInfoForm.GetInstance(Plc), "tabCtl").TabPages[0].Text);
                Show(2);
                ListViewItem Module = Ui.Field<ListView>(PLCModuleInfoForm.GetInstance(Plc), "lstModule").Items.Cast<ListViewItem>().Single();
                Assert.Equal(new[] { "1", "16", "8" }, new[] { Module.Text, Module.SubItems[2].Text, Module.SubItems[3].Text });
                Show(3);
                // Until, because the label only shows the cycle once it has been read from the
                // PLC.
                Until(() => Ui.Field<Label>(ScanCycForm.GetInstance(Plc), "lblInfo").Text == MainForm.Lang.ScanCyc + ":7ms");
                Show(5);
                ListViewItem Err = Ui.Field<ListView>(ErrInfoForm.GetInstance(Plc), "lstErr").Items.Cast<ListViewItem>().Single();
                Assert.Equal(new[] { "SM66", MultiLanguage.LangErrInfoForm.ScanOverTime, "5" }, new[] { Err.Text, Err.SubItems[1].Text, Err.SubItems[2].Text });

                Show(4);
                Label Clock = Ui.Field<Label>(ClockInfoForm.GetInstance(Plc), "lblInfo");
                // First the label shows the PLC's clock, in 2010; the button then writes the PC's
                // time to it.
                Until(() => Clock.Text.StartsWith("2010-"));
                Ui.Field<Button>(ClockInfoForm.GetInstance(Plc), "btnWriteClockInfo").PerformClick();
                ClockInfoStruct c = new ClockInfoStruct();
                Assert.Equal(ErrCodeEnum.OK, c.ReadFromPLC(Plc));
                // The clock is read back and rebuilt from its text fields; it must lie within −2
                // to 5 seconds of now, and its week field must match DayOfWeek, where Sunday is 0.
                DateTime t = new DateTime(int.Parse(c.Year), int.Parse(c.Month), int.Parse(c.Day), int.Parse(c.Hour), int.Parse(c.Minute), int.Parse(c.Second));
                Assert.InRange((DateTime.Now - t).TotalSeconds, -2, 5);
                Assert.Equal((int)DateTime.Now.DayOfWeek, int.Parse(c.Week));
                // The label must also follow the written clock into the current year.
                Until(() => Clock.Text.StartsWith(DateTime.Now.Year + "-"));
                Ui.Field<Button>(f, "btnOK").PerformClick();
            }
            finally
            {
                Sim.Device.Regs[0x40FA] = 0;
                Sim.Device.Coils[0x6042] = false;
            }
        }

        [Fact]
        public void ClearRetainedMemoryZeroesTheChosenRangeOnly()
        {
            // D is retained from D4000 (base table 26826), M from M0
            Sim.Device.Regs[26826] = 4000;
            // D3999 lies just below the retained range and must keep 11, while D4000 and D7999
            // inside it must be zeroed; M5 shows that M is untouched when only D is chosen.
            Sim.Device.Regs[3999] = 11;
            Sim.Device.Regs[4000] = 22;
            Sim.Device.Regs[7999] = 33;
            Sim.Device.Coils[5] = true;
            try
            {
                Ui.WhenShown<ClearNoElecStoreForm>(f =>
                {
                    CheckedListBox Lst = Ui.Field<CheckedListBox>(f, "chkLstBox");
                    Assert.Equal("D", Lst.Items[0].ToString());
                    // Only item 0, D, is checked; the assert above makes sure it is D before
                    // anything is cleared.
                    Lst.SetItemChecked(0, true);
                    Ui.Field<Button>(f, "BtnOK").PerformClick();
                });
                Ui.Menu("toolMnuHoldMemClear");
                Assert.Equal(new[] { 11, 0, 0 }, new int[] { Sim.Device.Regs[3999], Sim.Device.Regs[4000], Sim.Device.Regs[7999] });
                Assert.True(Sim.Device.Coils[5]);
            }
            finally
            {
                // D4000 and D7999 need no reset because the command zeroed them.
                Sim.Device.Regs[26826] = 0;
                Sim.Device.Regs[3999] = 0;
                Sim.Device.Coils[5] = false;
            }
        }

        /// <summary>
        /// The PLC is off (no station 1 answers) when Start is pressed and comes on a second later.
        /// </summary>
        [Fact]
        public void StopAtPowerOnStopsThePLCOnceItAnswers()
        {
            Sim.Device.Regs[0x4400] = 2;
            // Status 2 so the stop can be seen; station 9 means requests to station 1 get no
            // answer.
            Sim.Device.Station = 9;
            try
            {
                Ui.WhenShown<ForceStopPLCForm>(f =>
                {
                    // The wait starts with no answer for a second, and the device then answers as
                    // station 1, so the stop goes through and the success box follows.
                    Ui.Field<Button>(f, "btnStart").PerformClick();
                    Ui.Pump(1000);
                    Sim.Device.Station = 1;
                });
                Assert.Equal(MultiLanguage.LangForceStopPLCForm.SuccessStop, ProgramFixture.Answer(() => Ui.Menu("toolMnuStopPLCPowerON"), DialogResult.OK));
                Assert.Equal(1, Sim.Device.Regs[0x4400]);
            }
            finally
            {
                // Station 1 is restored even when the test fails, since every other test talks to
                // station 1.
                Sim.Device.Station = 1;
            }
        }

        [Fact]
        public void Search485ListsTheStationsThatAnswer()
        {
            // Filled inside the dialog handler, which runs while the menu call is still open.
            string[] Found = null;
            Ui.WhenShown<Search485Form>(f =>
            {
                // Searches stations up to 3; only station 1 answers.
                Ui.Field<NumericUpDown>(f, "UpDownTo").Value = 3;
                Ui.Field<Button>(f, "btnSearch").PerformClick();
                Label Info = Ui.Field<Label>(f, "lblInfo");
                // Pumps until the label shows the completion text, since the search runs while the
                // dialog stays open.
                while (Info.Text != MultiLanguage.LangSearchReplaceFrom.SearchComplete)
                    Ui.Pump(100);
                Found = Ui.Field<ListBox>(f, "lstStation").Items.Cast<string>().ToArray();
                // Closing the dialog lets the menu call return.
                f.Close();
            });
            Ui.Menu("toolMnuSearch485");
            // Single requires exactly one station; each entry starts with the station caption, the
            // number and ": ", so its first Station.Length + 3 characters are compared.
            Assert.Equal(MainForm.Lang.Station + "1: ", Assert.Single(Found).Substring(0, MainForm.Lang.Station.Length + 3));
        }
    }
}
