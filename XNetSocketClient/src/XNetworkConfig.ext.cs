/*
 * RegAddr pairs a register type with a number; PLCSpecialReg holds fixed named addresses that
 * XNetComm uses.
 */
namespace XNetSocketClient
{
    public struct RegAddr
    {
        public PLCRegType RegType;
        public int Num;

        public RegAddr(PLCRegType regType, int num)
        {
            this.RegType = regType;
            this.Num = num;
        }
    }

    class PLCSpecialReg
    {
        public static readonly RegAddr WriteFlashValidate = new RegAddr(PLCRegType.SSD, 47);
    }
}
