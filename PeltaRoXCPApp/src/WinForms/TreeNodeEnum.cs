/*
 * Defines the values that link tree nodes, PLC information pages, configuration pages and numeric
 * display styles. TreeNodeEnum is split into three numbered blocks: configuration items from 0,
 * PLC information items from 50 and editor or project items from 100. PLCInfoShowEnum and
 * ConfigPageEnum repeat the first two blocks with the same names and numbers, so casting a value
 * between them keeps its meaning.
 */
using System;



using System.Windows.Forms;
using Microsoft.Win32;

using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Communication;
using PeltaRo.XCPApp.XCPLC;
using WeifenLuo.WinFormsUI.Docking;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// PLC信息显示项
    /// </summary>
    public enum PLCInfoShowEnum
    {
        NoUse = -1,

        /// <summary>
        /// Starts at 50, so each member equals the TreeNodeEnum member of the same name,
        /// PLCSelfInfo 50 through ClockInfo 55.
        /// </summary>
        PLCSelfInfo = 50,           //程序自身信息
        BDInfo,                     //板卡信息
        ModuleInfo,                 //扩展模块信息
        ScanCycInfo,                //扫描周期信息
        ErrInfo,                    //错误日志信息
        ClockInfo,                  //时间信息
    }

    /// <summary>
    /// 数值显示方式
    /// </summary>
    public enum ShowStyleEnum
    {
        Decimal = 0,
        ShowDec = Decimal, Int_Dec = Decimal,
        Bin = 1,
        /// <summary>
        /// Value 2 is skipped because Hex is 3, so these values are not a dense 0-based sequence.
        /// </summary>
        Hex = 3,
        NoSign = 4,
        Char = 5,
        Float = 6,
    }

    /// <summary>
    /// 程序树节点含义
    /// </summary>
    public enum TreeNodeEnum
    {
        NoUse = -1,                         //不使用

        Psw = 0,                  //密码
        Serial,                          //通讯端口
        BD,                         //板卡Module
        CAN,                        //CAN通讯模块
        HoldMem,                    //元件监视
        Module,                     //扩展模块
        IO,                         //本体IO
        MAModule,                   //虚拟轴与模拟量
        Motion,                     //脉冲输出与运动控制

        PLCSelfInfo = 50,                          //程序自身信息
        BDInfo,                     //板卡信息
        ModuleInfo,                 //扩展模块信息
        ScanCycInfo,                //扫描周期信息
        ErrInfo,                    //错误日志信息
        ClockInfo,                     //时间信息

        /// <summary>
        /// Items from here count up from 100, PLCName 100 through LadExpand 118.
        /// </summary>
        PLCName = 100,
        LadEdit,
        InstEdit,
        FuncBlockList,
        FuncBlock,
        CfgBlockList,
        CfgBlock,
        SBlockList,
        SBlock,
        ShowRegComment,
        FreeMoni,
        RegMoni,
        SetRegInitVal,
        SetPLCSerial,
        SetPLCSerialPort,
        PLCInfo,
        TBOX,
        GBOX,
        LadExpand,
    }

    /// <summary>
    /// 配置窗口页面，与 TreeNodeEnum 的配置项取值相同
    /// </summary>
    public enum ConfigPageEnum
    {
        NoUse = -1, Psw = 0, Serial, BD, CAN, HoldMem, Module, IO, MAModule, Motion,
    }

    public struct test
    {
        public string name;
        public int age;
    }
}
