using XNetSocketClient;
using PeltaRo.XCPLC.Plugins.Utility;

namespace PeltaRo.XCPLC.Plugins.WBOX.ConfigData
{
    /// <summary>
    /// XNet port settings as holding registers over the host's link: block b of port n sits at
    /// regAddr + ((n - firstComNum) * XNetConfigParams.BlockCount + b) * XNetConfigParams.BlockLen.
    /// </summary>
    public class ModbusSerialPortConfigReadWrite : IXNetConfigReadWrite
    {
        IComm _comm;
        int _firstComNum;
        int _regAddr;

        public ModbusSerialPortConfigReadWrite(IComm comm, int firstComNum, int regAddr)
        {
            _comm = comm;
            _firstComNum = firstComNum;
            _regAddr = regAddr;
        }

        private int Addr(int comNum, int blockNo)
        {
            return _regAddr + ((comNum - _firstComNum) * XNetConfigParams.BlockCount + blockNo) * XNetConfigParams.BlockLen;
        }

        public void Read(int comNum, int blockNo, short[] regs)
        {
            _comm.Read(XCPLCRegType.REG4X, Addr(comNum, blockNo), regs);
        }

        public void Write(int comNum, int blockNo, short[] regs)
        {
            _comm.Write(XCPLCRegType.REG4X, Addr(comNum, blockNo), regs);
        }
    }
}
