using System.Diagnostics;
using System.Drawing;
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

        /// <summary>A left click at a point of the control.</summary>
        public static void Click(Control control, Point point)
        {
            Point p = control.PointToScreen(point);
            Process.Start("xdotool", "mousemove " + p.X + " " + p.Y + " click 1").WaitForExit();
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
