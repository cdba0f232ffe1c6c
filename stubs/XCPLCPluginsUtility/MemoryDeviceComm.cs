// Stand-in of a device on the host's link (the host's IComm): holding registers in memory and a
// device name. The WBOX plug-in keeps its settings in these holding registers:
//   268-... XNet port settings, 8-register blocks: port n's block b at 268 + (n * 2 + b) * 8
//           (the WBOX's network port is port 2: 300-307 kind and IP, 308-315 IP, mask, gateway)
//   400-431 Wi-Fi: SSID, password (text, 16 registers each)
//   500-530 remote link: enable, port, save mode, device password (4), server IP (8), domain (16)
//   900-919 app info
namespace PeltaRo.XCPLC.Plugins.Utility
{
    public class MemoryDeviceComm : IComm
    {
        readonly short[] holding = new short[0x10000];
        readonly string name;

        public MemoryDeviceComm(string name)
        {
            this.name = name;
        }

        public void Read(XCPLCRegType type, int addr, short[] regs)
        {
            System.Array.Copy(holding, addr, regs, 0, regs.Length);
        }

        public void Write(XCPLCRegType type, int addr, short[] regs)
        {
            regs.CopyTo(holding, addr);
        }

        public void ReadDeviceName(out string name)
        {
            name = this.name;
        }
    }
}
