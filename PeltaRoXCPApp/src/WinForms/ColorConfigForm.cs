/*
 * A single dialog instance edits the shared colour set in AppConfig.AppColor. GetInstance captures
 * that set in the static BackupColor and paints each button with its current colour. A colour
 * button opens the colour dialog, stores the pick in the member chosen by its Tag and reapplies
 * the whole set through AppConfig.SetColor. The default button does the same with the reset
 * values. FormClosing ends the cycle by either writing the set or restoring the backup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using PeltaRo.XCPApp.Common;
using static PeltaRo.XCPApp.XCPLC.LadExpand;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// Colour changes apply to the editor at once. On closing, only OK writes them; any other close
    /// restores the colours saved in GetInstance.
    /// </summary>
    public class ColorConfigForm : BaseDialogForm
    {
        private IContainer components;
        private ColorDialog dlg;
        private Button btnRoot;
        private Button btnUserDefine;
        private Button btnSTL;
        private Button btnFor_Next;
        private Button btnFunc;
        private Button btnInterrupt;
        private Button btnSBlock;
        private Button btnLine;
        private Button btnMonitor;
        private Button btnComment;
        private Button btnDefault;

        #region 单件化
        /// <summary>
        /// Created once; GetInstance never replaces it.
        /// </summary>
        static ColorConfigForm _ColorConfigForm = null;
        /// <summary>
        /// Overwritten by every GetInstance call and read only by FormClosing, so it must be taken
        /// before any click changes AppConfig.AppColor.
        /// </summary>
        static AppConfig.AppColorStruct BackupColor;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Every colour button is wired to btnRoot_Click and tells it which colour it edits through
        /// its Tag string. btnDefault has no Tag and its own handler. Text, size and position come
        /// from the resource file through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorConfigForm));
            this.dlg = new System.Windows.Forms.ColorDialog();
            this.btnRoot = new System.Windows.Forms.Button();
            this.btnUserDefine = new System.Windows.Forms.Button();
            this.btnSTL = new System.Windows.Forms.Button();
            this.btnFor_Next = new System.Windows.Forms.Button();
            this.btnFunc = new System.Windows.Forms.Button();
            this.btnInterrupt = new System.Windows.Forms.Button();
            this.btnSBlock = new System.Windows.Forms.Button();
            this.btnLine = new System.Windows.Forms.Button();
            this.btnMonitor = new System.Windows.Forms.Button();
            this.btnComment = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnRoot
            // 
            this.btnRoot.AccessibleDescription = null;
            this.btnRoot.AccessibleName = null;
            resources.ApplyResources(this.btnRoot, "btnRoot");
            this.btnRoot.BackgroundImage = null;
            this.btnRoot.Font = null;
            this.btnRoot.Name = "btnRoot";
            this.btnRoot.Tag = "0";
            this.btnRoot.UseVisualStyleBackColor = true;
            this.btnRoot.Click += new System.EventHandler(this.btnRoot_Click);
            // 
            // btnUserDefine
            // 
            this.btnUserDefine.AccessibleDescription = null;
            this.btnUserDefine.AccessibleName = null;
            resources.ApplyResources(this.btnUserDefine, "btnUserDefine");
            this.btnUserDefine.BackgroundImage = null;
            this.btnUserDefine.Font = null;
            this.btnUserDefine.Name = "btnUserDefine";
            this.btnUserDefine.Tag = "1";
            this.btnUserDefine.UseVisualStyleBackColor = true;
            this.btnUserDefine.Click += new System.EventHandler(this.btnRoot_Click);
            // 
            // btnSTL
            // 
            this.btnSTL.AccessibleDescription = null;
            this.btnSTL.AccessibleName = null;
            resources.ApplyResources(this.btnSTL, "btnSTL");
            this.btnSTL.BackgroundImage = null;
            this.btnSTL.Font = null;
            this.btnSTL.Name = "btnSTL";
            this.btnSTL.Tag = "3";
            this.btnSTL.UseVisualStyleBackColor = true;
            this.btnSTL.Click += new System.EventHandler(this.btnRoot_Click);
            // 
            // btnFor_Next
            // 
            this.btnFor_Next.AccessibleDescription = null;
            this.btnFor_Next.AccessibleName = null;
            resources.ApplyResources(this.btnFor_Next, "btnFor_Next");
            this.btnFor_Next.BackgroundImage = null;
            this.btnFor_Next.Font = null;
            this.btnFor_Next.Name = "btnFor_Next";
            this.btnFor_Next.Tag = "2";
            this.btnFor_Next.UseVisualStyleBackColor = true;
            this.btnFor_Next.Click += new System.EventHandler(this.btnRoot_Click);
            // 
            // btnFunc
            // 
            this.btnFunc.AccessibleDescription = null;
            this.btnFunc.AccessibleName = null;
            resources.ApplyResources(this.btnFunc, "btnFunc");
            this.btnFunc.BackgroundImage = null;
            this.btnFunc.Font = null;
            this.btnFunc.Name = "btnFunc";
            this.btnFunc.Tag = "5";
            this.btnFunc.UseVisualStyleBackColor = true;
            this.btnFunc.Click += new System.EventHandler(this.btnRoot_Click);
            // 
            // btnInterrupt
            // 
            this.btnInterrupt.AccessibleDescription = null;
            this.btnInterrupt.AccessibleName = null;
            resources.ApplyResources(this.btnInterrupt, "btnInterrupt");
            this.btnInterrupt.BackgroundImage = null;
            this.btnInterrupt.Font = null;
            this.btnInterrupt.Name = "btnInterrupt";
            this.btnInterrupt.Tag = "4";
            this.btnInterrupt.UseVisualStyleBackColor = true;
            this.btnInterrupt.Click += new System.EventHandler(this.btnRoot_Click);
            // 
            // btnSBlock
            // 
            this.btnSBlock.AccessibleDescription = null;
            this.btnSBlock.AccessibleName = null;
            resources.ApplyResources(this.btnSBlock, "btnSBlock");
            this.btnSBlock.BackgroundImage = null;
            this.btnSBlock.Font = null;
            this.btnSBlock.Name = "btnSBlock";
            this.btnSBlock.Tag = "6";
            this.btnSBlock.UseVisualStyleBackColor = true;
            this.btnSBlock.Click += new System.EventHandler(this.btnRoot_Click);
            // 
            // btnLine
            // 
            this.btnLine.AccessibleDescription = null;
            this.btnLine.AccessibleName = null;
            resources.ApplyResources(this.btnLine, "btnLine");
            this.btnLine.BackgroundImage = null;
            this.btnLine.Font = null;
            this.btnLine.ForeColor = System.Drawing.Color.White;
            this.btnLine.Name = "btnLine";
            this.btnLine.Tag = "100";
            this.btnLine.UseVisualStyleBackColor = true;
            this.btnLine.Click += new System.EventHandler(this.btnRoot_Click);
            // 
            // btnMonitor
            // 
            this.btnMonitor.AccessibleDescription = null;
            this.btnMonitor.AccessibleName = null;
            resources.ApplyResources(this.btnMonitor, "btnMonitor");
            this.btnMonitor.BackgroundImage = null;
            this.btnMonitor.Font = null;
            this.btnMonitor.Name = "btnMonitor";
            this.btnMonitor.Tag = "102";
            this.btnMonitor.UseVisualStyleBackColor = true;
            this.btnMonitor.Click += new System.EventHandler(this.btnRoot_Click);
            // 
            // btnComment
            // 
            this.btnComment.AccessibleDescription = null;
            this.btnComment.AccessibleName = null;
            resources.ApplyResources(this.btnComment, "btnComment");
            this.btnComment.BackgroundImage = null;
            this.btnComment.Font = null;
            this.btnComment.Name = "btnComment";
            this.btnComment.Tag = "101";
            this.btnComment.UseVisualStyleBackColor = true;
            this.btnComment.Click += new System.EventHandler(this.btnRoot_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.AccessibleDescription = null;
            this.btnDefault.AccessibleName = null;
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.BackgroundImage = null;
            this.btnDefault.Font = null;
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // ColorConfigForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnMonitor);
            this.Controls.Add(this.btnComment);
            this.Controls.Add(this.btnLine);
            this.Controls.Add(this.btnSBlock);
            this.Controls.Add(this.btnFunc);
            this.Controls.Add(this.btnInterrupt);
            this.Controls.Add(this.btnSTL);
            this.Controls.Add(this.btnFor_Next);
            this.Controls.Add(this.btnUserDefine);
            this.Controls.Add(this.btnRoot);
            this.Font = null;
            this.Icon = null;
            this.Name = "ColorConfigForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ColorConfigForm_FormClosing);
            this.Controls.SetChildIndex(this.btnRoot, 0);
            this.Controls.SetChildIndex(this.btnUserDefine, 0);
            this.Controls.SetChildIndex(this.btnFor_Next, 0);
            this.Controls.SetChildIndex(this.btnSTL, 0);
            this.Controls.SetChildIndex(this.btnInterrupt, 0);
            this.Controls.SetChildIndex(this.btnFunc, 0);
            this.Controls.SetChildIndex(this.btnSBlock, 0);
            this.Controls.SetChildIndex(this.btnLine, 0);
            this.Controls.SetChildIndex(this.btnComment, 0);
            this.Controls.SetChildIndex(this.btnMonitor, 0);
            this.Controls.SetChildIndex(this.btnDefault, 0);
            this.ResumeLayout(false);
        }

        public static ColorConfigForm GetInstance()
        {
            if (_ColorConfigForm == null)
            {
                _ColorConfigForm = new ColorConfigForm();
            }
            // The backup is taken on every call, so a cancel returns to the colours in use when
            // the dialog was last opened.
            BackupColor = AppConfig.AppColor;
            // A reused instance may still show colours from a cancelled session, and repainting
            // here brings the buttons back to the current set.
            _ColorConfigForm.GetColor();
            return _ColorConfigForm;
        }

        private ColorConfigForm()
        {
            InitializeComponent();
        }
        #endregion

        #region 窗口事件

        private void ColorConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any result but OK counts as a cancel, including closing from the title bar.
            if (this.DialogResult != DialogResult.OK)
            {
                // Assigning the backup alone changes nothing on screen, so SetColor applies the
                // restored set again.
                AppConfig.AppColor = BackupColor;
                AppConfig.SetColor(AppConfig.AppColor);
            }
            else
            {
                // Only the store is written here, because each change was already applied through
                // SetColor when it was made.
                AppConfig.AppColor.Write();
            }
        }

        private void btnRoot_Click(object sender, EventArgs e)
        {
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // A button's Tag picks the colour. Values 0 to 6 map to ExpandTypeEnum; 100, 101
                // and 102 are Line, Comment and Monitor. Every button using this handler needs a
                // numeric Tag.
                int type = int.Parse((sender as Button).Tag.ToString());
                // For example, btnSTL has Tag "3". It matches none of 100 to 102, so it goes to
                // the default branch and is cast to ExpandTypeEnum, where value 3 must be STL for
                // the STL colour to change.
                switch (type)
                {
                    case 100:
                        AppConfig.AppColor.Line = dlg.Color;
                        break;
                    case 101:
                        AppConfig.AppColor.Comment = dlg.Color;
                        break;
                    case 102:
                        AppConfig.AppColor.Monitor = dlg.Color;
                        break;
                    default:
                        // A Tag with no matching member changes no stored colour, but the button
                        // still takes the picked colour.
                        switch ((ExpandTypeEnum)type)
                        {
                            case ExpandTypeEnum.Root:
                                AppConfig.AppColor.Root = dlg.Color;
                                break;
                            case ExpandTypeEnum.UserDefine:
                                AppConfig.AppColor.UserDefine = dlg.Color;
                                break;
                            case ExpandTypeEnum.For_Next:
                                AppConfig.AppColor.For_Next = dlg.Color;
                                break;
                            case ExpandTypeEnum.STL:
                                AppConfig.AppColor.STL = dlg.Color;
                                break;
                            case ExpandTypeEnum.Interrupt:
                                AppConfig.AppColor.Interrupt = dlg.Color;
                                break;
                            case ExpandTypeEnum.Func:
                                AppConfig.AppColor.Func = dlg.Color;
                                break;
                            case ExpandTypeEnum.SBlock:
                                AppConfig.AppColor.SBlock = dlg.Color;
                                break;
                        }
                        break;
                }
                (sender as Button).BackColor = dlg.Color;
            }
            // The colours are reapplied even if the colour dialog was cancelled.
            AppConfig.SetColor(AppConfig.AppColor);
        }

        /// <summary>
        /// Copies the current colours onto the buttons. GetInstance and the reset both rely on it
        /// to keep the buttons in step.
        /// </summary>
        private void GetColor()
        {
            btnRoot.BackColor = AppConfig.AppColor.Root;
            btnUserDefine.BackColor = AppConfig.AppColor.UserDefine;
            btnFor_Next.BackColor = AppConfig.AppColor.For_Next;
            btnSTL.BackColor = AppConfig.AppColor.STL;
            btnInterrupt.BackColor = AppConfig.AppColor.Interrupt;
            btnFunc.BackColor = AppConfig.AppColor.Func;
            btnSBlock.BackColor = AppConfig.AppColor.SBlock;

            // These three colours have no ExpandTypeEnum member and are reached through Tags 100
            // (Line), 101 (Comment) and 102 (Monitor) in btnRoot_Click.
            btnLine.BackColor = AppConfig.AppColor.Line;
            btnComment.BackColor = AppConfig.AppColor.Comment;
            btnMonitor.BackColor = AppConfig.AppColor.Monitor;

        }
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // A reset applies at once but is saved only if the dialog closes with OK.
            AppConfig.AppColor.SetToDefault();
            // The buttons are repainted from the reset values before those values are applied, so
            // the dialog and the display agree.
            GetColor();
            AppConfig.SetColor(AppConfig.AppColor);
        }
        #endregion
    }
}
