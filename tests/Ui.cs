using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PeltaRo.XCPApp.WinForms;

namespace PeltaRo.Tests
{
    /// <summary>
    /// Real key presses through the X server (xdotool), as a user types them (Mono's SendKeys
    /// raises no KeyUp); the program's controls by their field names; windows as they show.
    /// </summary>
    static class Ui
    {
        public static void Type(string text)
        {
            // The program takes the keys in while they are typed, as a user's: the input help
            // sends keys of its own between them.
            Process typing = Process.Start("xdotool", "type --delay 30 '" + text + "'");
            while (!typing.HasExited) { Pump(10); }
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

        /// <summary>A field of the object or of one of its base types, by name.</summary>
        public static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Clicks the main window's menu or tool bar item of that field name.</summary>
        public static void Menu(string name)
        {
            Field<ToolStripItem>(MainForm.GetInstance(), name).PerformClick();
            Pump(300);
        }

        /// <summary>The model dialog: chooses the model and presses OK.</summary>
        public static Action<Form> Model(string model)
        {
            return f =>
            {
                TreeView tree = Field<TreeView>(f, "treeModel");
                tree.SelectedNode = tree.Nodes[0].Nodes[model];
                Field<Button>(f, "btnOK").PerformClick();
            };
        }

        /// <summary>Acts on the next visible window of type T (of that type name) once it shows, as a user would;
        /// disposing the timer returned gives up waiting.</summary>
        public static System.Windows.Forms.Timer WhenShown<T>(Action<T> act, string typeName = null) where T : Form
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && (typeName == null || x.GetType().Name == typeName));
                if (f != null)
                {
                    t.Dispose();
                    Pump(100);
                    act(f);
                }
            };
            t.Start();
            return t;
        }
    }
}
