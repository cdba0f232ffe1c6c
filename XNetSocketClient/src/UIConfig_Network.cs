/*
 * Edits a working copy of a caller's network config list. A UIConfigList sits beside whichever
 * detail editor, Free or Modbus, matches the selected entry's type. DataToTempData copies the
 * caller's list into the copy, and only TempDataToData copies it back. On each selection change
 * the editor is saved into the entry left before the new one is shown. Renames from either editor
 * are checked so that no two entries share a name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XNetSocketClient
{
    public class UIConfig_Network : UserControl, IUIDataConv
    {
        ConfigDataList _lst_origin;
        ConfigDataList _lst_tmp;


        /// <summary>
        /// Selected entry, or null when nothing is selected or it is not an XNetworkConfig.
        /// </summary>
        private XNetworkConfig _activeCfg { get { return uiConfigList1.ActiveConfigData as XNetworkConfig; } }

        /// <summary>
        /// Detail editor now shown; while it is null, UIToData and DataToUI do nothing.
        /// </summary>
        IUIDataConv _ui_config;

        private IContainer components = null;
        private Panel panel1;
        private UIConfig_Network_Modbus uiConfig_Network_Modbus1;
        private UIConfig_Network_Free uiConfig_Network_Free1;
        private UIConfigList uiConfigList1;
        private Label lblNotice;

        List<UserControl> lstUICfg = new List<UserControl>();
        public UIConfig_Network()
        {
            InitializeComponent();
            
            uiConfigList1.AddNewConfigData = XNetworkConfig.Create;
            uiConfigList1.RefreshUI += uiConfigList1_RefreshUI;

            // A name held by another entry is rejected by returning the active entry's current
            // ComNum; otherwise the name is applied and the list text refreshed.
            Func<string, string> UpdateCfgName = (name) =>
                {
                    var target = uiConfigList1.Find(name);
                    if (target != null && target != _activeCfg)
                    {
                        return _activeCfg.ComNum;
                    }

                    _activeCfg.ComNum = name;
                    uiConfigList1.UpdateName();
                    return name;

                };

            uiConfig_Network_Free1.NameChanged += UpdateCfgName;
            uiConfig_Network_Modbus1.NameChanged += UpdateCfgName;

            lstUICfg.Add(uiConfig_Network_Free1);
            lstUICfg.Add(uiConfig_Network_Modbus1);
            lstUICfg.ForEach((ctl) =>
                {
                    ctl.Dock = DockStyle.Fill;
                    ctl.Visible = false;
                });

        }

        /// <summary>
        /// Returns false and hides both editors for null or an unhandled type.
        /// </summary>
        private bool ShowUI(ConfigData obj)
        {
            Action<UserControl> ShowHide = (ctl) =>
            {
                _ui_config = ctl as IUIDataConv;

                lstUICfg.ForEach((c) =>
                    {
                        c.Visible = c == ctl;
                    });
            };

            lblNotice.Visible = (obj != null);

            if (obj is XNetworkConfig_Free)
            {
                ShowHide(uiConfig_Network_Free1);
            }
            else if (obj is XNetworkConfig_Modbus)
            {
                ShowHide(uiConfig_Network_Modbus1);
            }
            else
            {
                ShowHide(null);
                return false;
            }

            DataToUI(obj);
            (_ui_config as UserControl).Enabled = true;

            return true;

        }
        private void uiConfigList1_RefreshUI(ConfigData oldobj, ConfigData newobj)
        {
            // Edits are saved into the old entry only when the selection moved to a different one.
            if (oldobj != null && oldobj != newobj)
            {
                UIToData(oldobj);
            }

            ShowUI(newobj);
        }


        #region IUIDataConv
        public ConfigData TempData
        {
            get { return _activeCfg; }
        }

        public void UIToData(object data)
        {
            if (_ui_config == null)
            {
                return;
            }

            _ui_config.UIToData(data);

        }
        public void DataToUI(object data)
        {
            if (_ui_config == null)
            {
                return;
            }

            _ui_config.DataToUI(data);
        }
        public void DataToTempData(ConfigDataList lst)
        {
            // Cleared before Init so that its RefreshUI cannot write the previous editor contents
            // into the freshly copied list.
            _ui_config = null;

            _lst_origin = lst;
            _lst_tmp = new ConfigDataList();
            _lst_origin.CloneTo(_lst_tmp);

            uiConfigList1.Init(_lst_tmp);

        }

        public bool TempDataToData()
        {
            // Pending editor edits go into the active entry before the copy back.
            UIToData(_activeCfg);

            _lst_tmp.CloneTo(_lst_origin);
            return true;
        }
        #endregion

        public void WriteToPLC(IXNetConfigReadWrite rw, bool isAll)
        {
            //先更新一下
            UIToData(_activeCfg);

            for (int i = 0; i < _lst_tmp.Count; i++)
            {
                // Entries are compared by reference with the active entry.
                if (isAll || _activeCfg == _lst_tmp[i])
                    (_lst_tmp[i] as XNetworkConfig).Write(rw);
            }
        }

        public void ReadFromPLC(IXNetConfigReadWrite rw, bool isAll)
        {
            for (int i = 0; i < _lst_tmp.Count; i++)
            {
                if (isAll || _activeCfg == _lst_tmp[i])
                    _lst_tmp[i] = XNetworkConfig.Read(rw, _lst_tmp[i].Name);
            }
            ShowUI(_activeCfg);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UIConfig_Network));
            this.panel1 = new Panel();
            this.uiConfig_Network_Modbus1 = new UIConfig_Network_Modbus();
            this.uiConfig_Network_Free1 = new UIConfig_Network_Free();
            this.lblNotice = new Label();
            this.uiConfigList1 = new UIConfigList();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.uiConfig_Network_Modbus1);
            this.panel1.Controls.Add(this.uiConfig_Network_Free1);
            this.panel1.Name = "panel1";
            // 
            // uiConfig_Network_Modbus1
            // 
            resources.ApplyResources(this.uiConfig_Network_Modbus1, "uiConfig_Network_Modbus1");
            this.uiConfig_Network_Modbus1.Name = "uiConfig_Network_Modbus1";
            // 
            // uiConfig_Network_Free1
            // 
            resources.ApplyResources(this.uiConfig_Network_Free1, "uiConfig_Network_Free1");
            this.uiConfig_Network_Free1.Name = "uiConfig_Network_Free1";
            // 
            // lblNotice
            // 
            resources.ApplyResources(this.lblNotice, "lblNotice");
            this.lblNotice.ForeColor = Color.Blue;
            this.lblNotice.Name = "lblNotice";
            // 
            // uiConfigList1
            // 
            resources.ApplyResources(this.uiConfigList1, "uiConfigList1");
            this.uiConfigList1.BackColor = SystemColors.Control;
            this.uiConfigList1.Name = "uiConfigList1";
            // 
            // UIConfig_Network
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblNotice);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.uiConfigList1);
            this.Name = "UIConfig_Network";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
