using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using PeltaRo.XCPApp;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Communication;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC;
using Xunit;

namespace PeltaRo.Tests
{
    /// <summary>
    /// The PLC link from the program's start: serial port, IP device table, communication mode,
    /// status polling, against the PLC stand-in.
    /// </summary>
    [Collection("Program")]
    public class CommsTests : IClassFixture<PLCSimFixture>
    {
        readonly PLCSimFixture Sim;
        readonly MainForm Main;

        public CommsTests(ProgramFixture Program, PLCSimFixture sim)
        {
            Sim = sim;
            Main = Program.Main;
        }

        /// <summary>
        /// Reads one register through the active PLC's link; a failed read fails the test here, not
        /// at a later value comparison.
        /// </summary>
        static short Reg(int Addr)
        {
            short v;
            Assert.Equal(ErrCodeEnum.OK, XCPProject.ActivePLC.Comms.ReadPLCReg(Addr, out v));
            return v;
        }

        [Fact]
        public void SerialPortSetAndTestedInItsFormCarriesRegisters()
        {
            // InitComMode puts the link back to serial station 1, as StatusBarNamesASerialLinkCom
            // asserts, so an IP mode left by another test doesn't carry this test's traffic.
            XCPProject.ActivePLC.CommMode.InitComMode();
            string Info = null, Port = XCPProject.Config.PortName;
            Ui.WhenShown<SetComPortForm>(d =>
            {
                Ui.Field<ComboBox>(d, "cboPort").Text = Sim.Pty;
                Ui.Field<Button>(d, "btnTest").PerformClick();
                Info = Ui.Field<Label>(d, "lblInfo").Text;
                Ui.Field<Button>(d, "btnOK").PerformClick();
            });
            Ui.Field<ToolStripMenuItem>(Main, "toolMnuSoftSetComPort").PerformClick();
            Assert.Equal(MultiLanguage.LangSetComPortForm.ConnectSucc, Info);
            Assert.Equal(Sim.Pty, XCPProject.Config.PortName);

            Assert.Equal(ErrCodeEnum.OK, XCPProject.ActivePLC.Comms.WritePLCReg(100, (short)-1234));
            // Regs holds unsigned values: -1234 arrives as 65536 - 1234 = 64302, and the cast back
            // to short gives -1234 again.
            Assert.Equal(-1234, (short)Sim.Device.Regs[100]);
            Sim.Device.Regs[101] = 4321;
            Assert.Equal(4321, Reg(101));
            // The port name is shared configuration; putting it back keeps later tests on their
            // own setting.
            XCPProject.Config.PortName = Port;
        }

        [Fact]
        public void TBOXAddedToTheTableAndChosenAsCommModeCarriesRegistersOverUDP()
        {
            TCP_IPForm t = TCP_IPForm.GetInstance();
            t.Show();
            Ui.WhenShown<EditTBOXForm>(d =>
            {
                Ui.Field<TextBox>(d, "txtName").Text = "SIM";
                Ui.Field<TextBox>(d, "txtIP").Text = Sim.Ip.ToString();
                Ui.Field<TextBox>(d, "txtStations").Text = "1";
                Ui.Field<Button>(d, "btnOK").PerformClick();
            });
            Ui.Field<ToolStripButton>(t, "toolBtnAddTBOX").PerformClick();
            // The new box is appended, so it is the table's last entry and its row is the grid's
            // last row.
            IPDeviceBase Dev = XCPProject.IPDevices.Last();
            DataGridView DG = Ui.Field<DataGridView>(t, "DG");
            // green: the box answered the read of its parameters
            Assert.Equal(Color.Green, DG[0, DG.RowCount - 1].Style.ForeColor);
            t.Close();

            Ui.WhenShown<SelCommModeForm>(d =>
            {
                Ui.Field<RadioButton>(d, "rdoUDP").Checked = true;
                Ui.Field<RadioButton>(d, "rdoLAN").Checked = true;
                TreeView Tree = Ui.Field<TreeView>(d, "treeVIPDevices");
                // The first node under the device's node is chosen, not the device node itself.
                Tree.SelectedNode = Tree.Nodes.Cast<TreeNode>().Single(n => n.Tag == Dev).Nodes[0];
                Ui.Field<Button>(d, "BtnOK").PerformClick();
            });
            Ui.Field<ToolStripMenuItem>(Main, "toolStripMenuItem6").PerformClick();
            Assert.Equal(CommModeEnum.UDP, XCPProject.ActivePLC.CommMode.Mode);
            Assert.Same(Dev, XCPProject.ActivePLC.CommMode.Device);

            Assert.Equal(ErrCodeEnum.OK, XCPProject.ActivePLC.Comms.WritePLCReg(300, (short)777));
            Assert.Equal(777, Sim.Device.Regs[300]);
            Sim.Device.Regs[301] = 888;
            Assert.Equal(888, Reg(301));
            // Both the comm mode and the device table are restored, the mode first, so the mode
            // never points at a device that is gone from the table.
            XCPProject.ActivePLC.CommMode.InitComMode();
            XCPProject.IPDevices.Remove(Dev);
        }

        /// <summary>
        /// A box of the test's own on port 502 of a free loopback address. It answers the box's
        /// commands as the stand-in does, with parameters all 0, but the command Refused with the
        /// error flag 0xC3.
        /// </summary>
        static UdpClient RefusingBox(byte Refused, out IPAddress Ip)
        {
            UdpClient Udp = null;
            Ip = null;
            for (int n = 200; Udp == null; n++)
            {
                try
                {
                    Ip = IPAddress.Parse("127.0.0." + n);
                    Udp = new UdpClient(new IPEndPoint(Ip, 502));
                }
                catch (SocketException) when (n < 250)
                {
                }
            }
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        IPEndPoint From = null;
                        byte[] q = Udp.Receive(ref From);
                        // Only command 0x02 gets a body, as long as the request's byte 11 asks;
                        // other commands get a bare 11-byte reply.
                        int Len = q[8] == 0x02 ? q[11] : 0;
                        byte[] r = new byte[11 + Len];
                        // The first seven bytes are echoed from the request, and the fresh array
                        // leaves every returned parameter at 0.
                        Array.Copy(q, r, 7);
                        // Command 0x05 is always flagged, whatever Refused is.
                        r[7] = (byte)(q[8] == Refused || q[8] == 0x05 ? 0xC3 : 0x43);
                        r[8] = (byte)(q[8] | 0x80);
                        r[10] = (byte)Len;
                        Udp.Send(r, r.Length, From);
                    }
                }
                catch (Exception)
                {
                    // closed
                }
            }) { IsBackground = true }.Start();
            return Udp;
        }

        [Fact]
        public void TBOXThatRefusesTheReadOrTheWriteOfItsParametersIsReportedSo()
        {
            MultiLanguage.LangEditIPDeviceFormStruct L = MultiLanguage.LangEditIPDeviceForm;
            TCP_IPForm t = TCP_IPForm.GetInstance();
            t.Show();
            foreach (byte Refused in new byte[] { 0x02, 0x03 })
            {
                IPAddress Ip;
                string Text = null;
                // Disposing the client at the end of the block makes Receive throw, which ends the
                // answering thread through its catch.
                using (UdpClient Box = RefusingBox(Refused, out Ip))
                {
                    Ui.WhenShown<EditTBOXForm>(d =>
                    {
                        Ui.Field<TextBox>(d, "txtAddr").Text = Ip.ToString();
                        // 0x02 is paired with the Read button and 0x03 with Write, and the
                        // assertion below expects a different message for each.
                        Text = ProgramFixture.Answer(() => Ui.Field<Button>(d, Refused == 0x02 ? "btnRead" : "btnWrite").PerformClick(), DialogResult.OK);
                        Ui.Field<Button>(d, "btnCancel").PerformClick();
                    });
                    Ui.Field<ToolStripButton>(t, "toolBtnAddTBOX").PerformClick();
                }
                // The message is checked after the box is disposed, so a failed assertion still
                // frees the address and port.
                Assert.Equal(Refused == 0x02 ? L.IPDevCantFindInNetwork : L.WriteIPDevFailure, Text);
            }
            t.Close();
        }

        [Fact]
        public void StatusBarNamesASerialLinkCom()
        {
            XCPProject.ActivePLC.CommMode.InitComMode();
            Main.ShowSBarCommMode();
            Assert.Equal("Link: Com Station 1", Ui.Field<ToolStripStatusLabel>(Main, "SBarCommMode").Text);
        }

        [Fact]
        public void StatusBarFollowsThePLCAndDoubleClickStopsPollingAndClosesThePort()
        {
            Sim.Serial();
            ToolStripStatusLabel Status = Ui.Field<ToolStripStatusLabel>(Main, "SBarPLCStatus");
            MultiLanguage.LangMainFormStruct L = MultiLanguage.LangMainForm;
            Sim.Device.Regs[0x4400] = 1;
            Assert.True(Main.IsActivePLCOnline(""));
            Assert.Equal(L.Stop, Status.Text);

            // the polling thread shows it
            Sim.Device.Regs[0x4400] = 2;
            Sim.Device.Regs[0x400A] = 7;
            for (int i = 0; i < 30 && Status.Text == L.Stop; i++)
                Ui.Pump(100);
            Assert.Equal(L.Run + " ," + L.ScanCyc + ":7ms", Status.Text);
            // status 3 is online too
            Assert.Equal(ErrCodeEnum.OK, XCPProject.ActivePLC.Comms.SwitchOnlineMode());
            Assert.True(Main.IsActivePLCOnline(""));
            Assert.Equal(L.DownloadOnline, Status.Text);

            // polling ends by itself after MoniCount polls without monitoring and starts again
            int Count = AppConfig.MoniCount;
            AppConfig.MoniCount = 1;
            // Waits up to 50 × 100 ms = 5 s for the polling thread to end; MoniCount is restored
            // right after, before any assertion can fail.
            for (int i = 0; i < 50 && Ui.Field<MyThread>(Main, "MyThd").Thd.IsAlive; i++)
                Ui.Pump(100);
            AppConfig.MoniCount = Count;
            Assert.Equal("", Status.Text);
            Assert.True(Main.IsActivePLCOnline(""));

            // The handler is private, so it is reached by reflection with the status label as
            // sender, as a real double-click would pass it.
            typeof(MainForm).GetMethod("SBarPLCStatus_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { Status, EventArgs.Empty });
            Assert.False(Ui.Field<MyThread>(Main, "MyThd").Thd.IsAlive);
            Assert.False(ComPort.IsOpening());
            Assert.Equal("", Status.Text);
            // Status 1 is put back so the next test's check of the PLC state starts from stop.
            Sim.Device.Regs[0x4400] = 1;
        }

        [Fact]
        public void IPDeviceTableExportedAndImportedComesBack()
        {
            XCPProject.ActivePLC.CommMode.InitComMode();
            TBOXDev Box = new TBOXDev { DeviceName = "EXPORTED" };
            Box.ParamTbl.SetIP("127.0.0.9");
            XCPProject.IPDevices.Add(Box);
            // A new Guid per run keeps the export from meeting a file left by an earlier run.
            string File = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xmd");
            TCP_IPForm t = TCP_IPForm.GetInstance();
            t.Show();
            Ui.Field<SaveFileDialog>(t, "saveDlg").FileName = File;
            // The save dialog is answered by its Save button, with the file name already set on
            // saveDlg.
            Ui.WhenShown<Form>(d => d.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick(), "DialogForm");
            Ui.Field<ToolStripButton>(t, "toolBtnExport").PerformClick();
            // The box is removed before the import, so the Single below finds exactly the imported
            // copy.
            XCPProject.IPDevices.Remove(Box);
            Ui.Field<OpenFileDialog>(t, "openDlg").FileName = File;
            Ui.WhenShown<Form>(d => d.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick(), "DialogForm");
            Ui.Field<ToolStripButton>(t, "toolBtnImport").PerformClick();
            t.Close();
            System.IO.File.Delete(File);
            IPDeviceBase Back = XCPProject.IPDevices.Single(d => d.DeviceName == "EXPORTED");
            Assert.Equal("127.0.0.9", Back.ParamTbl.GetIP());
            XCPProject.IPDevices.Remove(Back);
        }

        /// <summary>
        /// setns, open and close of the C library; these are what move this thread between network
        /// namespaces.
        /// </summary>
        [DllImport("libc")]
        static extern int setns(int fd, int nstype);
        [DllImport("libc")]
        static extern int open(string path, int flags);
        [DllImport("libc")]
        static extern int close(int fd);

        static void Ip(string Args)
        {
            Process.Start("ip", Args).WaitForExit();
        }

        /// <summary>
        /// The scan broadcasts, so it runs with this thread in a network namespace of its own
        /// (only a loopback), where a second stand-in box listens on any address.
        /// </summary>
        [Fact]
        public void LANScanFindsTheTBOXInANetworkNamespace()
        {
            // The process id keeps namespaces of parallel runs apart.
            string Ns = "plcsim-" + Process.GetCurrentProcess().Id;
            Ip("netns add " + Ns);
            Ip("-n " + Ns + " link set lo up");
            // A default route through the loopback gives packets to any address, the broadcast
            // among them, a way out inside the namespace.
            Ip("-n " + Ns + " route add default dev lo");
            // Flags 0 is read-only; Home keeps this thread's own namespace so it can come back to
            // it.
            int Home = open("/proc/self/ns/net", 0), There = open("/var/run/netns/" + Ns, 0);
            PLCSim.Device Box = null;
            try
            {
                // 0x40000000 is CLONE_NEWNET, so only a network namespace descriptor is accepted;
                // setns moves only the calling thread, and the scan below runs on it.
                Assert.Equal(0, setns(There, 0x40000000));
                Box = PLCSim.Device.Start(null, IPAddress.Any);
                // its own address as its parameters hold it
                Box.TBOXParam[3] = 77;
                TCP_IPForm t = TCP_IPForm.GetInstance();
                t.Show();
                Ui.Field<ToolStripButton>(t, "toolStripButton3").PerformClick();
                t.Close();
            }
            finally
            {
                // The thread returns to its own namespace before the namespace is deleted and
                // before the assertions, so later tests run in the normal network.
                setns(Home, 0x40000000);
                close(Home);
                close(There);
                if (Box != null)
                    Box.Stop();
                Ip("netns del " + Ns);
            }
            // The found box is matched by the address its parameters hold: last byte 77 set above,
            // so 127.0.0.77.
            TBOXDev Found = (TBOXDev)XCPProject.IPDevices.Single(d => d.ParamTbl.GetIP() == "127.0.0.77");
            Assert.Equal(new[] { 1 }, Found.TBOXParamTbl.GetSlaveStationNum_MasterMaskTbl());
            XCPProject.IPDevices.Remove(Found);
        }

        [Fact]
        public void IPDeviceDeletedFromTheProjectTreeStaysDeleted()
        {
            TBOXDev Box = new TBOXDev();
            XCPProject.IPDevices.Add(Box);
            XCPProject.ActivePLC.CommMode.Device = Box;
            XCPProject.ActivePLC.CommMode.Mode = CommModeEnum.UDP;
            // the user confirms that the PLC loses its device
            ProgramFixture.Answer(() => typeof(PrjTreeForm).GetMethod("DelBOX", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(PrjTreeForm.GetInstance(false), new object[] { new ToolStripMenuItem { Tag = Box }, EventArgs.Empty }), DialogResult.OK);
            Assert.DoesNotContain(Box, XCPProject.IPDevices);
            // With its device gone the PLC falls back to the serial mode.
            Assert.Equal(CommModeEnum.Com, XCPProject.ActivePLC.CommMode.Mode);
        }

        /// <summary>
        /// A device of its own on a second pty: silent first, then answering with a damaged CRC.
        /// </summary>
        [Fact]
        public void SilentDeviceTimesOutAndDamagedReplyIsACRCError()
        {
            XCPProject.ActivePLC.CommMode.InitComMode();
            // socat links two ptys: the program opens pty, and the test plays the device on
            // pty.dev.
            string pty = Sim.Pty + "b";
            Process socat = Process.Start("socat", "pty,raw,echo=0,link=" + pty + " pty,raw,echo=0,link=" + pty + ".dev");
            // Waits up to 100 × 50 ms = 5 s for socat to create the device end.
            for (int i = 0; i < 100 && !File.Exists(pty + ".dev"); i++)
                Thread.Sleep(50);
            try
            {
                // A buffer size of 1 leaves the stream unbuffered, so each reply reaches the pty
                // at once.
                using (FileStream dev = new FileStream(pty + ".dev", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
                {
                    // as an earlier run of the program did (Mono then refuses the pty otherwise)
                    Assert.Throws<IOException>(() => new SerialPort(pty, 19200, Parity.Even).Open());
                    ComPort.InitComPort(pty, 19200, Parity.Even);
                    short v;
                    // Nothing reads the device end yet, so the read must end in a timeout.
                    Assert.Equal(ErrCodeEnum.ComPort_Timeout, XCPProject.ActivePLC.Comms.ReadPLCReg(0, out v));
                    // Takes each 8-byte Modbus read request and answers station 1, function 3, two
                    // data bytes holding 5, with the CRC bytes left at zero, which don't match the
                    // frame.
                    new Thread(() =>
                    {
                        byte[] buf = new byte[8];
                        while (dev.Read(buf, 0, 8) > 0)
                            dev.Write(new byte[] { 1, 3, 2, 0, 5, 0, 0 }, 0, 7);
                    }) { IsBackground = true }.Start();
                    Assert.Equal(ErrCodeEnum.ModBus_CRC, XCPProject.ActivePLC.Comms.ReadPLCReg(0, out v));
                    // The port is closed while the pty still exists, before socat is killed in
                    // finally.
                    ComPort.Close();
                }
            }
            finally
            {
                socat.Kill();
            }
        }
    }
}
