/*
 * Software-side endpoint that logs in to two login servers on behalf of a box device, works out
 * how its NAT maps ports, and then tries to reach the box over a direct UDP path, falling back to
 * relaying frames through server 1. Every request/response reuses the box's UDP object and holds
 * ThisBOX.LockObject while it retargets the socket with Connect and exchanges a frame. Frames
 * share one layout: a seven-byte header written by InitTCPHeader, a command pair at bytes 7–8,
 * then payload; every reply the code checks repeats the first byte and sets 0x80 in the second.
 * LoginToServerProcess switches on IsConnectToServer, which starts the heartbeat thread. The
 * traversal methods read the box endpoint with GetIPPoint(false) and overwrite it with the
 * endpoint that answered, or with the one server 1 reports when no answer came.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security;
using System.Security.Principal;

using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;//Marshal //UnmanagedType

using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Communication;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// Derives from IPDeviceBase, so it has its own ParamTbl holding this endpoint's login name,
    /// device ID and server endpoints, separate from ThisBOX.ParamTbl with the box's settings;
    /// methods below read from both tables, so check which one a value comes from before changing
    /// it.
    /// </summary>
    [Serializable]
    public class XCPSoftDev : IPDeviceBase
    {
        ///<summary>
        ///远程UDP  端口
        ///</summary>
        private const int BroadcastRemotePort = 502;
        ///<summary>
        ///穿越次数
        ///</summary>
        private const int TraversingTimes = 3;
        ///<summary>
        ///心跳次数
        ///</summary>
        public const int DefaultTransmitCount = 5000;


        /// <summary>
        /// The box this endpoint works for; its UDP object, LockObject, parameter table and stored
        /// endpoint are all used directly. Like the other NonSerialized fields below, it is not
        /// restored by binary deserialization, which also does not run the constructor or field
        /// initializers.
        /// </summary>
        [NonSerialized]
        private IPDeviceBase ThisBOX;
        /// <summary>
        /// Backing field; write through IsConnectToServer so that the heartbeat thread follows the
        /// flag.
        /// </summary>
        [NonSerialized]
        private bool _IsConnectToServer = false;
        [NonSerialized]
        private bool _IsConnectToBOX = false;
        /// <summary>
        /// Created the first time IsConnectToServer becomes true and reused afterwards; stopping it
        /// keeps the object for the next start.
        /// </summary>
        [NonSerialized]
        private PeltaRo.XCPApp.Common.MyThread Thd;
        /// <summary>
        /// Set by the traversal methods: true once a direct path to the box answered, which also
        /// makes each heartbeat tick ping the box as well as server 1.
        /// </summary>
        [NonSerialized]
        public bool IsTraversing = false;
        [NonSerialized]
        public int CurTransmitCount = 0;
        [NonSerialized]
        public string P2PInfo = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        public XCPSoftDev(IPDeviceBase mBOX)
        {
            // _UDP refers to the box's UDP object, so every Connect here retargets the socket the
            // box uses too; this is why each exchange below sits inside ThisBOX.LockObject.
            ThisBOX   = mBOX;
            _UDP      = mBOX.UDP;
            DeviceType = DeviceTypeEnum.XCPSoftware;

            // A new GUID string serves as both device name and login name, so every instance logs
            // in under a fresh name; the device ID is also random.
            DeviceName = System.Guid.NewGuid().ToString();

            ParamTbl.SetLoginName(DeviceName);
            ParamTbl.SetDeviceIDByRandom();

            // Fills the server endpoints now so that queries can run before the first login;
            // LoginToServerProcess repeats this to pick up later box settings.
            SetLoginServerInfo();
        }
        /// <summary>
        ///  停止计时器线程
        /// </summary>
        public void StopHeartThd()
        {
            // Does nothing before the first successful login, because Thd stays null until
            // IsConnectToServer is first set true.
            if (Thd != null)
            {
                Thd.Stop(0);
            }
        }

        #region 属性
        public bool IsConnectToServer
        {
            get
            {
                return _IsConnectToServer;
            }
            set
            {
                _IsConnectToServer = value;
                if (value == true)
                {
                    if (Thd == null)
                    {
                        // The heartbeat runs SendHeart, with 25000 passed to MyThread (noted as 25
                        // s); the thread object is built once only.
                        Thd = new PeltaRo.XCPApp.Common.MyThread("Thread_SendHeart", new PeltaRo.XCPApp.Common.MyThread.ThreadEventHandler(SendHeart), 25000);//25s
                    }
                    // Restarts only when the underlying thread is not alive, so setting the
                    // property true again while connected does not start a second heartbeat loop.
                    if (Thd.Thd.IsAlive == false)
                    {
                        Thd.Start();
                    }
                }
                else
                {
                    // Setting false, including from SendHeartCmdToServer after a failed heartbeat,
                    // stops the thread; a later successful login sets it true again and restarts
                    // it.
                    if (Thd != null)
                    {
                        Thd.Stop(0);
                    }
                }
            }
        }

        /// <summary>
        /// Plain flag with no side effects, unlike IsConnectToServer.
        /// </summary>
        public bool IsConnectToBOX
        {
            get
            {
                return _IsConnectToBOX;
            }
            set
            {
                _IsConnectToBOX = value;
            }
        }
        #endregion

        /// <summary>
        /// Broadcasts a device-type query to UDP port 502 and builds one entry per reply that
        /// passes CheckHeader and carries 0x43 0x81 with at least ten bytes, taking the type from
        /// byte 9 and the endpoint from the sender. The only return is OK; the list is empty when
        /// no reply qualifies.
        /// </summary>
        public PeltaRo.XCPApp.Common.ErrCodeEnum GetAllDeviceType(DeviceTypeEnum DType,
            out List<DeviceTypeStruct> DeviceTypeArr)
        {
            DeviceTypeStruct TypeArr = new DeviceTypeStruct();
            DeviceTypeArr = new List<DeviceTypeStruct>();

            byte[] SendBuf = new byte[10];
            List<UDPDataStruct> RecvBuf;

            // Ten-byte frame: header, query 0x43 0x01 at bytes 7–8, requested type code at byte 9.
            InitTCPHeader(SendBuf, (ushort)(SendBuf.Length - 7), 0x00);
            SendBuf[7] = 0x43;
            SendBuf[8] = 0x01;
            SendBuf[9] = (byte)DType;

            _UDP.Broadcast(SendBuf, BroadcastRemotePort, out RecvBuf);
            foreach (UDPDataStruct ArrData in RecvBuf)
            {
                if (!CheckHeader(SendBuf, ArrData.Data))
                {
                    continue;
                }
                // Length > 9 makes sure byte 9 exists before it is read as the type.
                if (ArrData.Data.Length > 9 && ArrData.Data[7] == 0x43 && ArrData.Data[8] == 0x81)//0x81代表返回
                {
                    TypeArr.IPPoint = ArrData.IPPoint;
                    TypeArr.Type = (DeviceTypeEnum)ArrData.Data[9];
                    TypeArr.Data = new byte[0];
                    DeviceTypeArr.Add(TypeArr);
                }
            }
            return PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
        }

        /// <summary>
        /// Broadcasts a station-number probe (0x42 0x01 with the number) to port 502. Returns false
        /// when nothing arrives, or as soon as a qualifying 0x42 0x81 reply echoes a different
        /// number; otherwise true, with IPAddr set to the sender of the last qualifying reply, or
        /// still null if no reply passed the header and command checks.
        /// </summary>
        public bool CheckDeviceExist(int StationNum, out IPEndPoint IPAddr)
        {
            int i;
            byte[] SendBuf = new byte[13];
            List<UDPDataStruct> RecvBuf;

            IPAddr = null;

            InitTCPHeader(SendBuf, (ushort)(SendBuf.Length - 7), 0x00);
            SendBuf[7] = 0x42;
            SendBuf[8] = 0x01;

            // The station number goes big-endian into bytes 9–12: 74565 (0x00012345) becomes 00 01
            // 23 45.
            SendBuf[9 ] = (byte)(StationNum >> 24);
            SendBuf[10] = (byte)((StationNum >> 16) & 0xFF);
            SendBuf[11] = (byte)((StationNum >> 8) & 0xFF);
            SendBuf[12] = (byte)(StationNum & 0xFF);


            _UDP.Broadcast(SendBuf, BroadcastRemotePort, out RecvBuf);
            if (RecvBuf == null || RecvBuf.Count == 0)
            {
                return false;
            }
            foreach (UDPDataStruct ArrData in RecvBuf)
            {
                if (!CheckHeader(SendBuf, ArrData.Data))
                {
                    continue;
                }

                if (ArrData.Data.Length >= 13 && ArrData.Data[7] == 0x42 && ArrData.Data[8] == 0x81)//0x81代表返回
                {
                    //-----比较一遍StationNum
                    for (i = 0; i < 4; i++)//
                    {
                        // One qualifying reply with a different number ends the whole search with
                        // false, even if an earlier reply matched.
                        if (SendBuf[9 + i] != ArrData.Data[9 + i])
                        {
                            return false;
                        }
                    }
                    IPAddr = ArrData.IPPoint;
                }
            }

            return true;
        }


        #region 登录服务器
        /// <summary>
        /// 从服务器获取 另一个服务器的IP
        /// </summary>
        public PeltaRo.XCPApp.Common.ErrCodeEnum GetUnstableServerIP(out IPEndPoint IPPoint)
        {
            // Asks login server 1 where server 2 is (0x41 0x08 followed by the box's configured
            // server-2 name bytes). A 0x41 0x88 reply of at least 15 bytes gives the IPv4 address
            // in bytes 9–12 and the port in 13–14. These are written into this endpoint's
            // LoginServer2IP and LoginServer2Port arrays, and IPPoint is rebuilt from them. A send
            // failure or any other reply returns GetNextServerInfo.
            PeltaRo.XCPApp.Common.ErrCodeEnum   RetStatus;
            byte[] RecvBuf;
            byte[] byt2ndLoginServer ;
            byte[] SendBuf;

            byt2ndLoginServer = ThisBOX.ParamTbl.GetbytLoginServer2Name();

            SendBuf = new byte[9 + byt2ndLoginServer.Length];
            InitTCPHeader(SendBuf, 2, 0x00);
            SendBuf[ 7] = 0x41;
            SendBuf[ 8] = 0x08;
            for (int i = 0; i < byt2ndLoginServer.Length; i++)             //name
            {
                SendBuf[9 + i] = byt2ndLoginServer[i];
            }

            // Value left in place on every failure path; LoginToServerProcess stores it as server
            // 2 even then.
            IPPoint = new IPEndPoint(IPAddress.Any, 0);

            //-----------------------------------------------
            lock (ThisBOX.LockObject)
            {
                // Connect and the exchange share one lock, so no other thread can retarget the
                // shared socket between the two calls.
                _UDP.Connect(ParamTbl.GetLoginServer1IP(),
                            ParamTbl.GetLoginServer1Port());
                RetStatus = _UDP.Send_Recv_Check(SendBuf, out RecvBuf);
            }
            //--------------------------------
            if (RetStatus == 0)
            {
                // Requiring 15 bytes guarantees that bytes 9–14 exist before they are copied.
                if (CheckHeader(SendBuf, RecvBuf) &&
                    RecvBuf.Length >= 15 &&
                    RecvBuf[7] == 0x41 &&
                    RecvBuf[8] == 0x88)
                {
                    ParamTbl. LoginServer2IP[0] = RecvBuf[ 9];
                    ParamTbl. LoginServer2IP[1] = RecvBuf[10];
                    ParamTbl. LoginServer2IP[2] = RecvBuf[11];
                    ParamTbl. LoginServer2IP[3] = RecvBuf[12];
                    ParamTbl. LoginServer2Port[0] = RecvBuf[13];
                    ParamTbl. LoginServer2Port[1] = RecvBuf[14];
                    IPPoint = ParamTbl. GetLoginServer2Point();
                }
                else
                {
                    return PeltaRo.XCPApp.Common.ErrCodeEnum.GetNextServerInfo;
                }
            }
            else
            {
                return PeltaRo.XCPApp.Common.ErrCodeEnum.GetNextServerInfo;
            }
            return PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
        }

        /// <summary>
        /// //--取到IP地址，登录服务器
        /// </summary>
        public PeltaRo.XCPApp.Common.ErrCodeEnum LoginToServerProcess(out PeltaRo.XCPApp.Common.ErrCodeEnum LoginInfo)
        {
            // Runs the full login: refresh server endpoints, learn server 2's address, log in to
            // one or two servers, classify the NAT from the endpoints they saw, then register that
            // type. IsConnectToServer, and with it the heartbeat, is switched on only when
            // registration succeeds. The return value is the registration result, or the login
            // error when login failed. LoginInfo carries the login outcome, but is replaced by
            // GetNextServerInfo whenever the server-2 lookup failed.
            int Nums;
            NetWorkTypeEnum DevNetworkType;
            PeltaRo.XCPApp.Common.ErrCodeEnum RetValue;
            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;

            IPEndPoint[] SelfPointArr;
            IPEndPoint IPPoint;

            SetLoginServerInfo();

            //-----------------------------------------------
            RetValue = GetUnstableServerIP(out IPPoint);
            ParamTbl.SetLoginServer2Point(IPPoint);

            // Two servers are tried only if server 2's address was learned; LoginToServer may
            // lower Nums to 1 again, so registration goes only to the servers that accepted the
            // login.
            Nums     = RetValue == PeltaRo.XCPApp.Common.ErrCodeEnum.OK ? 2 : 1;

            //-----------------------------------------------
            LoginInfo = LoginToServer(ref Nums, out SelfPointArr);

            // LoginServer2 means server 1 accepted the login and server 2 did not, which still
            // counts as logged in.
            if (LoginInfo == PeltaRo.XCPApp.Common.ErrCodeEnum.OK ||
                LoginInfo == PeltaRo.XCPApp.Common.ErrCodeEnum.LoginServer2)
            {
                // CurNetWorkType is also written into byte 15 of every relay frame that
                // GetSendTransmitCmdData builds.
                CurNetWorkType = GetCurNetWorkType(SelfPointArr);
                RetStatus = RegisterNetworkTypeToServer(Nums, CurNetWorkType);
                if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
                {
                    IsConnectToServer = true;
                }
            }
            else
            {
                RetStatus = LoginInfo;
            }
            //-----------------------------------------------
            if (RetValue != PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
            {
                LoginInfo = RetValue;
            }
            return RetStatus;
        }



        /// <summary>
        /// //--取到IP地址，登录服务器
        /// </summary>
        private PeltaRo.XCPApp.Common.ErrCodeEnum LoginToServer(ref int Nums, out IPEndPoint[] SelfPoint)
        {
            int i;
            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;
            byte[] RecvBuf;

            byte[] byt0ID;
            byte[] SendBuf;

            // Both slots start as the box's configured server endpoints, so a slot that is not
            // overwritten keeps that value for GetCurNetWorkType; IPAddress.Parse throws if those
            // configured strings are not valid addresses.
            SelfPoint = new IPEndPoint[2] ;
            SelfPoint[0] = new IPEndPoint(IPAddress.Parse(ThisBOX.ParamTbl.GetLoginServer1IP())    ,ThisBOX.ParamTbl.GetLoginServer1Port());
            SelfPoint[1] = new IPEndPoint(IPAddress.Parse(ThisBOX.ParamTbl.GetLoginServer2IP()), ThisBOX.ParamTbl.GetLoginServer2Port());

            byt0ID            = ParamTbl.GetbytLoginName();
            byte[] Devid = ParamTbl.DeviceID;
            SendBuf = new byte[9 + byt0ID.Length + Devid.Length];
            // The length argument counts the command pair plus payload, 2 + name + ID, which
            // equals SendBuf.Length - 7.
            InitTCPHeader(SendBuf, (ushort)(2 + byt0ID.Length + Devid.Length), 0x00);
            SendBuf[ 7] = 0x41;
            SendBuf[ 8] = 0x01;
            for (i = 0; i < byt0ID.Length; i++)
            {
                SendBuf[9 + i] = byt0ID[i];
            }


            for (i = 0; i < Devid.Length; i++)       //记忆ID     
            {
                SendBuf[(9 + byt0ID.Length) + i] = Devid[i];
            }
            for (i = 0; i < Nums; i++)
            {
                lock (ThisBOX.LockObject)
                {
                    if (i == 0)
                    {
                        _UDP.Connect(ParamTbl.GetLoginServer1IP(), ParamTbl.GetLoginServer1Port());
                    }
                    else
                    {
                        _UDP.Connect(ParamTbl.GetLoginServer2IP(), ParamTbl.GetLoginServer2Port());
                    }
                    RetStatus = _UDP.Send_Recv_Check(SendBuf, out RecvBuf);
                }
                if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
                {
                    if (CheckHeader(SendBuf, RecvBuf) &&
                        RecvBuf.Length >= 15 &&
                        RecvBuf[7] == 0x41 &&
                        RecvBuf[8] == 0x81)
                    {
                        string IP = RecvBuf[9].ToString() + "." + RecvBuf[10].ToString() + "."
                            + RecvBuf[11].ToString() + "." + RecvBuf[12].ToString();

                        // The port is big-endian: bytes 0x13 0x88 give (0x13 << 8) | 0x88 = 5000.
                        SelfPoint[i] = new IPEndPoint(IPAddress.Parse(IP), (RecvBuf[13] << 8) | RecvBuf[14]);
                    }
                    else
                    {
                        if (i == 0)
                        {
                            return PeltaRo.XCPApp.Common.ErrCodeEnum.LoginServer1;
                        }
                        else
                        {
                            Nums = Nums - 1;
                            SelfPoint[i] = new IPEndPoint(IPAddress.Any, 0);
                            return PeltaRo.XCPApp.Common.ErrCodeEnum.LoginServer2;
                        }
                    }
                }
                else
                {
                    if (i == 0)
                    {
                        return PeltaRo.XCPApp.Common.ErrCodeEnum.LoginServer1;
                    }
                    else
                    {
                        Nums = Nums - 1;
                        SelfPoint[i] = new IPEndPoint(IPAddress.Any, 0);
                        return PeltaRo.XCPApp.Common.ErrCodeEnum.LoginServer2;
                    }
                }
            }
            return PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
        }

        /// <summary>
        ///  获取当前网络类型
        /// </summary>
        /// <param name="SelfPoint"></param>
        /// <returns></returns>
        private NetWorkTypeEnum GetCurNetWorkType(IPEndPoint[] SelfPoint)
        {
            // Classifies the NAT by comparing the public endpoints the two servers reported with
            // the socket's local address. Both IPs equal to the local one gives PUBLIC. The same
            // IP and port from both gives CONE. The same IP with server 2's port exactly one
            // higher gives SYMMETRIC. Everything else gives UNSYMMETRIC. With one public IP, ports
            // 40000/40000 give CONE, 40000/40001 give SYMMETRIC, and 40000/40005 or 40001/40000
            // give UNSYMMETRIC.
            string  IP1   = SelfPoint[0].Address.ToString();
            int     Port1 = SelfPoint[0].Port;//查询服务器1，返回的IP和端口号。
            string  IP2   = SelfPoint[1].Address.ToString();
            int     Port2 = SelfPoint[1].Port;//查询服务器2，返回的IP和端口号。
            string  MyIP  = UDP.LocalPoint.Address.ToString();

            if (IP1 == MyIP && IP2 == MyIP)
            {
                return NetWorkTypeEnum.PUBLIC;
            }
            else if (IP1 == IP2 && Port1 == Port2)
            {
                return NetWorkTypeEnum.CONE;
            }
            else if (IP1 == IP2 && (Port2 - Port1) == 1)
            {
                return NetWorkTypeEnum.SYMMETRIC;
            }
            else if (IP1 == IP2 && (Port2 - Port1) > 1)
            {
                return NetWorkTypeEnum.UNSYMMETRIC;
            }
            else
            {
                return NetWorkTypeEnum.UNSYMMETRIC;
            }
        }
        /// <summary>
        /// //--取到IP地址，向服务器报告 网络类型
        /// </summary>
        private PeltaRo.XCPApp.Common.ErrCodeEnum RegisterNetworkTypeToServer(int Nums, NetWorkTypeEnum NetWorkType)
        {
            // Sends 0x41 0x02 (login name, device ID, one network-type byte) to server 1 and, when
            // Nums is 2, to server 2, in that order. The first failed exchange or non-0x82 reply
            // returns RegisterNetworkType, so a server-2 failure here fails the whole registration
            // even though login to server 2 succeeded.
            int i;
            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;
            byte[] RecvBuf;

            byte[] byt1stLoginServer = ParamTbl.GetbytLoginName();
            byte[] byt0ID            = ParamTbl.DeviceID;

            byte[] SendBuf = new byte[9 + byt1stLoginServer.Length + byt0ID.Length + 1];
            InitTCPHeader(SendBuf, (ushort)(2 + byt1stLoginServer.Length + byt0ID.Length + 1), 0x00);
            SendBuf[ 7] = 0x41;
            SendBuf[ 8] = 0x02;
            for (i = 0; i < byt1stLoginServer.Length; i++)//name[]
            {
                SendBuf[9 + i] = byt1stLoginServer[i];
            }
            for (i = 0; i < byt0ID.Length; i++)//ID
            {
                SendBuf[9 + byt1stLoginServer.Length + i] = byt0ID[i];
            }
            // The type byte is the last byte of the frame, right after the ID.
            SendBuf[9 + byt1stLoginServer.Length + byt0ID.Length] = (byte)NetWorkType;

            for (i = 0; i < Nums; i++)
            {
                lock (ThisBOX.LockObject)
                {
                    if (i == 0)
                    {
                        _UDP.Connect(ParamTbl.GetLoginServer1IP(), ParamTbl.GetLoginServer1Port());
                    }
                    else
                    {
                        _UDP.Connect(ParamTbl.GetLoginServer2IP(), ParamTbl.GetLoginServer2Port());
                    }
                    RetStatus = _UDP.Send_Recv_Check(SendBuf, out RecvBuf);
                }
                if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
                {
                    if (!(CheckHeader(SendBuf, RecvBuf) &&
                        RecvBuf[7] == 0x41 &&
                        RecvBuf[8] == 0x82))
                    {
                        return PeltaRo.XCPApp.Common.ErrCodeEnum.RegisterNetworkType;
                    }
                }
                else
                {
                    return PeltaRo.XCPApp.Common.ErrCodeEnum.RegisterNetworkType;
                }
            }
            return PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
        }


        /// <summary>
        /// 发送心跳线程函数
        /// </summary>
        private void SendHeart()
        {
            // Runs on each heartbeat tick: the box is pinged first, then server 1.
            SendHeartCmdToBOX();
            SendHeartCmdToServer();
        }
        private void SendHeartCmdToBOX()
        {
            byte[] RecvBuf;
            byte[] SendBuf = new byte[9];

            // Only sends while a direct path exists. The 0x41 0x03 frame goes to the box's stored
            // endpoint, and the reply and status are not examined, so a silent box leaves
            // IsTraversing unchanged.
            if (IsTraversing)
            {
                InitTCPHeader(SendBuf, (ushort)(SendBuf.Length - 7), 0x00);
                SendBuf[7] = 0x41;
                SendBuf[8] = 0x03;

                lock (ThisBOX.LockObject)
                {
                    _UDP.Connect(ThisBOX.GetIPPoint(false));
                    _UDP.Send_Recv_Check(SendBuf, out RecvBuf);
                }
            }
        }

        private void SendHeartCmdToServer()
        {
            // Sends heartbeat 0x41 0x03 to server 1. A failed exchange or any reply other than
            // 0x83 sets IsConnectToServer false, which stops this same heartbeat thread through
            // the property setter.
            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;

            int i;
            byte[] RecvBuf;
            byte[] SendBuf = new byte[9];

            InitTCPHeader(SendBuf,(ushort)(SendBuf.Length - 7), 0x00);
            SendBuf[ 7] = 0x41;
            SendBuf[ 8] = 0x03;
            for (i = 0; i < 1; i++)
            {
                lock (ThisBOX.LockObject)
                {
                    if (i == 0)
                    {
                        _UDP.Connect(ParamTbl.GetLoginServer1IP(), ParamTbl.GetLoginServer1Port());
                    }
                    else
                    {
                        _UDP.Connect(ParamTbl.GetLoginServer2IP(), ParamTbl.GetLoginServer2Port());
                    }
                    RetStatus = _UDP.Send_Recv_Check(SendBuf, out RecvBuf);
                }
                if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
                {
                    if (!(CheckHeader(SendBuf, RecvBuf) &&
                        RecvBuf[7] == 0x41 &&
                        RecvBuf[8] == 0x83))
                    {
                        IsConnectToServer = false;
                    }
                }
                else
                {
                    IsConnectToServer = false;
                }
            }
        }

        /// <summary>
        /// 向服务器查询设备IP地址和端口，网络类型
        /// </summary>
        public PeltaRo.XCPApp.Common.ErrCodeEnum GetDeviceInfoFromServer(out IPEndPoint mPoint, out NetWorkTypeEnum mNetworkType)
        {
            // Defaults returned on failure; the traversal fallbacks ignore the status and store
            // mPoint as it is.
            mPoint = new IPEndPoint(0, 0);
            mNetworkType = NetWorkTypeEnum.PUBLIC;

            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;

            int i;
            byte[] name;//登录名，GBOX名，设备名
            byte[] RecvBuf;
            byte[] SendBuf;

            // Asks server 1 (0x41 0x04) for the box's network type and public endpoint,
            // identifying it by the box's login name and device ID rather than this endpoint's. A
            // 0x84 reply of at least 16 bytes gives the type in byte 9, the IPv4 address in bytes
            // 10–13 and a big-endian port in 14–15; anything else returns GetDeviceInfoFromServer.
            name = ThisBOX.ParamTbl.GetbytLoginName();

            // Sized from the box's ID length, which matches the array copied into it below.
            SendBuf = new byte[9 + name.Length + ThisBOX.ParamTbl.DeviceID.Length];
            InitTCPHeader(SendBuf,(ushort)( SendBuf.Length - 7), 0x00);
            SendBuf[ 7] = 0x41;
            SendBuf[ 8] = 0x04;
            for (i = 0; i < name.Length; i++)//name[]
            {
                SendBuf[9 + i] = name[i];
            }
            //--------------------------------
            byte[] id = ThisBOX.ParamTbl.DeviceID;
            for (i = 0; i < id.Length; i++)//ID 
            {
                SendBuf[9 + name.Length + i] = id[i];
            }

            //-----------------------------------------------
            lock (ThisBOX.LockObject)
            {
                _UDP.Connect(ParamTbl.GetLoginServer1IP(), ParamTbl.GetLoginServer1Port());
                RetStatus = _UDP.Send_Recv_Check(SendBuf, out RecvBuf);
            }

            if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
            {
                if (CheckHeader(SendBuf, RecvBuf) &&
                    RecvBuf.Length >= 16 &&
                    RecvBuf[7] == 0x41 &&
                    RecvBuf[8] == 0x84)
                {
                    mNetworkType = (NetWorkTypeEnum)RecvBuf[9];//----NetWork类型;

                    string IP = RecvBuf[10].ToString() + "." + RecvBuf[11].ToString() + "."
                              + RecvBuf[12].ToString() + "." + RecvBuf[13].ToString();
                    mPoint = new IPEndPoint(IPAddress.Parse(IP), (RecvBuf[14] << 8) | RecvBuf[15]);

                    RetStatus = PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
                }
                else
                {
                    RetStatus = PeltaRo.XCPApp.Common.ErrCodeEnum.GetDeviceInfoFromServer;
                }
            }
            else
            {
                RetStatus = PeltaRo.XCPApp.Common.ErrCodeEnum.GetDeviceInfoFromServer;
            }
            return RetStatus;
        }

        #region udp
        /// <summary>
        /// 将tcp报文数据采用服务器数据
        /// </summary>
        public void TCPBufToTransmitBuf(IPEndPoint IPPoint, byte[] SendBuf, out byte[] NewSendBuf)
        {
            // Rewraps a frame meant for the box so it can be relayed by server 1. The seven header
            // bytes are dropped except byte 6, which becomes the station number, and bytes 7
            // onward become the payload of a relay frame addressed to IPPoint. Example: a 12-byte
            // frame gives a 5-byte payload and a 21-byte relay frame. SendBuf needs at least seven
            // bytes, or the array allocation throws.
            int i = 0;
            byte[] tmp = new byte[SendBuf.Length - 7];

            StationNum_IP Num_IP;
            Num_IP.IP = IPPoint.Address.ToString();
            Num_IP.Port = IPPoint.Port;
            Num_IP.StationNum = SendBuf[6];
            for (i = 7; i < SendBuf.Length; i++)
            {
                tmp[i - 7] = SendBuf[i];
            }
            NewSendBuf = GetSendTransmitCmdData(Num_IP, tmp);
        }
        /// <summary>
        /// 从穿透报文转到TCP报文
        /// </summary>
        /// <param name="RecvBuf"></param>
        /// <param name="NewRecvBuf"></param>
        public bool TransmitBufToTCPBuf(byte[] RecvBuf, out byte[] NewRecvBuf)
        {
            // Reverses the relay wrapping. It keeps header bytes 0–6, drops the nine bytes 7–15
            // (command pair, IPv4, port, network type) and copies the rest straight after the
            // header. The header is then rewritten with datalen and the original byte 6. A 21-byte
            // relay frame gives a 12-byte result and datalen 6. Inputs under 16 bytes return false
            // with an empty buffer.
            int i;
            int datalen = RecvBuf.Length - 7 - 8;
            if (datalen < 1)
            {
                NewRecvBuf = new byte[0];
                return false;
            }
            NewRecvBuf = new byte[RecvBuf.Length - 9];//-9

            for (i = 0; i < 7; i++)
            {
                NewRecvBuf[i] = RecvBuf[i];
            }

            for (i = 16; i < RecvBuf.Length; i++)
            {
                // i - 9 moves source byte 16 to result byte 7, directly after the kept header.
                NewRecvBuf[i - 9] = RecvBuf[i];
            }
            //-----------------------------------
            InitTCPHeader(NewRecvBuf, (ushort)datalen, RecvBuf[6]);
            return true;
        }

        private byte[] GetSendTransmitCmdData(StationNum_IP Num_IP, byte[] mData)
        {
            // Builds the relay frame used with server 1: header with the station number at byte 6,
            // command 0x41 0x05, target IPv4 at bytes 9–12, big-endian target port at 13–14, this
            // endpoint's CurNetWorkType at 15, and the payload from byte 16. Example: port 8000 is
            // written as 0x1F 0x40.
            int i;
            byte[] SendBuf = new byte[16 + mData.Length];

            InitTCPHeader(SendBuf, (ushort)(SendBuf.Length - 7), (byte)Num_IP.StationNum);//充当地址号

            SendBuf[7] = 0x41;
            SendBuf[8] = 0x05;


            // Num_IP.IP must be dotted IPv4 text; IPv6 text or a part above 255 makes the indexing
            // or byte.Parse throw.
            string[] IP = Num_IP.IP.Split('.');
            SendBuf[9] = byte.Parse(IP[0]);
            SendBuf[10] = byte.Parse(IP[1]);
            SendBuf[11] = byte.Parse(IP[2]);
            SendBuf[12] = byte.Parse(IP[3]);

            SendBuf[13] = (byte)(Num_IP.Port >> 8);
            SendBuf[14] = (byte)(Num_IP.Port & 255);

            SendBuf[15] = (byte)CurNetWorkType;
            for (i = 0; i < mData.Length; i++)
            {
                SendBuf[16 + i] = mData[i];
            }
            return SendBuf;
        }

        public PeltaRo.XCPApp.Common.ErrCodeEnum TransmitCmdToServer(StationNum_IP Num_IP, byte[] mData, out byte[] mRecvData)
        {
            // Relays mData to the target in Num_IP through server 1 and waits for server 1's 0x41
            // 0x85 answer. The bytes after its 16-byte relay prefix are returned in mRecvData,
            // which stays empty when nothing follows. A send failure or any other reply gives
            // TransmitCmd.
            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;
            byte[] RecvBuf;
            byte[] SendBuf = GetSendTransmitCmdData(Num_IP, mData);

            mRecvData = new byte[0];

            //-----------------------------------------------
            lock (ThisBOX.LockObject)
            {
                _UDP.Connect(ParamTbl.GetLoginServer1IP(), ParamTbl.GetLoginServer1Port());
                RetStatus = _UDP.Send_Recv_Check(SendBuf, out RecvBuf);
            }

            if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
            {
                if (CheckHeader(SendBuf, RecvBuf) &&
                    RecvBuf[7] == 0x41 &&
                    RecvBuf[8] == 0x85)
                {
                    if (RecvBuf.Length > 16)
                    {
                        mRecvData = new byte[RecvBuf.Length - 16];
                    }
                    for (int i = 16; i < RecvBuf.Length; i++)
                    {
                        // i - 7 - 9 is i - 16: seven header bytes plus nine relay bytes.
                        mRecvData[i - 7 - 9] = RecvBuf[i];
                    }
                    RetStatus = PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
                }
                else
                {
                    RetStatus = PeltaRo.XCPApp.Common.ErrCodeEnum.TransmitCmd;
                }
            }
            else
            {
                RetStatus = PeltaRo.XCPApp.Common.ErrCodeEnum.TransmitCmd;
            }

            return RetStatus;
        }
        #endregion


        #region P2P
        public byte[] GetPunchHoleData()
        {
            // Only the command pair 0x41 0x06; SendPunchHole either frames it directly or carries
            // it as relay payload.
            byte[] PunchBuf = new byte[2];
            PunchBuf[0] = 0x41;
            PunchBuf[1] = 0x06;
            return PunchBuf;
        }

        public PeltaRo.XCPApp.Common.ErrCodeEnum SendPunchHole(bool IsToServer)
        {
            // Send-only, with no reply read and no lock taken. With IsToServer false it sends a
            // nine-byte 0x41 0x06 frame straight to the box's stored endpoint. With true it relays
            // the same pair through server 1, with station 0, addressed to that endpoint. The send
            // status is returned.
            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;


            StationNum_IP Num_IP;
            byte[] SendBuf ;

            byte[] Punch = GetPunchHoleData();

            if (!IsToServer)
            {
                SendBuf = new byte[9];
                InitTCPHeader(SendBuf, 2, 0);
                SendBuf[7] = Punch[0];
                SendBuf[8] = Punch[1];

                _UDP.Connect(ThisBOX.GetIPPoint(false));
                RetStatus = _UDP.Send(SendBuf);
            }
            else
            {
                Num_IP.IP = ThisBOX.GetIPPoint(false).Address.ToString();
                Num_IP.Port = ThisBOX.GetIPPoint(false).Port;
                Num_IP.StationNum = 0;

                SendBuf = GetSendTransmitCmdData(Num_IP, Punch);

                _UDP.Connect(ParamTbl.GetLoginServer1IP(), ParamTbl.GetLoginServer1Port());
                RetStatus = _UDP.Send(SendBuf);
            }

            return RetStatus;
        }

        /// <summary>
        /// 接受打孔的回应
        /// </summary>
        /// <param name="IPPoint"></param>
        /// <returns></returns>
        public PeltaRo.XCPApp.Common.ErrCodeEnum RecvPunchHole(out IPEndPoint IPPoint)
        {
            IPPoint = new IPEndPoint(0, 0);
            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;
            byte[] RecvData;

            RetStatus = _UDP.Receive(out RecvData, null);
            if (RetStatus != PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
            {
                return PeltaRo.XCPApp.Common.ErrCodeEnum.PunchHole;
            }
            else if (RecvData == null || RecvData.Length < 9)
            {
                return PeltaRo.XCPApp.Common.ErrCodeEnum.PunchHole;
            }
            //-------------------------------------
            else if (RecvData[7] == 0x41 && RecvData[8] == 0x85)
            {
                // The source test compares address text with GetLoginServer1IP(), so server 1 must
                // be stored in the same text form IPAddress.ToString produces.
                if (RecvData.Length > 17 &&
                    UDP.RemoteIP_Port.Address.ToString() == ParamTbl.GetLoginServer1IP())
                {
                    if (RecvData[16] == 0x41 && RecvData[17] == 0x86)
                    {
                        IPPoint.Address = IPAddress.Parse(RecvData[9].ToString() + "." + RecvData[10].ToString() + "."
                            + RecvData[11].ToString() + "." + RecvData[12].ToString());
                        // Big-endian port: bytes 0x9C 0x40 give 40000.
                        IPPoint.Port = (RecvData[13] << 8) | RecvData[14];

                        return PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
                    }
                    else
                    {
                        return PeltaRo.XCPApp.Common.ErrCodeEnum.PunchHole;
                    }
                }
                else
                {
                    return PeltaRo.XCPApp.Common.ErrCodeEnum.PunchHole;
                }
            }
            else if (RecvData[7] == 0x41 && RecvData[8] == 0x86)
            {
                IPPoint = UDP.RemoteIP_Port;
                return PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
            }
            else
            {
                return PeltaRo.XCPApp.Common.ErrCodeEnum.PunchHole;
            }
        }

        /// <summary>
        /// P2P穿越
        /// </summary>
        public PeltaRo.XCPApp.Common.ErrCodeEnum NATTraversing(P2PNetworkTypeEnum P2PNetworkType)
        {
            // Picks a strategy from the pair of network types. Each listed pair ending in PUBLIC
            // only aims at the box, and CONE_CONE punches both relayed and direct. UNSYMMETRIC
            // always takes the same route as SYMMETRIC in the same position, so those pairs go to
            // the port-probing methods. Any value not listed returns NATTraversing.
            switch (P2PNetworkType)
            {
                case P2PNetworkTypeEnum.PUBLIC_PUBLIC:
                case P2PNetworkTypeEnum.CONE_PUBLIC:
                case P2PNetworkTypeEnum.SYMMETRIC_PUBLIC:
                case P2PNetworkTypeEnum.UNSYMMETRIC_PUBLIC:
                    {
                        return Any_PUBLIC_Traversing();
                    }
                case P2PNetworkTypeEnum.PUBLIC_CONE:
                    {
                        return PUBLIC_CONE_Traversing();
                    }
                case P2PNetworkTypeEnum.CONE_CONE:
                    {
                        return CONE_CONE_Traversing();
                    }
                case P2PNetworkTypeEnum.CONE_SYMMETRIC:
                case P2PNetworkTypeEnum.CONE_UNSYMMETRIC:
                    {
                        return CONE_SYMMETRIC_Traversing();
                    }
                case P2PNetworkTypeEnum.SYMMETRIC_CONE:
                case P2PNetworkTypeEnum.UNSYMMETRIC_CONE:
                    {
                        return SYMMETRIC_CONE_Traversing();
                    }
                case P2PNetworkTypeEnum.PUBLIC_SYMMETRIC:
                case P2PNetworkTypeEnum.PUBLIC_UNSYMMETRIC:
                    {
                        return PUBLIC_SYMMETRIC_Traversing();
                    }
                case P2PNetworkTypeEnum.SYMMETRIC_SYMMETRIC:
                case P2PNetworkTypeEnum.SYMMETRIC_UNSYMMETRIC:
                case P2PNetworkTypeEnum.UNSYMMETRIC_SYMMETRIC:
                case P2PNetworkTypeEnum.UNSYMMETRIC_UNSYMMETRIC:
                    {
                        return SYMMETRIC_SYMMETRIC_Traversing();
                    }
                default:
                    {
                        return PeltaRo.XCPApp.Common.ErrCodeEnum.NATTraversing;
                    }
            }
        }
        //UDP ,Connect（BOX）
        public PeltaRo.XCPApp.Common.ErrCodeEnum Any_PUBLIC_Traversing()
        {
            // Sends nothing: it aims the socket at the box's stored endpoint, without taking the
            // lock, and marks the path as direct.
            UDP.Connect(ThisBOX.GetIPPoint(false));
            IsTraversing = true;
            return PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
        }

        public PeltaRo.XCPApp.Common.ErrCodeEnum PUBLIC_CONE_Traversing()
        {
            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;
            bool IsFind = false;
            IPEndPoint IPPoint;
            NetWorkTypeEnum NetWorkType;
            IPEndPoint tmpPoint;

            for (int i = 0; !IsFind && i < TraversingTimes; i++)
            {
                lock (ThisBOX.LockObject)
                {
                    // Send and receive share one lock, so the datagram read belongs to this punch
                    // and not to another exchange on the shared socket.
                    SendPunchHole(true);
                    RetStatus = RecvPunchHole(out IPPoint);
                }
                if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
                {
                    ThisBOX.SetIPPoint(IPPoint,false);
                    IsFind = true;
                }
            }
            //---------------------------
            if (IsFind)
            {
                IsTraversing = true;
                return PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
            }
            else
            {
                //--------------------------------------
                RetStatus = GetDeviceInfoFromServer(out tmpPoint, out NetWorkType);
                // Falls back to the server-reported endpoint, so later direct sends go to that
                // address rather than to the last punch target.
                ThisBOX.SetIPPoint(tmpPoint,false);
                //--------------------------------------
                IsTraversing = false;
                return PeltaRo.XCPApp.Common.ErrCodeEnum.NATTraversing;
            }
        }

        /// <summary>
        /// Cone打孔 , Cone打孔
        /// </summary>
        public PeltaRo.XCPApp.Common.ErrCodeEnum CONE_CONE_Traversing()
        {
            // Each round punches twice, once relayed through server 1 and once direct to the box's
            // stored endpoint, then waits for one accepted reply; after a miss it pauses via
            // Utility.Wait(500). There are up to 3 rounds, and failure falls back to the
            // server-reported endpoint as in PUBLIC_CONE_Traversing.
            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;
            bool IsRecv = false;
            IPEndPoint IPPoint;
            NetWorkTypeEnum NetWorkType;
            IPEndPoint tmpPoint;

            for (int i = 0; !IsRecv && i < TraversingTimes; i++)
            {
                lock (ThisBOX.LockObject)
                {
                    SendPunchHole(true);
                    SendPunchHole(false);

                    RetStatus = RecvPunchHole(out IPPoint);
                }
                if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
                {
                    ThisBOX.SetIPPoint(IPPoint,false);
                    IsRecv = true;
                }
                else
                {
                    Utility.Wait(500);
                }
            }
            if (IsRecv)
            {
                IsTraversing = true;
                return PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
            }
            else
            {
                //---------------------------------------
                RetStatus = GetDeviceInfoFromServer(out tmpPoint, out NetWorkType);
                ThisBOX.SetIPPoint(tmpPoint,false);
                //----------------------------------------

                IsTraversing = false;

                return PeltaRo.XCPApp.Common.ErrCodeEnum.NATTraversing;
            }
        }

        /// <summary>
        /// Cone打孔  , Symmetric打孔  
        /// Cone打孔  , Unsymmetric打孔  
        /// </summary>
        public PeltaRo.XCPApp.Common.ErrCodeEnum CONE_SYMMETRIC_Traversing()
        {
            // Once a relayed punch returns the box's endpoint, probes up to five ports around it,
            // each with one direct punch and one receive, storing each guess as the box endpoint
            // before sending. Port walks 0, 1, -1, 2, -2: from base 40000 the guesses are 40000,
            // 40001, 39999, 40002, 39998. On the fifth pass no branch matches, so Port stays -2.
            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;
            bool IsRecv = false;
            int i, j;
            short Port = 0;

            IPEndPoint IPPoint;
            // Holds each guess; every RecvPunchHole call assigns it a new object through the out
            // parameter, so guesses after the first reuse that object.
            IPEndPoint RecvIPPoint = new IPEndPoint(IPAddress.Parse("0.0.0.0"), 0);
            NetWorkTypeEnum NetWorkType;
            IPEndPoint tmpPoint;

            for (i = 0; !IsRecv && i < TraversingTimes; i++)
            {
                lock (ThisBOX.LockObject)
                {
                    SendPunchHole(true);

                    RetStatus = RecvPunchHole(out IPPoint);
                }
                if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
                {
                    for (j = 0; !IsRecv && j < 5; j++)
                    {
                        RecvIPPoint.Address = IPPoint.Address;
                        // Near either end of the port range the offset can leave 0–65535, and the
                        // IPEndPoint.Port setter throws then.
                        RecvIPPoint.Port = IPPoint.Port + Port;
                        ThisBOX.SetIPPoint(RecvIPPoint,false);

                        if (Port == 0)
                        {
                            Port = 1;
                        }
                        else if (Port == 1)
                        {
                            Port = -1;
                        }
                        else if (Port == -1)
                        {
                            Port = 2;
                        }
                        else if (Port == 2)
                        {
                            Port = -2;
                        }

                        lock (ThisBOX.LockObject)
                        {
                            SendPunchHole(false);
                            RetStatus = RecvPunchHole(out RecvIPPoint);
                        }
                        if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
                        {
                            // A reply from server 1's address is the relayed answer rather than
                            // the box's direct one, so one more datagram is read and its status
                            // decides.
                            if (UDP.RemoteIP_Port.Address.ToString() == ParamTbl.GetLoginServer1IP())
                            {
                                RetStatus = RecvPunchHole(out RecvIPPoint);
                            }
                        }
                        if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
                        {
                            ThisBOX.SetIPPoint(RecvIPPoint,false);
                            IsRecv = true;
                        }
                    }
                }
            }
            if (IsRecv)
            {
                IsTraversing = true;
                return PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
            }
            else
            {
                //---------------------------------------
                RetStatus = GetDeviceInfoFromServer(out tmpPoint, out NetWorkType);
                ThisBOX.SetIPPoint(tmpPoint,false);
                //----------------------------------------
                IsTraversing = false;

                return PeltaRo.XCPApp.Common.ErrCodeEnum.NATTraversing;
            }
        }

        /// <summary>
        /// Symmetric打孔 , Cone打孔  
        /// </summary>
        public PeltaRo.XCPApp.Common.ErrCodeEnum SYMMETRIC_CONE_Traversing()
        {
            // Each outer round binds the shared socket to a new local port taken from
            // UDPClass.TestPort, a static counter incremented after use. It sends the relayed
            // punch from that port, binds again to the next port number, and from there tries up
            // to 3 direct punch/receive pairs, pausing via Utility.Wait(500) after each miss. Over
            // 3 rounds that is at most 9 direct attempts and six port numbers used.
            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;
            bool IsRecv = false;
            int i, j;

            IPEndPoint IPPoint;
            NetWorkTypeEnum NetWorkType;
            IPEndPoint tmpPoint;

            for (i = 0; !IsRecv && i < TraversingTimes; i++)
            {
                //----------------------------------------------
                UDP.NewBind((UDPClass.TestPort++));
                // No receive follows this relayed punch; only the direct punches below are paired
                // with reads.
                RetStatus = SendPunchHole(true);
                UDP.NewBind((UDPClass.TestPort++));
                //----------------------------------------------
                for (j = 0; !IsRecv && j < TraversingTimes; j++)
                {
                    lock (ThisBOX.LockObject)
                    {
                        SendPunchHole(false);

                        RetStatus = RecvPunchHole(out IPPoint);
                    }
                    if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
                    {
                        // The endpoint that answered replaces the stored box endpoint, which can
                        // differ from the one probed.
                        ThisBOX.SetIPPoint(IPPoint,false);
                        IsRecv = true;
                    }
                    else
                    {
                        Utility.Wait(500);
                    }
                }
            }
            if (IsRecv)
            {
                IsTraversing = true;
                return PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
            }
            else
            {
                //---------------------------------------
                RetStatus = GetDeviceInfoFromServer(out tmpPoint, out NetWorkType);
                ThisBOX.SetIPPoint(tmpPoint,false);
                //----------------------------------------
                IsTraversing = false;

                return PeltaRo.XCPApp.Common.ErrCodeEnum.NATTraversing;
            }
        }

        /// <summary>
        /// Public打孔 , Symmetric打孔  
        /// Public打孔 , Unsymmetric打孔  
        /// </summary>
        public PeltaRo.XCPApp.Common.ErrCodeEnum PUBLIC_SYMMETRIC_Traversing()
        {
            // Same as PUBLIC_CONE_Traversing except for the Utility.Wait(500) pause after each
            // miss: only relayed punches are sent, and the endpoint named in the accepted reply is
            // used as is.
            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;
            bool IsFind = false;
            IPEndPoint IPPoint;
            NetWorkTypeEnum NetWorkType;
            IPEndPoint tmpPoint;

            for (int i = 0; !IsFind && i < TraversingTimes; i++)
            {
                lock (ThisBOX.LockObject)
                {
                    SendPunchHole(true);
                    RetStatus = RecvPunchHole(out IPPoint);
                }
                if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
                {
                    ThisBOX.SetIPPoint(IPPoint,false);
                    IsFind = true;
                }
                else
                {
                    Utility.Wait(500);
                }
            }
            //---------------------------
            if (IsFind)
            {
                IsTraversing = true;
                return PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
            }
            else
            {
                //---------------------------------------
                RetStatus = GetDeviceInfoFromServer(out tmpPoint, out NetWorkType);
                ThisBOX.SetIPPoint(tmpPoint,false);
                //----------------------------------------
                IsTraversing = false;
                return PeltaRo.XCPApp.Common.ErrCodeEnum.NATTraversing;
            }
        }

        /// <summary>
        /// Symmetric打孔 , Symmetric打孔  
        /// Symmetric打孔 , Unsymmetric打孔  
        /// Unsymmetric打孔 , Symmetric打孔  
        /// Unsymmetric打孔 , Unsymmetric打孔  
        /// </summary>
        public PeltaRo.XCPApp.Common.ErrCodeEnum SYMMETRIC_SYMMETRIC_Traversing()
        {
            // Unlike CONE_SYMMETRIC_Traversing, all five direct punches (offsets 0, 1, -1, 2, -2
            // from the endpoint server 1 relayed) go out back to back, and then a single reply is
            // awaited. Without an accepted reply the box endpoint stays at the last guess, base -
            // 2, until the fallback replaces it.
            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;
            bool IsRecv = false;
            int i, j;
            short Port = 0;

            IPEndPoint IPPoint;
            IPEndPoint RecvIPPoint = new IPEndPoint(IPAddress.Parse("0.0.0.0"), 0);
            NetWorkTypeEnum NetWorkType;
            IPEndPoint tmpPoint;

            for (i = 0; !IsRecv && i < TraversingTimes; i++)
            {
                lock (ThisBOX.LockObject)
                {
                    SendPunchHole(true);
                    RetStatus = RecvPunchHole(out IPPoint);
                }
                if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
                {
                    lock (ThisBOX.LockObject)
                    {
                        for (j = 0; !IsRecv && j < 5; j++)
                        {
                            RecvIPPoint.Address = IPPoint.Address;
                            RecvIPPoint.Port = IPPoint.Port + Port;
                            ThisBOX.SetIPPoint(RecvIPPoint,false);

                            if (Port == 0)
                            {
                                Port = 1;
                            }
                            else if (Port == 1)
                            {
                                Port = -1;
                            }
                            else if (Port == -1)
                            {
                                Port = 2;
                            }
                            else if (Port == 2)
                            {
                                Port = -2;
                            }
                            // These sends run inside the box's lock, so other exchanges on the shared
                            // socket wait until the read below finishes.
                            RetStatus = SendPunchHole(false);
                        }
                        //-------------------
                        RetStatus = RecvPunchHole(out RecvIPPoint);
                        if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
                        {
                            // Same second read as in CONE_SYMMETRIC_Traversing: a relayed answer
                            // from server 1 is skipped in favour of the next datagram.
                            if (UDP.RemoteIP_Port.Address.ToString() == ParamTbl.GetLoginServer1IP())
                            {
                                RetStatus = RecvPunchHole(out RecvIPPoint);
                            }
                        }

                        if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
                        {
                            // The endpoint that answered may be any of the five guesses, or
                            // another one entirely.
                            ThisBOX.SetIPPoint(RecvIPPoint,false);
                            IsRecv = true;
                        }
                    }
                }
            }
            //---------------------------
            if (IsRecv)
            {
                IsTraversing = true;
                return PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
            }
            else
            {
                //---------------------------------------
                RetStatus = GetDeviceInfoFromServer(out tmpPoint, out NetWorkType);
                ThisBOX.SetIPPoint(tmpPoint,false);
                //----------------------------------------
                IsTraversing = false;

                return PeltaRo.XCPApp.Common.ErrCodeEnum.NATTraversing;
            }
        }
        #endregion



        #region TransmitCmd
        /// <summary>
        /// 唤醒
        /// </summary>
        public PeltaRo.XCPApp.Common.ErrCodeEnum WakeUp()
        {
            // Sends 0x41 0x12 to server 1 and expects 0x92; any failure returns WakeUp. The
            // payload is the 11 bytes of the literal below in the platform default encoding, which
            // fills bytes 9–19 of the 20-byte frame exactly.
            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;
            int i;
            byte[] key    = System.Text.Encoding.Default.GetBytes("12345678901");
            byte[] SendBuf = new byte[20];
            byte[] RecvBuf;

           InitTCPHeader(SendBuf,(ushort)(SendBuf.Length - 7), 0x00);
            SendBuf[ 7] = 0x41;
            SendBuf[ 8] = 0x12;
            for (i = 0; i < 11; i++) //key for wakeup
            {
                SendBuf[9 + i] = key[i];
            }

            lock(ThisBOX.LockObject)
            {
                _UDP.Connect(ParamTbl.GetLoginServer1IP(),ParamTbl.GetLoginServer1Port());
                RetStatus = _UDP.Send_Recv_Check(SendBuf, out RecvBuf);
            }

            if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
            {
                if (!(CheckHeader(SendBuf, RecvBuf) &&
                    RecvBuf[7] == 0x41 &&
                    RecvBuf[8] == 0x92))
                {
                    return PeltaRo.XCPApp.Common.ErrCodeEnum.WakeUp;
                }
            }
            else
            {
                return PeltaRo.XCPApp.Common.ErrCodeEnum.WakeUp;
            }
            return PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
        }

        public PeltaRo.XCPApp.Common.ErrCodeEnum DisconnectGBOXToGPRS()
        {
            // Sends 0x41 0x10 directly to the box's stored endpoint and expects 0x90; a failed
            // exchange or any other reply returns DisconnectGPRS.
            PeltaRo.XCPApp.Common.ErrCodeEnum RetStatus;

            byte[] SendBuf = new byte[9];
            byte[] RecvBuf;

            InitTCPHeader(SendBuf,(ushort)(SendBuf.Length - 7), 0x00);
            SendBuf[ 7] = 0x41;
            SendBuf[ 8] = 0x10;

            IPEndPoint  IPPoint;
            lock (ThisBOX.LockObject)
            {
                IPPoint = ThisBOX.GetIPPoint(false);
                // With no stored endpoint, the socket keeps whatever target the last Connect gave
                // it, and the frame goes there.
                if (IPPoint != null)
                {
                    _UDP.Connect(IPPoint);
                }
                RetStatus = _UDP.Send_Recv_Check(SendBuf, out RecvBuf);
            }

            if (RetStatus == PeltaRo.XCPApp.Common.ErrCodeEnum.OK)
            {
                if (!(CheckHeader(SendBuf, RecvBuf) &&
                    RecvBuf[7] == 0x41 &&
                    RecvBuf[8] == 0x90))
                {
                    return PeltaRo.XCPApp.Common.ErrCodeEnum.DisconnectGPRS;
                }
            }
            else
            {
                return PeltaRo.XCPApp.Common.ErrCodeEnum.DisconnectGPRS;
            }
            return PeltaRo.XCPApp.Common.ErrCodeEnum.OK;
        }
        #endregion

        #endregion


        private void SetLoginServerInfo()
        {
            // Copies server endpoints from the box into this endpoint's table: server 1 through
            // GetBOX_Server1IP and server 2's IP from the box. Server 2's port is set to 502
            // (BroadcastRemotePort) here, whatever the box holds, until GetUnstableServerIP
            // overwrites it.
            ParamTbl.SetLoginServer1Point(GetBOX_Server1IP());
            ParamTbl.SetLoginServer2IP(ThisBOX.ParamTbl.GetLoginServer2IP());
            ParamTbl.SetLoginServer2Port(BroadcastRemotePort);
        }

        private IPEndPoint GetBOX_Server1IP()
        {
            // A GBOXDev with DNS enabled uses its DNS server 1 endpoint; any other box, or DNS
            // disabled, uses the box's login server 1 endpoint.
            if (this.ThisBOX is GBOXDev)
            {
                GBOXDev device = this.ThisBOX as GBOXDev;
                if (device.GBOXParamTbl.DNS.Enable)
                {// dns
                    return device.GBOXParamTbl.GetDNSServer1IP();
                }
                return device.ParamTbl.GetLoginServer1Point();                
            }
            else
            {
                return this.ThisBOX.ParamTbl.GetLoginServer1Point();
            } 
        }

      

    }
}
