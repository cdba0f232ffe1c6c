using System;
using System.Linq;
using System.Windows.Forms;
using PeltaRo.XCPApp;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.WinForms.Config.Module.BDModule;
using PeltaRo.XCPApp.XCPLC;
using Xunit;

namespace PeltaRo.Tests
{
    /// <summary>
    /// The configuration dialogs as the program opens them: PLC configuration, register initial
    /// values, instruction parameters, ladder colours; Read/Write against the PLC stand-in.
    /// </summary>
    [Collection("Program")]
    public class ConfigTests : IClassFixture<PLCSimFixture>
    {
        readonly PLCSimFixture Sim;
        readonly MainForm Main;

        public ConfigTests(ProgramFixture Program, PLCSimFixture sim)
        {
            Sim = sim;
            Main = Program.Main;
        }

        /// <summary>
        /// Looks up the active PLC on each use, so it always follows the PLC that is active at that
        /// moment.
        /// </summary>
        static PLC.PLCData Data { get { return XCPProject.ActivePLC.Data; } }

        [Fact]
        public void SerialPageEditIsSavedInPLCDataShownAgainAndMovedToAndFromThePLC()
        {
            Sim.Serial();
            // A copy, not the array itself, so the original settings survive the edits and can be
            // put back at the end.
            short[] Old = (short[])Data.PLCSerial1.Clone();
            ConfigPLCSerialForm Page = ConfigPLCSerialForm.GetInstance(XCPProject.ActivePLC);
            // The flag is cleared first, so the check after OK proves the edit itself marked the
            // project as changed.
            XCPProject.SetNeedSave_Backup(PrjChangeEnum.ConfigInfo, false);
            bool Usable = false;
            Ui.WhenShown<PLCConfigBaseForm>(d =>
            {
                Usable = Page.Visible && Page.Enabled;
                Ui.Field<ComboBox>(Page, "combBaud").SelectedIndex = 5;
                Ui.Field<ComboBox>(Page, "combStopBits").SelectedIndex = 1;
                ProgramFixture.Answer(() => Ui.Field<Button>(d, "BtnOK").PerformClick(), DialogResult.OK);
            });
            Ui.Menu("toolMnuPLCPortSet");
            Assert.True(Usable);
            // baud index 5 (9600) in bits 0-7, parity kept, stop bits 1 in bits 14-15
            Assert.Equal((short)(Old[1] & 0x3F00 | 0x4005), Data.PLCSerial1[1]);
            Assert.True(XCPProject.IsNeedSave(PrjChangeEnum.ConfigInfo));

            string Baud = null, BaudRead = null;
            short[] Written = new short[Old.Length];
            Ui.WhenShown<PLCConfigBaseForm>(d =>
            {
                Baud = Ui.Field<ComboBox>(Page, "combBaud").Text;
                Ui.Field<Button>(d, "btnWrite").PerformClick();
                // The serial block lands in the registers from 0x68D2 on, one register per word of
                // PLCSerial1.
                for (int i = 0; i < Old.Length; i++)
                    Written[i] = (short)Sim.Device.Regs[0x68D2 + i];
                // The second word's low byte 0x07 is the baud index the page shows after Read as
                // 38400.
                Sim.Device.Regs[0x68D3] = 0x2207;
                Ui.Field<Button>(d, "btnRead").PerformClick();
                BaudRead = Ui.Field<ComboBox>(Page, "combBaud").Text;
                Ui.Field<Button>(d, "BtnCancel").PerformClick();
            });
            Ui.Menu("toolMnuPLCPortSet");
            Assert.Equal("9600", Baud);
            Assert.Equal("38400", BaudRead);
            // Cancel kept the read value out of the PLC data, which still matches what Write sent.
            Assert.Equal(Data.PLCSerial1, Written);
            // Assigns the copy made at the start, putting back the serial settings for later
            // tests.
            XCPProject.ActivePLC.Data.PLCSerial1 = Old;
        }

        [Fact]
        public void BDModuleSettingPacksItsBitsAndGoesWithADownload()
        {
            Sim.Serial();
            bool Usable = false;
            Ui.WhenShown<PLCConfigBaseForm>(d =>
            {
                ComboBox[] BD = Ui.Field<ComboBox[]>(ConfigBDForm.GetInstance(XCPProject.ActivePLC), "combBD");
                // The module is picked by its item name; its setting page is then the first entry
                // of BDForm.
                BD[0].SelectedItem = BD[0].Items.Cast<ItemStruct>().Single(i => i.Name == "4AD(P)(XC)");
                BaseBDModuleForm Module = Ui.Field<BaseBDModuleForm[]>(ConfigBDForm.GetInstance(XCPProject.ActivePLC), "BDForm")[0];
                Usable = Module.Visible && Module.Enabled;
                Ui.Field<ComboBox>(Module, "combAD1Filter").SelectedIndex = 2;
                Ui.Field<ComboBox>(Module, "combAD3Elec").SelectedIndex = 1;
                Ui.Field<Button>(d, "BtnOK").PerformClick();
            });
            XCPProject.ActivePLC.OpenOneForm(TreeNodeEnum.BD);
            Assert.True(Usable);
            Assert.Equal(BDConfigEnum.BD_4AD_P_XC, Data.BDConfig);
            // AD1 filter 2 in bits 2-3 of byte 0; AD3 current range in bit 0 of byte 1, with the
            // form's marks in bits 1 and 5
            Assert.Equal(new byte[] { 0x08, 0x23 }, Data.BDData.ConfigInfo.Take(2));
            // Only the BD configuration is downloaded, so the register checked below holds nothing
            // else.
            Assert.Equal(ErrCodeEnum.OK, XCPProject.ActivePLC.Comms.DownloadUserData(new System.Collections.Generic.List<PLC.DownloadUserDataEnum> { PLC.DownloadUserDataEnum.BDConfig }));
            // The two setting bytes go into one register, byte 0 low: 0x08 and 0x23 give 0x2308.
            Assert.Equal(0x2308, Sim.Device.Regs[0x6932]);

            // a CAN setting the PLC refuses stays an error after the board's write
            ushort[] Regs = Sim.RegistersBelow(0x6960);
            Data.CANBuf[0] = 9;
            ErrCodeEnum Err = XCPProject.ActivePLC.Comms.DownloadUserData(new System.Collections.Generic.List<PLC.DownloadUserDataEnum> { PLC.DownloadUserDataEnum.CAN, PLC.DownloadUserDataEnum.BDConfig });
            // Registers, CAN buffer and BD choice are restored before the assertion, so a failure
            // leaves no state behind for later tests.
            Sim.Device.Regs = Regs;
            Data.CANBuf[0] = 0;
            XCPProject.ActivePLC.Data.BDConfig = BDConfigEnum.None;
            Assert.Equal(ErrCodeEnum.ModBus_RegAddr, Err);
        }

        [Fact]
        public void CANItemWithAnAddressAbove32767GoesToThePLCAndBackAndAFailedReadOfTheItemsIsAnError()
        {
            Sim.Serial();
            ConfigCANForm Page = ConfigCANForm.GetInstance(XCPProject.ActivePLC);
            string ReadErr = null, Shown = null;
            ushort[] Regs = Sim.Device.Regs;
            Ui.WhenShown<PLCConfigBaseForm>(d =>
            {
                TreeView Tree = Ui.Field<TreeView>(Page, "treeVCAN");
                Tree.SelectedNode = Tree.Nodes["RB"];
                Ui.Field<Button>(Page, "btnAdd").PerformClick();
                Tree.SelectedNode = Tree.Nodes["RB"].Nodes[0];
                DataGridView DG = Ui.Field<DataGridView>(Page, "DGCan");
                // Code, two numbers, and 40000: as a signed 16-bit value 40000 would read as 40000
                // - 65536 = -25536, so this item tests the unsigned range.
                string[] Item = { "5", "100", "40000", "2" };
                for (int i = 0; i < Item.Length; i++)
                {
                    // Each cell goes through begin, text and end edit, as typing would, so the
                    // grid's own value handling runs.
                    DG.CurrentCell = DG[i, 0];
                    DG.BeginEdit(true);
                    DG.EditingControl.Text = Item[i];
                    DG.EndEdit();
                }
                Ui.Field<Button>(d, "btnWrite").PerformClick();
                Ui.Field<Button>(d, "btnRead").PerformClick();
                Shown = DG[2, 0].Value.ToString();
                // the PLC has no registers from the items on
                Sim.RegistersBelow(0x6972);
                ReadErr = ProgramFixture.Answer(() => Ui.Field<Button>(d, "btnRead").PerformClick(), DialogResult.OK);
                // Restored while the dialog is still open, so Cancel and later tests see the full
                // register set again.
                Sim.Device.Regs = Regs;
                Ui.Field<Button>(d, "BtnCancel").PerformClick();
            });
            XCPProject.ActivePLC.OpenOneForm(TreeNodeEnum.CAN);
            Assert.Equal(1, Regs[0x695F + 9]);
            // The item's four values sit from 0x6972 on, 40000 among them unchanged.
            Assert.Equal(new ushort[] { 5, 100, 40000, 2 }, Regs.Skip(0x6972).Take(4));
            Assert.Equal("40000", Shown);
            Assert.Equal(MultiLanguage.LangPLCConfigBaseForm.ReadCANErr, ReadErr);
            // Clears 0x20 registers, 0x695F to 0x697E, which covers the item count checked above
            // and the four item registers.
            Array.Clear(Regs, 0x695F, 0x20);
        }

        [Fact]
        public void PIDDialogFromTheEditMenuPutsTheInstructionAndItsParametersInTheLadder()
        {
            Sim.Serial();
            Lad Lad = XCPProject.ActivePLC.XCLad;
            DataGridView DG = XCPProject.ActivePLC.thisLadFrm.DG;
            // The new instruction is placed in the last column of the last row, the cell checked
            // below.
            int Row = DG.RowCount - 1, Col = Lad.ColCount - 1;
            DG.CurrentCell = DG[0, Row];
            decimal OvershootAdd = 0;
            Ui.WhenShown<PIDConfigForm>(d =>
            {
                // A new PID's register 10 holds 1 in both bytes; the increment is its low byte.
                OvershootAdd = Ui.Field<NumericUpDown>(d, "numNoOvershootAdd").Value;
                Ui.Field<TextBox>(d, "txtSV").Text = "D5";
                Ui.Field<NumericUpDown>(d, "numSampleTimer").Value = 100;
                Ui.Field<NumericUpDown>(d, "numProportion").Value = 50;
                Ui.Field<Button>(d, "btnWrite").PerformClick();
                Ui.Field<Button>(d, "BtnOK").PerformClick();
            });
            Ui.Menu("toolMnuPID");
            // The instruction text lists name and operands separated by tabs; D5 came from the SV
            // field.
            string Inst = Lad[Row, Col].GetStrInstList();
            Assert.Equal("PID\tD5\tD10\tD4000\tY0", Inst);
            Assert.Equal(1, OvershootAdd);
            // Param[0] holds the sample time and Param[3] the proportion, as set in the dialog.
            short[] Param = Lad.DataExtend.GetInstDataZone(Inst).OpdExtendDataArr[0].RegData;
            Assert.Equal(100, Param[0]);
            Assert.Equal(50, Param[3]);
            // Write sent the parameter table to D4000...
            Assert.Equal(100, Sim.Device.Regs[4000]);
            Assert.Equal(50, Sim.Device.Regs[4003]);
            // The row is selected again and deleted so the ladder returns to its earlier length.
            DG.CurrentCell = DG[0, Row];
            XCPProject.ActivePLC.thisLadFrm.DeleteRows(1);
        }

        [Fact]
        public void PTOSegmentAddedWithTheOfferedValuesShowsInTheGridAndGoesInTheLadder()
        {
            Lad Lad = XCPProject.ActivePLC.XCLad;
            DataGridView DG = XCPProject.ActivePLC.thisLadFrm.DG;
            int Row = DG.RowCount - 1, Col = Lad.ColCount - 1, Rows = -1;
            DG.CurrentCell = DG[0, Row];
            Ui.WhenShown<NewPulseForm>(d =>
            {
                Ui.Field<TextBox>(d, "txtDataAddr").Text = "D400";
                Ui.Field<TextBox>(d, "txtOutput").Text = "Y2";
                // The piece form opened by Add is accepted with the values it offers.
                Ui.WhenShown<EditPulsePieceForm>(e => Ui.Field<Button>(e, "BtnOK").PerformClick());
                Ui.Field<ToolStripButton>(d, "toolBtnAdd").PerformClick();
                // Taken before OK, while the pulse form and its grid are still open.
                Rows = Ui.Field<DataGridView>(d, "DG").RowCount;
                Ui.Field<Button>(d, "BtnOK").PerformClick();
            });
            Ui.Menu("toolBtnItemPTO");
            Assert.Equal(1, Rows);
            string Inst = Lad[Row, Col].GetStrInstList();
            Assert.Equal("PTO\tD400\tY2", Inst);
            // section count in the first two registers
            Assert.Equal(1, Lad.DataExtend.GetInstDataZone(Inst).OpdExtendDataArr[0].RegData[0]);
            DG.CurrentCell = DG[0, Row];
            // Removes the row the PTO instruction was placed in.
            XCPProject.ActivePLC.thisLadFrm.DeleteRows(1);
        }

        [Fact]
        public void InitialValueRangeAddedEditedAndMovedToAndFromThePLC()
        {
            Sim.Serial();
            Ui.Menu("toolMnuPLCInitValSet");
            InitRegValForm Frm = XCPProject.ActivePLC.InitRegValFrm;
            DataGridView Rec = Ui.Field<DataGridView>(Frm, "DGRec"), Detail = Ui.Field<DataGridView>(Frm, "DGRecDetail");
            Ui.WhenShown<EditInitRegRangeForm>(d =>
            {
                Ui.Field<NumericUpDown>(d, "numBegin").Value = 100;
                Ui.Field<NumericUpDown>(d, "numCount").Value = 12;
                Ui.Field<Button>(d, "BtnOK").PerformClick();
            });
            // Adds the range D100 with 12 registers to the PLC data and the grids.
            Ui.Field<ToolStripButton>(Frm, "toolStripButton1").PerformClick();
            InitRegValStruct Range = XCPProject.ActivePLC.Data.InitRegData.Last();
            Assert.Equal("D100", Range.BeginReg);
            // 12 registers fill two detail rows: D100-D109 and D110-D111.
            Assert.Equal(2, Detail.RowCount);

            // Column 1 of row 1: with ten values per row that is index 11, register D111.
            Detail.CurrentCell = Detail[1, 1];
            Detail.BeginEdit(true);
            Detail.EditingControl.Text = "-7";
            Detail.EndEdit();
            Assert.Equal(-7, Range.ValArr[11]);
            Ui.Field<ToolStripButton>(Frm, "toolBtnDownload").PerformClick();
            // Regs holds unsigned values; -7 arrives as 65529 and reads -7 as short.
            Assert.Equal(-7, (short)Sim.Device.Regs[111]);

            Sim.Device.Regs[100] = 42;
            Ui.Field<ToolStripButton>(Frm, "toolBtnUpload").PerformClick();
            // Upload reads register 100 into both the grid cell and the range's values.
            Assert.Equal("42", Detail[0, 0].Value);
            Assert.Equal(42, XCPProject.ActivePLC.Data.InitRegData.Last().ValArr[0]);

            // Deletes the range again, so the PLC data doesn't keep it for later tests.
            Ui.Field<ToolStripButton>(Frm, "toolStripButton3").PerformClick();
            Assert.DoesNotContain(XCPProject.ActivePLC.Data.InitRegData, r => r.BeginReg == "D100");
            Frm.Close();
        }

        [Fact]
        public void LadderColourChangesAtOnceAndCancelRestoresIt()
        {
            System.Drawing.Color Old = AppConfig.AppColor.Root, Live = System.Drawing.Color.Empty;
            DataGridView DG = XCPProject.ActivePLC.thisLadFrm.DG;
            Ui.WhenShown<ColorConfigForm>(d =>
            {
                // The colour dialog's result is set here: Red on dlg, then closed with OK.
                Ui.WhenShown<Form>(c =>
                {
                    Ui.Field<ColorDialog>(d, "dlg").Color = System.Drawing.Color.Red;
                    c.DialogResult = DialogResult.OK;
                }, "DialogForm");
                Ui.Field<Button>(d, "btnRoot").PerformClick();
                // Read while the colour form is still open, before Cancel.
                Live = DG.BackgroundColor;
                Ui.Field<Button>(d, "BtnCancel").PerformClick();
            });
            Ui.Menu("toolMnuLadColor");
            Assert.Equal(System.Drawing.Color.Red, Live);
            Assert.Equal(Old, AppConfig.AppColor.Root);
            // Cancel puts back both the stored colour and the ladder grid's shown background.
            Assert.Equal(Old, DG.BackgroundColor);
        }
    }
}
