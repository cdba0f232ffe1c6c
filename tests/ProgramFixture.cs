using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PeltaRo.XCPApp;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;
using Xunit;

namespace PeltaRo.Tests
{
    /// <summary>
    /// The program, started once for every test class that needs it, as Program.Main starts it:
    /// settings, language and arguments, the start form, then the main window, whose Load builds
    /// the default PLC. It runs on the test thread; Ui.Pump lets it work.
    /// Use: put [Collection("Program")] on the test class and take a ProgramFixture in its
    /// constructor; reach the program through its own classes (MainForm.GetInstance(),
    /// XCPProject, XCPProject.ActivePLC...). Answer(...) runs a call that shows a message box
    /// and returns the box's text. Leave the program as you found it (one default PLC).
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        public MainForm Main { get { return MainForm.GetInstance(); } }

        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        public ProgramFixture()
        {
            // The program's own command line, so that Application.StartupPath is its folder (Link
            // finds the linked objects there), as when it starts itself: the test host runs from the SDK.
            mono_runtime_set_main_args(1, new[] { typeof(Program).Assembly.Location });
            // A clean machine: no backup of an earlier session asks to be restored.
            Utility.File.DeleteDirecory(Utility.Path_BackupFolder);
            Program.MainThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;
            AppConfig.Init();
            XCPProject.Config.InitConfigStruct();
            MultiLanguage.SetNationFromRegedit();
            StartFile();
            StartupForm.GetInstance().Show();
            StartupForm.GetInstance().SetProgressVal(0);
            Main.Show();
            Ui.Pump(500);
        }

        /// <summary>Program.StartFile: reads the command line arguments.</summary>
        public static void StartFile(params string[] args)
        {
            typeof(Program).GetMethod("StartFile", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        /// <summary>The program's start again after a clean close, with these arguments.</summary>
        public static void StartAgain(params string[] args)
        {
            StartFile(args);
            XCPProject.BackupInfo.IsSuccessClose = true;
            XCPProject.BackupInfo.WriteToFile(false);
            InitBeforeLoad();
            Ui.Pump(300);
        }

        /// <summary>MainForm.InitBeforeLoad as at the start: the running status poller stops first (it
        /// makes a new one), and backups start after it (MainForm_Load), not on a half-made PLC.</summary>
        public static void InitBeforeLoad()
        {
            Timer backup = Ui.Field<Timer>(MainForm.GetInstance(), "timerBackup");
            backup.Enabled = false;
            MainForm.GetInstance().SetGetPLCStatusTimerEnable(false);
            MainForm.GetInstance().InitBeforeLoad();
            backup.Enabled = true;
        }

        /// <summary>The full GUI after a restricted mode (the menu timer runs its SetGUIEnable).</summary>
        public static void FullGUI()
        {
            MainForm main = MainForm.GetInstance();
            Program.GUIEnable = MainForm.GUIEnableEnum.Full;
            main.SetMenu_ToolBarEnable(true, XCPProject.ActivePLC.Info.SaveMode);
            typeof(MainForm).GetMethod("EnableMenu", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { Ui.Field<ToolStripMenuItem>(main, "toolMnuHelp"), true });
            main.dockPanel1.Visible = true;
            XCPProject.ActivePLC.thisLadFrm.Visible = true;
        }

        /// <summary>Runs the call, answers the first message box it shows and returns its text.</summary>
        public static string Answer(Action call, DialogResult answer)
        {
            string text = null;
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (msg != null && text == null)
                    {
                        text = (string)msg.GetValue(f);
                        f.DialogResult = answer;
                        t.Stop();
                        return;
                    }
                }
            };
            t.Start();
            call();
            t.Stop();
            return text;
        }

        public void Dispose()
        {
            // Closed as a user closes it, saving nothing.
            Answer(() => Main.Close(), DialogResult.No);
            Ui.Pump(200);
        }
    }

    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture> { }
}
