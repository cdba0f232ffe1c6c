/*
 * Lets the user edit one FreeCommItem as either a data item (a constant or a register) or a
 * checkout item. GetInstance reuses a single form and stores the item and the send flag in static
 * fields. Those fields must be set before the form loads, because Load calls InitControl, which
 * copies the item into the controls. combSel decides which of the two overlapping group boxes is
 * shown. Closing with OK runs GetValue, which writes the controls back into the item, and then
 * runs the item's Check; if Check fails, the close is cancelled.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC.CfgFuncB;
using PeltaRo.XCPApp.Common;


namespace  PeltaRo.XCPApp.XCPLC.CfgFuncBlock
{
    public partial class EditT_COMMForm : BaseDialogForm
    {
        /// <summary>
        /// The item being edited. GetValue assigns its properties directly, and InitControl reads
        /// from it.
        /// </summary>
        public static FreeCommItem thisFreeCommItem;
        private static EditT_COMMForm _EditT_COMMForm = null;
        private static bool IsClose = false;
        /// <summary>
        /// When true, the constant data is typed into txtData. When false, only a length is chosen
        /// and GetValue makes the data a quoted run of 'a' characters.
        /// </summary>
        private static bool IsSend;

        /// <summary>
        /// A new form is built only when none exists or the last one was disposed. The item and the
        /// flag are replaced on every call.
        /// </summary>
        public static EditT_COMMForm GetInstance(FreeCommItem mFreeCommItem,bool mIsSend)
        {
            if (_EditT_COMMForm == null || _EditT_COMMForm.IsDisposed)
            {
                _EditT_COMMForm = new EditT_COMMForm();
            }
            thisFreeCommItem = mFreeCommItem;
            IsSend = mIsSend;
            
            return _EditT_COMMForm;
        }

        private EditT_COMMForm()
        {
            InitializeComponent();
        }

        private void EditT_COMMForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK is validated. Any other result closes without writing back.
            if (this.DialogResult == DialogResult.OK)
            {
                // GetValue runs before Check, so the item already holds the new values even when
                // validation fails and the dialog stays open.
                GetValue();

                string Mess;
                if (!thisFreeCommItem.Check(out Mess))
                {
                    if (thisFreeCommItem.Type == CommItemTypeEnum.Const)
                    {
                        // For constant items, the txtData tooltip text is added to the error as
                        // input guidance.
                        Mess=Mess+"\r\n"+toolTip1.GetToolTip(txtData);
                    }
                    Utility.ShowErrMsg(Mess);
                    e.Cancel = true;
                }
            }
        }

        private void GetValue()
        {

            // Index 0 is a data item and index 1 is a checkout item, matching how InitControl sets
            // combSel.
            if (combSel.SelectedIndex == 0)
            {
                if (rdoConst.Checked)
                {
                    thisFreeCommItem.Type = CommItemTypeEnum.Const;
                }
                else
                {
                    thisFreeCommItem.Type = CommItemTypeEnum.Reg;
                }
                if (thisFreeCommItem.Type == CommItemTypeEnum.Const)
                {
                    if (IsSend)
                    {
                        thisFreeCommItem.Data = txtData.Text;
                    }
                    else
                    {
                        // For example, a length of 3 gives the five characters "aaa", quotes
                        // included.
                        thisFreeCommItem.Data = string.Format("\"{0}\"", new string('a', (int)numConstLen.Value));
                    }
                    // Register fields are cleared so a constant item carries no register bytes.
                    thisFreeCommItem.Reg = "";
                    thisFreeCommItem.RegByteCount = 0;
                }
                else
                {
                    thisFreeCommItem.Data = "";
                    thisFreeCommItem.Reg = txtReg.Text;
                    thisFreeCommItem.RegByteCount = (int)numRegLen.Value;
                }
            }
            else if (combSel.SelectedIndex == 1)
            {
                thisFreeCommItem.Type = CommItemTypeEnum.Checkout;
                // The designer checks rdoSUM by default. A new checkout object replaces the old
                // one each time, and the register and length are then set on it.
                if (rdoSUM.Checked)
                {
                    thisFreeCommItem.CheckoutItem = new SUMCheckout();
                }
                else if (rdoLRC.Checked)
                {
                    thisFreeCommItem.CheckoutItem = new LRCCheckout();
                }
                else if (rdoCRC.Checked)
                {
                    thisFreeCommItem.CheckoutItem = new CRCCheckout();
                }
                else if (rdoBCC.Checked)
                {
                    thisFreeCommItem.CheckoutItem = new BCCCheckout();
                }
                thisFreeCommItem.CheckoutItem.CheckReg = txtCheckReg.Text;
                thisFreeCommItem.CheckoutItem.CheckLen = (int)numCheck.Value;
            }
            

        }

        private void combSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The two group boxes sit at the same spot, so exactly one of them is visible.
            gboxData.Visible = (combSel.SelectedIndex == 0);
            gboxCheck.Visible =  !gboxData.Visible ;
             
        }

        private void InitControl()
        {
            try
            {
                gboxData.Left = gboxCheck.Left;
                gboxData.Top = gboxCheck.Top;
                // Setting SelectedIndex raises combSel_SelectedIndexChanged, which sets the group
                // visibility.
                combSel.SelectedIndex = (thisFreeCommItem.Type == CommItemTypeEnum.Checkout ? 1 : 0);

                // Receive mode shows the length picker; send mode shows the data text box.
                numConstLen.Visible = !IsSend;
                label1.Visible = !IsSend;
                txtData.Visible = IsSend;

                if (thisFreeCommItem.Type == CommItemTypeEnum.Checkout)
                {
                    tabControl1.SelectedIndex = 1;
                    if (thisFreeCommItem.CheckoutItem is SUMCheckout)
                    {
                        rdoSUM.Checked = true;
                    }
                    else if (thisFreeCommItem.CheckoutItem is LRCCheckout)
                    {
                        rdoLRC.Checked = true;
                    }
                    else if (thisFreeCommItem.CheckoutItem is CRCCheckout)
                    {
                        rdoCRC.Checked = true;
                    }
                    else if (thisFreeCommItem.CheckoutItem is BCCCheckout)
                    {
                        rdoBCC.Checked = true;
                    }
                    txtCheckReg.Text = thisFreeCommItem.CheckoutItem.CheckReg;
                    numCheck.Value = thisFreeCommItem.CheckoutItem.CheckLen;
                }
                else
                {
                    tabControl1.SelectedIndex = 0;
                    // A Const item with no register bytes selects rdoConst. Otherwise rdoReg is
                    // checked only when the type is Reg.
                    if (thisFreeCommItem.RegByteCount == 0
                        && thisFreeCommItem.Type == CommItemTypeEnum.Const)
                    {
                        rdoConst.Checked = true;
                    }
                    else
                    {
                        rdoReg.Checked = (thisFreeCommItem.Type == CommItemTypeEnum.Reg);
                    }

                    

                    txtData.Text = thisFreeCommItem.Data;
                    int count = thisFreeCommItem.GetTotalByteCount();
                    // numConstLen only accepts 1 to 128, so a count of 0 is skipped. A count above
                    // 128 throws, and the empty catch then skips the rest of the setup.
                    if (count > 0)
                    {
                        numConstLen.Value = count;
                    }                   

                    txtReg.Text = thisFreeCommItem.Reg;
                    // A byte count of 0 is shown as 1, the control's minimum.
                    if (thisFreeCommItem.RegByteCount == 0)
                    {
                        numRegLen.Value = 1;
                    }
                    else
                    {
                        numRegLen.Value = thisFreeCommItem.RegByteCount;
                    }

                }


               
                
            }
            catch (Exception)
            { }
        }

        private void EditT_COMMForm_Load(object sender, EventArgs e)
        {
            InitControl();
        }

        private void rdoConst_CheckedChanged(object sender, EventArgs e)
        {
            // Only rdoConst is wired to this handler. Unchecking it when rdoReg is picked raises
            // the same event, so one handler covers both buttons.
            numConstLen.Enabled = rdoConst.Checked;
            txtData.Enabled = rdoConst.Checked;

            txtReg.Enabled = !rdoConst.Checked;
            numRegLen.Enabled = !rdoConst.Checked;
        }

        private void numConstLen_ValueChanged(object sender, EventArgs e)
        {
            // For a non-constant item, txtData gets a quoted placeholder of the chosen length. For
            // example, 2 gives "aa" with its quotes.
            if (thisFreeCommItem.Type != CommItemTypeEnum.Const)
            {
                txtData.Text = "\"" + new string('a', (int)numConstLen.Value) + "\"";
            }
            
        }
        
    }
}
