/*
 * Checks the started program's main window and the start-up settings reached from the View, Window
 * and Help menus, on the one program shared by the Program collection. Tests that restart the
 * program or change stored settings put the start state back in finally blocks, so later tests
 * find a default project, a full GUI and the original tool bars. Choices made through the menus
 * are checked in the app's ini file as well as on screen.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PeltaRo.XCPApp;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace PeltaRo.Tests
{
    /// <summary>The program's start and the start-up jobs of its View, Window and Help menus.</summary>
    [Collection("Program")]
    public class StartTests
    {
        private readonly ProgramFixture program;

        public StartTests(ProgramFixture program) { this.program = program; }

        [Fact]
        public void StartShowsTheMainWindowOverTheScreenWithDockedWindowsAndTheDefaultPLC()
        {
            MainForm main = program.Main;
            Assert.True(main.Visible && MainForm.IsInitOK);
            // matchbox sizes the window to the screen but does not report it maximized to Mono.
            Assert.True(main.Width >= Screen.PrimaryScreen.WorkingArea.Width && main.Height >= Screen.PrimaryScreen.WorkingArea.Height);
            // The startup form is no longer visible once the main window is up.
            Assert.False(StartupForm.GetInstance().Visible);
            Assert.Equal("PeltaRo XCP", main.Text);
            Assert.Equal("PLC1", Assert.Single(XCPProject.MultiPLC).Info.Name);
            // Default layout: the ladder as a document, the project tree and InstClassForm docked
            // left, output docked at the bottom.
            Assert.Equal(DockState.Document, XCPProject.ActivePLC.thisLadFrm.DockState);
            Assert.Equal(DockState.DockLeft, PrjTreeForm.GetInstance(false).DockState);
            Assert.Equal(DockState.DockLeft, InstClassForm.GetInstance().DockState);
            Assert.Equal(DockState.DockBottom, OutPutForm.GetInstance().DockState);
            Assert.True(Ui.Field<MenuStrip>(program.Main, "mnuXCP").Visible && Ui.Field<StatusStrip>(program.Main, "SBar").Visible);
            Assert.True(Ui.Field<ToolStrip>(program.Main, "toolBtnCommon").Visible && Ui.Field<ToolStrip>(program.Main, "toolBtnLadInput").Visible && Ui.Field<ToolStrip>(program.Main, "toolBtnPLCOpt").Visible);
            // The open dialog lists only .xcp files.
            Assert.Equal("Projects (*.xcp)|*.xcp", Ui.Field<OpenFileDialog>(program.Main, "openPrjDlg").Filter);
        }

        [Fact]
        public void StartWithAProjectFileOpensItInTheModeGiven()
        {
            // Saved in the temp folder and deleted in finally.
            string file = Path.Combine(Path.GetTempPath(), "StartTests.xcp");
            Assert.True(XCPProject.Save(file, SaveModeEnum.SourceCode, false, false));
            try
            {
                // With a file ahead of "TestMode" the file opens and the GUI stays Full; with
                // "TestMode" alone below, no project path is set and the GUI switches to TestMode.
                ProgramFixture.StartAgain(file, "TestMode");
                Assert.Equal(file, XCPProject.PrjSavePath);
                Assert.Equal("PeltaRo XCP - " + file, program.Main.Text);
                Assert.Equal(MainForm.GUIEnableEnum.Full, Program.GUIEnable);
                ProgramFixture.StartAgain("TestMode");
                Assert.Equal("", XCPProject.PrjSavePath);
                Assert.Equal(MainForm.GUIEnableEnum.TestMode, Program.GUIEnable);
            }
            finally
            {
                // Back to the full GUI and a plain start, so later tests find the default project.
                ProgramFixture.FullGUI();
                ProgramFixture.StartAgain();
                File.Delete(file);
            }
        }

        [Fact]
        public void StartAfterAnUncleanExitRestoresTheLastBackup()
        {
            XCPProject.ActivePLC.Info.Name = "Restored";
            // A backup of the renamed PLC is taken, then the backup info is marked unclean and
            // written as an unclean exit would leave it.
            Assert.True(XCPProject.Backup());
            XCPProject.BackupInfo.IsSuccessClose = false;
            XCPProject.BackupInfo.WriteToFile(false);
            // Answer runs InitBeforeLoad, answers its question OK and returns the question's text.
            string ask = ProgramFixture.Answer(ProgramFixture.InitBeforeLoad, DialogResult.OK);
            Assert.Equal(MultiLanguage.LangXCPProject.NeedRestore, ask);
            Assert.Equal("Restored", XCPProject.ActivePLC.Info.Name);
            // A plain restart after the restore gives the default PLC1 again.
            ProgramFixture.StartAgain();
            Assert.Equal("PLC1", XCPProject.ActivePLC.Info.Name);
        }

        [Fact]
        public void AboutBoxShowsTheProductAndItsVersion()
        {
            using (AboutForm about = new AboutForm())
            {
                Assert.Equal("About PeltaRo XCP", about.Text);
                Label version = Ui.Field<Label>(about, "lblVersion");
                // The label carries the assembly's version.
                Assert.Equal("Version " + typeof(AboutForm).Assembly.GetName().Version, version.Text);
            }
        }

        [Fact]
        public void ToolBarMenuHidesTheBarAndKeepsTheChoiceInTheAppIni()
        {
            // Reads the app config ini with the system's default encoding.
            IniClass ini = new IniClass(Utility.Path_AppConfig, System.Text.Encoding.Default);
            // Each click flips the edit bar and writes 0 or 1 under App/IsShowEditBar; the second
            // click puts it back.
            Ui.Menu("toolMnuCommonBar");
            Assert.False(Ui.Field<ToolStrip>(program.Main, "toolBtnCommon").Visible);
            Assert.Equal(0, ini.ReadIntValue("App", "IsShowEditBar"));
            Ui.Menu("toolMnuCommonBar");
            Assert.True(Ui.Field<ToolStrip>(program.Main, "toolBtnCommon").Visible);
            Assert.Equal(1, ini.ReadIntValue("App", "IsShowEditBar"));
        }

        [Fact]
        public void IconSizeMenuSwapsTheToolBarImagesAndKeepsTheChoice()
        {
            IniClass ini = new IniClass(Utility.Path_AppConfig, System.Text.Encoding.Default);
            // Two rounds flip the setting and flip it back, so the test ends as it began. Large
            // icons are 32 pixels wide and small ones 16: starting from 0, the first round expects
            // 32 and 1 in the ini, the second 16 and 0.
            int large = AppConfig.IsLargeToolBar;
            for (int i = 0; i < 2; i++)
            {
                Ui.Menu("toolMnuICONConvert");
                large = 1 - large;
                Assert.Equal(large == 1 ? 32 : 16, Ui.Field<ToolStripButton>(program.Main, "toolBtnSave").Image.Width);
                Assert.Equal(large, ini.ReadIntValue("App", "IsLargeToolBar"));
            }
        }

        [Fact]
        public void HiddenToolBarsLeaveNoStripBelowTheMenuBar()
        {
            ToolStripContainer bars = Ui.Field<ToolStripContainer>(program.Main, "toolStripContainerMain");
            ToolStrip menu = Ui.Field<MenuStrip>(program.Main, "mnuXCP"), lad = Ui.Field<ToolStrip>(program.Main, "toolBtnLadInput");
            string[] items = { "toolMnuCommonBar", "toolMnuInstInputBar", "toolMnuPLCOptBar" };
            try
            {
                foreach (string item in items) { Ui.Menu(item); }
                // With all three bars hidden the container is shorter than the menu plus one bar.
                Assert.True(bars.Height < menu.Height + lad.Height);
                // a click on the PLC in the project tree shows the PLC and ladder bars again
                XCPProject.ActivePLC = XCPProject.ActivePLC;
                Ui.Pump(200);
                // lad.Bottom is the bound: the container has to be tall enough to show the ladder
                // bar whole.
                Assert.True(lad.Visible && bars.Height >= lad.Bottom);
            }
            finally
            {
                // The same three menu items are clicked again; afterwards the ladder bar has to
                // fit in the container.
                foreach (string item in items) { Ui.Menu(item); }
            }
            Assert.True(bars.Height >= lad.Bottom);
        }

        [Fact]
        public void StartWithLargeIconsKeepsTheToolBarsInRowsBelowTheMenuBar()
        {
            MainForm main = program.Main;
            ToolStripPanel panel = Ui.Field<ToolStripContainer>(main, "toolStripContainerMain").TopToolStripPanel;
            ToolStrip menu = Ui.Field<MenuStrip>(main, "mnuXCP"), edit = Ui.Field<ToolStrip>(main, "toolBtnCommon");
            ToolStrip plc = Ui.Field<ToolStrip>(main, "toolBtnPLCOpt"), lad = Ui.Field<ToolStrip>(main, "toolBtnLadInput");
            // as a start finds them: the designer's large images, the rows in the designer's order
            typeof(MainForm).GetMethod("ChangeToolBarImageSize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { 32 });
            // Remove then Add puts each bar last, so the panel holds them in the order lad, menu,
            // edit, plc.
            foreach (ToolStrip bar in new[] { lad, menu, edit, plc }) { panel.Controls.Remove(bar); panel.Controls.Add(bar); }
            // SetToolBarSize is private; it is called as the load would call it, and again in
            // finally with the saved setting.
            MethodInfo size = typeof(MainForm).GetMethod("SetToolBarSize", BindingFlags.NonPublic | BindingFlags.Instance);
            int large = AppConfig.IsLargeToolBar;
            try
            {
                // MainForm_Load with large icons set
                AppConfig.IsLargeToolBar = 1;
                size.Invoke(main, null);
                // and the layout of the window as it shows
                panel.PerformLayout();
                Ui.Pump(200);
                // The menu bar has to be the control at the middle of the panel's first row.
                Assert.Same(menu, panel.GetChildAtPoint(new Point(main.Width / 2, menu.Height / 2)));
                // The edit and PLC bars share a row below the menu, and the ladder bar sits below
                // them.
                Assert.True(edit.Top >= menu.Bottom && plc.Top == edit.Top && lad.Top >= edit.Bottom);
            }
            finally
            {
                AppConfig.IsLargeToolBar = large;
                size.Invoke(main, null);
            }
        }

        [Fact]
        public void ViewMenuHidesAndShowsTheWindowsAndTheStatusBar()
        {
            Ui.Menu("toolMnuPrjTree");
            Assert.True(PrjTreeForm.GetInstance(false).IsHidden);
            Ui.Menu("toolMnuPrjTree");
            Assert.Equal(DockState.DockLeft, PrjTreeForm.GetInstance(false).DockState);
            Ui.Menu("toolMnuOutPut");
            Assert.True(OutPutForm.GetInstance().IsHidden);
            Ui.Menu("toolMnuOutPut");
            Assert.Equal(DockState.DockBottom, OutPutForm.GetInstance().DockState);
            Ui.Menu("toolMnuStatusBar");
            Assert.False(Ui.Field<StatusStrip>(program.Main, "SBar").Visible);
            Ui.Menu("toolMnuStatusBar");
            Assert.True(Ui.Field<StatusStrip>(program.Main, "SBar").Visible);
        }

        [Fact]
        public void WindowMenuGoesToThePreviousAndNextDocument()
        {
            // Opens a second document beside the ladder.
            XCPProject.ActivePLC.OpenOneForm(TreeNodeEnum.SetRegInitVal);
            Ui.Pump(300);
            Form second = program.Main.ActiveMdiChild, lad = XCPProject.ActivePLC.thisLadFrm;
            Assert.NotSame(lad, second);
            // the document shown: the docking library moves the others out to the left
            Ui.Menu("toolMnuPrev");
            Assert.Same(lad, program.Main.ActiveMdiChild);
            // A document moved out of view has its Right at or below 0.
            Assert.True(lad.Right > 0 && second.Right <= 0);
            Ui.Menu("toolMnuNext");
            Assert.Same(second, program.Main.ActiveMdiChild);
            Assert.True(second.Right > 0 && lad.Right <= 0);
            // The second document is closed so the next test finds only the ladder.
            second.Close();
            Ui.Pump(200);
        }

        [Fact]
        public void UpdateCheckWithoutNetworkSaysItCantGetTheUpdateInformation()
        {
            // Answer runs the menu item, closes its message box with OK and returns the text;
            // without a network the check reports this fixed English text.
            string msg = ProgramFixture.Answer(() => Ui.Menu("toolMnuCheckUpdate"), DialogResult.OK);
            Assert.Equal("Can't get update information.", msg);
        }
    }
}
