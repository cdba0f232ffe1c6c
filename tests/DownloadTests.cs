/*
 * Drives the main form's download, upload, program-size and export menus against a simulated PLC
 * device, then checks what lands in its registers, coils and files and what comes back into the
 * editor. Each test builds a program with Ladder, runs a menu item through Boxes, and compares
 * LadderList output or Sim.Device contents. Boxes answers and records every message box shown
 * during the call. xUnit creates a new instance per test but shares the PLCSimFixture across the
 * class. The constructor therefore reconnects the device and sets register 0x4400 to 1 before each
 * test, and tests that change shared state put it back, several in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using PeltaRo.XCPApp;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC;
using Xunit;

namespace PeltaRo.Tests
{
    /// <summary>
    /// Download, upload, program size and export from the PLC menu and the File menu, and the
    /// command-line modes, against the PLC stand-in.
    /// </summary>
    [Collection("Program")]
    public class DownloadTests : IClassFixture<PLCSimFixture>
    {
        /// <summary>
        /// Shared by every test of the class through IClassFixture, so register or file changes on
        /// the device stay for the next test unless put back.
        /// </summary>
        readonly PLCSimFixture Sim;
        readonly MainForm Main;

        public DownloadTests(ProgramFixture Program, PLCSimFixture sim)
        {
            Sim = sim;
            Main = Program.Main;
            // Runs before each test; register 0x4400 starts at 1, and the online and TestMode
            // tests expect 2 after their downloads.
            Sim.Serial();
            Sim.Device.Regs[0x4400] = 1;
        }

        /// <summary>
        /// Read anew on each access, so after NewProject it names the PLC of the new project.
        /// </summary>
        static PLC P { get { return XCPProject.ActivePLC; } }

        /// <summary>Runs the call, answering every message box it shows; returns their texts.</summary>
        static List<string> Boxes(Action Call, DialogResult Answer)
        {
            List<string> Texts = new List<string>();
            // A WinForms timer ticks on the UI thread, so it fires only while Call pumps messages,
            // as a modal box's loop does; a Call that shows no box gives an empty list.
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                // Copied with ToList because answering a box can close it and change OpenForms
                // mid-loop; forms whose DialogResult is already set are skipped so a closing box
                // is not recorded twice.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.DialogResult == DialogResult.None).ToList())
                {
                    // Only forms with a non-public instance field msgbox_text count as message
                    // boxes; other open forms are left alone.
                    FieldInfo Msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (Msg != null)
                    {
                        Texts.Add((string)Msg.GetValue(f));
                        // Setting DialogResult ends the modal loop, so every box gets the same
                        // Answer and Texts keeps them in the order shown.
                        f.DialogResult = Answer;
                    }
                }
            };
            t.Start();
            Call();
            t.Dispose();
            return Texts;
        }

        /// <summary>Gives the next file dialog the file name and presses its Save or Open.</summary>
        static void WhenFileDialog(FileDialog Dlg, string File)
        {
            // The callback fills the private file-name box of the FileDialog component itself, not
            // of the shown form d, then presses its Save or Open button.
            Ui.WhenShown<Form>(d =>
            {
                Ui.Field<ComboBox>(Dlg, "fileNameComboBox").Text = File;
                Ui.Field<Button>(Dlg, "openSaveButton").PerformClick();
            }, "DialogForm");
        }

        /// <summary>Chooses the user data to download in DownloadUserDataForm.</summary>
        static void WhenUserData(params PLC.DownloadUserDataEnum[] Data)
        {
            Ui.WhenShown<DownloadUserDataForm>(d =>
            {
                CheckedListBox Box = Ui.Field<CheckedListBox>(d, "chkLstBox");
                // Every item is set, checked only when its enum value is in Data, so
                // WhenUserData(All) checks just an item equal to All.
                for (int i = 0; i < Box.Items.Count; i++)
                    Box.SetItemChecked(i, Data.Contains((PLC.DownloadUserDataEnum)Box.Items[i]));
                Ui.Field<Button>(d, "btnOK").PerformClick();
            });
        }

        /// <summary>The program as a ladder, from its instruction list.</summary>
        static void Ladder(params string[] Lines)
        {
            // Lines are joined with \n; ArrInst is emptied and EditInstList gets the last line
            // index (1 for two lines) before the conversion to ladder, which must succeed.
            P.XCList.txtInstList.Text = string.Join("\n", Lines);
            P.XCList.ArrInst.Clear();
            P.XCList.EditInstList(P.XCList.txtInstList.Lines.Length - 1);
            Assert.True(P.thisLadFrm.InstListToLad(false));
        }

        /// <summary>The instruction list of the ladder.</summary>
        static string LadderList()
        {
            Assert.True(P.thisLadFrm.CurDGVisible);
            Assert.True(P.thisLadFrm.LadToInstList());
            string List = P.XCList.txtInstList.Text;
            // Converting back keeps the ladder view that the next Ladder or LadderList call needs.
            Assert.True(P.thisLadFrm.InstListToLad(false));
            return List;
        }

        /// <summary>File > New project, without saving the old one, for the model of the stand-in.</summary>
        void NewProject()
        {
            Ui.WhenShown<SerialSelForm>(d =>
            {
                TreeView Tree = Ui.Field<TreeView>(d, "treeModel");
                // Only second-level nodes are searched, by the device's serial and model numbers;
                // First throws when none matches, failing the test.
                Tree.SelectedNode = Tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n =>
                    ((PLCSelStruct)n.Tag).SerialNo == PLCSim.Device.SerialNo && ((PLCSelStruct)n.Tag).ModelNo == PLCSim.Device.ModelNo);
                Ui.Field<Button>(d, "btnOK").PerformClick();
            });
            // The prompt to save the old project is answered No.
            Boxes(() => Ui.Menu("toolMnuCreateNewPrj"), DialogResult.No);
            Sim.Serial();
        }

        string Internal()
        {
            // Device file 3 is read as UTF-8; tests look for instruction text such as "OUT Y4" in
            // it.
            return Encoding.UTF8.GetString(Sim.Device.Files[3]);
        }

        [Fact]
        public void TwoRungsDownloadedComeBackAsTheLadderOfANewProject()
        {
            Ladder("LD X0", "OUT Y0", "LDI X1", "OUT Y1");
            string List = LadderList();
            Assert.Empty(Boxes(() => Ui.Menu("toolMnuDCode"), DialogResult.OK));
            NewProject();
            // NotEqual proves NewProject replaced the ladder, so the final Equal shows the upload
            // brought it back.
            Assert.NotEqual(List, LadderList());
            Assert.Empty(Boxes(() => Ui.Menu("toolMnuUploadCode"), DialogResult.OK));
            Assert.Equal(List, LadderList());
        }

        [Fact]
        public void ABoardConfigurationThePLCRefusesFailsTheDownload()
        {
            Ladder("LD X1", "OUT Y1");
            P.Data.BDConfig = BDConfigEnum.BD_4AD_P_XC;
            // the PLC has no registers from the board configuration on
            ushort[] Regs = Sim.RegistersBelow(0x6932);
            List<string> Texts;
            try
            {
                Texts = Boxes(() => Ui.Menu("toolMnuDCode"), DialogResult.OK);
            }
            finally
            {
                // The array RegistersBelow returned is put back, and the board setting cleared,
                // even if the menu throws.
                Sim.Device.Regs = Regs;
                P.Data.BDConfig = BDConfigEnum.None;
            }
            Assert.Equal(new[] { MultiLanguage.ErrString(ErrCodeEnum.ModBus_RegAddr) }, Texts);
        }

        [Fact]
        public void SecretDownloadOfProgramAndDataLeavesNoProgramToUpload()
        {
            Ladder("LD X2", "OUT Y2");
            WhenUserData(PLC.DownloadUserDataEnum.All);
            Assert.Empty(Boxes(() => Ui.Menu("toolMnuSerectDCode_Data"), DialogResult.OK));
            // After the secret download the upload reports InternalCodeNull, and the ladder still
            // holds the downloaded rung.
            Assert.Equal(new[] { MultiLanguage.ErrString(ErrCodeEnum.InternalCodeNull) }, Boxes(() => Ui.Menu("toolMnuUploadCode"), DialogResult.OK));
            Assert.Contains("OUT Y2", LadderList());
        }

        [Fact]
        public void InstructionListWithTheLineEndsOfMonosTextBoxDownloads()
        {
            Main.ToInst();
            P.XCList.txtInstList.Focus();
            // ctrl+a selects the old text so the typed lines replace it.
            Ui.Key("ctrl+a");
            Ui.Type("LD X12");
            Ui.Key("Return");
            Ui.Type("OUT Y12");
            Ui.Key("Return");
            // Return in the text box gives a bare \n between lines, which the download must
            // accept.
            Assert.Contains("X12\nOUT", P.XCList.txtInstList.Text);
            Assert.Empty(Boxes(() => Ui.Menu("toolMnuDCode"), DialogResult.OK));
            Assert.Contains("OUT Y12", Internal());
            Assert.True(P.thisLadFrm.InstListToLad(false));
        }

        [Fact]
        public void ProgramSizeReportsThePLCsUserSpaceAndTheNextDownloadIsADownload()
        {
            Ladder("LD X3", "OUT Y3");
            // Register 0x4406 is 64 while both sizes are read and 128 afterwards; both reports
            // must name 65536 bytes for the PLC.
            Sim.Device.Regs[0x4406] = 64;
            // the progress dialog's last transfer was an upload
            Boxes(() => Ui.Menu("toolMnuUploadCode"), DialogResult.OK);
            string Size = Boxes(() => Ui.Menu("toolMnuCalcAppSize"), DialogResult.OK).Single();
            string Secret = Boxes(() => Ui.Menu("toolMnuCalcSerectAppSize"), DialogResult.OK).Single();
            Sim.Device.Regs[0x4406] = 128;
            string Plc = MultiLanguage.LangPLCComms.PLCProgramSize + ":65536 Bytes";
            Assert.Contains(Plc, Size);
            Assert.Contains(Plc, Secret);
            Assert.StartsWith(MultiLanguage.LangMainForm.SecretDownloadCode, Secret);
            // Takes the one line starting with the user-size label and parses the number between
            // ':' and the first space, e.g. "…:120 Bytes" gives 120; the secret size must be
            // smaller.
            Func<string, int> User = s => int.Parse(s.Split('\n').Single(l => l.StartsWith(MultiLanguage.LangPLCComms.UserProgramSize)).Split(':')[1].Split(' ')[0]);
            Assert.True(User(Secret) < User(Size));

            Assert.Empty(Boxes(() => Ui.Menu("toolMnuSerectDCode"), DialogResult.OK));
            // The secret download must leave the first four bytes of device file 1 zero.
            Assert.Equal(new byte[4], Sim.Device.Files[1].Take(4));
        }

        [Fact]
        public void OnlineDownloadWhileRunningLeavesThePLCRunningTheNewProgram()
        {
            Ladder("LD X4", "OUT Y4");
            Sim.Device.Regs[0x4400] = 2;
            Assert.Empty(Boxes(() => Ui.Menu("toolMnuDCodeOnLine"), DialogResult.OK));
            // Monitoring is switched off after the online download before the device is checked.
            P.XCLad.IsMonitor = false;
            Assert.Equal(2, Sim.Device.Regs[0x4400]);
            Assert.Contains("OUT Y4", Internal());
        }

        [Fact]
        public void UserDataGoAsDownloadUserDataFormChoosesAndComeBackWithTheProgram()
        {
            Ladder("LD X5", "OUT Y5");
            string List = LadderList();
            P.Data.PLCSerial1[0] = 3;
            // CANBuf is not chosen in the form, so register 0x695F must stay 0; the buffer is
            // cleared again right after the download.
            P.Data.CANBuf[0] = 9;
            WhenUserData(PLC.DownloadUserDataEnum.PLCSerial);
            Assert.Empty(Boxes(() => Ui.Menu("toolMnuDCode_Data"), DialogResult.OK));
            P.Data.CANBuf[0] = 0;
            Assert.Equal(3, Sim.Device.Regs[0x68D2]);
            Assert.Equal(0, Sim.Device.Regs[0x695F]);

            // A change to the next register on the device comes back in PLCSerial1[1], so
            // consecutive registers map to consecutive elements.
            Sim.Device.Regs[0x68D3] = 77;
            Assert.Empty(Boxes(() => Ui.Menu("toolMnuUploadData"), DialogResult.OK));
            Assert.Equal(77, P.Data.PLCSerial1[1]);

            NewProject();
            Assert.Empty(Boxes(() => Ui.Menu("toolMnuUploadCode_Data"), DialogResult.OK));
            Assert.Equal(List, LadderList());
            Assert.Equal(new short[] { 3, 77 }, P.Data.PLCSerial1.Take(2));
            Sim.Device.Regs[0x68D2] = Sim.Device.Regs[0x68D3] = 0;
            P.Data.PLCSerial1[0] = P.Data.PLCSerial1[1] = 0;
        }

        /// <summary>
        /// Picks the PC or fixed export mode, names the file in the save dialog and runs the export
        /// menu, which must show no box.
        /// </summary>
        void Export(bool ForPC, string File)
        {
            Ui.WhenShown<SelExportModeForm>(d =>
            {
                Ui.Field<RadioButton>(d, ForPC ? "rbForPC" : "rbForFix").Checked = true;
                Ui.Field<Button>(d, "btnOK").PerformClick();
            });
            WhenFileDialog(Ui.Field<SaveFileDialog>(Main, "saveOnlyDownDlg"), File);
            Assert.Empty(Boxes(() => Ui.Menu("toolMnuSaveOnlyDownload"), DialogResult.OK));
        }

        [Fact]
        public void ExportedDownloadFileOpensAgainAndDownloadsTheFixedDownloadFilesCode()
        {
            Ladder("LD X6", "OUT Y6");
            // Both files share one unique temp name: .xcd for the PC export, .xcm for the fixed
            // one.
            string Xcd = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xcd"), Xcm = Path.ChangeExtension(Xcd, ".xcm");
            Export(true, Xcd);
            Export(false, Xcm);
            object Fix = new FixDownloadStruct();
            Assert.True(Utility.ReadObjectFromXMLFile(ref Fix, Xcm, false));
            byte[] Exe = ((FixDownloadStruct)Fix).ExeCodeBuf;

            // The backup timer has taken in a change of the project in memory; its backup falls due once
            // the file is open.
            MethodInfo Tick = typeof(MainForm).GetMethod("timerBackup_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
            // The backup times are saved so they can be restored after being set to 1 for the
            // second tick.
            int LadTime = AppConfig.Backup_LadTime, ConfigTime = AppConfig.Backup_ConfigTime;
            Tick.Invoke(Main, new object[] { null, EventArgs.Empty });
            WhenFileDialog(Ui.Field<OpenFileDialog>(Main, "openOnlyDownDlg"), Xcd);
            Boxes(() => Ui.Menu("toolMnuOpenOnlyDownload"), DialogResult.No);
            AppConfig.Backup_LadTime = AppConfig.Backup_ConfigTime = 1;
            Tick.Invoke(Main, new object[] { null, EventArgs.Empty });
            AppConfig.Backup_LadTime = LadTime;
            AppConfig.Backup_ConfigTime = ConfigTime;
            // A backup of the opened file as source would have emptied what the download sends.
            Assert.NotEmpty(P.Data.ConfigTblBuf);
            Sim.Serial();
            File.Delete(Xcd);
            File.Delete(Xcm);
            Assert.Equal(SaveModeEnum.OnlyDownload, P.Info.SaveMode);
            // Mono's window of the Project pane is shown, not only its Visible set.
            Type Hwnd = typeof(Control).Assembly.GetType("System.Windows.Forms.Hwnd");
            // Mono's internal Hwnd object for the pane's handle is found by reflection; Mapped
            // tells whether the window is on screen.
            object Pane = Hwnd.GetMethod("ObjectFromHandle").Invoke(null, new object[] { PrjTreeForm.GetInstance(false).Pane.Handle });
            Assert.True((bool)Hwnd.GetProperty("Mapped").GetValue(Pane));
            Assert.Empty(Boxes(() => Ui.Menu("toolMnuDCode"), DialogResult.OK));
            // All but the last six bytes of device file 4 must equal the fixed file's code.
            Assert.Equal(Exe.Take(Exe.Length - 6), Sim.Device.Files[4].Take(Exe.Length - 6));
            NewProject();
        }

        /// <summary>
        /// TestMode reads its command from c:\test\status.txt. Mono maps no drive letter: with
        /// MONO_IOMAP=all the path is c:/test/status.txt below the working directory.
        /// </summary>
        [Fact]
        public void TestModeChecksThenDownloadsTheListInItsCommandFile()
        {
            Directory.CreateDirectory("c:/test");
            File.WriteAllText("c:\\test\\download.plc", "LD X7\r\nOUT Y7\r\n");
            Timer Tick = Ui.Field<Timer>(Main, "timerTestMode");
            try
            {
                // "check" with a line end as echo writes it here.
                foreach (string Command in new[] { "check\n", "download" })
                {
                    File.WriteAllText("c:\\test\\status.txt", Command);
                    Tick.Enabled = true;
                    // Waits up to 150 × 100 ms, about 15 s, while the file still holds the
                    // command, then expects "ok" in it.
                    for (int i = 0; i < 150 && File.ReadAllText("c:\\test\\status.txt") == Command; i++)
                        Ui.Pump(100);
                    Tick.Enabled = false;
                    Assert.Equal("ok", File.ReadAllText("c:\\test\\status.txt"));
                }
            }
            finally
            {
                Tick.Enabled = false;
                // Deletes the whole c: folder below the working directory, with both files.
                Directory.Delete("c:", true);
                P.XCLad.IsMonitor = false;
            }
            Assert.Equal(2, Sim.Device.Regs[0x4400]);
            Assert.Contains("OUT Y7", Internal());
            Assert.True(P.thisLadFrm.InstListToLad(false));
        }

        [Fact]
        public void PasswordOfSixCharactersOrNoneIsTakenAndLocksThePLCWithADownload()
        {
            Ladder("LD X5", "OUT Y5");
            Ui.WhenShown<PLCConfigBaseForm>(d =>
            {
                // Both tries go through the same page: "abc" is refused with a length box,
                // "abc123" is taken.
                ConfigPswForm Page = ConfigPswForm.GetInstance(P);
                foreach (string Psw in new[] { "abc", "abc123" })
                {
                    Ui.Field<TextBox>(Page, "txtPsw").Text = Ui.Field<TextBox>(Page, "txtPsw2").Text = Psw;
                    Ui.Field<Button>(d, "BtnOK").PerformClick();
                }
            });
            List<string> Texts = Boxes(() => P.OpenOneForm(TreeNodeEnum.Psw), DialogResult.OK);
            try
            {
                Assert.Equal(MultiLanguage.LangConfigPswForm.PswLength, Texts.First());
                Assert.Empty(Boxes(() => Ui.Menu("toolMnuDCode"), DialogResult.OK));
                Assert.True(Sim.Device.Coils[0x7402]);
                // The first two characters are packed high byte first: 'a' is 97 and 'b' 98, so 97
                // × 256 + 98 = 24930.
                Assert.Equal('a' << 8 | 'b', Sim.Device.Regs[0x440A]);
            }
            finally
            {
                // Six spaces go back as the password and the device coil is cleared even when an
                // assertion fails.
                P.Data.LockPsw = "      ";
                Sim.Device.Coils[0x7402] = false;
            }
        }

        [Fact]
        public void OnlyDownloadOffersDownloadsAndOnlyUploadUploadsAndSavesToC()
        {
            Ladder("LD X10", "OUT Y10");
            string List = LadderList();
            // c:\save.xcp under Mono: c:/save.xcp below the working directory (no drive letter)
            Directory.CreateDirectory("c:");
            try
            {
                Program.GUIEnable = MainForm.GUIEnableEnum.OnlyDownload;
                Main.SetGUIEnable();
                // OnlyDownload must disable both upload and program size.
                Assert.False(Ui.Field<ToolStripItem>(Main, "toolMnuUploadCode").Enabled || Ui.Field<ToolStripItem>(Main, "toolMnuCalcAppSize").Enabled);
                Assert.Empty(Boxes(() => Ui.Menu("toolMnuDCode"), DialogResult.OK));

                Program.GUIEnable = MainForm.GUIEnableEnum.OnlyUpload;
                Main.SetGUIEnable();
                Assert.False(Ui.Field<ToolStripItem>(Main, "toolMnuDCode").Enabled);
                // In upload-only mode the ladder is replaced by another rung; the upload must
                // bring back the X10 rung and write c:/save.xcp.
                Ladder("LD X11", "OUT Y11");
                Assert.Empty(Boxes(() => Ui.Menu("toolMnuUploadCode"), DialogResult.OK));
                Assert.True(File.Exists("c:/save.xcp"));
            }
            finally
            {
                // All menus come back and the c: folder is removed even if an assertion fails.
                ProgramFixture.FullGUI();
                if (Directory.Exists("c:"))
                    Directory.Delete("c:", true);
            }
            // The list equals the one taken before the X11 rung, so the upload replaced the
            // editor's program.
            Assert.Equal(List, LadderList());
            NewProject();
        }
    }
}
