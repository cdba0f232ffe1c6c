/*
 * Edits a TBOX device through one reused dialog that GetInstance points at the given device
 * object. Load and ShowParamTbl copy the device object into the fields. Read replaces the device
 * object's table from the unit at the address field and shows it again. Write and OK both go
 * through SaveParamTbl, which checks every field before it stores anything. Write then sends the
 * stored table to the unit, and OK also stores the name and comment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 编辑TBOX：名称、注释、类型、网络参数、登录服务器、登录名和从站站号。参数可从设备读出，
    /// 也可写到设备(设备随后以新参数重启，这是设置TBOX地址的途径)；设备通过"设备地址"访问。
    /// 确定时把界面的值写回TBOXDev。
    /// </summary>
    public class EditTBOXForm : Form
    {
        /// <summary>
        /// Shared instance; GetInstance only swaps Dev, and the fields are filled from it in Load.
        /// </summary>
        private static EditTBOXForm _EditTBOXForm;
        private static MultiLanguage.LangEditIPDeviceFormStruct Lang = MultiLanguage.LangEditIPDeviceForm;
        private TBOXDev Dev;
        private TextBox txtName, txtComment, txtIP, txtMask, txtGateway, txtDNS, txtPort;
        private TextBox txtServer1IP, txtServer1Port, txtServer2IP, txtServer2Port, txtLoginName, txtStations, txtAddr;
        private ComboBox cboType;
        private Button btnRead, btnWrite, btnOK, btnCancel;

        public static EditTBOXForm GetInstance(TBOXDev mDev)
        {
            if (_EditTBOXForm == null || _EditTBOXForm.IsDisposed)
            {
                _EditTBOXForm = new EditTBOXForm();
            }
            _EditTBOXForm.Dev = mDev;
            return _EditTBOXForm;
        }

        private EditTBOXForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Puts a caption label and the control on one row, 26 pixels apart per row; row 3, for
        /// example, gives the label y = 93 and the control y = 90. The control is returned so that
        /// creating and assigning it fit in one statement.
        /// </summary>
        private T AddField<T>(T Ctl, string Name, string Caption, int Row) where T : Control
        {
            Label lbl = new Label();
            lbl.Location = new Point(12, 15 + Row * 26);
            lbl.Size = new Size(110, 20);
            lbl.Text = Caption;
            Ctl.Name = Name;
            Ctl.Location = new Point(125, 12 + Row * 26);
            Ctl.Size = new Size(180, 20);
            this.Controls.Add(lbl);
            this.Controls.Add(Ctl);
            return Ctl;
        }

        /// <summary>
        /// Fields take rows 0 to 14 through AddField; the Read/Write and OK/Cancel buttons sit
        /// below the last row.
        /// </summary>
        private void InitializeComponent()
        {
            MultiLanguage.LangTCP_IPFormStruct LangTCP = MultiLanguage.LangTCP_IPForm;
            this.SuspendLayout();
            this.txtName = AddField(new TextBox(), "txtName", LangTCP.Name, 0);
            this.txtComment = AddField(new TextBox(), "txtComment", LangTCP.Comment, 1);
            this.cboType = AddField(new ComboBox(), "cboType", Lang.DeviceType, 2);
            this.cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboType.Items.AddRange(new object[] { IPDeviceBase.DeviceTypeEnum.TBox_Master, IPDeviceBase.DeviceTypeEnum.TBox_Slave });
            this.txtIP = AddField(new TextBox(), "txtIP", "IP", 3);
            this.txtMask = AddField(new TextBox(), "txtMask", LangTCP.Mask, 4);
            this.txtGateway = AddField(new TextBox(), "txtGateway", "Gateway", 5);
            this.txtDNS = AddField(new TextBox(), "txtDNS", "DNS", 6);
            this.txtPort = AddField(new TextBox(), "txtPort", LangTCP.Port, 7);
            this.txtServer1IP = AddField(new TextBox(), "txtServer1IP", "Server 1 IP", 8);
            this.txtServer1Port = AddField(new TextBox(), "txtServer1Port", "Server 1 " + LangTCP.Port, 9);
            this.txtServer2IP = AddField(new TextBox(), "txtServer2IP", "Server 2 IP", 10);
            this.txtServer2Port = AddField(new TextBox(), "txtServer2Port", "Server 2 " + LangTCP.Port, 11);
            this.txtLoginName = AddField(new TextBox(), "txtLoginName", "Login name", 12);
            this.txtStations = AddField(new TextBox(), "txtStations", Lang.StationNum, 13);
            this.txtAddr = AddField(new TextBox(), "txtAddr", Lang.FromAddr, 14);
            this.btnRead = new Button();
            this.btnRead.Location = new Point(125, 394);
            this.btnRead.Size = new Size(87, 23);
            this.btnRead.Name = "btnRead";
            this.btnRead.Text = "Read";
            this.btnRead.Click += new EventHandler(this.btnRead_Click);
            this.btnWrite = new Button();
            this.btnWrite.Location = new Point(218, 394);
            this.btnWrite.Size = new Size(87, 23);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Text = "Write";
            this.btnWrite.Click += new EventHandler(this.btnWrite_Click);
            this.btnOK = new Button();
            this.btnOK.Location = new Point(149, 432);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel = new Button();
            this.btnCancel.Location = new Point(230, 432);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(317, 467);
            this.Controls.AddRange(new Control[] { this.btnRead, this.btnWrite, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "EditTBOXForm";
            this.Text = "TBOX";
            this.Load += new EventHandler(this.EditTBOXForm_Load);
            this.ResumeLayout(false);
        }

        private void EditTBOXForm_Load(object sender, EventArgs e)
        {
            txtName.Text = Dev.DeviceName;
            txtComment.Text = Dev.Comment;
            // Only the device table fields are filled here; the address field is set after this,
            // from the stored IP.
            ShowParamTbl();
            // 新设备的参数全为0：从出厂地址读写
            txtAddr.Text = Dev.ParamTbl.GetIP() == "0.0.0.0" ? TBOXDev.DefaultIP : Dev.ParamTbl.GetIP();
        }

        private void ShowParamTbl()
        {
            cboType.SelectedItem = Dev.DeviceType;
            txtIP.Text = Dev.ParamTbl.GetIP();
            txtMask.Text = Dev.ParamTbl.GetMaskCode();
            txtGateway.Text = Dev.ParamTbl.GetGateway();
            txtDNS.Text = Dev.ParamTbl.GetDNS();
            txtPort.Text = Dev.ParamTbl.GetPort().ToString();
            txtServer1IP.Text = Dev.ParamTbl.GetLoginServer1IP();
            txtServer1Port.Text = Dev.ParamTbl.GetLoginServer1Port().ToString();
            txtServer2IP.Text = Dev.ParamTbl.GetLoginServer2IP();
            txtServer2Port.Text = Dev.ParamTbl.GetLoginServer2Port().ToString();
            txtLoginName.Text = Dev.ParamTbl.GetLoginName();
            // The station list is shown comma-separated; SaveParamTbl splits on commas and spaces,
            // so the shown text reads back to the same list.
            txtStations.Text = string.Join(",", Dev.TBOXParamTbl.GetSlaveStationNum_MasterMaskTbl());
        }

        /// <summary>
        /// Returns false so that a caller can show the message and fail in one `return Err(...)`.
        /// </summary>
        private static bool Err(string Msg)
        {
            Utility.ShowErrMsg(Msg);
            return false;
        }

        /// <summary>
        /// Checks every field first and only then writes them into the device object, so a wrong
        /// entry leaves it unchanged.
        /// </summary>
        private bool SaveParamTbl()
        {
            // The parsed value is discarded; the fields are only checked here, and the text itself
            // is what gets stored later.
            IPAddress Tmp;
            TextBox[] IPs = { txtIP, txtMask, txtGateway, txtDNS, txtServer1IP, txtServer2IP };
            string[] IPErrs = { Lang.IPInputErr, Lang.MaskInputErr, Lang.GateWayInputErr, Lang.DNSInputErr, Lang.Server1IPInputErr, Lang.Server2IPInputErr };
            for (int i = 0; i < IPs.Length; i++)
            {
                if (!IPAddress.TryParse(IPs[i].Text, out Tmp))
                {
                    // Stops at the first bad address; the message is chosen by the same index as
                    // the text box.
                    return Err(IPErrs[i]);
                }
            }
            int[] Ports = new int[3];
            TextBox[] PortTxts = { txtPort, txtServer1Port, txtServer2Port };
            string[] PortErrs = { Lang.PortInputErr, Lang.Server1PortInputErr, Lang.Server2PortInputErr };
            for (int i = 0; i < PortTxts.Length; i++)
            {
                // Ports must be 0 to 65535 inclusive; for example "65536" or "-1" is rejected.
                if (!int.TryParse(PortTxts[i].Text, out Ports[i]) || Ports[i] < 0 || Ports[i] > 65535)
                {
                    return Err(PortErrs[i]);
                }
            }
            List<int> Stations = new List<int>();
            // Empty pieces are dropped, so "1, 3" gives stations 1 and 3, and an empty field gives
            // an empty list.
            foreach (string Str in txtStations.Text.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int Num;
                if (!int.TryParse(Str, out Num))
                {
                    return Err(Lang.StationNeedNum);
                }
                // A station number is used as an index into the station table, so it must be below
                // that table's length.
                if (Num < 0 || Num >= Dev.TBOXParamTbl.SlaveStationNum_MasterMaskTbl.Length)
                {
                    return Err(Lang.StationRange);
                }
                Stations.Add(Num);
            }
            // Nothing is stored until every check above has passed.
            Dev.DeviceType = (IPDeviceBase.DeviceTypeEnum)cboType.SelectedItem;
            Dev.ParamTbl.SetIP(txtIP.Text);
            Dev.ParamTbl.SetMaskCode(txtMask.Text);
            Dev.ParamTbl.SetGateway(txtGateway.Text);
            Dev.ParamTbl.SetDNS(txtDNS.Text);
            Dev.ParamTbl.SetPort(Ports[0]);
            Dev.ParamTbl.SetLoginServer1IP(txtServer1IP.Text);
            Dev.ParamTbl.SetLoginServer1Port(Ports[1]);
            Dev.ParamTbl.SetLoginServer2IP(txtServer2IP.Text);
            Dev.ParamTbl.SetLoginServer2Port(Ports[2]);
            Dev.ParamTbl.SetLoginName(txtLoginName.Text);
            Dev.TBOXParamTbl.SetSlaveStationNum_MasterMaskTbl(Stations);
            return true;
        }

        /// <summary>
        /// 设备地址，端口固定502
        /// </summary>
        private bool GetAddr(out IPEndPoint Point)
        {
            IPAddress Addr;
            Point = null;
            if (!IPAddress.TryParse(txtAddr.Text, out Addr))
            {
                return Err(Lang.IPInputErr);
            }
            Point = new IPEndPoint(Addr, TBOXDev.DefaultPort);
            return true;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            IPEndPoint Point;
            if (!GetAddr(out Point))
            {
                return;
            }
            // ShowParamTbl re-reads Dev, so the values just read appear; the name, comment and
            // address fields are left unchanged.
            if (Dev.ReadParamTblFormDevice(Point) == ErrCodeEnum.OK)
            {
                ShowParamTbl();
                Utility.ShowInfoMsg(Lang.ReadDevInfoSuccess);
            }
            else
            {
                Utility.ShowErrMsg(Lang.IPDevCantFindInNetwork);
            }
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            IPEndPoint Point;
            // The address is checked first; SaveParamTbl then stores the fields into Dev before
            // sending, so Dev keeps them even if the write fails.
            if (!GetAddr(out Point) || !SaveParamTbl())
            {
                return;
            }
            if (Dev.WriteParamTblToDevice(Point, Dev.DeviceType) == ErrCodeEnum.OK)
            {
                // 设备以新地址重启
                txtAddr.Text = txtIP.Text;
                // On success the address field now follows the IP just written, so the next Read
                // or Write goes to the new address.
                Utility.ShowInfoMsg(Lang.WriteIPDevSuccess);
            }
            else
            {
                Utility.ShowErrMsg(Lang.WriteIPDevFailure);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If a field is wrong, the error has already been shown and the dialog stays open with
            // the name and comment not stored.
            if (SaveParamTbl())
            {
                Dev.DeviceName = txtName.Text;
                Dev.Comment = txtComment.Text;
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
