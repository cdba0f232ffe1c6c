/*
 * Blank configuration page for MA modules. InitCfgArray leaves CfgArray empty, so nothing is
 * bound. The form shows only an untitled group box filling its 376x184 client area.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms.Config.Module.MAModule
{
    /// <summary>
    /// 无配置页面
    /// </summary>
    public class MA_NoConfigForm : BaseMAModuleForm
    {
        private IContainer components;
        private GroupBox groupBox1;

        public MA_NoConfigForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A new empty list on each call replaces any previous entries.
        /// </summary>
        public override void InitCfgArray()
        {
            CfgArray = new List<Cfg>();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(376, 184);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // MA_NoConfigForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.ClientSize = new Size(376, 184);
            this.Controls.Add(this.groupBox1);
            this.Name = "MA_NoConfigForm";
            this.ResumeLayout(false);
        }
    }
}
