/*
 * Loads the model table once and shares it across all callers, then uses it three ways: looking up
 * a model by series and model number, choosing a PLC's model from the firmware it reports, and
 * letting the user pick a model in a tree. GetInstance rebinds the single cached dialog to the
 * given PLC and rebuilds the tree on every call. The dialog writes the choice into the PLC's
 * SelInfo only on OK, while SelectPLCVerInfo writes FWInfo and SelInfo directly and then calls
 * DllIniFile.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// PLC机型选择。机型表为机型目录下的 SerialModel.xml(List&lt;PLCSelStruct&gt;的XML)，
    /// 每个机型的数据在 机型目录\系列名\机型名\ 下。
    /// </summary>
    public class SerialSelForm : Form
    {
        private static SerialSelForm _SerialSelForm;
        private static List<PLCSelStruct> _Models;
        private PLC thisPLC;

        private Label lblPLCModelNow;
        private TreeView treeModel;
        private TextBox txtInfo;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>机型表，首次使用时读入；文件不存在时为空表</summary>
        private static List<PLCSelStruct> Models
        {
            get
            {
                if (_Models == null)
                {
                    // The list starts empty, so a read that leaves it untouched still gives a
                    // usable table; the result is cached for the rest of the run, so later changes
                    // to the file are not seen.
                    object o = new List<PLCSelStruct>();
                    Utility.ReadObjectFromTextXMLFile(ref o, Utility.Path_SerialFolder + "SerialModel.xml");
                    _Models = (List<PLCSelStruct>)o;
                }
                return _Models;
            }
        }

        public static SerialSelForm GetInstance(PLC mPLC)
        {
            if (_SerialSelForm == null || _SerialSelForm.IsDisposed)
            {
                _SerialSelForm = new SerialSelForm();
            }
            _SerialSelForm.thisPLC = mPLC;
            _SerialSelForm.InitTree();
            return _SerialSelForm;
        }

        private SerialSelForm()
        {
            InitializeComponent();
            Text = MultiLanguage.LangSerialSelForm.SelPLCModelNow;
        }

        /// <summary>按系列号、机型号查机型；表中没有时返回空的PLCSelStruct(名称为null)</summary>
        public static PLCSelStruct GetSerialModelInfo(int SerialNo, int ModelNo)
        {
            // A linear search; when keys are duplicated, the first entry wins.
            foreach (PLCSelStruct m in Models)
            {
                if (m.SerialNo == SerialNo && m.ModelNo == ModelNo)
                {
                    return m;
                }
            }
            return new PLCSelStruct();
        }

        /// <summary>
        /// 按连接的PLC选择机型并加载机型数据。PLC的机型不在表中时返回false；
        /// 读不到PLC时保留原机型，没有则用表中第一个机型。
        /// </summary>
        public static bool SelectPLCVerInfo(PLC mPLC)
        {
            PLCFWInfoStruct FWInfo;
            if (mPLC.Comms.GetPLCVerInfo(out FWInfo) == ErrCodeEnum.OK)
            {
                // The firmware info is stored even when its model is unknown, and returning false
                // skips DllIniFile.
                mPLC.VerInfo.FWInfo = FWInfo;
                PLCSelStruct sel = GetSerialModelInfo(FWInfo.CurFWSerialNo, FWInfo.CurFWModelNo);
                if (sel.ModelName == null)
                {
                    return false;
                }
                mPLC.VerInfo.SelInfo = sel;
            }
            else if (mPLC.VerInfo.SelInfo.ModelName == null && Models.Count > 0)
            {
                // If the table is empty and no model was chosen before, nothing is assigned, but
                // DllIniFile still runs and true is returned.
                mPLC.VerInfo.SelInfo = Models[0];
            }
            mPLC.DllIniFile();
            return true;
        }

        /// <summary>系列为父节点、机型为子节点，选中PLC当前的机型</summary>
        private void InitTree()
        {
            // The caption follows the firmware the PLC last reported, while the highlighted node
            // follows SelInfo, so the two can differ.
            PLCSelStruct now = GetSerialModelInfo(thisPLC.VerInfo.FWInfo.CurFWSerialNo, thisPLC.VerInfo.FWInfo.CurFWModelNo);
            lblPLCModelNow.Text = now.ModelName == null ? MultiLanguage.LangSerialSelForm.NoConnectPLCNow
                : MultiLanguage.LangSerialSelForm.PLCModelNow + now.UserSeeModelName;
            treeModel.Nodes.Clear();
            foreach (PLCSelStruct m in Models)
            {
                // Series nodes are keyed by SerialName, so the models of one series gather under
                // one parent in any table order; series nodes get no Tag.
                TreeNode serial = treeModel.Nodes[m.SerialName] ?? treeModel.Nodes.Add(m.SerialName, m.UserSeeSeriesName);
                TreeNode model = serial.Nodes.Add(m.ModelName, m.UserSeeModelName);
                model.Tag = m;
                if (m.SerialNo == thisPLC.VerInfo.SelInfo.SerialNo && m.ModelNo == thisPLC.VerInfo.SelInfo.ModelNo)
                {
                    // If several entries match, the last one stays selected.
                    treeModel.SelectedNode = model;
                }
            }
            treeModel.ExpandAll();
            // Called directly for the case where no node matches, because AfterSelect then does
            // not run.
            ShowSelInfo();
        }

        private void ShowSelInfo()
        {
            // Only model nodes carry a PLCSelStruct in Tag, so selecting a series node disables OK
            // and clears the text.
            bool IsModel = treeModel.SelectedNode != null && treeModel.SelectedNode.Tag != null;
            btnOK.Enabled = IsModel;
            txtInfo.Text = IsModel ? ((PLCSelStruct)treeModel.SelectedNode.Tag).FWVerMes + "\r\n" + ((PLCSelStruct)treeModel.SelectedNode.Tag).GetInfo() : "";
        }

        private void treeModel_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowSelInfo();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // SelectedNode is a model node here because OK is enabled only for model nodes;
            // setting DialogResult closes a modal showing.
            thisPLC.VerInfo.SelInfo = (PLCSelStruct)treeModel.SelectedNode.Tag;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblPLCModelNow = new Label();
            this.treeModel = new TreeView();
            this.txtInfo = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblPLCModelNow
            // 
            this.lblPLCModelNow.Location = new Point(12, 9);
            this.lblPLCModelNow.Name = "lblPLCModelNow";
            this.lblPLCModelNow.Size = new Size(420, 20);
            // 
            // treeModel
            // 
            this.treeModel.HideSelection = false;
            this.treeModel.Location = new Point(12, 32);
            this.treeModel.Name = "treeModel";
            this.treeModel.Size = new Size(200, 240);
            this.treeModel.AfterSelect += new TreeViewEventHandler(this.treeModel_AfterSelect);
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new Point(222, 32);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.Size = new Size(210, 240);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(276, 282);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(357, 282);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // SerialSelForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(444, 317);
            this.Controls.Add(this.lblPLCModelNow);
            this.Controls.Add(this.treeModel);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerialSelForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
