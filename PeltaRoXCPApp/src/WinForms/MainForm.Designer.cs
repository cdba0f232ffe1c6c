namespace PeltaRo.XCPApp.WinForms
{
    public partial class MainForm : System.Windows.Forms.Form
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolStripContainerMain = new System.Windows.Forms.ToolStripContainer();
            this.mnuXCP = new System.Windows.Forms.MenuStrip();
            this.toolMnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuCreateNewPrj = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuOpenPrj = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuCloseProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem33 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuSearch485 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem34 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuChangePLCSerial = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuOpenOnlyDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuSaveOnlyDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem24 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuPrintSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem25 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuRecentPrj = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem26 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuSelAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuInsertOneRow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuDelOneRow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuDeleteVLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuInsertOneNode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuDelOneNode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuEditNodeComment = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuInstList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuInstLD = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuInstLDI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuInstLDP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuInstLDF = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuDeleteOneRow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuInstRST = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuInstSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuOther = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuHLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuDelHLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuVLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuDelVLine = new System.Windows.Forms.ToolStripMenuItem();
            this.ttoolMnuSpecFuncInstConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPID = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPulse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuHCNT = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem30 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuConfigT = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuItemT_MSG = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuItemT_PLS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuItemT_MODBUS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuItemT_FCOMM = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuSequenceBlock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuSearch_Replace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuStepSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuRowSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuBack = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuForward = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuRegMoni = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuFreeMoni = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPrjTree = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuInstClass = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuOutPut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuCommonBar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuInstInputBar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPLCOptBar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuICONConvert = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuAutoSize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuLadShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuInstListShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuNodeLadComment = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuUsedRegList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolNodeCommentList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPLCOpt = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuDCode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuDCode_Data = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuSerectDCode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuSerectDCode_Data = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuDCodeOnLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuSerectDCodeOnLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuUploadCode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuUploadCode_Data = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuCalcAppSize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuCalcSerectAppSize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem23 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuUploadData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuUserDataDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuRun = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuStopPLC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuStopPLCPowerON = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuLadMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuRegMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuFreeMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuForbidAllOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuHoldMemClear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuPswOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPswClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuConvert = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuPLCInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPLCSelfInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuBDInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuModuleInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuScanCycle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuErrInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPLCSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPLCPortSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPswSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuBDSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuCANSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPLCModuleSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuMAModuleSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuMotion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPLCInitValSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuHoldMemSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuPLCInit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPLCFWUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuOption = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuFuncLst = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuSoftSetComPort = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMnuSetDefaultPsw = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuLadColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuToolBarOption = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuInstHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuAutoCheckPLCFW = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuToolList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuCRCCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPulseCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuDockMdi = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem36 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuSysMDI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMnuCascade = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuWindowH = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuWindowV = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuPrev = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuNext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuSubHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuCheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBtnPLCOpt = new System.Windows.Forms.ToolStrip();
            this.toolBtnDownload = new System.Windows.Forms.ToolStripButton();
            this.toolBtnUpload = new System.Windows.Forms.ToolStripButton();
            this.toolBtnRun = new System.Windows.Forms.ToolStripButton();
            this.toolBtnStop = new System.Windows.Forms.ToolStripButton();
            this.toolBtnLock = new System.Windows.Forms.ToolStripButton();
            this.toolBtnUnlock = new System.Windows.Forms.ToolStripButton();
            this.toolBtnLadMonitor = new System.Windows.Forms.ToolStripButton();
            this.toolBtnRegMonitor = new System.Windows.Forms.ToolStripButton();
            this.toolBtnFreeMonitor = new System.Windows.Forms.ToolStripButton();
            this.toolBtnSerialPort = new System.Windows.Forms.ToolStripButton();
            this.toolBtnLadInput = new System.Windows.Forms.ToolStrip();
            this.toolBtnAddOneNode = new System.Windows.Forms.ToolStripButton();
            this.toolBtnAddOneRow = new System.Windows.Forms.ToolStripButton();
            this.toolBtnDelOneNode = new System.Windows.Forms.ToolStripButton();
            this.toolBtnDelOneRow = new System.Windows.Forms.ToolStripButton();
            this.toolBtnLD = new System.Windows.Forms.ToolStripButton();
            this.toolBtnLDI = new System.Windows.Forms.ToolStripButton();
            this.toolBtnLDP = new System.Windows.Forms.ToolStripButton();
            this.toolBtnLDF = new System.Windows.Forms.ToolStripButton();
            this.toolBtnOUT = new System.Windows.Forms.ToolStripButton();
            this.toolBtnRST = new System.Windows.Forms.ToolStripButton();
            this.toolBtnSET = new System.Windows.Forms.ToolStripButton();
            this.toolBtnBOX = new System.Windows.Forms.ToolStripButton();
            this.toolBtnAddHLine = new System.Windows.Forms.ToolStripButton();
            this.toolBtnDelHLine = new System.Windows.Forms.ToolStripButton();
            this.toolBtnAddVLine = new System.Windows.Forms.ToolStripButton();
            this.toolBtnDelVLine = new System.Windows.Forms.ToolStripButton();
            this.toolBtnPID = new System.Windows.Forms.ToolStripButton();
            this.toolBtnPulse = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolBtnItemPulse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBtnItemPTO = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBtnHCNT = new System.Windows.Forms.ToolStripButton();
            this.toolBtnConfigT = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolBtnItemT_MSG = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBtnItemT_PLS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBtnItemT_MODBUS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBtnItemT_FCOMM = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBtnCFuncLib = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolBtnSequenceBlock = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnAutoSize = new System.Windows.Forms.ToolStripButton();
            this.toolBtnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolBtnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnToLad = new System.Windows.Forms.ToolStripButton();
            this.toolBtnToInst = new System.Windows.Forms.ToolStripButton();
            this.toolBtnConvert = new System.Windows.Forms.ToolStripButton();
            this.toolBtnCommon = new System.Windows.Forms.ToolStrip();
            this.toolBtnCreateNewPrj = new System.Windows.Forms.ToolStripButton();
            this.toolBtnOpenPrj = new System.Windows.Forms.ToolStripButton();
            this.toolBtnSave = new System.Windows.Forms.ToolStripButton();
            this.toolBtnCut = new System.Windows.Forms.ToolStripButton();
            this.toolBtnCopy = new System.Windows.Forms.ToolStripButton();
            this.toolBtnPaste = new System.Windows.Forms.ToolStripButton();
            this.toolBtnBack = new System.Windows.Forms.ToolStripButton();
            this.toolBtnForward = new System.Windows.Forms.ToolStripButton();
            this.toolBtnFind = new System.Windows.Forms.ToolStripButton();
            this.toolBtnRegComment = new System.Windows.Forms.ToolStripButton();
            this.toolBtnInstHelp = new System.Windows.Forms.ToolStripButton();
            this.toolBtnPrint = new System.Windows.Forms.ToolStripButton();
            this.toolBtnHelp = new System.Windows.Forms.ToolStripButton();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.SBar = new System.Windows.Forms.StatusStrip();
            this.SBarRowCol = new System.Windows.Forms.ToolStripStatusLabel();
            this.SBarSteps = new System.Windows.Forms.ToolStripStatusLabel();
            this.SBarInsertMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.SBarInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.SBarProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.SBarSerialInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.SBarCommMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.SBarP2PInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.SBarPLCStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.openPrjDlg = new System.Windows.Forms.OpenFileDialog();
            this.savePrjDlg = new System.Windows.Forms.SaveFileDialog();
            this.openOnlyDownDlg = new System.Windows.Forms.OpenFileDialog();
            this.saveOnlyDownDlg = new System.Windows.Forms.SaveFileDialog();
            this.timerBackup = new System.Windows.Forms.Timer(this.components);
            this.timerRefreshMenu_ToolBarState = new System.Windows.Forms.Timer(this.components);
            this.timerTestMode = new System.Windows.Forms.Timer(this.components);
            this.toolStripContainerMain.TopToolStripPanel.SuspendLayout();
            this.toolStripContainerMain.SuspendLayout();
            this.mnuXCP.SuspendLayout();
            this.toolBtnPLCOpt.SuspendLayout();
            this.toolBtnLadInput.SuspendLayout();
            this.toolBtnCommon.SuspendLayout();
            this.SBar.SuspendLayout();
            this.SuspendLayout();

            // 
            // toolStripContainerMain
            // 
            this.toolStripContainerMain.BottomToolStripPanelVisible = false;
            this.toolStripContainerMain.ContentPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            resources.ApplyResources(this.toolStripContainerMain.ContentPanel, "toolStripContainerMain.ContentPanel");
            resources.ApplyResources(this.toolStripContainerMain, "toolStripContainerMain");
            this.toolStripContainerMain.LeftToolStripPanelVisible = false;
            this.toolStripContainerMain.Name = "toolStripContainerMain";
            this.toolStripContainerMain.RightToolStripPanelVisible = false;
            // 
            // toolStripContainerMain.TopToolStripPanel
            // 
            this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.toolBtnLadInput);
            this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.mnuXCP);
            this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.toolBtnCommon);
            this.toolStripContainerMain.TopToolStripPanel.Controls.Add(this.toolBtnPLCOpt);
            this.toolStripContainerMain.TopToolStripPanel.Click += new System.EventHandler(this.toolStripContainer1_TopToolStripPanel_Click);
            // 
            // mnuXCP
            // 
            resources.ApplyResources(this.mnuXCP, "mnuXCP");
            this.mnuXCP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuFile,
            this.toolMnuEdit,
            this.toolMnuSearch_Replace,
            this.toolMnuShow,
            this.toolMnuPLCOpt,
            this.toolMnuPLCSet,
            this.toolMnuOption,
            this.toolMnuWindow,
            this.toolMnuHelp});
            this.mnuXCP.MdiWindowListItem = this.toolMnuWindow;
            this.mnuXCP.Name = "mnuXCP";

            // 
            // toolMnuFile
            // 
            this.toolMnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuCreateNewPrj,
            this.toolMnuOpenPrj,
            this.toolMnuCloseProject,
            this.toolMnuSave,
            this.toolMnuSaveAs,
            this.toolStripMenuItem22,
            this.toolStripMenuItem33,
            this.toolMnuSearch485,
            this.toolStripMenuItem34,
            this.toolMnuChangePLCSerial,
            this.toolStripSeparator6,
            this.toolMnuOpenOnlyDownload,
            this.toolMnuSaveOnlyDownload,
            this.toolStripMenuItem24,
            this.toolMnuPrintSet,
            this.toolMnuPrint,
            this.toolStripMenuItem25,
            this.toolMnuRecentPrj,
            this.toolStripMenuItem26,
            this.toolMnuQuit});
            this.toolMnuFile.Name = "toolMnuFile";
            resources.ApplyResources(this.toolMnuFile, "toolMnuFile");

            // 
            // toolMnuCreateNewPrj
            // 
            this.toolMnuCreateNewPrj.Image = global::PeltaRo.XCPApp.Properties.Resources.New16;
            this.toolMnuCreateNewPrj.Name = "toolMnuCreateNewPrj";
            resources.ApplyResources(this.toolMnuCreateNewPrj, "toolMnuCreateNewPrj");
            this.toolMnuCreateNewPrj.Click += new System.EventHandler(this.toolMnuCreateNewPrj_Click);

            // 
            // toolMnuOpenPrj
            // 
            this.toolMnuOpenPrj.Image = global::PeltaRo.XCPApp.Properties.Resources.open16;
            this.toolMnuOpenPrj.Name = "toolMnuOpenPrj";
            resources.ApplyResources(this.toolMnuOpenPrj, "toolMnuOpenPrj");
            this.toolMnuOpenPrj.Click += new System.EventHandler(this.toolMnuOpenPrj_Click);

            // 
            // toolMnuCloseProject
            // 
            this.toolMnuCloseProject.Name = "toolMnuCloseProject";
            resources.ApplyResources(this.toolMnuCloseProject, "toolMnuCloseProject");
            this.toolMnuCloseProject.Click += new System.EventHandler(this.toolMnuCloseProject_Click);

            // 
            // toolMnuSave
            // 
            this.toolMnuSave.Image = global::PeltaRo.XCPApp.Properties.Resources.save16;
            this.toolMnuSave.Name = "toolMnuSave";
            resources.ApplyResources(this.toolMnuSave, "toolMnuSave");
            this.toolMnuSave.Click += new System.EventHandler(this.toolMnuSave_Click);

            // 
            // toolMnuSaveAs
            // 
            this.toolMnuSaveAs.Name = "toolMnuSaveAs";
            resources.ApplyResources(this.toolMnuSaveAs, "toolMnuSaveAs");
            this.toolMnuSaveAs.Click += new System.EventHandler(this.toolMnuSaveAs_Click);

            // 
            // toolStripMenuItem22
            // 
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            resources.ApplyResources(this.toolStripMenuItem22, "toolStripMenuItem22");

            // 
            // toolStripMenuItem33
            // 
            this.toolStripMenuItem33.Name = "toolStripMenuItem33";
            resources.ApplyResources(this.toolStripMenuItem33, "toolStripMenuItem33");
            this.toolStripMenuItem33.Click += new System.EventHandler(this.toolStripMenuItem33_Click);

            // 
            // toolMnuSearch485
            // 
            this.toolMnuSearch485.Name = "toolMnuSearch485";
            resources.ApplyResources(this.toolMnuSearch485, "toolMnuSearch485");
            this.toolMnuSearch485.Click += new System.EventHandler(this.toolMnuSearch485_Click);

            // 
            // toolStripMenuItem34
            // 
            this.toolStripMenuItem34.Name = "toolStripMenuItem34";
            resources.ApplyResources(this.toolStripMenuItem34, "toolStripMenuItem34");
            this.toolStripMenuItem34.Click += new System.EventHandler(this.toolStripMenuItem34_Click);

            // 
            // toolMnuChangePLCSerial
            // 
            this.toolMnuChangePLCSerial.Name = "toolMnuChangePLCSerial";
            resources.ApplyResources(this.toolMnuChangePLCSerial, "toolMnuChangePLCSerial");
            this.toolMnuChangePLCSerial.Click += new System.EventHandler(this.toolMnuChangePLCSerial_Click);

            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");

            // 
            // toolMnuOpenOnlyDownload
            // 
            this.toolMnuOpenOnlyDownload.Name = "toolMnuOpenOnlyDownload";
            resources.ApplyResources(this.toolMnuOpenOnlyDownload, "toolMnuOpenOnlyDownload");
            this.toolMnuOpenOnlyDownload.Click += new System.EventHandler(this.toolMnuOpenOnlyDownload_Click);

            // 
            // toolMnuSaveOnlyDownload
            // 
            this.toolMnuSaveOnlyDownload.Name = "toolMnuSaveOnlyDownload";
            resources.ApplyResources(this.toolMnuSaveOnlyDownload, "toolMnuSaveOnlyDownload");
            this.toolMnuSaveOnlyDownload.Click += new System.EventHandler(this.toolMnuSaveOnlyDownload_Click);

            // 
            // toolStripMenuItem24
            // 
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            resources.ApplyResources(this.toolStripMenuItem24, "toolStripMenuItem24");

            // 
            // toolMnuPrintSet
            // 
            this.toolMnuPrintSet.Name = "toolMnuPrintSet";
            resources.ApplyResources(this.toolMnuPrintSet, "toolMnuPrintSet");
            this.toolMnuPrintSet.Click += new System.EventHandler(this.toolMnuPrintSet_Click);

            // 
            // toolMnuPrint
            // 
            this.toolMnuPrint.Image = global::PeltaRo.XCPApp.Properties.Resources.Print16;
            this.toolMnuPrint.Name = "toolMnuPrint";
            resources.ApplyResources(this.toolMnuPrint, "toolMnuPrint");
            this.toolMnuPrint.Click += new System.EventHandler(this.toolMnuPrint_Click);

            // 
            // toolStripMenuItem25
            // 
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            resources.ApplyResources(this.toolStripMenuItem25, "toolStripMenuItem25");

            // 
            // toolMnuRecentPrj
            // 
            this.toolMnuRecentPrj.Name = "toolMnuRecentPrj";
            resources.ApplyResources(this.toolMnuRecentPrj, "toolMnuRecentPrj");

            // 
            // toolStripMenuItem26
            // 
            this.toolStripMenuItem26.Name = "toolStripMenuItem26";
            resources.ApplyResources(this.toolStripMenuItem26, "toolStripMenuItem26");

            // 
            // toolMnuQuit
            // 
            this.toolMnuQuit.Name = "toolMnuQuit";
            resources.ApplyResources(this.toolMnuQuit, "toolMnuQuit");
            this.toolMnuQuit.Click += new System.EventHandler(this.toolMnuQuit_Click);

            // 
            // toolMnuEdit
            // 
            this.toolMnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuUndo,
            this.toolMnuRedo,
            this.toolStripMenuItem17,
            this.toolMnuCut,
            this.toolMnuCopy,
            this.toolMnuPaste,
            this.toolStripMenuItem18,
            this.toolMnuSelAll,
            this.toolMnuDelete,
            this.toolStripMenuItem19,
            this.toolMnuInsertOneRow,
            this.toolMnuDelOneRow,
            this.toolMnuDeleteVLine,
            this.toolMnuInsertOneNode,
            this.toolMnuDelOneNode,
            this.toolStripMenuItem20,
            this.toolMnuEditNodeComment,
            this.toolStripMenuItem21,
            this.toolMnuInstList,
            this.ttoolMnuSpecFuncInstConfig});
            this.toolMnuEdit.Name = "toolMnuEdit";
            resources.ApplyResources(this.toolMnuEdit, "toolMnuEdit");

            // 
            // toolMnuUndo
            // 
            resources.ApplyResources(this.toolMnuUndo, "toolMnuUndo");
            this.toolMnuUndo.Name = "toolMnuUndo";
            this.toolMnuUndo.Click += new System.EventHandler(this.toolMnuUndo_Click);

            // 
            // toolMnuRedo
            // 
            resources.ApplyResources(this.toolMnuRedo, "toolMnuRedo");
            this.toolMnuRedo.Name = "toolMnuRedo";
            this.toolMnuRedo.Click += new System.EventHandler(this.toolMnuRedo_Click);

            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            resources.ApplyResources(this.toolStripMenuItem17, "toolStripMenuItem17");

            // 
            // toolMnuCut
            // 
            this.toolMnuCut.Image = global::PeltaRo.XCPApp.Properties.Resources.cut16;
            this.toolMnuCut.Name = "toolMnuCut";
            resources.ApplyResources(this.toolMnuCut, "toolMnuCut");
            this.toolMnuCut.Click += new System.EventHandler(this.toolMnuCut_Click);

            // 
            // toolMnuCopy
            // 
            this.toolMnuCopy.Image = global::PeltaRo.XCPApp.Properties.Resources.copy16;
            this.toolMnuCopy.Name = "toolMnuCopy";
            resources.ApplyResources(this.toolMnuCopy, "toolMnuCopy");
            this.toolMnuCopy.Click += new System.EventHandler(this.toolMnuCopy_Click);

            // 
            // toolMnuPaste
            // 
            this.toolMnuPaste.Image = global::PeltaRo.XCPApp.Properties.Resources.paste16;
            this.toolMnuPaste.Name = "toolMnuPaste";
            resources.ApplyResources(this.toolMnuPaste, "toolMnuPaste");
            this.toolMnuPaste.Click += new System.EventHandler(this.toolMnuPaste_Click);

            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            resources.ApplyResources(this.toolStripMenuItem18, "toolStripMenuItem18");

            // 
            // toolMnuSelAll
            // 
            this.toolMnuSelAll.Name = "toolMnuSelAll";
            resources.ApplyResources(this.toolMnuSelAll, "toolMnuSelAll");
            this.toolMnuSelAll.Click += new System.EventHandler(this.toolMnuSelAll_Click);

            // 
            // toolMnuDelete
            // 
            this.toolMnuDelete.Name = "toolMnuDelete";
            resources.ApplyResources(this.toolMnuDelete, "toolMnuDelete");
            this.toolMnuDelete.Click += new System.EventHandler(this.toolMnuDelete_Click);

            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            resources.ApplyResources(this.toolStripMenuItem19, "toolStripMenuItem19");

            // 
            // toolMnuInsertOneRow
            // 
            this.toolMnuInsertOneRow.Image = global::PeltaRo.XCPApp.Properties.Resources.InsertOneRow16;
            this.toolMnuInsertOneRow.Name = "toolMnuInsertOneRow";
            resources.ApplyResources(this.toolMnuInsertOneRow, "toolMnuInsertOneRow");
            this.toolMnuInsertOneRow.Click += new System.EventHandler(this.InsertOneRow);

            // 
            // toolMnuDelOneRow
            // 
            this.toolMnuDelOneRow.Image = global::PeltaRo.XCPApp.Properties.Resources.DelOneRow16;
            this.toolMnuDelOneRow.Name = "toolMnuDelOneRow";
            resources.ApplyResources(this.toolMnuDelOneRow, "toolMnuDelOneRow");
            this.toolMnuDelOneRow.Click += new System.EventHandler(this.DeleteRows);

            // 
            // toolMnuDeleteVLine
            // 
            this.toolMnuDeleteVLine.Image = global::PeltaRo.XCPApp.Properties.Resources.DelVLine16;
            this.toolMnuDeleteVLine.Name = "toolMnuDeleteVLine";
            resources.ApplyResources(this.toolMnuDeleteVLine, "toolMnuDeleteVLine");
            this.toolMnuDeleteVLine.Click += new System.EventHandler(this.toolMnuDelete_Click);

            // 
            // toolMnuInsertOneNode
            // 
            this.toolMnuInsertOneNode.Image = global::PeltaRo.XCPApp.Properties.Resources.InsertOneNode16;
            this.toolMnuInsertOneNode.Name = "toolMnuInsertOneNode";
            resources.ApplyResources(this.toolMnuInsertOneNode, "toolMnuInsertOneNode");
            this.toolMnuInsertOneNode.Click += new System.EventHandler(this.InsertOneNode);

            // 
            // toolMnuDelOneNode
            // 
            this.toolMnuDelOneNode.Image = global::PeltaRo.XCPApp.Properties.Resources.DelNode16;
            this.toolMnuDelOneNode.Name = "toolMnuDelOneNode";
            resources.ApplyResources(this.toolMnuDelOneNode, "toolMnuDelOneNode");
            this.toolMnuDelOneNode.Click += new System.EventHandler(this.toolMnuDelete_Click);

            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            resources.ApplyResources(this.toolStripMenuItem20, "toolStripMenuItem20");

            // 
            // toolMnuEditNodeComment
            // 
            this.toolMnuEditNodeComment.Name = "toolMnuEditNodeComment";
            resources.ApplyResources(this.toolMnuEditNodeComment, "toolMnuEditNodeComment");
            this.toolMnuEditNodeComment.Click += new System.EventHandler(this.toolNodeCommentList_Click);

            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            resources.ApplyResources(this.toolStripMenuItem21, "toolStripMenuItem21");

            // 
            // toolMnuInstList
            // 
            this.toolMnuInstList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuInstLD,
            this.toolMnuInstLDI,
            this.toolMnuInstLDP,
            this.toolMnuInstLDF,
            this.toolMnuDeleteOneRow,
            this.toolMnuInstRST,
            this.toolMnuInstSet,
            this.toolMnuOther,
            this.toolStripSeparator4,
            this.toolMnuHLine,
            this.toolMnuDelHLine,
            this.toolMnuVLine,
            this.toolMnuDelVLine});
            this.toolMnuInstList.Name = "toolMnuInstList";
            resources.ApplyResources(this.toolMnuInstList, "toolMnuInstList");

            // 
            // toolMnuInstLD
            // 
            this.toolMnuInstLD.Image = global::PeltaRo.XCPApp.Properties.Resources.LD16;
            this.toolMnuInstLD.Name = "toolMnuInstLD";
            resources.ApplyResources(this.toolMnuInstLD, "toolMnuInstLD");
            this.toolMnuInstLD.Click += new System.EventHandler(this.AddLD);

            // 
            // toolMnuInstLDI
            // 
            this.toolMnuInstLDI.Image = global::PeltaRo.XCPApp.Properties.Resources.LDI16;
            this.toolMnuInstLDI.Name = "toolMnuInstLDI";
            resources.ApplyResources(this.toolMnuInstLDI, "toolMnuInstLDI");
            this.toolMnuInstLDI.Click += new System.EventHandler(this.AddLDI);

            // 
            // toolMnuInstLDP
            // 
            this.toolMnuInstLDP.Image = global::PeltaRo.XCPApp.Properties.Resources.LDP16;
            this.toolMnuInstLDP.Name = "toolMnuInstLDP";
            resources.ApplyResources(this.toolMnuInstLDP, "toolMnuInstLDP");
            this.toolMnuInstLDP.Click += new System.EventHandler(this.AddLDP);

            // 
            // toolMnuInstLDF
            // 
            this.toolMnuInstLDF.Image = global::PeltaRo.XCPApp.Properties.Resources.LDF16;
            this.toolMnuInstLDF.Name = "toolMnuInstLDF";
            resources.ApplyResources(this.toolMnuInstLDF, "toolMnuInstLDF");
            this.toolMnuInstLDF.Click += new System.EventHandler(this.AddLDF);

            // 
            // toolMnuDeleteOneRow
            // 
            this.toolMnuDeleteOneRow.Image = global::PeltaRo.XCPApp.Properties.Resources.Out16;
            this.toolMnuDeleteOneRow.Name = "toolMnuDeleteOneRow";
            resources.ApplyResources(this.toolMnuDeleteOneRow, "toolMnuDeleteOneRow");
            this.toolMnuDeleteOneRow.Click += new System.EventHandler(this.AddOUT);

            // 
            // toolMnuInstRST
            // 
            this.toolMnuInstRST.Image = global::PeltaRo.XCPApp.Properties.Resources.Rst16;
            this.toolMnuInstRST.Name = "toolMnuInstRST";
            resources.ApplyResources(this.toolMnuInstRST, "toolMnuInstRST");
            this.toolMnuInstRST.Click += new System.EventHandler(this.AddRST);

            // 
            // toolMnuInstSet
            // 
            this.toolMnuInstSet.Image = global::PeltaRo.XCPApp.Properties.Resources.Set16;
            this.toolMnuInstSet.Name = "toolMnuInstSet";
            resources.ApplyResources(this.toolMnuInstSet, "toolMnuInstSet");
            this.toolMnuInstSet.Click += new System.EventHandler(this.AddSET);

            // 
            // toolMnuOther
            // 
            this.toolMnuOther.Image = global::PeltaRo.XCPApp.Properties.Resources.Box16;
            this.toolMnuOther.Name = "toolMnuOther";
            resources.ApplyResources(this.toolMnuOther, "toolMnuOther");
            this.toolMnuOther.Click += new System.EventHandler(this.AddBOX);

            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");

            // 
            // toolMnuHLine
            // 
            this.toolMnuHLine.Image = global::PeltaRo.XCPApp.Properties.Resources.HLine16;
            this.toolMnuHLine.Name = "toolMnuHLine";
            resources.ApplyResources(this.toolMnuHLine, "toolMnuHLine");
            this.toolMnuHLine.Click += new System.EventHandler(this.AddHLine);

            // 
            // toolMnuDelHLine
            // 
            this.toolMnuDelHLine.Image = global::PeltaRo.XCPApp.Properties.Resources.DelHLine16;
            this.toolMnuDelHLine.Name = "toolMnuDelHLine";
            resources.ApplyResources(this.toolMnuDelHLine, "toolMnuDelHLine");
            this.toolMnuDelHLine.Click += new System.EventHandler(this.DelHLine);

            // 
            // toolMnuVLine
            // 
            this.toolMnuVLine.Image = global::PeltaRo.XCPApp.Properties.Resources.VLine16;
            this.toolMnuVLine.Name = "toolMnuVLine";
            resources.ApplyResources(this.toolMnuVLine, "toolMnuVLine");
            this.toolMnuVLine.Click += new System.EventHandler(this.AddVLine);

            // 
            // toolMnuDelVLine
            // 
            this.toolMnuDelVLine.Image = global::PeltaRo.XCPApp.Properties.Resources.DelVLine16;
            this.toolMnuDelVLine.Name = "toolMnuDelVLine";
            resources.ApplyResources(this.toolMnuDelVLine, "toolMnuDelVLine");
            this.toolMnuDelVLine.Click += new System.EventHandler(this.DelVLine);

            // 
            // ttoolMnuSpecFuncInstConfig
            // 
            this.ttoolMnuSpecFuncInstConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuPID,
            this.toolMnuPulse,
            this.toolMnuHCNT,
            this.toolStripMenuItem30,
            this.toolMnuConfigT,
            this.toolMnuSequenceBlock});
            this.ttoolMnuSpecFuncInstConfig.Name = "ttoolMnuSpecFuncInstConfig";
            resources.ApplyResources(this.ttoolMnuSpecFuncInstConfig, "ttoolMnuSpecFuncInstConfig");

            // 
            // toolMnuPID
            // 
            this.toolMnuPID.Image = global::PeltaRo.XCPApp.Properties.Resources.PID16;
            this.toolMnuPID.Name = "toolMnuPID";
            resources.ApplyResources(this.toolMnuPID, "toolMnuPID");
            this.toolMnuPID.Click += new System.EventHandler(this.toolBtnPID_Click);

            // 
            // toolMnuPulse
            // 
            this.toolMnuPulse.Image = global::PeltaRo.XCPApp.Properties.Resources.Pulse16;
            this.toolMnuPulse.Name = "toolMnuPulse";
            resources.ApplyResources(this.toolMnuPulse, "toolMnuPulse");
            this.toolMnuPulse.Click += new System.EventHandler(this.toolBtnPLSR_Click);

            // 
            // toolMnuHCNT
            // 
            this.toolMnuHCNT.Image = global::PeltaRo.XCPApp.Properties.Resources.hcnt16;
            this.toolMnuHCNT.Name = "toolMnuHCNT";
            resources.ApplyResources(this.toolMnuHCNT, "toolMnuHCNT");
            this.toolMnuHCNT.Click += new System.EventHandler(this.toolBtnHCNT_Click);

            // 
            // toolStripMenuItem30
            // 
            this.toolStripMenuItem30.Name = "toolStripMenuItem30";
            resources.ApplyResources(this.toolStripMenuItem30, "toolStripMenuItem30");

            // 
            // toolMnuConfigT
            // 
            this.toolMnuConfigT.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuItemT_MSG,
            this.toolMnuItemT_PLS,
            this.toolMnuItemT_MODBUS,
            this.toolMnuItemT_FCOMM});
            this.toolMnuConfigT.Image = global::PeltaRo.XCPApp.Properties.Resources.T16;
            this.toolMnuConfigT.Name = "toolMnuConfigT";
            resources.ApplyResources(this.toolMnuConfigT, "toolMnuConfigT");

            // 
            // toolMnuItemT_MSG
            // 
            this.toolMnuItemT_MSG.Name = "toolMnuItemT_MSG";
            resources.ApplyResources(this.toolMnuItemT_MSG, "toolMnuItemT_MSG");
            this.toolMnuItemT_MSG.Tag = "0";
            this.toolMnuItemT_MSG.Click += new System.EventHandler(this.toolMnuItemT_Click);

            // 
            // toolMnuItemT_PLS
            // 
            this.toolMnuItemT_PLS.Name = "toolMnuItemT_PLS";
            resources.ApplyResources(this.toolMnuItemT_PLS, "toolMnuItemT_PLS");
            this.toolMnuItemT_PLS.Tag = "1";
            this.toolMnuItemT_PLS.Click += new System.EventHandler(this.toolMnuItemT_Click);

            // 
            // toolMnuItemT_MODBUS
            // 
            this.toolMnuItemT_MODBUS.Name = "toolMnuItemT_MODBUS";
            resources.ApplyResources(this.toolMnuItemT_MODBUS, "toolMnuItemT_MODBUS");
            this.toolMnuItemT_MODBUS.Tag = "2";
            this.toolMnuItemT_MODBUS.Click += new System.EventHandler(this.toolMnuItemT_Click);

            // 
            // toolMnuItemT_FCOMM
            // 
            this.toolMnuItemT_FCOMM.Name = "toolMnuItemT_FCOMM";
            resources.ApplyResources(this.toolMnuItemT_FCOMM, "toolMnuItemT_FCOMM");
            this.toolMnuItemT_FCOMM.Tag = "3";
            this.toolMnuItemT_FCOMM.Click += new System.EventHandler(this.toolMnuItemT_Click);

            // 
            // toolMnuSequenceBlock
            // 
            this.toolMnuSequenceBlock.Image = global::PeltaRo.XCPApp.Properties.Resources.S16;
            this.toolMnuSequenceBlock.Name = "toolMnuSequenceBlock";
            resources.ApplyResources(this.toolMnuSequenceBlock, "toolMnuSequenceBlock");
            this.toolMnuSequenceBlock.Click += new System.EventHandler(this.toolBtnSequenceBlock_Click);

            // 
            // toolMnuSearch_Replace
            // 
            this.toolMnuSearch_Replace.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuSearch,
            this.toolMnuStepSearch,
            this.toolMnuRowSearch,
            this.toolStripMenuItem16,
            this.toolMnuReplace,
            this.toolStripSeparator7,
            this.toolMnuBack,
            this.toolMnuForward});
            this.toolMnuSearch_Replace.Name = "toolMnuSearch_Replace";
            resources.ApplyResources(this.toolMnuSearch_Replace, "toolMnuSearch_Replace");

            // 
            // toolMnuSearch
            // 
            this.toolMnuSearch.Image = global::PeltaRo.XCPApp.Properties.Resources.Find16;
            this.toolMnuSearch.Name = "toolMnuSearch";
            resources.ApplyResources(this.toolMnuSearch, "toolMnuSearch");
            this.toolMnuSearch.Click += new System.EventHandler(this.toolMnuSearch_Click);

            // 
            // toolMnuStepSearch
            // 
            this.toolMnuStepSearch.Name = "toolMnuStepSearch";
            resources.ApplyResources(this.toolMnuStepSearch, "toolMnuStepSearch");
            this.toolMnuStepSearch.Tag = "";
            this.toolMnuStepSearch.Click += new System.EventHandler(this.toolMnuStepSearch_Click);

            // 
            // toolMnuRowSearch
            // 
            this.toolMnuRowSearch.Name = "toolMnuRowSearch";
            resources.ApplyResources(this.toolMnuRowSearch, "toolMnuRowSearch");
            this.toolMnuRowSearch.Tag = "";
            this.toolMnuRowSearch.Click += new System.EventHandler(this.toolMnuRowSearch_Click);

            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            resources.ApplyResources(this.toolStripMenuItem16, "toolStripMenuItem16");

            // 
            // toolMnuReplace
            // 
            this.toolMnuReplace.Name = "toolMnuReplace";
            resources.ApplyResources(this.toolMnuReplace, "toolMnuReplace");
            this.toolMnuReplace.Click += new System.EventHandler(this.toolMnuReplace_Click);

            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");

            // 
            // toolMnuBack
            // 
            resources.ApplyResources(this.toolMnuBack, "toolMnuBack");
            this.toolMnuBack.Name = "toolMnuBack";
            this.toolMnuBack.Click += new System.EventHandler(this.toolMnuBack_Click);

            // 
            // toolMnuForward
            // 
            resources.ApplyResources(this.toolMnuForward, "toolMnuForward");
            this.toolMnuForward.Name = "toolMnuForward";
            this.toolMnuForward.Click += new System.EventHandler(this.toolMnuForward_Click);

            // 
            // toolMnuShow
            // 
            this.toolMnuShow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuRegMoni,
            this.toolMnuFreeMoni,
            this.toolMnuPrjTree,
            this.toolMnuInstClass,
            this.toolMnuOutPut,
            this.toolMnuToolBar,
            this.toolMnuStatusBar,
            this.toolStripMenuItem12,
            this.toolMnuAutoSize,
            this.toolMnuZoomIn,
            this.toolMnuZoomOut,
            this.toolStripMenuItem13,
            this.toolMnuLadShow,
            this.toolMnuInstListShow,
            this.toolStripMenuItem14,
            this.toolMnuNodeLadComment,
            this.toolStripMenuItem15,
            this.toolMnuUsedRegList,
            this.toolNodeCommentList});
            this.toolMnuShow.Name = "toolMnuShow";
            resources.ApplyResources(this.toolMnuShow, "toolMnuShow");

            // 
            // toolMnuRegMoni
            // 
            this.toolMnuRegMoni.Name = "toolMnuRegMoni";
            resources.ApplyResources(this.toolMnuRegMoni, "toolMnuRegMoni");
            this.toolMnuRegMoni.Click += new System.EventHandler(this.toolMnuRegMoni_Click);

            // 
            // toolMnuFreeMoni
            // 
            this.toolMnuFreeMoni.Name = "toolMnuFreeMoni";
            resources.ApplyResources(this.toolMnuFreeMoni, "toolMnuFreeMoni");
            this.toolMnuFreeMoni.Click += new System.EventHandler(this.toolMnuFreeMoni_Click);

            // 
            // toolMnuPrjTree
            // 
            this.toolMnuPrjTree.Name = "toolMnuPrjTree";
            resources.ApplyResources(this.toolMnuPrjTree, "toolMnuPrjTree");
            this.toolMnuPrjTree.Click += new System.EventHandler(this.toolMnuPrjTree_Click);

            // 
            // toolMnuInstClass
            // 
            this.toolMnuInstClass.Name = "toolMnuInstClass";
            resources.ApplyResources(this.toolMnuInstClass, "toolMnuInstClass");
            this.toolMnuInstClass.Click += new System.EventHandler(this.toolMnuInstClass_Click);

            // 
            // toolMnuOutPut
            // 
            this.toolMnuOutPut.Name = "toolMnuOutPut";
            resources.ApplyResources(this.toolMnuOutPut, "toolMnuOutPut");
            this.toolMnuOutPut.Click += new System.EventHandler(this.toolMnuOutPut_Click);

            // 
            // toolMnuToolBar
            // 
            this.toolMnuToolBar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuCommonBar,
            this.toolMnuInstInputBar,
            this.toolMnuPLCOptBar,
            this.toolStripSeparator5,
            this.toolMnuICONConvert});
            this.toolMnuToolBar.Name = "toolMnuToolBar";
            resources.ApplyResources(this.toolMnuToolBar, "toolMnuToolBar");

            // 
            // toolMnuCommonBar
            // 
            this.toolMnuCommonBar.Name = "toolMnuCommonBar";
            resources.ApplyResources(this.toolMnuCommonBar, "toolMnuCommonBar");
            this.toolMnuCommonBar.Click += new System.EventHandler(this.toolMnuCommonBar_Click);

            // 
            // toolMnuInstInputBar
            // 
            this.toolMnuInstInputBar.Name = "toolMnuInstInputBar";
            resources.ApplyResources(this.toolMnuInstInputBar, "toolMnuInstInputBar");
            this.toolMnuInstInputBar.Click += new System.EventHandler(this.toolMnuInstInputBar_Click);

            // 
            // toolMnuPLCOptBar
            // 
            this.toolMnuPLCOptBar.Name = "toolMnuPLCOptBar";
            resources.ApplyResources(this.toolMnuPLCOptBar, "toolMnuPLCOptBar");
            this.toolMnuPLCOptBar.Click += new System.EventHandler(this.toolMnuPLCOptBar_Click);

            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");

            // 
            // toolMnuICONConvert
            // 
            this.toolMnuICONConvert.Name = "toolMnuICONConvert";
            resources.ApplyResources(this.toolMnuICONConvert, "toolMnuICONConvert");
            this.toolMnuICONConvert.Click += new System.EventHandler(this.toolMnuICONConvert_Click);

            // 
            // toolMnuStatusBar
            // 
            this.toolMnuStatusBar.Name = "toolMnuStatusBar";
            resources.ApplyResources(this.toolMnuStatusBar, "toolMnuStatusBar");
            this.toolMnuStatusBar.Click += new System.EventHandler(this.toolMnuStatusBar_Click);

            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");

            // 
            // toolMnuAutoSize
            // 
            this.toolMnuAutoSize.Checked = true;
            this.toolMnuAutoSize.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolMnuAutoSize.Image = global::PeltaRo.XCPApp.Properties.Resources.AutoWidth16;
            this.toolMnuAutoSize.Name = "toolMnuAutoSize";
            resources.ApplyResources(this.toolMnuAutoSize, "toolMnuAutoSize");
            this.toolMnuAutoSize.Click += new System.EventHandler(this.AutoSizeRowColumns);

            // 
            // toolMnuZoomIn
            // 
            this.toolMnuZoomIn.Image = global::PeltaRo.XCPApp.Properties.Resources.ZoomIn16;
            this.toolMnuZoomIn.Name = "toolMnuZoomIn";
            resources.ApplyResources(this.toolMnuZoomIn, "toolMnuZoomIn");
            this.toolMnuZoomIn.Click += new System.EventHandler(this.ZoomIn);

            // 
            // toolMnuZoomOut
            // 
            this.toolMnuZoomOut.Image = global::PeltaRo.XCPApp.Properties.Resources.ZoomOut16;
            this.toolMnuZoomOut.Name = "toolMnuZoomOut";
            resources.ApplyResources(this.toolMnuZoomOut, "toolMnuZoomOut");
            this.toolMnuZoomOut.Click += new System.EventHandler(this.ZoomOut);

            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");

            // 
            // toolMnuLadShow
            // 
            this.toolMnuLadShow.Image = global::PeltaRo.XCPApp.Properties.Resources.Lad16;
            this.toolMnuLadShow.Name = "toolMnuLadShow";
            resources.ApplyResources(this.toolMnuLadShow, "toolMnuLadShow");
            this.toolMnuLadShow.Click += new System.EventHandler(this.toolMnuLadShow_Click);

            // 
            // toolMnuInstListShow
            // 
            this.toolMnuInstListShow.Image = global::PeltaRo.XCPApp.Properties.Resources.Inst16;
            this.toolMnuInstListShow.Name = "toolMnuInstListShow";
            resources.ApplyResources(this.toolMnuInstListShow, "toolMnuInstListShow");
            this.toolMnuInstListShow.Click += new System.EventHandler(this.toolMnuInstListShow_Click);

            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");

            // 
            // toolMnuNodeLadComment
            // 
            this.toolMnuNodeLadComment.Image = global::PeltaRo.XCPApp.Properties.Resources.RegComment16;
            this.toolMnuNodeLadComment.Name = "toolMnuNodeLadComment";
            resources.ApplyResources(this.toolMnuNodeLadComment, "toolMnuNodeLadComment");
            this.toolMnuNodeLadComment.Click += new System.EventHandler(this.toolMnuNodeLadComment_Click);

            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");

            // 
            // toolMnuUsedRegList
            // 
            this.toolMnuUsedRegList.Name = "toolMnuUsedRegList";
            resources.ApplyResources(this.toolMnuUsedRegList, "toolMnuUsedRegList");
            this.toolMnuUsedRegList.Click += new System.EventHandler(this.toolMnuUsedRegList_Click);

            // 
            // toolNodeCommentList
            // 
            this.toolNodeCommentList.Name = "toolNodeCommentList";
            resources.ApplyResources(this.toolNodeCommentList, "toolNodeCommentList");
            this.toolNodeCommentList.Click += new System.EventHandler(this.toolNodeCommentList_Click);

            // 
            // toolMnuPLCOpt
            // 
            this.toolMnuPLCOpt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuDCode,
            this.toolMnuDCode_Data,
            this.toolMnuSerectDCode,
            this.toolMnuSerectDCode_Data,
            this.toolMnuDCodeOnLine,
            this.toolMnuSerectDCodeOnLine,
            this.toolMnuUploadCode,
            this.toolMnuUploadCode_Data,
            this.toolStripMenuItem3,
            this.toolMnuCalcAppSize,
            this.toolMnuCalcSerectAppSize,
            this.toolStripMenuItem23,
            this.toolMnuUploadData,
            this.toolMnuUserDataDownload,
            this.toolStripMenuItem4,
            this.toolMnuRun,
            this.toolMnuStopPLC,
            this.toolMnuStopPLCPowerON,
            this.toolStripMenuItem5,
            this.toolMnuLadMonitor,
            this.toolMnuRegMonitor,
            this.toolMnuFreeMonitor,
            this.toolStripMenuItem7,
            this.toolMnuForbidAllOutput,
            this.toolMnuHoldMemClear,
            this.toolStripMenuItem8,
            this.toolMnuPswOpen,
            this.toolMnuPswClose,
            this.toolStripMenuItem9,
            this.toolMnuConvert,
            this.toolStripMenuItem10,
            this.toolMnuPLCInfo});
            this.toolMnuPLCOpt.Name = "toolMnuPLCOpt";
            resources.ApplyResources(this.toolMnuPLCOpt, "toolMnuPLCOpt");

            // 
            // toolMnuDCode
            // 
            this.toolMnuDCode.Image = global::PeltaRo.XCPApp.Properties.Resources.DownLoad16;
            this.toolMnuDCode.Name = "toolMnuDCode";
            resources.ApplyResources(this.toolMnuDCode, "toolMnuDCode");
            this.toolMnuDCode.Click += new System.EventHandler(this.toolMnuDCode_Click);

            // 
            // toolMnuDCode_Data
            // 
            this.toolMnuDCode_Data.Name = "toolMnuDCode_Data";
            resources.ApplyResources(this.toolMnuDCode_Data, "toolMnuDCode_Data");
            this.toolMnuDCode_Data.Click += new System.EventHandler(this.toolMnuDCode_Data_Click);

            // 
            // toolMnuSerectDCode
            // 
            this.toolMnuSerectDCode.Name = "toolMnuSerectDCode";
            resources.ApplyResources(this.toolMnuSerectDCode, "toolMnuSerectDCode");
            this.toolMnuSerectDCode.Click += new System.EventHandler(this.toolMnuSerectDCode_Click);

            // 
            // toolMnuSerectDCode_Data
            // 
            this.toolMnuSerectDCode_Data.Name = "toolMnuSerectDCode_Data";
            resources.ApplyResources(this.toolMnuSerectDCode_Data, "toolMnuSerectDCode_Data");
            this.toolMnuSerectDCode_Data.Click += new System.EventHandler(this.toolMnuSerectDCode_Data_Click);

            // 
            // toolMnuDCodeOnLine
            // 
            this.toolMnuDCodeOnLine.Name = "toolMnuDCodeOnLine";
            resources.ApplyResources(this.toolMnuDCodeOnLine, "toolMnuDCodeOnLine");
            this.toolMnuDCodeOnLine.Tag = "0";
            this.toolMnuDCodeOnLine.Click += new System.EventHandler(this.toolMnuDCodeOnLine_Click);

            // 
            // toolMnuSerectDCodeOnLine
            // 
            this.toolMnuSerectDCodeOnLine.Name = "toolMnuSerectDCodeOnLine";
            resources.ApplyResources(this.toolMnuSerectDCodeOnLine, "toolMnuSerectDCodeOnLine");
            this.toolMnuSerectDCodeOnLine.Tag = "1";
            this.toolMnuSerectDCodeOnLine.Click += new System.EventHandler(this.toolMnuDCodeOnLine_Click);

            // 
            // toolMnuUploadCode
            // 
            this.toolMnuUploadCode.Image = global::PeltaRo.XCPApp.Properties.Resources.UpLoad16;
            this.toolMnuUploadCode.Name = "toolMnuUploadCode";
            resources.ApplyResources(this.toolMnuUploadCode, "toolMnuUploadCode");
            this.toolMnuUploadCode.Click += new System.EventHandler(this.toolMnuUploadCode_Click);

            // 
            // toolMnuUploadCode_Data
            // 
            this.toolMnuUploadCode_Data.Name = "toolMnuUploadCode_Data";
            resources.ApplyResources(this.toolMnuUploadCode_Data, "toolMnuUploadCode_Data");
            this.toolMnuUploadCode_Data.Click += new System.EventHandler(this.toolMnuUploadCode_Data_Click);

            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");

            // 
            // toolMnuCalcAppSize
            // 
            this.toolMnuCalcAppSize.Name = "toolMnuCalcAppSize";
            resources.ApplyResources(this.toolMnuCalcAppSize, "toolMnuCalcAppSize");
            this.toolMnuCalcAppSize.Tag = "0";
            this.toolMnuCalcAppSize.Click += new System.EventHandler(this.toolMnuCalcAppSize_Click);

            // 
            // toolMnuCalcSerectAppSize
            // 
            this.toolMnuCalcSerectAppSize.Name = "toolMnuCalcSerectAppSize";
            resources.ApplyResources(this.toolMnuCalcSerectAppSize, "toolMnuCalcSerectAppSize");
            this.toolMnuCalcSerectAppSize.Tag = "1";
            this.toolMnuCalcSerectAppSize.Click += new System.EventHandler(this.toolMnuCalcAppSize_Click);

            // 
            // toolStripMenuItem23
            // 
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            resources.ApplyResources(this.toolStripMenuItem23, "toolStripMenuItem23");

            // 
            // toolMnuUploadData
            // 
            this.toolMnuUploadData.Name = "toolMnuUploadData";
            resources.ApplyResources(this.toolMnuUploadData, "toolMnuUploadData");
            this.toolMnuUploadData.Click += new System.EventHandler(this.toolMnuUploadData_Click);

            // 
            // toolMnuUserDataDownload
            // 
            this.toolMnuUserDataDownload.Name = "toolMnuUserDataDownload";
            resources.ApplyResources(this.toolMnuUserDataDownload, "toolMnuUserDataDownload");
            this.toolMnuUserDataDownload.Click += new System.EventHandler(this.toolMnuUserDataDownload_Click);

            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");

            // 
            // toolMnuRun
            // 
            this.toolMnuRun.Image = global::PeltaRo.XCPApp.Properties.Resources.run161;
            this.toolMnuRun.Name = "toolMnuRun";
            resources.ApplyResources(this.toolMnuRun, "toolMnuRun");
            this.toolMnuRun.Click += new System.EventHandler(this.toolMnuRun_Click);

            // 
            // toolMnuStopPLC
            // 
            this.toolMnuStopPLC.Image = global::PeltaRo.XCPApp.Properties.Resources.Stop16;
            this.toolMnuStopPLC.Name = "toolMnuStopPLC";
            resources.ApplyResources(this.toolMnuStopPLC, "toolMnuStopPLC");
            this.toolMnuStopPLC.Click += new System.EventHandler(this.toolMnuStop_Click);

            // 
            // toolMnuStopPLCPowerON
            // 
            this.toolMnuStopPLCPowerON.Name = "toolMnuStopPLCPowerON";
            resources.ApplyResources(this.toolMnuStopPLCPowerON, "toolMnuStopPLCPowerON");
            this.toolMnuStopPLCPowerON.Click += new System.EventHandler(this.toolMnuStopPLCPowerON_Click);

            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");

            // 
            // toolMnuLadMonitor
            // 
            this.toolMnuLadMonitor.Image = global::PeltaRo.XCPApp.Properties.Resources.LadMoni16;
            this.toolMnuLadMonitor.Name = "toolMnuLadMonitor";
            resources.ApplyResources(this.toolMnuLadMonitor, "toolMnuLadMonitor");
            this.toolMnuLadMonitor.Click += new System.EventHandler(this.toolMnuLadMonitor_Click);

            // 
            // toolMnuRegMonitor
            // 
            this.toolMnuRegMonitor.Image = global::PeltaRo.XCPApp.Properties.Resources.RegMonitor16;
            this.toolMnuRegMonitor.Name = "toolMnuRegMonitor";
            resources.ApplyResources(this.toolMnuRegMonitor, "toolMnuRegMonitor");
            this.toolMnuRegMonitor.Click += new System.EventHandler(this.toolMnuRegMonitor_Click);

            // 
            // toolMnuFreeMonitor
            // 
            this.toolMnuFreeMonitor.Image = global::PeltaRo.XCPApp.Properties.Resources.FreeMonitor16;
            this.toolMnuFreeMonitor.Name = "toolMnuFreeMonitor";
            resources.ApplyResources(this.toolMnuFreeMonitor, "toolMnuFreeMonitor");
            this.toolMnuFreeMonitor.Click += new System.EventHandler(this.toolMnuFreeMonitor_Click);

            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");

            // 
            // toolMnuForbidAllOutput
            // 
            this.toolMnuForbidAllOutput.Name = "toolMnuForbidAllOutput";
            resources.ApplyResources(this.toolMnuForbidAllOutput, "toolMnuForbidAllOutput");
            this.toolMnuForbidAllOutput.Click += new System.EventHandler(this.toolMnuForbidAllOutput_Click);

            // 
            // toolMnuHoldMemClear
            // 
            this.toolMnuHoldMemClear.Name = "toolMnuHoldMemClear";
            resources.ApplyResources(this.toolMnuHoldMemClear, "toolMnuHoldMemClear");
            this.toolMnuHoldMemClear.Click += new System.EventHandler(this.toolMnuHoldMemClear_Click);

            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");

            // 
            // toolMnuPswOpen
            // 
            this.toolMnuPswOpen.Image = global::PeltaRo.XCPApp.Properties.Resources.Lock16;
            this.toolMnuPswOpen.Name = "toolMnuPswOpen";
            resources.ApplyResources(this.toolMnuPswOpen, "toolMnuPswOpen");
            this.toolMnuPswOpen.Click += new System.EventHandler(this.toolMnuPswOpen_Click);

            // 
            // toolMnuPswClose
            // 
            this.toolMnuPswClose.Image = global::PeltaRo.XCPApp.Properties.Resources.Unlock16;
            this.toolMnuPswClose.Name = "toolMnuPswClose";
            resources.ApplyResources(this.toolMnuPswClose, "toolMnuPswClose");
            this.toolMnuPswClose.Click += new System.EventHandler(this.toolMnuPswClose_Click);

            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");

            // 
            // toolMnuConvert
            // 
            this.toolMnuConvert.Image = global::PeltaRo.XCPApp.Properties.Resources.Check16;
            this.toolMnuConvert.Name = "toolMnuConvert";
            resources.ApplyResources(this.toolMnuConvert, "toolMnuConvert");
            this.toolMnuConvert.Click += new System.EventHandler(this.toolMnuConvert_Click);

            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");

            // 
            // toolMnuPLCInfo
            // 
            this.toolMnuPLCInfo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuPLCSelfInfo,
            this.toolMnuBDInfo,
            this.toolMnuModuleInfo,
            this.toolMnuScanCycle,
            this.toolMnuErrInfo});
            this.toolMnuPLCInfo.Name = "toolMnuPLCInfo";
            resources.ApplyResources(this.toolMnuPLCInfo, "toolMnuPLCInfo");

            // 
            // toolMnuPLCSelfInfo
            // 
            this.toolMnuPLCSelfInfo.Name = "toolMnuPLCSelfInfo";
            resources.ApplyResources(this.toolMnuPLCSelfInfo, "toolMnuPLCSelfInfo");
            this.toolMnuPLCSelfInfo.Tag = "50";
            this.toolMnuPLCSelfInfo.Click += new System.EventHandler(this.toolMnuPLCSelfInfo_Click);

            // 
            // toolMnuBDInfo
            // 
            this.toolMnuBDInfo.Name = "toolMnuBDInfo";
            resources.ApplyResources(this.toolMnuBDInfo, "toolMnuBDInfo");
            this.toolMnuBDInfo.Tag = "51";
            this.toolMnuBDInfo.Click += new System.EventHandler(this.toolMnuPLCSelfInfo_Click);

            // 
            // toolMnuModuleInfo
            // 
            this.toolMnuModuleInfo.Name = "toolMnuModuleInfo";
            resources.ApplyResources(this.toolMnuModuleInfo, "toolMnuModuleInfo");
            this.toolMnuModuleInfo.Tag = "52";
            this.toolMnuModuleInfo.Click += new System.EventHandler(this.toolMnuPLCSelfInfo_Click);

            // 
            // toolMnuScanCycle
            // 
            this.toolMnuScanCycle.Name = "toolMnuScanCycle";
            resources.ApplyResources(this.toolMnuScanCycle, "toolMnuScanCycle");
            this.toolMnuScanCycle.Tag = "53";
            this.toolMnuScanCycle.Click += new System.EventHandler(this.toolMnuPLCSelfInfo_Click);

            // 
            // toolMnuErrInfo
            // 
            this.toolMnuErrInfo.Name = "toolMnuErrInfo";
            resources.ApplyResources(this.toolMnuErrInfo, "toolMnuErrInfo");
            this.toolMnuErrInfo.Tag = "54";
            this.toolMnuErrInfo.Click += new System.EventHandler(this.toolMnuPLCSelfInfo_Click);

            // 
            // toolMnuPLCSet
            // 
            this.toolMnuPLCSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuPLCPortSet,
            this.toolMnuPswSet,
            this.toolMnuBDSet,
            this.toolMnuCANSet,
            this.toolMnuPLCModuleSet,
            this.toolMnuMAModuleSet,
            this.toolStripMenuMotion,
            this.toolMnuPLCInitValSet,
            this.toolMnuHoldMemSet,
            this.toolStripMenuItem2,
            this.toolMnuPLCInit,
            this.toolMnuPLCFWUpdate});
            this.toolMnuPLCSet.Name = "toolMnuPLCSet";
            resources.ApplyResources(this.toolMnuPLCSet, "toolMnuPLCSet");

            // 
            // toolMnuPLCPortSet
            // 
            this.toolMnuPLCPortSet.Name = "toolMnuPLCPortSet";
            resources.ApplyResources(this.toolMnuPLCPortSet, "toolMnuPLCPortSet");
            this.toolMnuPLCPortSet.Click += new System.EventHandler(this.toolMnuPLCPortSet_Click);

            // 
            // toolMnuPswSet
            // 
            this.toolMnuPswSet.Name = "toolMnuPswSet";
            resources.ApplyResources(this.toolMnuPswSet, "toolMnuPswSet");
            this.toolMnuPswSet.Click += new System.EventHandler(this.toolMnuPswSet_Click);

            // 
            // toolMnuBDSet
            // 
            this.toolMnuBDSet.Name = "toolMnuBDSet";
            resources.ApplyResources(this.toolMnuBDSet, "toolMnuBDSet");
            this.toolMnuBDSet.Click += new System.EventHandler(this.toolMnuBDSet_Click);

            // 
            // toolMnuCANSet
            // 
            this.toolMnuCANSet.Name = "toolMnuCANSet";
            resources.ApplyResources(this.toolMnuCANSet, "toolMnuCANSet");
            this.toolMnuCANSet.Click += new System.EventHandler(this.toolMnuCANSet_Click);

            // 
            // toolMnuPLCModuleSet
            // 
            this.toolMnuPLCModuleSet.Name = "toolMnuPLCModuleSet";
            resources.ApplyResources(this.toolMnuPLCModuleSet, "toolMnuPLCModuleSet");
            this.toolMnuPLCModuleSet.Click += new System.EventHandler(this.toolStripMenuItem32_Click);

            // 
            // toolMnuMAModuleSet
            // 
            this.toolMnuMAModuleSet.Name = "toolMnuMAModuleSet";
            resources.ApplyResources(this.toolMnuMAModuleSet, "toolMnuMAModuleSet");
            this.toolMnuMAModuleSet.Click += new System.EventHandler(this.toolMnuMAModuleSet_Click);

            // 
            // toolStripMenuMotion
            // 
            this.toolStripMenuMotion.Name = "toolStripMenuMotion";
            resources.ApplyResources(this.toolStripMenuMotion, "toolStripMenuMotion");
            this.toolStripMenuMotion.Click += new System.EventHandler(this.toolStripMenuItem27_Click);

            // 
            // toolMnuPLCInitValSet
            // 
            this.toolMnuPLCInitValSet.Name = "toolMnuPLCInitValSet";
            resources.ApplyResources(this.toolMnuPLCInitValSet, "toolMnuPLCInitValSet");
            this.toolMnuPLCInitValSet.Click += new System.EventHandler(this.toolMnuPLCInitValSet_Click);

            // 
            // toolMnuHoldMemSet
            // 
            this.toolMnuHoldMemSet.Name = "toolMnuHoldMemSet";
            resources.ApplyResources(this.toolMnuHoldMemSet, "toolMnuHoldMemSet");
            this.toolMnuHoldMemSet.Click += new System.EventHandler(this.toolMnuHoldMemSet_Click);

            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");

            // 
            // toolMnuPLCInit
            // 
            this.toolMnuPLCInit.Name = "toolMnuPLCInit";
            resources.ApplyResources(this.toolMnuPLCInit, "toolMnuPLCInit");
            this.toolMnuPLCInit.Click += new System.EventHandler(this.toolMnuPLCInit_Click);

            // 
            // toolMnuPLCFWUpdate
            // 
            this.toolMnuPLCFWUpdate.Name = "toolMnuPLCFWUpdate";
            resources.ApplyResources(this.toolMnuPLCFWUpdate, "toolMnuPLCFWUpdate");
            this.toolMnuPLCFWUpdate.Click += new System.EventHandler(this.toolMnuPLCFWUpdate_Click);

            // 
            // toolMnuOption
            // 
            this.toolMnuOption.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem6,
            this.toolStripMenuItem1,
            this.toolMnuFuncLst,
            this.toolMnuSoftSetComPort,
            this.ToolMnuSetDefaultPsw,
            this.toolMnuLadColor,
            this.toolMnuToolBarOption,
            this.toolMnuInstHelp,
            this.toolMnuAutoCheckPLCFW,
            this.toolStripMenuItem11,
            this.toolMnuToolList});
            this.toolMnuOption.Name = "toolMnuOption";
            resources.ApplyResources(this.toolMnuOption, "toolMnuOption");

            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);

            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);

            // 
            // toolMnuFuncLst
            // 
            this.toolMnuFuncLst.Name = "toolMnuFuncLst";
            resources.ApplyResources(this.toolMnuFuncLst, "toolMnuFuncLst");
            this.toolMnuFuncLst.Click += new System.EventHandler(this.toolMnuFuncLst_Click);

            // 
            // toolMnuSoftSetComPort
            // 
            this.toolMnuSoftSetComPort.Image = global::PeltaRo.XCPApp.Properties.Resources.SerialPort16;
            this.toolMnuSoftSetComPort.Name = "toolMnuSoftSetComPort";
            resources.ApplyResources(this.toolMnuSoftSetComPort, "toolMnuSoftSetComPort");
            this.toolMnuSoftSetComPort.Click += new System.EventHandler(this.toolMnuSoftSetComPort_Click);

            // 
            // ToolMnuSetDefaultPsw
            // 
            this.ToolMnuSetDefaultPsw.Name = "ToolMnuSetDefaultPsw";
            resources.ApplyResources(this.ToolMnuSetDefaultPsw, "ToolMnuSetDefaultPsw");
            this.ToolMnuSetDefaultPsw.Click += new System.EventHandler(this.ToolMnuSetDefaultPsw_Click);

            // 
            // toolMnuLadColor
            // 
            this.toolMnuLadColor.Name = "toolMnuLadColor";
            resources.ApplyResources(this.toolMnuLadColor, "toolMnuLadColor");
            this.toolMnuLadColor.Click += new System.EventHandler(this.toolMnuLadColor_Click);

            // 
            // toolMnuToolBarOption
            // 
            this.toolMnuToolBarOption.Name = "toolMnuToolBarOption";
            resources.ApplyResources(this.toolMnuToolBarOption, "toolMnuToolBarOption");

            // 
            // toolMnuInstHelp
            // 
            this.toolMnuInstHelp.Checked = true;
            this.toolMnuInstHelp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolMnuInstHelp.Image = global::PeltaRo.XCPApp.Properties.Resources.InstHelp16;
            this.toolMnuInstHelp.Name = "toolMnuInstHelp";
            resources.ApplyResources(this.toolMnuInstHelp, "toolMnuInstHelp");
            this.toolMnuInstHelp.Click += new System.EventHandler(this.toolMnuInstHelp_Click);

            // 
            // toolMnuAutoCheckPLCFW
            // 
            this.toolMnuAutoCheckPLCFW.Name = "toolMnuAutoCheckPLCFW";
            resources.ApplyResources(this.toolMnuAutoCheckPLCFW, "toolMnuAutoCheckPLCFW");
            this.toolMnuAutoCheckPLCFW.Click += new System.EventHandler(this.toolMnuAutoCheckPLCFW_Click);

            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");

            // 
            // toolMnuToolList
            // 
            this.toolMnuToolList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuCRCCheck,
            this.toolMnuPulseCalc});
            this.toolMnuToolList.Name = "toolMnuToolList";
            resources.ApplyResources(this.toolMnuToolList, "toolMnuToolList");

            // 
            // toolMnuCRCCheck
            // 
            this.toolMnuCRCCheck.Name = "toolMnuCRCCheck";
            resources.ApplyResources(this.toolMnuCRCCheck, "toolMnuCRCCheck");

            // 
            // toolMnuPulseCalc
            // 
            this.toolMnuPulseCalc.Name = "toolMnuPulseCalc";
            resources.ApplyResources(this.toolMnuPulseCalc, "toolMnuPulseCalc");

            // 
            // toolMnuWindow
            // 
            this.toolMnuWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuDockMdi,
            this.toolStripMenuItem36,
            this.toolMnuPrev,
            this.toolMnuNext});
            this.toolMnuWindow.Name = "toolMnuWindow";
            resources.ApplyResources(this.toolMnuWindow, "toolMnuWindow");

            // 
            // toolMnuDockMdi
            // 
            this.toolMnuDockMdi.Name = "toolMnuDockMdi";
            resources.ApplyResources(this.toolMnuDockMdi, "toolMnuDockMdi");
            this.toolMnuDockMdi.Tag = "0";
            this.toolMnuDockMdi.Click += new System.EventHandler(this.MdiStyle_Click);

            // 
            // toolStripMenuItem36
            // 
            this.toolStripMenuItem36.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuSysMDI,
            this.toolStripSeparator3,
            this.toolMnuCascade,
            this.toolMnuWindowH,
            this.toolMnuWindowV});
            this.toolStripMenuItem36.Name = "toolStripMenuItem36";
            resources.ApplyResources(this.toolStripMenuItem36, "toolStripMenuItem36");

            // 
            // toolMnuSysMDI
            // 
            this.toolMnuSysMDI.Name = "toolMnuSysMDI";
            resources.ApplyResources(this.toolMnuSysMDI, "toolMnuSysMDI");
            this.toolMnuSysMDI.Tag = "1";
            this.toolMnuSysMDI.Click += new System.EventHandler(this.MdiStyle_Click);

            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");

            // 
            // toolMnuCascade
            // 
            this.toolMnuCascade.Name = "toolMnuCascade";
            resources.ApplyResources(this.toolMnuCascade, "toolMnuCascade");
            this.toolMnuCascade.Click += new System.EventHandler(this.toolMnuCascade_Click);

            // 
            // toolMnuWindowH
            // 
            this.toolMnuWindowH.Name = "toolMnuWindowH";
            resources.ApplyResources(this.toolMnuWindowH, "toolMnuWindowH");
            this.toolMnuWindowH.Click += new System.EventHandler(this.toolMnuWindowH_Click);

            // 
            // toolMnuWindowV
            // 
            this.toolMnuWindowV.Name = "toolMnuWindowV";
            resources.ApplyResources(this.toolMnuWindowV, "toolMnuWindowV");
            this.toolMnuWindowV.Click += new System.EventHandler(this.toolMnuWindowV_Click);

            // 
            // toolMnuPrev
            // 
            this.toolMnuPrev.Name = "toolMnuPrev";
            resources.ApplyResources(this.toolMnuPrev, "toolMnuPrev");
            this.toolMnuPrev.Tag = "0";
            this.toolMnuPrev.Click += new System.EventHandler(this.Up_DownForm_Click);

            // 
            // toolMnuNext
            // 
            this.toolMnuNext.Name = "toolMnuNext";
            resources.ApplyResources(this.toolMnuNext, "toolMnuNext");
            this.toolMnuNext.Tag = "1";
            this.toolMnuNext.Click += new System.EventHandler(this.Up_DownForm_Click);

            // 
            // toolMnuHelp
            // 
            this.toolMnuHelp.BackColor = System.Drawing.SystemColors.Control;
            this.toolMnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMnuSubHelp,
            this.toolMnuCheckUpdate,
            this.toolMnuAbout});
            this.toolMnuHelp.Name = "toolMnuHelp";
            resources.ApplyResources(this.toolMnuHelp, "toolMnuHelp");
            this.toolMnuHelp.DropDownOpening += new System.EventHandler(this.toolMnuHelp_DropDownOpening);

            // 
            // toolMnuSubHelp
            // 
            this.toolMnuSubHelp.Image = global::PeltaRo.XCPApp.Properties.Resources.help16;
            this.toolMnuSubHelp.Name = "toolMnuSubHelp";
            resources.ApplyResources(this.toolMnuSubHelp, "toolMnuSubHelp");
            this.toolMnuSubHelp.Click += new System.EventHandler(this.toolMnuHelp_Click);

            // 
            // toolMnuCheckUpdate
            // 
            this.toolMnuCheckUpdate.Name = "toolMnuCheckUpdate";
            resources.ApplyResources(this.toolMnuCheckUpdate, "toolMnuCheckUpdate");
            this.toolMnuCheckUpdate.Click += new System.EventHandler(this.toolMnuCheckUpdate_Click);

            // 
            // toolMnuAbout
            // 
            this.toolMnuAbout.Name = "toolMnuAbout";
            resources.ApplyResources(this.toolMnuAbout, "toolMnuAbout");
            this.toolMnuAbout.Click += new System.EventHandler(this.toolMnuAbout_Click);

            // 
            // toolBtnPLCOpt
            // 
            resources.ApplyResources(this.toolBtnPLCOpt, "toolBtnPLCOpt");
            this.toolBtnPLCOpt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnDownload,
            this.toolBtnUpload,
            this.toolBtnRun,
            this.toolBtnStop,
            this.toolBtnLock,
            this.toolBtnUnlock,
            this.toolBtnLadMonitor,
            this.toolBtnRegMonitor,
            this.toolBtnFreeMonitor,
            this.toolBtnSerialPort});
            this.toolBtnPLCOpt.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolBtnPLCOpt.Name = "toolBtnPLCOpt";

            // 
            // toolBtnDownload
            // 
            this.toolBtnDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolBtnDownload, "toolBtnDownload");
            this.toolBtnDownload.Name = "toolBtnDownload";
            this.toolBtnDownload.Click += new System.EventHandler(this.toolMnuDCode_Click);

            // 
            // toolBtnUpload
            // 
            this.toolBtnUpload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnUpload.Image = global::PeltaRo.XCPApp.Properties.Resources.UpLoad;
            resources.ApplyResources(this.toolBtnUpload, "toolBtnUpload");
            this.toolBtnUpload.Name = "toolBtnUpload";
            this.toolBtnUpload.Click += new System.EventHandler(this.toolMnuUploadCode_Click);

            // 
            // toolBtnRun
            // 
            this.toolBtnRun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnRun.Image = global::PeltaRo.XCPApp.Properties.Resources.run;
            resources.ApplyResources(this.toolBtnRun, "toolBtnRun");
            this.toolBtnRun.Name = "toolBtnRun";
            this.toolBtnRun.Click += new System.EventHandler(this.toolMnuRun_Click);

            // 
            // toolBtnStop
            // 
            this.toolBtnStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnStop.Image = global::PeltaRo.XCPApp.Properties.Resources.Stop;
            resources.ApplyResources(this.toolBtnStop, "toolBtnStop");
            this.toolBtnStop.Name = "toolBtnStop";
            this.toolBtnStop.Click += new System.EventHandler(this.toolMnuStop_Click);

            // 
            // toolBtnLock
            // 
            this.toolBtnLock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnLock.Image = global::PeltaRo.XCPApp.Properties.Resources.Lock;
            resources.ApplyResources(this.toolBtnLock, "toolBtnLock");
            this.toolBtnLock.Name = "toolBtnLock";
            this.toolBtnLock.Click += new System.EventHandler(this.toolMnuPswOpen_Click);

            // 
            // toolBtnUnlock
            // 
            this.toolBtnUnlock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnUnlock.Image = global::PeltaRo.XCPApp.Properties.Resources.Unlock;
            resources.ApplyResources(this.toolBtnUnlock, "toolBtnUnlock");
            this.toolBtnUnlock.Name = "toolBtnUnlock";
            this.toolBtnUnlock.Click += new System.EventHandler(this.toolMnuPswClose_Click);

            // 
            // toolBtnLadMonitor
            // 
            this.toolBtnLadMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnLadMonitor.Image = global::PeltaRo.XCPApp.Properties.Resources.LadMoni;
            resources.ApplyResources(this.toolBtnLadMonitor, "toolBtnLadMonitor");
            this.toolBtnLadMonitor.Name = "toolBtnLadMonitor";
            this.toolBtnLadMonitor.Click += new System.EventHandler(this.toolMnuLadMonitor_Click);

            // 
            // toolBtnRegMonitor
            // 
            this.toolBtnRegMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnRegMonitor.Image = global::PeltaRo.XCPApp.Properties.Resources.RegMonitor;
            resources.ApplyResources(this.toolBtnRegMonitor, "toolBtnRegMonitor");
            this.toolBtnRegMonitor.Name = "toolBtnRegMonitor";
            this.toolBtnRegMonitor.Click += new System.EventHandler(this.toolMnuRegMonitor_Click);

            // 
            // toolBtnFreeMonitor
            // 
            this.toolBtnFreeMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnFreeMonitor.Image = global::PeltaRo.XCPApp.Properties.Resources.FreeMonitor;
            resources.ApplyResources(this.toolBtnFreeMonitor, "toolBtnFreeMonitor");
            this.toolBtnFreeMonitor.Name = "toolBtnFreeMonitor";
            this.toolBtnFreeMonitor.Click += new System.EventHandler(this.toolMnuFreeMonitor_Click);

            // 
            // toolBtnSerialPort
            // 
            this.toolBtnSerialPort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnSerialPort.Image = global::PeltaRo.XCPApp.Properties.Resources.SerialPort;
            resources.ApplyResources(this.toolBtnSerialPort, "toolBtnSerialPort");
            this.toolBtnSerialPort.Name = "toolBtnSerialPort";
            this.toolBtnSerialPort.Click += new System.EventHandler(this.toolMnuSoftSetComPort_Click);

            // 
            // toolBtnLadInput
            // 
            resources.ApplyResources(this.toolBtnLadInput, "toolBtnLadInput");
            this.toolBtnLadInput.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolBtnLadInput.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnAddOneNode,
            this.toolBtnAddOneRow,
            this.toolBtnDelOneNode,
            this.toolBtnDelOneRow,
            this.toolBtnLD,
            this.toolBtnLDI,
            this.toolBtnLDP,
            this.toolBtnLDF,
            this.toolBtnOUT,
            this.toolBtnRST,
            this.toolBtnSET,
            this.toolBtnBOX,
            this.toolBtnAddHLine,
            this.toolBtnDelHLine,
            this.toolBtnAddVLine,
            this.toolBtnDelVLine,
            this.toolBtnPID,
            this.toolBtnPulse,
            this.toolBtnHCNT,
            this.toolBtnConfigT,
            this.toolBtnCFuncLib,
            this.toolBtnSequenceBlock,
            this.toolStripSeparator1,
            this.toolBtnAutoSize,
            this.toolBtnZoomIn,
            this.toolBtnZoomOut,
            this.toolStripSeparator2,
            this.toolBtnToLad,
            this.toolBtnToInst,
            this.toolBtnConvert});
            this.toolBtnLadInput.Name = "toolBtnLadInput";

            // 
            // toolBtnAddOneNode
            // 
            this.toolBtnAddOneNode.BackColor = System.Drawing.SystemColors.Control;
            this.toolBtnAddOneNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnAddOneNode.Image = global::PeltaRo.XCPApp.Properties.Resources.InsertOneNode;
            resources.ApplyResources(this.toolBtnAddOneNode, "toolBtnAddOneNode");
            this.toolBtnAddOneNode.Name = "toolBtnAddOneNode";
            this.toolBtnAddOneNode.Click += new System.EventHandler(this.InsertOneNode);

            // 
            // toolBtnAddOneRow
            // 
            this.toolBtnAddOneRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnAddOneRow.Image = global::PeltaRo.XCPApp.Properties.Resources.InsertOneRow;
            resources.ApplyResources(this.toolBtnAddOneRow, "toolBtnAddOneRow");
            this.toolBtnAddOneRow.Name = "toolBtnAddOneRow";
            this.toolBtnAddOneRow.Click += new System.EventHandler(this.InsertOneRow);

            // 
            // toolBtnDelOneNode
            // 
            this.toolBtnDelOneNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnDelOneNode.Image = global::PeltaRo.XCPApp.Properties.Resources.DelNode;
            resources.ApplyResources(this.toolBtnDelOneNode, "toolBtnDelOneNode");
            this.toolBtnDelOneNode.Name = "toolBtnDelOneNode";
            this.toolBtnDelOneNode.Click += new System.EventHandler(this.toolMnuDelete_Click);

            // 
            // toolBtnDelOneRow
            // 
            this.toolBtnDelOneRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnDelOneRow.Image = global::PeltaRo.XCPApp.Properties.Resources.DelOneRow;
            resources.ApplyResources(this.toolBtnDelOneRow, "toolBtnDelOneRow");
            this.toolBtnDelOneRow.Name = "toolBtnDelOneRow";
            this.toolBtnDelOneRow.Click += new System.EventHandler(this.DeleteRows);

            // 
            // toolBtnLD
            // 
            this.toolBtnLD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnLD.Image = global::PeltaRo.XCPApp.Properties.Resources.LD;
            resources.ApplyResources(this.toolBtnLD, "toolBtnLD");
            this.toolBtnLD.Name = "toolBtnLD";
            this.toolBtnLD.Click += new System.EventHandler(this.AddLD);

            // 
            // toolBtnLDI
            // 
            this.toolBtnLDI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnLDI.Image = global::PeltaRo.XCPApp.Properties.Resources.LDI;
            resources.ApplyResources(this.toolBtnLDI, "toolBtnLDI");
            this.toolBtnLDI.Name = "toolBtnLDI";
            this.toolBtnLDI.Click += new System.EventHandler(this.AddLDI);

            // 
            // toolBtnLDP
            // 
            this.toolBtnLDP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnLDP.Image = global::PeltaRo.XCPApp.Properties.Resources.LDP;
            resources.ApplyResources(this.toolBtnLDP, "toolBtnLDP");
            this.toolBtnLDP.Name = "toolBtnLDP";
            this.toolBtnLDP.Click += new System.EventHandler(this.AddLDP);

            // 
            // toolBtnLDF
            // 
            this.toolBtnLDF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnLDF.Image = global::PeltaRo.XCPApp.Properties.Resources.LDF;
            resources.ApplyResources(this.toolBtnLDF, "toolBtnLDF");
            this.toolBtnLDF.Name = "toolBtnLDF";
            this.toolBtnLDF.Click += new System.EventHandler(this.AddLDF);

            // 
            // toolBtnOUT
            // 
            this.toolBtnOUT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnOUT.Image = global::PeltaRo.XCPApp.Properties.Resources.Out;
            resources.ApplyResources(this.toolBtnOUT, "toolBtnOUT");
            this.toolBtnOUT.Name = "toolBtnOUT";
            this.toolBtnOUT.Click += new System.EventHandler(this.AddOUT);

            // 
            // toolBtnRST
            // 
            this.toolBtnRST.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnRST.Image = global::PeltaRo.XCPApp.Properties.Resources.Rst;
            resources.ApplyResources(this.toolBtnRST, "toolBtnRST");
            this.toolBtnRST.Name = "toolBtnRST";
            this.toolBtnRST.Click += new System.EventHandler(this.AddRST);

            // 
            // toolBtnSET
            // 
            this.toolBtnSET.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnSET.Image = global::PeltaRo.XCPApp.Properties.Resources.Set;
            resources.ApplyResources(this.toolBtnSET, "toolBtnSET");
            this.toolBtnSET.Name = "toolBtnSET";
            this.toolBtnSET.Click += new System.EventHandler(this.AddSET);

            // 
            // toolBtnBOX
            // 
            this.toolBtnBOX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnBOX.Image = global::PeltaRo.XCPApp.Properties.Resources.Box;
            resources.ApplyResources(this.toolBtnBOX, "toolBtnBOX");
            this.toolBtnBOX.Name = "toolBtnBOX";
            this.toolBtnBOX.Click += new System.EventHandler(this.AddBOX);

            // 
            // toolBtnAddHLine
            // 
            this.toolBtnAddHLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnAddHLine.Image = global::PeltaRo.XCPApp.Properties.Resources.HLine;
            resources.ApplyResources(this.toolBtnAddHLine, "toolBtnAddHLine");
            this.toolBtnAddHLine.Name = "toolBtnAddHLine";
            this.toolBtnAddHLine.Click += new System.EventHandler(this.AddHLine);

            // 
            // toolBtnDelHLine
            // 
            this.toolBtnDelHLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnDelHLine.Image = global::PeltaRo.XCPApp.Properties.Resources.DelHLine;
            resources.ApplyResources(this.toolBtnDelHLine, "toolBtnDelHLine");
            this.toolBtnDelHLine.Name = "toolBtnDelHLine";
            this.toolBtnDelHLine.Click += new System.EventHandler(this.DelHLine);

            // 
            // toolBtnAddVLine
            // 
            this.toolBtnAddVLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnAddVLine.Image = global::PeltaRo.XCPApp.Properties.Resources.VLine;
            resources.ApplyResources(this.toolBtnAddVLine, "toolBtnAddVLine");
            this.toolBtnAddVLine.Name = "toolBtnAddVLine";
            this.toolBtnAddVLine.Click += new System.EventHandler(this.AddVLine);

            // 
            // toolBtnDelVLine
            // 
            this.toolBtnDelVLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnDelVLine.Image = global::PeltaRo.XCPApp.Properties.Resources.DelVLine;
            resources.ApplyResources(this.toolBtnDelVLine, "toolBtnDelVLine");
            this.toolBtnDelVLine.Name = "toolBtnDelVLine";
            this.toolBtnDelVLine.Click += new System.EventHandler(this.DelVLine);

            // 
            // toolBtnPID
            // 
            this.toolBtnPID.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnPID.Image = global::PeltaRo.XCPApp.Properties.Resources.PID;
            resources.ApplyResources(this.toolBtnPID, "toolBtnPID");
            this.toolBtnPID.Name = "toolBtnPID";
            this.toolBtnPID.Click += new System.EventHandler(this.toolBtnPID_Click);

            // 
            // toolBtnPulse
            // 
            this.toolBtnPulse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnPulse.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnItemPulse,
            this.toolBtnItemPTO});
            this.toolBtnPulse.Image = global::PeltaRo.XCPApp.Properties.Resources.Pulse;
            resources.ApplyResources(this.toolBtnPulse, "toolBtnPulse");
            this.toolBtnPulse.Name = "toolBtnPulse";

            // 
            // toolBtnItemPulse
            // 
            this.toolBtnItemPulse.Name = "toolBtnItemPulse";
            resources.ApplyResources(this.toolBtnItemPulse, "toolBtnItemPulse");
            this.toolBtnItemPulse.Click += new System.EventHandler(this.toolBtnPLSR_Click);

            // 
            // toolBtnItemPTO
            // 
            this.toolBtnItemPTO.Name = "toolBtnItemPTO";
            resources.ApplyResources(this.toolBtnItemPTO, "toolBtnItemPTO");
            this.toolBtnItemPTO.Click += new System.EventHandler(this.toolBtnItemPTO_Click);

            // 
            // toolBtnHCNT
            // 
            this.toolBtnHCNT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolBtnHCNT, "toolBtnHCNT");
            this.toolBtnHCNT.Name = "toolBtnHCNT";
            this.toolBtnHCNT.Click += new System.EventHandler(this.toolBtnHCNT_Click);

            // 
            // toolBtnConfigT
            // 
            this.toolBtnConfigT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnConfigT.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnItemT_MSG,
            this.toolBtnItemT_PLS,
            this.toolBtnItemT_MODBUS,
            this.toolBtnItemT_FCOMM});
            this.toolBtnConfigT.Image = global::PeltaRo.XCPApp.Properties.Resources.T;
            resources.ApplyResources(this.toolBtnConfigT, "toolBtnConfigT");
            this.toolBtnConfigT.Name = "toolBtnConfigT";

            // 
            // toolBtnItemT_MSG
            // 
            this.toolBtnItemT_MSG.Name = "toolBtnItemT_MSG";
            resources.ApplyResources(this.toolBtnItemT_MSG, "toolBtnItemT_MSG");
            this.toolBtnItemT_MSG.Tag = "0";
            this.toolBtnItemT_MSG.Click += new System.EventHandler(this.toolMnuItemT_Click);

            // 
            // toolBtnItemT_PLS
            // 
            this.toolBtnItemT_PLS.Name = "toolBtnItemT_PLS";
            resources.ApplyResources(this.toolBtnItemT_PLS, "toolBtnItemT_PLS");
            this.toolBtnItemT_PLS.Tag = "1";
            this.toolBtnItemT_PLS.Click += new System.EventHandler(this.toolMnuItemT_Click);

            // 
            // toolBtnItemT_MODBUS
            // 
            this.toolBtnItemT_MODBUS.Name = "toolBtnItemT_MODBUS";
            resources.ApplyResources(this.toolBtnItemT_MODBUS, "toolBtnItemT_MODBUS");
            this.toolBtnItemT_MODBUS.Tag = "2";
            this.toolBtnItemT_MODBUS.Click += new System.EventHandler(this.toolMnuItemT_Click);

            // 
            // toolBtnItemT_FCOMM
            // 
            this.toolBtnItemT_FCOMM.Name = "toolBtnItemT_FCOMM";
            resources.ApplyResources(this.toolBtnItemT_FCOMM, "toolBtnItemT_FCOMM");
            this.toolBtnItemT_FCOMM.Tag = "3";
            this.toolBtnItemT_FCOMM.Click += new System.EventHandler(this.toolMnuItemT_Click);

            // 
            // toolBtnCFuncLib
            // 
            this.toolBtnCFuncLib.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnCFuncLib.Image = global::PeltaRo.XCPApp.Properties.Resources.C;
            resources.ApplyResources(this.toolBtnCFuncLib, "toolBtnCFuncLib");
            this.toolBtnCFuncLib.Name = "toolBtnCFuncLib";

            // 
            // toolBtnSequenceBlock
            // 
            this.toolBtnSequenceBlock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnSequenceBlock.Image = global::PeltaRo.XCPApp.Properties.Resources.S;
            resources.ApplyResources(this.toolBtnSequenceBlock, "toolBtnSequenceBlock");
            this.toolBtnSequenceBlock.Name = "toolBtnSequenceBlock";
            this.toolBtnSequenceBlock.Click += new System.EventHandler(this.toolBtnSequenceBlock_Click);

            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");

            // 
            // toolBtnAutoSize
            // 
            this.toolBtnAutoSize.Checked = true;
            this.toolBtnAutoSize.CheckOnClick = true;
            this.toolBtnAutoSize.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolBtnAutoSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnAutoSize.Image = global::PeltaRo.XCPApp.Properties.Resources.AutoWidth;
            resources.ApplyResources(this.toolBtnAutoSize, "toolBtnAutoSize");
            this.toolBtnAutoSize.Name = "toolBtnAutoSize";
            this.toolBtnAutoSize.Click += new System.EventHandler(this.AutoSizeRowColumns);

            // 
            // toolBtnZoomIn
            // 
            this.toolBtnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnZoomIn.Image = global::PeltaRo.XCPApp.Properties.Resources.ZoomIn;
            resources.ApplyResources(this.toolBtnZoomIn, "toolBtnZoomIn");
            this.toolBtnZoomIn.Name = "toolBtnZoomIn";
            this.toolBtnZoomIn.Click += new System.EventHandler(this.ZoomIn);

            // 
            // toolBtnZoomOut
            // 
            this.toolBtnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnZoomOut.Image = global::PeltaRo.XCPApp.Properties.Resources.ZoomOut;
            resources.ApplyResources(this.toolBtnZoomOut, "toolBtnZoomOut");
            this.toolBtnZoomOut.Name = "toolBtnZoomOut";
            this.toolBtnZoomOut.Click += new System.EventHandler(this.ZoomOut);

            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");

            // 
            // toolBtnToLad
            // 
            this.toolBtnToLad.Checked = true;
            this.toolBtnToLad.CheckOnClick = true;
            this.toolBtnToLad.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolBtnToLad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnToLad.Image = global::PeltaRo.XCPApp.Properties.Resources.Lad;
            resources.ApplyResources(this.toolBtnToLad, "toolBtnToLad");
            this.toolBtnToLad.Name = "toolBtnToLad";
            this.toolBtnToLad.Click += new System.EventHandler(this.ToLad);

            // 
            // toolBtnToInst
            // 
            this.toolBtnToInst.CheckOnClick = true;
            this.toolBtnToInst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnToInst.Image = global::PeltaRo.XCPApp.Properties.Resources.Inst;
            resources.ApplyResources(this.toolBtnToInst, "toolBtnToInst");
            this.toolBtnToInst.Name = "toolBtnToInst";
            this.toolBtnToInst.Click += new System.EventHandler(this.ToInst);

            // 
            // toolBtnConvert
            // 
            this.toolBtnConvert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnConvert.Image = global::PeltaRo.XCPApp.Properties.Resources.Check;
            resources.ApplyResources(this.toolBtnConvert, "toolBtnConvert");
            this.toolBtnConvert.Name = "toolBtnConvert";
            this.toolBtnConvert.Click += new System.EventHandler(this.toolMnuConvert_Click);

            // 
            // toolBtnCommon
            // 
            resources.ApplyResources(this.toolBtnCommon, "toolBtnCommon");
            this.toolBtnCommon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnCreateNewPrj,
            this.toolBtnOpenPrj,
            this.toolBtnSave,
            this.toolBtnCut,
            this.toolBtnCopy,
            this.toolBtnPaste,
            this.toolBtnBack,
            this.toolBtnForward,
            this.toolBtnFind,
            this.toolBtnRegComment,
            this.toolBtnInstHelp,
            this.toolBtnPrint,
            this.toolBtnHelp});
            this.toolBtnCommon.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolBtnCommon.Name = "toolBtnCommon";

            // 
            // toolBtnCreateNewPrj
            // 
            this.toolBtnCreateNewPrj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnCreateNewPrj.Image = global::PeltaRo.XCPApp.Properties.Resources.New;
            resources.ApplyResources(this.toolBtnCreateNewPrj, "toolBtnCreateNewPrj");
            this.toolBtnCreateNewPrj.Name = "toolBtnCreateNewPrj";
            this.toolBtnCreateNewPrj.Click += new System.EventHandler(this.toolMnuCreateNewPrj_Click);

            // 
            // toolBtnOpenPrj
            // 
            this.toolBtnOpenPrj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnOpenPrj.Image = global::PeltaRo.XCPApp.Properties.Resources.open;
            resources.ApplyResources(this.toolBtnOpenPrj, "toolBtnOpenPrj");
            this.toolBtnOpenPrj.Name = "toolBtnOpenPrj";
            this.toolBtnOpenPrj.Click += new System.EventHandler(this.toolMnuOpenPrj_Click);

            // 
            // toolBtnSave
            // 
            this.toolBtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnSave.Image = global::PeltaRo.XCPApp.Properties.Resources.save;
            resources.ApplyResources(this.toolBtnSave, "toolBtnSave");
            this.toolBtnSave.Name = "toolBtnSave";
            this.toolBtnSave.Click += new System.EventHandler(this.toolMnuSave_Click);

            // 
            // toolBtnCut
            // 
            this.toolBtnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnCut.Image = global::PeltaRo.XCPApp.Properties.Resources.cut;
            resources.ApplyResources(this.toolBtnCut, "toolBtnCut");
            this.toolBtnCut.Name = "toolBtnCut";
            this.toolBtnCut.Click += new System.EventHandler(this.toolMnuCut_Click);

            // 
            // toolBtnCopy
            // 
            this.toolBtnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnCopy.Image = global::PeltaRo.XCPApp.Properties.Resources.copy;
            resources.ApplyResources(this.toolBtnCopy, "toolBtnCopy");
            this.toolBtnCopy.Name = "toolBtnCopy";
            this.toolBtnCopy.Click += new System.EventHandler(this.toolMnuCopy_Click);

            // 
            // toolBtnPaste
            // 
            this.toolBtnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnPaste.Image = global::PeltaRo.XCPApp.Properties.Resources.paste;
            resources.ApplyResources(this.toolBtnPaste, "toolBtnPaste");
            this.toolBtnPaste.Name = "toolBtnPaste";
            this.toolBtnPaste.Click += new System.EventHandler(this.toolMnuPaste_Click);

            // 
            // toolBtnBack
            // 
            this.toolBtnBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnBack.Image = global::PeltaRo.XCPApp.Properties.Resources.back;
            resources.ApplyResources(this.toolBtnBack, "toolBtnBack");
            this.toolBtnBack.Name = "toolBtnBack";
            this.toolBtnBack.Click += new System.EventHandler(this.toolMnuBack_Click);

            // 
            // toolBtnForward
            // 
            this.toolBtnForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnForward.Image = global::PeltaRo.XCPApp.Properties.Resources.forward;
            resources.ApplyResources(this.toolBtnForward, "toolBtnForward");
            this.toolBtnForward.Name = "toolBtnForward";
            this.toolBtnForward.Click += new System.EventHandler(this.toolMnuForward_Click);

            // 
            // toolBtnFind
            // 
            this.toolBtnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnFind.Image = global::PeltaRo.XCPApp.Properties.Resources.Find;
            resources.ApplyResources(this.toolBtnFind, "toolBtnFind");
            this.toolBtnFind.Name = "toolBtnFind";
            this.toolBtnFind.Click += new System.EventHandler(this.toolMnuSearch_Click);

            // 
            // toolBtnRegComment
            // 
            this.toolBtnRegComment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnRegComment.Image = global::PeltaRo.XCPApp.Properties.Resources.RegComment;
            resources.ApplyResources(this.toolBtnRegComment, "toolBtnRegComment");
            this.toolBtnRegComment.Name = "toolBtnRegComment";
            this.toolBtnRegComment.Click += new System.EventHandler(this.toolMnuNodeLadComment_Click);

            // 
            // toolBtnInstHelp
            // 
            this.toolBtnInstHelp.Checked = true;
            this.toolBtnInstHelp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolBtnInstHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnInstHelp.Image = global::PeltaRo.XCPApp.Properties.Resources.InstHelp;
            resources.ApplyResources(this.toolBtnInstHelp, "toolBtnInstHelp");
            this.toolBtnInstHelp.Name = "toolBtnInstHelp";
            this.toolBtnInstHelp.Click += new System.EventHandler(this.toolMnuInstHelp_Click);

            // 
            // toolBtnPrint
            // 
            resources.ApplyResources(this.toolBtnPrint, "toolBtnPrint");
            this.toolBtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnPrint.Image = global::PeltaRo.XCPApp.Properties.Resources.Print;
            this.toolBtnPrint.Name = "toolBtnPrint";
            this.toolBtnPrint.Click += new System.EventHandler(this.toolMnuPrint_Click);

            // 
            // toolBtnHelp
            // 
            this.toolBtnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBtnHelp.Image = global::PeltaRo.XCPApp.Properties.Resources.help;
            resources.ApplyResources(this.toolBtnHelp, "toolBtnHelp");
            this.toolBtnHelp.Name = "toolBtnHelp";
            this.toolBtnHelp.Click += new System.EventHandler(this.toolMnuHelp_Click);

            // 
            // imgList
            // 
            this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imgList, "imgList");
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;

            // 
            // SBar
            // 
            this.SBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SBarRowCol,
            this.SBarSteps,
            this.SBarInsertMode,
            this.SBarInfo,
            this.SBarProgress,
            this.SBarSerialInfo,
            this.SBarCommMode,
            this.SBarP2PInfo,
            this.SBarPLCStatus});
            resources.ApplyResources(this.SBar, "SBar");
            this.SBar.Name = "SBar";
            this.SBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;

            // 
            // SBarRowCol
            // 
            resources.ApplyResources(this.SBarRowCol, "SBarRowCol");
            this.SBarRowCol.DoubleClickEnabled = true;
            this.SBarRowCol.Name = "SBarRowCol";
            this.SBarRowCol.Tag = "";
            this.SBarRowCol.DoubleClick += new System.EventHandler(this.SBarRowCol_DoubleClick);

            // 
            // SBarSteps
            // 
            resources.ApplyResources(this.SBarSteps, "SBarSteps");
            this.SBarSteps.DoubleClickEnabled = true;
            this.SBarSteps.Name = "SBarSteps";
            this.SBarSteps.Tag = "";
            this.SBarSteps.DoubleClick += new System.EventHandler(this.SBarSteps_DoubleClick);

            // 
            // SBarInsertMode
            // 
            this.SBarInsertMode.DoubleClickEnabled = true;
            this.SBarInsertMode.Name = "SBarInsertMode";
            resources.ApplyResources(this.SBarInsertMode, "SBarInsertMode");
            this.SBarInsertMode.DoubleClick += new System.EventHandler(this.SBarInsertMode_DoubleClick);

            // 
            // SBarInfo
            // 
            this.SBarInfo.Name = "SBarInfo";
            resources.ApplyResources(this.SBarInfo, "SBarInfo");
            this.SBarInfo.Spring = true;

            // 
            // SBarProgress
            // 
            this.SBarProgress.BackColor = System.Drawing.SystemColors.Control;
            this.SBarProgress.Name = "SBarProgress";
            resources.ApplyResources(this.SBarProgress, "SBarProgress");

            // 
            // SBarSerialInfo
            // 
            this.SBarSerialInfo.DoubleClickEnabled = true;
            this.SBarSerialInfo.Name = "SBarSerialInfo";
            resources.ApplyResources(this.SBarSerialInfo, "SBarSerialInfo");
            this.SBarSerialInfo.Spring = true;
            this.SBarSerialInfo.DoubleClick += new System.EventHandler(this.SBarSerialInfo_DoubleClick);

            // 
            // SBarCommMode
            // 
            this.SBarCommMode.DoubleClickEnabled = true;
            this.SBarCommMode.Name = "SBarCommMode";
            resources.ApplyResources(this.SBarCommMode, "SBarCommMode");
            this.SBarCommMode.Spring = true;
            this.SBarCommMode.DoubleClick += new System.EventHandler(this.SBarCommMode_DoubleClick);

            // 
            // SBarP2PInfo
            // 
            this.SBarP2PInfo.Name = "SBarP2PInfo";
            resources.ApplyResources(this.SBarP2PInfo, "SBarP2PInfo");
            this.SBarP2PInfo.Spring = true;

            // 
            // SBarPLCStatus
            // 
            resources.ApplyResources(this.SBarPLCStatus, "SBarPLCStatus");
            this.SBarPLCStatus.DoubleClickEnabled = true;
            this.SBarPLCStatus.Name = "SBarPLCStatus";
            this.SBarPLCStatus.MouseEnter += new System.EventHandler(this.SBarPLCStatus_MouseEnter);
            this.SBarPLCStatus.MouseLeave += new System.EventHandler(this.SBarPLCStatus_MouseLeave);
            this.SBarPLCStatus.DoubleClick += new System.EventHandler(this.SBarPLCStatus_DoubleClick);

            // 
            // dockPanel1
            // 
            this.dockPanel1.ActiveAutoHideContent = null;
            this.dockPanel1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.dockPanel1, "dockPanel1");
            this.dockPanel1.Name = "dockPanel1";

            // 
            // openPrjDlg
            // 
            this.openPrjDlg.DefaultExt = "xcp";
            resources.ApplyResources(this.openPrjDlg, "openPrjDlg");

            // 
            // savePrjDlg
            // 
            this.savePrjDlg.DefaultExt = "xcp";
            resources.ApplyResources(this.savePrjDlg, "savePrjDlg");

            // 
            // openOnlyDownDlg
            // 
            this.openOnlyDownDlg.DefaultExt = "xcd";
            resources.ApplyResources(this.openOnlyDownDlg, "openOnlyDownDlg");

            // 
            // saveOnlyDownDlg
            // 
            this.saveOnlyDownDlg.DefaultExt = "xcd";
            resources.ApplyResources(this.saveOnlyDownDlg, "saveOnlyDownDlg");

            // 
            // timerBackup
            // 
            this.timerBackup.Interval = 1000;
            this.timerBackup.Tick += new System.EventHandler(this.timerBackup_Tick);

            // 
            // timerRefreshMenu_ToolBarState
            // 
            this.timerRefreshMenu_ToolBarState.Interval = 2000;
            this.timerRefreshMenu_ToolBarState.Tick += new System.EventHandler(this.timerRefreshMenu_ToolBarState_Tick);

            // 
            // timerTestMode
            // 
            this.timerTestMode.Tick += new System.EventHandler(this.timerTestMode_Tick);

            // 
            // MainForm
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.toolStripContainerMain);
            this.Controls.Add(this.SBar);
            this.IsMdiContainer = true;
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.toolStripContainerMain.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainerMain.TopToolStripPanel.PerformLayout();
            this.toolStripContainerMain.ResumeLayout(false);
            this.toolStripContainerMain.PerformLayout();
            this.mnuXCP.ResumeLayout(false);
            this.mnuXCP.PerformLayout();
            this.toolBtnPLCOpt.ResumeLayout(false);
            this.toolBtnPLCOpt.PerformLayout();
            this.toolBtnLadInput.ResumeLayout(false);
            this.toolBtnLadInput.PerformLayout();
            this.toolBtnCommon.ResumeLayout(false);
            this.toolBtnCommon.PerformLayout();
            this.SBar.ResumeLayout(false);
            this.SBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
