/*
 * Assembles and links the project's function-block code for a PLC and packages the result into the
 * function-block image file and the instance table file. LinkPLCFuncBList regenerates the instance
 * header and table, assembles the startup code through Compile_Root, compiles the init file and
 * then builds a linker argument list. HistoryLinkedCode caches earlier link outputs keyed by that
 * list and by the bytes of its object files, so an unchanged link skips the linker and LinkEtc.
 * LinkEtc turns the linker output into a binary image and cuts out the instance table and a code
 * block ending in its length and a CRC.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Communication;

namespace PeltaRo.XCPApp.XCPLC.FuncB
{
    class Link
    {
        public static bool Compile_Root(string AsParameter, out string rtnStr)
        {
            bool IsSccess;
            //环境变量
            CompileTool.SetEnvironmentVariable();
            //生成SysRegAddr.inc,以便在编译时strush等判断是否是定义不明确的说明符
            CompileSysRegAddr.CreateSysRegAddrInc();

            // Runs the AS tool from the BIN folder with paths made relative to it: the output
            // folder after -O, then the caller's parameters, then ncrt0.a30 from the SMP folder.
            // Success is judged only by GetRtnInfo on the captured output.
            CmdProcess.Start(Utility.Path_BIN + CompileTool.Exe(CompileTool.ToolExeEnum.AS), 
                "-LM -finfo -O" + Utility.GetRelativePath(Utility.Path_BIN, Utility.Path_PrjFuncBlcoks)
                + " " + AsParameter + " " + Utility.GetRelativePath(Utility.Path_BIN, Utility.Path_SMP) + "ncrt0.a30");

            rtnStr = CmdProcess.GetAllOutput();
            IsSccess = CompileCode.GetRtnInfo(ref rtnStr);
            return IsSccess;
        }

        public static bool LinkPLCFuncBList(PLC mPLC, string[] SysFuncbList, out string rtnStr)
        {
            // Writes the origin directive for the C function area. Example: address 0x8000 gives
            // ".org 08000H".
            File.WriteAllText(Utility.Path_CFuncAddrFile, string.Format(".org 0{0}H", Convert.ToString(mPLC.Comms.GetCFuncAddress(), 16).ToUpper()));

            // Both generated files are emptied first. Each then gets one prototype line and one
            // {FuncID,(INT32U)name} table entry per project block, followed by one per temporary
            // block, in that order.
            File.WriteAllText(Utility.Path_useFuncbInst_h, "");
            File.WriteAllText(Utility.Path_useFuncbInst_c, "");
            foreach (FuncBlock fisn in mPLC.FuncBlocks.FuncBlocks)
            {
                File.AppendAllText(Utility.Path_useFuncbInst_h, "void " + fisn.Info.FuncBlockName + "( WORD W, BIT B );\n");
                File.AppendAllText(Utility.Path_useFuncbInst_c, "{" + fisn.Info.FuncID + ",(INT32U)" + fisn.Info.FuncBlockName + "},\n");
            }
            for (int i = 0; i < mPLC.TempFuncBlocks.Count; i++)
            {
                File.AppendAllText(Utility.Path_useFuncbInst_h, "void " + mPLC.TempFuncBlocks[i].FuncBlockName + "( WORD W, BIT B );\n");
                File.AppendAllText(Utility.Path_useFuncbInst_c, "{" + mPLC.TempFuncBlocks[i].FuncID + ",(INT32U)" + mPLC.TempFuncBlocks[i].FuncBlockName + "},\n");
            }

            // The PLC serial number is passed to the assembler as the XC define.
            string asparam = " -DXC=" + mPLC.VerInfo.SelInfo.SerialNo.ToString() + " ";
            
            // A failure of this step or of CompileInitFile stops the link.
            if (!Compile_Root(asparam, out rtnStr))
            {
                return false;
            }

            if (!CompileCode.CompileInitFile(mPLC.VerInfo.SelInfo.SerialNo, SysFuncbList, out rtnStr))
            {
                return false;
            }

            string sPrjFuncBlocks = Utility.GetRelativePath(Utility.Path_BIN, Utility.Path_PrjFuncBlcoks); ;
            // The linker's output file comes first in this list, and AddLinkCode relies on that
            // position to skip it. The finished string is also the cache key, so any change in the
            // block set or its order produces a new key.
            string linkparam = Utility.GetRelativePath(Utility.Path_BIN, Utility.Path_TmpFolder) + "test.x30 ";
            linkparam += sPrjFuncBlocks + "ncrt0.r30 ";
            linkparam += sPrjFuncBlocks + "sys_funcb_entry.r30 ";
            linkparam += sPrjFuncBlocks + "instruction_table.r30 ";
            linkparam += sPrjFuncBlocks + "funcb.r30 ";


            string sSerialFolder = Utility.GetRelativePath(Utility.Path_BIN, Utility.Path_SerialFolder);
            // System blocks are taken from the FUNCB subfolder of the selected serial's folder,
            // one object per name in SysFuncbList.
            foreach (string filename in SysFuncbList)
            {
                linkparam += sSerialFolder + mPLC.VerInfo.SelInfo.SerialName
                    + "\\FUNCB\\" + filename + ".r30 ";
            }

            // 添加系统寄存器的连接参数
            CompileSysRegAddr.AppendLinkParam(ref linkparam, sPrjFuncBlocks);

            foreach (FuncBlock fisn in mPLC.FuncBlocks.FuncBlocks)
            {
                linkparam += sPrjFuncBlocks + fisn.Info.FuncBlockName + ".r30 ";
            }

            for (int i = 0; i < mPLC.TempFuncBlocks.Count; i++)
            {
                linkparam += sPrjFuncBlocks + mPLC.TempFuncBlocks[i].FuncBlockName + ".r30 ";
            }

            //从历史中找接
            byte[] funcbinst;
            byte[] xcbdata;
            bool ret;
            // On a cache hit, the stored bytes are written back to the same two files LinkEtc
            // would produce, and rtnStr holds the cached link message.
            if(!HistoryLinkedCode.FindLinkCode(linkparam, out rtnStr, out funcbinst, out xcbdata))
            {
               //链接
               CmdProcess.Start(Utility.Path_BIN + CompileTool.Exe(CompileTool.ToolExeEnum.LN), 
                   " -G -MS -L " + CompileTool.Lib + " -O " + linkparam);
              
                rtnStr = CmdProcess.GetAllOutput();
                if (!CompileCode.GetRtnInfo(ref rtnStr)) return false;
                // Once the linker succeeds, its own messages are discarded. Only LinkEtc's message
                // is returned and cached.
                rtnStr = "";

                string tmpstr;
                ret = LinkEtc(mPLC, out tmpstr, out funcbinst, out xcbdata);
                rtnStr += tmpstr;
                if (ret)
                {
                     // Only a successful LinkEtc result is cached.
                     HistoryLinkedCode.AddLinkCode(linkparam, rtnStr, funcbinst,xcbdata);
                }
            }
            else
            {
                File.WriteAllBytes(Utility.Path_Funcb, xcbdata);
                File.WriteAllBytes(Utility.Path_FuncbInst, funcbinst);
                ret = true;
            }

            return ret;
        }

        private static bool LinkEtc(PLC mPLC, out string rtnStr, out byte[] FuncbInst, out byte[] XCBData) 
        {
            uint CFuncAddr;
            int CFuncLength = 0;
            string motfolder = Utility.GetRelativePath(Utility.Path_BIN, Utility.Path_TmpFolder);
            CompileTool.SetEnvironmentVariable();

            FuncbInst = null;
            XCBData = null;

            //转换成mot文件
            Utility.DeleteFile(Utility.Path_TmpFolder + "test.mot");
            CmdProcess.Start(Utility.Path_BIN + CompileTool.Exe(CompileTool.ToolExeEnum.LMC), "-L " + motfolder + "test.x30 ");
            rtnStr = CmdProcess.GetAllOutput();
            // The result of GetRtnInfo is not checked here. A failed conversion surfaces through
            // MotToBin.Convert below.
            CompileCode.GetRtnInfo(ref rtnStr);

            //将mot转化为bin
            rtnStr = "";
            Utility.DeleteFile(Utility.Path_TmpFolder + "test.bin ");
            // On failure, MotToBin is cleared and both out arrays stay null.
            if (!MotToBin.Convert(Utility.Path_TmpFolder + "test.mot"))
            {
                rtnStr = "motTobin error!";
                MotToBin.Clear();
                return false;
            }

            byte[] tmplen;
            tmplen = MotToBin.GetData(0xC000, 4);
            // The first two bytes at 0xC000 form a little-endian count, to which the project and
            // temporary block counts are added. The table at 0xC004 holds 6 bytes per entry.
            // Example: bytes 05 00 with 3 project blocks and 1 temporary block give 9 entries, or
            // 54 bytes.
            int fisnnum = (tmplen[1] << 8) + tmplen[0]
                           + mPLC.FuncBlocks.Count + mPLC.TempFuncBlocks.Count;
            FuncbInst = MotToBin.GetData(0xC004, fisnnum * 6);
            File.WriteAllBytes(Utility.Path_FuncbInst, FuncbInst); 
            
            CFuncAddr = mPLC.Comms.GetCFuncAddress();
            ///存取文件
            if (mPLC.VerInfo.FWInfo.CurFWSerialNo == 1)
            {
                CFuncLength = (int)(MotToBin.LastIndexof(0x55) - CFuncAddr);
            }
            else
            {
                CFuncLength = (int)(MotToBin.Length - CFuncAddr);
            }
            // Rounded up to an even length, e.g. 0x1235 becomes 0x1236.
            if (CFuncLength % 2 != 0) CFuncLength++;

            // Layout: the code bytes, then the length as low byte and high byte, then two CRC16
            // bytes computed over the code only. With length 0x1236 the length bytes are 36 12.
            XCBData = new byte[CFuncLength + 2 + 2];
            Array.Copy(MotToBin.GetData(CFuncAddr, CFuncLength), 0, XCBData, 0, CFuncLength);
            MotToBin.Clear();

            XCBData[CFuncLength] = (byte)CFuncLength;
            XCBData[CFuncLength + 1] = (byte)(CFuncLength >> 8);
            // CRC16's first output goes to the final byte and its second output to the byte before
            // it.
            Modbus.CRC16(XCBData, CFuncLength, out XCBData[CFuncLength + 3], out XCBData[CFuncLength + 2]);
            File.WriteAllBytes(Utility.Path_Funcb, XCBData);
            
            return true;
        }

       /// <summary>
       /// Process-wide cache of link results, held in a static list sorted by use count with the
       /// most used first.
       /// </summary>
       class HistoryLinkedCode
        {
            public struct ObjCodeStruct
            {
                public string ObjFileName;
                public byte[] ObjData;
            }

            private class LinkedCode
            {
                public string LinkParams;
                public byte[] FuncbInst;
                public byte[] binCode;
                public string LinkInfo;
                /// <summary>
                /// Incremented on each cache hit. ReduceCount keeps the entries with the highest
                /// counts.
                /// </summary>
                public int LinkCount;

                /// <summary>
                /// Snapshot of each object file's bytes, taken when the entry was added and
                /// compared on later lookups.
                /// </summary>
                public List<ObjCodeStruct> LinedObjList = new List<ObjCodeStruct>();
            }

            static List<LinkedCode> LinkGroup = new List<LinkedCode>();

            /// <summary>
            /// Matches on the exact parameter string, then re-reads every stored object file. Any
            /// file that differs beyond what CompareMem tolerates makes the lookup a miss without
            /// trying other entries. An entry with no stored files also misses, because bfind stays
            /// false.
            /// </summary>
            public static bool FindLinkCode(string Params, out string LinkInfo, out byte[] FuncbInst, out byte[] binCode)
            {
                LinkInfo = "";
                FuncbInst = null;
                binCode = null;
                foreach (LinkedCode lc in HistoryLinkedCode.LinkGroup)
                {
                    if (Params == lc.LinkParams)
                    {
                        bool bfind = false;
                        foreach (ObjCodeStruct os in lc.LinedObjList)
                        {
                            // The "..\..\..\" prefix is removed and the rest is taken relative to
                            // the application folder. A file that no longer exists makes
                            // ReadAllBytes throw.
                            byte[] bs = File.ReadAllBytes(Application.StartupPath + "\\" + os.ObjFileName.Replace("..\\..\\..\\", ""));
                            bfind = CompareMem(bs, os.ObjData);
                            if (!bfind)
                                break;
                        }
                        
                        if (bfind)
                        {
                            lc.LinkCount++;
                            FuncbInst = lc.FuncbInst;
                            binCode = lc.binCode;
                            LinkInfo = lc.LinkInfo;
                            return true;
                        }
                        else
                        {
                            //objList内容修改
                            return false;
                        }
                    }
                }
                return false;
            }

            //对文件比较，如果发现只是编译日期不同，返回true，否则返回false
            private static bool CompareMem(byte[] data1, byte[] data2)
            {
                // Both arrays must have equal length and identical first 6 bytes. Each later
                // differing byte must directly follow bytes holding today's date in both arrays.
                // At most 6 bytes may differ: a seventh difference returns false.
                if (data1.Length != data2.Length)
                {
                    return false;
                };

                int NoMatchCnt = 0;
                for (int i = 0; i < data1.Length; i++)
                {
                    if (data1[i] != data2[i])
                    {
                        if (NoMatchCnt == 6)
                        {
                            return false;
                        }
                        else if (i < 6)
                        {
                            return false;
                        }
                        else
                        {
                            //判断是否匹配时间
                            if (!checkIsDateTime(i,data1,data2))
                            {
                                return false;
                            }

                            NoMatchCnt++;
                        }
                    }
                }

                return true;
            }

            //判断数据是否包含时间
            private static bool checkIsDateTime(int index, byte[] data1,byte[] data2)
            {
                //年月日能在数据中查到，才认为在历史编译中，找到了匹配可用来的文件。

                int year = DateTime.Now.Year;
                byte yearhight = (byte)(year >> 8);
                byte yearlow = (byte)(year);
                byte month = (byte)DateTime.Now.Month;
                byte day = (byte)DateTime.Now.Day;

                //提出编译日期
                byte[] dateTmp1 =new byte[6];
                byte[] dateTmp2 =new byte[6];

                int k = 0; 
                // Copies the 6 bytes before the differing byte from each array. The index is at
                // least 6 here because CompareMem rejects any earlier difference.
                for (int j = index - 6; j < index; j++)
                {
                    dateTmp1[k] = data1[j];
                    dateTmp2[k] = data2[j];
                    k++;
                }

                // Looks for year high byte, year low byte, month and day starting at offset 0, 1
                // or 2, at the same offset in both windows. Because the current clock is used,
                // objects built on an earlier day never match.
                for (int j = 0; j < 3; j++)
                {
                    if (dateTmp1[j] == yearhight
                        && dateTmp1[j + 1] == yearlow
                        && dateTmp1[j + 2] == month
                        && dateTmp1[j + 3] == day
                        && dateTmp2[j] == yearhight
                        && dateTmp2[j + 1] == yearlow
                        && dateTmp2[j + 2] == month
                        && dateTmp2[j + 3] == day
                        )
                    {
                        return true;
                    }
                }

                return false;
            }

            private static void ReduceCount()
            {
                // Sorts by LinkCount, highest first, and keeps the first half, rounding down: 11
                // entries keep 5.
                LinkGroup.Sort(compare);

                int half = LinkGroup.Count / 2;
                LinkGroup.RemoveRange(half, LinkGroup.Count - half);
            }

            public static void AddLinkCode(string Params, string LinkInfo, byte[] FuncbInst, byte[] binCode)
            {
                // Trimming happens before the add, once more than 10 entries exist.
                if (LinkGroup.Count > 10)
                {
                    ReduceCount();
                }

                LinkedCode lc = new LinkedCode();
                lc.LinkParams = Params;
                lc.FuncbInst = FuncbInst;
                lc.binCode = binCode;
                lc.LinkCount = 1;
                lc.LinkInfo = LinkInfo;

                string[] ObjFNs = Params.Split(new string[] { " " },
                                                     StringSplitOptions.RemoveEmptyEntries);

                ObjCodeStruct ocs;
                // Index 0 is the output file test.x30, so it is left out of the snapshot. Every
                // other token is read from disk at this point.
                for (int i = 1; i < ObjFNs.Length; i++)
                {
                    ocs.ObjFileName = ObjFNs[i];
                    ocs.ObjData = File.ReadAllBytes(Application.StartupPath + "\\" + ocs.ObjFileName.Replace("..\\..\\..\\", ""));
                    lc.LinedObjList.Add(ocs);
                }
                
                for (int j = 0; j < LinkGroup.Count; j++)
                {
                    // An entry with the same parameters is replaced in place. This resets its
                    // count to 1, and the list is not re-sorted on this path.
                    if (LinkGroup[j].LinkParams == lc.LinkParams)
                    {
                        LinkGroup[j] = lc;
                        return;
                    }
                }

                LinkGroup.Add(lc);

                LinkGroup.Sort(compare);
            }

            private static int compare(LinkedCode a, LinkedCode b)
            {
                // Sorts by LinkCount in descending order.
                return (b.LinkCount - a.LinkCount);
            }
        }
    }
}
