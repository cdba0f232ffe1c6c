/*
 * Numbers twenty-two expansion module types consecutively from 0 to 21, so a value can index a
 * 22-entry table directly; the XC_E types take the last six values, 16 through 21.
 */
namespace PeltaRo.XCPApp.WinForms.Config.Module.ExModule
{
    /// <summary>
    /// 扩展模块类型
    /// </summary>
    public enum PLCExModuleEnum
    {
        XC_4AD = 0,
        XC_8AD = 1,
        XC_8AD_B = 2,
        XC_2DA = 3,
        XC_4DA = 4,
        XC_4DA_B = 5,
        XC_3AD4PT2DA = 6,
        XC_4AD2DA = 7,
        XC_4AD2DA_B_H = 8,
        XC_6PT_P = 9,
        XC_6PT = 10,
        XC_6TC_P = 11,
        XC_6TC = 12,
        XC_6TCA_P = 13,
        XC_2PT2AD2DA_P = 14,
        XC_WTM = 15,
        XC_E16X = 16,
        XC_E16X16Y = 17,
        XC_E16Y = 18,
        XC_E32X = 19,
        XC_E32Y = 20,
        XC_E8X8Y = 21,
    }
}
