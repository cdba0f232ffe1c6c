/*
 * Edits the settings of three PLC serial ports through tmpSerial, one short[] per port.
 * PLCDataToTempData must run before InitSerialPanel, because ShowPort and ReadDataFromPLC use
 * those arrays. Only one port is on screen at a time, and CurPort tracks it. When the user
 * switches ports, GatherPort first saves the controls into the old port's array; if the hex start
 * or end character is invalid, the selection goes back. TempDataToPLCData and WriteDataToPLC also
 * gather the port on screen first, so edits made since the last switch are included.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 配置页：PLC 串口 COM1..COM3。每个口 7 个字（PLCSerial1..3，PLC 中从 Com1CommMode 起每口相隔 10）：
    /// [0] 站号（0xFF 为自由格式）、[1] 通讯参数（位0-7波特率序号、位8-11校验、位12-13数据位、位14-15停止位）、
    /// [2] 字符超时、[3] 回复超时、[4] 起始符、[5] 结束符、[6] 自由格式（位0-1缓冲位数：0为8位）。
    /// </summary>
    public class ConfigPLCSerialForm : Form
    {
        private static MultiLanguage.LangConfigPLCSerialFormStruct Lang = MultiLanguage.LangConfigPLCSerialForm;
        private static ConfigPLCSerialForm _ConfigPLCSerialForm = null;
        private static PLC thisPLC = null;
        /// <summary>
        /// Start register of each port, indexed like tmpSerial and like combPort's values 0..2.
        /// </summary>
        private static readonly int[] PortAddr = { (int)SpecRegAddrEnum.Com1CommMode, (int)SpecRegAddrEnum.Com2CommMode, (int)SpecRegAddrEnum.Com3CommMode };
        /// <summary>
        /// Stored in word 0 in place of a station number to mark free format.
        /// </summary>
        private const short FreeMode = 0xFF;

        private System.ComponentModel.IContainer components = null;
        private ComboBox combPort;
        private ComboBox combMode;
        private NumericUpDown numStation;
        private ComboBox combBaud;
        private ComboBox combDataBits;
        private ComboBox combParity;
        private ComboBox combStopBits;
        private NumericUpDown numCharOverTime;
        private NumericUpDown numReplyOverTime;
        private TextBox txtBeginChar;
        private TextBox txtEndChar;
        private ComboBox combBufBits;

        /// <summary>
        /// The arrays stay null until PLCDataToTempData fills them.
        /// </summary>
        private short[][] tmpSerial = new short[3][];
        /// <summary>
        /// -1 means no port is on screen yet, so the first selection saves nothing.
        /// </summary>
        private int CurPort = -1;

        public static ConfigPLCSerialForm GetInstance(PLC mPLC)
        {
            if (_ConfigPLCSerialForm == null || _ConfigPLCSerialForm.IsDisposed)
            {
                _ConfigPLCSerialForm = new ConfigPLCSerialForm();
            }
            thisPLC = mPLC;
            return _ConfigPLCSerialForm;
        }

        private ConfigPLCSerialForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places a caption label and its control on the same row; rows are 30 px apart, with the
        /// label 3 px lower so its text lines up. The control is returned so the caller can cast it
        /// back.
        /// </summary>
        private Control AddRow(int Row, string Text, Control c)
        {
            Label lbl = new Label();
            lbl.Location = new Point(12, 17 + Row * 30);
            lbl.Size = new Size(130, 20);
            lbl.Text = Text;
            c.Location = new Point(150, 14 + Row * 30);
            c.Size = new Size(130, 21);
            if (c is ComboBox)
            {
                ((ComboBox)c).DropDownStyle = ComboBoxStyle.DropDownList;
            }
            this.Controls.Add(lbl);
            this.Controls.Add(c);
            return c;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.combPort = (ComboBox)AddRow(0, "COM", new ComboBox());
            this.combMode = (ComboBox)AddRow(1, "Mode", new ComboBox());
            this.numStation = (NumericUpDown)AddRow(2, "Station", new NumericUpDown());
            this.combBaud = (ComboBox)AddRow(3, "Baud", new ComboBox());
            this.combDataBits = (ComboBox)AddRow(4, "Data", new ComboBox());
            this.combParity = (ComboBox)AddRow(5, "Parity", new ComboBox());
            this.combStopBits = (ComboBox)AddRow(6, "Stop", new ComboBox());
            this.numCharOverTime = (NumericUpDown)AddRow(7, Lang.CharOverTime, new NumericUpDown());
            this.numReplyOverTime = (NumericUpDown)AddRow(8, Lang.ReplyOverTime, new NumericUpDown());
            this.txtBeginChar = (TextBox)AddRow(9, "Begin (Hex)", new TextBox());
            this.txtEndChar = (TextBox)AddRow(10, "End (Hex)", new TextBox());
            this.combBufBits = (ComboBox)AddRow(11, "Buffer", new ComboBox());
            this.numStation.Minimum = 1;
            this.numStation.Maximum = 254;
            this.numCharOverTime.Maximum = short.MaxValue;
            this.numReplyOverTime.Maximum = short.MaxValue;
            this.combPort.SelectedIndexChanged += new EventHandler(this.combPort_SelectedIndexChanged);
            this.combMode.SelectedIndexChanged += new EventHandler(this.combMode_SelectedIndexChanged);
            this.ClientSize = new Size(460, 400);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ConfigPLCSerialForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Names and Values are parallel arrays; each item carries its value in an ItemStruct for
        /// GetSelectCombVal and SetCombSelectIndex.
        /// </summary>
        private static void FillComb(ComboBox comb, string[] Names, int[] Values)
        {
            comb.Items.Clear();
            for (int i = 0; i < Names.Length; i++)
            {
                ItemStruct item;
                item.Name = Names[i];
                item.Value = Values[i];
                comb.Items.Add(item);
            }
        }

        public void InitSerialPanel()
        {
            FillComb(combPort, new string[] { "COM1", "COM2", "COM3" }, new int[] { 0, 1, 2 });
            FillComb(combMode, new string[] { "Modbus", "Free" }, new int[] { 0, 1 });
            FillComb(combBaud, new string[] { "300", "600", "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" },
                new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 });
            // Data-bit values are 1 for 7 bits and 2 for 8 bits, as stored in bits 12-13 of word
            // 1.
            FillComb(combDataBits, new string[] { "7 " + Lang.Bit, "8 " + Lang.Bit }, new int[] { 1, 2 });
            FillComb(combParity, new string[] { Lang.None, Lang.Odd, Lang.Even }, new int[] { 0, 1, 2 });
            FillComb(combStopBits, new string[] { "1 " + Lang.Bit, "2 " + Lang.Bit }, new int[] { 0, 1 });
            FillComb(combBufBits, new string[] { "8 " + Lang.Bit, "16 " + Lang.Bit }, new int[] { 0, 1 });
            // Resetting CurPort keeps the handler from saving whatever the controls showed before
            // into a port's array.
            CurPort = -1;
            combPort.SelectedIndex = 0;
        }

        /// <summary>
        /// 暂存数据--->控件
        /// </summary>
        private void ShowPort(int Port)
        {
            short[] s = tmpSerial[Port];
            // A word 0 of 0xFF selects Free and shows station 1, because 255 is outside 1..254.
            // Any other value selects Modbus, and values outside that range also show 1.
            combMode.SelectedIndex = (s[0] == FreeMode) ? 1 : 0;
            numStation.Value = (s[0] >= 1 && s[0] <= 254) ? s[0] : 1;
            // Example: word 1 = 0x5205 gives baud field 5 (9600), parity 2 (Even), data bits 1 (7
            // bits) and stop bits 1 (2 bits).
            Utility.SetCombSelectIndex(combBaud, Utility.GetBits(s[1], 0, 8));
            Utility.SetCombSelectIndex(combParity, Utility.GetBits(s[1], 8, 4));
            Utility.SetCombSelectIndex(combDataBits, Utility.GetBits(s[1], 12, 2));
            Utility.SetCombSelectIndex(combStopBits, Utility.GetBits(s[1], 14, 2));
            // Negative stored values are shown as 0, because setting a NumericUpDown below its
            // Minimum of 0 throws.
            numCharOverTime.Value = Math.Max((short)0, s[2]);
            numReplyOverTime.Value = Math.Max((short)0, s[3]);
            txtBeginChar.Text = s[4].ToString("X2");
            txtEndChar.Text = s[5].ToString("X2");
            // Any nonzero value in bits 0-1 is shown as the 16-bit buffer entry.
            Utility.SetCombSelectIndex(combBufBits, Utility.GetBits(s[6], 0, 2) != 0 ? 1 : 0);
        }

        /// <summary>
        /// 控件--->暂存数据；起始符、结束符须为 00..FF 的十六进制数
        /// </summary>
        private bool GatherPort(int Port)
        {
            int begin, end;
            // HexNumber parsing allows no sign or "0x" prefix, so only 0..FF passes. The array is
            // left unchanged unless both characters pass.
            if (!int.TryParse(txtBeginChar.Text, NumberStyles.HexNumber, null, out begin) || begin > 0xFF)
            {
                Utility.ShowErrMsg(Lang.BeginCharErr);
                return false;
            }
            if (!int.TryParse(txtEndChar.Text, NumberStyles.HexNumber, null, out end) || end > 0xFF)
            {
                Utility.ShowErrMsg(Lang.EndCharErr);
                return false;
            }
            short[] s = tmpSerial[Port];
            // Free mode writes 0xFF and drops the station number.
            s[0] = (combMode.SelectedIndex == 1) ? FreeMode : (short)numStation.Value;
            // Word 1 is rebuilt from zero out of the four fields, so its old bits are not kept.
            int param = 0;
            param = Utility.SetBits(param, Utility.GetSelectCombVal(combBaud), 0, 8);
            param = Utility.SetBits(param, Utility.GetSelectCombVal(combParity), 8, 4);
            param = Utility.SetBits(param, Utility.GetSelectCombVal(combDataBits), 12, 2);
            param = Utility.SetBits(param, Utility.GetSelectCombVal(combStopBits), 14, 2);
            s[1] = (short)param;
            s[2] = (short)numCharOverTime.Value;
            s[3] = (short)numReplyOverTime.Value;
            s[4] = (short)begin;
            s[5] = (short)end;
            // s[6] is passed as the base value, not zero, so its other bits go into SetBits along
            // with the buffer field.
            s[6] = (short)Utility.SetBits(s[6], Utility.GetSelectCombVal(combBufBits), 0, 2);
            return true;
        }

        private void combPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves only when leaving a port on screen. On a bad value, the selection is set back;
            // the handler then runs again with CurPort equal to the selection, saves nothing and
            // shows that port's stored values again.
            if (CurPort >= 0 && CurPort != combPort.SelectedIndex && !GatherPort(CurPort))
            {
                combPort.SelectedIndex = CurPort;
                return;
            }
            CurPort = combPort.SelectedIndex;
            ShowPort(CurPort);
        }

        private void combMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The station number applies only in Modbus mode.
            numStation.Enabled = combMode.SelectedIndex == 0;
        }

        public void PLCDataToTempData()
        {
            // Array Clone copies the short elements, so edits to tmpSerial do not change the PLC
            // data.
            tmpSerial[0] = (short[])thisPLC.Data.PLCSerial1.Clone();
            tmpSerial[1] = (short[])thisPLC.Data.PLCSerial2.Clone();
            tmpSerial[2] = (short[])thisPLC.Data.PLCSerial3.Clone();
        }

        /// <summary>
        /// COM1 的参数改变时提示（电脑与PLC的通讯可能要随之修改）
        /// </summary>
        public bool TempDataToPLCData()
        {
            // Edits to the port on screen are in the controls only until they are gathered here.
            if (!GatherPort(CurPort))
            {
                return false;
            }
            // Only COM1 is compared; the message is shown once, at the first differing word.
            for (int i = 0; i < thisPLC.Data.PLCSerial1.Length; i++)
            {
                if (thisPLC.Data.PLCSerial1[i] != tmpSerial[0][i])
                {
                    Utility.ShowInfoMsg(Lang.SerialPort1Changed);
                    break;
                }
            }
            // Cloned again, so later edits in the form do not reach the stored data.
            thisPLC.Data.PLCSerial1 = (short[])tmpSerial[0].Clone();
            thisPLC.Data.PLCSerial2 = (short[])tmpSerial[1].Clone();
            thisPLC.Data.PLCSerial3 = (short[])tmpSerial[2].Clone();
            return true;
        }

        public bool ReadDataFromPLC()
        {
            for (int i = 0; i < 3; i++)
            {
                short[] val;
                // Each port reads as many registers as its working array holds, so
                // PLCDataToTempData must have run. Ports read before a failure stay replaced.
                if (thisPLC.Comms.ReadPLCReg(PortAddr[i], tmpSerial[i].Length, out val) != ErrCodeEnum.OK)
                {
                    return false;
                }
                tmpSerial[i] = val;
            }
            // Shows the new values for the current port, replacing anything typed into the
            // controls.
            ShowPort(CurPort);
            return true;
        }

        public bool WriteDataToPLC()
        {
            // Gathers first so values typed but not yet saved are downloaded. The ports are
            // written in order, stopping at the first failure.
            if (!GatherPort(CurPort))
            {
                return false;
            }
            for (int i = 0; i < 3; i++)
            {
                if (thisPLC.Comms.WritePLCReg(PortAddr[i], tmpSerial[i].Length, tmpSerial[i]) != ErrCodeEnum.OK)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
