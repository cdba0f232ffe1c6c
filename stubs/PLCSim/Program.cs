// Stand-in of the PLC, a device that is not in this tree, for the program's link. It keeps the
// PLC's memory (65536 coils, 65536 registers, files 1..10 as bytes) and answers Modbus requests
// from it, on two links:
//   serial: RTU frames with CRC16 on a pseudo terminal. It starts socat to make a pair of them: the
//           program opens PTY (the port name in SetComPortForm), the stand-in reads PTY.dev.
//   UDP:    Modbus/TCP framing (7-byte header, station in byte 6) on IP port 502, the port
//           IPDeviceBase uses: it plays a TBOX with the PLC behind it. As that TBOX it also answers
//           the box's own 0x43 commands that the IP device table and the LAN scan send (device
//           type; read and write of its 2048-byte parameter block, which holds its address and
//           the PLC's station; clear; reboot).
// Requests to its station (Station, 1) or to 0xFF are answered; a frame with a wrong CRC is not.
// Functions: 01, 03, 05, 0F, 06, 10, 11 (report ID: a PLC, run flag), 14/15 (file records,
// reference type 6: record n of file f starts at byte n * (RecLen - 12), RecLen in 0x4407; 15
// answers with the request's echo). In 14, file 0xFF03 reads registers and 0xFF01 coils from the
// record number on (the batched read; length in registers, coils packed low bit first). Exception
// codes: 01 unknown function, 02 address, 09 file number.
// Beyond memory it does only what the program reads back:
//   status 0x4400 takes the mode written to 0x4428 (1 Stop, 2 Run, 3 online download);
//   coil 0x7429 locks with the password in 0x4429..0x442B: it goes to 0x440A..0x440C and the lock
//   sign (coil 0x7402) is set unless the password is blank; a password written to 0x442C..0x442E
//   clears the sign when it matches;
//   the clock 0x400D..0x4013 (BCD second, minute, hour, day, month, year - 2000; weekday 0..6)
//   runs on from the time last written.
// It starts stopped, with the ID registers 0x4014..0x401D of the model in the fields below.
//
// Usage: mono PLCSim.exe PTY|- [IP|-]   (IP: 127.0.0.1 when not given; port 502 needs root)
// On the console: "r ADDR [N]" shows registers, "w ADDR VAL" writes one, "c ADDR 0|1" sets a
// coil (numbers decimal or 0x hex), "q" ends.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PLCSim
{
    public class Device
    {
        public const byte PLCType = 1, SerialNo = 1, ModelNo = 1;
        public const byte SysFWVerNoMin = 1, SysFWVerNo = 40, SerialFWVerNoMin = 1, SerialFWVerNo = 10;

        public ushort[] Regs = new ushort[0x10000];
        public bool[] Coils = new bool[0x10000];
        public byte[][] Files = new byte[11][];
        public byte Station = 1;
        public byte[] TBOXParam = new byte[2048];
        TimeSpan ClockOffset;
        Process Socat;
        FileStream Pty;
        UdpClient Udp;

        public Device()
        {
            for (int i = 1; i < Files.Length; i++)
                Files[i] = new byte[0];
            Regs[0x4400] = 1;
            Regs[0x400A] = 1;
            Regs[0x4014] = PLCType;
            Regs[0x4015] = ModelNo | SerialNo << 8;
            Regs[0x4016] = SysFWVerNoMin | SysFWVerNo << 8;
            Regs[0x4017] = SerialFWVerNoMin | SerialFWVerNo << 8;
            // firmware text (bytes 6..10) and date text (bytes 12..16), low byte of a register first
            PutText(0x4018, "V1.0");
            PutText(0x401B, "SIM");
            Regs[0x4403] = 1;
            Regs[0x4406] = 128;
            Regs[0x4407] = 256;
            Regs[0x4409] = 4096;
            // the password is blank (six spaces) until one is written
            for (int i = 0; i < 3; i++)
                Regs[0x4429 + i] = Regs[0x440A + i] = 0x2020;
        }

        void PutText(int Reg, string Text)
        {
            for (int i = 0; i < Text.Length; i++)
                Regs[Reg + i / 2] |= (ushort)(Text[i] << (i % 2 * 8));
        }

        /// <summary>
        /// Serves RTU on the pty pair Pty / Pty.dev (made here with socat) and UDP on Ip port 502;
        /// either may be null.
        /// </summary>
        public static Device Start(string Pty, IPAddress Ip)
        {
            Device d = new Device();
            if (Ip != null)
            {
                d.Udp = new UdpClient(new IPEndPoint(Ip, 502));
                (Ip.Equals(IPAddress.Any) ? IPAddress.Loopback : Ip).GetAddressBytes().CopyTo(d.TBOXParam, 0);
                new byte[] { 255, 255, 255, 0 }.CopyTo(d.TBOXParam, 4);
                d.TBOXParam[16] = 502 >> 8;
                d.TBOXParam[17] = 502 & 0xFF;
                d.TBOXParam[20] = 1;
                d.TBOXParam[512 + d.Station] = 255;
                new Thread(d.ServeUdp) { IsBackground = true }.Start();
            }
            if (Pty != null)
            {
                File.Delete(Pty);
                File.Delete(Pty + ".dev");
                d.Socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Pty + " pty,raw,echo=0,link=" + Pty + ".dev") { UseShellExecute = false });
                for (int i = 0; i < 100 && !(File.Exists(Pty) && File.Exists(Pty + ".dev")); i++)
                    Thread.Sleep(50);
                d.Pty = new FileStream(Pty + ".dev", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                new Thread(d.ServePty) { IsBackground = true }.Start();
            }
            return d;
        }

        public void Stop()
        {
            if (Udp != null)
                Udp.Close();
            if (Socat != null && !Socat.HasExited)
            {
                Socat.Kill();
                Socat.WaitForExit();
            }
            if (Pty != null)
                Pty.Close();
        }

        static int Word(byte[] b, int i)
        {
            return b[i] << 8 | b[i + 1];
        }

        static void CRC16(byte[] b, int Len)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < Len; i++)
            {
                crc ^= b[i];
                for (int j = 0; j < 8; j++)
                    crc = (crc & 1) != 0 ? crc >> 1 ^ 0xA001 : crc >> 1;
            }
            b[Len] = (byte)crc;
            b[Len + 1] = (byte)(crc >> 8);
        }

        /// <summary>
        /// Length of the RTU request at the start of b, from its function code; for an unknown
        /// function all bytes received so far, negative.
        /// </summary>
        static int FrameLen(byte[] b, int Len)
        {
            if (Len < 2)
                return int.MaxValue;
            switch (b[1])
            {
                case 0x01: case 0x03: case 0x05: case 0x06: return 8;
                case 0x0F: case 0x10: return Len < 7 ? int.MaxValue : 9 + b[6];
                case 0x11: return 4;
                case 0x14: case 0x15: return Len < 3 ? int.MaxValue : 5 + b[2];
                default: return Len < 4 ? int.MaxValue : -Len;
            }
        }

        void ServePty()
        {
            byte[] buf = new byte[1024], tmp = new byte[1024];
            int len = 0;
            DateTime last = DateTime.Now;
            try
            {
                while (true)
                {
                    int n = Pty.Read(tmp, 0, tmp.Length);
                    if (n <= 0)
                        return;
                    // a pause between bytes ends a frame
                    if ((DateTime.Now - last).TotalMilliseconds > 50 || len + n > buf.Length)
                        len = 0;
                    last = DateTime.Now;
                    Array.Copy(tmp, 0, buf, len, n);
                    len += n;
                    int need = FrameLen(buf, len);
                    bool Unknown = need < 0;
                    need = Math.Abs(need);
                    if (len < need)
                        continue;
                    byte[] crc = new byte[need + 2];
                    Array.Copy(buf, crc, need - 2);
                    CRC16(crc, need - 2);
                    bool Bad = crc[need - 2] != buf[need - 2] || crc[need - 1] != buf[need - 1];
                    // an unknown function's frame may not be complete yet
                    if (Bad && Unknown)
                        continue;
                    len = 0;
                    if (Bad)
                        continue;
                    if (buf[0] != Station && buf[0] != 0xFF)
                        continue;
                    byte[] q = new byte[need - 3];
                    Array.Copy(buf, 1, q, 0, q.Length);
                    byte[] a = Answer(q);
                    byte[] r = new byte[a.Length + 3];
                    r[0] = Station;
                    a.CopyTo(r, 1);
                    CRC16(r, a.Length + 1);
                    Pty.Write(r, 0, r.Length);
                    Pty.Flush();
                }
            }
            catch (Exception)
            {
                // the pty is gone
            }
        }

        void ServeUdp()
        {
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] q;
                try
                {
                    q = Udp.Receive(ref from);
                }
                catch (Exception)
                {
                    return;
                }
                if (q.Length < 8 || q[7] != 0x43 && q[6] != Station && q[6] != 0xFF)
                    continue;
                byte[] pdu = new byte[q.Length - 7];
                Array.Copy(q, 7, pdu, 0, pdu.Length);
                byte[] a = q[7] == 0x43 ? BoxCommand(pdu) : Answer(pdu);
                byte[] r = new byte[7 + a.Length];
                Array.Copy(q, r, 4);
                r[4] = (byte)((a.Length + 1) >> 8);
                r[5] = (byte)(a.Length + 1);
                r[6] = q[7] == 0x43 ? q[6] : Station;
                a.CopyTo(r, 7);
                Udp.Send(r, r.Length, from);
            }
        }

        /// <summary>
        /// The TBOX's own commands: 0x43 then 01 device type, 02 read the parameter block (address,
        /// length), 03 write it (address, length, device type, data), 04 clear, 05 reboot.
        /// </summary>
        byte[] BoxCommand(byte[] q)
        {
            byte[] a = new byte[] { (byte)(q[1] == 0x05 ? 0xC3 : 0x43), (byte)(q[1] | 0x80), (byte)(q[1] == 0x05 ? 0 : 0x01), 0 };
            lock (this)
            {
                if (q[1] == 0x02)
                {
                    a[3] = (byte)Math.Min(q[4], TBOXParam.Length - Word(q, 2));
                    Array.Resize(ref a, 4 + a[3]);
                    Array.Copy(TBOXParam, Word(q, 2), a, 4, a[3]);
                }
                else if (q[1] == 0x03)
                    Array.Copy(q, 6, TBOXParam, Word(q, 2), Math.Min(q[4], q.Length - 6));
            }
            return a;
        }

        /// <summary>
        /// The reply's PDU to a request's PDU (function code first).
        /// </summary>
        public byte[] Answer(byte[] q)
        {
            lock (this)
            {
                try
                {
                    int a = q.Length >= 5 ? Word(q, 1) : 0, n = q.Length >= 5 ? Word(q, 3) : 0;
                    byte[] r;
                    switch (q[0])
                    {
                        case 0x01:
                            r = new byte[2 + (n + 7) / 8];
                            r[1] = (byte)(r.Length - 2);
                            PackCoils(a, n, r, 2);
                            break;
                        case 0x03:
                            Clock(a, n, false);
                            r = new byte[2 + n * 2];
                            r[1] = (byte)(n * 2);
                            PutRegs(a, n, r, 2);
                            break;
                        case 0x05:
                            Coils[a] = q[3] != 0;
                            CoilsWritten();
                            return q;
                        case 0x06:
                            Regs[a] = (ushort)n;
                            RegsWritten(a, 1);
                            return q;
                        case 0x0F:
                            for (int i = 0; i < n; i++)
                                Coils[a + i] = (q[6 + i / 8] >> (i % 8) & 1) != 0;
                            CoilsWritten();
                            return new byte[] { q[0], q[1], q[2], q[3], q[4] };
                        case 0x10:
                            for (int i = 0; i < n; i++)
                                Regs[a + i] = (ushort)Word(q, 6 + i * 2);
                            RegsWritten(a, n);
                            return new byte[] { q[0], q[1], q[2], q[3], q[4] };
                        case 0x11:
                            return new byte[] { 0x11, 2, 0x10, (byte)(Regs[0x4400] == 2 ? 0xFF : 0) };
                        case 0x14:
                            return ReadRecords(q);
                        case 0x15:
                            WriteRecords(q);
                            return q;
                        default:
                            return new byte[] { (byte)(q[0] | 0x80), 1 };
                    }
                    r[0] = q[0];
                    return r;
                }
                catch (IndexOutOfRangeException)
                {
                    return new byte[] { (byte)(q[0] | 0x80), 2 };
                }
                catch (FileNumException)
                {
                    return new byte[] { (byte)(q[0] | 0x80), 9 };
                }
            }
        }

        void PackCoils(int Addr, int Count, byte[] b, int Index)
        {
            for (int i = 0; i < Count; i++)
                if (Addr + i < Coils.Length && Coils[Addr + i])
                    b[Index + i / 8] |= (byte)(1 << (i % 8));
        }

        void PutRegs(int Addr, int Count, byte[] b, int Index)
        {
            for (int i = 0; i < Count; i++)
            {
                b[Index + i * 2] = (byte)(Regs[Addr + i] >> 8);
                b[Index + i * 2 + 1] = (byte)Regs[Addr + i];
            }
        }

        class FileNumException : Exception
        {
        }

        byte[] File_(int Num)
        {
            if (Num < 1 || Num >= Files.Length)
                throw new FileNumException();
            return Files[Num];
        }

        /// <summary>
        /// Sub-requests of 7 bytes (type 6, file, record, registers); each answer is its length,
        /// type 6 and the data.
        /// </summary>
        byte[] ReadRecords(byte[] q)
        {
            MemoryStream r = new MemoryStream();
            r.WriteByte(0x14);
            r.WriteByte(0);
            for (int p = 2; p + 7 <= 2 + q[1]; p += 7)
            {
                int f = Word(q, p + 1), Rec = Word(q, p + 3), Len = Word(q, p + 5);
                byte[] d = new byte[Len * 2];
                if (f == 0xFF03)
                {
                    Clock(Rec, Len, false);
                    PutRegs(Rec, Len, d, 0);
                }
                else if (f == 0xFF01)
                    PackCoils(Rec, Len * 16, d, 0);
                else
                {
                    byte[] File = File_(f);
                    int Off = Rec * (Regs[0x4407] - 12);
                    if (Off < File.Length)
                        Array.Copy(File, Off, d, 0, Math.Min(d.Length, File.Length - Off));
                }
                r.WriteByte((byte)(d.Length + 1));
                r.WriteByte(6);
                r.Write(d, 0, d.Length);
            }
            byte[] a = r.ToArray();
            a[1] = (byte)(a.Length - 2);
            return a;
        }

        void WriteRecords(byte[] q)
        {
            for (int p = 2; p + 7 <= 2 + q[1]; p += 7 + Word(q, p + 5) * 2)
            {
                int f = Word(q, p + 1), Off = Word(q, p + 3) * (Regs[0x4407] - 12), Len = Word(q, p + 5) * 2;
                byte[] File = File_(f);
                if (File.Length < Off + Len)
                    Array.Resize(ref Files[f], Off + Len);
                Array.Copy(q, p + 7, Files[f], Off, Len);
            }
        }

        static bool Overlaps(int Addr, int Count, int From, int To)
        {
            return Addr <= To && Addr + Count > From;
        }

        static int Bcd(int v)
        {
            return v / 10 << 4 | v % 10;
        }

        static int FromBcd(int v)
        {
            return (v >> 4) * 10 + (v & 15);
        }

        /// <summary>
        /// Fills the clock registers from the running time before a read of them, or takes the
        /// time written to them.
        /// </summary>
        void Clock(int Addr, int Count, bool Written)
        {
            if (!Overlaps(Addr, Count, 0x400D, 0x4013))
                return;
            if (Written)
            {
                try
                {
                    ClockOffset = new DateTime(2000 + FromBcd(Regs[0x4012]), FromBcd(Regs[0x4011]), FromBcd(Regs[0x4010]),
                        FromBcd(Regs[0x400F]), FromBcd(Regs[0x400E]), FromBcd(Regs[0x400D])) - DateTime.Now;
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                return;
            }
            DateTime t = DateTime.Now + ClockOffset;
            int[] v = { t.Second, t.Minute, t.Hour, t.Day, t.Month, t.Year - 2000, (int)t.DayOfWeek };
            for (int i = 0; i < v.Length; i++)
                Regs[0x400D + i] = (ushort)Bcd(v[i]);
        }

        void RegsWritten(int Addr, int Count)
        {
            if (Overlaps(Addr, Count, 0x4428, 0x4428) && Regs[0x4428] >= 1 && Regs[0x4428] <= 3)
                Regs[0x4400] = Regs[0x4428];
            if (Addr == 0x442C)
            {
                bool Same = true;
                for (int i = 0; i < 3; i++)
                {
                    if (i >= Count)
                        Regs[0x442C + i] = 0;
                    Same &= Regs[0x442C + i] == Regs[0x440A + i];
                }
                if (Same)
                    Coils[0x7402] = false;
            }
            Clock(Addr, Count, true);
        }

        void CoilsWritten()
        {
            if (!Coils[0x7429])
                return;
            Coils[0x7429] = false;
            bool Blank = true;
            for (int i = 0; i < 3; i++)
            {
                Regs[0x440A + i] = Regs[0x4429 + i];
                Blank &= Regs[0x4429 + i] == 0x2020;
            }
            Coils[0x7402] = !Blank;
        }

        static int Num(string s)
        {
            return s.StartsWith("0x") ? Convert.ToInt32(s.Substring(2), 16) : int.Parse(s);
        }

        public static void Main(string[] args)
        {
            string Pty = args.Length > 0 && args[0] != "-" ? args[0] : null;
            IPAddress Ip = args.Length < 2 ? IPAddress.Loopback : args[1] == "-" ? null : IPAddress.Parse(args[1]);
            Device d = Start(Pty, Ip);
            Console.CancelKeyPress += (s, e) => d.Stop();
            Console.WriteLine("PLC stand-in, station " + d.Station + (Pty != null ? ", serial port " + Pty : "") + (Ip != null ? ", UDP " + Ip + ":502" : ""));
            string line;
            while ((line = Console.ReadLine()) != null && line != "q")
            {
                string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    lock (d)
                    {
                        if (w[0] == "w")
                            d.Regs[Num(w[1])] = (ushort)Num(w[2]);
                        else if (w[0] == "c")
                            d.Coils[Num(w[1])] = w[2] != "0";
                        else if (w[0] == "r")
                            for (int i = 0; i < (w.Length > 2 ? Num(w[2]) : 1); i++)
                                Console.WriteLine("0x{0:X4} {1}", Num(w[1]) + i, (short)d.Regs[Num(w[1]) + i]);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            if (line == null)
                Thread.Sleep(Timeout.Infinite);
            d.Stop();
        }
    }
}
