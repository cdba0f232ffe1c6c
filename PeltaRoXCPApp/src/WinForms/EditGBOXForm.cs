/*
 * Lets the user edit a GBOX device's name, comment, login server settings, login name and station
 * numbers. Read and Write move the parameter table between the device object and a GBOX reached
 * through the active PLC, but only after CheckGBOX has confirmed that a GBOX is connected.
 * SaveParamTbl checks every field before it changes anything, and both Write and OK go through it.
 * OK also stores the name and comment, then closes the dialog.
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
    /// 编辑GBOX：名称、注释、登录服务器、登录名和站号。参数表经当前PLC的串口从GBOX读出或写入
    /// (GBOXDev.ReadParamTblFromDevice/WriteParamTblToDevice)；确定时把界面的值写回GBOXDev。
    /// </summary>
    public class EditGBOXForm : Form
    {
        /// <summary>
        /// A single instance is shared by every call to GetInstance.
        /// </summary>
        private static EditGBOXForm _EditGBOXForm;
        private static MultiLanguage.LangEditIPDeviceFormStruct Lang = MultiLanguage.LangEditIPDeviceForm;
        private GBOXDev Dev;
        private TextBox txtName, txtComment, txtServer1IP, txtServer1Port, txtServer2Name, txtLoginName, txtStations;
        private Button btnRead, btnWrite, btnOK, btnCancel;

        public static EditGBOXForm GetInstance(GBOXDev mDev)
        {
            if (_EditGBOXForm == null || _EditGBOXForm.IsDisposed)
            {
                _EditGBOXForm = new EditGBOXForm();
            }
            // Only the device reference is swapped here. The Load handler later copies its values
            // into the fields.
            _EditGBOXForm.Dev = mDev;
            return _EditGBOXForm;
        }

        private EditGBOXForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each row sits 26 pixels below the one before it. For row 2, the label is at y = 15 + 52
        /// = 67 and the box at y = 12 + 52 = 64, which is 3 pixels higher, so the label text lines
        /// up with the box.
        /// </summary>
        private TextBox AddField(string Name, string Caption, int Row)
        {
            Label lbl = new Label();
            lbl.Location = new Point(12, 15 + Row * 26);
            lbl.Size = new Size(110, 20);
            lbl.Text = Caption;
            TextBox txt = new TextBox();
            txt.Name = Name;
            txt.Location = new Point(125, 12 + Row * 26);
            txt.Size = new Size(180, 20);
            this.Controls.Add(lbl);
            this.Controls.Add(txt);
            return txt;
        }

        private Button AddButton(string Name, string Caption, int X, int Y, EventHandler Click)
        {
            Button btn = new Button();
            btn.Name = Name;
            btn.Text = Caption;
            btn.Location = new Point(X, Y);
            btn.Size = new Size(75, 23);
            // Cancel passes null here because it closes the dialog through its DialogResult and
            // needs no handler.
            if (Click != null)
            {
                btn.Click += Click;
            }
            this.Controls.Add(btn);
            return btn;
        }

        private void InitializeComponent()
        {
            MultiLanguage.LangTCP_IPFormStruct LangTCP = MultiLanguage.LangTCP_IPForm;
            this.SuspendLayout();
            this.txtName = AddField("txtName", LangTCP.Name, 0);
            this.txtComment = AddField("txtComment", LangTCP.Comment, 1);
            this.txtServer1IP = AddField("txtServer1IP", "Server 1 IP", 2);
            this.txtServer1Port = AddField("txtServer1Port", "Server 1 " + LangTCP.Port, 3);
            this.txtServer2Name = AddField("txtServer2Name", "Server 2", 4);
            this.txtLoginName = AddField("txtLoginName", "Login name", 5);
            this.txtStations = AddField("txtStations", Lang.StationNum, 6);
            this.btnRead = AddButton("btnRead", "Read", 149, 186, new EventHandler(this.btnRead_Click));
            this.btnWrite = AddButton("btnWrite", "Write", 230, 186, new EventHandler(this.btnWrite_Click));
            this.btnOK = AddButton("btnOK", "OK", 149, 224, new EventHandler(this.btnOK_Click));
            this.btnCancel = AddButton("btnCancel", "Cancel", 230, 224, null);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(317, 259);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "EditGBOXForm";
            this.Text = "GBOX";
            this.Load += new EventHandler(this.EditGBOXForm_Load);
            this.ResumeLayout(false);
        }

        private void EditGBOXForm_Load(object sender, EventArgs e)
        {
            txtName.Text = Dev.DeviceName;
            txtComment.Text = Dev.Comment;
            ShowParamTbl();
        }

        private void ShowParamTbl()
        {
            txtServer1IP.Text = Dev.ParamTbl.GetLoginServer1IP();
            txtServer1Port.Text = Dev.ParamTbl.GetLoginServer1Port().ToString();
            txtServer2Name.Text = Dev.ParamTbl.GetLoginServer2Name();
            txtLoginName.Text = Dev.ParamTbl.GetLoginName();
            // A station list of 1, 2 and 3 is shown as "1,2,3", which SaveParamTbl can parse back.
            txtStations.Text = string.Join(",", Dev.GBOXParamTbl.StationNumList);
        }

        /// <summary>
        /// Checks every field first and only then writes them into the device object.
        /// </summary>
        private bool SaveParamTbl()
        {
            IPAddress Tmp;
            int Port;
            // The IP text has to parse as an address. It is stored later as the text itself, not
            // as the parsed value.
            if (!IPAddress.TryParse(txtServer1IP.Text, out Tmp))
            {
                Utility.ShowErrMsg(Lang.Server1IPInputErr);
                return false;
            }
            // The port must be a whole number from 0 to 65535. For example, "70000" and "-1" are
            // both rejected.
            if (!int.TryParse(txtServer1Port.Text, out Port) || Port < 0 || Port > 65535)
            {
                Utility.ShowErrMsg(Lang.Server1PortInputErr);
                return false;
            }
            List<byte> Stations = new List<byte>();
            // Commas and spaces both separate numbers, and empty pieces are dropped, so "1, 2,,3"
            // gives 1, 2 and 3. Duplicates are kept. Empty text gives an empty list.
            foreach (string Str in txtStations.Text.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                byte Num;
                // Each station must fit in a byte (0 to 255). The first bad entry stops the save
                // before anything has been written.
                if (!byte.TryParse(Str, out Num))
                {
                    Utility.ShowErrMsg(Lang.StationRange);
                    return false;
                }
                Stations.Add(Num);
            }
            // This point is reached only after every check above has passed, so the device is
            // never left half updated.
            Dev.ParamTbl.SetLoginServer1IP(txtServer1IP.Text);
            Dev.ParamTbl.SetLoginServer1Port(Port);
            Dev.ParamTbl.SetLoginServer2Name(txtServer2Name.Text);
            Dev.ParamTbl.SetLoginName(txtLoginName.Text);
            Dev.GBOXParamTbl.StationNumList = Stations;
            return true;
        }

        /// <summary>
        /// 参数表经当前PLC的串口读写：先确认那里连着GBOX(否则读写方法会返回OK而不读写)
        /// </summary>
        private bool CheckGBOX()
        {
            string Info, Ver;
            if (XCPProject.ActivePLC == null)
            {
                Utility.ShowErrMsg(MultiLanguage.LangCommon.NeedPLC);
                return false;
            }
            if (!GBOXDev.IsConnectGBOX(out Info, out Ver))
            {
                Utility.ShowErrMsg(Info);
                return false;
            }
            return true;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            GBOXDev ReadDev;
            if (!CheckGBOX())
            {
                return;
            }
            ErrCodeEnum E = GBOXDev.ReadParamTblFromDevice(out ReadDev);
            if (E == ErrCodeEnum.OK)
            {
                // 读出的参数取代整个参数表(站号列表除外)
                List<byte> Stations = Dev.GBOXParamTbl.StationNumList;
                Dev.ParamTbl = ReadDev.ParamTbl;
                Dev.GBOXParamTbl = ReadDev.GBOXParamTbl;
                Dev.GBOXParamTbl.StationNumList = Stations;
                // The name and comment fields are left as they are. Only the parameter fields are
                // refreshed.
                ShowParamTbl();
            }
            else
            {
                Utility.ShowErrMsg(E);
            }
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            // SaveParamTbl already writes the fields into Dev here, so Dev keeps them even if the
            // dialog is later cancelled.
            if (CheckGBOX() && SaveParamTbl())
            {
                Utility.ShowErrMsg(GBOXDev.WriteParamTblToDevice(Dev));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set only after the save succeeds, so a field error keeps the dialog
            // open.
            if (SaveParamTbl())
            {
                Dev.DeviceName = txtName.Text;
                Dev.Comment = txtComment.Text;
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
