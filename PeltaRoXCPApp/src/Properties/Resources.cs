/*
 * Hands out the toolbar and menu icons as square Bitmap objects built in code. Every property
 * getter calls Blank, with 32 for the large icon of a pair and 16 for the small one, and returns
 * the result directly. Nothing is cached or shared: each read of a property constructs a new
 * Bitmap, so the caller owns that object, and two reads of the same name give two distinct
 * instances. Since Bitmap is IDisposable, a caller that reads these often and never disposes them
 * keeps allocating GDI+ memory.
 */
using System.Drawing;

namespace PeltaRo.XCPApp.Properties
{
    /// <summary>
    /// 工具栏与菜单的图标。原图缺失，用代码生成的空白透明图代替：
    /// 名称以16(或161)结尾的是16x16的小图标，其它是32x32的大图标(ChangeToolBarImageSize按宽度区分)。
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Builds a bitmap whose width and height are both Size, so Blank(32) gives 32x32 and
        /// Blank(16) gives 16x16. Size must be positive, because the Bitmap constructor rejects a
        /// zero or negative dimension with an ArgumentException.
        /// </summary>
        private static Bitmap Blank(int Size)
        {
            // The two-argument Bitmap constructor uses the 32-bit ARGB pixel format, which keeps
            // an alpha channel. Each call allocates a new image, so the cost is paid on every
            // property read.
            return new Bitmap(Size, Size);
        }

        /// <summary>
        /// Each icon comes as a pair: the unsuffixed name is built with Blank(32), and the name
        /// ending in 16 with Blank(16). When adding an icon, keep that pairing and sizing, since
        /// the two sizes are told apart by pixel width alone; a name that ends in 16 but is built
        /// at 32 would be sorted as large.
        /// </summary>
        internal static Bitmap AutoWidth { get { return Blank(32); } }
        internal static Bitmap AutoWidth16 { get { return Blank(16); } }
        internal static Bitmap Box { get { return Blank(32); } }
        internal static Bitmap Box16 { get { return Blank(16); } }
        internal static Bitmap C { get { return Blank(32); } }
        internal static Bitmap C16 { get { return Blank(16); } }
        internal static Bitmap Check { get { return Blank(32); } }
        internal static Bitmap Check16 { get { return Blank(16); } }
        internal static Bitmap DelHLine { get { return Blank(32); } }
        internal static Bitmap DelHLine16 { get { return Blank(16); } }
        internal static Bitmap DelNode { get { return Blank(32); } }
        internal static Bitmap DelNode16 { get { return Blank(16); } }
        internal static Bitmap DelOneRow { get { return Blank(32); } }
        internal static Bitmap DelOneRow16 { get { return Blank(16); } }
        internal static Bitmap DelVLine { get { return Blank(32); } }
        internal static Bitmap DelVLine16 { get { return Blank(16); } }
        internal static Bitmap DownLoad { get { return Blank(32); } }
        internal static Bitmap DownLoad16 { get { return Blank(16); } }
        internal static Bitmap Find { get { return Blank(32); } }
        internal static Bitmap Find16 { get { return Blank(16); } }
        internal static Bitmap FreeMonitor { get { return Blank(32); } }
        internal static Bitmap FreeMonitor16 { get { return Blank(16); } }
        internal static Bitmap HLine { get { return Blank(32); } }
        internal static Bitmap HLine16 { get { return Blank(16); } }
        internal static Bitmap InsertOneNode { get { return Blank(32); } }
        internal static Bitmap InsertOneNode16 { get { return Blank(16); } }
        internal static Bitmap InsertOneRow { get { return Blank(32); } }
        internal static Bitmap InsertOneRow16 { get { return Blank(16); } }
        internal static Bitmap Inst { get { return Blank(32); } }
        internal static Bitmap Inst16 { get { return Blank(16); } }
        internal static Bitmap InstHelp { get { return Blank(32); } }
        internal static Bitmap InstHelp16 { get { return Blank(16); } }
        internal static Bitmap LD { get { return Blank(32); } }
        internal static Bitmap LD16 { get { return Blank(16); } }
        internal static Bitmap LDF { get { return Blank(32); } }
        internal static Bitmap LDF16 { get { return Blank(16); } }
        internal static Bitmap LDI { get { return Blank(32); } }
        internal static Bitmap LDI16 { get { return Blank(16); } }
        internal static Bitmap LDP { get { return Blank(32); } }
        internal static Bitmap LDP16 { get { return Blank(16); } }
        internal static Bitmap Lad { get { return Blank(32); } }
        internal static Bitmap Lad16 { get { return Blank(16); } }
        internal static Bitmap LadMoni { get { return Blank(32); } }
        internal static Bitmap LadMoni16 { get { return Blank(16); } }
        internal static Bitmap Lock { get { return Blank(32); } }
        internal static Bitmap Lock16 { get { return Blank(16); } }
        internal static Bitmap New { get { return Blank(32); } }
        internal static Bitmap New16 { get { return Blank(16); } }
        internal static Bitmap Out { get { return Blank(32); } }
        internal static Bitmap Out16 { get { return Blank(16); } }
        internal static Bitmap PID { get { return Blank(32); } }
        internal static Bitmap PID16 { get { return Blank(16); } }
        internal static Bitmap Print { get { return Blank(32); } }
        internal static Bitmap Print16 { get { return Blank(16); } }
        internal static Bitmap Pulse { get { return Blank(32); } }
        internal static Bitmap Pulse16 { get { return Blank(16); } }
        internal static Bitmap RegComment { get { return Blank(32); } }
        internal static Bitmap RegComment16 { get { return Blank(16); } }
        internal static Bitmap RegMonitor { get { return Blank(32); } }
        internal static Bitmap RegMonitor16 { get { return Blank(16); } }
        internal static Bitmap Rst { get { return Blank(32); } }
        internal static Bitmap Rst16 { get { return Blank(16); } }
        internal static Bitmap S { get { return Blank(32); } }
        internal static Bitmap S16 { get { return Blank(16); } }
        /// <summary>
        /// This Bitmap property shares its name with the System.IO.Ports.SerialPort class used in
        /// MySerialPort. It causes no clash here, because this file does not import
        /// System.IO.Ports, so inside Resources the name means this property.
        /// </summary>
        internal static Bitmap SerialPort { get { return Blank(32); } }
        internal static Bitmap SerialPort16 { get { return Blank(16); } }
        internal static Bitmap Set { get { return Blank(32); } }
        internal static Bitmap Set16 { get { return Blank(16); } }
        internal static Bitmap Stop { get { return Blank(32); } }
        internal static Bitmap Stop16 { get { return Blank(16); } }
        internal static Bitmap T { get { return Blank(32); } }
        internal static Bitmap T16 { get { return Blank(16); } }
        internal static Bitmap Unlock { get { return Blank(32); } }
        internal static Bitmap Unlock16 { get { return Blank(16); } }
        internal static Bitmap UpLoad { get { return Blank(32); } }
        internal static Bitmap UpLoad16 { get { return Blank(16); } }
        internal static Bitmap VLine { get { return Blank(32); } }
        internal static Bitmap VLine16 { get { return Blank(16); } }
        internal static Bitmap ZoomIn { get { return Blank(32); } }
        internal static Bitmap ZoomIn16 { get { return Blank(16); } }
        internal static Bitmap ZoomOut { get { return Blank(32); } }
        internal static Bitmap ZoomOut16 { get { return Blank(16); } }
        /// <summary>
        /// The lower-case names follow the same rule as the capitalised ones: the bare name gives
        /// 32x32 and the 16 suffix gives 16x16.
        /// </summary>
        internal static Bitmap back { get { return Blank(32); } }
        internal static Bitmap back16 { get { return Blank(16); } }
        internal static Bitmap copy { get { return Blank(32); } }
        internal static Bitmap copy16 { get { return Blank(16); } }
        internal static Bitmap cut { get { return Blank(32); } }
        internal static Bitmap cut16 { get { return Blank(16); } }
        internal static Bitmap forward { get { return Blank(32); } }
        internal static Bitmap forward16 { get { return Blank(16); } }
        internal static Bitmap hcnt { get { return Blank(32); } }
        internal static Bitmap hcnt16 { get { return Blank(16); } }
        internal static Bitmap help { get { return Blank(32); } }
        internal static Bitmap help16 { get { return Blank(16); } }
        internal static Bitmap open { get { return Blank(32); } }
        internal static Bitmap open16 { get { return Blank(16); } }
        internal static Bitmap paste { get { return Blank(32); } }
        internal static Bitmap paste16 { get { return Blank(16); } }
        internal static Bitmap run { get { return Blank(32); } }
        internal static Bitmap run16 { get { return Blank(16); } }
        /// <summary>
        /// run161 is a second small variant next to run16. It is built with the same Blank(16)
        /// call, so it yields an image identical to run16 in size and content.
        /// </summary>
        internal static Bitmap run161 { get { return Blank(16); } }
        internal static Bitmap save { get { return Blank(32); } }
        internal static Bitmap save16 { get { return Blank(16); } }
    }
}
