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

        private T Field<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(program.Main);
        }

        private void Click(string menu)
        {
            Field<ToolStripItem>(menu).PerformClick();
            Ui.Pump(300);
        }

        /// <summary>Leaves the program as at its start, with the default PLC.</summary>
        private void StartAgain(params string[] args)
        {
            ProgramFixture.StartFile(args);
            XCPProject.BackupInfo.IsSuccessClose = true;
            XCPProject.BackupInfo.WriteToFile(false);
            program.Main.InitBeforeLoad();
            Ui.Pump(300);
        }

        [Fact]
        public void StartShowsTheMainWindowOverTheScreenWithDockedWindowsAndTheDefaultPLC()
        {
            MainForm main = program.Main;
            Assert.True(main.Visible && MainForm.IsInitOK);
            // matchbox sizes the window to the screen but does not report it maximized to Mono.
            Assert.True(main.Width >= Screen.PrimaryScreen.WorkingArea.Width && main.Height >= Screen.PrimaryScreen.WorkingArea.Height);
            Assert.False(StartupForm.GetInstance().Visible);
            Assert.Equal("PeltaRo XCP", main.Text);
            Assert.Equal("PLC1", Assert.Single(XCPProject.MultiPLC).Info.Name);
            Assert.Equal(DockState.Document, XCPProject.ActivePLC.thisLadFrm.DockState);
            Assert.Equal(DockState.DockLeft, PrjTreeForm.GetInstance(false).DockState);
            Assert.Equal(DockState.DockLeft, InstClassForm.GetInstance().DockState);
            Assert.Equal(DockState.DockBottom, OutPutForm.GetInstance().DockState);
            Assert.True(Field<MenuStrip>("mnuXCP").Visible && Field<StatusStrip>("SBar").Visible);
            Assert.True(Field<ToolStrip>("toolBtnCommon").Visible && Field<ToolStrip>("toolBtnLadInput").Visible && Field<ToolStrip>("toolBtnPLCOpt").Visible);
            Assert.Equal("Projects (*.xcp)|*.xcp", Field<OpenFileDialog>("openPrjDlg").Filter);
        }

        [Fact]
        public void StartWithAProjectFileOpensItInTheModeGiven()
        {
            string file = Path.Combine(Path.GetTempPath(), "StartTests.xcp");
            Assert.True(XCPProject.Save(file, SaveModeEnum.SourceCode, false, false));
            try
            {
                StartAgain(file, "TestMode");
                Assert.Equal(file, XCPProject.PrjSavePath);
                Assert.Equal("PeltaRo XCP - " + file, program.Main.Text);
                Assert.Equal(MainForm.GUIEnableEnum.Full, Program.GUIEnable);
                StartAgain("TestMode");
                Assert.Equal("", XCPProject.PrjSavePath);
                Assert.Equal(MainForm.GUIEnableEnum.TestMode, Program.GUIEnable);
            }
            finally
            {
                Program.GUIEnable = MainForm.GUIEnableEnum.Full;
                StartAgain();
                File.Delete(file);
            }
        }

        [Fact]
        public void StartAfterAnUncleanExitRestoresTheLastBackup()
        {
            XCPProject.ActivePLC.Info.Name = "Restored";
            Assert.True(XCPProject.Backup());
            XCPProject.BackupInfo.IsSuccessClose = false;
            XCPProject.BackupInfo.WriteToFile(false);
            string ask = ProgramFixture.Answer(() => program.Main.InitBeforeLoad(), DialogResult.OK);
            Assert.Equal(MultiLanguage.LangXCPProject.NeedRestore, ask);
            Assert.Equal("Restored", XCPProject.ActivePLC.Info.Name);
            StartAgain();
            Assert.Equal("PLC1", XCPProject.ActivePLC.Info.Name);
        }

        [Fact]
        public void AboutBoxShowsTheProductAndItsVersion()
        {
            using (AboutForm about = new AboutForm())
            {
                Assert.Equal("About PeltaRo XCP", about.Text);
                Label version = (Label)typeof(AboutForm).GetField("lblVersion", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(about);
                Assert.Equal("Version " + typeof(AboutForm).Assembly.GetName().Version, version.Text);
            }
        }

        [Fact]
        public void ToolBarMenuHidesTheBarAndKeepsTheChoiceInTheAppIni()
        {
            IniClass ini = new IniClass(Utility.Path_AppConfig, System.Text.Encoding.Default);
            Click("toolMnuCommonBar");
            Assert.False(Field<ToolStrip>("toolBtnCommon").Visible);
            Assert.Equal(0, ini.ReadIntValue("App", "IsShowEditBar"));
            Click("toolMnuCommonBar");
            Assert.True(Field<ToolStrip>("toolBtnCommon").Visible);
            Assert.Equal(1, ini.ReadIntValue("App", "IsShowEditBar"));
        }

        [Fact]
        public void IconSizeMenuSwapsTheToolBarImagesAndKeepsTheChoice()
        {
            IniClass ini = new IniClass(Utility.Path_AppConfig, System.Text.Encoding.Default);
            int large = AppConfig.IsLargeToolBar;
            for (int i = 0; i < 2; i++)
            {
                Click("toolMnuICONConvert");
                large = 1 - large;
                Assert.Equal(large == 1 ? 32 : 16, Field<ToolStripButton>("toolBtnSave").Image.Width);
                Assert.Equal(large, ini.ReadIntValue("App", "IsLargeToolBar"));
            }
        }

        [Fact]
        public void ViewMenuHidesAndShowsTheWindowsAndTheStatusBar()
        {
            Click("toolMnuPrjTree");
            Assert.True(PrjTreeForm.GetInstance(false).IsHidden);
            Click("toolMnuPrjTree");
            Assert.Equal(DockState.DockLeft, PrjTreeForm.GetInstance(false).DockState);
            Click("toolMnuOutPut");
            Assert.True(OutPutForm.GetInstance().IsHidden);
            Click("toolMnuOutPut");
            Assert.Equal(DockState.DockBottom, OutPutForm.GetInstance().DockState);
            Click("toolMnuStatusBar");
            Assert.False(Field<StatusStrip>("SBar").Visible);
            Click("toolMnuStatusBar");
            Assert.True(Field<StatusStrip>("SBar").Visible);
        }

        [Fact]
        public void WindowMenuGoesToThePreviousAndNextDocument()
        {
            XCPProject.ActivePLC.OpenOneForm(TreeNodeEnum.SetRegInitVal);
            Ui.Pump(300);
            Form second = program.Main.ActiveMdiChild;
            Assert.NotSame(XCPProject.ActivePLC.thisLadFrm, second);
            Click("toolMnuPrev");
            Assert.Same(XCPProject.ActivePLC.thisLadFrm, program.Main.ActiveMdiChild);
            Click("toolMnuNext");
            Assert.Same(second, program.Main.ActiveMdiChild);
            second.Close();
            Ui.Pump(200);
        }

        [Fact]
        public void UpdateCheckWithoutNetworkSaysItCantGetTheUpdateInformation()
        {
            string msg = ProgramFixture.Answer(() => Click("toolMnuCheckUpdate"), DialogResult.OK);
            Assert.Equal("Can't get update information.", msg);
        }
    }
}
