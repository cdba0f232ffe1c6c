/*
 * Edits a module's filter settings as a byte array, ModuleData.ConfigInfo. InitModuleDataToControl
 * unpacks the bytes into controls, and GatherModuleDataFromControl packs the controls back into
 * bytes. Byte 0 is the algorithm index chosen in combFilterArithmetic. Byte 1 holds the wobble
 * flag and count. Bytes 2–3 and 4–5 hold two little-endian 16-bit parameters whose meaning depends
 * on that algorithm. The combo's selection also decides which of panel1–panel5 is shown;
 * ShowLayout stacks those panels in one spot so only one is visible.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms.Config.Module.ExModule
{
	public class XC_WTM_Form : BaseExModuleForm
	{
		public XC_WTM_Form()
		{
			this.InitializeComponent();
		}

		public override void GatherModuleDataFromControl()
		{
			// While InitModuleDataToControl is loading controls, IsInitTaging is true and this
			// method writes nothing, so half-loaded control values never reach ConfigInfo.
			bool flag = this.IsInitTaging;
			if (!flag)
			{
				this.ModuleData.ConfigInfo[0] = (byte)(int)Utility.GetSelectCombVal(this.combFilterArithmetic);
				byte value = 0;
				ushort num = 0;
				ushort num2 = 0;
				byte b = this.ModuleData.ConfigInfo[0];
				byte b2 = b;
				// Index 0, or any index without a case, leaves both parameters 0, so bytes 2–5 are
				// written as zeros.
				switch (b2)
				{
				case 1:
					num = (ushort)this.num1_Range.Value;
					break;
				case 2:
					num = (ushort)this.num2_SamplingCount.Value;
					num2 = (ushort)this.num2_FilterCount.Value;
					break;
				case 3:
					num = (ushort)this.num3_Range.Value;
					num2 = (ushort)this.num3_ArrayCount.Value;
					break;
				case 4:
					num = (ushort)this.num4_FilterParam.Value;
					break;
				case 5:
					num = (ushort)this.num5_Power.Value;
					num2 = (ushort)this.num5_ArrayCount.Value;
					break;
				}
				// Low byte first: num = 1000 (0x03E8) stores 232 in byte 2 and 3 in byte 3.
				this.ModuleData.ConfigInfo[2] = (byte)(num & byte.MaxValue);
				this.ModuleData.ConfigInfo[3] = (byte)((num >> 8) & byte.MaxValue);
				this.ModuleData.ConfigInfo[4] = (byte)(num2 & byte.MaxValue);
				this.ModuleData.ConfigInfo[5] = (byte)((num2 >> 8) & byte.MaxValue);
				// The checkbox goes to bit 7. The count goes in through SetBits with 0 and 7, and
				// its maximum of 127 keeps it clear of bit 7.
				value = (byte)Utility.SetBit((int)value, this.chkWobble.Checked ? 1 : 0, 7);
				value = (byte)Utility.SetBits((int)value, (int)this.numWobbleCount.Value, 0, 7);
				this.ModuleData.ConfigInfo[1] = value;
			}
		}

		public override void InitModuleDataToControl()
		{
			bool flag = this.ModuleData.ConfigInfo == null;
			if (!flag)
			{
				this.IsInitTaging = true;
				Utility.SetCombSelectIndex(this.combFilterArithmetic, this.ModuleData.ConfigInfo[0]);
				// BitConverter uses the machine's byte order, which matches the low-byte-first
				// packing above on little-endian hardware.
				ushort num = BitConverter.ToUInt16(this.ModuleData.ConfigInfo, 2);
				ushort num2 = BitConverter.ToUInt16(this.ModuleData.ConfigInfo, 4);
				byte b = this.ModuleData.ConfigInfo[0];
				byte b2 = b;
				switch (b2)
				{
				case 1:
					this.num1_Range.Value = (decimal)num;
					break;
				case 2:
					this.num2_SamplingCount.Value = (decimal)((long)((ulong)num));
					this.num2_FilterCount.Value = (decimal)((long)((ulong)num2));
					break;
				case 3:
					this.num3_Range.Value = (decimal)num;
					this.num3_ArrayCount.Value = (decimal)((long)((ulong)num2));
					break;
				case 4:
					this.num4_FilterParam.Value = (decimal)num;
					break;
				case 5:
					this.num5_Power.Value = (decimal)num;
					this.num5_ArrayCount.Value = (decimal)((long)((ulong)num2));
					break;
				}
				// Reads byte 1 with the same bit positions that GatherModuleDataFromControl
				// writes.
				this.chkWobble.Checked = (Utility.GetBit((int)this.ModuleData.ConfigInfo[1], 7) == 1);
				this.numWobbleCount.Value = (decimal)Utility.GetBits(this.ModuleData.ConfigInfo[1], 0, 7);
				// Cleared only after every control is set, so later edits are gathered again.
				this.IsInitTaging = false;
			}
		}

		public override void ShowLayout()
		{
			// All five parameter panels share panel1's Top, so whichever one is visible appears in
			// the same place.
			this.panel5.Top = (this.panel4.Top = (this.panel3.Top = (this.panel2.Top = this.panel1.Top)));
			base.SetClientSizeCore(this.panel1.Width + 50, 190);
		}

		public override void InitControl()
		{
			this.InitcombFilterArithmetic();
		}

		/// <summary>
		/// Fills the combo only once. Each item takes its text from listBox1 and its Value from its
		/// position, so the combo indexes 0–5 line up with the byte 0 codes.
		/// </summary>
		private void InitcombFilterArithmetic()
		{
			ComboBox combFilterArithmetic = this.combFilterArithmetic;
			bool flag = combFilterArithmetic.Items.Count > 0;
			if (!flag)
			{
				combFilterArithmetic.Items.Clear();
				for (int i = 0; i < this.listBox1.Items.Count; i++)
				{
					ItemStruct itemStruct;
					itemStruct.Name = this.listBox1.Items[i].ToString();
					itemStruct.Value = i;
					combFilterArithmetic.Items.Add(itemStruct);
				}
			}
		}

		private void chkWobble_CheckedChanged(object sender, EventArgs e)
		{
			this.numWobbleCount.Enabled = this.chkWobble.Checked;
		}

		/// <summary>
		/// Hides every panel, then shows the one matching the index; index 0 shows none.
		/// </summary>
		private void combFilterArithmetic_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.panel1.Visible = false;
			this.panel2.Visible = false;
			this.panel3.Visible = false;
			this.panel4.Visible = false;
			this.panel5.Visible = false;
			switch (this.combFilterArithmetic.SelectedIndex)
			{
			case 1:
				this.panel1.Visible = true;
				break;
			case 2:
				this.panel2.Visible = true;
				break;
			case 3:
				this.panel3.Visible = true;
				break;
			case 4:
				this.panel4.Visible = true;
				break;
			case 5:
				this.panel5.Visible = true;
				break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(XC_WTM_Form));
			this.gbox8AD = new GroupBox();
			this.listBox1 = new ListBox();
			this.panel6 = new Panel();
			this.chkWobble = new CheckBox();
			this.numWobbleCount = new NumericUpDown();
			this.label10 = new Label();
			this.panel5 = new Panel();
			this.label6 = new Label();
			this.num5_Power = new NumericUpDown();
			this.label9 = new Label();
			this.num5_ArrayCount = new NumericUpDown();
			this.panel4 = new Panel();
			this.num4_FilterParam = new NumericUpDown();
			this.label5 = new Label();
			this.panel3 = new Panel();
			this.label4 = new Label();
			this.num3_Range = new NumericUpDown();
			this.label8 = new Label();
			this.num3_ArrayCount = new NumericUpDown();
			this.panel2 = new Panel();
			this.num2_SamplingCount = new NumericUpDown();
			this.label3 = new Label();
			this.label7 = new Label();
			this.num2_FilterCount = new NumericUpDown();
			this.panel1 = new Panel();
			this.label2 = new Label();
			this.num1_Range = new NumericUpDown();
			this.combFilterArithmetic = new ComboBox();
			this.label1 = new Label();
			this.gbox8AD.SuspendLayout();
			this.panel6.SuspendLayout();
			((ISupportInitialize)this.numWobbleCount).BeginInit();
			this.panel5.SuspendLayout();
			((ISupportInitialize)this.num5_Power).BeginInit();
			((ISupportInitialize)this.num5_ArrayCount).BeginInit();
			this.panel4.SuspendLayout();
			((ISupportInitialize)this.num4_FilterParam).BeginInit();
			this.panel3.SuspendLayout();
			((ISupportInitialize)this.num3_Range).BeginInit();
			((ISupportInitialize)this.num3_ArrayCount).BeginInit();
			this.panel2.SuspendLayout();
			((ISupportInitialize)this.num2_SamplingCount).BeginInit();
			((ISupportInitialize)this.num2_FilterCount).BeginInit();
			this.panel1.SuspendLayout();
			((ISupportInitialize)this.num1_Range).BeginInit();
			base.SuspendLayout();
			this.gbox8AD.AccessibleDescription = null;
			this.gbox8AD.AccessibleName = null;
			componentResourceManager.ApplyResources(this.gbox8AD, "gbox8AD");
			this.gbox8AD.BackgroundImage = null;
			this.gbox8AD.Controls.Add(this.listBox1);
			this.gbox8AD.Controls.Add(this.panel6);
			this.gbox8AD.Controls.Add(this.panel5);
			this.gbox8AD.Controls.Add(this.panel4);
			this.gbox8AD.Controls.Add(this.panel3);
			this.gbox8AD.Controls.Add(this.panel2);
			this.gbox8AD.Controls.Add(this.panel1);
			this.gbox8AD.Controls.Add(this.combFilterArithmetic);
			this.gbox8AD.Controls.Add(this.label1);
			this.gbox8AD.Font = null;
			this.gbox8AD.Name = "gbox8AD";
			this.gbox8AD.TabStop = false;
			this.listBox1.AccessibleDescription = null;
			this.listBox1.AccessibleName = null;
			componentResourceManager.ApplyResources(this.listBox1, "listBox1");
			this.listBox1.BackgroundImage = null;
			this.listBox1.Font = null;
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Items.AddRange(new object[]
			{
				componentResourceManager.GetString("listBox1.Items"),
				componentResourceManager.GetString("listBox1.Items1"),
				componentResourceManager.GetString("listBox1.Items2"),
				componentResourceManager.GetString("listBox1.Items3"),
				componentResourceManager.GetString("listBox1.Items4"),
				componentResourceManager.GetString("listBox1.Items5")
			});
			this.listBox1.Name = "listBox1";
			this.panel6.AccessibleDescription = null;
			this.panel6.AccessibleName = null;
			componentResourceManager.ApplyResources(this.panel6, "panel6");
			this.panel6.BackgroundImage = null;
			this.panel6.Controls.Add(this.chkWobble);
			this.panel6.Controls.Add(this.numWobbleCount);
			this.panel6.Controls.Add(this.label10);
			this.panel6.Font = null;
			this.panel6.Name = "panel6";
			this.chkWobble.AccessibleDescription = null;
			this.chkWobble.AccessibleName = null;
			componentResourceManager.ApplyResources(this.chkWobble, "chkWobble");
			this.chkWobble.BackgroundImage = null;
			this.chkWobble.Font = null;
			this.chkWobble.Name = "chkWobble";
			this.chkWobble.UseVisualStyleBackColor = true;
			this.chkWobble.CheckedChanged += this.chkWobble_CheckedChanged;
			this.numWobbleCount.AccessibleDescription = null;
			this.numWobbleCount.AccessibleName = null;
			componentResourceManager.ApplyResources(this.numWobbleCount, "numWobbleCount");
			this.numWobbleCount.Font = null;
			this.numWobbleCount.Maximum = new decimal(new int[]
			{
				127,
				0,
				0,
				0
			});
			this.numWobbleCount.Name = "numWobbleCount";
			this.label10.AccessibleDescription = null;
			this.label10.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label10, "label10");
			this.label10.Font = null;
			this.label10.Name = "label10";
			this.panel5.AccessibleDescription = null;
			this.panel5.AccessibleName = null;
			componentResourceManager.ApplyResources(this.panel5, "panel5");
			this.panel5.BackgroundImage = null;
			this.panel5.Controls.Add(this.label6);
			this.panel5.Controls.Add(this.num5_Power);
			this.panel5.Controls.Add(this.label9);
			this.panel5.Controls.Add(this.num5_ArrayCount);
			this.panel5.Font = null;
			this.panel5.Name = "panel5";
			this.label6.AccessibleDescription = null;
			this.label6.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label6, "label6");
			this.label6.Font = null;
			this.label6.Name = "label6";
			this.num5_Power.AccessibleDescription = null;
			this.num5_Power.AccessibleName = null;
			componentResourceManager.ApplyResources(this.num5_Power, "num5_Power");
			this.num5_Power.Font = null;
			this.num5_Power.Name = "num5_Power";
			this.label9.AccessibleDescription = null;
			this.label9.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label9, "label9");
			this.label9.Font = null;
			this.label9.Name = "label9";
			this.num5_ArrayCount.AccessibleDescription = null;
			this.num5_ArrayCount.AccessibleName = null;
			componentResourceManager.ApplyResources(this.num5_ArrayCount, "num5_ArrayCount");
			this.num5_ArrayCount.Font = null;
			this.num5_ArrayCount.Name = "num5_ArrayCount";
			this.panel4.AccessibleDescription = null;
			this.panel4.AccessibleName = null;
			componentResourceManager.ApplyResources(this.panel4, "panel4");
			this.panel4.BackgroundImage = null;
			this.panel4.Controls.Add(this.num4_FilterParam);
			this.panel4.Controls.Add(this.label5);
			this.panel4.Font = null;
			this.panel4.Name = "panel4";
			this.num4_FilterParam.AccessibleDescription = null;
			this.num4_FilterParam.AccessibleName = null;
			componentResourceManager.ApplyResources(this.num4_FilterParam, "num4_FilterParam");
			this.num4_FilterParam.Font = null;
			this.num4_FilterParam.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.num4_FilterParam.Name = "num4_FilterParam";
			this.num4_FilterParam.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.label5.AccessibleDescription = null;
			this.label5.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label5, "label5");
			this.label5.Font = null;
			this.label5.Name = "label5";
			this.panel3.AccessibleDescription = null;
			this.panel3.AccessibleName = null;
			componentResourceManager.ApplyResources(this.panel3, "panel3");
			this.panel3.BackgroundImage = null;
			this.panel3.Controls.Add(this.label4);
			this.panel3.Controls.Add(this.num3_Range);
			this.panel3.Controls.Add(this.label8);
			this.panel3.Controls.Add(this.num3_ArrayCount);
			this.panel3.Font = null;
			this.panel3.Name = "panel3";
			this.label4.AccessibleDescription = null;
			this.label4.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label4, "label4");
			this.label4.Font = null;
			this.label4.Name = "label4";
			this.num3_Range.AccessibleDescription = null;
			this.num3_Range.AccessibleName = null;
			componentResourceManager.ApplyResources(this.num3_Range, "num3_Range");
			this.num3_Range.Font = null;
			this.num3_Range.Maximum = new decimal(new int[]
			{
				65535,
				0,
				0,
				0
			});
			this.num3_Range.Name = "num3_Range";
			this.label8.AccessibleDescription = null;
			this.label8.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label8, "label8");
			this.label8.Font = null;
			this.label8.Name = "label8";
			this.num3_ArrayCount.AccessibleDescription = null;
			this.num3_ArrayCount.AccessibleName = null;
			componentResourceManager.ApplyResources(this.num3_ArrayCount, "num3_ArrayCount");
			this.num3_ArrayCount.Font = null;
			this.num3_ArrayCount.Name = "num3_ArrayCount";
			this.panel2.AccessibleDescription = null;
			this.panel2.AccessibleName = null;
			componentResourceManager.ApplyResources(this.panel2, "panel2");
			this.panel2.BackgroundImage = null;
			this.panel2.Controls.Add(this.num2_SamplingCount);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.label7);
			this.panel2.Controls.Add(this.num2_FilterCount);
			this.panel2.Font = null;
			this.panel2.Name = "panel2";
			this.num2_SamplingCount.AccessibleDescription = null;
			this.num2_SamplingCount.AccessibleName = null;
			componentResourceManager.ApplyResources(this.num2_SamplingCount, "num2_SamplingCount");
			this.num2_SamplingCount.Font = null;
			this.num2_SamplingCount.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.num2_SamplingCount.Name = "num2_SamplingCount";
			this.num2_SamplingCount.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label3, "label3");
			this.label3.Font = null;
			this.label3.Name = "label3";
			this.label7.AccessibleDescription = null;
			this.label7.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label7, "label7");
			this.label7.Font = null;
			this.label7.Name = "label7";
			this.num2_FilterCount.AccessibleDescription = null;
			this.num2_FilterCount.AccessibleName = null;
			componentResourceManager.ApplyResources(this.num2_FilterCount, "num2_FilterCount");
			this.num2_FilterCount.Font = null;
			this.num2_FilterCount.Maximum = new decimal(new int[]
			{
				50,
				0,
				0,
				0
			});
			this.num2_FilterCount.Name = "num2_FilterCount";
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			componentResourceManager.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.num1_Range);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			this.num1_Range.AccessibleDescription = null;
			this.num1_Range.AccessibleName = null;
			componentResourceManager.ApplyResources(this.num1_Range, "num1_Range");
			this.num1_Range.Font = null;
			this.num1_Range.Maximum = new decimal(new int[]
			{
				65535,
				0,
				0,
				0
			});
			this.num1_Range.Name = "num1_Range";
			this.combFilterArithmetic.AccessibleDescription = null;
			this.combFilterArithmetic.AccessibleName = null;
			componentResourceManager.ApplyResources(this.combFilterArithmetic, "combFilterArithmetic");
			this.combFilterArithmetic.BackgroundImage = null;
			this.combFilterArithmetic.DropDownStyle = ComboBoxStyle.DropDownList;
			this.combFilterArithmetic.Font = null;
			this.combFilterArithmetic.FormattingEnabled = true;
			this.combFilterArithmetic.Name = "combFilterArithmetic";
			this.combFilterArithmetic.SelectedIndexChanged += this.combFilterArithmetic_SelectedIndexChanged;
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			base.AccessibleDescription = null;
			base.AccessibleName = null;
			componentResourceManager.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			base.Controls.Add(this.gbox8AD);
			this.Font = null;
			base.Icon = null;
			base.Name = "XC_WTM_Form";
			this.gbox8AD.ResumeLayout(false);
			this.gbox8AD.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			((ISupportInitialize)this.numWobbleCount).EndInit();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			((ISupportInitialize)this.num5_Power).EndInit();
			((ISupportInitialize)this.num5_ArrayCount).EndInit();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			((ISupportInitialize)this.num4_FilterParam).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((ISupportInitialize)this.num3_Range).EndInit();
			((ISupportInitialize)this.num3_ArrayCount).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((ISupportInitialize)this.num2_SamplingCount).EndInit();
			((ISupportInitialize)this.num2_FilterCount).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((ISupportInitialize)this.num1_Range).EndInit();
			base.ResumeLayout(false);
		}

		private IContainer components;

		private GroupBox gbox8AD;

		private ComboBox combFilterArithmetic;

		private Label label1;

		private Label label2;

		private NumericUpDown num4_FilterParam;

		private Label label5;

		private NumericUpDown num3_Range;

		private Label label4;

		private NumericUpDown num2_SamplingCount;

		private Label label3;

		private NumericUpDown num1_Range;

		private CheckBox chkWobble;

		private NumericUpDown num5_ArrayCount;

		private Label label9;

		private NumericUpDown num3_ArrayCount;

		private Label label8;

		private NumericUpDown num2_FilterCount;

		private Label label7;

		private NumericUpDown num5_Power;

		private Label label6;

		private Label label10;

		private NumericUpDown numWobbleCount;

		private Panel panel1;

		private Panel panel2;

		private Panel panel3;

		private Panel panel6;

		private Panel panel5;

		private Panel panel4;

		/// <summary>
		/// Holds the six algorithm names from resources. It is used only as the source of the
		/// combo's items.
		/// </summary>
		private ListBox listBox1;
	}
}
