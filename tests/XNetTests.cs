/*
 * Runs the XNet client against a service started in the same process on the loopback address. Each
 * test connects XNetGlobal first, then goes through XNetGlobal.Comm, an XNetStream, or its own
 * XNet connection. Word and bit registers are written and read back, as are large objects in
 * chunks and by file, and a connection made with remote parameters. The network-port editor tests
 * drive the control with real keys and clicks through Ui, write its port list to D registers
 * through DeviceConfigReadWrite, and read it back. These tests need an X display and xdotool.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using XNetSocketClient;
using Xunit;

namespace PeltaRo.Tests
{
    public class XNetTests
    {
        // the service stand-in, in this process, on a free port of 127.0.0.1
        static readonly int port = ((IPEndPoint)XNetService.Program.Start(0).LocalEndpoint).Port;

        public XNetTests()
        {
            // This runs before each test, so every test has a connection through XNetGlobal.
            XNetGlobal.Connect(DeviceType.PLC_XD, "127.0.0.1", port, 1);
        }

        /// <summary>Port settings in the device's D registers from 1000.</summary>
        class DeviceConfigReadWrite : IXNetConfigReadWrite
        {
            static int Addr(int comNum, int blockNo)
            {
                // The blocks of all ports lie one after another from D1000: port n begins n times
                // BlockCount blocks in, and each block is BlockLen registers long.
                return 1000 + (comNum * XNetConfigParams.BlockCount + blockNo) * XNetConfigParams.BlockLen;
            }

            public void Read(int comNum, int blockNo, short[] regs)
            {
                XNetGlobal.Comm.Read(PLCRegType.D, Addr(comNum, blockNo), regs);
            }

            public void Write(int comNum, int blockNo, short[] regs)
            {
                XNetGlobal.Comm.Write(PLCRegType.D, Addr(comNum, blockNo), regs);
            }
        }

        [Fact]
        public void WordsAndBitsWrittenAreReadBack()
        {
            XNetGlobal.Comm.Write(PLCRegType.D, 100, new short[] { 1, -2, 30000 });
            // The value 2 is written to a bit register, to show that a non-zero value reads back
            // as 1.
            XNetGlobal.Comm.Write(PLCRegType.M, 5, new short[] { 1, 0, 2, 1, 0, 0, 0, 0, 1 });
            XNetGlobal.Comm.WriteFlashValidate();

            short[] words = new short[3], bits = new short[9], flash = new short[1];
            XNetGlobal.Comm.Read(PLCRegType.D, 100, words);
            XNetGlobal.Comm.Read(PLCRegType.M, 5, bits);
            // The SSD register read after WriteFlashValidate, checked against 771, shows that the
            // validate call reached the device.
            XNetGlobal.Comm.Read(PLCRegType.SSD, 47, flash);
            Assert.Equal(new short[] { 1, -2, 30000 }, words);
            // a bit register holds 0 or 1
            Assert.Equal(new short[] { 1, 0, 1, 1, 0, 0, 0, 0, 1 }, bits);
            Assert.Equal(771, flash[0]);
        }

        [Fact]
        public void ObjectStreamedInChunksAndByFileComesBackWhole()
        {
            byte[] obj = new byte[50000];
            // A fixed seed makes the 50000 bytes the same on every run.
            new Random(1).NextBytes(obj);
            XNetStream stream = new XNetStream(XNetGlobal.Instance);
            List<int> progress = new List<int>();

            stream.Write(7, obj, (total, done) => { progress.Add(done); return true; });
            byte[] back;
            stream.Read(7, out back, null);
            Assert.Equal(obj, back);
            // Progress is polled, so it shows some of the chunk boundaries (20 KiB each), then all.
            Assert.Equal(50000, progress.Last());
            // 50000 is two full chunks of 20480 bytes plus 9040, so these are the only counts that
            // can be reported.
            Assert.All(progress, done => Assert.Contains(done, new[] { 0, 20480, 40960, 50000 }));

            Directory.CreateDirectory(Application.StartupPath + "/tmp");
            // Object 7 was written in chunks and is read by file, and object 8 is written by file
            // and read in chunks, so each way works with the other.
            stream.Read_byfile(7, out back, null);
            Assert.Equal(obj, back);
            stream.Write_byfile(8, obj, null);
            stream.Read(8, out back);
            Assert.Equal(obj, back);
        }

        [Fact]
        public void RemoteParamsFailingValidationThrowAndValidOnesReachTheDevice()
        {
            // "GG" is not hexadecimal, so the device id is refused when the parameters are built.
            Exception e = Assert.Throws<Exception>(() => new XNetConnectRemoteParams("00112233445566GG", 0, "", "", ""));
            Assert.Equal("dev id invalid:00112233445566GG", e.Message);
            // the password is sent in 8 bytes, the user name in 32
            e = Assert.Throws<Exception>(() => new XNetConnectRemoteParams("0011223344556677", 0, "password-of-20-chars", "", ""));
            Assert.Equal("psw length invalid", e.Message);

            CommTcp comm = new CommTcp("127.0.0.1", port);
            comm.Connect();
            // A 20-character user name fits in its 32 bytes, and "psw" fits in 8.
            XNetConnectRemoteParams remote = new XNetConnectRemoteParams("0011223344556677", 1, "psw", "user-name-of-20-char", "");
            // The test uses its own TCP connection to the same service, with a WBOX device and
            // remote parameters, separate from XNetGlobal.
            XNet net = new XNet(new XNetConnectParams(0, DeviceType.WBOX, null, remote), comm);
            net.Connect_Find_Device();
            XNetComm remoteComm = new XNetComm(net);
            remoteComm.Write(PLCRegType.D, 0, new short[] { 42 });
            short[] val = new short[1];
            remoteComm.Read(PLCRegType.D, 0, val);
            // The connection is closed before the assert, so a wrong value does not leave it open.
            net.Disconnect();
            Assert.Equal(42, val[0]);
        }

        /// <summary>The network-port editor with an empty port list, shown in the form.</summary>
        static UIConfig_Network NetworkEditor(Form form)
        {
            UIConfig_Network ui = new UIConfig_Network();
            ui.Dock = DockStyle.Fill;
            form.Controls.Add(ui);
            form.Show();
            // The editor starts from an empty list, so the ports added below are the only ones.
            ui.DataToTempData(new ConfigDataList());
            return ui;
        }

        [Fact]
        public void PortListEditedInTheControlIsWrittenAndReadBack()
        {
            using (Form form = new Form())
            {
                UIConfig_Network ui = NetworkEditor(form);
                Control list = ui.Controls["uiConfigList1"];
                ToolStrip bar = (ToolStrip)list.Controls["toolStrip1"];
                ToolStripDropDownButton add = (ToolStripDropDownButton)bar.Items["toolStripButton1"];
                Control panel = ui.Controls["panel1"];
                NumericUpDown station = (NumericUpDown)panel.Controls["uiConfig_Network_Modbus1"].Controls["numStation"];
                ComboBox freePort = (ComboBox)panel.Controls["uiConfig_Network_Free1"].Controls["cmbComNum"];

                add.DropDownItems["toolMnuModbus"].PerformClick();
                add.DropDownItems["toolMnuFree"].PerformClick();
                add.DropDownItems["toolMnuFree"].PerformClick();
                // The ports added are one Modbus port and two free ones; toolStripButton2 then
                // acts on the list.
                bar.Items["toolStripButton2"].PerformClick();
                // COM2 is left selected; COM1 is taken, COM3 free again
                freePort.Focus();
                // The keys go to the focused combo box through the X server, as a user's would, so
                // the editor reacts as it does to typing.
                Ui.Key("Up");
                Ui.Key("Down");
                ListBox names = (ListBox)list.Controls["listBox1"];
                // Clicking a point 5 pixels inside the first item selects the Modbus port, so the
                // station edit applies to it.
                Ui.Click(names, names.GetItemRectangle(0).Location + new System.Drawing.Size(5, 5));
                station.Focus();
                // Ctrl+A selects the current value, so the typed 7 replaces it instead of being
                // added to it.
                Ui.Key("ctrl+a");
                Ui.Type("7");
                ui.WriteToPLC(new DeviceConfigReadWrite(), true);

                ConfigDataList back = new ConfigDataList();
                back.Add(XNetworkConfig.Create(SupportNetType.Free, "COM1"));
                back.Add(XNetworkConfig.Create(SupportNetType.Free, "COM3"));
                // The list is first filled with two free ports; after reading, the first is a
                // Modbus port, so reading replaces each port's type as well as its values.
                ui.DataToTempData(back);
                ui.ReadFromPLC(new DeviceConfigReadWrite(), true);
                ui.TempDataToData();
                Assert.Equal(new[] { "COM1", "COM3" }, back.Select(c => c.Name));
                Assert.Equal(7, ((XNetworkConfig_Modbus)back[0]).Station);
                Assert.IsType<XNetworkConfig_Free>(back[1]);
            }
        }

        [Fact]
        public void SettingsTypedForAPortAreKeptWhenTheNextPortIsAdded()
        {
            using (Form form = new Form())
            {
                UIConfig_Network ui = NetworkEditor(form);
                ToolStrip bar = (ToolStrip)ui.Controls["uiConfigList1"].Controls["toolStrip1"];
                ToolStripItem addModbus = ((ToolStripDropDownButton)bar.Items["toolStripButton1"]).DropDownItems["toolMnuModbus"];
                Control editor = ui.Controls["panel1"].Controls["uiConfig_Network_Modbus1"];

                addModbus.PerformClick();
                // Pumping lets the editor show the new port before it is focused.
                Ui.Pump(300);
                editor.Controls["numBaudRate"].Focus();
                Ui.Key("ctrl+a");
                Ui.Type("19200");
                editor.Controls["numStation"].Focus();
                Ui.Key("ctrl+a");
                Ui.Type("12");
                // Adding a second port moves the editor off the first, so the typed baud rate and
                // station must already have been kept for the first port.
                addModbus.PerformClick();
                ui.WriteToPLC(new DeviceConfigReadWrite(), true);

                // The port is read straight from the D registers, by name, and not through the
                // editor.
                XNetworkConfig_Modbus com1 = (XNetworkConfig_Modbus)XNetworkConfig.Read(new DeviceConfigReadWrite(), "COM1");
                Assert.Equal(19200, com1.BaudRate);
                Assert.Equal(12, com1.Station);
            }
        }
    }
}
