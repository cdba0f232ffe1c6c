/*
 * Keeps one static serial port for the whole program and wraps its setup, timeouts, opening,
 * closing, sending and framed receiving. A settings-taking InitComPort creates the port and must
 * run first, since only SetAutoTimeout checks for null. Timeouts follow the baud rate. In
 * Bluetooth mode SetExTime widens them by adding to the ReadTimeout just assigned. Open, Close,
 * ReInitComPort and the settings-taking InitComPort hold Modbus.LockObject. After a failed send or
 * receive, ReInitComPort swaps in a fresh, closed port with the same settings.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.Communication
{
    public class ComPort
    {
        /// <summary>
        /// Milliseconds of silence after which ReceiveData ends a partial frame; SetExTime starts
        /// from this value before adding the Bluetooth extra.
        /// </summary>
        private const int DefaultDiffTimeout = 20;
        public static MySerialPort _comPort;
        static Stopwatch RecvWatch = new Stopwatch();
        static int DiffTimeout = DefaultDiffTimeout;
        public static int InstanceCount = 0;


        public static bool IsBlueTooth
        {
            get
            {
                return AppConfig.Comms.IsBlueTooth;
            }
            set
            {
                AppConfig.Comms.IsBlueTooth = value;
                // Recomputes both timeouts so the Bluetooth extras are added or dropped,
                // overwriting any values set earlier through SetTimeout.
                SetAutoTimeout();
            }
        }
        /// <summary>
        /// Adds to the current ReadTimeout, so callers assign ReadTimeout just before calling; a
        /// second call without that reset would add ReadExTime twice. WriteTimeout is not extended.
        /// </summary>
        static void SetExTime()
        {
            DiffTimeout = DefaultDiffTimeout;
            if (IsBlueTooth)
            {
                _comPort.ReadTimeout += AppConfig.Comms.ReadExTime;
                DiffTimeout += AppConfig.Comms.CharExDiffTime;
            }
        }

        // 置通信超时
        public static void SetTimeout(int ReadTimeout, int WriteTimeout)
        {
            _comPort.ReadTimeout = ReadTimeout;
            _comPort.WriteTimeout = WriteTimeout;
            SetExTime();
        }

        public static void SetAutoTimeout()
        {
            if (_comPort == null)
            {
                return;
            }
            // A zero baud rate would divide by zero below, so fixed 1000 ms timeouts are used and
            // SetExTime is skipped, leaving DiffTimeout unchanged.
            if (_comPort.BaudRate == 0)
            {
                _comPort.ReadTimeout = 1000;
                _comPort.WriteTimeout = 1000;
            }
            else
            {
                // Integer math: at 9600 baud 6144000 / 9600 = 640, / 2 = 320, + 300 = 620 ms; at
                // 115200 baud it gives 326 ms.
                _comPort.ReadTimeout = ((6144000 / _comPort.BaudRate) / 2) + 300;
                _comPort.WriteTimeout = ((6144000 / _comPort.BaudRate) / 2) + 300;
                SetExTime();
            }

        }


        // 取得通信超时
        public static int GetReadTimeout()
        {
            return _comPort.ReadTimeout;
        }

        //串口是否已打开
        public static bool IsOpening()
        {
            return _comPort.IsOpen;
        }

        // 打开串口
        public static ErrCodeEnum Open()
        {
            try
            {
                if (!_comPort.IsOpen)
                {
                    lock (Modbus.LockObject)
                    {
                        // RtsEnable is set before Open. Only the two MySerialPort exceptions
                        // become error codes; any other exception reaches the caller.
                        _comPort.RtsEnable = true;
                        _comPort.Open();
                    }
                }
                return ErrCodeEnum.OK;
            }
            catch (MySerialPort.EComPortHasOpened)
            {
                return ErrCodeEnum.ComPort_HasOpened;
            }
            catch (MySerialPort.EComPortNotExist)
            {
                return ErrCodeEnum.ComPort_NotExist;
            }

        }

        //关闭串口
        public static void Close()
        {
            lock (Modbus.LockObject)
            {
                _comPort.RtsEnable = false;
                _comPort.Close();
            }
            if (IsBlueTooth)
            {
                Thread.Sleep(AppConfig.Comms.CloseWaitTime);
            }
        }


        public static Boolean GetInfoFromIniFile(string iniFile)
        {
            return false;
        }

        public static Boolean SetInfoToIniFile(string iniFile)
        {
            return false;
        }

        //通信口初始化
        public static void InitComPort(string iniFile)
        {
            GetInfoFromIniFile(iniFile);
        }

        public static string GetPortName()
        {
            return _comPort.PortName;
        }

        public static int GetBaudRate()
        {
            return _comPort.BaudRate;
        }

        public static Parity GetParity()
        {
            return _comPort.Parity;
        }


        public static void ReInitComPort()
        {
            // Close locks the same object again; C# locks are re-entrant per thread, so the nested
            // lock does not block.
            lock (Modbus.LockObject)
            {
                string sPortName = _comPort.PortName;
                int sBaudRate = _comPort.BaudRate;
                int sDataBits = _comPort.DataBits;
                StopBits S = _comPort.StopBits;
                Parity P = _comPort.Parity;
                Close();
                // The new port stays closed and carries over only name, baud rate, data bits, stop
                // bits and parity; timeouts are recomputed, so values given through SetTimeout are
                // lost.
                _comPort = new MySerialPort();
                _comPort.PortName = sPortName;
                _comPort.BaudRate = sBaudRate;
                _comPort.DataBits = sDataBits;
                _comPort.StopBits = S;
                _comPort.Parity = P;
                SetAutoTimeout();
            }
        }
        public static void InitComPort(string sPortName, int sBaudRate, Parity P, int sDataBits, StopBits S)
        {
            lock (Modbus.LockObject)
            {
                try
                {
                    if (_comPort == null)
                    {
                        _comPort = new MySerialPort();
                    }
                    Close();
                    _comPort.PortName = sPortName;
                    _comPort.BaudRate = sBaudRate;
                    _comPort.DataBits = sDataBits;
                    _comPort.StopBits = S;
                    _comPort.Parity = P;
                    SetAutoTimeout();
                }
                catch (Exception ex)
                {
                    // Settings errors are logged and swallowed, so the port can end up with a mix
                    // of old and new settings.
                    Utility.AddMsg(ex.Message);
                }
            }
        }
        public static void InitComPort(string sPortName, int sBaudRate, Parity P)
        {
            InitComPort(sPortName, sBaudRate, P, 8, StopBits.One);
        }

        //通过通信口发送数据
        public static Boolean SendData(byte[] Data, int Offset, int Count)
        {
            try
            {
                // Emptying both buffers first keeps bytes left over from an earlier exchange out
                // of the reply to this one.
                _comPort.DiscardInBuffer();
                _comPort.DiscardOutBuffer();
                _comPort.Write(Data, Offset, Count);
                return true;
            }
            catch (Exception)
            {
                // The rebuilt port is closed, so the caller must Open again before the next
                // exchange.
                ReInitComPort();
                return false;
            }
        }


        //通过通信口读取数据
        public static Boolean ReceiveData(ref byte[] Data, int Offset, int Count)
        {
            // Lastks holds the elapsed time when the buffered count last grew, and bytesToRead
            // holds that count; the gap between Lastks and now is the silence.
            int bytesToRead = 0;
            long Lastks = 0;
            long curks = 0;
            RecvWatch.Reset();
            RecvWatch.Start();
            try
            {
                // Example with Count 8 and DiffTimeout 20: 5 bytes arrive by 10 ms, then nothing
                // more. Once 30 ms have passed, the next branch cuts Data to 5 bytes, reads them
                // at index 0 (ignoring Offset) and returns true.
                while (_comPort.BytesToRead < Count)
                {
                    curks = RecvWatch.ElapsedMilliseconds;
                    if (_comPort.BytesToRead > bytesToRead)
                    {
                        Lastks = curks;
                        bytesToRead = _comPort.BytesToRead;
                    } // 继续等待报文
                    else if (bytesToRead > 0 && curks - Lastks > DiffTimeout && curks < _comPort.ReadTimeout)
                    {
                        Array.Resize<byte>(ref Data, bytesToRead);
                        _comPort.Read(Data, 0, bytesToRead);
                        RecvWatch.Stop();
                        return true;
                    } // 报文接收完成
                    else if (curks > _comPort.ReadTimeout)
                    {
                        // On timeout the partial bytes are still copied into a resized Data, so
                        // callers should check Data.Length as well as the false result.
                        bytesToRead = _comPort.BytesToRead;
                        Array.Resize<byte>(ref Data, bytesToRead);
                        _comPort.Read(Data, 0, bytesToRead);
                        RecvWatch.Stop();
                        return false;
                    } // 报文接收超时
                    Thread.Sleep(1);
                    if (!_comPort.IsOpen)
                    {
                        Array.Resize<byte>(ref Data, 0);
                        RecvWatch.Stop();
                        ReInitComPort();
                        return false;
                    }
                }

                // Only on this path does Data keep its size, so it must hold Offset + Count bytes.
                _comPort.Read(Data, Offset, Count);
            }
            catch (Exception)
            {
                Array.Resize<byte>(ref Data, 0);
                RecvWatch.Stop();
                ReInitComPort();
                return false;
            }
            RecvWatch.Stop();
            return true;
        }
    }
}
