/*
 * Lets the user pick how a PLC is reached: over a serial port with a station number, or over UDP
 * through one of the project's IP devices, either on the LAN or from outside. GetInstance stores
 * the target PLC in a static field; Load reads it to preset the radio buttons, and FormClosing
 * writes back to it when the dialog ends with OK. InitIPdevTreeV builds a two-level tree of
 * devices and their station numbers, and selecting a node refreshes the status label and the login
 * server fields. On OK the input is validated and written to the PLC's CommMode, the project is
 * marked changed, and the status bar and project tree are reloaded.
 */
using System;
using System.Collections.Generic;
using PeltaRo.XCPApp.Common;
using System.Windows.Forms;
using System.Net;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    public partial class SelCommModeForm : BaseDialogForm
    {
        #region 成员
        /// <summary>
        /// 单例模式
        /// </summary>
        private static SelCommModeForm _SelCommModeForm = null;

        /// <summary>
        /// Localized strings used for the status label, the station node text and the error
        /// messages.
        /// </summary>
        private static MultiLanguage.LangSelCommModeFormStruct Lang 
            = MultiLanguage.LangSelCommModeForm;
        #endregion

        #region 成员属性
        /// <summary>
        /// Static, so every call to GetInstance replaces it and the form always edits the PLC
        /// passed in most recently.
        /// </summary>
        private static PLC thisPLC;
        /// <summary>
        /// 获取SelCommModeForm实例
        /// </summary>
        /// <returns></returns>
        public static SelCommModeForm GetInstance(PLC mPLC)
        {
            // A new form is created only when none exists or the previous one has been disposed;
            // otherwise the same window is reused with its controls in their last state.
            if (_SelCommModeForm == null || _SelCommModeForm.IsDisposed)
            {
                _SelCommModeForm = new SelCommModeForm();
            }
            // Set on every call, including reuse, because Load reads it; GetInstance must
            // therefore be called before the form is shown.
            thisPLC = mPLC;
            return _SelCommModeForm;
        }
        #endregion
        
        #region 构造析构
        /// <summary>
        /// Private, so callers can only obtain the form through GetInstance.
        /// </summary>
        private SelCommModeForm()
        {
            InitializeComponent();         
        }
        private void SelCommModeForm_Load(object sender, EventArgs e)
        {
            // Com mode checks the serial radio and copies the station number; any other mode
            // checks UDP. Setting Checked raises CheckedChanged, which brings the matching panel
            // to the front.
            if (thisPLC.CommMode.Mode == Communication.CommModeEnum.Com)
            {//串口
                rdoCom.Checked = true;
                // The control accepts 1 to 255; NumericUpDown throws ArgumentOutOfRangeException
                // for any value outside that range.
                UpDownStationNum.Value = thisPLC.CommMode.StationNum;
            }
            else
            {//UDP   
                rdoUDP.Checked = true;
            }
            // The LAN or outside choice comes from IsLAN even in serial mode, so it is already
            // correct if the user switches to UDP.
            if (thisPLC.CommMode.IsLAN)
                rdoLAN.Checked = true;
            else
                rdoOut.Checked = true;
            
            // Built last so that the selection and the label reflect the radio states set above.
            InitIPdevTreeV();
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 根据树v选择刷新Server1IP_Port
        /// </summary>
        private void SetTxtServerIP_PortFromTbl()
        {
            IPDeviceBase sel ;
            // Root nodes hold the device in Tag, and leaves hold a station number, so for a leaf
            // the device comes from its parent.
            if (treeVIPDevices.SelectedNode.Parent == null) 
                sel = (IPDeviceBase)treeVIPDevices.SelectedNode.Tag;
            else
                sel = (IPDeviceBase)treeVIPDevices.SelectedNode.Parent.Tag;

            // Reads from the SoftDev table; btnDefault reads the same values from the device's own
            // table instead.
            txtServer1IP.Text = sel.SoftDev.ParamTbl.GetLoginServer1IP();
            txtServer2IP.Text = sel.SoftDev.ParamTbl.GetLoginServer2IP();
            txtServer1Port.Text = sel.SoftDev.ParamTbl.GetLoginServer1Port().ToString();
            txtServer2Port.Text = sel.SoftDev.ParamTbl.GetLoginServer2Port().ToString();
        }

        private void SelTreeVCurStationNum()
        {
            // Matches the PLC's current device by reference, expands it, and selects the leaf with
            // the same station number. That selection raises AfterSelect. If nothing matches,
            // nothing is selected.
            foreach(TreeNode node in treeVIPDevices.Nodes)
            {
                if (thisPLC.CommMode.Device == (IPDeviceBase)node.Tag)
                {
                    node.ExpandAll();
                    foreach (TreeNode subnode in node.Nodes)
                    {
                        // Leaf tags hold boxed ints, so they are turned into text and parsed back
                        // as byte; a number above 255 makes byte.Parse throw OverflowException.
                        if (thisPLC.CommMode.StationNum == byte.Parse(subnode.Tag.ToString()))
                        {
                            treeVIPDevices.SelectedNode = subnode;
                            return;
                        }
                    }                   
                }
            }
        }

        /// <summary>
        /// 初始化IP设备树
        /// </summary>
        private void InitIPdevTreeV()
        {
            // Cleared first so that rebuilding after the device editor closes does not duplicate
            // nodes.
            treeVIPDevices.Nodes.Clear();
            // With no devices, both radio groups are disabled and the label asks the user to edit
            // the device table; BtnOK visibility is not changed in this branch.
            if (XCPProject.IPDevices.Count == 0)
            {//没有设备
                gboxMode.Enabled = false;
                gboxNetType.Enabled = false;
                lblInfo.Text = Lang.IPDevTblNeedEdit;
                btnEditIPDev.Visible = true;
            }
            else
            { //有设备
                BtnOK.Visible = true;
                gboxMode.Enabled = true;
                // The tree and the network type choice are usable only in UDP mode.
                treeVIPDevices.Enabled = rdoUDP.Checked;
                gboxNetType.Enabled = rdoUDP.Checked;
                lblInfo.Text = "";
                btnEditIPDev.Visible = true;


                foreach (IPDeviceBase dev in XCPProject.IPDevices)
                {
                    TreeNode node = new TreeNode(dev.DeviceName);
                    node.Tag = dev;
                    List<int> nums;
                    // GBox_Slave station numbers come from its byte list, widened to int, and an
                    // empty list yields the single station 1. Every other type is cast to TBOXDev,
                    // which throws InvalidCastException for a device that is not one.
                    if (dev.DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave)
                    {
                        nums = new List<int>();
                        List<byte> numlist = ((GBOXDev)dev).GBOXParamTbl.StationNumList;
                        for (int i = 0; i < numlist.Count; i++)                        
                            nums.Add(numlist[i]);

                        if (nums.Count==0)
                            nums.Add(1);
                    }
                    else
                    {
                        nums = ((TBOXDev)dev).TBOXParamTbl.GetSlaveStationNum_MasterMaskTbl();
                    }
                    for (int i = 0; i < nums.Count; i++)
                    {//把站号添加到节点
                        // For station 3 the text is the StationNum prefix followed by "3", and Tag
                        // holds the int 3 that SelTreeVCurStationNum and FormClosing parse back.
                        TreeNode subnode = new TreeNode(Lang.StationNum + nums[i].ToString());
                        subnode.Tag = nums[i];
                        node.Nodes.Add(subnode);
                    }
                    int nodeIndex = treeVIPDevices.Nodes.Add(node);//添加到树
                    // Only the PLC's current device is expanded; the other devices stay collapsed.
                    if(thisPLC.CommMode.Device == dev)
                    {
                        treeVIPDevices.Nodes[nodeIndex].ExpandAll();
                    }
                }                
            }
            // Selection runs after the whole tree exists, and the label is then rebuilt from the
            // final state.
            SelTreeVCurStationNum();
            showlblInfo();
            treeVIPDevices.Focus();
        }

        /// <summary>
        /// 检查写参数正确
        /// </summary>
        /// <returns></returns>
        private bool CheckWriterValuesOK(out string mErrMsg)
        {
            // Each field's message is set before it is parsed, so when Parse throws, the catch
            // returns false with the message for that field. Example: a valid server 1 IP with
            // "abc" as server 1 port returns Server1PortInputErr.
            mErrMsg = "";
            try
            {
                // The server fields are checked only in UDP mode when the PLC's stored IsLAN is
                // false; the current rdoLAN state is not consulted.
                if (!rdoCom.Checked && !thisPLC.CommMode.IsLAN)
                {//UDP模式
                    mErrMsg = Lang.Server1IPInputErr;
                    IPAddress ipAddress = IPAddress.Parse(txtServer1IP.Text);

                    mErrMsg = Lang.Server2IPInputErr;
                    ipAddress = IPAddress.Parse(txtServer2IP.Text);

                    mErrMsg = Lang.Server1PortInputErr;
                    int port = Int32.Parse(txtServer1Port.Text);
                    // Ports 0 to 65535 pass; 70000 returns false with the port message already
                    // set.
                    if (port < 0 || port > 65535)
                        return false;

                    mErrMsg = Lang.Server2PortInputErr;
                    port = Int32.Parse(txtServer2Port.Text);
                    if (port < 0 || port > 65535)
                        return false;
                }

                mErrMsg = Lang.SelStationFromIPDevTbl;
                // The selection must be a station leaf: it has no children and it has a parent. A
                // device node with no stations has no children but has no parent either, so it is
                // rejected.
                if (treeVIPDevices.SelectedNode==null || treeVIPDevices.SelectedNode.Nodes.Count!=0 
                    || treeVIPDevices.SelectedNode.Parent == null)
                    return false;
            }
            catch (System.Exception)
            {
                return false;
            }
            // Cleared only on success, so a false result always carries the last message that was
            // set.
            mErrMsg = "";
            return true;
        }

        /// <summary>
        /// UDP mode builds text such as "UDP-LAN-device-station", using the radios' own texts;
        /// serial mode shows only the serial radio's text.
        /// </summary>
        private void showlblInfo()
        {
            lblInfo.Text = "";
            if (rdoCom.Checked)
            {
                lblInfo.Text = rdoCom.Text;
                return ;
            }
            lblInfo.Text = rdoUDP.Text;
            if (rdoLAN.Checked)
                lblInfo.Text += "-" + rdoLAN.Text;
            else
                lblInfo.Text += "-" + rdoOut.Text;
            if (treeVIPDevices.SelectedNode != null && treeVIPDevices.SelectedNode.Nodes.Count == 0 &&treeVIPDevices.SelectedNode.Parent != null)
                lblInfo.Text += "-" + treeVIPDevices.SelectedNode.Parent.Text + "-" +treeVIPDevices.SelectedNode.Text;
        }
         #endregion

        #region 响应方法
        private void btnEditIPDev_Click(object sender, EventArgs e)
        {
            // The editor is modal, so the tree is rebuilt only after it closes and then shows any
            // device changes.
            TCP_IPForm.GetInstance().ShowDialog();
            InitIPdevTreeV();
        }


        /// <summary>
        /// 窗体关闭后保存变化
        /// 1)把界面数据写到通讯对象
        /// 2)把通讯设置写到系统参数表
        /// 3)重绘状态栏
        /// 4)标记项目未保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelCommModeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK result saves anything; any other result closes the form without changes.
            if (this.DialogResult == DialogResult.OK)
            {
               if (rdoCom.Checked)
               {//串口模式
                   thisPLC.CommMode.Mode = Communication.CommModeEnum.Com;
                   // The control's range of 1 to 255 fits in a byte.
                   thisPLC.CommMode.StationNum = (byte)UpDownStationNum.Value;
               }
               else
               {//网络模式
                   string mErrMsg;
                   // If validation fails, the message is shown and e.Cancel keeps the dialog open
                   // for correction.
                   if (CheckWriterValuesOK(out mErrMsg))
                   {
                       // Validation guarantees that a leaf with a parent is selected, so
                       // Parent.Tag is the device.
                       IPDeviceBase sel = (IPDeviceBase)treeVIPDevices.SelectedNode.Parent.Tag;
                       if (sel.DeviceType == IPDeviceBase.DeviceTypeEnum.TBox_Slave|| sel.DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave)
                       {
                           thisPLC.CommMode.Mode = Communication.CommModeEnum.UDP;
                           thisPLC.CommMode.IsLAN = rdoLAN.Checked;                        
                           thisPLC.CommMode.Device = sel;
                           thisPLC.CommMode.StationNum = byte.Parse(treeVIPDevices.SelectedNode.Tag.ToString());
                           // For outside access, server 1 IP and port are copied from the device's
                           // table into its SoftDev table; server 2 and the text fields are not
                           // used here.
                           if (!thisPLC.CommMode.IsLAN)
                           {//不是局域网，覆盖登录服务器IP和端口
                               thisPLC.CommMode.Device.SoftDev.ParamTbl.SetLoginServer1IP(thisPLC.CommMode.Device.ParamTbl.GetLoginServer1IP());
                               thisPLC.CommMode.Device.SoftDev.ParamTbl.SetLoginServer1Port(thisPLC.CommMode.Device.ParamTbl.GetLoginServer1Port());
                           }
                       }
                       else
                       { 
                           // Any other device type is rejected with a list of the accepted types,
                           // and the dialog stays open.
                           Utility.ShowErrMsg(Lang.DeviceTypeCantBe+sel.DeviceType+Lang.NeedType+
                                      IPDeviceBase.DeviceTypeEnum.TBox_Slave +","+IPDeviceBase.DeviceTypeEnum.GBox_Slave);
                           e.Cancel = true;
                       }
                   }
                   else
                   {
                       Utility.ShowErrMsg(mErrMsg);
                       e.Cancel = true;
                   }
               }
               // Runs only when the close was not cancelled: it flags the CommMode change, then
               // refreshes the status bar and the project tree.
               if (!e.Cancel)
               {//项目标记为未保存
                   XCPProject.SetNeedSave_Backup(PrjChangeEnum.CommMode, true);
                   MainForm.GetInstance().ShowSBarCommMode();
                   PrjTreeForm.LoadTreeVPrj();
               }
            }
        }

        /// <summary>
        /// Shared by both mode radios. Because they are in one group, a single switch fires this
        /// handler for both, and each call sets the network group, raises its panel and leaves the
        /// tree matching the group's enabled state.
        /// </summary>
        private void rdoCom_rdoUDP_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == rdoCom)
            {
                gboxNetType.Enabled = !rdoCom.Checked;
                panelCOM.BringToFront();
            }
            else
            {
                gboxNetType.Enabled = rdoUDP.Checked;
                panelUDP.BringToFront();
            }
            treeVIPDevices.Enabled =  gboxNetType.Enabled;
        }

        /// <summary>
        /// Click handler shared by all four radios; it refreshes the label after any change of
        /// choice.
        /// </summary>
        private void rdoCom_Click(object sender, EventArgs e)
        {
            showlblInfo();
        }
        
        private void treeVIPDevices_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refreshes the label and the server fields, then forces the outside option for GBox_Slave
        /// devices, which raises the rdoOut handler.
        /// </summary>
        private void treeVIPDevices_AfterSelect(object sender, TreeViewEventArgs e)
        {
            showlblInfo();
            SetTxtServerIP_PortFromTbl();
            IPDeviceBase sel ;
            if (treeVIPDevices.SelectedNode.Parent == null)
                sel = (IPDeviceBase)treeVIPDevices.SelectedNode.Tag;
            else
                sel = (IPDeviceBase)treeVIPDevices.SelectedNode.Parent.Tag;
            if (sel.DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave)
            {
                rdoOut.Checked = true;
            }

        }

        /// <summary>
        /// A device node keeps the tree's normal image when selected, while a station leaf uses the
        /// tree's selected image.
        /// </summary>
        private void treeVIPDevices_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Parent == null)
                e.Node.SelectedImageIndex = treeVIPDevices.ImageIndex;
            else
                e.Node.SelectedImageIndex = treeVIPDevices.SelectedImageIndex;
        }

        /// <summary>
        /// Raised when rdoOut toggles or when the network group's Enabled changes. Each time it
        /// hides the login group and the default button and sets the client height to the bottom of
        /// panelUDP plus the OK button height plus 12.
        /// </summary>
        private void gboxVisi(object sender, EventArgs e)
        {
            //隐藏两个登陆模块
            gboxLogin.Visible = false;
            btnDefault.Visible = false;

            this.SetClientSizeCore(this.ClientSize.Width,
                panelUDP.Bottom + BtnOK.Height + 12);
        }

        /// <summary>
        /// Fills the server fields from the device's own table, not from the SoftDev table that
        /// selection uses.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            IPDeviceBase sel;
            if (treeVIPDevices.SelectedNode.Parent == null)
                sel = (IPDeviceBase)treeVIPDevices.SelectedNode.Tag;
            else
                sel = (IPDeviceBase)treeVIPDevices.SelectedNode.Parent.Tag;

            txtServer1IP.Text = sel.ParamTbl.GetLoginServer1IP();
            txtServer2IP.Text = sel.ParamTbl.GetLoginServer2IP();
            txtServer1Port.Text = sel.ParamTbl.GetLoginServer1Port().ToString();
            txtServer2Port.Text = sel.ParamTbl.GetLoginServer2Port().ToString();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Uses the selected node's device, or the device of the selected station leaf.
            IPDeviceBase sel;
            if (treeVIPDevices.SelectedNode.Parent == null)
                sel = (IPDeviceBase)treeVIPDevices.SelectedNode.Tag;
            else
                sel = (IPDeviceBase)treeVIPDevices.SelectedNode.Parent.Tag;
            // The test port is a static value on UDPClass and applies beyond this form. A
            // non-numeric entry leaves it and the binding as they are.
            int port;
            if (!int.TryParse(txtTestPort.Text, out port))
                return;
            Communication.UDPClass.TestPort = port;
            sel.UDP.NewBind(Communication.UDPClass.TestPort);

        }
        #endregion

    }
}
