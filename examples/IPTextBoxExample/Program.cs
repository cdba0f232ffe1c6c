// Example of PeltaRo.ControlLib: a window with an IPTextBox; Print (or Enter) writes the address
// typed into it to the console. Close the window to end.
using System;
using System.Windows.Forms;
using PeltaRo.ControlLib;

static class Program
{
    [STAThread]
    static void Main()
    {
        IPTextBox ip = new IPTextBox { Left = 10, Top = 12 };
        Button print = new Button { Text = "Print", Left = 140, Top = 10 };
        print.Click += (s, e) => Console.WriteLine("address: " + ip.Text);
        Form form = new Form { Text = "IPTextBox", Width = 250, Height = 80, AcceptButton = print };
        form.Controls.AddRange(new Control[] { ip, print });
        Application.Run(form);
    }
}
