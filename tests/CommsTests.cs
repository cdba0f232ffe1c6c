using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Communication;
using PeltaRo.XCPApp.XCPLC;
using Xunit;

namespace PeltaRo.Tests
{
    public class CommsTests : IClassFixture<PLCSimFixture>
    {
        readonly PLCSimFixture Sim;

        public CommsTests(PLCSimFixture sim)
        {
            Sim = sim;
        }

        [Fact]
        public void RegisterWrittenIsReadBackOverThePty()
        {
            ComPort.InitComPort(Sim.Pty, 19200, Parity.Even);
            Assert.Equal(ErrCodeEnum.OK, PLC.Modbus.WritePLCReg(100, (short)-1234));
            short v;
            Assert.Equal(ErrCodeEnum.OK, PLC.Modbus.ReadPLCReg(100, out v));
            Assert.Equal(-1234, v);
            Assert.Equal(-1234, (short)Sim.Device.Regs[100]);
        }

        /// <summary>
        /// A device of its own on a second pty: silent first, then answering with a damaged CRC.
        /// </summary>
        [Fact]
        public void SilentDeviceTimesOutAndDamagedReplyIsACRCError()
        {
            string pty = Sim.Pty + "b";
            Process socat = Process.Start("socat", "pty,raw,echo=0,link=" + pty + " pty,raw,echo=0,link=" + pty + ".dev");
            for (int i = 0; i < 100 && !File.Exists(pty + ".dev"); i++)
                Thread.Sleep(50);
            try
            {
                using (FileStream dev = new FileStream(pty + ".dev", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
                {
                    // as an earlier run of the program did (Mono then refuses the pty otherwise)
                    Assert.Throws<IOException>(() => new SerialPort(pty, 19200, Parity.Even).Open());
                    ComPort.InitComPort(pty, 19200, Parity.Even);
                    short v;
                    Assert.Equal(ErrCodeEnum.ComPort_Timeout, PLC.Modbus.ReadPLCReg(0, out v));
                    new Thread(() =>
                    {
                        byte[] buf = new byte[8];
                        while (dev.Read(buf, 0, 8) > 0)
                            dev.Write(new byte[] { 1, 3, 2, 0, 5, 0, 0 }, 0, 7);
                    }) { IsBackground = true }.Start();
                    Assert.Equal(ErrCodeEnum.ModBus_CRC, PLC.Modbus.ReadPLCReg(0, out v));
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
