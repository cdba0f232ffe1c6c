/*
 * Moves a PLC's clock as seven BCD registers starting at address 16397, ordered second, minute,
 * hour, day, month, two-digit year, weekday. Writing always sends the PC's current local time and
 * ignores the struct's fields, while reading fills those string fields from the registers.
 */
using System;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// 时钟信息结构体
    /// </summary>
    public struct ClockInfoStruct
    {     
        public string Second;
        public string Minute;        
        public string Hour;        
        public string Day;        
        public string Month;        
        public string Year;        
        public string Week;

        public ErrCodeEnum WriteToPLC(PLC mPlc)
        {
            short[] writeBuffer = new short[7];
            DateTime dt = DateTime.Now;
            // Parsing the decimal text as hex yields BCD: 45 seconds gives "45", stored as 0x45.
            writeBuffer[0] = Convert.ToInt16(dt.Second.ToString(), 16);
            writeBuffer[1] = Convert.ToInt16(dt.Minute.ToString(), 16);
            writeBuffer[2] = Convert.ToInt16(dt.Hour.ToString(), 16);
            writeBuffer[3] = Convert.ToInt16(dt.Day.ToString(), 16);
            writeBuffer[4] = Convert.ToInt16(dt.Month.ToString(), 16);
            // Only the last two digits are kept, so 2024 becomes 24 and is sent as 0x24.
            writeBuffer[5] = Convert.ToInt16((dt.Year - 2000).ToString(), 16);
            // The weekday is sent as a plain number, with Sunday as 0 and Saturday as 6.
            writeBuffer[6] = (short)dt.DayOfWeek;

            return mPlc.Comms.WritePLCReg(16397, writeBuffer.Length, writeBuffer);
        }

        public ErrCodeEnum ReadFromPLC(PLC mPlc)
        {
            short[] readBuffer;
            ErrCodeEnum err = mPlc.Comms.ReadPLCReg(16397, 7, out readBuffer);
            // Zero means success; on any other code the fields keep their earlier values.
            if ((ushort)err == 0)
            {
                try
                {
                    // Formatting in hex undoes the BCD encoding, so 0x45 reads back as "45".
                    Second = Convert.ToString(readBuffer[0], 16);
                    Minute = Convert.ToString(readBuffer[1], 16);
                    Hour = Convert.ToString(readBuffer[2], 16);
                    Day = Convert.ToString(readBuffer[3], 16);
                    Month = Convert.ToString(readBuffer[4], 16);

                    Year = Convert.ToString(readBuffer[5], 16);
                    // Pads to four digits behind a leading 2: 0x5 gives "2005" and 0x24 gives
                    // "2024".
                    if (Year.Length == 1)
                    {
                        Year = "200" + Year;
                    }
                    else if (Year.Length == 2)
                    {
                        Year = "20" + Year;
                    }
                    else if (Year.Length == 3)
                    {
                        Year = "2" + Year;
                    }

                    Week = Convert.ToString(readBuffer[6], 16);
                }
                catch (Exception)
                {
                    // Any conversion failure while unpacking is reported as the Common error code.
                    err = ErrCodeEnum.Common;
                }
            }

            return err;
        }
    }
}
