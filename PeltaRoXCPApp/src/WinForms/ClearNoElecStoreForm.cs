/*
 * Lets the user pick which hold-memory areas of the PLC to clear, and clears them when the dialog
 * closes with OK. GetInstance keeps one live form. The Load handler rebuilds the checked list from
 * the designer's resource captions and two HoldMem words. The ItemCheck handler keeps the last
 * entry, which carries HoldMemEnum.All, in step with the others. FormClosing then sends a single
 * ClearHoldMem call for All, or one call per checked entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms
{
    public class ClearNoElecStoreForm : BaseDialogForm
    {
        private PLC thisPLC;
        private static ClearNoElecStoreForm _ClearNoElecStoreForm;
        /// <summary>
        /// Holds the captions read from the designer-filled list before the first Load clears it.
        /// Later loads reuse them, because by then the list holds ItemStruct entries instead of the
        /// resource strings.
        /// </summary>
        private string[] tmpName;

        /// <summary>
        /// Returns the live form, creating a new one only when none exists or the previous one was
        /// disposed. While the old form lives, the PLC passed on a later call is ignored.
        /// </summary>
        public static ClearNoElecStoreForm GetInstance(PLC mPLC)
        {
            if ((_ClearNoElecStoreForm == null) || (_ClearNoElecStoreForm.IsDisposed))
            {
                _ClearNoElecStoreForm = new ClearNoElecStoreForm(mPLC);
            }
            return _ClearNoElecStoreForm;
        }

        private ClearNoElecStoreForm(PLC mPLC)
        {
            InitializeComponent();
            this.thisPLC = mPLC;
        }

        private void SetAllChecked(CheckState t)
        {
            // Stops before the last entry, the All entry, because the CheckedListBox applies that
            // entry's new state itself after the ItemCheck handler returns.
            for (int i = 0; i < chkLstBox.Items.Count - 1; i++)
            {
                chkLstBox.SetItemCheckState(i, t);
            }
        }

        private void chkLstBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The handler detaches itself while it changes other entries, because
            // SetItemCheckState raises ItemCheck again and would re-enter this handler.
            chkLstBox.ItemCheck -= new ItemCheckEventHandler(chkLstBox_ItemCheck);
            if (e.Index == chkLstBox.Items.Count - 1)
            {
                SetAllChecked(e.NewValue);
            }
            else if (e.NewValue == CheckState.Unchecked)
            {
                chkLstBox.SetItemCheckState(chkLstBox.Items.Count - 1, e.NewValue);
            }
            chkLstBox.ItemCheck += new ItemCheckEventHandler(chkLstBox_ItemCheck);
        }

        private void ClearNoElecStoreForm_Load(object sender, EventArgs e)
        {
            // ItemStruct is a value type, since it is assigned field by field without new. Each
            // Add below therefore boxes a separate copy, so reusing this variable does not change
            // entries already added.
            ItemStruct item;
            bool IsNoTMem = false;
            bool IsNoCMem = false;

            if (tmpName == null)
            {
                tmpName = new string[chkLstBox.Items.Count];
                for (int i = 0; i < tmpName.Length; i++)
                {
                    tmpName[i] = chkLstBox.Items[i].ToString();
                }
            }

            // A HoldMem word equal to 65535 sets the matching flag. The flag swaps the single T
            // entry for the designer captions at indices 6 to 12, or the single C entry for those
            // at 13 to 17.
            if ((ushort)thisPLC.Data.HoldMem[2] == 65535)
            {
                IsNoTMem = true;
            }
            if ((ushort)thisPLC.Data.HoldMem[3] == 65535)
            {
                IsNoCMem = true;
            }

            chkLstBox.Items.Clear();

            //D,M,T,C,S,ED
            item.Name = "D";
            item.Value = HoldMemEnum.D;
            chkLstBox.Items.Add(item);
            item.Name = "M";
            item.Value = HoldMemEnum.M;
            chkLstBox.Items.Add(item);
            if (!IsNoTMem)
            {
                item.Name = "T";
                item.Value = HoldMemEnum.T;
                chkLstBox.Items.Add(item);
            }
            if (!IsNoCMem)
            {
                item.Name = "C";
                item.Value = HoldMemEnum.C;
                chkLstBox.Items.Add(item);
            }
            item.Name = "S";
            item.Value = HoldMemEnum.S;
            chkLstBox.Items.Add(item);
            item.Name = "ED";
            item.Value = HoldMemEnum.ED;
            chkLstBox.Items.Add(item);

            // Example: with HoldMem[2] at 65535 and HoldMem[3] not, the list becomes D, M, C, S,
            // ED, seven entries valued 6 to 12, then All, 13 entries in total. Each enum value is
            // taken directly from its caption index.
            if (IsNoTMem)
            {
                for (int i = 6; i <= 12; i++)
                {
                    item.Name = tmpName[i];
                    item.Value = (HoldMemEnum)i;
                    chkLstBox.Items.Add(item);
                }
            }

            if (IsNoCMem)
            {
                for (int i = 13; i <= 17; i++)
                {
                    item.Name = tmpName[i];
                    item.Value = (HoldMemEnum)i;
                    chkLstBox.Items.Add(item);
                }
            }

            // The final caption goes last with HoldMemEnum.All. The ItemCheck and FormClosing
            // handlers identify All only by this last position.
            item.Name = tmpName[tmpName.Length - 1];
            item.Value = HoldMemEnum.All;
            chkLstBox.Items.Add(item);
           
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClearNoElecStoreForm));
            this.chkLstBox = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // chkLstBox
            // 
            this.chkLstBox.AccessibleDescription = null;
            this.chkLstBox.AccessibleName = null;
            resources.ApplyResources(this.chkLstBox, "chkLstBox");
            this.chkLstBox.BackgroundImage = null;
            this.chkLstBox.CheckOnClick = true;
            this.chkLstBox.Font = null;
            this.chkLstBox.FormattingEnabled = true;
            this.chkLstBox.Items.AddRange(new object[] {
            resources.GetString("chkLstBox.Items"),
            resources.GetString("chkLstBox.Items1"),
            resources.GetString("chkLstBox.Items2"),
            resources.GetString("chkLstBox.Items3"),
            resources.GetString("chkLstBox.Items4"),
            resources.GetString("chkLstBox.Items5"),
            resources.GetString("chkLstBox.Items6"),
            resources.GetString("chkLstBox.Items7"),
            resources.GetString("chkLstBox.Items8"),
            resources.GetString("chkLstBox.Items9"),
            resources.GetString("chkLstBox.Items10"),
            resources.GetString("chkLstBox.Items11"),
            resources.GetString("chkLstBox.Items12"),
            resources.GetString("chkLstBox.Items13"),
            resources.GetString("chkLstBox.Items14"),
            resources.GetString("chkLstBox.Items15"),
            resources.GetString("chkLstBox.Items16"),
            resources.GetString("chkLstBox.Items17"),
            resources.GetString("chkLstBox.Items18"),
            resources.GetString("chkLstBox.Items19"),
            resources.GetString("chkLstBox.Items20")});
            this.chkLstBox.MultiColumn = true;
            this.chkLstBox.Name = "chkLstBox";
            this.chkLstBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkLstBox_ItemCheck);
            // 
            // ClearNoElecStoreForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.chkLstBox);
            this.Font = null;
            this.Icon = null;
            this.Name = "ClearNoElecStoreForm";
            this.Load += new System.EventHandler(this.ClearNoElecStoreForm_Load);
            this.FormClosing += new FormClosingEventHandler(ClearNoElecStoreForm_FormClosing);
            this.Controls.SetChildIndex(this.chkLstBox, 0);
            this.ResumeLayout(false);

        }

        void ClearNoElecStoreForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing runs only when the dialog was accepted. BtnOK stays disabled and the wait
            // cursor is shown while the ClearHoldMem calls run.
            if (DialogResult == DialogResult.OK)
            {
                BtnOK.Enabled = false;
                System.Windows.Forms.Application.UseWaitCursor = true;
                //全部掉电保存数据
                if (chkLstBox.CheckedItems.IndexOf(chkLstBox.Items[chkLstBox.Items.Count - 1]) > -1)
                {
                    thisPLC.ClearHoldMem(HoldMemEnum.All);
                }
                else
                {
                    int i;
                    ItemStruct item;
                    foreach (object obj in chkLstBox.CheckedItems)
                    {
                        i = chkLstBox.Items.IndexOf(obj);
                        // The last entry is skipped here, so All is never sent alongside single
                        // areas.
                        if (i != chkLstBox.Items.Count - 1)
                        {
                            item = (ItemStruct)chkLstBox.Items[i];
                            thisPLC.ClearHoldMem((HoldMemEnum)item.Value);
                        }
                    }
                }
                BtnOK.Enabled = true;
                System.Windows.Forms.Application.UseWaitCursor = false;
            }
        }

        #endregion

        #endregion
        private System.Windows.Forms.CheckedListBox chkLstBox;
    }
}
