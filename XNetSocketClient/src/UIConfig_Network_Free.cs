/*
 * Two WinForms editors of a port's settings: the free-format one lays out port and baud-rate rows,
 * and the Modbus one adds a station row under them. DataToUI fills the fields from an
 * XNetworkConfig and UIToData writes back the baud rate and station. The port is never written
 * back by UIToData; picking another port only raises NameChanged, and the name it answers is
 * shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XNetSocketClient
{
    /// <summary>
    /// Editor of a free-format port: its port and baud rate.
    /// </summary>
    public class UIConfig_Network_Free : UserControl, IUIDataConv
    {
        /// <summary>
        /// Raised when another port is picked; answers the name that stands, the old one when the
        /// new one is refused.
        /// </summary>
        public event Func<string, string> NameChanged;

        protected ComboBox cmbComNum;
        protected NumericUpDown numBaudRate;

        public UIConfig_Network_Free()
        {
            InitializeComponent();
        }

        public virtual void DataToUI(object data)
        {
            XNetworkConfig cfg = (XNetworkConfig)data;
            // When this differs from the port shown, SelectedIndexChanged fires, so NameChanged is
            // raised while the editor is being filled.
            cmbComNum.SelectedItem = cfg.ComNum;
            // NumericUpDown throws on a value outside 300..115200, so a stored baud rate outside
            // that range fails here.
            numBaudRate.Value = cfg.BaudRate;
        }

        public virtual void UIToData(object data)
        {
            ((XNetworkConfig)data).BaudRate = (int)numBaudRate.Value;
        }

        private void cmbComNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (NameChanged != null)
                cmbComNum.SelectedItem = NameChanged((string)cmbComNum.SelectedItem);
        }

        /// <summary>
        /// A label and its field on the given row.
        /// </summary>
        protected void AddRow(int row, string text, Control field)
        {
            Label label = new Label();
            // Rows are 30 pixels apart and the label sits 3 pixels below its field: row 2 puts the
            // label at y 71 and the field at y 68.
            label.Location = new Point(8, 11 + row * 30);
            label.AutoSize = true;
            label.Text = text;
            field.Location = new Point(100, 8 + row * 30);
            field.Size = new Size(120, 21);
            this.Controls.Add(label);
            this.Controls.Add(field);
        }

        private void InitializeComponent()
        {
            this.cmbComNum = new ComboBox();
            this.numBaudRate = new NumericUpDown();
            this.SuspendLayout();
            // 
            // cmbComNum
            // 
            this.cmbComNum.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbComNum.Items.AddRange(XNetConfigParams.SupportComNum.Keys);
            this.cmbComNum.Name = "cmbComNum";
            this.cmbComNum.SelectedIndexChanged += new EventHandler(this.cmbComNum_SelectedIndexChanged);
            // 
            // numBaudRate
            // 
            this.numBaudRate.Minimum = 300;
            this.numBaudRate.Maximum = 115200;
            this.numBaudRate.Name = "numBaudRate";
            // 
            // UIConfig_Network_Free
            // 
            this.AddRow(0, "Port", this.cmbComNum);
            this.AddRow(1, "Baud rate", this.numBaudRate);
            this.Name = "UIConfig_Network_Free";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Editor of a Modbus port: the free-format editor's fields and the station number.
    /// </summary>
    public class UIConfig_Network_Modbus : UIConfig_Network_Free
    {
        private NumericUpDown numStation;

        public UIConfig_Network_Modbus()
        {
            this.numStation = new NumericUpDown();
            this.numStation.Minimum = 1;
            this.numStation.Maximum = 254;
            this.numStation.Name = "numStation";
            // The base constructor has already built rows 0 and 1, so the station takes row 2.
            this.AddRow(2, "Station", this.numStation);
            this.Name = "UIConfig_Network_Modbus";
        }

        public override void DataToUI(object data)
        {
            base.DataToUI(data);
            // A stored station outside 1..254 throws here, as NumericUpDown refuses values beyond
            // its range.
            numStation.Value = ((XNetworkConfig_Modbus)data).Station;
        }

        public override void UIToData(object data)
        {
            base.UIToData(data);
            ((XNetworkConfig_Modbus)data).Station = (int)numStation.Value;
        }
    }
}
