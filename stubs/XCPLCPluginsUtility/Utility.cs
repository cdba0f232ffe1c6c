// Stand-in of the API that the plug-in host (not in this tree) hands to its plug-ins: only what the
// WBOX plug-in calls. Texts are given in English; messages go to the console instead of message
// boxes.
using System;
using System.Collections.Generic;

namespace PeltaRo.XCPLC.Plugins
{
    /// <summary>
    /// The host's link to the PLC or device, by Modbus register. It sits one namespace above the
    /// rest of the API: the plug-in's files import both XNetSocketClient (which has an IComm of its
    /// own) and PeltaRo.XCPLC.Plugins.Utility, and a type of an enclosing namespace is found before
    /// either import.
    /// </summary>
    public interface IComm
    {
        void Read(Utility.XCPLCRegType type, int addr, short[] regs);
        void Write(Utility.XCPLCRegType type, int addr, short[] regs);
        void ReadDeviceName(out string name);
    }
}

namespace PeltaRo.XCPLC.Plugins.Utility
{
    public enum XCPLCRegType
    {
        /// <summary>Modbus holding registers.</summary>
        REG4X
    }

    /// <summary>A plug-in's translations; the host calls Init once it has loaded the plug-in.</summary>
    public interface Ii18n
    {
        void Init();
    }

    /// <summary>A plug-in's settings object.</summary>
    public interface IConfigData
    {
        bool IsConfig { get; set; }
    }

    public static class Lang
    {
        static readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        /// <summary>pairs: a text, then its translation, and so on.</summary>
        public static void Add(string[] pairs)
        {
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                texts[pairs[i]] = pairs[i + 1];
        }

        /// <summary>The translation, or the text itself when it has none.</summary>
        public static string Tr(string text)
        {
            string tr;
            return texts.TryGetValue(text, out tr) ? tr : text;
        }
    }

    public static class MsgBox
    {
        public static void Err(string text)
        {
            Console.WriteLine("Error: " + text);
        }

        public static void Info(string text)
        {
            Console.WriteLine(text);
        }
    }

    public static class PluginEnv
    {
        /// <summary>The link to the device the host is connected to; null when none.</summary>
        public static IComm PLCComm;
    }
}
