/*
 * Wraps a TcpClient as an IComm byte channel to the host and port fixed at construction. Connect
 * creates the client and stream, and must run before Send, Recv or ReceiveTimeout, which all use
 * them. Send first drains any bytes already waiting, so a later Recv sees only data that arrives
 * after the request. Both Recv overloads keep reading until the requested count is filled or the
 * peer closes.
 */
using System;
using System.Net.Sockets;

namespace XNetSocketClient
{
    public class CommTcp : IComm
    {
        #region 成员变量
        TcpClient _tcp;
        NetworkStream _stream;
        string _remoteIP;
        int _remotePort;
        #endregion

        #region 属性
        public int ReceiveTimeout
        {
            get { return _tcp.ReceiveTimeout; }
            set { _tcp.ReceiveTimeout = value; }
        }
        #endregion

        #region 构造函数
        public CommTcp(string remoteIP, int remotePort)
        {
            this._remoteIP = remoteIP;
            this._remotePort = remotePort;
        }
        #endregion

        #region 成员函数
        public int Send(byte[] buf, int offset, int size)
        {
            // Stale unread input is flushed first so that leftovers from earlier exchanges are not
            // read as the reply to this one.
            DiscardBuf();

            _stream.Write(buf, offset, size);
            return size;
        }

        
        /// <summary>
        /// Reads the count that Available reports at this moment into a scratch buffer, which is
        /// then dropped; returns at once when nothing is waiting.
        /// </summary>
        private void DiscardBuf()
        {
            int size = this._tcp.Available;
            if (size == 0)
            {
                return;
            }

            byte[] buf = new byte[size];
            this._stream.Read(buf, 0, size);

        }

        public int Recv(byte[] buf, int offset, int size)
        {
            int total = 0;
            try
            {
                // One Read may return fewer bytes than asked, so it repeats; a zero return means
                // the peer closed, e.g. asking 10 and getting 4 then 0 returns 4.
                while (total < size)
                {
                    int read = this._stream.Read(buf, offset + total, size - total);
                    if (read == 0)
                    {
                        break;
                    }
                    total += read;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return total;
        }

        /// <summary>
        /// 接收设定数量的字节数
        /// </summary>
        /// <param name="recvTimeout">等待超时时间</param>
        /// <returns>实际接收到的字节数</returns>
        public int Recv(byte[] buf, int recvTimeout)
        {
            // The stream timeout is overridden only for this call; the finally block restores it
            // even when a read times out and throws.
            int recvTimeoutOld = _stream.ReadTimeout;
            _stream.ReadTimeout = recvTimeout;

            int total = 0;
            try
            {

                while (total < buf.Length )
                {
                    int read = _stream.Read(buf, total, buf.Length - total);
                    if (read == 0)
                    {
                        break;
                    }
                    total += read;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _stream.ReadTimeout = recvTimeoutOld;
            }

            return total;
        }

        #region ICommBase 成员

        public bool Connect()
        {
            // An already connected client is reused; otherwise a new one replaces it.
            if (IsConnect())
            {
                return true;
            }
            _tcp = new TcpClient();
            _tcp.ReceiveTimeout = 30000;
            _tcp.Connect(_remoteIP, _remotePort);
            _stream = _tcp.GetStream();

            return _tcp.Connected;

        }

        public bool IsConnect()
        {
            if (_tcp == null)
            {
                return false;
            }
            return _tcp.Connected;
        }

        public void Close()
        {
            if (_stream == null)
                return;
            _stream.Close();
            _stream.Dispose();
            _tcp.Close();

        }
        #endregion
        #endregion
    }
}
