/*
 * Runs the application's single main window, which hosts the menus, tool strips, status bar and a
 * dock panel of child windows. GetInstance creates the form. Its Load handler calls
 * InitBeforeLoad, which starts a PLC status thread and initializes the project layer. It then
 * restores an autosaved project, opens the start file or adds a default PLC. After that, Load
 * positions the toolbars, starts the timers and fixes the dialog file extensions. Closing goes
 * ahead only if XCPProject.CheckNeedSaveAndSave returns true; it then records a clean close, stops
 * the thread, closes the project and removes the temporary and backup folders. The dock layout is
 * saved and loaded as XML, with GetContentFromPersistString mapping each saved type name back to a
 * live window. Menu handlers mostly pass straight to XCPProject.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

using PeltaRo.XCPApp.Common;
using static PeltaRo.XCPApp.Common.MultiLanguage;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 命令行选择的界面模式
        /// </summary>
        public enum GUIEnableEnum { Full = 0, OnlyDownload, OnlyUpload, TestMode }

        private delegate void FormHandler(string msg, Color C);
        private delegate void StopMonitorHandler(bool IsStop);

        /// <summary>
        /// Backing field for the single window; GetInstance replaces it when it is null or the form
        /// has been disposed.
        /// </summary>
        private static MainForm _MainForm = null;
        public static MultiLanguage.LangMainFormStruct Lang = MultiLanguage.LangMainForm;

        /// <summary>
        /// 自动备份：梯形图或配置已改动、尚未备份，以及改动后经过的定时器次数
        /// </summary>
        private bool LadBackup = false;
        private bool ConfigBackup = false;
        private int BackupCount = 0;

        /// <summary>
        /// 窗口创建之后，保存状态前，加入自定义的窗口
        /// </summary>
        private DeserializeDockContent m_deserializeDockContent;

        /// <summary>
        /// Created in InitBeforeLoad and stopped in MainForm_FormClosing, so closing needs
        /// InitBeforeLoad to have run first or this is still null.
        /// </summary>
        private MyThread MyThd;
        private int CurTimerCount = 0;// 通信中断次数

        /// <summary>
        /// 工程初始化是否成功,如果成功才加载工程,主窗口的 Load 事件中使用
        /// </summary>
        public static bool IsInitOK = false;

        private IContainer components;
        private ImageList imgList;
        private StatusStrip SBar;
        private ToolStripContainer toolStripContainerMain;
        /// <summary>
        /// Public so other code can dock windows into it; given a theme in the constructor and
        /// saved or reloaded through SaveDockPanelStyle and LoadDockPanelStyle.
        /// </summary>
        public DockPanel dockPanel1;
        private ToolStrip toolBtnCommon;
        private ToolStripStatusLabel SBarRowCol;
        private ToolStripStatusLabel SBarInfo;
        private ToolStripStatusLabel SBarSerialInfo;
        private ToolStripStatusLabel SBarPLCStatus;
        private ToolStripButton toolBtnCreateNewPrj;
        private ToolStripButton toolBtnOpenPrj;
        private ToolStripButton toolBtnSave;
        private ToolStripButton toolBtnCut;
        private ToolStripButton toolBtnPrint;
        private ToolStripButton toolBtnCopy;
        private ToolStripButton toolBtnPaste;
        private ToolStripButton toolBtnHelp;
        private ToolStrip toolBtnLadInput;
        private ToolStripButton toolBtnAddOneNode;
        private ToolStripButton toolBtnAddOneRow;
        private ToolStripButton toolBtnDelOneNode;
        private ToolStripButton toolBtnDelOneRow;
        private ToolStripButton toolBtnLD;
        private ToolStripButton toolBtnLDI;
        private ToolStripButton toolBtnLDP;
        private ToolStripButton toolBtnLDF;
        private ToolStripButton toolBtnOUT;
        private ToolStripButton toolBtnRST;
        private ToolStripButton toolBtnAddHLine;
        private ToolStripButton toolBtnDelHLine;
        private ToolStripButton toolBtnAddVLine;
        private ToolStripButton toolBtnDelVLine;
        private ToolStripButton toolBtnAutoSize;
        private ToolStripButton toolBtnZoomIn;
        private ToolStripButton toolBtnZoomOut;
        private ToolStripButton toolBtnToLad;
        private ToolStripButton toolBtnToInst;
        private ToolStripButton toolBtnSET;
        private ToolStripButton toolBtnBOX;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private MenuStrip mnuXCP;
        private ToolStripMenuItem toolMnuFile;
        private ToolStripMenuItem toolMnuCreateNewPrj;
        private ToolStripMenuItem toolMnuOpenPrj;
        private ToolStripMenuItem toolMnuCloseProject;
        private ToolStripMenuItem toolMnuSave;
        private ToolStripMenuItem toolMnuSaveAs;
        private ToolStripSeparator toolStripMenuItem22;
        private ToolStripMenuItem toolMnuChangePLCSerial;
        private ToolStripSeparator toolStripMenuItem24;
        private ToolStripMenuItem toolMnuPrintSet;
        private ToolStripMenuItem toolMnuPrint;
        private ToolStripSeparator toolStripMenuItem25;
        private ToolStripMenuItem toolMnuRecentPrj;
        private ToolStripSeparator toolStripMenuItem26;
        private ToolStripMenuItem toolMnuQuit;
        private ToolStripMenuItem toolMnuEdit;
        private ToolStripMenuItem toolMnuUndo;
        private ToolStripMenuItem toolMnuRedo;
        private ToolStripSeparator toolStripMenuItem17;
        private ToolStripMenuItem toolMnuCut;
        private ToolStripMenuItem toolMnuCopy;
        private ToolStripMenuItem toolMnuPaste;
        private ToolStripSeparator toolStripMenuItem18;
        private ToolStripMenuItem toolMnuSelAll;
        private ToolStripMenuItem toolMnuDelete;
        private ToolStripSeparator toolStripMenuItem19;
        private ToolStripMenuItem toolMnuInsertOneRow;
        private ToolStripMenuItem toolMnuDelOneRow;
        private ToolStripMenuItem toolMnuDeleteVLine;
        private ToolStripMenuItem toolMnuInsertOneNode;
        private ToolStripMenuItem toolMnuDelOneNode;
        private ToolStripSeparator toolStripMenuItem20;
        private ToolStripMenuItem toolMnuEditNodeComment;
        private ToolStripSeparator toolStripMenuItem21;
        private ToolStripMenuItem toolMnuInstList;
        private ToolStripMenuItem toolMnuInstLD;
        private ToolStripMenuItem toolMnuInstLDI;
        private ToolStripMenuItem toolMnuInstLDP;
        private ToolStripMenuItem toolMnuSearch_Replace;
        private ToolStripMenuItem toolMnuSearch;
        private ToolStripMenuItem toolMnuStepSearch;
        private ToolStripSeparator toolStripMenuItem16;
        private ToolStripMenuItem toolMnuReplace;
        private ToolStripMenuItem toolMnuShow;
        private ToolStripMenuItem toolMnuToolBar;
        private ToolStripMenuItem toolMnuCommonBar;
        private ToolStripMenuItem toolMnuInstInputBar;
        private ToolStripMenuItem toolMnuPLCOptBar;
        private ToolStripMenuItem toolMnuICONConvert;
        private ToolStripMenuItem toolMnuPrjTree;
        private ToolStripMenuItem toolMnuOutPut;
        private ToolStripMenuItem toolMnuRegMoni;
        private ToolStripMenuItem toolMnuFreeMoni;
        private ToolStripMenuItem toolMnuStatusBar;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItem toolMnuZoomIn;
        private ToolStripMenuItem toolMnuZoomOut;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripMenuItem toolMnuLadShow;
        private ToolStripMenuItem toolMnuInstListShow;
        private ToolStripSeparator toolStripMenuItem14;
        private ToolStripMenuItem toolMnuNodeLadComment;
        private ToolStripSeparator toolStripMenuItem15;
        private ToolStripMenuItem toolMnuUsedRegList;
        private ToolStripMenuItem toolNodeCommentList;
        private ToolStripMenuItem toolMnuPLCOpt;
        private ToolStripMenuItem toolMnuDCode_Data;
        private ToolStripMenuItem toolMnuSerectDCode_Data;
        private ToolStripMenuItem toolMnuUploadCode;
        private ToolStripMenuItem toolMnuUserDataDownload;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem toolMnuRun;
        private ToolStripMenuItem toolMnuStopPLC;
        private ToolStripMenuItem toolMnuStopPLCPowerON;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem toolMnuRegMonitor;
        private ToolStripMenuItem toolMnuFreeMonitor;
        private ToolStripMenuItem toolMnuLadMonitor;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem toolMnuForbidAllOutput;
        private ToolStripMenuItem toolMnuHoldMemClear;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem toolMnuPswOpen;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem toolMnuConvert;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem toolMnuPLCInfo;
        private ToolStripMenuItem toolMnuPLCSelfInfo;
        private ToolStripMenuItem toolMnuBDInfo;
        private ToolStripMenuItem toolMnuModuleInfo;
        private ToolStripMenuItem toolMnuScanCycle;
        private ToolStripMenuItem toolMnuErrInfo;
        private ToolStripMenuItem toolMnuPLCSet;
        private ToolStripMenuItem toolMnuPLCPortSet;
        private ToolStripMenuItem toolMnuPswSet;
        private ToolStripMenuItem toolMnuBDSet;
        private ToolStripMenuItem toolMnuCANSet;
        private ToolStripMenuItem toolMnuPLCInitValSet;
        private ToolStripMenuItem toolMnuHoldMemSet;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem toolMnuPLCInit;
        private ToolStripMenuItem toolMnuOption;
        private ToolStripMenuItem toolMnuSoftSetComPort;
        private ToolStripMenuItem ToolMnuSetDefaultPsw;
        private ToolStripMenuItem toolMnuToolBarOption;
        private ToolStripMenuItem toolMnuInstHelp;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem toolMnuToolList;
        private ToolStripMenuItem toolMnuCRCCheck;
        private ToolStripMenuItem toolMnuPulseCalc;
        private ToolStripMenuItem toolMnuWindow;
        private ToolStripMenuItem toolMnuPrev;
        private ToolStripMenuItem toolMnuNext;
        private ToolStripMenuItem toolMnuHelp;
        private ToolStripMenuItem toolMnuSubHelp;
        private ToolStripMenuItem toolMnuAbout;
        private ToolStripMenuItem toolMnuDCode;
        private ToolStripMenuItem toolMnuSerectDCode;
        private ToolStripMenuItem toolMnuPLCModuleSet;
        private OpenFileDialog openPrjDlg;
        private SaveFileDialog savePrjDlg;
        private ToolStripProgressBar SBarProgress;
        private ToolStripMenuItem toolStripMenuItem33;
        private ToolStripMenuItem toolStripMenuItem34;
        private ToolStripMenuItem toolMnuInstLDF;
        private ToolStripMenuItem toolMnuDeleteOneRow;
        private ToolStripMenuItem toolMnuInstRST;
        private ToolStripMenuItem toolMnuInstSet;
        private ToolStripMenuItem toolMnuOther;
        private ToolStripMenuItem toolMnuHLine;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem toolMnuDelHLine;
        private ToolStripMenuItem toolMnuVLine;
        private ToolStripMenuItem toolMnuDelVLine;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStrip toolBtnPLCOpt;
        private ToolStripButton toolBtnDownload;
        private ToolStripButton toolBtnUpload;
        private ToolStripButton toolBtnRun;
        private ToolStripButton toolBtnStop;
        private ToolStripButton toolBtnLadMonitor;
        private ToolStripButton toolBtnRegMonitor;
        private ToolStripButton toolBtnFreeMonitor;
        private ToolStripMenuItem toolMnuPswClose;
        private ToolStripMenuItem toolMnuDockMdi;
        private ToolStripMenuItem toolStripMenuItem36;
        private ToolStripMenuItem toolMnuSysMDI;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolMnuCascade;
        private ToolStripMenuItem toolMnuWindowH;
        private ToolStripMenuItem toolMnuWindowV;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripStatusLabel SBarCommMode;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripStatusLabel SBarP2PInfo;
        private ToolStripMenuItem toolMnuFuncLst;
        private ToolStripMenuItem toolMnuOpenOnlyDownload;
        private ToolStripMenuItem toolMnuSaveOnlyDownload;
        private ToolStripSeparator toolStripSeparator6;
        private OpenFileDialog openOnlyDownDlg;
        private SaveFileDialog saveOnlyDownDlg;
        private ToolStripMenuItem toolMnuUploadCode_Data;
        private ToolStripMenuItem toolMnuUploadData;
        private ToolStripButton toolBtnPID;
        private ToolStripButton toolBtnSerialPort;
        private ToolStripMenuItem toolMnuInstClass;
        private ToolStripStatusLabel SBarSteps;
        private ToolStripButton toolBtnFind;
        private ToolStripButton toolBtnRegComment;
        private ToolStripButton toolBtnInstHelp;
        private ToolStripButton toolBtnLock;
        private ToolStripButton toolBtnUnlock;
        private ToolStripButton toolBtnConvert;
        private ToolStripStatusLabel SBarInsertMode;
        /// <summary>
        /// Enabled at the end of startup in MainForm_Load, so autosave ticks never start before the
        /// project has been initialized or restored.
        /// </summary>
        private System.Windows.Forms.Timer timerBackup;
        private ToolStripButton toolBtnHCNT;
        private ToolStripButton toolBtnBack;
        private ToolStripButton toolBtnForward;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem toolMnuBack;
        private ToolStripMenuItem toolMnuForward;
        private ToolStripDropDownButton toolBtnConfigT;
        private ToolStripMenuItem toolBtnItemT_MSG;
        private ToolStripMenuItem toolBtnItemT_PLS;
        private ToolStripMenuItem toolBtnItemT_MODBUS;
        private ToolStripMenuItem toolBtnItemT_FCOMM;
        private ToolStripMenuItem toolMnuSearch485;
        private ToolStripMenuItem toolMnuCalcAppSize;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripSeparator toolStripMenuItem23;
        private ToolStripMenuItem toolMnuCalcSerectAppSize;
        private ToolStripMenuItem toolMnuLadColor;
        private ToolStripButton toolBtnSequenceBlock;
        private ToolStripMenuItem toolMnuDCodeOnLine;
        private ToolStripMenuItem toolMnuSerectDCodeOnLine;
        private ToolStripMenuItem toolMnuAutoSize;
        private ToolStripMenuItem ttoolMnuSpecFuncInstConfig;
        private ToolStripMenuItem toolMnuPID;
        private ToolStripMenuItem toolMnuPulse;
        private ToolStripMenuItem toolMnuHCNT;
        private ToolStripSeparator toolStripMenuItem30;
        private ToolStripMenuItem toolMnuConfigT;
        private ToolStripMenuItem toolMnuItemT_MSG;
        private ToolStripMenuItem toolMnuItemT_PLS;
        private ToolStripMenuItem toolMnuSequenceBlock;
        private ToolStripMenuItem toolMnuItemT_MODBUS;
        private ToolStripMenuItem toolMnuItemT_FCOMM;
        /// <summary>
        /// Turned on in MainForm_Load so menu and toolbar enabled states are refreshed repeatedly
        /// while the form runs.
        /// </summary>
        private System.Windows.Forms.Timer timerRefreshMenu_ToolBarState;
        private ToolStripMenuItem toolMnuRowSearch;
        private ToolStripMenuItem toolMnuAutoCheckPLCFW;
        private ToolStripMenuItem toolMnuCheckUpdate;
        private ToolStripMenuItem toolMnuPLCFWUpdate;
        private ToolStripDropDownButton toolBtnCFuncLib;
        private ToolStripMenuItem toolMnuMAModuleSet;
        private ToolStripMenuItem toolStripMenuMotion;
        private ToolStripDropDownButton toolBtnPulse;
        private ToolStripMenuItem toolBtnItemPulse;
        private ToolStripMenuItem toolBtnItemPTO;
        /// <summary>
        /// Enabled only when the command line chose GUIEnableEnum.TestMode; in the other modes it
        /// stays off.
        /// </summary>
        private System.Windows.Forms.Timer timerTestMode;

        /// <summary>
        /// Private so that windows are obtained only through GetInstance. The deserialize delegate
        /// is built first, the designer controls next, and the theme last, because dockPanel1
        /// exists only after InitializeComponent.
        /// </summary>
        private MainForm()
        {
            // Bound once here and passed to dockPanel1.LoadFromXml, which calls it for each window
            // name stored in the layout file.
            m_deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
            // Creates every control and timer declared above; nothing below may touch a control
            // before this call.
            InitializeComponent();
            // DockPanelSuite 3 needs a theme before the first window is shown.
            dockPanel1.Theme = new DockPanelTheme.PlainTheme();
            // Mono's tool strip panel leaves the last row out of its height and keeps a row as high
            // as its highest bar, shown or not: its least height follows the bars shown, down to the
            // last row with one.
            EventHandler rows = (s, e) =>
            {
                // The common and PLC-operation bars share one row (both placed at y=25 in Load),
                // so that row is as tall as the taller of the two. Example: menu 24, common 25,
                // PLC 31, lad input 25 and visible gives 24+31+25=80. With lad input hidden but
                // one upper bar shown it gives 24+31=55. With all three hidden it gives 24. The
                // upper row is counted whenever lad input is shown, since it sits below that row.
                int row = Math.Max(toolBtnCommon.Height, toolBtnPLCOpt.Height);
                toolStripContainerMain.TopToolStripPanel.MinimumSize = new Size(0, mnuXCP.Height + (toolBtnLadInput.Visible
                    ? row + toolBtnLadInput.Height : (toolBtnCommon.Visible || toolBtnPLCOpt.Visible ? row : 0)));
            };
            // The handler runs only when one of these events fires, not at construction, so the
            // minimum height is first set when SetToolBarSize or SetToolBarVisible changes a bar
            // in Load.
            foreach (ToolStrip bar in new ToolStrip[] { toolBtnCommon, toolBtnPLCOpt, toolBtnLadInput }) { bar.VisibleChanged += rows; bar.SizeChanged += rows; }
        }

        /// <summary>
        /// Lazily creates the window and hands back the same instance on later calls; after the
        /// form is disposed, the next call builds a fresh one with new controls.
        /// </summary>
        public static MainForm GetInstance()
        {
            if (_MainForm == null || _MainForm.IsDisposed)
            {
                _MainForm = new MainForm();
            }
            return _MainForm;
        }

        /// <summary>
        /// MainForm 的 Load 事件之前,要做到工作
        /// </summary>
        public void InitBeforeLoad()
        {
            // Cleared first so the flag reads false for the whole of initialization and becomes
            // true only if the method reaches its end. The status thread is created next with
            // AppConfig.IntervalTime as its interval.
            IsInitOK = false;

            //初始化程序运行时的PLC状态检测线程
            MyThd = new MyThread("Thread_GetPLCStatus", new MyThread.ThreadEventHandler(GetPLCStatus), AppConfig.IntervalTime);

            //收集所有的PLC驱动器,串口列表信息.没有找到PLC驱动器时,会在错误列表窗口中报错.
            XCPProject.InitXCPProject();

            //最近打开过的工程文件
            InitRecRecentPrjPath();

            //文档意外退出后,恢复工程。该方法必须在XCPProject.InitXCPProject()后面,因为该方法需要该方法中PLCInfo文件夹下面的类文件
            bool IsRestoreOK = false;

            // The backup info is read on every start, but its result is used only to decide
            // whether Restore is attempted below.
            ErrCodeEnum ErrCode = XCPProject.BackupInfo.ReadFromFile(false);
            // Restoring and resetting the clean-close flag happen only when no other instance of
            // this executable is running, so a second window never restores the same backup or
            // rewrites the flag the first instance owns.
            if (Utility.PrevInstance(Application.ExecutablePath) == false)
            {
                //只有第一次启动程序时才需要恢复（后续启动）
                if (ErrCode == ErrCodeEnum.NoError)
                {
                    // Restore runs only when the backup info was read without error; its result
                    // decides whether the start file or default PLC path below is skipped.
                    IsRestoreOK = XCPProject.Restore();
                }
                // The flag is written back as false at startup and set true only in
                // MainForm_FormClosing, so a file still holding false at the next start means the
                // previous session did not end through that handler.
                if (XCPProject.BackupInfo.IsSuccessClose)
                {
                    XCPProject.BackupInfo.IsSuccessClose = false;
                    XCPProject.BackupInfo.WriteToFile(false);
                }
            }

            // When nothing was restored, a start file path from the command line wins over a
            // default PLC. If a path is given but the file does not exist, neither a project is
            // opened nor a default PLC is added.
            if (IsRestoreOK == false)
            {
                //打开指定路径的工程.
                if (Utility.Path_StartFile != "")
                {
                    if (File.Exists(Utility.Path_StartFile))
                    {
                        // A failed open shows an error window first; the progress bar is then set
                        // to 100 so it does not stay partly filled.
                        if (XCPProject.Open(Utility.Path_StartFile, false) == false)
                        {
                            //当打开文档报错时会弹出错误提示窗口,只有点击确定按钮后才能继续执行Proc()
                            GetInstance().ShowProcessBar(100);
                        }
                    }
                }
                else
                {
                    //新增一个默认PLC
                    XCPProject.AddDefaultPLC();
                    // A new unsaved project uses the product name as the window title, and the
                    // empty PrjSavePath below is what SaveXCPProject checks to decide whether to
                    // ask for a file name.
                    Text = LangAboutForm.ProductName;
                    //工程未保存时工程名为空
                    XCPProject.PrjSavePath = "";
                }
            }

            // Reached on every path that does not throw, including after a failed open, so the
            // flag reports only that initialization finished.
            IsInitOK = true;        // 工程初始化结束
        }

        /// <summary>
        /// Startup order matters here: project initialization runs before the splash window closes,
        /// and the toolbars are laid out before the refresh timer and SetGUIEnable adjust what is
        /// enabled.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {   // 在此之前需要完成初始化工作
            // Runs the project setup here instead of in the constructor, so IsInitOK is known
            // before the window state is chosen below.
            InitBeforeLoad();

            //关闭启动界面
            StartupForm.GetInstance().Close();

            //设置主窗口的状态为最大化、及启动位置
            if (IsInitOK)
            {
                WindowState = FormWindowState.Maximized;
                // Together with maximizing, this puts the window's left edge at the screen origin.
                Left = 0;
            }

            //开始循环备份
            timerBackup.Enabled = true;

            //设置工具栏位置
            mnuXCP.Location = new Point(0, 0);
            // The common bar and the PLC-operation bar share the first row under the menu, with
            // the PLC bar 2 pixels right of the common bar's right edge. The lad-input bar goes on
            // a second row; the minimum-height handler in the constructor assumes this layout.
            toolBtnCommon.Location = new Point(0, 25);
            toolBtnPLCOpt.Location = new Point(toolBtnCommon.Right + 2, 25);
            toolBtnLadInput.Location = new Point(0, 64);

            // An AppConfig.IsInsertMode of 1 shows the insert label; any other value shows the
            // overwrite label.
            SBarInsertMode.Text = (AppConfig.IsInsertMode == 1) ? Lang.Ins : Lang.OVR;

            // Sizes are set before visibility; each change raises the SizeChanged or
            // VisibleChanged handlers that recompute the top panel's minimum height.
            SetToolBarSize();
            SetToolBarVisible();

            ShowtoolMnuInstHelp();

            //根据函数块类型，动态设置菜单项
            CreateCFuncLibMenu();

            //下面这行代码非常重要,在MainForm_Load中刷新菜单
            timerRefreshMenu_ToolBarState.Enabled = true;
            //启动界面窗口时刷新窗口可用属性
            SetGUIEnable();


            //修改工程打开,保存,另存为文件的后缀名
            openPrjDlg.Filter = openPrjDlg.Filter.Replace(openPrjDlg.DefaultExt, Utility.ExtName_XCP);
            // The filter is rewritten while DefaultExt still holds the designer's extension, so
            // every occurrence of it in the filter text is swapped for the project extension. If
            // DefaultExt were changed first, Replace would look for the new extension and change
            // nothing.
            openPrjDlg.DefaultExt = Utility.ExtName_XCP;
            savePrjDlg.Filter = savePrjDlg.Filter.Replace(savePrjDlg.DefaultExt, Utility.ExtName_XCP);
            savePrjDlg.DefaultExt = Utility.ExtName_XCP;
            //修改工程打开,保存,另存为文件的后缀名
            openOnlyDownDlg.Filter = openOnlyDownDlg.Filter.Replace(openOnlyDownDlg.DefaultExt, Utility.ExtName_XCD);
            // Same two-step swap for the download-only file dialogs, using the XCD extension and
            // the same order rule.
            openOnlyDownDlg.DefaultExt = Utility.ExtName_XCD;
            saveOnlyDownDlg.Filter = saveOnlyDownDlg.Filter.Replace(saveOnlyDownDlg.DefaultExt, Utility.ExtName_XCD);
            saveOnlyDownDlg.DefaultExt = Utility.ExtName_XCD;

            // Test mode is read from the command-line setting in Program.GUIEnable; only that mode
            // starts the test timer.
            if (Program.GUIEnable == GUIEnableEnum.TestMode)
            {
                timerTestMode.Enabled = true;
            }
        }

        /// <summary>
        /// Shutdown order: the clean-close flag is written, then the status thread is stopped, then
        /// the project is closed, then the temporary folders are deleted.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A false result means the user kept unsaved work or saving did not complete, and the
            // window stays open.
            if (XCPProject.CheckNeedSaveAndSave() == true)
            {
                // Checked once and reused, so the flag write and the folder cleanup follow the
                // same first-instance rule used at startup.
                bool bPrev = Utility.PrevInstance(Application.ExecutablePath);
                if (bPrev == false)
                {
                    // Written before the project is closed so that the next start sees a clean
                    // close even if closing later fails.
                    XCPProject.BackupInfo.IsSuccessClose = true;
                    XCPProject.BackupInfo.WriteToFile(false);
                }

                // Stops the polling thread before the project it reports on is closed.
                MyThd.Stop();
                XCPProject.CloseXCPProject();

                if (bPrev == false)
                {
                    // Only the first instance deletes the temporary and backup folders, matching
                    // the startup rule that only it restores from them.
                    Utility.File.DeleteDirecory(Utility.Path_TmpFolder);
                    Utility.File.DeleteDirecory(Utility.Path_BackupFolder);
                }
            }
            else
            {
                // Cancelling the event keeps the main window and the running project open.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 加载停靠窗口样式
        /// </summary>
        /// <returns></returns>
        public bool LoadDockPanelStyle()
        {
            bool bRet;
            // A missing layout file returns false without touching dockPanel1, so the caller can
            // fall back to its default window placement.
            if (File.Exists(Utility.Path_DockPanel))
            {
                try
                {
                    // For each stored window name, LoadFromXml calls GetContentFromPersistString
                    // to obtain the live form to place.
                    dockPanel1.LoadFromXml(Utility.Path_DockPanel, m_deserializeDockContent);
                    bRet = true;
                }
                catch (Exception)
                {
                    // A layout file that fails to load is deleted so the next start does not fail
                    // on it again. The method then returns false, the same as when no file exists.
                    // A load that failed partway has left the dock panel's layout suspended; it is
                    // resumed here so the windows shown next are laid out.
                    dockPanel1.ResumeLayout(true, true);
                    File.Delete(Utility.Path_DockPanel);
                    bRet = false;
                }
            }
            else
            {
                return false;
            }
            return bRet;
        }

        /// <summary>
        /// 保存停靠窗口样式
        /// </summary>
        public void SaveDockPanelStyle()
        {
            // Writes to the same path LoadDockPanelStyle reads, so the next start restores this
            // layout.
            dockPanel1.SaveAsXml(Utility.Path_DockPanel);
        }


        /// <summary>
        /// Compares the stored name against each candidate's full type name and returns the first
        /// match, checking the active PLC's forms before the shared singleton windows.
        /// XCPProject.ActivePLC must be set when a layout is loaded, since the first comparison
        /// reads its forms. Names that match nothing give null.
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString)//窗口创建之后，保存状态前，加入自定义的窗口
        {
            if (persistString == XCPProject.ActivePLC.thisLadFrm.GetType().ToString())
            {
                return XCPProject.ActivePLC.thisLadFrm;
            }
            else if (persistString == XCPProject.ActivePLC.InitRegValFrm.GetType().ToString())
            {
                return XCPProject.ActivePLC.InitRegValFrm;
            }
            else if (persistString == XCPProject.ActivePLC.FreeMoniFrm.GetType().ToString())
            {
                return XCPProject.ActivePLC.FreeMoniFrm;
            }
            else if (persistString == XCPProject.ActivePLC.MoniFrm.GetType().ToString())
            {
                return (XCPProject.ActivePLC.MoniFrm);
            }
            else if (persistString == XCPProject.ActivePLC.SetPLCCommentFrm.GetType().ToString())
            {
                return (XCPProject.ActivePLC.SetPLCCommentFrm);
            }
            else if (persistString == XCPProject.ActivePLC.RegShowCommentFrm.GetType().ToString())
            {
                return (XCPProject.ActivePLC.RegShowCommentFrm);
            }
            else if (persistString == OutPutForm.GetInstance().GetType().ToString())
            {
                // The shared windows come from their GetInstance methods, so the layout reuses the
                // same instances shown elsewhere instead of creating new ones.
                return (OutPutForm.GetInstance());
            }
            else if (persistString == PrjTreeForm.GetInstance(false).GetType().ToString())
            {
                return PrjTreeForm.GetInstance(false);
            }
            else if (persistString == InstClassForm.GetInstance().GetType().ToString())
            {
                return InstClassForm.GetInstance();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 显示新创建 XCPLC 的相关窗口
        /// </summary>
        public void ShowNewActivePLC()
        {
            // Does nothing unless at least one PLC exists and one of them is active. It shows the
            // output, instruction class and project tree windows, then opens the active PLC's
            // ladder editor.
            if (XCPProject.MultiPLC.Count > 0 && XCPProject.ActivePLC != null)
            {
                OutPutFormShow();
                GetInstance().InstClassFormShow();
                PrjTreeFormShow(true);
                XCPProject.ActivePLC.OpenOneForm(TreeNodeEnum.LadEdit);
            }
        }

        /// <summary>
        /// 新建工程
        /// </summary>
        private void toolMnuCreateNewPrj_Click(object sender, EventArgs e)
        {
            XCPProject.CreateNewXCPProject();
        }

        /// <summary>
        /// 打开已经存在的工程
        /// </summary>
        private void toolMnuOpenPrj_Click(object sender, EventArgs e)
        {
            // The file name is cleared after the dialog whether or not it was confirmed, so the
            // next open starts with an empty name box.
            if (openPrjDlg.ShowDialog() == DialogResult.OK)
            {
                XCPProject.Open(openPrjDlg.FileName, false);
                // Set to 100 after the open, whether or not XCPProject.Open succeeded.
                GetInstance().ShowProcessBar(100);
            }
            openPrjDlg.FileName = "";
        }

        /// <summary>
        /// 关闭工程
        /// </summary>
        private void toolMnuCloseProject_Click(object sender, EventArgs e)
        {
            XCPProject.CloseXCPProject();
        }

        /// <summary>
        /// 保存工程
        /// </summary>
        private void toolMnuSave_Click(object sender, EventArgs e)
        {
            SaveXCPProject(SaveModeEnum.SourceCode);
        }

        /// <summary>
        /// 保存工程
        /// </summary>
        public bool SaveXCPProject(SaveModeEnum SaveMode)
        {
            // Returns true once a save call has been made and false when there is no active PLC or
            // the dialog is cancelled; the outcome of XCPProject.Save itself is not read.
            bool result = false;

            if (XCPProject.ActivePLC == null)
            {
                return false;
            }

            // An empty path marks a project that has never been saved, as set for new projects in
            // InitBeforeLoad, so the user is asked for a file name.
            if (XCPProject.PrjSavePath == "")
            {
                // The active PLC's name is offered as the default file name; the dialog's
                // DefaultExt, set in Load, supplies the extension.
                savePrjDlg.FileName = XCPProject.ActivePLC.Info.Name;

                if (savePrjDlg.ShowDialog() == DialogResult.OK)
                {
                    XCPProject.Save(savePrjDlg.FileName, SaveMode, false, false);
                    result = true;
                }
                savePrjDlg.FileName = "";
            }
            else
            {
                // An already saved project is written back to its current path without showing a
                // dialog.
                XCPProject.Save(XCPProject.PrjSavePath, SaveMode, false, false);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 另存为
        /// </summary>
        private void toolMnuSaveAs_Click(object sender, EventArgs e)
        {
            // Save As needs an active PLC, like SaveXCPProject, and otherwise returns without
            // showing a dialog.
            if (XCPProject.ActivePLC == null)
            {
                return;
            }

            //设置文件名
            if (XCPProject.PrjSavePath == "")
            {
                savePrjDlg.FileName = XCPProject.ActivePLC.Info.Name;
            }
            else
            {
                // The current file name without its extension is proposed; the dialog adds the
                // project extension back.
                savePrjDlg.FileName = Path.GetFileNameWithoutExtension(XCPProject.PrjSavePath);
            }
            if (savePrjDlg.ShowDialog() == DialogResult.OK)
            {
                // Save As always writes in SourceCode mode, unlike SaveXCPProject, which takes the
                // mode from its caller.
                XCPProject.Save(savePrjDlg.FileName, SaveModeEnum.SourceCode, false, false);
            }
            savePrjDlg.FileName = "";
        }

        /// <summary>
        /// 增加 PLC
        /// </summary>
        public static void AddOnePLC()
        {
            // With no PLC in the project, adding one starts a whole new project instead of
            // appending to an empty list.
            if (XCPProject.MultiPLC.Count == 0)
            {
                XCPProject.CreateNewXCPProject();
            }
            else
            {
                XCPProject.AddPLC();
            }
        }

        private void toolStripMenuItem33_Click(object sender, EventArgs e)
        {
            AddOnePLC();
        }

        private void toolMnuSearch485_Click(object sender, EventArgs e)
        {
            // Shown modally with this window as owner, so the main window is blocked until the
            // search dialog closes.
            Search485Form.GetInstance().ShowDialog(this);
        }

    }
}
