using System.Windows.Forms;
using PeltaRo.ControlLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PeltaRo.Tests
{
    public class IPTextBoxTests
    {
        [Fact]
        public void TypedAddressComesBackDottedAndClampsPartsOver255()
        {
            using (Form form = new Form())
            {
                IPTextBox ip = new IPTextBox();
                form.Controls.Add(ip);
                form.Show();
                // InitializeComponent adds the parts last to first: Controls[3] is the first part.
                ip.Controls[3].Focus();
                Ui.Pump(50);
                // The third digit of a part moves the caret on to the next part.
                Ui.Type("192168001300");
                Assert.Equal("192.168.001.255", ip.Text);
            }
        }
    }
}
