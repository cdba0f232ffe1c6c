/*
 * Flags register names starting with "FS" as needing a patch.
 */
namespace PeltaRo.XCPApp.XCPLC
{
    class PLCPatch
    {
        public static bool NeedPatch(string regName)
        {
            return (regName.Length >= 2) && (regName.Substring(0, 2) == "FS");
        }
    }
}
