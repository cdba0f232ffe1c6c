// Stand-in of the communication service that XNetSocketClient talks to. The real service commands
// PLCs and gateways over serial ports and networks and is not in this tree; this one listens on
// 127.0.0.1 (port: the first argument, 2323 when none, as XNetGlobal's default), finds a device for
// each kind it is asked for, and keeps the devices' registers and stream objects in memory.
//
// Frames, big endian (the library and this stand-in agree on them where the callers are silent):
//   request: length u16 (bytes after it) | cmd u8 | [device id, 8 bytes, when cmd has 0x20 (remote)]
//            | net u16 | dev u16 | body
//   reply:   length u16 | result u8 (0 done, 1 unknown command, 2 no such device, 3 bad request) | body
//   cmd  body                                                       reply body
//   0x01 find     type serial model u8, has id u8, [id 8],         net u16, dev u16
//                 remote: save mode u8, psw 8, user 32, user psw 8 (taken, not checked)
//   0x02 port     com u8: the port the next finds look on
//   0x03/0x04 read/write bits   reg type u8, offset i32, count u16, [write: bits packed, lowest first]
//   0x05/0x06 read/write words  reg type u8, offset i32, count u16, [write: words]
//   stream commands start with kind u8, file u16:
//   0x10 apply write  total i32, offset i32, len i32 (object resized to total)
//   0x11 apply read                                                  len i32
//   0x12 write chunk  offset i32, data to the frame's end
//   0x13 read chunk   offset i32, count u16                          data
//   0x14 write from file  offset i32, path (UTF-8, to the frame's end): the file's bytes go in at offset
//   0x15 read to file     offset i32, path: the object from offset on is written to the file
//   0x16 status / 0x17 stop                                          done i32 (offset reached so far)
// File commands finish before the reply, so status already shows them done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace XNetService
{
    public class Program
    {
        class Device
        {
            public Dictionary<byte, short[]> Regs = new Dictionary<byte, short[]>();
            public Dictionary<int, byte[]> Objects = new Dictionary<int, byte[]>();
            public Dictionary<int, int> Done = new Dictionary<int, int>();
        }

        static readonly Dictionary<string, int> found = new Dictionary<string, int>();
        static readonly Dictionary<int, Device> devices = new Dictionary<int, Device>();

        public static void Main(string[] args)
        {
            TcpListener listener = Start(args.Length > 0 ? int.Parse(args[0]) : 2323);
            Console.WriteLine("xnet service stand-in on " + listener.LocalEndpoint);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Serves on 127.0.0.1:port (0: any free port) from background threads.
        /// </summary>
        public static TcpListener Start(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Serve(TcpClient client)
        {
            byte com = 0;
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        byte[] len = ReadFully(stream, 2);
                        byte[] frame = ReadFully(stream, len[0] << 8 | len[1]);
                        MemoryStream reply = new MemoryStream();
                        reply.Write(new byte[3], 0, 3);
                        byte result;
                        lock (devices)
                        {
                            try
                            {
                                result = Handle(new BinaryReader(new MemoryStream(frame)), reply, ref com);
                            }
                            catch (Exception)
                            {
                                result = 3;
                            }
                        }
                        if (result != 0)
                            reply.SetLength(3);
                        byte[] buf = reply.ToArray();
                        buf[0] = (byte)((buf.Length - 2) >> 8);
                        buf[1] = (byte)(buf.Length - 2);
                        buf[2] = result;
                        stream.Write(buf, 0, buf.Length);
                    }
                }
                catch (IOException)
                {
                }
            }
            client.Close();
        }

        static byte[] ReadFully(Stream stream, int size)
        {
            byte[] buf = new byte[size];
            for (int total = 0, n; total < size; total += n)
            {
                n = stream.Read(buf, total, size - total);
                if (n == 0)
                    throw new IOException("closed");
            }
            return buf;
        }

        static int Get(BinaryReader r, int size)
        {
            int val = 0;
            for (int i = 0; i < size; i++)
                val = val << 8 | r.ReadByte();
            return val;
        }

        static void Put(Stream s, int val, int size)
        {
            for (int i = size - 1; i >= 0; i--)
                s.WriteByte((byte)(val >> (i * 8)));
        }

        static byte Handle(BinaryReader r, Stream reply, ref byte com)
        {
            int cmd = r.ReadByte();
            string id = "";
            if ((cmd & 0x20) != 0)
                id = BitConverter.ToString(r.ReadBytes(8));
            cmd &= ~0x20;
            int addr = Get(r, 4);

            if (cmd == 0x01)
            {
                string key = string.Format("{0}/{1}.{2}.{3}/", com, r.ReadByte(), r.ReadByte(), r.ReadByte());
                key += r.ReadByte() == 1 ? BitConverter.ToString(r.ReadBytes(8)) : id;
                if (!found.TryGetValue(key, out addr))
                {
                    addr = com << 16 | (found.Count + 1);
                    found.Add(key, addr);
                    devices.Add(addr, new Device());
                }
                Put(reply, addr, 4);
                return 0;
            }
            if (cmd == 0x02)
            {
                com = r.ReadByte();
                return 0;
            }

            Device dev;
            if (!devices.TryGetValue(addr, out dev))
                return 2;
            if (cmd >= 0x03 && cmd <= 0x06)
            {
                byte type = r.ReadByte();
                int offset = Get(r, 4);
                int count = Get(r, 2);
                short[] regs;
                if (!dev.Regs.TryGetValue(type, out regs))
                    dev.Regs.Add(type, regs = new short[0x10000]);
                if (offset < 0 || offset + count > regs.Length)
                    return 3;
                if (cmd == 0x03)
                {
                    byte[] bits = new byte[(count + 7) / 8];
                    for (int i = 0; i < count; i++)
                        bits[i / 8] |= (byte)(regs[offset + i] != 0 ? 1 << (i % 8) : 0);
                    reply.Write(bits, 0, bits.Length);
                }
                else if (cmd == 0x04)
                {
                    byte[] bits = r.ReadBytes((count + 7) / 8);
                    for (int i = 0; i < count; i++)
                        regs[offset + i] = (short)(bits[i / 8] >> (i % 8) & 1);
                }
                else
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (cmd == 0x05)
                            Put(reply, regs[offset + i], 2);
                        else
                            regs[offset + i] = (short)Get(r, 2);
                    }
                }
                return 0;
            }

            int obj = r.ReadByte() << 16 | Get(r, 2);
            byte[] data;
            dev.Objects.TryGetValue(obj, out data);
            switch (cmd)
            {
                case 0x10:
                    int total = Get(r, 4);
                    if (data == null || data.Length != total)
                        dev.Objects[obj] = new byte[total];
                    dev.Done[obj] = Get(r, 4);
                    return 0;
                case 0x11:
                    if (data == null)
                        return 3;
                    Put(reply, data.Length, 4);
                    dev.Done[obj] = 0;
                    return 0;
                case 0x12:
                case 0x13:
                case 0x14:
                case 0x15:
                    int offset = Get(r, 4);
                    byte[] part;
                    if (cmd == 0x12)
                        part = r.ReadBytes((int)(r.BaseStream.Length - r.BaseStream.Position));
                    else if (cmd == 0x13)
                        part = new byte[Get(r, 2)];
                    else
                    {
                        string path = Encoding.UTF8.GetString(r.ReadBytes((int)(r.BaseStream.Length - r.BaseStream.Position)));
                        part = cmd == 0x14 ? File.ReadAllBytes(path) : new byte[data.Length - offset];
                        if (cmd == 0x15)
                        {
                            Array.Copy(data, offset, part, 0, part.Length);
                            File.WriteAllBytes(path, part);
                        }
                    }
                    if (cmd == 0x12 || cmd == 0x14)
                        Array.Copy(part, 0, data, offset, part.Length);
                    else if (cmd == 0x13)
                    {
                        Array.Copy(data, offset, part, 0, part.Length);
                        reply.Write(part, 0, part.Length);
                    }
                    dev.Done[obj] = offset + part.Length;
                    return 0;
                case 0x16:
                case 0x17:
                    int done;
                    dev.Done.TryGetValue(obj, out done);
                    Put(reply, done, 4);
                    return 0;
            }
            return 1;
        }
    }
}
