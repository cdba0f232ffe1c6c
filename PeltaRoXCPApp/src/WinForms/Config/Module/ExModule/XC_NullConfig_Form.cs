/*
 * Two configuration pages for expansion modules. XC_NullConfig_Form has no fields, and its three
 * data overrides do nothing. XC_4AD2DA_B_H_Form lays out four analog-input rows (mode, range and
 * filter selectors) and two output rows. InitCfgArray registers those combo boxes in CfgArray.
 * Every SelectedIndexChanged handler calls GatherModuleDataFromControl, so each selection the user
 * makes is copied back to the module at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms.Config.Module.ExModule
{
    /// <summary>
    /// 无配置页面
    /// </summary>
    public	class XC_NullConfig_Form : BaseExModuleForm
    {
        private IContainer components;

        public XC_NullConfig_Form()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 从控件中拷贝数据
        /// </summary>
        public override void GatherModuleDataFromControl()
        {
        }

        /// <summary>
        /// 从模块复制到控件上
        /// </summary>
        public override void InitModuleDataToControl()
        {
        }

        /// <summary>
        /// 初始化控件数据
        /// </summary>
        public override void InitControl()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only sets size and name and adds no controls, so this page shows as an empty 432x273
        /// area.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.ClientSize = new Size(432, 273);
            this.Name = "XC_NullConfig_Form";
            this.ResumeLayout(false);
        }
    }

    public class XC_4AD2DA_B_H_Form : BaseExModuleForm
    {
        private IContainer components;
        private ComboBox combAD1SelMode;
        private GroupBox gbox4AD2DA;
        private ComboBox combAD2SelMode;
        private ComboBox combAD4SelMode;
        private ComboBox combAD3SelMode;
        private ComboBox combAD1Filter;
        private ComboBox combAD2Filter;
        private ComboBox combAD3Filter;
        private ComboBox combAD4Filter;
        private ComboBox combAD1Val;
        private ComboBox combAD2Val;
        private ComboBox combAD4Val;
        private ComboBox combAD3Val;
        private Label label50;
        private Label label51;
        private Label label52;
        private Label label53;
        private Label label66;
        private Label label67;
        private Label label68;
        private Label lbl4AD2DA_AD1;
        private ComboBox combDA2Val;
        private ComboBox combDA1Val;
        private Label lbl4AD2DA_DA2;
        private Label lbl4AD2DA_DA1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label2;
        private Label label1;

        #region 构造数据
        public XC_4AD2DA_B_H_Form()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Builds a new list on each call, so earlier entries are discarded. Each input channel is
        /// registered three times: as a mode-plus-value pair, as a value combo alone, and as a
        /// filter combo. The numeric arguments pair up: AD1/AD2 and AD3/AD4 share the first number,
        /// and their second numbers differ by 4.
        /// </summary>
        public override void InitCfgArray()
        {
            CfgArray = new List<Cfg>();

            //模拟量输入类型
            CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, combAD1SelMode, combAD1Val, 0, 1, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, combAD2SelMode, combAD2Val, 0, 5, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, combAD3SelMode, combAD3Val, 1, 1, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, combAD4SelMode, combAD4Val, 1, 5, 1));

            // The value combos registered again here on their own, with type NULL, are the same
            // controls already paired with the mode selectors above.
            CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, combAD1Val, 0, 0, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, combAD2Val, 0, 4, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, combAD3Val, 1, 0, 1));
            CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, combAD4Val, 1, 4, 1));

            // Filter entries differ from the others by passing 2 as the last argument.
            CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD1Filter, 0, 2, 2));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD2Filter, 0, 6, 2));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD3Filter, 1, 2, 2));
            CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combAD4Filter, 1, 6, 2));

            //模拟量输出类型
            CfgArray.Add(Cfg.Create(Cfg.CombType.Vol2, combDA1Val, 2, 0, 1));
            // Output channels use the Vol2 type and share the first argument 2.
            CfgArray.Add(Cfg.Create(Cfg.CombType.Vol2, combDA2Val, 2, 4, 1));
        }
        #endregion

        #region 事件处理

        /// <summary>
        /// Shared by every value and filter combo. The designer wires it, so selection changes made
        /// during setup also trigger a gather.
        /// </summary>
        private void comb_SelectedIndexChanged(object sender, EventArgs e)
        {
            //从控件拷贝到模块
            GatherModuleDataFromControl();
        }
        /// <summary>
        /// Refills the linked value combo before gathering, so the gather reads from the refreshed
        /// list. It relies on the selector's Tag holding that ComboBox, and this handler does not
        /// set it.
        /// </summary>
        private void combSelMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox b = (ComboBox)sender;
            // Index 0 loads the voltage list. Any other index, including -1 when nothing is
            // selected, loads the current list.
            if (b.SelectedIndex == 0)
            {
                PLCConfigBaseForm.InitVolComb((ComboBox)(b.Tag));
            }
            else
            {
                PLCConfigBaseForm.InitElecComb((ComboBox)(b.Tag));
            }
            //从控件拷贝到模块
            GatherModuleDataFromControl();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places controls in a 5-column, 7-row table: label in column 0, mode in column 1, value
        /// in column 2, and the filter label and combo in columns 3 and 4. The output rows have a
        /// plain label in column 1 instead of a mode selector.
        /// </summary>
        private void InitializeComponent()
        {
            this.combAD1SelMode = new ComboBox();
            this.gbox4AD2DA = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label2 = new Label();
            this.label1 = new Label();
            this.combAD4Filter = new ComboBox();
            this.combAD3Filter = new ComboBox();
            this.combAD2Filter = new ComboBox();
            this.combAD1Filter = new ComboBox();
            this.combAD4SelMode = new ComboBox();
            this.combAD2SelMode = new ComboBox();
            this.combAD3SelMode = new ComboBox();
            this.label50 = new Label();
            this.combAD4Val = new ComboBox();
            this.label51 = new Label();
            this.combAD2Val = new ComboBox();
            this.label52 = new Label();
            this.combAD3Val = new ComboBox();
            this.label53 = new Label();
            this.combAD1Val = new ComboBox();
            this.lbl4AD2DA_AD1 = new Label();
            this.label68 = new Label();
            this.combDA2Val = new ComboBox();
            this.label67 = new Label();
            this.combDA1Val = new ComboBox();
            this.label66 = new Label();
            this.lbl4AD2DA_DA1 = new Label();
            this.lbl4AD2DA_DA2 = new Label();
            this.gbox4AD2DA.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // combAD1SelMode
            // 
            this.combAD1SelMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combAD1SelMode.FormattingEnabled = true;
            this.combAD1SelMode.Location = new Point(62, 3);
            this.combAD1SelMode.Name = "combAD1SelMode";
            this.combAD1SelMode.Size = new Size(54, 20);
            this.combAD1SelMode.TabIndex = 121;
            this.combAD1SelMode.SelectedIndexChanged += new EventHandler(this.combSelMode_SelectedIndexChanged);
            // 
            // gbox4AD2DA
            // 
            this.gbox4AD2DA.Controls.Add(this.tableLayoutPanel1);
            this.gbox4AD2DA.Dock = DockStyle.Fill;
            this.gbox4AD2DA.Location = new Point(0, 0);
            this.gbox4AD2DA.Name = "gbox4AD2DA";
            this.gbox4AD2DA.Size = new Size(432, 264);
            this.gbox4AD2DA.TabIndex = 15;
            this.gbox4AD2DA.TabStop = false;
            this.gbox4AD2DA.Text = "XC-4AD2DA-B-H";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.combAD4Filter, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.combAD3Filter, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.combAD2Filter, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.combAD1Filter, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.combAD4SelMode, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.combAD2SelMode, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.combAD3SelMode, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.combAD1SelMode, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label50, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.combAD4Val, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.label51, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.combAD2Val, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label52, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.combAD3Val, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.label53, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.combAD1Val, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl4AD2DA_AD1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label68, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.combDA2Val, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.label67, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.combDA1Val, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.label66, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbl4AD2DA_DA1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lbl4AD2DA_DA2, 0, 5);
            this.tableLayoutPanel1.Location = new Point(12, 20);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(347, 174);
            this.tableLayoutPanel1.TabIndex = 104;
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.ImeMode = ImeMode.NoControl;
            this.label2.Location = new Point(62, 137);
            this.label2.Name = "label2";
            this.label2.Size = new Size(54, 12);
            this.label2.TabIndex = 106;
            this.label2.Text = "电压:";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.ImeMode = ImeMode.NoControl;
            this.label1.Location = new Point(62, 111);
            this.label1.Name = "label1";
            this.label1.Size = new Size(54, 12);
            this.label1.TabIndex = 105;
            this.label1.Text = "电压:";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // combAD4Filter
            // 
            this.combAD4Filter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combAD4Filter.FormattingEnabled = true;
            this.combAD4Filter.Location = new Point(251, 81);
            this.combAD4Filter.Name = "combAD4Filter";
            this.combAD4Filter.Size = new Size(79, 20);
            this.combAD4Filter.TabIndex = 114;
            this.combAD4Filter.SelectedIndexChanged += new EventHandler(this.comb_SelectedIndexChanged);
            // 
            // combAD3Filter
            // 
            this.combAD3Filter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combAD3Filter.FormattingEnabled = true;
            this.combAD3Filter.Location = new Point(251, 55);
            this.combAD3Filter.Name = "combAD3Filter";
            this.combAD3Filter.Size = new Size(79, 20);
            this.combAD3Filter.TabIndex = 115;
            this.combAD3Filter.SelectedIndexChanged += new EventHandler(this.comb_SelectedIndexChanged);
            // 
            // combAD2Filter
            // 
            this.combAD2Filter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combAD2Filter.FormattingEnabled = true;
            this.combAD2Filter.Location = new Point(251, 29);
            this.combAD2Filter.Name = "combAD2Filter";
            this.combAD2Filter.Size = new Size(79, 20);
            this.combAD2Filter.TabIndex = 116;
            this.combAD2Filter.SelectedIndexChanged += new EventHandler(this.comb_SelectedIndexChanged);
            // 
            // combAD1Filter
            // 
            this.combAD1Filter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combAD1Filter.FormattingEnabled = true;
            this.combAD1Filter.Location = new Point(251, 3);
            this.combAD1Filter.Name = "combAD1Filter";
            this.combAD1Filter.Size = new Size(79, 20);
            this.combAD1Filter.TabIndex = 117;
            this.combAD1Filter.SelectedIndexChanged += new EventHandler(this.comb_SelectedIndexChanged);
            // 
            // combAD4SelMode
            // 
            this.combAD4SelMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combAD4SelMode.FormattingEnabled = true;
            this.combAD4SelMode.Location = new Point(62, 81);
            this.combAD4SelMode.Name = "combAD4SelMode";
            this.combAD4SelMode.Size = new Size(54, 20);
            this.combAD4SelMode.TabIndex = 119;
            this.combAD4SelMode.SelectedIndexChanged += new EventHandler(this.combSelMode_SelectedIndexChanged);
            // 
            // combAD2SelMode
            // 
            this.combAD2SelMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combAD2SelMode.FormattingEnabled = true;
            this.combAD2SelMode.Location = new Point(62, 29);
            this.combAD2SelMode.Name = "combAD2SelMode";
            this.combAD2SelMode.Size = new Size(54, 20);
            this.combAD2SelMode.TabIndex = 120;
            this.combAD2SelMode.SelectedIndexChanged += new EventHandler(this.combSelMode_SelectedIndexChanged);
            // 
            // combAD3SelMode
            // 
            this.combAD3SelMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combAD3SelMode.FormattingEnabled = true;
            this.combAD3SelMode.Location = new Point(62, 55);
            this.combAD3SelMode.Name = "combAD3SelMode";
            this.combAD3SelMode.Size = new Size(54, 20);
            this.combAD3SelMode.TabIndex = 118;
            this.combAD3SelMode.SelectedIndexChanged += new EventHandler(this.combSelMode_SelectedIndexChanged);
            // 
            // label50
            // 
            this.label50.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.label50.AutoSize = true;
            this.label50.ImeMode = ImeMode.NoControl;
            this.label50.Location = new Point(210, 85);
            this.label50.Name = "label50";
            this.label50.Size = new Size(35, 12);
            this.label50.TabIndex = 109;
            this.label50.Text = "滤波:";
            this.label50.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // combAD4Val
            // 
            this.combAD4Val.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combAD4Val.FormattingEnabled = true;
            this.combAD4Val.Location = new Point(122, 81);
            this.combAD4Val.Name = "combAD4Val";
            this.combAD4Val.Size = new Size(82, 20);
            this.combAD4Val.TabIndex = 111;
            this.combAD4Val.SelectedIndexChanged += new EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label51
            // 
            this.label51.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.label51.AutoSize = true;
            this.label51.ImeMode = ImeMode.NoControl;
            this.label51.Location = new Point(210, 59);
            this.label51.Name = "label51";
            this.label51.Size = new Size(35, 12);
            this.label51.TabIndex = 108;
            this.label51.Text = "滤波:";
            this.label51.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // combAD2Val
            // 
            this.combAD2Val.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combAD2Val.FormattingEnabled = true;
            this.combAD2Val.Location = new Point(122, 29);
            this.combAD2Val.Name = "combAD2Val";
            this.combAD2Val.Size = new Size(82, 20);
            this.combAD2Val.TabIndex = 112;
            this.combAD2Val.SelectedIndexChanged += new EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label52
            // 
            this.label52.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.label52.AutoSize = true;
            this.label52.ImeMode = ImeMode.NoControl;
            this.label52.Location = new Point(210, 33);
            this.label52.Name = "label52";
            this.label52.Size = new Size(35, 12);
            this.label52.TabIndex = 107;
            this.label52.Text = "滤波:";
            this.label52.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // combAD3Val
            // 
            this.combAD3Val.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combAD3Val.FormattingEnabled = true;
            this.combAD3Val.Location = new Point(122, 55);
            this.combAD3Val.Name = "combAD3Val";
            this.combAD3Val.Size = new Size(82, 20);
            this.combAD3Val.TabIndex = 110;
            this.combAD3Val.SelectedIndexChanged += new EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label53
            // 
            this.label53.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.label53.AutoSize = true;
            this.label53.ImeMode = ImeMode.NoControl;
            this.label53.Location = new Point(210, 7);
            this.label53.Name = "label53";
            this.label53.Size = new Size(35, 12);
            this.label53.TabIndex = 106;
            this.label53.Text = "滤波:";
            this.label53.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // combAD1Val
            // 
            this.combAD1Val.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combAD1Val.FormattingEnabled = true;
            this.combAD1Val.Location = new Point(122, 3);
            this.combAD1Val.Name = "combAD1Val";
            this.combAD1Val.Size = new Size(82, 20);
            this.combAD1Val.TabIndex = 113;
            this.combAD1Val.SelectedIndexChanged += new EventHandler(this.comb_SelectedIndexChanged);
            // 
            // lbl4AD2DA_AD1
            // 
            this.lbl4AD2DA_AD1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lbl4AD2DA_AD1.AutoSize = true;
            this.lbl4AD2DA_AD1.ImeMode = ImeMode.NoControl;
            this.lbl4AD2DA_AD1.Location = new Point(3, 7);
            this.lbl4AD2DA_AD1.Name = "lbl4AD2DA_AD1";
            this.lbl4AD2DA_AD1.Size = new Size(53, 12);
            this.lbl4AD2DA_AD1.TabIndex = 102;
            this.lbl4AD2DA_AD1.Text = "AD通道1:";
            this.lbl4AD2DA_AD1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label68
            // 
            this.label68.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.label68.AutoSize = true;
            this.label68.ImeMode = ImeMode.NoControl;
            this.label68.Location = new Point(3, 33);
            this.label68.Name = "label68";
            this.label68.Size = new Size(53, 12);
            this.label68.TabIndex = 103;
            this.label68.Text = "AD通道2:";
            this.label68.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // combDA2Val
            // 
            this.combDA2Val.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combDA2Val.FormattingEnabled = true;
            this.combDA2Val.Location = new Point(122, 133);
            this.combDA2Val.Name = "combDA2Val";
            this.combDA2Val.Size = new Size(82, 20);
            this.combDA2Val.TabIndex = 103;
            this.combDA2Val.SelectedIndexChanged += new EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label67
            // 
            this.label67.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.label67.AutoSize = true;
            this.label67.ImeMode = ImeMode.NoControl;
            this.label67.Location = new Point(3, 59);
            this.label67.Name = "label67";
            this.label67.Size = new Size(53, 12);
            this.label67.TabIndex = 104;
            this.label67.Text = "AD通道3:";
            this.label67.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // combDA1Val
            // 
            this.combDA1Val.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combDA1Val.FormattingEnabled = true;
            this.combDA1Val.Items.AddRange(new object[] { "D" });
            this.combDA1Val.Location = new Point(122, 107);
            this.combDA1Val.Name = "combDA1Val";
            this.combDA1Val.Size = new Size(82, 20);
            this.combDA1Val.TabIndex = 102;
            this.combDA1Val.SelectedIndexChanged += new EventHandler(this.comb_SelectedIndexChanged);
            // 
            // label66
            // 
            this.label66.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.label66.AutoSize = true;
            this.label66.ImeMode = ImeMode.NoControl;
            this.label66.Location = new Point(3, 85);
            this.label66.Name = "label66";
            this.label66.Size = new Size(53, 12);
            this.label66.TabIndex = 105;
            this.label66.Text = "AD通道4:";
            this.label66.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl4AD2DA_DA1
            // 
            this.lbl4AD2DA_DA1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lbl4AD2DA_DA1.AutoSize = true;
            this.lbl4AD2DA_DA1.ImeMode = ImeMode.NoControl;
            this.lbl4AD2DA_DA1.Location = new Point(3, 111);
            this.lbl4AD2DA_DA1.Name = "lbl4AD2DA_DA1";
            this.lbl4AD2DA_DA1.Size = new Size(53, 12);
            this.lbl4AD2DA_DA1.TabIndex = 98;
            this.lbl4AD2DA_DA1.Text = "DA通道1";
            this.lbl4AD2DA_DA1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl4AD2DA_DA2
            // 
            this.lbl4AD2DA_DA2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lbl4AD2DA_DA2.AutoSize = true;
            this.lbl4AD2DA_DA2.ImeMode = ImeMode.NoControl;
            this.lbl4AD2DA_DA2.Location = new Point(3, 137);
            this.lbl4AD2DA_DA2.Name = "lbl4AD2DA_DA2";
            this.lbl4AD2DA_DA2.Size = new Size(53, 12);
            this.lbl4AD2DA_DA2.TabIndex = 99;
            this.lbl4AD2DA_DA2.Text = "DA通道2";
            this.lbl4AD2DA_DA2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // XC_4AD2DA_B_H_Form
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.ClientSize = new Size(432, 264);
            this.Controls.Add(this.gbox4AD2DA);
            this.Name = "XC_4AD2DA_B_H_Form";
            this.gbox4AD2DA.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
