using System.Net;

namespace PeltaRo.XCPApp.Communication
{
    public enum CommModeEnum
    {
        /// <summary>
        /// Implicit values: Com is 0 and UDP is 1, as stored in CommModeSerializeStruct.Mode.
        /// </summary>
        Com,    //USB通讯或者COM通讯
        UDP,    //网络通讯
        NotConnect = Com, // not through a network device: Device is null, as for Com
    }

    public struct UDPDataStruct
    {
        public IPEndPoint IPPoint;
        public byte[] Data;
    }
}
