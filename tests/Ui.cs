using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace PeltaRo.Tests
{
    /// <summary>
    /// Real key presses through the X server (xdotool), as a user types them; Mono's SendKeys
    /// raises no KeyUp.
    /// </summary>
    static class Ui
    {
        public static void Type(string text)
        {
            Process.Start("xdotool", "type --delay 30 '" + text + "'").WaitForExit();
            Pump(200);
        }

        public static void Key(string keys)
        {
            Process.Start("xdotool", "key --delay 30 " + keys).WaitForExit();
            Pump(200);
        }

        /// <summary>Runs the message loop for the given time.</summary>
        public static void Pump(int ms)
        {
            for (int i = 0; i < ms / 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
