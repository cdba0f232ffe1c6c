/*
 * Lets the user add or change one range of registers whose initial values are set: a register
 * type, a first number and a count. The static thisInitRegVal carries the entry being edited in
 * and the result out. FormClosing checks on OK that the range lies inside one section of the PLC
 * model, then rebuilds the entry. The label under the fields shows the valid range of the chosen
 * type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 增加或修改一个寄存器初始值区域。结果通过静态的 thisInitRegVal 返回（确定后才有效）；
    /// 修改时保留原有的值和注释。
    /// </summary>
    public class EditInitRegRangeForm : BaseDialogForm
    {
        private static MultiLanguage.LangEditInitRegRangeFormStruct Lang = MultiLanguage.LangEditInitRegRangeForm;
        /// <summary>
        /// Must be set by the caller before an edit. It is valid as a result only after an OK
        /// close.
        /// </summary>
        public static InitRegValStruct thisInitRegVal;

        private System.ComponentModel.IContainer components = null;
        private PLC thisPLC;
        private bool IsAdd;
        private ComboBox combRegType;
        private NumericUpDown numBegin;
        private NumericUpDown numCount;
        private Label lblType;
        private Label lblBegin;
        private Label lblCount;
        private Label lblRange;

        public EditInitRegRangeForm(PLC mPLC, bool mIsAdd)
        {
            InitializeComponent();
            thisPLC = mPLC;
            IsAdd = mIsAdd;
            this.Text = IsAdd ? Lang.AddRegInitValRange : Lang.EditRegInitValRange;
            // 可设初始值的寄存器类型：有区段信息的 X..ED
            for (InternalRegTypeEnum t = InternalRegTypeEnum.X; t <= InternalRegTypeEnum.ED; t++)
            {
                ItemStruct item;
                // The SFD type is listed under the label "FD(SFD)".
                item.Name = (t == InternalRegTypeEnum.SFD) ? "FD(SFD)" : t.ToString();
                item.Value = t;
                combRegType.Items.Add(item);
            }
            // Item index = enum value - 1, because the list starts at X. thisPLC is assigned
            // before this point because setting SelectedIndex fires the handler that reads it.
            if (IsAdd)
            {
                combRegType.SelectedIndex = (int)InternalRegTypeEnum.D - 1;
            }
            else
            {
                combRegType.SelectedIndex = (int)thisInitRegVal.InternalRegType - 1;
                numBegin.Value = thisInitRegVal.BeginNum;
                numCount.Value = thisInitRegVal.Num;
            }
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
            this.combRegType = new ComboBox();
            this.numBegin = new NumericUpDown();
            this.numCount = new NumericUpDown();
            this.lblType = new Label();
            this.lblBegin = new Label();
            this.lblCount = new Label();
            this.lblRange = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.numBegin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCount)).BeginInit();
            this.SuspendLayout();
            this.lblType.Location = new Point(12, 17);
            this.lblType.Size = new Size(80, 20);
            this.lblType.Text = "Type";
            this.combRegType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combRegType.Location = new Point(100, 14);
            this.combRegType.Size = new Size(120, 20);
            this.combRegType.SelectedIndexChanged += new EventHandler(this.combRegType_SelectedIndexChanged);
            this.lblBegin.Location = new Point(12, 47);
            this.lblBegin.Size = new Size(80, 20);
            this.lblBegin.Text = MultiLanguage.LangInitRegValForm.Begin;
            this.numBegin.Location = new Point(100, 44);
            this.numBegin.Size = new Size(120, 21);
            this.numBegin.Maximum = 65535;
            this.lblCount.Location = new Point(12, 77);
            this.lblCount.Size = new Size(80, 20);
            this.lblCount.Text = MultiLanguage.LangInitRegValForm.Point;
            this.numCount.Location = new Point(100, 74);
            this.numCount.Size = new Size(120, 21);
            this.numCount.Minimum = 1;
            this.numCount.Maximum = 65535;
            this.lblRange.Location = new Point(12, 107);
            this.lblRange.Size = new Size(270, 40);
            this.ClientSize = new Size(292, 190);
            this.Controls.AddRange(new Control[] { this.lblType, this.combRegType, this.lblBegin, this.numBegin,
                this.lblCount, this.numCount, this.lblRange });
            this.Name = "EditInitRegRangeForm";
            this.FormClosing += new FormClosingEventHandler(this.EditInitRegRangeForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numBegin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCount)).EndInit();
            this.ResumeLayout(false);
        }

        private InternalRegTypeEnum CurRegType
        {
            get { return (InternalRegTypeEnum)((ItemStruct)combRegType.SelectedItem).Value; }
        }

        private void combRegType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The range text shown comes from the PLC model's register info for the selected type.
            lblRange.Text = Lang.Range + ": " + thisPLC.XCRegInfo.GetRegRangeInfo(CurRegType);
        }

        /// <summary>
        /// 区域须整个落在机型的某一区段内（SFD 的编号从 8000 起）
        /// </summary>
        private bool IsInRange(InternalRegTypeEnum t, int Begin, int Count)
        {
            // The section table is indexed by the enum value - 1, the same mapping the combo box
            // uses.
            RegSectionDetailStruct[] detail = thisPLC.XCRegInfo.RegSectionInfo[(int)t - 1].SecDetail;
            if (t == InternalRegTypeEnum.SFD)
            {
                // SFD numbers are shifted down by 8000 before the check, so SFD 8010 is tested as
                // 10.
                Begin -= 8000;
            }
            if (detail == null)
            {
                return false;
            }
            foreach (RegSectionDetailStruct d in detail)
            {
                // The whole range must fall inside a single section. With Begin 100 and Count 50,
                // the last register is 149, and both 100 and 149 must lie within that section's
                // NumMin and NumMax. A range that runs across two neighbouring sections is
                // rejected.
                if (Begin >= d.NumMin && Begin + Count - 1 <= d.NumMax)
                {
                    return true;
                }
            }
            return false;
        }

        private void EditInitRegRangeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                return;
            }
            int Begin = (int)numBegin.Value;
            int Count = (int)numCount.Value;
            if (!IsInRange(CurRegType, Begin, Count))
            {
                Utility.ShowErrMsg(Lang.OverflowRange);
                // Cancelling the close keeps the dialog open so the user can correct the range.
                e.Cancel = true;
                return;
            }
            if (IsAdd)
            {
                thisInitRegVal = new InitRegValStruct();
            }
            // The comment is saved before InitRegVal runs so it can be put back when editing.
            string comment = thisInitRegVal.Comment;
            // InitRegVal 保留已有值（数组按新长度截取或补0），但会清空注释
            thisInitRegVal.InitRegVal(Begin, Count, CurRegType);
            if (!IsAdd)
            {
                thisInitRegVal.Comment = comment;
            }
        }
    }
}
