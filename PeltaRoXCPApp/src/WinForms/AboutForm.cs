/*
 * Shows a fixed about dialog whose texts come from MultiLanguage.LangAboutForm, with the version
 * read from this assembly's metadata. Its only button is both accept and cancel, so Enter and Esc
 * both close it with OK.
 */
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 关于：程序名、程序集版本、版权、公司与说明
    /// </summary>
    public class AboutForm : Form
    {
        private Label lblProductName;
        private Label lblVersion;
        private Label lblCopyright;
        private Label lblCompanyName;
        private TextBox txtDescription;
        private Button btnOK;

        public AboutForm()
        {
            // The labels and text box are null until InitializeComponent creates them, so this
            // call must come before the texts are set.
            InitializeComponent();
            MultiLanguage.LangAboutFormStruct Lang = MultiLanguage.LangAboutForm;
            Text = Lang.About;
            lblProductName.Text = Lang.ProductName;
            lblVersion.Text = Lang.Version + " " + typeof(AboutForm).Assembly.GetName().Version;
            lblCopyright.Text = Lang.Copyright;
            lblCompanyName.Text = Lang.CompanyName;
            txtDescription.Text = Lang.Description;
        }

        private void InitializeComponent()
        {
            this.lblProductName = new Label();
            this.lblVersion = new Label();
            this.lblCopyright = new Label();
            this.lblCompanyName = new Label();
            this.txtDescription = new TextBox();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // lblProductName
            // 
            this.lblProductName.Location = new Point(12, 12);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new Size(360, 20);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new Point(12, 36);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(360, 20);
            // 
            // lblCopyright
            // 
            this.lblCopyright.Location = new Point(12, 60);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new Size(360, 20);
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.Location = new Point(12, 84);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new Size(360, 20);
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new Point(12, 110);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.ScrollBars = ScrollBars.Vertical;
            this.txtDescription.Size = new Size(360, 100);
            this.txtDescription.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(297, 220);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(384, 255);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblCompanyName);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
