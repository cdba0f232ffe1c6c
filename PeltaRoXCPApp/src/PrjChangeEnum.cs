/*
 * Lists eleven kinds of project change, numbered 0 through 10 with no gaps. They cover program
 * edits, register comments and initial values, monitoring lists, and serial, IP device,
 * communication mode and configuration-block settings.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Communication;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp
{
    //工程更改情况枚举
    public enum PrjChangeEnum
    {
        ProgramEdit = 0,        //程序更改
        RegComment = 1,         //寄存器注释更改
        SetRegInitVal = 2,      //寄存器初始值更改
        PLCInfo = 3,            //PLCInfo更改(包含程序中不包含的)
        FreeMoni = 4,           //自由监控更改
        ConfigInfo = 5,         //从站配置更改
        SerialInfo = 6,         //通讯参数配置更改
        XCPProject = 7,         //工程参数配置更改
        IPDevice = 8,           //IP设备配置更改
        CommMode = 9,           //通讯模式配置更改
        CFuncB = 10,            //配置功能块更改
    }
}
