using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// PLC的MDI子窗体(PLC.thisMDIForm)。只作字段类型，程序中没有创建它的地方。
    /// </summary>
    public class childMDIForm : Form
    {
    }
}
