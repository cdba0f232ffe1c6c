/*
 * Wraps a UdpClient for request/response exchanges with networked devices. A constructor binds the
 * socket, Connect sets the remote endpoint, and Send_Recv_Check pairs Send with Receive under a
 * lock, retrying until a reply's header matches the request. Receive overwrites RemoteIP_Port with
 * each datagram's sender, so later sends go to whoever answered last. Broadcast uses its own
 * short-lived client and collects every reply that arrives before a 100 ms gap.
 */
namespace PeltaRo.XCPApp.Communication
{
    using PeltaRo.XCPApp.Common;
    using static PeltaRo.XCPApp.Common.MultiLanguage;
    using PeltaRo.XCPApp.XCPLC;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class UDPClass
    {
        /// <summary>
        /// Shared by every instance: each parameterless bind advances it, so the next instance
        /// starts probing from a fresh port.
        /// </summary>
        public static int TestPort = 2500;
        private UdpClient _UDP;
        public IPEndPoint RemoteIP_Port;
        private ErrCodeEnum MessageReceived;
        private byte[] RecvBytes;
        /// <summary>
        /// 5000 ms blocking-receive timeout applied to the bound socket.
        /// </summary>
        private int Timeout = 0x1388;
        private object LockObject = new object();

        public UDPClass(int HostPort)
        {
            this.InitUDP(HostPort);
        }

        public UDPClass()
        {
            this.InitUDP();
        }

        ~UDPClass()
        {
            if (this._UDP != null)
            {
                this._UDP.Close();
                this._UDP = null;
            }
        }

        public UDPClass(string RemoteIP, int RemotePort)
        {
            this.InitUDP();
        }

        public void Close()
        {
            if (this._UDP != null)
            {
                this._UDP.Close();
            }
        }

        public void Connect(string RemoteIP, int RemotePort)
        {
            // The endpoint is replaced only when the port or address differs; IPAddress.Parse
            // throws on a malformed address string.
            if ((this.RemoteIP_Port == null) || (this.RemoteIP_Port.Port != RemotePort))
            {
                this.RemoteIP_Port = new IPEndPoint(IPAddress.Parse(RemoteIP), RemotePort);
            }
            else if (this.RemoteIP_Port.Address.ToString() != RemoteIP)
            {
                this.RemoteIP_Port = new IPEndPoint(IPAddress.Parse(RemoteIP), RemotePort);
            }
        }

        public void Connect(IPEndPoint Point)
        {
            if ((this.RemoteIP_Port == null) || (this.RemoteIP_Port.Port != Point.Port))
            {
                this.RemoteIP_Port = Point;
            }
            else if (this.RemoteIP_Port.Address.ToString() != Point.Address.ToString())
            {
                this.RemoteIP_Port = Point;
            }
        }

        private void InitUDP(int HostPort)
        {
            try
            {
                this._UDP = new UdpClient(HostPort);
                this._UDP.EnableBroadcast = true;
                this._UDP.Client.ReceiveTimeout = this.Timeout;
            }
            catch (SocketException)
            {
                throw;
            }
        }

        /// <summary>
        /// Probes at most 10 ports. Example: TestPort 2500 binds 2500 and leaves TestPort at 2501;
        /// if 2500 fails, TestPort becomes 2501 + 500 = 3001 for the next attempt.
        /// </summary>
        private void InitUDP()
        {
            bool flag = false;
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    // The post-increment binds the current value, then advances the shared counter
                    // whether or not the bind succeeds.
                    this._UDP = new UdpClient(TestPort++);
                    this._UDP.EnableBroadcast = true;
                    this._UDP.Client.ReceiveTimeout = this.Timeout;
                    flag = true;
                }
                catch (SocketException)
                {
                    flag = false;
                }
                if (flag)
                {
                    break;
                }
                TestPort += 500;
            }
            if (!flag)
            {
                // After all ten attempts fail, the error is only shown; _UDP keeps whatever the
                // last failed constructor left, so later calls may fault.
                Utility.ShowErrMsg(LangCommon.CreateUDPErr);
            }
        }

        public ErrCodeEnum Broadcast(byte[] Data, int RemotePort, out List<UDPDataStruct> rtnArr)
        {
            rtnArr = new List<UDPDataStruct>();
            UDPDataStruct item = new UDPDataStruct();
            UdpClient client = new UdpClient();
            try
            {
                // The short timeout is what ends collection: once 100 ms pass with no reply,
                // Receive throws.
                client.Client.ReceiveTimeout = 100;
                IPEndPoint endPoint = new IPEndPoint(IPAddress.Broadcast, RemotePort);
                client.Send(Data, Data.Length, endPoint);
                // The loop only ends through an exception, normally the timeout, whose handler
                // closes the client; the method still reports OK even with no replies.
                do
                {
                    // endPoint is overwritten with each responder's address, so the copy below
                    // records who answered.
                    item.Data = client.Receive(ref endPoint);
                    item.IPPoint = new IPEndPoint(endPoint.Address, endPoint.Port);
                    rtnArr.Add(item);
                }
                while (true);
            }
            catch (Exception)
            {
                client.Close();
            }
            return ErrCodeEnum.OK;
        }

        public bool NewBind(int mPort)
        {
            IPEndPoint localEP = new IPEndPoint(IPAddress.Any, mPort);
            try
            {
                // Swaps in a fresh socket bound to any local address on mPort, keeping the
                // UdpClient wrapper; false means the port could not be bound.
                this._UDP.Client.Close();
                this._UDP.Client = new Socket(AddressFamily.Unspecified, SocketType.Dgram, ProtocolType.Udp);
                this._UDP.Client.Bind(localEP);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Completes an asynchronous receive, then drains any queued datagrams so RecvBytes holds
        /// only the newest one.
        /// </summary>
        public void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                this.RecvBytes = this._UDP.EndReceive(ar, ref this.RemoteIP_Port);
                while (this._UDP.Available > 0)
                {
                    this.RecvBytes = this._UDP.Receive(ref this.RemoteIP_Port);
                }
                this.MessageReceived = ErrCodeEnum.OK;
            }
            catch (Exception)
            {
                this.MessageReceived = ErrCodeEnum.RemoteHostClose;
            }
        }

        public ErrCodeEnum Receive(out byte[] Data, byte[] CheckSendBuf)
        {
            this.MessageReceived = ErrCodeEnum.UDPTimeout;
            try
            {
                // Blocks up to Timeout; a timeout raises SocketException and is reported below as
                // RemoteHostClose.
                this.RecvBytes = this._UDP.Receive(ref this.RemoteIP_Port);
                if (this._UDP.Available > 0)
                {
                    if (CheckSendBuf != null)
                    {
                        // Skips queued datagrams until one whose header matches the request, or
                        // until the queue is empty, in which case the last one read is kept.
                        while (!IPDeviceBase.CheckHeader(this.RecvBytes, CheckSendBuf) && this._UDP.Available > 0)
                        {
                            this.RecvBytes = this._UDP.Receive(ref this.RemoteIP_Port);
                        }
                    }
                    else
                    {
                        while (this._UDP.Available > 0)
                        {
                            this.RecvBytes = this._UDP.Receive(ref this.RemoteIP_Port);
                        }
                    }
                }
                this.MessageReceived = ErrCodeEnum.OK;
            }
            catch (Exception)
            {
                this.MessageReceived = ErrCodeEnum.RemoteHostClose;
            }
            if (this.MessageReceived == ErrCodeEnum.OK)
            {
                // Returns a copy so later receives overwriting RecvBytes do not change the
                // caller's array.
                Data = new byte[this.RecvBytes.Length];
                this.RecvBytes.CopyTo(Data, 0);
                return this.MessageReceived;
            }
            Data = null;
            return this.MessageReceived;
        }

        public ErrCodeEnum Send(byte[] Data)
        {
            try
            {
                this._UDP.Send(Data, Data.Length, this.RemoteIP_Port);
                return ErrCodeEnum.OK;
            }
            catch (Exception)
            {
                // Any send failure, whatever its cause, is reported as UDPTimeout.
                return ErrCodeEnum.UDPTimeout;
            }
        }

        public ErrCodeEnum Send_Recv_Check(byte[] SendBuf, out byte[] RecvBuf)
        {
            int num = 0;
            bool flag = false;
            RecvBuf = new byte[0];
            bool flag2 = false;
            // Each pass uses one of Modbus.Retrytimes attempts, whether the send, the receive or
            // the header check failed.
            while (num < Modbus.Retrytimes)
            {
                lock (this.LockObject)
                {
                    // flag2 is set after a reply with the wrong header; later passes then only
                    // read again, without resending. Example with three retries: pass one gets a
                    // stale reply, and pass two receives the matching one and returns OK.
                    if (flag2 || (this.Send(SendBuf) == ErrCodeEnum.OK))
                    {
                        if (this.Receive(out RecvBuf, SendBuf) == ErrCodeEnum.OK)
                        {
                            if (IPDeviceBase.CheckHeader(SendBuf, RecvBuf))
                            {
                                flag = true;
                            }
                            else
                            {
                                flag2 = true;
                                flag = false;
                            }
                        }
                        num++;
                    }
                    else
                    {
                        num++;
                    }
                    if (flag)
                    {
                        return ErrCodeEnum.OK;
                    }
                }
            }
            return ErrCodeEnum.UDPTimeout;
        }

        public UdpClient UDP
        {
            get
            {
                return this._UDP;
            }
        }

        public IPEndPoint LocalPoint
        {
            get
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress address in hostEntry.AddressList)
                {
                    return new IPEndPoint(address, ((IPEndPoint) this._UDP.Client.LocalEndPoint).Port);
                }
                return new IPEndPoint(0L, 0);
            }
        }
    }
}
