/*
 * Parses an S-record text file into a static list of address-tagged blocks, then answers byte
 * lookups, the end address and the last address holding a given value. Convert must succeed first.
 * Length and GetData take the records to be in ascending address order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC.FuncB
{
    public class MotToBin
    {
        public static bool Convert(string FilePath)
        {
            if (!File.Exists(FilePath))
            {
                return false;
            }

            try
            {
                BinDataLst.Clear();
                string[] flies = File.ReadAllLines(FilePath);
                foreach (var item in flies)
                {
                    string head = item.Substring(0, 2);
                    // Parsed before the switch, so a line shorter than two characters, or one
                    // without a digit as its second character, throws. S2 gives 2, so the address
                    // is (2 + 1) * 2 = 6 hex digits; S3 gives 8.
                    int data_addr_len = int.Parse(item.Substring(1, 1));
                    switch (head)
                    {
                        case "S0":
                        case "S7":
                        case "S8":
                            continue;//以上可以忽略的行
                        case "S2":
                        case "S3":
                            BinData bd = new BinData();
                            // Index 4 skips the type and the byte-count field. A 20-character S2
                            // line has its address at 4 to 9 and data from index 10, giving (20 -
                            // 10 - 2) / 2 = 4 bytes; the last two characters are dropped.
                            bd.Address = System.Convert.ToUInt32(item.Substring(4, (data_addr_len + 1) * 2), 16);
                            int start_data = 4 + (data_addr_len + 1) * 2;
                            bd.Data = new byte[(item.Length - start_data - 2) / 2];
                            for (int i = 0; i < bd.Data.Length; i++)
                            {
                                bd.Data[i] = System.Convert.ToByte(item.Substring(start_data + i * 2, 2), 16);
                            }
                            BinDataLst.Add(bd);
                            break;
                        // Any other record type aborts the parse, leaving the blocks already read
                        // in the list.
                        default:
                            {
                                throw new Exception("motToBin error:" + head);
                            }
                    }

                }
                return BinDataLst.Count > 0;
            }
            catch (Exception)
            {
                throw;
            }

        }

        public static void Clear()
        {
            BinDataLst.Clear();
        }

       

        public static uint Length
        {
            get
            {
                
                // For example, 4 bytes at 0x100 give 0x104; an empty list throws here.
                var data = BinDataLst[BinDataLst.Count - 1];
                return (uint)(data.Address + data.Data.Length);
            }
        }

        public static byte GetData(uint Addr)
        {
            return GetData(Addr,1)[0];
        }

        public static uint LastIndexof(byte val)
        {
            for (int i = BinDataLst.Count - 1; i >= 0; i--)
            {
                for (int j = BinDataLst[i].Data.Length - 1; j >= 0; j--)
                {
                    if (val == BinDataLst[i].Data[j])
                    {
                        return (uint)(BinDataLst[i].Address + j);
                    }

                }
               
            }
            throw new Exception("motToBin.LastIndexof() error");
        }

        public static byte[] GetData(uint Addr,int Len)
        {
        
            byte[] Datas = new byte[Len];
            foreach (var item in BinDataLst)
            {
                for (int i = 0; i < item.Data.Length; i++)
                {
                    uint addr = (uint)(item.Address + i);
                    // Addr + Len is computed as long, so it cannot wrap. The walk stops at the
                    // first byte past the range, and bytes no block covers stay 0.
                    if (addr >= Addr + Len)
                    {
                        return Datas;
                    }
                    else if (Addr <= addr && addr < (Addr + Len))
                    {
                        Datas[addr - Addr] = item.Data[i];
                    }
                }
            }
            return Datas;
        }

        //数据区
        struct BinData
        {
            public uint Address;
            public byte[] Data;
        }
        static List<BinData> BinDataLst = new List<BinData>();
    }
}
