/*
 * Shows the project's IP devices in a grid, scans the network for TBOX devices, compares the scan
 * against the project list, and lets the user add, edit, delete, import and export devices. Each
 * grid row's HeaderCell.Tag holds its IPDeviceBase, and every edit, delete and compare step reads
 * the device from there. Scanned devices wait in CompareIPDevs until they are moved into
 * XCPProject.IPDevices. Row colours carry status: black for loaded, green for found on both sides,
 * red for a project device the scan missed, and blue for newly scanned. The form is reached only
 * through GetInstance, because the constructor is private.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms
{
    public partial class TCP_IPForm : Form
    {
        #region 模块内静态成员
            /// <summary>
            /// Shared single instance of the form; GetInstance replaces it once it is null or
            /// disposed.
            /// </summary>
            public static TCP_IPForm _TCP_IPForm = null;

        /// <summary>
        /// Shortcut to this form's localized strings.
        /// </summary>
        private static MultiLanguage.LangTCP_IPFormStruct Lang { get { return MultiLanguage.LangTCP_IPForm; } }

        /// <summary>
        /// Creates a new form after the previous one was closed and disposed, so callers always get
        /// a usable instance.
        /// </summary>
        public static TCP_IPForm GetInstance()
        {
            if (_TCP_IPForm == null || _TCP_IPForm.IsDisposed)
            {
                _TCP_IPForm = new TCP_IPForm();
            }
            return _TCP_IPForm;
        }
        #endregion

        /// <summary>
        /// Devices found by the latest scan that are not yet in the project. CompareIPDevices
        /// removes the ones it matches, MoveCompareIPDevsToIPDevices moves the rest into
        /// XCPProject.IPDevices, and DelIPdevice removes rows that exist only here.
        /// </summary>
        private List<IPDeviceBase> CompareIPDevs = new List<XCPLC.IPDeviceBase>();

        private TCP_IPForm()
        {
            InitializeComponent();
        }

        #region 扫描网络获取IP设备
        /// <summary>
        /// 搜索到所有TBOX
        /// </summary>
        private ErrCodeEnum InitCompareIPDevs()
        {
            ErrCodeEnum err;
            List<IPDeviceBase.DeviceTypeStruct> ReadedDevType;
            TBOXDev mTBOXDev = new TBOXDev();
            // Clearing first limits the list to this scan, and CreateDefaultDeviceName checks this
            // list to avoid reusing names.
            CompareIPDevs.Clear();

            //扫描网络
            err = mTBOXDev.SoftDev.GetAllDeviceType(IPDeviceBase.DeviceTypeEnum.All_TBox, out ReadedDevType);

            // Any nonzero error code from the scan aborts with CompareIPDevs left empty.
            if ((ushort)err > 0)
            {
                return err;
            }

            foreach (var _DevType in ReadedDevType)
            {
                mTBOXDev.DeviceType = _DevType.Type;
                // The name is chosen before this device is added, so it is checked against the
                // project and against devices added earlier in this loop.
                mTBOXDev.DeviceName = CreateDefaultDeviceName(_DevType.IPPoint.Address.ToString());
                mTBOXDev.Comment = "";

                // Each device is added whatever this read returns. The method returns only the
                // last device's result, or the scan's result when no device was found.
                err = mTBOXDev.ReadParamTblFormDevice(_DevType.IPPoint);
                CompareIPDevs.Add(mTBOXDev);
                // A new object for each found device keeps every list entry a distinct instance.
                mTBOXDev = new TBOXDev();
            }
            return err;
        }

        /// <summary>
        /// Reuses the name of any project or scanned device with the same IP. Otherwise it returns
        /// "TBOX" plus the first free counter, starting at project count + 1. Example: the project
        /// holds TBOX1 and TBOX3, so Count starts at 3, clashes with TBOX3, and the result is
        /// TBOX4.
        /// </summary>
        private string CreateDefaultDeviceName(string mIP)
        {
            string NewName = "TBOX";
            int Count = 0;
            // With both lists empty, the first name is always TBOX1.
            if(
                (XCPProject.IPDevices == null || XCPProject.IPDevices.Count == 0)
                &&(CompareIPDevs == null || CompareIPDevs.Count ==0) 
            )
            {
                return NewName + "1";
            }


            Count = XCPProject.IPDevices.Count + 1;
            bool IsDeviceNameExist = true;
            // Each clash restarts the pass from the first project device, because the bumped name
            // may match a device earlier in the list; the loop ends after a pass with no clash.
            while (IsDeviceNameExist)
            {
                IsDeviceNameExist = false;
                foreach (IPDeviceBase mIPDev in XCPProject.IPDevices)
                {
                    //设备IP相同
                    if(mIP == mIPDev.ParamTbl.GetIP())
                    {
                        return mIPDev.DeviceName;
                    }
                    else if(mIPDev.DeviceName == NewName + Count)
                    {
                        IsDeviceNameExist = true;
                        Count++;
                        break;
                    }
                }
            }

            //名称不可以和扫描出来的重复了                       
            IsDeviceNameExist = true;
            // Continues from the counter left by the project pass and checks the devices scanned
            // earlier in this run.
            while (IsDeviceNameExist)
            {
                IsDeviceNameExist = false;
                foreach (IPDeviceBase mIPDev in CompareIPDevs)
                {
                    if (mIP == mIPDev.ParamTbl.GetIP())
                    {
                        return mIPDev.DeviceName;
                    }
                    else if (mIPDev.DeviceName == NewName + Count)
                    {
                        IsDeviceNameExist = true;
                        Count++;
                        break;
                    }
                }
            }

            return NewName + Count;
                
        }

        /// <summary>
        /// 将工程文件已存在的IPDevices加载到DG
        /// </summary>
        private void LoadAllExistIPDevicesToDG()
        {
            int Count = 0;

            // With no project list, only the cell values are blanked.
            if(XCPProject.IPDevices == null)
            {
                ClearIPDeviceDg();
                return;
            }
            //原有的设备
            foreach (IPDeviceBase mIPDev in XCPProject.IPDevices)
            {
                SetDGRowValue(Count, mIPDev);
                SetColor(Count, Color.Black);
                Count++;
            }

            // Sets the grid to exactly the project count, dropping rows left over from a longer
            // earlier list.
            DG.RowCount = XCPProject.IPDevices.Count;
        }

        /// <summary>
        /// 对比现有IP设备和扫描到的IP设备（扫描到的设备存储在CompareIPDevs）
        /// </summary>
        private void CompareIPDevices()
        {
            #region 已存在的设备
            foreach (DataGridViewRow mRow in DG.Rows)
            {
                //空行，这里不用处理
                if (mRow.HeaderCell.Tag ==null)
                {
                    continue;
                }
                // GBox_Slave rows are skipped because they show no IP.
                if(((IPDeviceBase)mRow.HeaderCell.Tag).DeviceType != IPDeviceBase.DeviceTypeEnum.GBox_Slave)
                {
                    bool IsExist = false;
                    IPDeviceBase mIPDev = (XCPLC.IPDeviceBase)mRow.HeaderCell.Tag;
                    //寻找在已存在CompareIPDevs存在IPDevs
                    foreach (XCPLC.IPDeviceBase mComIPDev in CompareIPDevs)
                    {
                        //两个IP设备询到的IP地址一致，认为是同一个设备
                        if (mIPDev.ParamTbl.GetIP() == mComIPDev.ParamTbl.GetIP())
                        {
                            SetColor(mRow.Index, Color.Green);
                            // Removing the match leaves only unmatched scanned devices in the
                            // list. The break right after the removal keeps the foreach from
                            // enumerating the changed list.
                            CompareIPDevs.Remove(mComIPDev);
                            IsExist = true;
                            break;
                        }
                    }
                    //在CompareIPDevs中没有找到这个设备，则标记成红色(表示不存在的设备)
                    if(IsExist ==false)
                    {
                        SetColor(mRow.Index, Color.Red);
                    }
                }
            }

            #endregion
            #region 新增扫描设备
            // Counts rows up to and including the first untagged one. With rows 0–2 tagged and row
            // 3 empty, it ends at 4. With every row tagged, it equals the row count.
            int DgLastRow = 0;
            foreach (DataGridViewRow mRow in DG.Rows)
            {
                DgLastRow++;
                if (mRow.HeaderCell.Tag ==null)
                {
                    break;
                }
            }

            // Unmatched scanned devices are written in blue from that index on; SetDGRowValue
            // grows the grid as needed.
            foreach (XCPLC.IPDeviceBase ib in CompareIPDevs)
            {
                SetDGRowValue(DgLastRow, ib);
                SetColor(DgLastRow, Color.Blue);
                DgLastRow++;
            }

            // Only raises RowCount here and never shrinks it.
            if ( DG.RowCount < XCPProject.IPDevices.Count + CompareIPDevs.Count)
            {
                DG.RowCount = XCPProject.IPDevices.Count + CompareIPDevs.Count ;
            }
            #endregion
        }

        /// <summary>
        /// 显示一个IPdevice的值
        /// </summary>
        /// <param name="IPDev"></param>
        private void SetDGRowValue(int RowIndex, IPDeviceBase IPDev)
        {
            // Grows the grid so any index is valid, including RowCount itself, which appends a
            // row.
            if(DG.RowCount < RowIndex+1)
            {
                DG.RowCount = RowIndex + 1;
            }
            // Edit, delete and compare all read the device back from this Tag. The header shows a
            // 1-based row number.
            DG.Rows[RowIndex].HeaderCell.Tag = IPDev;
            DG.Rows[RowIndex].HeaderCell.Value = (RowIndex+1).ToString();

            //子设备的几个属性显示横线,增加这个是屏蔽判断父设备是否存在
            if (IPDev.DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave)
            {
                // Slave devices show dashes in the IP, mask, DNS and port columns.
                DG[1, RowIndex].Value = " -";
                DG[2, RowIndex].Value = " -";
                DG[3, RowIndex].Value = " -";
                DG[4, RowIndex].Value = " -";
            }
            else
            {
                DG[1, RowIndex].Value = IPDev.ParamTbl.GetIP();
                DG[2, RowIndex].Value = IPDev.ParamTbl.GetMaskCode();
                DG[3, RowIndex].Value = IPDev.ParamTbl.GetDNS();
                DG[4, RowIndex].Value = IPDev.ParamTbl.GetPort();
            }

            // Column indexes follow the order set in InitIPDeviceDG: name, IP, mask, DNS, port,
            // comment, then a blank last column.
            DG[0, RowIndex].Value = IPDev.DeviceName;            
            DG[5, RowIndex].Value = IPDev.Comment;
            DG[6, RowIndex].Value = "";
        }

        /// <summary>
        /// 将某行改变字体颜色
        /// </summary>
        private void SetColor(int RowIndex, Color c)
        {
            for (int j = 0; j < DG.Columns.Count; j++)
            {
                // UpdateSelRowForeColor later copies column 0's colour into the selection colour.
                DG[j, RowIndex].Style.ForeColor = c;
            }
        }
        #endregion
        #region 初始化
        private void InitIPDeviceDG()
        {
            // Seven headers; their positions are the column indexes used by SetDGRowValue.
            string[] ColumnNames = new string[]
            {
                Lang.Name,
                "IP",
                Lang.Mask,
                "DNS",
                Lang.Port,
                Lang.Comment,
                "...."
            };

            Utility.InitDGColumns(DG, ColumnNames, false, 10);
            // Blanks whatever rows remain after the column setup.
            ClearIPDeviceDg();
        }

        private void ClearIPDeviceDg()
        {
            // Only cell values are cleared; rows, RowCount and HeaderCell.Tag stay as they were.
            for (int i = 0; i < DG.RowCount; i++)
            {
                for (int j = 0; j < DG.Columns.Count; j++)
                {
                    DG[j, i].Value = "";
                }
            }
        }
        #endregion
        #region GUI EVENT
        private void TCP_IPForm_Load(object sender, EventArgs e)
        {
            // Rebuilds the grid from the project each time the form loads.
            LoadAllDeviceToDG();
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            GetNewDevice();
        }

        private void LoadAllDeviceToDG()
        {
            InitIPDeviceDG();
            LoadAllExistIPDevicesToDG();
        }

        /// <summary>
        /// Runs scan, colour comparison and move in that order, ignoring the scan's error code.
        /// After a failed scan CompareIPDevs is empty, so existing rows turn red and the move does
        /// nothing.
        /// </summary>
        private void GetNewDevice()
        {
            InitCompareIPDevs();
            CompareIPDevices();
            MoveCompareIPDevsToIPDevices();
        }

        /// <summary>
        /// Moves any scanned devices still waiting into the project.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            MoveCompareIPDevsToIPDevices();
        }
        private void MoveCompareIPDevsToIPDevices()
        {
            // Does nothing when the list is empty. Otherwise it rebuilds the grid, so every row is
            // redrawn black, and flags the IP device list as changed.
            if (CompareIPDevs.Count > 0)
            {
                foreach (var _IPDev in CompareIPDevs)
                {
                    XCPProject.IPDevices.Add(_IPDev);
                }
                CompareIPDevs.Clear();
                LoadAllDeviceToDG();
                UpdateSelRowForeColor();

                XCPProject.SetNeedSave_Backup(PrjChangeEnum.IPDevice, true);
            }
        }

        /// <summary>
        /// 删除设备DG列表的行
        /// </summary>
        /// <param name="RowIndex"></param>
        /// <returns></returns>
        private bool DelIPdevice(int RowIndex)
        {
            // Out-of-range indexes delete nothing.
            if (RowIndex < 0 || RowIndex > DG.RowCount - 1)
            {
                return false;
            }
            // An untagged row is dropped from the grid but reported as false.
            if (DG.Rows[RowIndex].HeaderCell.Tag == null)
            {
                DG.Rows.RemoveAt(RowIndex);
                return false;
            }
            IPDeviceBase IPDev = (IPDeviceBase)DG.Rows[RowIndex].HeaderCell.Tag;
            // A project device goes through DelIPDevFromIPDevs, which the user may cancel. Any
            // other tagged device is a scanned one that lives only in CompareIPDevs.
            if (XCPProject.IPDevices.IndexOf(IPDev) > -1)
            {
                if(DelIPDevFromIPDevs(IPDev) ==false)
                {
                    return false;
                }
            }
            else
            {
                CompareIPDevs.Remove(IPDev);
            }
            DG.Rows.RemoveAt(RowIndex);
            return true;
        }
        /// <summary>
        /// 从IP设备列表中，删除一个设备
        /// 同时会从多plc配置中，将其边框设备相关信息剔除。
        /// </summary>
        /// <param name="mIPDev"></param>
        /// <returns></returns>
        public bool DelIPDevFromIPDevs(IPDeviceBase mIPDev)
        {
            // Switches every PLC that uses this device in a non-Com mode back to Com, station 1,
            // with no device. The user is asked once, before the first change, so Cancel leaves
            // everything untouched. The device is removed even when no PLC refers to it, and the
            // project tree is reloaded only if a PLC changed.
            bool IsModified = false;
            foreach (PLC mPlc in XCPProject.MultiPLC)
            {
                if (mPlc.CommMode.Device == mIPDev && mPlc.CommMode.Mode != Communication.CommModeEnum.Com)
                {
                    if(IsModified ==false )
                    {
                        if (Utility.ShowAskMsg(Lang.HintDevIPDev) == DialogResult.Cancel)
                        {
                            return false;
                        }
                    }

                    mPlc.CommMode.Mode = XCPApp.Communication.CommModeEnum.Com;
                    mPlc.CommMode.StationNum = 1;
                    mPlc.CommMode.Device = null;
                    IsModified = true;
                }
            }

            XCPProject.IPDevices.Remove(mIPDev);
            if (IsModified)
            {
                PrjTreeForm.LoadTreeVPrj();
            }
   
            return true;
        }
        #endregion

        #region GUI

        /// <summary>
        /// Bound to the delete toolbar button (toolBtnDel) in the designer.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (DG.CurrentCell != null)
            {
                DelIPdevice(DG.CurrentCell.RowIndex);
            }
        }

        private void DG_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key takes the same path as the toolbar button.
            if (e.KeyCode == Keys.Delete)
            {
                if (DG.CurrentCell != null)
                {
                    DelIPdevice(DG.CurrentCell.RowIndex);
                }
            }
        }
        #endregion
        #region 编辑IP设备

        private void toolBtnEdit_Click(object sender, EventArgs e)
        {
            if (DG.CurrentCell != null)
            {
                EditIDdevice(DG.CurrentCell.RowIndex);
            }
        }
        private void DG_DoubleClick(object sender, EventArgs e)
        {
            if (DG.CurrentCell != null)
            {
                EditIDdevice(DG.CurrentCell.RowIndex);
            }
        }
        /// <summary>
        /// 编辑指定行的设备
        /// </summary>
        /// <param name="RowIndex"></param>
        private void EditIDdevice(int RowIndex)
        {
            // Picks the GBOX editor for slave devices and the TBOX editor for all others, then
            // redraws the row whatever the dialog returned.
            if (RowIndex < 0 || RowIndex > DG.RowCount - 1)
            {
                return;
            }
            if (DG.Rows[RowIndex].HeaderCell.Tag == null)
            {
                return;
            }
            IPDeviceBase IPDev = (IPDeviceBase)DG.Rows[RowIndex].HeaderCell.Tag;
            if (IPDev.DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave)
            {
                EditGBOXForm.GetInstance((GBOXDev)IPDev).ShowDialog();
            }
            else
            {
                EditTBOXForm.GetInstance((TBOXDev)IPDev).ShowDialog();

            }
            SetDGRowValue(RowIndex, IPDev);
        }
        #endregion
        #region unsorted
        /// <summary>
        /// Copies column 0's ForeColor into every cell's SelectionForeColor, so a highlighted row
        /// keeps its status colour.
        /// </summary>
        private void UpdateSelRowForeColor()
        {
            if (DG.CurrentCell != null)
            {
                //更新选择行为字色
                for (int i = 0; i < DG.ColumnCount; i++)
                {
                    DG[i, DG.CurrentCell.RowIndex].Style.SelectionForeColor = DG[0, DG.CurrentCell.RowIndex].Style.ForeColor;
                }
            }
        }
        private void DG_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            UpdateSelRowForeColor();
        }

        private void DG_SelectionChanged(object sender, EventArgs e)
        {
            UpdateSelRowForeColor();
        }

        private void TCP_IPForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Refreshes the project tree only when the IP device list is flagged as changed.
            if (XCPProject.IsNeedSave(PrjChangeEnum.IPDevice))
            {
                PrjTreeForm.LoadTreeVPrj();
            }
        }

        /// <summary>
        /// Bound to the add-TBOX button. After OK, the device is added, appended as a new row, then
        /// read from its own IP point. The row turns green if the read succeeds and red if it
        /// fails.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            IPDeviceBase mIPDev = new TBOXDev();
            if (EditTBOXForm.GetInstance((TBOXDev)mIPDev).ShowDialog() == DialogResult.OK)
            {
                XCPProject.IPDevices.Add(mIPDev);

                // Passing DG.RowCount appends; SetDGRowValue grows the grid by one, so RowCount -
                // 1 is the new row.
                SetDGRowValue(DG.RowCount, mIPDev);
                if (((TBOXDev)mIPDev).ReadParamTblFormDevice(mIPDev.GetIPPoint(true)) == ErrCodeEnum.NoError)
                {
                    SetColor(DG.RowCount - 1, Color.Green);
                }
                else
                {
                    SetColor(DG.RowCount - 1, Color.Red);
                }
            }
        }

        private void toolBtnAddGBOX_Click(object sender, EventArgs e)
        {
            // GBOX devices are not read from hardware and are shown in black.
            IPDeviceBase mIPDev = new GBOXDev();
            if (EditGBOXForm.GetInstance((GBOXDev)mIPDev).ShowDialog() == DialogResult.OK)
            {
                XCPProject.IPDevices.Add(mIPDev);

                SetDGRowValue(DG.RowCount, mIPDev);
                SetColor(DG.RowCount - 1, Color.Black);
            }
        }

        private void toolBtnImport_Click(object sender, EventArgs e)
        {
            if (openDlg.ShowDialog() == DialogResult.OK)
            {
                // The chosen file overwrites the file at Utility.Path_IPDevices before the read,
                // even if the read then fails.
                System.IO.File.Copy(openDlg.FileName, Utility.Path_IPDevices, true);
                List<IPDeviceBase> tmpList;
                SeriableIPDevices Xmd =new SeriableIPDevices();
                ErrCodeEnum err = Xmd.ReadFromFile(out tmpList, false);
                if(err == ErrCodeEnum.NoError)
                {
                    int OldCount = XCPProject.IPDevices.Count;
                    // Runs backwards so the indexes stay valid while DelIPDevFromIPDevs removes
                    // entries. A cancel stops the import, and any devices already removed stay
                    // removed. Example: with OldCount 3 and a cancel on the second device, Count
                    // is 2, so the grid is reloaded and the list is flagged as changed.
                    for(int i = XCPProject.IPDevices.Count - 1 ; i>=0 ; i--)
                    {
                        if (DelIPDevFromIPDevs(XCPProject.IPDevices[i]) == false)
                        {
                            if (XCPProject.IPDevices.Count < OldCount)
                            {
                                LoadAllDeviceToDG();
                                XCPProject.SetNeedSave_Backup(PrjChangeEnum.IPDevice, true);
                            }
                            return;
                        }
                    }
                    // The imported list replaces the project's list, and the grid is rebuilt from
                    // it.
                    XCPProject.IPDevices = tmpList;
                    LoadAllDeviceToDG();
                        
                }
                else
                {
                    Utility.ShowErrMsg(err);
                }
            }
        }
        private void toolBtnExport_Click(object sender, EventArgs e)
        {
            if (saveDlg.ShowDialog() == DialogResult.OK)
            {
                SeriableIPDevices Xmd = new SeriableIPDevices();
                // Only when WriteToFile returns NoError is the file at Utility.Path_IPDevices
                // copied over the chosen file.
                ErrCodeEnum err = Xmd.WriteToFile(XCPProject.IPDevices, false);
                if (err == ErrCodeEnum.NoError)
                {
                    System.IO.File.Copy(Utility.Path_IPDevices,saveDlg.FileName,true);
                }
                else
                {
                    Utility.ShowErrMsg(err);
                }
            }

        }

        #endregion


    }
}
