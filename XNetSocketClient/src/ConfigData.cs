using System;
using System.Collections.Generic;

namespace XNetSocketClient
{
    [Serializable]
    public abstract class ConfigData
    {
        public abstract string Name { get; }

        public ConfigData Clone()
        {
            return (ConfigData)MemberwiseClone();
        }
    }

    [Serializable]
    public class ConfigDataList : List<ConfigData>
    {
        /// <summary>
        /// lst ends up holding copies of this list's entries.
        /// </summary>
        public void CloneTo(ConfigDataList lst)
        {
            lst.Clear();
            ForEach((data) => lst.Add(data.Clone()));
        }
    }

    public enum SupportNetType : byte
    {
        XNet = 0,
        Modbus = 1,
        Free = 2
    }

    public static class XNetConfigParams
    {
        /// <summary>
        /// The ports a network can be set on; port n is Keys[n - 1].
        /// </summary>
        public static class SupportComNum
        {
            public static readonly string[] Keys = { "COM1", "COM2", "COM3", "COM4", "COM5" };
        }

        /// <summary>
        /// A device keeps each port's settings in BlockCount blocks of BlockLen registers: block 0
        /// holds the port's kind (SupportNetType) in its first register, block 1 an XNet port's
        /// network layer.
        /// </summary>
        public const int BlockLen = 8;
        public const int BlockCount = 2;
    }

    /// <summary>
    /// Reads and writes one settings block of a device's port.
    /// </summary>
    public interface IXNetConfigReadWrite
    {
        void Read(int comNum, int blockNo, short[] regs);
        void Write(int comNum, int blockNo, short[] regs);
    }

    /// <summary>
    /// An editor that shows a settings object and puts the edits back into it.
    /// </summary>
    public interface IUIDataConv
    {
        void DataToUI(object data);
        void UIToData(object data);
    }
}
