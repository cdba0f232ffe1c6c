using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace PeltaRo.XCPApp.Communication
{
    /// <summary>
    /// The PC's serial port for ComPort: a SerialPort, or, where the device is a pseudo terminal
    /// that refuses the serial-line ioctls (Mono's SerialPort.Open fails there), a stream on the
    /// device file. Open reports failures only as the two nested exceptions.
    /// </summary>
    public class MySerialPort
    {
        public class EComPortHasOpened : Exception
        {
            public EComPortHasOpened(string Msg) : base(Msg) { }
        }

        public class EComPortNotExist : Exception
        {
            public EComPortNotExist(string Msg) : base(Msg) { }
        }

        private SerialPort Port = new SerialPort();
        /// <summary>
        /// 伪终端时的设备文件流；为null时使用SerialPort
        /// </summary>
        private FileStream Pty;
        /// <summary>
        /// Port names found to be pseudo terminals; a failed SerialPort.Open leaves its handle
        /// open under Mono, so these are not tried as serial ports again.
        /// </summary>
        private static List<string> PtyNames = new List<string>();

        [DllImport("libc", SetLastError = true)]
        private static extern int ioctl(IntPtr fd, uint request, out int arg);
        private const uint FIONREAD = 0x541B;
        [DllImport("libc")]
        private static extern IntPtr realpath(string path, IntPtr resolved);
        [DllImport("libc")]
        private static extern void free(IntPtr ptr);

        /// <summary>
        /// Whether the port's device file, followed through links, is a pseudo terminal.
        /// </summary>
        private static bool IsPty(string Name)
        {
            IntPtr Path = realpath(Name, IntPtr.Zero);
            bool Pty = Path != IntPtr.Zero && Marshal.PtrToStringAnsi(Path).StartsWith("/dev/pts/");
            free(Path);
            return Pty;
        }

        public string PortName { get { return Port.PortName; } set { Port.PortName = value; } }
        public int BaudRate { get { return Port.BaudRate; } set { Port.BaudRate = value; } }
        public int DataBits { get { return Port.DataBits; } set { Port.DataBits = value; } }
        public Parity Parity { get { return Port.Parity; } set { Port.Parity = value; } }
        public StopBits StopBits { get { return Port.StopBits; } set { Port.StopBits = value; } }
        public int ReadTimeout { get { return Port.ReadTimeout; } set { Port.ReadTimeout = value; } }
        public int WriteTimeout { get { return Port.WriteTimeout; } set { Port.WriteTimeout = value; } }

        /// <summary>
        /// A pseudo terminal has no RTS line, so the value only reaches a real port.
        /// </summary>
        public bool RtsEnable
        {
            get { return Port.RtsEnable; }
            set { if (Pty == null) Port.RtsEnable = value; }
        }

        public bool IsOpen
        {
            get { return Pty != null || Port.IsOpen; }
        }

        public void Open()
        {
            if (IsOpen)
            {
                throw new EComPortHasOpened(PortName);
            }
            try
            {
                if (!PtyNames.Contains(PortName))
                {
                    try
                    {
                        Port.Open();
                        return;
                    }
                    catch (IOException) when (IsPty(PortName))
                    {
                        // 伪终端不支持串口的ioctl和设置：改用设备文件
                        PtyNames.Add(PortName);
                    }
                }
                Pty = new FileStream(PortName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new EComPortHasOpened(ex.Message);
            }
            catch (Exception ex)
            {
                throw new EComPortNotExist(ex.Message);
            }
        }

        public void Close()
        {
            if (Pty != null)
            {
                Pty.Close();
                Pty = null;
            }
            Port.Close();
        }

        /// <summary>
        /// On the device file the count comes from the terminal's input queue; the stream keeps no
        /// buffer of its own (buffer size 1), so nothing read ahead is hidden from it.
        /// </summary>
        public int BytesToRead
        {
            get
            {
                if (Pty == null)
                {
                    return Port.BytesToRead;
                }
                int Count;
                if (ioctl(Pty.SafeFileHandle.DangerousGetHandle(), FIONREAD, out Count) != 0)
                {
                    throw new IOException("FIONREAD " + Marshal.GetLastWin32Error());
                }
                return Count;
            }
        }

        public int Read(byte[] Buffer, int Offset, int Count)
        {
            return Pty == null ? Port.Read(Buffer, Offset, Count) : Pty.Read(Buffer, Offset, Count);
        }

        public void Write(byte[] Buffer, int Offset, int Count)
        {
            if (Pty == null)
            {
                Port.Write(Buffer, Offset, Count);
            }
            else
            {
                Pty.Write(Buffer, Offset, Count);
                Pty.Flush();
            }
        }

        public void DiscardInBuffer()
        {
            if (Pty == null)
            {
                Port.DiscardInBuffer();
                return;
            }
            int Count = BytesToRead;
            if (Count > 0)
            {
                Pty.Read(new byte[Count], 0, Count);
            }
        }

        public void DiscardOutBuffer()
        {
            // 设备文件的写入在Write中已全部送出
            if (Pty == null)
            {
                Port.DiscardOutBuffer();
            }
        }
    }
}
