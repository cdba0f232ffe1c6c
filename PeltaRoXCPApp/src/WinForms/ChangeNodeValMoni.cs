/*
 * Pairs a monitored coil's operand with its monitoring request and a caption, as one value-type
 * record.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 监控的线圈结构
    /// </summary>
    internal struct ChangeNodeValMoni
    {
        public OperandCodeType Operand;
        public MonitorCommStruct MoniComm;
        public String Caption;
    }
}
