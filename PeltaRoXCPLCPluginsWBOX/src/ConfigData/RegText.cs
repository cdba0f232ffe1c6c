using System.Text;

namespace PeltaRo.XCPLC.Plugins.WBOX.ConfigData
{
    /// <summary>
    /// ASCII text in registers: two characters a register, the first in the high byte, padded
    /// with zeros. Text longer than its registers throws.
    /// </summary>
    static class RegText
    {
        public static void Put(short[] regs, int index, int count, string text)
        {
            byte[] buf = new byte[count * 2];
            Encoding.ASCII.GetBytes(text ?? "").CopyTo(buf, 0);
            for (int i = 0; i < count; i++)
                regs[index + i] = (short)(buf[i * 2] << 8 | buf[i * 2 + 1]);
        }

        public static string Get(short[] regs, int index, int count)
        {
            byte[] buf = new byte[count * 2];
            for (int i = 0; i < count; i++)
            {
                buf[i * 2] = (byte)(regs[index + i] >> 8);
                buf[i * 2 + 1] = (byte)regs[index + i];
            }
            return Encoding.ASCII.GetString(buf).TrimEnd('\0');
        }
    }
}
