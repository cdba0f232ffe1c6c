using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.IO.Ports;
using PeltaRo.XCPApp;
using PeltaRo.XCPApp.Communication;
using PLCSim;

namespace PeltaRo.Tests
{
    /// <summary>
    /// Starts the PLC stand-in (stubs/PLCSim) in this process and stops it at the end: its serial
    /// side on the pseudo terminal Pty (the port name the program opens; made with socat) and its
    /// UDP side on port 502 of Ip, 127.0.0.1 or, when another run holds that, the next free
    /// 127.0.0.N. Device is its memory (registers, coils, files) for a test to set or check. Take it
    /// as a class fixture, IClassFixture&lt;PLCSimFixture&gt;; Serial() points the
    /// program's active PLC at it.
    /// </summary>
    public class PLCSimFixture : IDisposable
    {
        public readonly string Pty = Path.Combine(Path.GetTempPath(), "plcsim-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        public readonly IPAddress Ip;
        public readonly Device Device;

        public PLCSimFixture()
        {
            for (int n = 1; Device == null; n++)
            {
                try
                {
                    Ip = IPAddress.Parse("127.0.0." + n);
                    Device = Device.Start(Pty, Ip);
                }
                catch (SocketException) when (n < 250)
                {
                }
            }
        }

        /// <summary>
        /// Points the active PLC at the stand-in's serial side (station 1), as the serial port
        /// settings and the communication mode do.
        /// </summary>
        public void Serial()
        {
            XCPProject.ActivePLC.CommMode.InitComMode();
            ComPort.InitComPort(Pty, 19200, Parity.Even);
        }

        /// <summary>
        /// Leaves the stand-in only its registers below End, so that a request from End on gets
        /// the address exception; returns its whole memory for the caller to put back in
        /// Device.Regs.
        /// </summary>
        public ushort[] RegistersBelow(int End)
        {
            ushort[] Regs = Device.Regs;
            Device.Regs = new ushort[End];
            Array.Copy(Regs, Device.Regs, End);
            return Regs;
        }

        public void Dispose()
        {
            Device.Stop();
        }
    }
}
