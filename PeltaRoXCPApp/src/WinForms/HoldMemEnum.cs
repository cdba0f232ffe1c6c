/*
 * Names register kinds with consecutive values 0 to 17: D, M, T, C and S first, then ED, six timer
 * kinds, TExact and five counter kinds.
 */
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Communication;
using PeltaRo.XCPApp.XCPLC;
using System.Windows.Forms;


namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 寄存器种类
    /// </summary>
    public enum HoldMemEnum
    {
        /// <summary>
        /// All is -1, outside the 0 to 17 range of real kinds.
        /// </summary>
        All = -1,
        D = 0,
        M = 1,
        T = 2,
        C = 3,
        S = 4,

        ED = 5,

        T100N = 6,
        T100Y = 7,
        T10N = 8,
        T10Y = 9,
        T1N = 10,
        T1Y = 11,
        TExact = 12,

        C16 = 13,
        C32 = 14,
        CSingle = 15,
        CDouble = 16,
        CAB = 17,
    }
}
