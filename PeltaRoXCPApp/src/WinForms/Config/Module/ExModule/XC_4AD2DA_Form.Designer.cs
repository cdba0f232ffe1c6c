namespace PeltaRo.XCPApp.WinForms.Config.Module.ExModule
{
	partial class XC_4AD2DA_Form
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox gbox4AD2DA;
		private System.Windows.Forms.Panel panel4AD2DA_AD;
		private System.Windows.Forms.ComboBox comb4AD2DA_AD1SelMode;
		private System.Windows.Forms.ComboBox comb4AD2DA_AD2SelMode;
		private System.Windows.Forms.ComboBox comb4AD2DA_AD4SelMode;
		private System.Windows.Forms.ComboBox comb4AD2DA_AD3SelMode;
		private System.Windows.Forms.ComboBox comb4AD2DA_AD1Filter;
		private System.Windows.Forms.ComboBox comb4AD2DA_AD2Filter;
		private System.Windows.Forms.ComboBox comb4AD2DA_AD3Filter;
		private System.Windows.Forms.ComboBox comb4AD2DA_AD4Filter;
		private System.Windows.Forms.ComboBox comb4AD2DA_AD1Val;
		private System.Windows.Forms.ComboBox comb4AD2DA_AD2Val;
		private System.Windows.Forms.ComboBox comb4AD2DA_AD4Val;
		private System.Windows.Forms.ComboBox comb4AD2DA_AD3Val;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.Label label67;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.Label lbl4AD2DA_AD1;
		private System.Windows.Forms.Panel panel4AD2DA_DA;
		private System.Windows.Forms.Panel panel4DA;
		private System.Windows.Forms.ComboBox comb4AD2DA_DA4SelMode;
		private System.Windows.Forms.ComboBox comb4AD2DA_DA3SelMode;
		private System.Windows.Forms.ComboBox comb4AD2DA_DA4Val;
		private System.Windows.Forms.ComboBox comb4AD2DA_DA3Val;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.ComboBox comb4AD2DA_DA2SelMode;
		private System.Windows.Forms.ComboBox comb4AD2DA_DA1SelMode;
		private System.Windows.Forms.ComboBox comb4AD2DA_DA2Val;
		private System.Windows.Forms.ComboBox comb4AD2DA_DA1Val;
		private System.Windows.Forms.Label lbl4AD2DA_DA2;
		private System.Windows.Forms.Label lbl4AD2DA_DA1;
		
		/// <summary>
		/// Disposing resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private void InitSelectCombo(System.ComponentModel.ComponentResourceManager resources, System.Windows.Forms.ComboBox comb, string name, System.EventHandler handler)
		{
			resources.ApplyResources(comb, name);
			comb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comb.FormattingEnabled = true;
			comb.Name = name;
			comb.SelectedIndexChanged += handler;
		}
		
		private void InitLabel(System.ComponentModel.ComponentResourceManager resources, System.Windows.Forms.Label label, string name)
		{
			resources.ApplyResources(label, name);
			label.Name = name;
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XC_4AD2DA_Form));
			this.gbox4AD2DA = new System.Windows.Forms.GroupBox();
			this.panel4AD2DA_AD = new System.Windows.Forms.Panel();
			this.comb4AD2DA_AD1SelMode = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_AD2SelMode = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_AD4SelMode = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_AD3SelMode = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_AD1Filter = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_AD2Filter = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_AD3Filter = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_AD4Filter = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_AD1Val = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_AD2Val = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_AD4Val = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_AD3Val = new System.Windows.Forms.ComboBox();
			this.label50 = new System.Windows.Forms.Label();
			this.label51 = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.label66 = new System.Windows.Forms.Label();
			this.label67 = new System.Windows.Forms.Label();
			this.label68 = new System.Windows.Forms.Label();
			this.lbl4AD2DA_AD1 = new System.Windows.Forms.Label();
			this.panel4AD2DA_DA = new System.Windows.Forms.Panel();
			this.panel4DA = new System.Windows.Forms.Panel();
			this.comb4AD2DA_DA4SelMode = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_DA3SelMode = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_DA4Val = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_DA3Val = new System.Windows.Forms.ComboBox();
			this.label48 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.comb4AD2DA_DA2SelMode = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_DA1SelMode = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_DA2Val = new System.Windows.Forms.ComboBox();
			this.comb4AD2DA_DA1Val = new System.Windows.Forms.ComboBox();
			this.lbl4AD2DA_DA2 = new System.Windows.Forms.Label();
			this.lbl4AD2DA_DA1 = new System.Windows.Forms.Label();
			this.gbox4AD2DA.SuspendLayout();
			this.panel4AD2DA_AD.SuspendLayout();
			this.panel4AD2DA_DA.SuspendLayout();
			this.panel4DA.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbox4AD2DA
			// 
			resources.ApplyResources(this.gbox4AD2DA, "gbox4AD2DA");
			this.gbox4AD2DA.Controls.Add(this.panel4AD2DA_AD);
			this.gbox4AD2DA.Controls.Add(this.panel4AD2DA_DA);
			this.gbox4AD2DA.Name = "gbox4AD2DA";
			this.gbox4AD2DA.TabStop = false;
			// 
			// panel4AD2DA_AD
			// 
			resources.ApplyResources(this.panel4AD2DA_AD, "panel4AD2DA_AD");
			this.panel4AD2DA_AD.Controls.Add(this.comb4AD2DA_AD1SelMode);
			this.panel4AD2DA_AD.Controls.Add(this.comb4AD2DA_AD2SelMode);
			this.panel4AD2DA_AD.Controls.Add(this.comb4AD2DA_AD4SelMode);
			this.panel4AD2DA_AD.Controls.Add(this.comb4AD2DA_AD3SelMode);
			this.panel4AD2DA_AD.Controls.Add(this.comb4AD2DA_AD1Filter);
			this.panel4AD2DA_AD.Controls.Add(this.comb4AD2DA_AD2Filter);
			this.panel4AD2DA_AD.Controls.Add(this.comb4AD2DA_AD3Filter);
			this.panel4AD2DA_AD.Controls.Add(this.comb4AD2DA_AD4Filter);
			this.panel4AD2DA_AD.Controls.Add(this.comb4AD2DA_AD1Val);
			this.panel4AD2DA_AD.Controls.Add(this.comb4AD2DA_AD2Val);
			this.panel4AD2DA_AD.Controls.Add(this.comb4AD2DA_AD4Val);
			this.panel4AD2DA_AD.Controls.Add(this.comb4AD2DA_AD3Val);
			this.panel4AD2DA_AD.Controls.Add(this.label50);
			this.panel4AD2DA_AD.Controls.Add(this.label51);
			this.panel4AD2DA_AD.Controls.Add(this.label52);
			this.panel4AD2DA_AD.Controls.Add(this.label53);
			this.panel4AD2DA_AD.Controls.Add(this.label66);
			this.panel4AD2DA_AD.Controls.Add(this.label67);
			this.panel4AD2DA_AD.Controls.Add(this.label68);
			this.panel4AD2DA_AD.Controls.Add(this.lbl4AD2DA_AD1);
			this.panel4AD2DA_AD.Name = "panel4AD2DA_AD";
			// 
			// input channel combos
			// 
			InitSelectCombo(resources, this.comb4AD2DA_AD1SelMode, "comb4AD2DA_AD1SelMode", new System.EventHandler(this.comb4AD2DA_SelectedIndexChanged));
			InitSelectCombo(resources, this.comb4AD2DA_AD2SelMode, "comb4AD2DA_AD2SelMode", new System.EventHandler(this.comb4AD2DA_SelectedIndexChanged));
			InitSelectCombo(resources, this.comb4AD2DA_AD4SelMode, "comb4AD2DA_AD4SelMode", new System.EventHandler(this.comb4AD2DA_SelectedIndexChanged));
			InitSelectCombo(resources, this.comb4AD2DA_AD3SelMode, "comb4AD2DA_AD3SelMode", new System.EventHandler(this.comb4AD2DA_SelectedIndexChanged));
			InitSelectCombo(resources, this.comb4AD2DA_AD1Filter, "comb4AD2DA_AD1Filter", new System.EventHandler(this.comb4AD2DA_AD1Val_SelectedIndexChanged));
			InitSelectCombo(resources, this.comb4AD2DA_AD2Filter, "comb4AD2DA_AD2Filter", new System.EventHandler(this.comb4AD2DA_AD1Val_SelectedIndexChanged));
			InitSelectCombo(resources, this.comb4AD2DA_AD3Filter, "comb4AD2DA_AD3Filter", new System.EventHandler(this.comb4AD2DA_AD1Val_SelectedIndexChanged));
			InitSelectCombo(resources, this.comb4AD2DA_AD4Filter, "comb4AD2DA_AD4Filter", new System.EventHandler(this.comb4AD2DA_AD1Val_SelectedIndexChanged));
			InitSelectCombo(resources, this.comb4AD2DA_AD1Val, "comb4AD2DA_AD1Val", new System.EventHandler(this.comb4AD2DA_AD1Val_SelectedIndexChanged));
			InitSelectCombo(resources, this.comb4AD2DA_AD2Val, "comb4AD2DA_AD2Val", new System.EventHandler(this.comb4AD2DA_AD1Val_SelectedIndexChanged));
			InitSelectCombo(resources, this.comb4AD2DA_AD4Val, "comb4AD2DA_AD4Val", new System.EventHandler(this.comb4AD2DA_AD1Val_SelectedIndexChanged));
			InitSelectCombo(resources, this.comb4AD2DA_AD3Val, "comb4AD2DA_AD3Val", new System.EventHandler(this.comb4AD2DA_AD1Val_SelectedIndexChanged));
			// 
			// input channel labels
			// 
			InitLabel(resources, this.label50, "label50");
			InitLabel(resources, this.label51, "label51");
			InitLabel(resources, this.label52, "label52");
			InitLabel(resources, this.label53, "label53");
			InitLabel(resources, this.label66, "label66");
			InitLabel(resources, this.label67, "label67");
			InitLabel(resources, this.label68, "label68");
			InitLabel(resources, this.lbl4AD2DA_AD1, "lbl4AD2DA_AD1");
			// 
			// panel4AD2DA_DA
			// 
			resources.ApplyResources(this.panel4AD2DA_DA, "panel4AD2DA_DA");
			this.panel4AD2DA_DA.Controls.Add(this.panel4DA);
			this.panel4AD2DA_DA.Controls.Add(this.comb4AD2DA_DA2SelMode);
			this.panel4AD2DA_DA.Controls.Add(this.comb4AD2DA_DA1SelMode);
			this.panel4AD2DA_DA.Controls.Add(this.comb4AD2DA_DA2Val);
			this.panel4AD2DA_DA.Controls.Add(this.comb4AD2DA_DA1Val);
			this.panel4AD2DA_DA.Controls.Add(this.lbl4AD2DA_DA2);
			this.panel4AD2DA_DA.Controls.Add(this.lbl4AD2DA_DA1);
			this.panel4AD2DA_DA.Name = "panel4AD2DA_DA";
			// 
			// panel4DA
			// 
			resources.ApplyResources(this.panel4DA, "panel4DA");
			this.panel4DA.Controls.Add(this.comb4AD2DA_DA4SelMode);
			this.panel4DA.Controls.Add(this.comb4AD2DA_DA3SelMode);
			this.panel4DA.Controls.Add(this.comb4AD2DA_DA4Val);
			this.panel4DA.Controls.Add(this.comb4AD2DA_DA3Val);
			this.panel4DA.Controls.Add(this.label48);
			this.panel4DA.Controls.Add(this.label49);
			this.panel4DA.Name = "panel4DA";
			// 
			// output channel combos
			// 
			InitSelectCombo(resources, this.comb4AD2DA_DA4SelMode, "comb4AD2DA_DA4SelMode", new System.EventHandler(this.comb4AD2DA_SelectedIndexChanged));
			this.comb4AD2DA_DA3SelMode.Items.AddRange(new object[] {
			resources.GetString("comb4AD2DA_DA3SelMode.Items")});
			InitSelectCombo(resources, this.comb4AD2DA_DA3SelMode, "comb4AD2DA_DA3SelMode", new System.EventHandler(this.comb4AD2DA_SelectedIndexChanged));
			InitSelectCombo(resources, this.comb4AD2DA_DA4Val, "comb4AD2DA_DA4Val", new System.EventHandler(this.comb4AD2DA_AD1Val_SelectedIndexChanged));
			this.comb4AD2DA_DA3Val.Items.AddRange(new object[] {
			resources.GetString("comb4AD2DA_DA3Val.Items")});
			InitSelectCombo(resources, this.comb4AD2DA_DA3Val, "comb4AD2DA_DA3Val", new System.EventHandler(this.comb4AD2DA_AD1Val_SelectedIndexChanged));
			InitLabel(resources, this.label48, "label48");
			InitLabel(resources, this.label49, "label49");
			InitSelectCombo(resources, this.comb4AD2DA_DA2SelMode, "comb4AD2DA_DA2SelMode", new System.EventHandler(this.comb4AD2DA_SelectedIndexChanged));
			this.comb4AD2DA_DA1SelMode.Items.AddRange(new object[] {
			resources.GetString("comb4AD2DA_DA1SelMode.Items")});
			InitSelectCombo(resources, this.comb4AD2DA_DA1SelMode, "comb4AD2DA_DA1SelMode", new System.EventHandler(this.comb4AD2DA_SelectedIndexChanged));
			InitSelectCombo(resources, this.comb4AD2DA_DA2Val, "comb4AD2DA_DA2Val", new System.EventHandler(this.comb4AD2DA_AD1Val_SelectedIndexChanged));
			this.comb4AD2DA_DA1Val.Items.AddRange(new object[] {
			resources.GetString("comb4AD2DA_DA1Val.Items")});
			InitSelectCombo(resources, this.comb4AD2DA_DA1Val, "comb4AD2DA_DA1Val", new System.EventHandler(this.comb4AD2DA_AD1Val_SelectedIndexChanged));
			InitLabel(resources, this.lbl4AD2DA_DA2, "lbl4AD2DA_DA2");
			InitLabel(resources, this.lbl4AD2DA_DA1, "lbl4AD2DA_DA1");
			// 
			// XC_4AD2DA_Form
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.gbox4AD2DA);
			this.Icon = null;
			this.Name = "XC_4AD2DA_Form";
			this.gbox4AD2DA.ResumeLayout(false);
			this.panel4AD2DA_AD.ResumeLayout(false);
			this.panel4AD2DA_AD.PerformLayout();
			this.panel4AD2DA_DA.ResumeLayout(false);
			this.panel4AD2DA_DA.PerformLayout();
			this.panel4DA.ResumeLayout(false);
			this.panel4DA.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
