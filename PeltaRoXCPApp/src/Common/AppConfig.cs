/*
 * Loads the application's settings from one INI file into static fields when Init is called: the
 * color and communication structs read their own sections first, then the App, Backup,
 * SpecialModel and PLCStatus sections are read. Out-of-range timing values are replaced with fixed
 * values as they are read, and an unparsable color falls back to a per-key default. Settings are
 * written back one key at a time: the Set* methods store the current value of their field,
 * AppColorStruct.Write stores all ten colors, and the IsBlueTooth setter writes on every
 * assignment. SetColor pushes a color set onto the ladder editor and the monitor window of the
 * active PLC.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Text;

using PeltaRo.XCPApp;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.Common
{
    /// <summary>
    /// 一些配置信息
    /// </summary>
    class AppConfig
    {
        /// <summary>
        /// 程序配置文件
        /// </summary>
        public static IniClass ini = new IniClass(Utility.Path_AppConfig, Encoding.Default);

        /// <summary>
        /// 程序颜色
        /// </summary>
        public static AppColorStruct AppColor;
        /// <summary>
        /// 通讯配置
        /// </summary>
        public static CommsConfigStruct Comms;

        /// <summary>
        /// 是否隐藏编辑工具栏.默认显示。
        /// </summary>
        public static int IsShowEditBar = 1;
        /// <summary>
        /// 是否隐藏操作工具栏.默认显示。
        /// </summary>
        public static int IsShowOptBar = 1;
        /// <summary>
        /// 是否隐藏梯形图操作工具栏.默认显示。
        /// </summary>
        public static int IsShowLadBar = 1;

        /// <summary>
        /// 特殊机型的型号集合
        /// </summary>
        public static List<string> SpecialModelList;

        /// <summary>
        /// 程序语言
        /// </summary>
        public static String Language;
        ////是否弹出指令输入帮助。1-弹出，0-不弹出。
        public static int InputInstHelpEnable;
        /// <summary>
        /// 是否在LAD中显示注释信息（包含网格注释）。1-显示，0-不显示。
        /// </summary>
        public static int IsShowLadComment;
        /// <summary>
        /// 在输入模式下是否是插入。1-插入，0-覆盖。
        /// </summary>
        public static int IsInsertMode;
        /// <summary>
        /// 工具栏是否是大图标。1-大图标，0-小图标。
        /// </summary>
        public static int IsLargeToolBar;
        /// <summary>
        /// 下装程序时，是否检查CPU固件版本。如果不匹配，会弹提示框。
        /// </summary>
        public static int IsCheckPLCFWDownloading;

        /// <summary>
        /// PLC 的监控地址配置
        /// </summary>
        public static String Inst_MoniFloat;

        /// <summary>
        /// Each Set* method stores the field's current value under the App section, so callers
        /// assign the field first and then call the matching method.
        /// </summary>
        public static void SetInputInstHelpEnable() { ini.WriteValue("App", "InputInstHelpEnable", InputInstHelpEnable); }
        public static void SetIsShowLadComment() { ini.WriteValue("App", "IsShowLadComment", IsShowLadComment); }
        public static void SetIsInsertMode() { ini.WriteValue("App", "IsInsertMode", IsInsertMode); }
        public static void SetIsShowEditBar() { ini.WriteValue("App", "IsShowEditBar", IsShowEditBar); }
        public static void SetIsShowOptBar() { ini.WriteValue("App", "IsShowOptBar", IsShowOptBar); }
        public static void SetIsShowLadBar() { ini.WriteValue("App", "IsShowLadBar", IsShowLadBar); }
        public static void SetIsLargeToolBar() { ini.WriteValue("App", "IsLargeToolBar", IsLargeToolBar); }
        public static void SetIsCheckPLCFWDownloading() { ini.WriteValue("App", "IsCheckPLCFWDownloading", IsCheckPLCFWDownloading); }

        /// <summary>
        /// Filled from the Backup section by InitConfig; Backup_Enable is true only when the stored
        /// value is exactly 1.
        /// </summary>
        public static bool Backup_Enable;
        public static int Backup_LadTime;
        public static int Backup_ConfigTime;

        /// <summary>
        /// Reads the App and Backup sections in one try block, so the first exception stops the
        /// remaining reads, leaves those fields as they were, shows the message and returns false.
        /// </summary>
        private static bool InitConfig()
        {
            try
            {
                Language = ini.ReadValue("App", "Language", "");//获取语言设置
                InputInstHelpEnable = ini.ReadIntValue("App", "InputInstHelpEnable");//获取是否弹出指令输入帮助
                IsShowLadComment = ini.ReadIntValue("App", "IsShowLadComment");//在LAD中显示注释信息（包含网格注释）
                IsInsertMode = ini.ReadIntValue("App", "IsInsertMode");//在输入模式下是否是插入
                IsLargeToolBar = ini.ReadIntValue("App", "IsLargeToolBar");// 工具栏是否是大图标
                IsShowEditBar = ini.ReadIntValue("App", "IsShowEditBar");//是否隐藏编辑工具栏
                IsShowOptBar = ini.ReadIntValue("App", "IsShowOptBar");//是否隐藏操作工具栏
                IsShowLadBar = ini.ReadIntValue("App", "IsShowLadBar");//是否隐藏梯形图操作工具栏
                IsCheckPLCFWDownloading = ini.ReadIntValue("App", "IsCheckPLCFWDownloading");
                Inst_MoniFloat = ini.ReadStrValue("App", "Inst_MoniFloat");//PLC 的监控地址配置

                Backup_Enable = ini.ReadIntValue("Backup", "Enable") == 1;
                Backup_LadTime = ini.ReadIntValue("Backup", "LadTime");
                Backup_ConfigTime = ini.ReadIntValue("Backup", "ConfigTime");
            }
            catch (Exception ex)
            {
                PeltaRo.XCPApp.Common.Utility.ShowErrMsg(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 初始化指定的机型
        /// </summary>
        private static void InitSpecialModelList()
        {
            // A fresh list is built on every call, so calling again replaces the list rather than
            // appending to it.
            SpecialModelList = new List<string>();
            int Num = ini.ReadIntValue("SpecialModel", "ModelNum");
            // Keys are numbered from 1: a ModelNum of 3 reads Name1, Name2 and Name3, and zero or
            // a negative count leaves the list empty. Duplicate names are kept.
            for (int i = 1; i <= Num; i++)
            {
                SpecialModelList.Add(ini.ReadStrValue("SpecialModel", "Name" + i));
            }
        }

        //重置恢复默认颜色
        public static void SetColor(AppColorStruct C)
        {
            // Slots 0 to 6 of the expand-node table take seven of the colors in a fixed order;
            // Line and Comment are not applied here. An active PLC with both forms present must
            // exist before this is called.
            LadExpand.ExpandNodeConfigArr[0].BackColor = C.Root;
            LadExpand.ExpandNodeConfigArr[1].BackColor = C.UserDefine;
            LadExpand.ExpandNodeConfigArr[2].BackColor = C.For_Next;
            LadExpand.ExpandNodeConfigArr[3].BackColor = C.STL;
            LadExpand.ExpandNodeConfigArr[4].BackColor = C.Interrupt;
            LadExpand.ExpandNodeConfigArr[5].BackColor = C.Func;
            LadExpand.ExpandNodeConfigArr[6].BackColor = C.SBlock;
            XCPProject.ActivePLC.MoniFrm.ChangeOnColor(C.Monitor);

            // Root also becomes the grid background, and Refresh makes the change show at once.
            XCPProject.ActivePLC.thisLadFrm.DG.BackgroundColor = C.Root;
            XCPProject.ActivePLC.thisLadFrm.DG.Refresh();
        }

        /// <summary>
        /// 程序颜色
        /// </summary>
        public struct AppColorStruct
        {
            public  Color Root;
            public  Color UserDefine;
            public  Color For_Next;
            public  Color STL;
            public  Color Interrupt;
            public  Color Func;
            public  Color SBlock;
            public Color Line;
            public Color Comment;
            public Color Monitor;

            public void SetToDefault()
            {
                Root = Color.FromArgb(0xE4, 0xFF, 0xCA);
                UserDefine = Color.FromArgb(0xDD, 0xFF, 0xFF);
                For_Next = Color.FromArgb(0xFF, 0xDD, 0xFA);
                STL = Color.FromArgb(0xF2, 0xE6, 0xFF);
                Interrupt = Color.FromArgb(0xD7, 0xFF, 0xFF);
                Func = Color.FromArgb(0xFF, 0xFF, 0xAC);
                SBlock = Color.FromArgb(0xFF, 0xEA, 0xDF);
                Line = Color.FromArgb(128, 0, 128);
                Comment = Color.FromArgb(0, 128, 0);
                Monitor = Color.FromArgb(0, 128, 0);
            }

            /// <summary>
            /// Each key has its own fallback, used when the value cannot be parsed; SBlock falls
            /// back to light gray, Line to black, Comment and Monitor to green, and the rest to
            /// white.
            /// </summary>
            public void Read()
            {
                readColor(ref Root, "AppColor", "Root",Color.White);
                readColor(ref UserDefine, "AppColor", "UserDefine",Color.White);
                readColor(ref For_Next, "AppColor", "For_Next",Color.White);
                readColor(ref STL, "AppColor", "STL",Color.White);
                readColor(ref Interrupt, "AppColor", "Interrupt", Color.White);
                readColor(ref Func, "AppColor", "Func", Color.White);
                readColor(ref SBlock, "AppColor", "SBlock", Color.LightGray);
                readColor(ref Line, "AppColor", "Line", Color.Black);
                readColor(ref Comment, "AppColor", "Comment", Color.Green);
                readColor(ref Monitor, "AppColor", "Monitor", Color.Green);
            }

            public void Write()
            {
                // ToArgb is signed, and Convert.ToString with base 16 writes its two's-complement
                // form, so opaque white is stored as 0xffffffff; readColor's Convert.ToInt32 with
                // base 16 turns those eight digits back into the same int.
                ini.WriteValue("AppColor", "Root", "0x" + Convert.ToString((Int32)Root.ToArgb(), 16));
                ini.WriteValue("AppColor", "UserDefine", "0x" + Convert.ToString((int)UserDefine.ToArgb(), 16));
                ini.WriteValue("AppColor", "For_Next", "0x" + Convert.ToString((int)For_Next.ToArgb(), 16));
                ini.WriteValue("AppColor", "STL", "0x" + Convert.ToString((int)STL.ToArgb(), 16));
                ini.WriteValue("AppColor", "Interrupt", "0x" + Convert.ToString((int)Interrupt.ToArgb(), 16));
                ini.WriteValue("AppColor", "Func", "0x" + Convert.ToString((int)Func.ToArgb(), 16));
                ini.WriteValue("AppColor", "SBlock", "0x" + Convert.ToString((int)SBlock.ToArgb(), 16));

                ini.WriteValue("AppColor", "Line", "0x" + Convert.ToString((int)Line.ToArgb(), 16));
                ini.WriteValue("AppColor", "Comment", "0x" + Convert.ToString((int)Comment.ToArgb(), 16));
                ini.WriteValue("AppColor", "Monitor", "0x" + Convert.ToString((int)Monitor.ToArgb(), 16));
            }

            /// <summary>
            /// Accepts three forms: hex with a 0x prefix, a decimal integer, or a known color name.
            /// Hex and decimal values have alpha forced to 255, so "0x80FF00" becomes opaque
            /// 0xFF80FF00. Returns false only when an exception made it use the default.
            /// </summary>
            private bool readColor(ref Color c, string Sec, string Key, Color Default)
            {
                try
                {
                    string rgb = ini.ReadStrValue(Sec, Key);
                    int n;
                    // A value shorter than two characters makes Substring throw, and the catch
                    // then applies the default.
                    if (rgb.Substring(0, 2).ToLower() == "0x")
                    {
                        n = Convert.ToInt32(rgb.Substring(2), 16);
                        c = Color.FromArgb(n|unchecked((int)0xff000000));
                    }
                    else if(int.TryParse(rgb,out n))
                    {
                        c = Color.FromArgb(n|unchecked((int)0xff000000));
                    }
                    else
                    {
                        c = Color.FromName(rgb);
                    }
                    // Only the name branch can yield alpha 0: Color.FromName gives an all-zero
                    // color for a name it does not know, and that is replaced by the default.
                    if (c.A == 0)
                    {
                        c = Default;
                    }
                    return true;
                }
                catch (Exception)
                {
                    c = Default;
                    return false;
                }
            }
        }

        /// <summary>
        /// 通讯配置
        /// </summary>
        public struct CommsConfigStruct
        {
            /// <summary>
            /// 发送数据之前先关闭串口然后再重新打开优点是可以解决串口无缘无故的读写不成功的问题，但是这样会比较慢。
            /// </summary>
            public bool IsComClose;

            /// <summary>
            /// Holds the stored state directly, so Read can set it without going through the
            /// property's write-back.
            /// </summary>
            public bool _IsBlueTooth;

            /// <summary>
            /// 是否是蓝牙模式
            /// </summary>
            public bool IsBlueTooth
            {
                get { return _IsBlueTooth; }
                // Each assignment is also saved to the INI file; if it is done on a copy of the
                // struct, the file still changes but the static Comms field does not.
                set
                {
                    _IsBlueTooth=value;
                    ini.WriteValue("Comms", "IsBlueTooth",_IsBlueTooth ? 1 : 0);
                }
            }
            /// <summary>
            /// 关闭串口前需等待的时间，单位是毫秒
            /// </summary>
            public int CloseWaitTime;
            /// <summary>
            /// 读到数据以后，再延时读取数据的时间，单位是毫秒
            /// </summary>
            public int ReadExTime;
            /// <summary>
            /// 字符之间延时的时间差，单位是毫秒
            /// </summary>
            public int CharExDiffTime;

            public void Read()
            {
                IsComClose = ini.ReadIntValue("Comms", "IsComClose") == 1;
                // Assigns the backing field rather than IsBlueTooth, so loading does not write the
                // same value straight back to the file.
                _IsBlueTooth = ini.ReadIntValue("Comms", "IsBlueTooth") == 1;
                CloseWaitTime = ini.ReadIntValue("Comms", "CloseWaitTime");
                // Out-of-range timings get fixed values: a stored CloseWaitTime of 20000 or -1
                // becomes 500, ReadExTime is limited the same way, and CharExDiffTime outside 0 to
                // 5000 becomes 300.
                if (CloseWaitTime < 0 || CloseWaitTime > 10000) { CloseWaitTime = 500; }
                ReadExTime = ini.ReadIntValue("Comms", "ReadExTime");
                if (ReadExTime < 0 || ReadExTime > 10000) { ReadExTime = 500; }
                CharExDiffTime = ini.ReadIntValue("Comms", "CharExDiffTime");
                if (CharExDiffTime < 0 || CharExDiffTime > 5000) { CharExDiffTime = 300; }
            }
            
        }




        /// <summary>
        /// 监控点容量
        /// </summary>
        public static int MoniCount;
        /// <summary>
        /// 监控间隔时间
        /// </summary>
        public static int IntervalTime;

        /// <summary>
        /// IntervalTime has a floor of 1000, so a stored 200 becomes 1000. A negative MoniCount
        /// becomes 600, while zero is kept.
        /// </summary>
        private static void InitPLCStaticConfig()
        {
            MoniCount = ini.ReadIntValue("PLCStatus", "MoniCount");
            IntervalTime = ini.ReadIntValue("PLCStatus", "IntervalTime");
            if (IntervalTime < 1000)
            {
                IntervalTime = 1000;
            }
            if (MoniCount < 0) { MoniCount = 600; }
        }


        /// <summary>
        /// Colors and communication settings are read before the App section. InitConfig's result
        /// is not used here.
        /// </summary>
        public static void Init()
        {
            AppColor.Read();
            Comms.Read();

            AppConfig.InitConfig();
            AppConfig.InitSpecialModelList();
            AppConfig.InitPLCStaticConfig();
        }

    }
}
