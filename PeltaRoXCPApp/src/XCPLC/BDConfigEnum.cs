using System.Windows.Forms;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC
{
    public enum BDConfigEnum:int
    {
        /// <summary>
        /// The trailing strings are the display texts; None is the "no selection" entry.
        /// </summary>
        None = 0,               //"--配置选择--",
        SerialPort = 1,         //"COM2/COM3",
        /// <summary>
        /// Uart1 is an alias with the same value as SerialPort. Converting 1 to a name may give
        /// either one, so compare values, not names.
        /// </summary>
        Uart1 = SerialPort,

        BD_2AD2PT_P = 2,        //"2AD2PT(P)",
        BD_2AD2PT1DA_P = 3,     //"2AD2PT1DA(P)",
        BD_2TC_P = 4,           //"2TC(P)",
        BD_4AD_P_XC = 5,        //"4AD(P)(XC)",
        BD_4AD_P_XP = 6,        //"4AD(P)(XP)",
        BD_2AD2DA_P = 7,        //"2AD2DA(P)",
        BD_SD = 8,              //"SD",
        BD_WT = 9,              //"WT",

        XP_3AD3PT_P_BD2 = 10,   //"XP 3AD3PT(P)",
        XP_3AD2DA_P_BD2 = 11,   //"XP 3AD2DA(P)",
        XP_3PT_P_BD2 = 12,      //"XP 3PT(P)",
        XP_3TC_P_BD2 = 13,      //"XP 3TC(P)",
        XP_SD_BD2 = 14,         //"XP SD",
    }
}
