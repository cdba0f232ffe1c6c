/*
 * Provides a fixed-size modal dialog base with OK and Cancel buttons whose DialogResult values
 * close the dialog. Before first display, OnLoad moves bottom-anchored controls and both buttons
 * against the final client size, then re-enables forms embedded in the dialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 对话框基类：右下角的确定、取消按钮。派生窗体在 FormClosing 中按 DialogResult 决定保存或放弃。
    /// </summary>
    public class BaseDialogForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        protected Button BtnOK;
        protected Button BtnCancel;

        public BaseDialogForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Mono 在 ResumeLayout(false) 时按当前位置重算锚定距离，派生窗体在 InitializeComponent 中改大小后
        /// 底部的按钮留在原处：显示前把只锚定底边的控件放到底边，确定、取消放到右下角。
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                // Only controls anchored to Bottom and not to Top are moved; a control anchored to
                // both stretches and is left where it is.
                if ((c.Anchor & (AnchorStyles.Top | AnchorStyles.Bottom)) == AnchorStyles.Bottom)
                {
                    // Example: a 23-pixel button in a client area 273 high gets Top = 273 - 23 -
                    // 10 = 240, its designer position.
                    c.Top = this.ClientSize.Height - c.Height - 10;
                }
            }
            this.BtnCancel.Left = this.ClientSize.Width - this.BtnCancel.Width - 10;
            // With a 292-wide client area, Cancel gets Left 292 - 75 - 10 = 207 and OK 207 - 75 -
            // 8 = 124, OK 8 pixels left of Cancel.
            this.BtnOK.Left = this.BtnCancel.Left - this.BtnOK.Width - 8;
            // Mono 的 ShowDialog 禁用所有已打开的窗体，也包括放在本对话框中的页面窗体：重新启用它们
            foreach (Form f in Application.OpenForms)
            {
                // A TopLevelControl equal to this dialog means the form is embedded as a child
                // inside it rather than being a separate window.
                if (f != this && f.TopLevelControl == this)
                {
                    f.Enabled = true;
                }
            }
            base.OnLoad(e);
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
            this.BtnOK = new Button();
            this.BtnCancel = new Button();
            this.SuspendLayout();
            // 
            // BtnOK
            // 
            this.BtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BtnOK.DialogResult = DialogResult.OK;
            this.BtnOK.Location = new Point(124, 240);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new Size(75, 23);
            this.BtnOK.TabIndex = 100;
            this.BtnOK.Text = "OK";
            this.BtnOK.UseVisualStyleBackColor = true;
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BtnCancel.DialogResult = DialogResult.Cancel;
            this.BtnCancel.Location = new Point(207, 240);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new Size(75, 23);
            this.BtnCancel.TabIndex = 101;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // BaseDialogForm
            // 
            this.AcceptButton = this.BtnOK;
            this.CancelButton = this.BtnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 273);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.BtnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseDialogForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
