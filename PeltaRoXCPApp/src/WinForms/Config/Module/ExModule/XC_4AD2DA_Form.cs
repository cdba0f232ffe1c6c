/*
 * Edits an analog expansion module's ConfigInfo bytes through combo boxes, one set per input and
 * output channel. InitControl fills the mode and filter lists. InitModuleDataToControl unpacks
 * ModuleData.ConfigInfo into combo selections, and each selection change calls
 * GatherModuleDataFromControl to pack them back. IsInitTaging is the shared flag that stops
 * packing while loading. ModuleType.Type decides which panels ShowLayout shows and which
 * ConfigInfo index holds the output byte.
 */
using System;
using System.Windows.Forms;

using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms.Config.Module.ExModule
{
	/// <summary>
	/// Description of XC_4AD2DA_Form.
	/// </summary>
	public partial class XC_4AD2DA_Form : BaseExModuleForm
	{
		public XC_4AD2DA_Form()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Packs two channels per byte. The low half holds the first channel: value in bit 0, mode
		/// in bit 1, filter field from bit 2. The high half holds the second: bits 4, 5 and the
		/// field from bit 6. For example, if the first channel's combos give value 1, mode 1 and
		/// filter 2 and the second channel's give 0, the byte is 1 + 2 + 8 = 11.
		/// </summary>
		public override void GatherModuleDataFromControl()
		{
			// Selection changes made during InitModuleDataToControl would otherwise repack
			// ConfigInfo from a half-loaded form.
			if (this.IsInitTaging)
				return;
			byte ch = 0;
			// config ch0
			ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_AD1Val), 0);
			ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_AD1SelMode), 1);
			ch = (byte)Utility.SetBits(ch, Utility.GetSelectCombVal(comb4AD2DA_AD1Filter), 2, 2);
			
			ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_AD2Val), 4);
			ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_AD2SelMode), 5);
			ch = (byte)Utility.SetBits(ch, Utility.GetSelectCombVal(comb4AD2DA_AD2Filter), 6, 2);
			this.ModuleData.ConfigInfo[0] = ch;
			// config ch1
			ch = 0;
			ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_AD3Val), 0);
			ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_AD3SelMode), 1);
			ch = (byte)Utility.SetBits(ch, Utility.GetSelectCombVal(comb4AD2DA_AD3Filter), 2, 2);
			
			ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_AD4Val), 4);
			ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_AD4SelMode), 5);
			ch = (byte)Utility.SetBits(ch, Utility.GetSelectCombVal(comb4AD2DA_AD4Filter), 6, 2);
			this.ModuleData.ConfigInfo[1] = ch;
			// config ch2, ch3
			if (this.ModuleType.Type != PLCExModuleEnum.XC_4AD) {
				// Output channels carry only value and mode bits, so bits 2-3 and 6-7 stay 0.
				ch = 0;
				ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_DA1Val), 0);
				ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_DA1SelMode), 1);

				ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_DA2Val), 4);
				ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_DA2SelMode), 5);
				// Only XC_4AD2DA keeps outputs in a third byte. Every other type that gets here,
				// including XC_2DA, XC_4DA and the XC_8AD types, writes the output byte over index
				// 0 and replaces the input byte packed above.
				if (this.ModuleType.Type == PLCExModuleEnum.XC_4AD2DA) {
					this.ModuleData.ConfigInfo[2] = ch;
				} else {
					this.ModuleData.ConfigInfo[0] = ch;
				}

				// XC_4DA also replaces index 1 with the third and fourth outputs; for other types
				// index 1 keeps the byte packed from the input combos.
				if (this.ModuleType.Type == PLCExModuleEnum.XC_4DA) {
					ch = 0;
					ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_DA3Val), 0);
					ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_DA3SelMode), 1);
					
					ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_DA4Val), 4);
					ch = (byte)Utility.SetBit(ch, Utility.GetSelectCombVal(comb4AD2DA_DA4SelMode), 5);
					this.ModuleData.ConfigInfo[1] = ch;
				}

			}
		}
		
		/// <summary>
		/// Mirrors the bit layout and index choice of GatherModuleDataFromControl, so a change to
		/// one must be matched in the other. Nothing is loaded while ConfigInfo is null.
		/// </summary>
		public override void InitModuleDataToControl()
		{
			if (this.ModuleData.ConfigInfo == null)
				return;
			// Held for the whole load, so each handler's call to GatherModuleDataFromControl
			// returns at once.
			this.IsInitTaging = true;
			byte ch = 0;
			// init ch0
			ch = this.ModuleData.ConfigInfo[0];
			// Each mode is restored before its value because changing a mode selection runs
			// comb4AD2DA_SelectedIndexChanged, which refills the matching value combo.
			Utility.SetCombSelectIndex(comb4AD2DA_AD1SelMode, Utility.GetBit(ch, 1));
			Utility.SetCombSelectIndex(comb4AD2DA_AD1Val, Utility.GetBit(ch, 0));
			Utility.SetCombSelectIndex(comb4AD2DA_AD1Filter, Utility.GetBits(ch, 2, 2));
			Utility.SetCombSelectIndex(comb4AD2DA_AD2SelMode, Utility.GetBit(ch, 5));
			Utility.SetCombSelectIndex(comb4AD2DA_AD2Val, Utility.GetBit(ch, 4));
			Utility.SetCombSelectIndex(comb4AD2DA_AD2Filter, Utility.GetBits(ch, 6, 2));
			// init ch1
			ch = this.ModuleData.ConfigInfo[1];
			Utility.SetCombSelectIndex(comb4AD2DA_AD3SelMode, Utility.GetBit(ch, 1));
			Utility.SetCombSelectIndex(comb4AD2DA_AD3Val, Utility.GetBit(ch, 0));
			Utility.SetCombSelectIndex(comb4AD2DA_AD3Filter, Utility.GetBits(ch, 2, 2));
			Utility.SetCombSelectIndex(comb4AD2DA_AD4SelMode, Utility.GetBit(ch, 5));
			Utility.SetCombSelectIndex(comb4AD2DA_AD4Val, Utility.GetBit(ch, 4));
			Utility.SetCombSelectIndex(comb4AD2DA_AD4Filter, Utility.GetBits(ch, 6, 2));
			// init ch2, ch3
			if (this.ModuleType.Type != PLCExModuleEnum.XC_4AD) {
				// Reads from the same index GatherModuleDataFromControl writes: 2 for XC_4AD2DA,
				// otherwise 0. For output-only types that byte was also just unpacked into the
				// hidden input combos.
				if (this.ModuleType.Type == PLCExModuleEnum.XC_4AD2DA) {
					ch = this.ModuleData.ConfigInfo[2];
				} else {
					ch = this.ModuleData.ConfigInfo[0];
				}
				Utility.SetCombSelectIndex(comb4AD2DA_DA1SelMode, Utility.GetBit(ch, 1));
				Utility.SetCombSelectIndex(comb4AD2DA_DA1Val, Utility.GetBit(ch, 0));
				Utility.SetCombSelectIndex(comb4AD2DA_DA2SelMode, Utility.GetBit(ch, 5));
				Utility.SetCombSelectIndex(comb4AD2DA_DA2Val, Utility.GetBit(ch, 4));
				
				if (this.ModuleType.Type == PLCExModuleEnum.XC_4DA) {
					ch = this.ModuleData.ConfigInfo[1];
					Utility.SetCombSelectIndex(comb4AD2DA_DA3SelMode, Utility.GetBit(ch, 1));
					Utility.SetCombSelectIndex(comb4AD2DA_DA3Val, Utility.GetBit(ch, 0));
					Utility.SetCombSelectIndex(comb4AD2DA_DA4SelMode, Utility.GetBit(ch, 5));
					Utility.SetCombSelectIndex(comb4AD2DA_DA4Val, Utility.GetBit(ch, 4));
				}
			}
			// Without this reset, no later selection change would update ConfigInfo.
			this.IsInitTaging = false;
		}
		
		/// <summary>
		/// Only mode and filter combos are filled here. Value combos get their items from the mode
		/// selection handler.
		/// </summary>
		public override void InitControl()
		{
			PLCConfigBaseForm.InitVol_ElecModeComb(this.comb4AD2DA_AD1SelMode);
			PLCConfigBaseForm.InitVol_ElecModeComb(this.comb4AD2DA_AD2SelMode);
			PLCConfigBaseForm.InitVol_ElecModeComb(this.comb4AD2DA_AD3SelMode);
			PLCConfigBaseForm.InitVol_ElecModeComb(this.comb4AD2DA_AD4SelMode);
			PLCConfigBaseForm.InitVol_ElecModeComb(this.comb4AD2DA_DA1SelMode);
			PLCConfigBaseForm.InitVol_ElecModeComb(this.comb4AD2DA_DA2SelMode);
			PLCConfigBaseForm.InitVol_ElecModeComb(this.comb4AD2DA_DA3SelMode);
			PLCConfigBaseForm.InitVol_ElecModeComb(this.comb4AD2DA_DA4SelMode);
			
			PLCConfigBaseForm.InitFilterComb(this.comb4AD2DA_AD1Filter);
			PLCConfigBaseForm.InitFilterComb(this.comb4AD2DA_AD2Filter);
			PLCConfigBaseForm.InitFilterComb(this.comb4AD2DA_AD3Filter);
			PLCConfigBaseForm.InitFilterComb(this.comb4AD2DA_AD4Filter);
		}
		
		/// <summary>
		/// XC_2DA and XC_4DA hide the input panel and move the output panel up into its place.
		/// XC_4AD2DA places the outputs one pixel below the inputs. XC_8AD, XC_8AD_B and other
		/// types leave visibility and position as they were.
		/// </summary>
		public override void ShowLayout()
		{
			switch (this.ModuleType.Type)
			{
				case PLCExModuleEnum.XC_2DA:
					this.panel4AD2DA_AD.Visible = false;
					this.panel4AD2DA_DA.Visible = true;
					this.panel4AD2DA_DA.Top = this.panel4AD2DA_AD.Top;
					break;
				case PLCExModuleEnum.XC_4AD:
					this.panel4AD2DA_AD.Visible = true;
					this.panel4AD2DA_DA.Visible = false;
					break;
				case PLCExModuleEnum.XC_4DA:
					this.panel4AD2DA_AD.Visible = false;
					this.panel4AD2DA_DA.Visible = true;
					this.panel4AD2DA_DA.Top = this.panel4AD2DA_AD.Top;
					break;
				case PLCExModuleEnum.XC_4AD2DA:
					this.panel4AD2DA_AD.Visible = true;
					this.panel4AD2DA_DA.Visible = true;
					this.panel4AD2DA_DA.Top = this.panel4AD2DA_AD.Bottom + 1;
					break;
				case PLCExModuleEnum.XC_8AD:
					break;
				case PLCExModuleEnum.XC_8AD_B:
					break;
				default:
					break;
			}
			// For XC_4DA the output panel ends 5 pixels past the nested panel holding the third
			// and fourth outputs; for every other type it ends 5 pixels below the second output
			// label.
			if (this.ModuleType.Type == PLCExModuleEnum.XC_4DA) {
				this.panel4AD2DA_DA.Height = this.panel4DA.Bottom + 5;
			} else {
				this.panel4AD2DA_DA.Height = this.lbl4AD2DA_DA2.Bottom + 5;
			}
		}

		/// <summary>
		/// Every value and filter combo uses this handler, so a change in any of them repacks the
		/// whole ConfigInfo.
		/// </summary>
		void comb4AD2DA_AD1Val_SelectedIndexChanged(object sender, EventArgs e)
		{
			GatherModuleDataFromControl();
		}

		/// <summary>
		/// All eight mode combos use this handler. Index 0 fills the matching value combo with
		/// InitVolComb, and any other index fills it with InitElecComb; then the data is repacked.
		/// </summary>
		void comb4AD2DA_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox comb = (ComboBox)sender;
			if (comb == this.comb4AD2DA_AD1SelMode) {
				if (comb.SelectedIndex == 0) {
					PLCConfigBaseForm.InitVolComb(this.comb4AD2DA_AD1Val);
				} else {
					PLCConfigBaseForm.InitElecComb(this.comb4AD2DA_AD1Val);
				}

			} else if (comb == this.comb4AD2DA_AD2SelMode) {
				if (comb.SelectedIndex == 0) {
					PLCConfigBaseForm.InitVolComb(this.comb4AD2DA_AD2Val);
				} else {
					PLCConfigBaseForm.InitElecComb(this.comb4AD2DA_AD2Val);
				}
				
			} else if (comb == this.comb4AD2DA_AD3SelMode) {
				if (comb.SelectedIndex == 0) {
					PLCConfigBaseForm.InitVolComb(this.comb4AD2DA_AD3Val);
				} else {
					PLCConfigBaseForm.InitElecComb(this.comb4AD2DA_AD3Val);
				}
				
			} else if (comb == this.comb4AD2DA_AD4SelMode) {
				if (comb.SelectedIndex == 0) {
					PLCConfigBaseForm.InitVolComb(this.comb4AD2DA_AD4Val);
				} else {
					PLCConfigBaseForm.InitElecComb(this.comb4AD2DA_AD4Val);
				}
				
			} else if (comb == this.comb4AD2DA_DA1SelMode) {
				if (comb.SelectedIndex == 0) {
					PLCConfigBaseForm.InitVolComb(this.comb4AD2DA_DA1Val);
				} else {
					PLCConfigBaseForm.InitElecComb(this.comb4AD2DA_DA1Val);
				}
				
			} else if (comb == this.comb4AD2DA_DA2SelMode) {
				if (comb.SelectedIndex == 0) {
					PLCConfigBaseForm.InitVolComb(this.comb4AD2DA_DA2Val);
				} else {
					PLCConfigBaseForm.InitElecComb(this.comb4AD2DA_DA2Val);
				}
				
			} else if (comb == this.comb4AD2DA_DA3SelMode) {
				if (comb.SelectedIndex == 0) {
					PLCConfigBaseForm.InitVolComb(this.comb4AD2DA_DA3Val);
				} else {
					PLCConfigBaseForm.InitElecComb(this.comb4AD2DA_DA3Val);
				}
				
			} else if (comb == this.comb4AD2DA_DA4SelMode) {
				if (comb.SelectedIndex == 0) {
					PLCConfigBaseForm.InitVolComb(this.comb4AD2DA_DA4Val);
				} else {
					PLCConfigBaseForm.InitElecComb(this.comb4AD2DA_DA4Val);
				}
				
			}
			this.GatherModuleDataFromControl();
		}
	}
}
