/*
 * Hosts four pulse-configuration sub-forms in stacked panels and shows one at a time, chosen
 * through a combo box. GetInstance reuses one form and stores the instruction text, ladder object
 * and cell position in static fields. It must run before the form loads, because Load passes those
 * fields to each sub-form's GetInstance and docks the result into its panel. Load then stacks all
 * panels at one spot under the selector group, fills the combo and shows the selected panel.
 * ShowPanel hides every other panel and resizes the form to the visible one. PLSR and PLSA share
 * one panel and differ only by the layout flag passed to PLSRForm.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    public partial class PLSRConfigForm : Form
    {
        private static PLSRConfigForm _PLSRConfigForm = null;
        private static string InstStr;
        private static Lad thisLad;
        private static int RowIndex;
        private static int ColIndex;
        private static ConfigPLSREnum curCfg;
        /// <summary>
        /// The numeric values match the order in which InitCombPLSR adds items, so a value also
        /// serves as a combo index.
        /// </summary>
        public enum ConfigPLSREnum
        {
            PLSF = 0,
            PLSY = 1,
            PLSR = 2,
            PLSA = 3,
            PWM = 4,
        }

        /// <summary>
        /// A new form is built only when none exists or the last one was disposed; the context
        /// fields are overwritten on every call.
        /// </summary>
        public static PLSRConfigForm GetInstance(ConfigPLSREnum cfg, string mInstStr, Lad mLad, int mRowIndex, int mColIndex)
        {
            if (_PLSRConfigForm == null || _PLSRConfigForm.IsDisposed)
            {
                _PLSRConfigForm = new PLSRConfigForm();
            }

            curCfg = cfg;
            
            InstStr = mInstStr;
            thisLad = mLad;
            RowIndex = mRowIndex;
            ColIndex = mColIndex;

            return _PLSRConfigForm;
        }

        private PLSRConfigForm()
        {
            InitializeComponent();

            
        }

        private void InitCombPLSR()
        {
            combPLSR.Items.Clear();

            ItemStruct item = new ItemStruct();
            item.Name = MultiLanguage.LangPLSRConfigForm.PLSF;
            item.Value = ConfigPLSREnum.PLSF;
            combPLSR.Items.Add(item);

            item.Name = MultiLanguage.LangPLSRConfigForm.PLSY;
            item.Value = ConfigPLSREnum.PLSY;
            combPLSR.Items.Add(item);

            item.Name = MultiLanguage.LangPLSRConfigForm.PLSR;
            item.Value = ConfigPLSREnum.PLSR;
            combPLSR.Items.Add(item);

            item.Name = MultiLanguage.LangPLSRConfigForm.PLSA;
            item.Value = ConfigPLSREnum.PLSA;
            combPLSR.Items.Add(item);

            item.Name = MultiLanguage.LangPLSRConfigForm.PWM;
            item.Value = ConfigPLSREnum.PWM;
            combPLSR.Items.Add(item);

            // The cast works because enum values equal item positions, e.g. PLSA = 3 selects the
            // fourth item. Changing the index raises SelectedIndexChanged, which calls ShowPanel.
            combPLSR.SelectedIndex = (int)curCfg;
        }

        private void PLSRConfigForm_Load(object sender, EventArgs e)
        {
            Utility.FormDockToPanel(PLSFForm.GetInstance(InstStr, thisLad, RowIndex, ColIndex), panelPLSF, true);
            Utility.FormDockToPanel(PLSYForm.GetInstance(InstStr, thisLad, RowIndex, ColIndex), panelPLSY, true);
            // The flag is true only when the form was opened for PLSA.
            Utility.FormDockToPanel(PLSRForm.GetInstance(curCfg == ConfigPLSREnum.PLSA, InstStr, thisLad, RowIndex, ColIndex), panelPLSR, true);
            Utility.FormDockToPanel(PWMForm.GetInstance(InstStr, thisLad, RowIndex, ColIndex), panelPWM, true);

            // Every panel is moved to this spot, so they overlap and visibility alone decides
            // which one is seen.
            panelPLSF.Left = gboxSelect.Left - 12;
            panelPLSF.Top = gboxSelect.Bottom;
            panelPLSY.Location = panelPLSF.Location;
            panelPLSR.Location = panelPLSF.Location;
            panelPWM.Location = panelPLSF.Location;

            InitCombPLSR();

            this.ShowPanel();
        }

        public void ShowPanel()
        {
            // Before InitCombPLSR fills the combo, SelectedItem is null and nothing happens, e.g.
            // when panelPLSR resizes while docking in Load.
            if (combPLSR.SelectedItem != null)
            {
                // The selection is written back to curCfg so the static field follows the user's
                // choice.
                curCfg = (ConfigPLSREnum)((ItemStruct)combPLSR.SelectedItem).Value;
                ShowPanel(curCfg);
            }
        }

        private void ShowPanel(ConfigPLSREnum CfgVal)
        {
            Panel showPanel;

            switch (CfgVal)
            {
                case ConfigPLSREnum.PLSF:
                    showPanel = panelPLSF;
                    break;
                case ConfigPLSREnum.PLSY:
                    showPanel = panelPLSY;
                    break;
                case ConfigPLSREnum.PLSR:
                    PLSRForm.SetLayout(false);
                    showPanel = panelPLSR;
                    break;
                case ConfigPLSREnum.PLSA:
                    PLSRForm.SetLayout(true);
                    showPanel = panelPLSR;
                    break;
                case ConfigPLSREnum.PWM:
                    showPanel = panelPWM;
                    break;
                default:
                    return;
            }
            if (showPanel != panelPLSF)
            {
                panelPLSF.Visible = false;
            }
            if (showPanel != panelPLSY)
            {
                panelPLSY.Visible = false;
            }
            if (showPanel != panelPLSR)
            {
                panelPLSR.Visible = false;
            }
            if (showPanel != panelPWM)
            {
                panelPWM.Visible = false;
            }
            showPanel.Visible = true;
            // The group box keeps the same inset on both sides. The inset is 12, so a 400-wide
            // panel gives a width of 400 - 24 = 376.
            gboxSelect.Width = showPanel.Width - (gboxSelect.Left - showPanel.Left) * 2;
            this.Width = showPanel.Width;
            // The extra 20 leaves space below the panel's bottom edge.
            this.Height = showPanel.Top + showPanel.Height + 20;
        }

        private void combPLSR_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowPanel();
        }

        /// <summary>
        /// Resizing the PLSR panel, e.g. after SetLayout switches between PLSR and PLSA, reruns
        /// ShowPanel so the form takes the new size.
        /// </summary>
        private void panelPLSR_Resize(object sender, EventArgs e)
        {
            this.ShowPanel();
        }

        private void PLSRConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
