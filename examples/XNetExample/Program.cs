// Example of XNetSocketClient: connects to the communication service (stubs/XNetService) on
// 127.0.0.1, port the first argument (2323 when none), writes and reads registers, streams an
// object, then shows the network-port editor, whose buttons write the ports to the device and read
// them back.
using System;
using System.Linq;
using System.Windows.Forms;
using XNetSocketClient;

static class Program
{
    /// <summary>Port settings in the device's D registers from 1000.</summary>
    class DeviceConfigReadWrite : IXNetConfigReadWrite
    {
        static int Addr(int comNum, int blockNo)
        {
            // Blocks of one port follow each other and ports follow each other; with, say,
            // BlockCount 4 and BlockLen 10, port 1 block 2 starts at D(1000 + 6*10) = D1060.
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

    [STAThread]
    static void Main(string[] args)
    {
        XNetGlobal.Connect(DeviceType.PLC_XD, "127.0.0.1", args.Length > 0 ? int.Parse(args[0]) : 2323, 1);

        XNetGlobal.Comm.Write(PLCRegType.D, 0, new short[] { 10, 20, 30 });
        short[] regs = new short[3];
        XNetGlobal.Comm.Read(PLCRegType.D, 0, regs);
        Console.WriteLine("D0..D2 = " + string.Join(", ", regs));

        byte[] obj = new byte[50000];
        new Random().NextBytes(obj);
        XNetStream stream = new XNetStream(XNetGlobal.Instance);
        // Starts at -1 so the first progress report, even one of 0 bytes, gets printed.
        int shown = -1;
        stream.Write(1, obj, (total, done) =>
        {
            // Prints a line only when the byte count has changed, so repeated reports of the same
            // count stay silent.
            if (done != shown)
                Console.WriteLine("written {0} of {1} bytes", shown = done, total);
            return true;
        });
        byte[] back;
        stream.Read(1, out back, null);
        Console.WriteLine("object read back " + (back.SequenceEqual(obj) ? "equal" : "different"));

        ConfigDataList ports = new ConfigDataList();
        UIConfig_Network ui = new UIConfig_Network();
        ui.Dock = DockStyle.Fill;
        ui.DataToTempData(ports);
        Button write = new Button { Text = "Write to PLC", Dock = DockStyle.Bottom };
        write.Click += (s, e) => ui.WriteToPLC(new DeviceConfigReadWrite(), true);
        Button read = new Button { Text = "Read from PLC", Dock = DockStyle.Bottom };
        read.Click += (s, e) => ui.ReadFromPLC(new DeviceConfigReadWrite(), true);
        Form form = new Form { Text = "XNet ports", Width = 420, Height = 340 };
        form.Controls.AddRange(new Control[] { ui, write, read });
        Application.Run(form);
        // Runs only once Application.Run has returned, that is, after the window is closed.
        ui.TempDataToData();
        Console.WriteLine("ports: " + string.Join(", ", ports.Select(p => p.Name)));
    }
}
