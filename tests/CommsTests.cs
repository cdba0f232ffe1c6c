using System.IO.Ports;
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
    }
}
