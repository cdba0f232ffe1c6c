using System;

namespace PeltaRo.XCPLC.Plugins.WBOX.ConfigData
{
    /// <summary>
    /// The WBOX's app-info block, holding registers 900-919, kept as read.
    /// </summary>
    [Serializable]
    public class WBoxAppInfo
    {
        public short[] Regs = new short[20];

        public WBoxAppInfo()
        {
        }

        public WBoxAppInfo(short[] regs)
        {
            Regs = regs;
        }
    }
}
