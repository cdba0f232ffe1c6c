/*
 * Edits a frequency inverter step. SetValue loads the step's FreqConvConfig into the station and
 * port spinners, the run-command radio panel and the parameter grid. GetValue writes them back
 * into Item.FreqConv and rebuilds the parameter list from the grid rows, in their order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC.CfgFuncB;

namespace PeltaRo.XCPApp.XCPLC.SequenceBlock
{
    /// <summary>
    /// 变频器步的编辑窗口：站号、通信口、运行命令(写2000H)和读写参数表。
    /// A parameter value that starts with a digit, '-' or 'H' is a constant, anything else is a
    /// local register.
    /// </summary>
    public class FreqConvItemForm : BaseUserSBlockItemForm
    {
        private const string Read = "Read";
        private const string Write = "Write";

        private Label lblStation;
        private Label lblCom;
        private NumericUpDown numStation;
        private NumericUpDown numCom;
        private Panel pnlWrite;
        private DataGridView DG;
        private Button btnAdd;
        private Button btnDelete;

        public FreqConvItemForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblStation = new Label();
            this.lblCom = new Label();
            this.numStation = new NumericUpDown();
            this.numCom = new NumericUpDown();
            this.pnlWrite = new Panel();
            this.DG = new DataGridView();
            this.btnAdd = new Button();
            this.btnDelete = new Button();
            DataGridViewComboBoxColumn colType = new DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();
            this.SuspendLayout();
            this.lblInst.Visible = false;
            this.txtInst.Visible = false;
            this.lblStation.Location = new System.Drawing.Point(12, 69);
            this.lblStation.Size = new System.Drawing.Size(90, 20);
            this.lblStation.Text = "Station";
            this.numStation.Location = new System.Drawing.Point(105, 66);
            this.numStation.Size = new System.Drawing.Size(70, 21);
            this.numStation.Maximum = 255;
            this.lblCom.Location = new System.Drawing.Point(200, 69);
            this.lblCom.Size = new System.Drawing.Size(90, 20);
            this.lblCom.Text = MultiLanguage.LangT_COMMForm.Com;
            this.numCom.Location = new System.Drawing.Point(295, 66);
            this.numCom.Size = new System.Drawing.Size(70, 21);
            this.numCom.Minimum = 1;
            this.numCom.Maximum = 5;
            this.pnlWrite.Location = new System.Drawing.Point(105, 93);
            this.pnlWrite.Size = new System.Drawing.Size(300, 24);
            string[] WriteVals = new string[] { "", "1", "2", "0" };
            for (int i = 0; i < WriteVals.Length; i++)
            {
                RadioButton rb = new RadioButton();
                rb.Location = new System.Drawing.Point(i * 70, 2);
                rb.Size = new System.Drawing.Size(65, 20);
                rb.Text = WriteVals[i] == "" ? "-" : "K" + WriteVals[i];
                rb.Tag = WriteVals[i];
                this.pnlWrite.Controls.Add(rb);
            }
            colType.Items.AddRange(new object[] { Read, Write });
            colType.HeaderText = "";
            this.DG.Columns.Add(colType);
            this.DG.Columns.Add("RemoteAddr", "Addr (H)");
            this.DG.Columns.Add("Value", "Value");
            this.DG.Columns.Add("Comment", "Comment");
            this.DG.Location = new System.Drawing.Point(12, 123);
            this.DG.Size = new System.Drawing.Size(393, 150);
            this.DG.AllowUserToAddRows = false;
            this.DG.RowHeadersVisible = false;
            this.btnAdd.Location = new System.Drawing.Point(12, 279);
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnDelete.Location = new System.Drawing.Point(93, 279);
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.ClientSize = new System.Drawing.Size(420, 350);
            this.Controls.Add(this.lblStation);
            this.Controls.Add(this.numStation);
            this.Controls.Add(this.lblCom);
            this.Controls.Add(this.numCom);
            this.Controls.Add(this.pnlWrite);
            this.Controls.Add(this.DG);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Name = "FreqConvItemForm";
            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void SetValue()
        {
            base.SetValue();
            FreqConvConfig cfg = thisItem.FreqConv;
            // NumericUpDown throws when a stored station or port lies outside 0–255 or 1–5.
            numStation.Value = cfg.StationNUM;
            numCom.Value = cfg.ComNum;
            cfg.WriteItem.InitControlWriteVal(pnlWrite);
            cfg.DefItems.InitControlVal(DG);
        }

        protected override void GetValue(SequenceBlock.UserBlockItem Item)
        {
            base.GetValue(Item);
            FreqConvConfig cfg = Item.FreqConv;
            cfg.StationNUM = (int)numStation.Value;
            cfg.ComNum = (int)numCom.Value;
            cfg.WriteItem.GetControlWriteVal(pnlWrite);
            cfg.WriteItem.Refresh(true, "", cfg.WriteItem.Item.WriteVal);
            // The list is rebuilt from scratch, so rows deleted in the grid drop out of the
            // config.
            cfg.DefItems.Items = new List<FreqConvItem>();
            foreach (DataGridViewRow row in DG.Rows)
            {
                FreqConvItem fci = new FreqConvItem();
                // The value is trimmed and upper-cased, so " h10 " is taken as "H10".
                string Val = Convert.ToString(row.Cells[2].Value).Trim().ToUpper();
                fci.IsRead = Convert.ToString(row.Cells[0].Value) == Read;
                fci.RemoteAddr = Convert.ToString(row.Cells[1].Value).Trim();
                // Read rows never get a constant. For write rows, "-5" or "H10" is a constant kept
                // in WriteVal, while "D100" goes to LocalAddr, and an empty value leaves both
                // empty.
                fci.IsConst = !fci.IsRead && Val != "" && (char.IsDigit(Val[0]) || Val[0] == '-' || Val[0] == 'H');
                fci.WriteVal = fci.IsConst ? Val : "";
                fci.LocalAddr = fci.IsConst ? "" : Val;
                fci.Comment = Convert.ToString(row.Cells[3].Value);
                cfg.DefItems.Add(fci);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // New rows default to Write, with an empty address, value and comment.
            DG.Rows.Add(Write, "", "", "");
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty.
            if (DG.CurrentRow != null)
                DG.Rows.Remove(DG.CurrentRow);
        }
    }
}
