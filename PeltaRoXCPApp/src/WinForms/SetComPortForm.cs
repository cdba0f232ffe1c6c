/*
 * Edits the PC serial settings held in XCPProject.Config and applies them to ComPort. Load copies
 * Config into the boxes. Test applies the boxes to the port and reads the PLC status once. OK
 * applies the boxes and writes them back to Config. Test alone already reconfigures the live port;
 * Cancel only closes the dialog.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Communication;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// PC串口设置：端口、波特率、校验、数据位、停止位、蓝牙模式，可测试与PLC的连接；
    /// 确定后保存到设置(XCPProject.Config)并重新初始化串口。
    /// </summary>
    public class SetComPortForm : Form
    {
        private static SetComPortForm _SetComPortForm;
        private static MultiLanguage.LangSetComPortFormStruct Lang = MultiLanguage.LangSetComPortForm;
        /// <summary>
        /// These are added to the baud box as boxed ints, so (int)SelectedItem unboxes them back,
        /// and setting SelectedItem to an int matches by value.
        /// </summary>
        private static readonly int[] BaudRates = { 4800, 9600, 19200, 38400, 57600, 115200 };
        private ComboBox cboPort;
        private ComboBox cboBaudRate;
        private ComboBox cboParity;
        private ComboBox cboDataBits;
        private ComboBox cboStopBits;
        private CheckBox chkBlueTooth;
        private Button btnTest;
        private Label lblInfo;
        private Button btnOK;
        private Button btnCancel;

        public static SetComPortForm GetInstance()
        {
            if (_SetComPortForm == null || _SetComPortForm.IsDisposed)
            {
                _SetComPortForm = new SetComPortForm();
            }
            return _SetComPortForm;
        }

        private SetComPortForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds a caption and a fixed-list combo directly to the form, with rows 28 pixels apart;
        /// row 4 puts the combo at y 124, just above the Bluetooth box at 152.
        /// </summary>
        private ComboBox AddCombo(string Name, string Caption, int Row, object[] Items)
        {
            Label lbl = new Label();
            lbl.Location = new Point(12, 15 + Row * 28);
            lbl.Size = new Size(90, 20);
            lbl.Text = Caption;
            ComboBox cbo = new ComboBox();
            cbo.Name = Name;
            cbo.Location = new Point(105, 12 + Row * 28);
            cbo.Size = new Size(150, 21);
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo.Items.AddRange(Items);
            this.Controls.Add(lbl);
            this.Controls.Add(cbo);
            return cbo;
        }

        private void InitializeComponent()
        {
            MultiLanguage.LangConfigPLCSerialFormStruct LangSerial = MultiLanguage.LangConfigPLCSerialForm;
            this.chkBlueTooth = new CheckBox();
            this.btnTest = new Button();
            this.lblInfo = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.cboPort = AddCombo("cboPort", "Port", 0, SerialPort.GetPortNames());
            // 也可输入设备文件名(如socat创建的伪终端)
            this.cboPort.DropDownStyle = ComboBoxStyle.DropDown;
            this.cboBaudRate = AddCombo("cboBaudRate", "Baud rate", 1, Array.ConvertAll(BaudRates, b => (object)b));
            // 顺序与Parity枚举一致
            this.cboParity = AddCombo("cboParity", "Parity", 2, new object[] { LangSerial.None, LangSerial.Odd, LangSerial.Even });
            this.cboDataBits = AddCombo("cboDataBits", "Data bits", 3, new object[] { 7, 8 });
            this.cboStopBits = AddCombo("cboStopBits", "Stop bits", 4, new object[] { 1, 2 });
            this.chkBlueTooth.Location = new Point(105, 152);
            this.chkBlueTooth.Size = new Size(150, 20);
            this.chkBlueTooth.Name = "chkBlueTooth";
            this.chkBlueTooth.Text = "Bluetooth";
            this.btnTest.Location = new Point(12, 180);
            this.btnTest.Size = new Size(75, 23);
            this.btnTest.Name = "btnTest";
            this.btnTest.Text = "Test";
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            this.lblInfo.Location = new Point(12, 210);
            this.lblInfo.Size = new Size(243, 60);
            this.lblInfo.Name = "lblInfo";
            this.btnOK.Location = new Point(99, 276);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(180, 276);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(267, 311);
            this.Controls.AddRange(new Control[] { this.chkBlueTooth, this.btnTest, this.lblInfo, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "SetComPortForm";
            this.Text = MultiLanguage.LangMainForm.ComPortConfig;
            this.Load += new EventHandler(this.SetComPortForm_Load);
            this.ResumeLayout(false);
        }

        private void SetComPortForm_Load(object sender, EventArgs e)
        {
            // The port box is editable, so a name that is not among the detected ports still
            // shows.
            cboPort.Text = XCPProject.Config.PortName;
            cboBaudRate.SelectedItem = XCPProject.Config.BaudRate;
            cboParity.SelectedIndex = (int)XCPProject.Config.Parity;
            cboDataBits.SelectedItem = XCPProject.Config.DataBits;
            // StopBits.One and StopBits.Two are 1 and 2, so the int cast matches the listed items
            // 1 and 2.
            cboStopBits.SelectedItem = (int)XCPProject.Config.StopBits;
            // 设置中没有的值取常用值：9600，8，1
            if (cboBaudRate.SelectedIndex < 0) cboBaudRate.SelectedIndex = 1;
            if (cboDataBits.SelectedIndex < 0) cboDataBits.SelectedIndex = 1;
            if (cboStopBits.SelectedIndex < 0) cboStopBits.SelectedIndex = 0;
            chkBlueTooth.Checked = ComPort.IsBlueTooth;
            lblInfo.Text = "";
        }

        /// <summary>
        /// 按界面的设置初始化串口
        /// </summary>
        private void InitComPort()
        {
            // Reads SelectedItem directly, so it relies on Load having selected an item in each
            // fixed box.
            ComPort.InitComPort(cboPort.Text, (int)cboBaudRate.SelectedItem, (Parity)cboParity.SelectedIndex,
                (int)cboDataBits.SelectedItem, (StopBits)(int)cboStopBits.SelectedItem);
            ComPort.IsBlueTooth = chkBlueTooth.Checked;
        }

        /// <summary>
        /// Reads the PLC status over the serial port with these settings; a PLC that talks over
        /// the network is switched to the serial port for the test only.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            InitComPort();
            PLC thisPLC = XCPProject.ActivePLC;
            // With no active PLC there is nothing to switch or restore, and the recorded mode goes
            // unused.
            CommModeEnum OldCommMode = thisPLC == null ? CommModeEnum.Com : thisPLC.CommMode.Mode;
            ErrCodeEnum E;
            try
            {
                if (thisPLC != null)
                {
                    thisPLC.CommMode.Mode = CommModeEnum.Com;
                }
                E = PLC.Modbus.GetPLCStatus();
            }
            finally
            {
                // The finally block puts the previous mode back even if the status read throws, so
                // a PLC that uses the network is not left in serial mode.
                if (thisPLC != null)
                {
                    thisPLC.CommMode.Mode = OldCommMode;
                }
            }
            lblInfo.ForeColor = E == ErrCodeEnum.OK ? Color.Green : Color.Red;
            // On failure, the error text, a suggestion and a help line are shown on three lines in
            // red.
            lblInfo.Text = E == ErrCodeEnum.OK ? Lang.ConnectSucc : MultiLanguage.ErrString(E) + "\r\n" + Lang.FailSuggest + "\r\n" + Lang.FailHelp;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The port is applied before Config is written, and both use the same box values.
            InitComPort();
            XCPProject.Config.PortName = cboPort.Text;
            XCPProject.Config.BaudRate = (int)cboBaudRate.SelectedItem;
            XCPProject.Config.Parity = (Parity)cboParity.SelectedIndex;
            XCPProject.Config.DataBits = (int)cboDataBits.SelectedItem;
            XCPProject.Config.StopBits = (StopBits)(int)cboStopBits.SelectedItem;
            this.DialogResult = DialogResult.OK;
        }
    }
}
