/*
 * Base configuration form for a module: a subclass fills CfgArray in InitCfgArray and supplies the
 * ConfigData byte array, and the base moves values between that array and the Cfg entries.
 * InitControl must run first, because it builds CfgArray and calls InitComb on each entry; the
 * other two methods throw while CfgArray is null. InitModuleDataToControl hands ConfigData to each
 * entry's SetCombIndex, while GatherModuleDataFromControl zeroes ConfigData and has each entry's
 * GetValue write into it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms.Config.Module
{
    /// <summary>
    /// 所有 模塊 配置窗口的 基類
    /// </summary>
    public class BaseModuleForm : Form
    {
        private System.ComponentModel.IContainer components;
        protected List<Cfg> CfgArray;
        /// <summary>
        /// Set only during InitModuleDataToControl's loop, so a gather call made while entries are
        /// being set returns without clearing ConfigData.
        /// </summary>
        protected bool IsInitTaging = false;//當前實在 初始化

        public BaseModuleForm()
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 273);
            this.Name = "BaseConfigModuleForm";
            this.ResumeLayout(false);
        }


        /// <summary>
        /// 需要 外部對象 返回相應的配置數據
        /// </summary>
        public virtual byte[] ConfigData { get { MessageBox.Show("need override"); return null; } }


        /// <summary>
        /// 初始化  CFG  控制項對應數組
        /// </summary>
        public virtual void InitCfgArray()
        {
        }

        public virtual void ShowLayout()
        {
        }

        /// <summary>
        /// 把內部控制項屬性 合併到 配置數據
        /// </summary>
        public virtual void GatherModuleDataFromControl()
        {
            if (CfgArray == null)
            {
                throw new Exception("Config Array is not init");
            }
            //通過 CfgArray 區分控制項的 內容
            if (IsInitTaging)
            {
                return;
            }
            // Every byte is cleared first, so any bit no Cfg entry writes ends up zero; ConfigData
            // is read again on each pass, so a subclass getter has to return the same array every
            // time for the writes to land in one place.
            for (int i = 0; i < this.ConfigData.Length; i++)
            {
                ConfigData[i] = 0;
            }
            for (int i = 0; i < CfgArray.Count; i++)
            {
                CfgArray[i].GetValue(ConfigData);
            }
        }

        /// <summary>
        /// 把配置數據初始化到內部控制項屬性
        /// </summary>
        public virtual void InitModuleDataToControl()
        {
            if (CfgArray == null)
            {
                throw new Exception("Config Array is not init");
            }
            IsInitTaging = true;
            for (int i = 0; i < CfgArray.Count; i++)
            {
                CfgArray[i].SetCombIndex(ConfigData);
            }
            IsInitTaging = false;
        }

        /// <summary>
        /// 窗口初始化   配置控制項
        /// </summary>
        public virtual void InitControl()
        {
            // Runs before the null check, so a subclass that fills CfgArray here passes it.
            InitCfgArray();
            if (CfgArray == null)
            {
                throw new Exception("Config Array is not init");
            }
            for (int i = 0; i < CfgArray.Count; i++)
            {
                CfgArray[i].InitComb();
            }
        }

    }
}
