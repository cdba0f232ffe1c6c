/*
 * Represents one controller in a project and ties its parts together: the ladder, instruction
 * list, block lists, register info, communication object, project data and the dockable windows.
 * The public constructor builds the editing objects first, then communication and data, and
 * DllIniFile later loads the model tables through the native library and creates the register info
 * and comment views that depend on them. Monitoring on three windows is read, set, paused and
 * resumed through a bit-flag enum. ClearHoldMem zeroes retained memory on the controller over the
 * communication object. Save and Open write and read the project as separate serialized parts in a
 * folder named after the PLC, and OpenOldFile imports the legacy format through the native
 * library.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Communication;
using PeltaRo.XCPApp.XCPLC.FuncB;
using PeltaRo.XCPApp.XCPLC.CfgFuncB;
using PeltaRo.XCPApp.XCPLC.SequenceBlock;
using PeltaRo.XCPApp.WinForms.Config.Module.MAModule;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// Central object for one controller. Its public fields are read and written directly by
    /// windows and by the nested serializer structs, which receive the PLC as an argument rather
    /// than copying it, so changes made there land on this object.
    /// </summary>
    public class PLC
    {
        /// <summary>
        /// Static, so every PLC shares one set of language strings; they supply the project comment
        /// template, the status bar text during ClearHoldMem and the captions passed to the online
        /// checks for the monitor windows.
        /// </summary>
        private static MultiLanguage.LangPLCStruct Lang = MultiLanguage.LangPLC;
        
        #region 窗体
        /// <summary>
        /// One window holds both the ladder and the instruction view; its CurDGVisible flag picks
        /// the visible one and also decides which representation SeriableLadNodes_InstList saves.
        /// CloseAllForm sets this to null, and OpenOneForm builds a new one when it is null or
        /// disposed.
        /// </summary>
        public LadForm thisLadFrm;   
        /// <summary>
        /// Not created by the constructor but by DllIniFile or OpenOneForm, so it can be null;
        /// IsMonitor, PauseMoni and ResumeMoni test it before use.
        /// </summary>
        public RegMonitorForm MoniFrm;
        /// <summary>
        /// Built in the public constructor, so it exists until CloseAllForm sets it to null;
        /// PauseMoni and ResumeMoni use it without a null test.
        /// </summary>
        public FreeMonitorForm FreeMoniFrm;
        /// <summary>
        /// Created by DllIniFile or OpenOneForm, and refreshed by DllIniFile when it already
        /// exists.
        /// </summary>
        public ShowRegCommentForm RegShowCommentFrm;
        public InitRegValForm InitRegValFrm;
        public SetPLCCommentForm SetPLCCommentFrm;
        #endregion

        #region 编程数据
        public Lad XCLad;          //Lad图对象，指针
        public InstList XCList;        //指令对象
        public FuncBlockLst FuncBlocks;//功能块对象
        public TempFuncBlockLst TempFuncBlocks; //指令表模式下的功能块
        public ConfigBlockLst ConfigBlocks;     //配置功能块
        public SequenceBlockLst SequenceBlocks; //顺控块
        #endregion
        
        #region 通讯数据
        public PLCComms Comms;  // PLC 对象
        public RegMoni XCRegMoni;
        public RegInfo XCRegInfo;
        public RegCommentRedoUndo RegCommentReUndo;
        /// <summary>
        /// Entries shown by the free monitor. Open replaces the whole list object with the saved
        /// one, OpenOldFile appends entries imported from a legacy file, and Save writes this same
        /// list object.
        /// </summary>
        public List<FreeMoniStruct> FreeMoniList = new List<FreeMoniStruct>();
        /// <summary>
        /// Set by CheckIsOnLine after each status query, so it reflects the last query rather than
        /// the live connection.
        /// </summary>
        public bool IsOnLine = false;  // PLC是否在线
		private bool _IsDonwload_Upload = false;
		public bool IsDonwload_Upload//下载或上载过程中不通讯
		{
			get 
            {
                return _IsDonwload_Upload;
            } 
			set 
            {
                _IsDonwload_Upload = value;
            }
		}
        #endregion

        #region 工程数据
        public childMDIForm thisMDIForm;
        /// <summary>
        /// Built in the public constructor from the temp folder path and the PLC name; the
        /// comms-only constructor leaves it null.
        /// </summary>
        public string tmpPath;  //临时文件路径
        /// <summary>
        /// SelInfo holds the user's model choice and FWInfo what the connected firmware reports;
        /// CheckPLCType and CheckPLCFWVersion compare the two, and SelInfo supplies every folder
        /// path that DllIniFile builds.
        /// </summary>
        public PLCVerInfoStruct VerInfo; //版本信息        
        /// <summary>
        /// A struct field, so its members can be assigned directly, and assigning it elsewhere, as
        /// SeriablePLCInfo.WriteToFile does, takes a copy of the fields.
        /// </summary>
        public PLCInfoStruct Info;    // PLC信息
        public CommModeStruct CommMode;
        /// <summary>
        /// PLCData is a struct; InitData in the constructor allocates its arrays, and
        /// PLCData.ReadFromFile later replaces the whole value with the one read from file.
        /// </summary>
        public PLCData Data = new PLCData();  // PLC数据
        #endregion
        
        #region 监控状态
        /// <summary>
        /// These three hold the states captured by PauseMoni so ResumeMoni can put them back; they
        /// mean nothing until a pause has happened.
        /// </summary>
        private bool _LadMoni = false;  // Lad图监控标记
        private bool _RegMoni = false;  //寄存器监控
        private bool _FreeMoni = false; //自由监控
        private bool _IsPausing = false;//暂停切换数据过程中不允许监控
       
        
        /// <summary>
        /// Values are bit flags: Lad 1, Reg 2, Free 4, and the combined names are their sums.
        /// </summary>
        public enum MoniEnum
        {
            None = 0,
            Lad = 1,
            Reg = 2,
            Lad_Reg = 3,
            Free = 4,
            Lad_Free = 5,
            Reg_Free = 6,
            Lad_Reg_Free = 7
        }
        /// <summary>
        /// Returns true when any window named in the combination exists and is monitoring; a null
        /// window counts as not monitoring. Example: Lad_Free with the ladder idle and the free
        /// monitor running returns true. Values outside 0 to 7 reach the default branch and return
        /// false.
        /// </summary>
        public bool IsMonitor(PLC.MoniEnum Moni)
        {
            switch (Moni)
            {
                case MoniEnum.None:
                    return false;
                case MoniEnum.Lad:
                    return (XCLad != null)&&(XCLad.IsMonitor);
                case MoniEnum.Reg:
                    return (MoniFrm != null) && (MoniFrm.IsMonitor);
                case MoniEnum.Lad_Reg:
                    return ((XCLad != null && XCLad.IsMonitor)||(MoniFrm != null && MoniFrm.IsMonitor));
                case MoniEnum.Free:
                    return (FreeMoniFrm != null)&&(FreeMoniFrm.IsMonitor);
                case MoniEnum.Lad_Free:
                    return ((XCLad != null && XCLad.IsMonitor)||(FreeMoniFrm != null && FreeMoniFrm.IsMonitor));
                case MoniEnum.Reg_Free:
                    return ((MoniFrm != null && MoniFrm.IsMonitor)||(FreeMoniFrm != null && FreeMoniFrm.IsMonitor));
                case MoniEnum.Lad_Reg_Free:
                    return ((XCLad != null && XCLad.IsMonitor) ||
                            (MoniFrm != null && MoniFrm.IsMonitor) ||
                            (FreeMoniFrm != null && FreeMoniFrm.IsMonitor)); 
                default:
                    return false;                    
            }
        }
        /// <summary>
        /// Members for the selected flags must exist; unlike IsMonitor, no null checks are made.
        /// </summary>
        public void SetMonitor(PLC.MoniEnum m,bool val)
        {
            // Unlike IsMonitor, which ORs the windows, this gives every selected window the same
            // value. Values outside 0 to 7 reach the default branch and change nothing.
            switch (m)
            {
                case MoniEnum.None:
                    return;
                case MoniEnum.Lad:
                    XCLad.IsMonitor = val;
                    return;
                case MoniEnum.Reg:
                    MoniFrm.IsMonitor = val;
                    return;
                case MoniEnum.Lad_Reg:
                    XCLad.IsMonitor = val;
                    MoniFrm.IsMonitor = val;
                    return;
                case MoniEnum.Free:
                    FreeMoniFrm.IsMonitor = val;
                    return;
                case MoniEnum.Lad_Free:
                    XCLad.IsMonitor = val;
                    FreeMoniFrm.IsMonitor = val;
                    return;
                case MoniEnum.Reg_Free:
                    MoniFrm.IsMonitor = val;
                    FreeMoniFrm.IsMonitor = val;
                    return;
                case MoniEnum.Lad_Reg_Free:
                    XCLad.IsMonitor = val;
                    MoniFrm.IsMonitor = val;
                    FreeMoniFrm.IsMonitor = val;
                    return;
                default:
                    return;
            }
        }
        /// <summary>
        /// Static, so one lock is shared by all PLC instances; it keeps a pause and a resume from
        /// interleaving, so the saved flags and the window flags stay in step.
        /// </summary>
        private static object LockPause_ResumeMoni = new object();
        /// <summary>
        /// Saves and then switches off all three monitor flags. XCLad and FreeMoniFrm must not be
        /// null here; only MoniFrm is checked.
        /// </summary>
        private void PauseMoni()
        {
            lock (LockPause_ResumeMoni)
            {
                // States are read before any window is switched off, so ResumeMoni restores what
                // was running instead of the false values written just below.
                _LadMoni = XCLad.IsMonitor;
                // When MoniFrm is null, _RegMoni is not touched and keeps whatever an earlier
                // pause stored.
                if (MoniFrm != null)
                {
                    _RegMoni = MoniFrm.IsMonitor;                    
                }
                _FreeMoni = FreeMoniFrm.IsMonitor;

                XCLad.IsMonitor = false;
                if (MoniFrm != null)
                {
                    MoniFrm.IsMonitor = false;
                }
                FreeMoniFrm.IsMonitor = false;
            }
        }
        private void ResumeMoni()
        {
            lock (LockPause_ResumeMoni)
            {
                // Puts back exactly the flags captured by the most recent PauseMoni.
                XCLad.IsMonitor = _LadMoni;
                if (MoniFrm != null)
                {
                    MoniFrm.IsMonitor = _RegMoni;
                }
                FreeMoniFrm.IsMonitor = _FreeMoni;
            }
        }
        /// <summary>
        /// Repeated sets with the same value do nothing, so a second pause cannot overwrite the
        /// saved states with false.
        /// </summary>
        public bool IsPauseMonitor
        {
            set
            {
                if (_IsPausing != value)
                {
                    if (value)
                    {
                        PauseMoni();
                    }
                    else
                    {
                        ResumeMoni();
                    }
                    // The flag changes only after PauseMoni or ResumeMoni returns; if either
                    // throws, _IsPausing keeps its old value and the next set with the same value
                    // runs the step again.
                    _IsPausing = value;
                }
            }
            get
            {
                return _IsPausing;
            }
        }
        #endregion

        #region 构造函数
        public PLC(string mName)
        {
            // The name is appended with no separator here. Example: a PLC named P1 gets the temp
            // folder path followed directly by P1.
            tmpPath = Utility.Path_TmpFolder + mName;
            Info.Name = mName;
            Info.CreateDate = DateTime.Now;
            Info.DComment = "";
            // The comment is a text template: a centred title line, the creation time with a
            // creator label, then numbered headings for the project comment, a to-do list and
            // notices. CRLF separators are used so text boxes show the line breaks.
            Info.Comment = "                  " + Lang.PLCInfo + "             \r\n"
                        + Lang.CreateDate + DateTime.Now.ToString() + "     " + Lang.CreatePerson + "\r\n\r\n"
                        + "1." + Lang.PrjComment + "\r\n\r\n"
                        + "2.ToDoList\r\n\r\n"
                        + "3." + Lang.Notice + "\r\n";

			#region 初始化梯形图、指令表、功能块
			// The ladder must exist before LadForm and the lists are built, since those take this
			// PLC and use its members.
			XCLad = new Lad(1000, 1); //创建梯形图
			XCList = new InstList(this);    //创建指令表
			thisLadFrm = new LadForm(this);
			//功能块
			FuncBlocks = new FuncBlockLst();

            //临时功能块
            TempFuncBlocks = new TempFuncBlockLst(this);

            //配置功能块
            ConfigBlocks = new ConfigBlockLst(this);
            //顺控块
            SequenceBlocks = new SequenceBlockLst(this);
			#endregion
            
            
            //通讯
            Comms = new PLCComms(this);
            // Data.InitData below allocates every Data array and list before any of the windows
            // after it are built.
            XCRegMoni = new RegMoni(this);

            //工程数据
            Data.InitData();

            //工程配置
            FreeMoniFrm = new FreeMonitorForm(this);
            // MoniFrm and RegShowCommentFrm are not created here; DllIniFile creates them when it
            // runs.
            InitRegValFrm = new InitRegValForm(this);
            SetPLCCommentFrm = new SetPLCCommentForm(this);

			//通讯模式
			CommMode.InitComMode();
        }
        #endregion

        #region 通讯
        /// <summary>
        /// Static fallback PLC holding only a communication object; it is shared application-wide
        /// and nothing here clears it once built.
        /// </summary>
        private static PLC _ModbusPLC = null;
        /// <summary>
        /// Returns the active project PLC's communication object when there is one, otherwise the
        /// fallback's, so two calls can return different objects depending on whether a project PLC
        /// is active at that moment.
        /// </summary>
        public static PLCComms Modbus
        {
            get
            {
                if (XCPProject.ActivePLC != null)
                {
                    return XCPProject.ActivePLC.Comms;
                }
                else
                {
                    if (_ModbusPLC == null)
                    {
                        // A PLC object built only for communication, with no forms or data, is
                        // used when no project PLC is active. It is created once and reused
                        // afterwards.
                        _ModbusPLC = new PLC("MODBUS通讯用", true);
                    }
                    return _ModbusPLC.Comms;
                }
            }
        }
		/// <summary>
		/// Builds only Comms and CommMode; every other member stays null, so this object must not
		/// be used for editing or forms.
		/// </summary>
		private PLC(string Name,bool OnlyComms)
		{
			Info.Name = Name;
			Comms = new PLCComms(this);  

			//通讯模式
			CommMode.InitComMode();
		}
        #endregion

        #region 窗体显示、隐藏、关闭、修改窗体名

        /// <summary>
        /// Hides windows without closing them, so they keep their state and OpenOneForm can show
        /// them again. FuncBlocks is used without a null test, so this needs a fully built PLC
        /// rather than the comms-only one.
        /// </summary>
        public void HideAllForm()
        {
            if (thisLadFrm != null) { thisLadFrm.Hide(); }
            if (MoniFrm != null) { MoniFrm.Hide(); }
            if (FreeMoniFrm != null) { FreeMoniFrm.Hide(); }
            if (RegShowCommentFrm != null) { RegShowCommentFrm.Hide(); }
            if (InitRegValFrm != null) { InitRegValFrm.Hide(); }
            if (SetPLCCommentFrm != null) { SetPLCCommentFrm.Hide(); }
            FuncBlocks.HideAllFuncBlockForm();
        }
        /// <summary>
        /// Windows close first; afterwards, only for UDP mode, the device's socket and heartbeat
        /// thread are stopped. Other modes stop nothing here.
        /// </summary>
        public void ClosePLC()
        {
            CloseAllForm();
            // Only network (UDP) mode owns a socket and heartbeat thread that need stopping on
            // close.
            if (CommMode.Mode == CommModeEnum.UDP)
            {
                // In UDP mode Device itself is used without a null test; only its UDP member is
                // checked.
                if (CommMode.Device.UDP != null)
                {
                    CommMode.Device.UDP.Close();
                }
                CommMode.Device.SoftDev.StopHeartThd();
            }
        }
        /// <summary>
        /// Each window is closed and its field set to null, so a later OpenOneForm sees null and
        /// builds a new window; a second call skips windows already closed.
        /// </summary>
        public void CloseAllForm()
        {
            if (thisLadFrm != null) 
            {
                thisLadFrm.Close();
                thisLadFrm = null;
            }
            if (MoniFrm != null) 
            { 
                MoniFrm.Close(); 
                MoniFrm = null; 
            }
            if (FreeMoniFrm != null)
            { 
                FreeMoniFrm.Close(); 
                FreeMoniFrm = null; 
            }
            if (RegShowCommentFrm != null)
            { 
                RegShowCommentFrm.Close(); 
                RegShowCommentFrm = null; 
            }
            if (InitRegValFrm != null)
            {
                InitRegValFrm.Close();
                InitRegValFrm = null;
            }
            if (SetPLCCommentFrm != null)
            { 
                SetPLCCommentFrm.Close(); 
                SetPLCCommentFrm = null; 
            }
            FuncBlocks.CloseAllFuncBlockForm();
        }
        /// <summary>
        /// Refreshes each window's title. None of the six fields is checked for null here, unlike
        /// HideAllForm and CloseAllForm, so every window must exist.
        /// </summary>
        public void ChangeAllFormName()
        {
            thisLadFrm.ChangeFormText();
            MoniFrm.ChangeFormText();
            FreeMoniFrm.ChangeFormText();
            RegShowCommentFrm.ChangeFormText();
            InitRegValFrm.ChangeFormText();
            SetPLCCommentFrm.ChangeFormText();
            // Also refreshes the serial information in the main window's status bar.
            MainForm.GetInstance().ShowSBarSerialInfo();
        }
        #endregion
    
        #region 打开子窗体
        //打开子窗体（同时检查RUN/STOP的状态）
        public void OpenAllForm()
        {
            // Reports the RUN/STOP state check before the windows open; a failure is shown but
            // does not stop the windows from opening.
            Utility.ShowErrMsg(Comms.CheckPLC(true, true));
            // The two monitor windows come last; each returns without opening when the active PLC
            // is offline, which leaves the windows opened before them unaffected.
            OpenOneForm(TreeNodeEnum.LadEdit);
            OpenOneForm(TreeNodeEnum.ShowRegComment);
            OpenOneForm(TreeNodeEnum.SetRegInitVal);
            OpenOneForm(TreeNodeEnum.PLCInfo);
            OpenOneForm(TreeNodeEnum.RegMoni);
            OpenOneForm(TreeNodeEnum.FreeMoni);
        }
        //打开子窗体
        public void OpenOneForm(TreeNodeEnum Type)
        {
            // Configuration pages open as modal dialogs through PLCConfigBaseForm; information
            // pages do the same but first require the active PLC to be online. Editor and monitor
            // windows are created or reused and shown non-modally, either in the dock panel or as
            // MDI children, depending on the panel's document style.
            switch (Type)
            {
                case TreeNodeEnum.Psw: // 设置用户密码
                    PLCConfigBaseForm.GetInstance(this, ConfigPageEnum.Psw).ShowDialog();
                    break;
                case TreeNodeEnum.Serial:// PLC串口设置
                    PLCConfigBaseForm.GetInstance(this, ConfigPageEnum.Serial).ShowDialog();
                    break;
                case TreeNodeEnum.BD:// 自带通讯设置
                    PLCConfigBaseForm.GetInstance(this, ConfigPageEnum.BD).ShowDialog();
                    break;
                case TreeNodeEnum.CAN:// CAN通讯
                    PLCConfigBaseForm.GetInstance(this, ConfigPageEnum.CAN).ShowDialog();
                    break;
                case TreeNodeEnum.HoldMem:// 保存在掉电
                    PLCConfigBaseForm.GetInstance(this, ConfigPageEnum.HoldMem).ShowDialog();
                    break;               
               
                case TreeNodeEnum.Module:// 扩展模块设置
                    PLCConfigBaseForm.GetInstance(this, ConfigPageEnum.Module).ShowDialog();
                    break;
                case TreeNodeEnum.IO: // IO映射
                    PLCConfigBaseForm.GetInstance(this, ConfigPageEnum.IO).ShowDialog();
                    break;
                case TreeNodeEnum.MAModule:// 模拟量模块
                    PLCConfigBaseForm.GetInstance(this, ConfigPageEnum.MAModule).ShowDialog();
                    break;
                case TreeNodeEnum.Motion: // 凸轮配置
                    PLCConfigBaseForm.GetInstance(this, ConfigPageEnum.Motion).ShowDialog();
                    break;
                case TreeNodeEnum.PLCSelfInfo:// PLC自身信息
                    // The online test is made against the main window's active PLC; when it fails
                    // the dialog is not shown.
                    if( !MainForm.GetInstance().IsActivePLCOnline(MainForm.Lang.ShowPLCInfo) ) {return;}
                    PLCInfoBaseForm.GetInstance(this, PLCInfoShowEnum.PLCSelfInfo).ShowDialog();
                    break;
                case TreeNodeEnum.BDInfo:// 自带通讯口信息
                    if( !MainForm.GetInstance().IsActivePLCOnline(MainForm.Lang.ShowPLCInfo) ) {return;}
                    PLCInfoBaseForm.GetInstance(this, PLCInfoShowEnum.BDInfo).ShowDialog();
                    break;
                case TreeNodeEnum.ModuleInfo: //扩展模块信息
                    if( !MainForm.GetInstance().IsActivePLCOnline(MainForm.Lang.ShowPLCInfo) ) {return;}
                    PLCInfoBaseForm.GetInstance(this, PLCInfoShowEnum.ModuleInfo).ShowDialog();
                    break;
                case TreeNodeEnum.ScanCycInfo: //扫描周期
                    if( !MainForm.GetInstance().IsActivePLCOnline(MainForm.Lang.ShowPLCInfo) ) {return;}
                    PLCInfoBaseForm.GetInstance(this, PLCInfoShowEnum.ScanCycInfo).ShowDialog();
                    break;
                case TreeNodeEnum.ClockInfo: // 时钟信息
                    if( !MainForm.GetInstance().IsActivePLCOnline(MainForm.Lang.ShowPLCInfo) ) {return;}
                    PLCInfoBaseForm.GetInstance(this, PLCInfoShowEnum.ClockInfo).ShowDialog();
                    break;
                case TreeNodeEnum.ErrInfo: //故障信息
                    if( !MainForm.GetInstance().IsActivePLCOnline(MainForm.Lang.ShowPLCInfo) ) {return;}
                    PLCInfoBaseForm.GetInstance(this, PLCInfoShowEnum.ErrInfo).ShowDialog();
                    break;
					
                case TreeNodeEnum.SetPLCSerial://本地程序口MODBUS地址
					// SetComPortForm takes no PLC argument.
					SetComPortForm.GetInstance().ShowDialog();
                    break;
                case TreeNodeEnum.SetPLCSerialPort:// PLC型号，COM选择
                    // Works on XCPProject.ActivePLC rather than this PLC, and reloads the model
                    // tables through DllIniFile only when the user confirms with OK.
                    if (SerialSelForm.GetInstance(XCPProject.ActivePLC).ShowDialog() == DialogResult.OK)
                    {
                        XCPProject.ActivePLC.DllIniFile();
                    }
                    break;
                case TreeNodeEnum.LadEdit: // 梯形图窗口
                    // A disposed form cannot be shown again, so a window the user closed is
                    // replaced by a new one here.
                    if (thisLadFrm == null || thisLadFrm.IsDisposed)
                    {
                        thisLadFrm = new LadForm(this);
                        // A new window opened from LadEdit starts in the ladder view.
                        this.thisLadFrm.CurDGVisible = true;
                        // In docking mode the form is shown as a dock document. In plain MDI a
                        // form that was ever docked is replaced with a fresh one before it is made
                        // an MDI child.
                        if (MainForm.GetInstance().dockPanel1.DocumentStyle == DocumentStyle.DockingMdi)
                        {
                            thisLadFrm.Show(MainForm.GetInstance().dockPanel1, DockState.Document);
                        }
                        else
                        {
                            if (thisLadFrm.DockPanel != null)
                            {
                                thisLadFrm = null;
                                thisLadFrm = new LadForm(this);
                            }
                            thisLadFrm.MdiParent = MainForm.GetInstance();
                            thisLadFrm.Show();
                        }                        
                    }
                    else
                    {
                        // Reusing the open form switches the view only when the current view
                        // differs from the one asked for.
                        if (!thisLadFrm.CurDGVisible)
                        { 
                            MainForm.GetInstance().ToLad ();
                        }
                        if (MainForm.GetInstance().dockPanel1.DocumentStyle == DocumentStyle.DockingMdi)
                        {
                            // DockState Unknown means the form is not currently in the panel, so
                            // it is placed as a document again; otherwise it is shown in the panel
                            // with its existing dock state.
                            if (thisLadFrm.DockState == DockState.Unknown)
                            {
                                thisLadFrm.Show(MainForm.GetInstance().dockPanel1, DockState.Document);
                            }
                            else
                            {
                                thisLadFrm.Show(MainForm.GetInstance().dockPanel1);
                            }
                        }
                        else
                        {
                            if (thisLadFrm.DockPanel != null)
                            {
                                thisLadFrm = null;
                                thisLadFrm = new LadForm(this);
                            }
                            thisLadFrm.MdiParent = MainForm.GetInstance();
                            thisLadFrm.Show();
                        }                 
                    }
                    break;
                case TreeNodeEnum.InstEdit: // 指令表窗口
                    if (thisLadFrm == null || thisLadFrm.IsDisposed)
                    {
                        thisLadFrm = new LadForm(this);
                        // InstEdit shares thisLadFrm with LadEdit; the only differences are the
                        // initial view flag and the main window's ToInst call in place of ToLad.
                        this.thisLadFrm.CurDGVisible = false;
                        if (MainForm.GetInstance().dockPanel1.DocumentStyle == DocumentStyle.DockingMdi)
                        {
                            thisLadFrm.Show(MainForm.GetInstance().dockPanel1, DockState.Document);
                        }
                        else
                        {
                            if (thisLadFrm.DockPanel != null)
                            {
                                thisLadFrm = null;
                                thisLadFrm = new LadForm(this);
                            }
                            thisLadFrm.MdiParent = MainForm.GetInstance();
                            thisLadFrm.Show();
                        }  
                    }
                    else
                    {
                        if (thisLadFrm.CurDGVisible)
                        {
                            // The view is switched only when the ladder view is currently the one
                            // visible.
                            MainForm.GetInstance().ToInst ();
                        }
                        if (MainForm.GetInstance().dockPanel1.DocumentStyle == DocumentStyle.DockingMdi)
                        {
                            if (thisLadFrm.DockState == DockState.Unknown)
                            {
                                thisLadFrm.Show(MainForm.GetInstance().dockPanel1, DockState.Document);
                            }
                            else
                            {
                                thisLadFrm.Show(MainForm.GetInstance().dockPanel1);
                            }
                        }
                        else
                        {
                            if (thisLadFrm.DockPanel != null)
                            {
                                thisLadFrm = null;
                                thisLadFrm = new LadForm(this);
                            }
                            thisLadFrm.MdiParent = MainForm.GetInstance();
                            thisLadFrm.Show();
                        }  
                    }
                    break;
                case TreeNodeEnum.ShowRegComment: // 显示注释窗口
                    // The comment window follows the same create-or-reuse pattern as the ladder
                    // window, with no view switch.
                    if (RegShowCommentFrm == null || RegShowCommentFrm.IsDisposed)
                    {
                        RegShowCommentFrm = new ShowRegCommentForm(this);
                        if (MainForm.GetInstance().dockPanel1.DocumentStyle == DocumentStyle.DockingMdi)
                        {
                            RegShowCommentFrm.Show(MainForm.GetInstance().dockPanel1, DockState.Document);
                        }
                        else
                        {
                            if (RegShowCommentFrm.DockPanel != null)
                            {
                                RegShowCommentFrm = null;
                                RegShowCommentFrm = new ShowRegCommentForm(this);
                            }
                            RegShowCommentFrm.MdiParent = MainForm.GetInstance();
                            RegShowCommentFrm.Show();
                        }                      
                    }
                    else
                    {
                        if (MainForm.GetInstance().dockPanel1.DocumentStyle == DocumentStyle.DockingMdi)
                        {
                            if (RegShowCommentFrm.DockState == DockState.Unknown)
                            {
                                RegShowCommentFrm.Show(MainForm.GetInstance().dockPanel1, DockState.Document);
                            }
                            else
                            {
                                RegShowCommentFrm.Show(MainForm.GetInstance().dockPanel1);
                            }
                        }
                        else
                        {
                            if (RegShowCommentFrm.DockPanel != null)
                            {
                                RegShowCommentFrm = null;
                                RegShowCommentFrm = new ShowRegCommentForm(this);
                            }
                            RegShowCommentFrm.MdiParent = MainForm.GetInstance();
                            RegShowCommentFrm.Show();
                        }                      
                    }
                    break;
                case TreeNodeEnum.FreeMoni: // 自由监控窗口
                    // The online check comes before creating or reusing the window, so when
                    // offline the free monitor is neither shown nor started.
                    if (!MainForm.GetInstance().IsActivePLCOnline(Lang.FreeMonitor)) { return; }
                    if (FreeMoniFrm == null || FreeMoniFrm.IsDisposed)
                    {
                        FreeMoniFrm = new FreeMonitorForm(this);
                        if (MainForm.GetInstance().dockPanel1.DocumentStyle == DocumentStyle.DockingMdi)
                        {
                            // Monitor windows dock at the bottom of the panel rather than as
                            // documents.
                            FreeMoniFrm.Show(MainForm.GetInstance().dockPanel1, DockState.DockBottom);
                        }
                        else
                        {
                            if (FreeMoniFrm.DockPanel != null)
                            {
                                FreeMoniFrm = null;
                                FreeMoniFrm = new FreeMonitorForm(this);
                            }
                            FreeMoniFrm.MdiParent = MainForm.GetInstance();
                            FreeMoniFrm.Show();
                        }
                    }
                    else
                    {
                        if (MainForm.GetInstance().dockPanel1.DocumentStyle == DocumentStyle.DockingMdi)
                        {
                            if (FreeMoniFrm.DockState == DockState.Unknown)
                            {
                                FreeMoniFrm.Show(MainForm.GetInstance().dockPanel1, DockState.DockBottom);
                            }
                            else
                            {
                                FreeMoniFrm.Show(MainForm.GetInstance().dockPanel1);
                            }
                        }
                        else
                        {
                            if (FreeMoniFrm.DockPanel != null)
                            {
                                FreeMoniFrm = null;
                                FreeMoniFrm = new FreeMonitorForm(this);
                            }
                            FreeMoniFrm.MdiParent = MainForm.GetInstance();
                            FreeMoniFrm.Show();
                        }      
                    }
                    // Opening the monitor window also starts monitoring.
                    FreeMoniFrm.IsMonitor = true;
                    break;
                case TreeNodeEnum.RegMoni: // 寄存器监控窗口
                    // Same pattern as the free monitor: offline means no window and no monitoring.
                    if (!MainForm.GetInstance().IsActivePLCOnline(Lang.DataMonitor)) { return; }
                    if (MoniFrm == null || MoniFrm.IsDisposed)
                    {
                        MoniFrm = new RegMonitorForm(this);
                        if (MainForm.GetInstance().dockPanel1.DocumentStyle == DocumentStyle.DockingMdi)
                        {
                            MoniFrm.Show(MainForm.GetInstance().dockPanel1, DockState.DockBottom);
                        }
                        else
                        {
                            if (MoniFrm.DockPanel != null)
                            {
                                MoniFrm = null;
                                MoniFrm = new RegMonitorForm(this);
                            }
                            MoniFrm.MdiParent = MainForm.GetInstance();
                            MoniFrm.Show();
                        }     
                    }
                    else
                    {
                        if (MainForm.GetInstance().dockPanel1.DocumentStyle == DocumentStyle.DockingMdi)
                        {
                            if (MoniFrm.DockState == DockState.Unknown)
                            {
                                MoniFrm.Show(MainForm.GetInstance().dockPanel1, DockState.DockBottom);
                            }
                            else
                            {
                                MoniFrm.Show(MainForm.GetInstance().dockPanel1);
                            }
                        }
                        else
                        {
                            if (MoniFrm.DockPanel != null)
                            {
                                MoniFrm = null;
                                MoniFrm = new RegMonitorForm(this);
                            }
                            MoniFrm.MdiParent = MainForm.GetInstance();
                            MoniFrm.Show();
                        }  
                    }
                    // Both branches above assign MoniFrm, so monitoring starts whether the window
                    // was new or reused.
                    MoniFrm.IsMonitor = true;
                    break;
                case TreeNodeEnum.SetRegInitVal://寄存器赋初值
                    // The initial-value window follows the document pattern and starts nothing.
                    if (InitRegValFrm == null || InitRegValFrm.IsDisposed)
                    {
                        InitRegValFrm = new InitRegValForm(this);
                        if (MainForm.GetInstance().dockPanel1.DocumentStyle == DocumentStyle.DockingMdi)
                        {
                            InitRegValFrm.Show(MainForm.GetInstance().dockPanel1, DockState.Document);
                        }
                        else
                        {
                            if (InitRegValFrm.DockPanel != null)
                            {
                                InitRegValFrm = null;
                                InitRegValFrm = new InitRegValForm(this);
                            }
                            InitRegValFrm.MdiParent = MainForm.GetInstance();
                            InitRegValFrm.Show();
                        }
                    }
                    else
                    {
                        if (MainForm.GetInstance().dockPanel1.DocumentStyle == DocumentStyle.DockingMdi)
                        {
                            if (InitRegValFrm.DockState == DockState.Unknown)
                            {
                                InitRegValFrm.Show(MainForm.GetInstance().dockPanel1, DockState.Document);
                            }
                            else
                            {
                                InitRegValFrm.Show(MainForm.GetInstance().dockPanel1);
                            }
                        }
                        else
                        {
                            if (InitRegValFrm.DockPanel != null)
                            {
                                InitRegValFrm = null;
                                InitRegValFrm = new InitRegValForm(this);
                            }
                            InitRegValFrm.MdiParent = MainForm.GetInstance();
                            InitRegValFrm.Show();
                        }                        
                    }
                    break;                
                case TreeNodeEnum.PLCInfo: // PLC信息窗口
                    // The PLC information node opens the window that edits the project comment.
                    if (SetPLCCommentFrm == null || SetPLCCommentFrm.IsDisposed)
                    {
                        SetPLCCommentFrm = new SetPLCCommentForm(this);
                        if (MainForm.GetInstance().dockPanel1.DocumentStyle == DocumentStyle.DockingMdi)
                        {
                            SetPLCCommentFrm.Show(MainForm.GetInstance().dockPanel1, DockState.Document);
                        }
                        else
                        {
                            if (SetPLCCommentFrm.DockPanel != null)
                            {
                                SetPLCCommentFrm = null;
                                SetPLCCommentFrm = new SetPLCCommentForm(this);
                            }
                            SetPLCCommentFrm.MdiParent = MainForm.GetInstance();
                            SetPLCCommentFrm.Show();
                        }                        
                    }
                    else
                    {
                        if (MainForm.GetInstance().dockPanel1.DocumentStyle == DocumentStyle.DockingMdi)
                        {
                            if (SetPLCCommentFrm.DockState == DockState.Unknown)
                            {
                                SetPLCCommentFrm.Show(MainForm.GetInstance().dockPanel1, DockState.Document);
                            }
                            else
                            {
                                SetPLCCommentFrm.Show(MainForm.GetInstance().dockPanel1);
                            }
                        }
                        else
                        {
                            if (SetPLCCommentFrm.DockPanel != null)
                            {
                                SetPLCCommentFrm = null;
                                SetPLCCommentFrm = new SetPLCCommentForm(this);
                            }
                            SetPLCCommentFrm.MdiParent = MainForm.GetInstance();
                            SetPLCCommentFrm.Show();
                        }                        
                    }
                    break;
                default:
                    // Other tree nodes do nothing here.
                    break;
            }
        }
        #endregion       

        #region DLL及型号相关
        /// <summary>
        /// Missing serial or hardware folders fall back to defaults. A missing model folder makes
        /// the user pick the model again, and the path is rebuilt from that choice.
        /// </summary>
        public void CheckAndFixModel(ref string SerialPath,ref string HardwarePath, ref string ModelPath)
        {
            // Example for the hardware case: if the folder for the selected hardware value A is
            // missing, HardwarePath becomes the hardware folder path followed by A and a
            // backslash.
            if (!Directory.Exists(SerialPath))
            { SerialPath = Utility.Path_SerialFolder; }
            if (!Directory.Exists(HardwarePath))
            { HardwarePath = Utility.Path_HardwareFolder + VerInfo.SelInfo.HW + "\\"; }
            if (!Directory.Exists(ModelPath))
            {
                Utility.ShowErrMsg(VerInfo.SelInfo.UserSeeModelName + " is not supported!");
                // After the dialog closes, ModelPath is rebuilt from VerInfo.SelInfo and is not
                // checked for existence again.
                SerialSelForm.GetInstance(this).ShowDialog(MainForm.GetInstance());
                ModelPath = Utility.Path_SerialFolder + VerInfo.SelInfo.SerialName + "\\" + VerInfo.SelInfo.ModelName + "\\";
            }
        }
        /// <summary>
        /// Reloads only the native model tables for the current selection; unlike DllIniFile it
        /// leaves register info, windows and instruction help as they are and does not pass the
        /// paths through CheckAndFixModel.
        /// </summary>
        public void FixSerialModelInDll()
        {
            string SerialPath = Utility.Path_SerialFolder;
            string HardwarePath = Utility.Path_HardwareFolder + VerInfo.SelInfo.HW + "\\";
            string ModelPath = Utility.Path_SerialFolder + VerInfo.SelInfo.SerialName + "\\" + VerInfo.SelInfo.ModelName + "\\";
            int SerialNo = this.VerInfo.SelInfo.SerialNo;
            int ModelNo = this.VerInfo.SelInfo.ModelNo;
            // Model tables are reloaded only when the DLL reports that the selection is in use
            // (return value 0).
            if (DllFunc.CheckSelectSerialModel(SerialNo, ModelNo) == 0)
            {
                // The wait cursor covers the freeing and reloading of the tables.
                Application.UseWaitCursor = true;
                DllFunc.FreeAssistTableMemo();
                DllFunc.ReadIniFile(SerialNo, ModelNo, SerialPath, HardwarePath, ModelPath, InstructionHelp.InstInfoList.Count,
                                InstructionHelp.Dll_InstInfoList, InstructionHelp.Dll_InstCodeStrList);
                Application.UseWaitCursor = false;
            }
        }
        /// <summary>
        /// Loads model-dependent data in a fixed order: check the selection, build the paths,
        /// create or refresh register info, then the windows and undo buffer, then reload the
        /// native tables with the instruction help, and last the default comments. The main
        /// window's progress bar is advanced through 15, 25, 35, 45, 65 and 85 on the way.
        /// </summary>
        public void DllIniFile()
        {
            // With no model chosen, the user is asked to pick one before any paths are built.
            if (VerInfo.SelInfo.HW == null || VerInfo.SelInfo.SerialName == null || VerInfo.SelInfo.ModelName == null ||
                VerInfo.SelInfo.HW.Trim()=="" || VerInfo.SelInfo.SerialName.Trim() == "" || VerInfo.SelInfo.ModelName.Trim() == "")
            {
                // Paths are built after the dialog whether or not a model was picked;
                // CheckAndFixModel then handles missing folders.
                SerialSelForm.GetInstance(this).ShowDialog(MainForm.GetInstance());
            }
            string SerialPath = Utility.Path_SerialFolder;
            string HardwarePath = Utility.Path_HardwareFolder + VerInfo.SelInfo.HW + "\\";
            string ModelPath = Utility.Path_SerialFolder + VerInfo.SelInfo.SerialName + "\\" + VerInfo.SelInfo.ModelName + "\\";
            CheckAndFixModel(ref SerialPath, ref HardwarePath, ref ModelPath);
            // The first call creates RegInfo; later calls reinitialise its assist info in place,
            // so references to the same RegInfo held by other objects keep pointing at the current
            // data.
            if (XCRegInfo == null)
            {
                XCRegInfo = new RegInfo(this);
            }
            else
            {
                XCRegInfo.InitRegAssistInfo();
            }
			MainForm.GetInstance().ShowProcessBar(15);
            // A missing MoniFrm is created without being shown; an existing one rebuilds its grid
            // and redraws the register that is currently active in it.
            if (MoniFrm == null)
            {
                 MoniFrm = new RegMonitorForm(this);
            }
            else
            {
                MoniFrm.InitGridShow(); 
                MoniFrm.ShowGrid(MoniFrm.ActiveReg);
            }

			MainForm.GetInstance().ShowProcessBar(25);

            if (RegCommentReUndo == null)
            {
                // The comment undo buffer is created once, with 11 passed as it stands, and kept
                // across later model changes.
                RegCommentReUndo = new RegCommentRedoUndo(this, 11);
            }
			
            MainForm.GetInstance().ShowProcessBar(35);
            if (RegShowCommentFrm == null)
            {
                RegShowCommentFrm = new ShowRegCommentForm(this);  
            }
            else
            {
                // An existing comment window is marked for update and refilled from the current
                // comments.
                RegShowCommentFrm.SetNeedUpdateShow(-1, true, 2);
                RegShowCommentFrm.FillDGRegComment();
            }
			MainForm.GetInstance().ShowProcessBar(45);
            // Old assist tables are freed and the instruction help is rebuilt before ReadIniFile
            // fills them for the current model.
            DllFunc.FreeAssistTableMemo();
            InstructionHelp.Init();
            // thisLadFrm must exist at this point; its instruction box is reinitialised after
            // InstructionHelp.Init.
            thisLadFrm.txtInst.Init();
			MainForm.GetInstance().ShowProcessBar(65);
            // ReadIniFile receives the instruction count and the two help lists from
            // InstructionHelp, so InstructionHelp.Init must have run first.
            DllFunc.ReadIniFile(VerInfo.SelInfo.SerialNo, VerInfo.SelInfo.ModelNo, SerialPath, HardwarePath, ModelPath, InstructionHelp.InstInfoList.Count,
                                InstructionHelp.Dll_InstInfoList, InstructionHelp.Dll_InstCodeStrList);

			MainForm.GetInstance().ShowProcessBar(85);
            // Default comments for the current language are loaded only when the project has none.
            if (XCRegInfo.RegComment.Count == 0 && File.Exists(Utility.Path_LangDefaultRegComment))
            {
                SeriableRegComment regComment= new SeriableRegComment();
                regComment.ReadFromFile(this, Utility.Path_LangDefaultRegComment, false);
                // The default file is read with IsBinXML false, so it must be plain XML; the
                // comments it adds are then sorted with IComparerComment.
                XCRegInfo.RegComment.Sort(new IComparerComment());
            }
        }
        #endregion

        #region 错误检查
		/// <summary>
		/// 型号和串号不匹配
		/// </summary>
		/// <returns>OK或Model_Serial</returns>
        public ErrCodeEnum CheckPLCType()
        {
            // The selected model and series must match what the connected controller's firmware
            // reports.
            if (VerInfo.SelInfo.ModelNo != this.VerInfo.FWInfo.CurFWModelNo ||
               VerInfo.SelInfo.SerialNo != this.VerInfo.FWInfo.CurFWSerialNo)
            {
                return ErrCodeEnum.Model_Serial;
            }
            return ErrCodeEnum.OK;
        }
		/// <summary>
		/// 用户程序和固件版本不匹配
		/// </summary>
		/// <returns>OK或固件版本不匹配错误码</returns>
        public ErrCodeEnum CheckPLCFWVersion()
        {
            // Each check compares the firmware's version with the range this model supports, and
            // the firmware's minimum with this software's maximum; the first mismatch found is
            // returned.
            if (VerInfo.FWInfo.CurSerialFWVerNo < VerInfo.SelInfo.SerialFWVerNoMin)
            { return ErrCodeEnum.FWSerialVersion; }
            // Example: if the firmware needs at least series version 7 while this model accepts up
            // to 6, SoftSerialVersion is returned and the system checks are skipped.
            if (VerInfo.FWInfo.CurSerialFWVerNoMin > VerInfo.SelInfo.SerialFWVerNoMax)
            { return ErrCodeEnum.SoftSerialVersion; }
            if (VerInfo.FWInfo.CurSysFWVerNo < VerInfo.SelInfo.SysFWVerNoMin)
            { return ErrCodeEnum.FWSysVersion; }
            // The system-version checks run only after both series checks pass.
            if (VerInfo.FWInfo.CurSysFWVerNoMin > VerInfo.SelInfo.SysFWVerNoMax)
            { return ErrCodeEnum.SoftSysVersion; }
            return ErrCodeEnum.OK;
        }
        #endregion

        #region 保持寄存器
        /// <summary>
        /// Zeroes retained memory on the controller for one kind, or for the six base kinds with
        /// All. Start addresses are read from the controller first, then each section of the kind
        /// is written with zeros from that start to its end. Returns the first read error, or the
        /// result of the last write attempted for the kind.
        /// </summary>
        public ErrCodeEnum ClearHoldMem(HoldMemEnum mHoldMem)
        {
            // Prefix for the status bar text; each case appends its kind's name.
            string tip = Lang.ClearHoldMemNow;
            ErrCodeEnum err;
            int FromAddr = 0;
            //第6号要清空保持寄存器的起始基础地址
            short[] tmpHoldMem;
            // Reads the six base addresses from controller register 26826; index i of this array
            // is the first retained address of HoldMemEnum value i, so the enum order must match
            // the controller's layout.
            err = Comms.ReadPLCReg(26826, 6, out tmpHoldMem);
            if (err != ErrCodeEnum.OK)
            {
                return err;
            }
            //初始化地址段起始地址（用户用上位机设置的）
            short[] tmpDetailHoldMem;
            // Reads twelve more start addresses from register 26947; HoldMemEnum values 6 and up
            // are looked up here at (value - 6), so an enum value beyond 17 would index past this
            // array.
            err = Comms.ReadPLCReg(26947, 12, out tmpDetailHoldMem);
            if (err != ErrCodeEnum.OK)
            {
                return err;
            }
            // For All, FromAddr stays 0 and the default branch recurses once per base entry; for a
            // single kind, FromAddr is the first retained address and everything from there to the
            // end of each section is zeroed.
            if (mHoldMem != HoldMemEnum.All)
            {
                if ((int)mHoldMem < tmpHoldMem.Length)
                {
                    // Example: with six base entries, value 3 reads tmpHoldMem[3], while value 8
                    // goes to the else branch and reads tmpDetailHoldMem[2].
                    FromAddr = tmpHoldMem[(int)mHoldMem];
                }
                else
                {
                    FromAddr = tmpDetailHoldMem[(int)mHoldMem - 6];
                }
            }
            // The wait cursor is set only after both reads succeed, so an early return above
            // leaves the cursor as it was.
            Application.UseWaitCursor = true;
            int StartAddr;
            int Count;
            short[] vals;
            BitArray vals1;
            RegSectionDetailStruct[] tmpDetailArr;
            int i;
            switch (mHoldMem)
            {
                case HoldMemEnum.D:
                    Utility.ShowSBarInfo(tip + "D");
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[7].SecDetail;
                    for (i = 0; i < tmpDetailArr.Length; i++)
                    {
                        // A section that ends before FromAddr is skipped, a section that straddles
                        // it is cleared from FromAddr, and a section that starts after it is
                        // cleared whole. Example: section 0..7999 with FromAddr 4000 gives
                        // StartAddr 4000 and Count 4000.
                        if (tmpDetailArr[i].NumMin < FromAddr)
                        {
                            if (FromAddr > tmpDetailArr[i].NumMax) { continue; }
                            else { StartAddr = FromAddr; }
                        }
                        else { StartAddr = tmpDetailArr[i].NumMin; }
                        Count = tmpDetailArr[i].NumMax - StartAddr + 1;
                        // A newly created short array holds only zeros, so this is the zero block
                        // written to the section.
                        vals = new short[Count];
                        err = Comms.WritePLCReg(StartAddr, Count, vals);
                        if (err != ErrCodeEnum.OK)
                        {
                            // This break only leaves the for loop; the switch break below then
                            // ends the case and the error is returned at the end of the method.
                            break;
                        }
                    }
                    break;
                case HoldMemEnum.M:
                    Utility.ShowSBarInfo(tip + "M");
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[2].SecDetail;
                    for (i = 0; i < tmpDetailArr.Length; i++)
                    {
                        if (tmpDetailArr[i].NumMin < FromAddr)
                        {
                            if (FromAddr > tmpDetailArr[i].NumMax) { continue; }
                            else { StartAddr = FromAddr; }
                        }
                        else { StartAddr = tmpDetailArr[i].NumMin; }
                        Count = tmpDetailArr[i].NumMax - StartAddr + 1;
                        // M relays are bits, so a BitArray of Count false bits is written as
                        // coils, at the relay number itself with no offset added.
                        vals1 = new BitArray(Count);
                        err = Comms.WritePLCCoil(StartAddr, Count, vals1);
                        if (err != ErrCodeEnum.OK)
                        {
                            break;
                        }
                    }
                    break;
                case HoldMemEnum.T:
                    Utility.ShowSBarInfo(tip + "T");
                    Application.DoEvents();
                    // Section 4 holds every timer range. The T case writes coils before words and
                    // stops at the first failed write of either kind, leaving later sections
                    // unwritten.
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[4].SecDetail;
                    for (i = 0; i < tmpDetailArr.Length; i++)
                    {
                        if (tmpDetailArr[i].NumMin < FromAddr)
                        {
                            if (FromAddr > tmpDetailArr[i].NumMax) { continue; }
                            else { StartAddr = FromAddr; }
                        }
                        else { StartAddr = tmpDetailArr[i].NumMin; }
                        // Example: timer range 0..99 with FromAddr 50 gives Count 50, with coils
                        // written from 25650 and words from 12338.
                        Count = tmpDetailArr[i].NumMax - StartAddr + 1;
                        vals1 = new BitArray(Count);
                        vals = new short[Count];
                        // Timers are cleared in two places, the coil bits at 25600 + number and
                        // the words at 12288 + number; both writes must succeed for a timer to
                        // count as cleared.
                        err = Comms.WritePLCCoil(25600 + StartAddr, Count, vals1);
                        if (err != ErrCodeEnum.OK)
                        {
                            break;
                        }
                        err = Comms.WritePLCReg(12288 + StartAddr, Count, vals);
                        if (err != ErrCodeEnum.OK)
                        {
                            break;
                        }
                    }
                    break;
                case HoldMemEnum.C:
                    Utility.ShowSBarInfo(tip + "C");
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[5].SecDetail;
                    for (i = 0; i < tmpDetailArr.Length; i++)
                    {
                        if (tmpDetailArr[i].NumMin < FromAddr)
                        {
                            if (FromAddr > tmpDetailArr[i].NumMax) { continue; }
                            else { StartAddr = FromAddr; }
                        }
                        else { StartAddr = tmpDetailArr[i].NumMin; }
                        // Example: counter range 200..255 with FromAddr 100 starts at NumMin 200
                        // with Count 56, so coils go from 27848 and words from 14536.
                        Count = tmpDetailArr[i].NumMax - StartAddr + 1;
                        vals1 = new BitArray(Count);
                        vals = new short[Count];
                        // Counters use the same two-part layout as timers, with coils at 27648 +
                        // number and words at 14336 + number.
                        err = Comms.WritePLCCoil(27648 + StartAddr, Count, vals1);
                        if (err != ErrCodeEnum.OK)
                        {
                            break;
                        }
                        err = Comms.WritePLCReg(14336 + StartAddr, Count, vals);
                        if (err != ErrCodeEnum.OK)
                        {
                            break;
                        }
                    }
                    break;
                case HoldMemEnum.S:
                    Utility.ShowSBarInfo(tip + "S");
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[3].SecDetail;
                    for (i = 0; i < tmpDetailArr.Length; i++)
                    {
                        if (tmpDetailArr[i].NumMin < FromAddr)
                        {
                            if (FromAddr > tmpDetailArr[i].NumMax) { continue; }
                            else { StartAddr = FromAddr; }
                        }
                        else { StartAddr = tmpDetailArr[i].NumMin; }
                        // Example: range 0..1023 with FromAddr 512 gives Count 512 and writes
                        // coils from 20992.
                        Count = tmpDetailArr[i].NumMax - StartAddr + 1;
                        vals1 = new BitArray(Count);
                        // S relays live only in coil space at 20480 + number, so there is no word
                        // write for them.
                        err = Comms.WritePLCCoil(20480 + StartAddr, Count, vals1);
                        if (err != ErrCodeEnum.OK)
                        {
                            break;
                        }
                    }
                    break;
                case HoldMemEnum.ED:
                    Utility.ShowSBarInfo(tip + "ED");
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[13].SecDetail;
                    for (i = 0; i < tmpDetailArr.Length; i++)
                    {
                        if (tmpDetailArr[i].NumMin < FromAddr)
                        {
                            if (FromAddr > tmpDetailArr[i].NumMax) { continue; }
                            else { StartAddr = FromAddr; }
                        }
                        else { StartAddr = tmpDetailArr[i].NumMin; }
                        // Example: range 0..16383 with FromAddr 0 writes 16384 zero words starting
                        // at 28672.
                        Count = tmpDetailArr[i].NumMax - StartAddr + 1;
                        vals = new short[Count];
                        // ED words are written at 28672 + number.
                        err = Comms.WritePLCReg(28672 + StartAddr, Count, vals);
                        if (err != ErrCodeEnum.OK)
                        {
                            break;
                        }
                    }
                    break;
                case HoldMemEnum.T100N:
                    Utility.ShowSBarInfo(tip + Lang.T_100ms_NoHold);
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[4].SecDetail;
                    // Each timer subtype picks its own section by index (0 for 100 ms not
                    // retained, up to 6 for exact timing) and clears from FromAddr to that
                    // section's NumMax. If the section is missing, nothing is written and err
                    // keeps the OK from the reads above.
                    if (tmpDetailArr.Length > 0)
                    {
                        int EndAddr = tmpDetailArr[0].NumMax;
                        // Count is only positive when FromAddr is at or below the section end.
                        // Example: NumMax 199 with FromAddr 100 gives Count 100.
                        Count = EndAddr - FromAddr + 1;
                        vals = new short[Count];
                        vals1 = new BitArray(Count);
                        // The subtype cases write words before coils, the reverse of the T case,
                        // and skip the coil write when the word write fails.
                        err = Comms.WritePLCReg(12288 + FromAddr, Count, vals);
                        if (err == ErrCodeEnum.OK)
                        {
                            err = Comms.WritePLCCoil(25600 + FromAddr, Count, vals1);
                        }
                    }
                    break;
                case HoldMemEnum.T100Y:
                    Utility.ShowSBarInfo(tip + Lang.T_100ms_Hold);
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[4].SecDetail;
                    if (tmpDetailArr.Length > 1)
                    {
                        // Like the other subtypes, this clears only from FromAddr to NumMax of its
                        // own entry, here entry 1, not the whole section.
                        int EndAddr = tmpDetailArr[1].NumMax;
                        Count = EndAddr - FromAddr + 1;
                        vals = new short[Count];
                        vals1 = new BitArray(Count);
                        err = Comms.WritePLCReg(12288 + FromAddr, Count, vals);
                        if (err == ErrCodeEnum.OK)
                        {
                            err = Comms.WritePLCCoil(25600 + FromAddr, Count, vals1);
                        }
                    }
                    break;
                case HoldMemEnum.T10N:
                    Utility.ShowSBarInfo(tip + Lang.T_10ms_NoHold);
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[4].SecDetail;
                    if (tmpDetailArr.Length > 2)
                    {
                        // Entry 2 of the timer section; words at 12288 + FromAddr and coils at
                        // 25600 + FromAddr, as for every timer subtype.
                        int EndAddr = tmpDetailArr[2].NumMax;
                        Count = EndAddr - FromAddr + 1;
                        vals = new short[Count];
                        vals1 = new BitArray(Count);
                        err = Comms.WritePLCReg(12288 + FromAddr, Count, vals);
                        if (err == ErrCodeEnum.OK)
                        {
                            err = Comms.WritePLCCoil(25600 + FromAddr, Count, vals1);
                        }
                    }
                    break;
                case HoldMemEnum.T10Y:
                    Utility.ShowSBarInfo(tip + Lang.T_10ms_Hold);
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[4].SecDetail;
                    if (tmpDetailArr.Length > 3)
                    {
                        // Entry 3 of the timer section. Example: NumMax 299 with FromAddr 250
                        // gives Count 50.
                        int EndAddr = tmpDetailArr[3].NumMax;
                        Count = EndAddr - FromAddr + 1;
                        vals = new short[Count];
                        vals1 = new BitArray(Count);
                        err = Comms.WritePLCReg(12288 + FromAddr, Count, vals);
                        if (err == ErrCodeEnum.OK)
                        {
                            err = Comms.WritePLCCoil(25600 + FromAddr, Count, vals1);
                        }
                    }
                    break;
                case HoldMemEnum.T1N:
                    Utility.ShowSBarInfo(tip + Lang.T_1ms_NoHold);
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[4].SecDetail;
                    if (tmpDetailArr.Length > 4)
                    {
                        // Entry 4 of the timer section, cleared the same way.
                        int EndAddr = tmpDetailArr[4].NumMax;
                        Count = EndAddr - FromAddr + 1;
                        vals = new short[Count];
                        vals1 = new BitArray(Count);
                        err = Comms.WritePLCReg(12288 + FromAddr, Count, vals);
                        if (err == ErrCodeEnum.OK)
                        {
                            err = Comms.WritePLCCoil(25600 + FromAddr, Count, vals1);
                        }
                    }
                    break;
                case HoldMemEnum.T1Y:
                    Utility.ShowSBarInfo(tip + Lang.T_1ms_Hold);
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[4].SecDetail;
                    if (tmpDetailArr.Length > 5)
                    {
                        // Entry 5 of the timer section, cleared the same way.
                        int EndAddr = tmpDetailArr[5].NumMax;
                        Count = EndAddr - FromAddr + 1;
                        vals = new short[Count];
                        vals1 = new BitArray(Count);
                        err = Comms.WritePLCReg(12288 + FromAddr, Count, vals);
                        if (err == ErrCodeEnum.OK)
                        {
                            err = Comms.WritePLCCoil(25600 + FromAddr, Count, vals1);
                        }
                    }
                    break;
                case HoldMemEnum.TExact:
                    Utility.ShowSBarInfo(tip + Lang.T_ExactTime);
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[4].SecDetail;
                    if (tmpDetailArr.Length > 6)
                    {
                        // Entry 6, the last timer subtype; a timer section with fewer than seven
                        // entries skips this write.
                        int EndAddr = tmpDetailArr[6].NumMax;
                        Count = EndAddr - FromAddr + 1;
                        vals = new short[Count];
                        vals1 = new BitArray(Count);
                        err = Comms.WritePLCReg(12288 + FromAddr, Count, vals);
                        if (err == ErrCodeEnum.OK)
                        {
                            err = Comms.WritePLCCoil(25600 + FromAddr, Count, vals1);
                        }
                    }
                    break;
                // Counter subtypes follow the timer pattern, using section 5 with the counter word
                // and coil offsets.
                case HoldMemEnum.C16:
                    Utility.ShowSBarInfo(tip + Lang.C_16_Phase);
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[5].SecDetail;
                    if (tmpDetailArr.Length > 0)
                    {
                        int EndAddr = tmpDetailArr[0].NumMax;
                        Count = EndAddr - FromAddr + 1;
                        vals = new short[Count];
                        vals1 = new BitArray(Count);
                        err = Comms.WritePLCReg(14336 + FromAddr, Count, vals);
                        if (err == ErrCodeEnum.OK)
                        {
                            err = Comms.WritePLCCoil(27648 + FromAddr, Count, vals1);
                        }
                    }
                    break;

                case HoldMemEnum.C32:
                    Utility.ShowSBarInfo(tip + Lang.C_32_Phase);
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[5].SecDetail;
                    if (tmpDetailArr.Length > 1)
                    {
                        // Entry 1 of the counter section, using counter offsets 14336 for words
                        // and 27648 for coils.
                        int EndAddr = tmpDetailArr[1].NumMax;
                        Count = EndAddr - FromAddr + 1;
                        vals = new short[Count];
                        vals1 = new BitArray(Count);
                        err = Comms.WritePLCReg(14336 + FromAddr, Count, vals);
                        if (err == ErrCodeEnum.OK)
                        {
                            err = Comms.WritePLCCoil(27648 + FromAddr, Count, vals1);
                        }
                    }
                    break;
                case HoldMemEnum.CSingle:
                    Utility.ShowSBarInfo(tip + Lang.C_Single_Phase);
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[5].SecDetail;
                    if (tmpDetailArr.Length > 2)
                    {
                        // Entry 2 of the counter section. Example: NumMax 239 with FromAddr 200
                        // gives Count 40, words from 14536 and coils from 27848.
                        int EndAddr = tmpDetailArr[2].NumMax;
                        Count = EndAddr - FromAddr + 1;
                        vals = new short[Count];
                        vals1 = new BitArray(Count);
                        err = Comms.WritePLCReg(14336 + FromAddr, Count, vals);
                        if (err == ErrCodeEnum.OK)
                        {
                            err = Comms.WritePLCCoil(27648 + FromAddr, Count, vals1);
                        }
                    }
                    break;
                case HoldMemEnum.CDouble:
                    Utility.ShowSBarInfo(tip + Lang.C_Double_Phase);
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[5].SecDetail;
                    if (tmpDetailArr.Length > 3)
                    {
                        // Entry 3 of the counter section, cleared the same way.
                        int EndAddr = tmpDetailArr[3].NumMax;
                        Count = EndAddr - FromAddr + 1;
                        vals = new short[Count];
                        vals1 = new BitArray(Count);
                        err = Comms.WritePLCReg(14336 + FromAddr, Count, vals);
                        if (err == ErrCodeEnum.OK)
                        {
                            err = Comms.WritePLCCoil(27648 + FromAddr, Count, vals1);
                        }
                    }
                    break;
                case HoldMemEnum.CAB:
                    Utility.ShowSBarInfo(tip + Lang.C_AB_Phase);
                    Application.DoEvents();
                    tmpDetailArr = this.XCRegInfo.RegSectionInfo[5].SecDetail;
                    if (tmpDetailArr.Length > 4)
                    {
                        // Entry 4 of the counter section, the last counter subtype handled.
                        int EndAddr = tmpDetailArr[4].NumMax;
                        Count = EndAddr - FromAddr + 1;
                        vals = new short[Count];
                        vals1 = new BitArray(Count);
                        err = Comms.WritePLCReg(14336 + FromAddr, Count, vals);
                        if (err == ErrCodeEnum.OK)
                        {
                            err = Comms.WritePLCCoil(27648 + FromAddr, Count, vals1);
                        }
                    }
                    break;
                default:
                    // Only the six base kinds are visited (D, M, T, C, S, ED by enum value 0 to
                    // 5); the detailed subtypes are not part of All. Each call re-reads both
                    // address tables from the controller.
                    for (int j = 0; j < tmpHoldMem.Length; j++)
                    {
                        Application.DoEvents();
                        // The recursive call resets the wait cursor and status bar itself, so this
                        // outer call simply restores them again afterwards.
                        err = ClearHoldMem((HoldMemEnum)j);
                        if (err != ErrCodeEnum.OK)
                        {
                            // A failing kind stops the loop, so the kinds after it are left
                            // uncleared, and this return skips the status bar and cursor reset
                            // below.
                            return err;
                        }
                    }
                    break;
            }
            // This restores the cursor and status text on every path through the switch, but the
            // early returns after a failed read skip it.
            Utility.ShowSBarInfo("");
            Application.UseWaitCursor = false;
            return err;
        }
        #endregion
        
        #region 串口和保存
        /// <summary>
        /// 检查PLC是否在线（在线操作时）
        /// </summary>
        /// <param name="RunMode">PLC运行状态，不在线时为Offline</param>
        /// <returns>OK表示在线，Common表示不在线</returns>
        public ErrCodeEnum CheckIsOnLine(out PLCStatusEnum RunMode)
        {
            // RunMode is Offline whenever the status read fails, so callers may test RunMode
            // without checking the return value.
            RunMode = PLCStatusEnum.Offline;
            if (Comms.GetPLCStatus() != ErrCodeEnum.OK)
            {
                IsOnLine = false;
                return ErrCodeEnum.Common;
            }
            // The run state is taken from Comms.SpecReg, which GetPLCStatus is expected to have
            // just refreshed.
            RunMode = Comms.SpecReg.PLCStatus;
            // IsOnLine mirrors the outcome of the last status query.
            IsOnLine = true;
            return ErrCodeEnum.OK;
        }

        #region 保存
        public const string PrjSlnFileName = "PrjInfo.Xsln";

        public ErrCodeEnum Save(SaveModeEnum SaveMode, bool IsBinXML)
        {
            ErrCodeEnum err;
            ErrCodeEnum result = ErrCodeEnum.OK;
            // Example: a PLC named P1 saves each part under the save folder path followed by P1,
            // and each part appends a backslash and its own file name, such as PLCInfo.XMD.
            string savePath = Utility.Path_SaveZipFolder + Info.Name;
            // Clears out the previous save folder first, so files from parts no longer written
            // (for example ladder nodes in a non-Local save) cannot linger and be read back later.
            if (Directory.Exists(savePath))
            {
                Directory.Delete(savePath, true);
            }
            SeriablePLCInfo plcInfo = new SeriablePLCInfo();
            SeriableLadNodes_InstList ladNodes = new SeriableLadNodes_InstList();
            PLCData plcData = new PLCData();
            SeriableRegComment regComment = new SeriableRegComment();
            SeriableFreeMoniList freeMoni = new SeriableFreeMoniList();
            SerailableConfigBlockLst cfgBlocks = new SerailableConfigBlockLst();
            SerailableSequenceBlockLst seqBlocks = new SerailableSequenceBlockLst();
            SeriableLadDataExtend ladExtend = new SeriableLadDataExtend();

            // Each part is written even if an earlier one fails; result holds the last failing
            // code and every code is logged through AddMsg.
            err = plcInfo.WriteToFile(this, SaveMode, IsBinXML);
            Utility.AddMsg(err);
            if (err != ErrCodeEnum.OK) { result = err; }

            // The ladder or instruction-list source is only written for Local saves; other modes
            // keep compiled buffers in PLCData instead.
            if (SaveMode == SaveModeEnum.Local)
            {
                err = ladNodes.WriteToFile(this, IsBinXML);
                Utility.AddMsg(err);
                if (err != ErrCodeEnum.OK) { result = err; }
            }

            // PLCData.WriteToFile may compile the program first in OnlyDownload mode; if compiling
            // fails, its error is returned and PLCData.XMD is not written.
            err = plcData.WriteToFile(this, SaveMode, IsBinXML);
            Utility.AddMsg(err);
            if (err != ErrCodeEnum.OK) { result = err; }

            err = regComment.WriteToFile(this, IsBinXML);
            Utility.AddMsg(err);
            if (err != ErrCodeEnum.OK) { result = err; }

            err = freeMoni.WriteToFile(this, IsBinXML);
            Utility.AddMsg(err);
            if (err != ErrCodeEnum.OK) { result = err; }

            err = cfgBlocks.WriteToFile(this, IsBinXML);
            Utility.AddMsg(err);
            if (err != ErrCodeEnum.OK) { result = err; }

            err = seqBlocks.WriteToFile(this, IsBinXML);
            Utility.AddMsg(err);
            if (err != ErrCodeEnum.OK) { result = err; }

            err = ladExtend.WriteToFile(this, IsBinXML);
            Utility.AddMsg(err);
            if (err != ErrCodeEnum.OK) { result = err; }

            return result;
        }

        /// <summary>
        /// IsOK is always true on return; failures are reported only through the returned code.
        /// </summary>
        public ErrCodeEnum Open(bool IsBinXML, out bool IsOK)
        {
            // Reads the same parts Save writes, in the same order, from the folder named after
            // Info.Name, so Info.Name must be set before calling.
            ErrCodeEnum err;
            ErrCodeEnum result = ErrCodeEnum.OK;
            SeriablePLCInfo plcInfo = new SeriablePLCInfo();
            SeriableLadNodes_InstList ladNodes = new SeriableLadNodes_InstList();
            PLCData plcData = new PLCData();
            SeriableRegComment regComment = new SeriableRegComment();
            SeriableFreeMoniList freeMoni = new SeriableFreeMoniList();
            SerailableConfigBlockLst cfgBlocks = new SerailableConfigBlockLst();
            SerailableSequenceBlockLst seqBlocks = new SerailableSequenceBlockLst();
            SeriableLadDataExtend ladExtend = new SeriableLadDataExtend();
            IsOK = true;

            // PLCInfo must be read first because it sets Info.SaveMode and the model selection,
            // and DllIniFile below loads model tables that the later parts depend on.
            err = plcInfo.ReadFromFile(this, IsBinXML);
            Utility.AddMsg(err);
            if (err != ErrCodeEnum.OK) { result = err; }

            // Runs even if PLCInfo failed to load, using whatever model selection the object
            // already holds.
            DllIniFile();

            // Matches Save, which only writes ladder nodes for Local saves.
            if (Info.SaveMode == SaveModeEnum.Local)
            {
                err = ladNodes.ReadFromFile(this, IsBinXML);
                Utility.AddMsg(err);
                if (err != ErrCodeEnum.OK) { result = err; }
            }

            // Replaces Data as a whole with the saved value and brings older layouts up to date.
            err = plcData.ReadFromFile(this, IsBinXML);
            Utility.AddMsg(err);
            if (err != ErrCodeEnum.OK) { result = err; }

            // Comment loading needs the XCRegInfo created by DllIniFile above, and it clears any
            // default comments DllIniFile loaded before adding the saved ones.
            err = regComment.ReadFromFile(this, IsBinXML);
            Utility.AddMsg(err);
            if (err != ErrCodeEnum.OK) { result = err; }

            // Replaces FreeMoniList with the saved list object.
            err = freeMoni.ReadFromFile(this, IsBinXML);
            Utility.AddMsg(err);
            if (err != ErrCodeEnum.OK) { result = err; }

            err = cfgBlocks.ReadFromFile(this, IsBinXML);
            Utility.AddMsg(err);
            if (err != ErrCodeEnum.OK) { result = err; }

            err = seqBlocks.ReadFromFile(this, IsBinXML);
            Utility.AddMsg(err);
            if (err != ErrCodeEnum.OK) { result = err; }

            err = ladExtend.ReadFromFile(this, IsBinXML);
            Utility.AddMsg(err);
            if (err != ErrCodeEnum.OK) { result = err; }

            return result;
        }

        //打开旧版本的工程文件
        public ErrCodeEnum OpenOldFile(string FilePath)
        {
            // Imports a legacy project through the native library: open and back up the file, read
            // the program as ladder or instruction text, the password, port configuration and
            // model, load the model, then comments, initial values and free monitor entries. Any
            // exception marks the import as failed but still loads a model.
            bool IsModelLoaded = false;
            int SerialNo = 0;
            int ModelNo = 0;
            int bdConfig = 0;
            bool IsLadder = true;
            string instList = "";
            int initStartAddr = 0;
            int initCount = 0;
            string moniRegName = "";
            byte moniArg1 = 0;
            byte moniArg2 = 0;
            FreeMoniStruct freeMoni;
            bool IsOK = false;
            // Buffers of 256 NUL characters are passed by ref so the DLL has room to fill in open
            // information.
            string openInfo1 = new string('\0', 256);
            string openInfo2 = new string('\0', 256);
            string openInfo3 = new string('\0', 256);
            try
            {
                // Both library calls must return 0 for success; IsOK combines them, and the import
                // continues even when one of them fails.
                IsOK = DllFunc.D_OpenFile(FilePath, ref openInfo1, ref openInfo2, ref openInfo3) == 0;
                IsOK &= DllFunc.D_OtherProcess() == 0;
                if (File.Exists(FilePath + ".bak"))
                {
                    FileInfo bakFile = new FileInfo(FilePath + ".bak");
                    // A read-only backup would make File.Copy with overwrite throw, so the flag is
                    // cleared first.
                    if (bakFile.IsReadOnly)
                    {
                        bakFile.IsReadOnly = false;
                    }
                }
                // The backup replaces any earlier one; if File.Copy throws, the catch block turns
                // it into a failed import.
                File.Copy(FilePath, FilePath + ".bak", true);

                // IsLadder starts as true before the library call sets it.
                DllFunc.D_IsLadder(ref IsLadder);
                if (IsLadder)
                {
                    thisLadFrm.CurDGVisible = true;
                    // XCLad converts the opened legacy ladder into its current nodes.
                    XCLad.Update25VerToCurLadNodes();
                }
                else
                {
                    thisLadFrm.CurDGVisible = false;
                    DllFunc.D_GetInstList(ref instList);
                    XCList.txtInstList.Text = instList;
                }
                DllFunc.D_GetPassword(ref Data.LockPsw);
                // Imported projects always start with password level 0, whatever the file holds.
                Data.PswLevel = 0;
                DllFunc.D_GetBDConfig(ref bdConfig);
                // The integer from the library is cast straight to BDConfigEnum, so the library's
                // numbering must match the enum's.
                Data.BDConfig = (BDConfigEnum)bdConfig;
                DllFunc.D_GetSerialNo_ModelNo(ref SerialNo, ref ModelNo);
                // The model must be selected and DllIniFile run before comments are translated,
                // because TranslateCommentFromDll adds to XCRegInfo, which DllIniFile creates.
                VerInfo.SelInfo = SerialSelForm.GetSerialModelInfo(SerialNo, ModelNo);
                DllIniFile();
                // Once this flag is set, the catch block skips reloading the model.
                IsModelLoaded = true;

                //寄存器注释
                string[] commentRegNames = new string[] { "X", "Y", "M", "S", "T", "C", "SM", "D", "SD", "FD", "SFD", "ID", "QD" };
                // Each name is both passed to the library as the register type and used as the
                // case label in TranslateCommentFromDll, so the two lists must agree.
                foreach (string regName in commentRegNames)
                {
                    TranslateCommentFromDll(regName);
                }

                //寄存器初值
                InitRegValStruct initVal = new InitRegValStruct();
                // The library reports the start address and count for D first; a count of 0 means
                // there are no initial values and nothing is added.
                DllFunc.D_GetInitRegData("D", ref initStartAddr, ref initCount);
                if (initCount != 0)
                {
                    initVal.InitRegVal(initStartAddr, initCount, InternalRegTypeEnum.D);
                    DllFunc.D_GetInitRegData("D", initVal.ValArr);
                    Data.InitRegData.Add(initVal);
                }
                // FD uses the same two steps, range first and then values into initVal.ValArr.
                DllFunc.D_GetInitRegData("FD", ref initStartAddr, ref initCount);
                if (initCount != 0)
                {
                    // FD initial values are stored with register type D.
                    initVal.InitRegVal(initStartAddr, initCount, InternalRegTypeEnum.D);
                    DllFunc.D_GetInitRegData("FD", initVal.ValArr);
                    Data.InitRegData.Add(initVal);
                }

                //自由监控
                DllFunc.D_SetIndexFirst();
                // The library's iteration index was reset just above, so the loop starts at the
                // first free monitor entry; an empty register name ends it.
                while (true)
                {
                    DllFunc.D_GetFreeRegMoniVal(ref moniRegName, ref moniArg1, ref moniArg2);
                    if (moniRegName == "")
                    {
                        break;
                    }
                    // Entries that InitFreeMoniStruct rejects are skipped without a message.
                    if (EditFreeMoniForm.InitFreeMoniStruct(moniRegName, moniArg1, moniArg2, out freeMoni))
                    {
                        FreeMoniList.Add(freeMoni);
                    }
                }
            }
            catch (Exception)
            {
                // If the import failed before the model was loaded, the model is still loaded from
                // whatever serial and model numbers were read so the project stays usable.
                if (!IsModelLoaded)
                {
                    // If the exception came before D_GetSerialNo_ModelNo, SerialNo and ModelNo
                    // still hold their initial 0, and the model for those numbers is loaded.
                    VerInfo.SelInfo = SerialSelForm.GetSerialModelInfo(SerialNo, ModelNo);
                    DllIniFile();
                    IsModelLoaded = true;
                }
                IsOK = false;
            }
            finally
            {
                // The DLL file is closed on every path, including after an exception.
                DllFunc.D_CloseFile();
            }
            if (IsOK)
            {
                return ErrCodeEnum.OK;
            }
            // Any failure, including a partial import, gives OpenOldXCPFile; data read before the
            // failure stays in the PLC.
            return ErrCodeEnum.OpenOldXCPFile;
        }

        /// <summary>
        /// Reads every comment for one register type from the open legacy file; an empty comment
        /// ends the list.
        /// </summary>
        private void TranslateCommentFromDll(string regName)
        {
            int addr = 0;
            string comment = "";
            // The struct is reused across iterations; each Add stores the field values at that
            // moment.
            RegCommentStruct regComment = new RegCommentStruct();
            // Resets the DLL's iteration index so each register type is read from the start.
            DllFunc.D_SetIndexFirst();
            while (true)
            {
                // The library fills addr and comment for the next entry of regName; the comment is
                // copied into the struct before the empty test.
                DllFunc.D_GetRegComment(regName, ref addr, ref comment);
                regComment.Comment = comment;
                if (comment == "")
                {
                    return;
                }
                switch (regName)
                {
                    case "X":
                        regComment.InternalRegType = InternalRegTypeEnum.X;
                        regComment.StartAddr = addr;
                        // X and Y numbers are displayed in octal. Example: addr 10 gives "X12".
                        regComment.ShowRegName = regName + Convert.ToString(addr, 8);
                        break;
                    case "Y":
                        regComment.InternalRegType = InternalRegTypeEnum.Y;
                        regComment.StartAddr = addr;
                        regComment.ShowRegName = regName + Convert.ToString(addr, 8);
                        break;
                    case "M":
                        regComment.InternalRegType = InternalRegTypeEnum.M;
                        regComment.StartAddr = addr;
                        // Types without special handling show the decimal number after the type
                        // name. Example: M addr 100 gives M100.
                        regComment.ShowRegName = regName + addr.ToString();
                        break;
                    case "S":
                        regComment.InternalRegType = InternalRegTypeEnum.S;
                        regComment.StartAddr = addr;
                        regComment.ShowRegName = regName + addr.ToString();
                        break;
                    case "T":
                        regComment.InternalRegType = InternalRegTypeEnum.T;
                        regComment.StartAddr = addr;
                        regComment.ShowRegName = regName + addr.ToString();
                        break;
                    case "C":
                        regComment.InternalRegType = InternalRegTypeEnum.C;
                        regComment.StartAddr = addr;
                        regComment.ShowRegName = regName + addr.ToString();
                        break;
                    case "SM":
                        regComment.InternalRegType = InternalRegTypeEnum.SM;
                        regComment.StartAddr = addr;
                        // System registers are stored by offset but shown with 8000 added.
                        // Example: SM addr 5 gives "M8005".
                        regComment.ShowRegName = "M" + (8000 + addr).ToString();
                        break;
                    case "D":
                        regComment.InternalRegType = InternalRegTypeEnum.D;
                        regComment.StartAddr = addr;
                        regComment.ShowRegName = regName + addr.ToString();
                        break;
                    case "SD":
                        regComment.InternalRegType = InternalRegTypeEnum.SD;
                        regComment.StartAddr = addr;
                        // Example: SD addr 12 gives D8012.
                        regComment.ShowRegName = "D" + (8000 + addr).ToString();
                        break;
                    case "FD":
                        regComment.InternalRegType = InternalRegTypeEnum.FD;
                        regComment.StartAddr = addr;
                        regComment.ShowRegName = "FD" + addr.ToString();
                        break;
                    case "SFD":
                        regComment.InternalRegType = InternalRegTypeEnum.SFD;
                        regComment.StartAddr = addr;
                        // Example: SFD addr 3 gives FD8003.
                        regComment.ShowRegName = "FD" + (8000 + addr).ToString();
                        break;
                    case "ID":
                        // ID and QD comments are stored as D registers at 8000 + addr and 9100 +
                        // addr, while the display name keeps the ID or QD prefix.
                        regComment.StartAddr = 8000 + addr;
                        regComment.InternalRegType = InternalRegTypeEnum.D;
                        regComment.ShowRegName = "ID" + addr.ToString();
                        break;
                    case "QD":
                        // Example: QD addr 5 is stored as D register 9105 and shown as QD5.
                        regComment.StartAddr = 9100 + addr;
                        regComment.InternalRegType = InternalRegTypeEnum.D;
                        regComment.ShowRegName = "QD" + addr.ToString();
                        break;
                }
                // A register type not listed above is still added, carrying the fields from the
                // previous entry with only the comment replaced.
                XCRegInfo.RegComment.Add(regComment);
            }
        }

        /// <summary>
        /// These values are iterated in InitData to select every item by default, All included.
        /// </summary>
        public enum DownloadUserDataEnum
        {
            InitRegData =0,
            PLCSerial=1,
            CAN=2,
            BDConfig=3,
            Module=4,
            IO=5,
            MA=6,
            /// <summary>
            /// All is a value of its own, 7, not a combination of the others; InitData adds it to
            /// the selection together with the rest.
            /// </summary>
            All=7,
        }

        /// <summary>
        /// Project-level part stored in PLCInfo.XMD: version, model selection, project info,
        /// communication settings and function block names.
        /// </summary>
        [Serializable()]
        public struct SeriablePLCInfo
        {
            /// <summary>
            /// Written into every file and compared with the file's Version through
            /// Utility.DecideVersion on read, with the result logged.
            /// </summary>
            public const int CurVersion = 1;
            public int Version;
            public PLCVerInfoStruct VerInfo;
            public PLCInfoStruct Info;
            public CommModeSerializeStruct CommMode;
            public List<string> FuncBlockNames;
            /// <summary>
            /// Fills this struct from mPLC and writes it to PLCInfo.XMD in the PLC's save folder;
            /// SavePLCInfo is returned when the write fails.
            /// </summary>
            public ErrCodeEnum WriteToFile(PLC mPLC,SaveModeEnum SaveMode,bool IsBinXML)
            {
                Version = CurVersion;
                // The PLC's own info is copied and then SaveMode is set on the copy, so
                // mPLC.Info.SaveMode is left unchanged.
                VerInfo = mPLC.VerInfo;
                Info = mPLC.Info;
                Info.SaveMode = SaveMode;
                // Only selected communication fields are stored; the network device is stored by
                // its GUID, which ReadFromFile matches against the project's IP devices.
                CommMode.Mode = mPLC.CommMode.Mode;
                CommMode.StationNum = mPLC.CommMode.StationNum;
                CommMode.IsLAN = mPLC.CommMode.IsLAN;
                if (mPLC.CommMode.Device != null)
                {
                    CommMode.IPDevGUID = mPLC.CommMode.Device.GUID;
                }
                // Only function block names are stored here; Open re-imports each block by name
                // from the project's function list.
                FuncBlockNames = new List<string>();
                for (int i = 0; i < mPLC.FuncBlocks.Count; i++)
                {
                    FuncBlockNames.Add(mPLC.FuncBlocks[i].Info.FuncBlockName);
                }
                if (Utility.WriteObjectToXMLFile(this, Utility.Path_SaveZipFolder + mPLC.Info.Name + "\\" + "PLCInfo.XMD", IsBinXML))
                {
                    return ErrCodeEnum.OK;
                }
                return ErrCodeEnum.SavePLCInfo;
            }

            /// <summary>
            /// Reads PLCInfo.XMD back. The path is built from mPLC.Info.Name before Info is
            /// replaced, so the caller must set the name first.
            /// </summary>
            public ErrCodeEnum ReadFromFile(PLC mPLC,bool IsBinXML)
            {
                bool IsOK;                
                SeriablePLCInfo TmpStruct;
                // tmpObj is a boxed copy of this struct; the deserialized value comes back through
                // the ref argument and is cast below.
                object tmpObj = this;
                IsOK = Utility.ReadObjectFromXMLFile(ref tmpObj, Utility.Path_SaveZipFolder + mPLC.Info.Name + "\\" + "PLCInfo.XMD", IsBinXML);
                if (IsOK)
                {
                    TmpStruct = (SeriablePLCInfo)tmpObj;
                    // Renames a letter O to a digit zero in model names written by older saves, so
                    // the names match current model folders.
                    if (TmpStruct.VerInfo.SelInfo.ModelName.IndexOf("QDO") > -1)
                    {
                        TmpStruct.VerInfo.SelInfo.ModelName = TmpStruct.VerInfo.SelInfo.ModelName.Replace("QDO", "QD0");
                    }
                    // A missing display name becomes empty, so later string operations on it, such
                    // as the error text in CheckAndFixModel, have a value to use.
                    if (TmpStruct.VerInfo.SelInfo.UserSeeModelName == null)
                    {
                        TmpStruct.VerInfo.SelInfo.UserSeeModelName = "";
                    }
                    else if (TmpStruct.VerInfo.SelInfo.UserSeeModelName.IndexOf("QDO") > -1)
                    {
                        TmpStruct.VerInfo.SelInfo.UserSeeModelName = TmpStruct.VerInfo.SelInfo.UserSeeModelName.Replace("QDO", "QD0");
                    }
                    mPLC.VerInfo = TmpStruct.VerInfo;
                    // VerInfo is taken from the file, but SelInfo is rebuilt from the model table
                    // using only the serial and model numbers, so other saved selection fields are
                    // discarded.
                    mPLC.VerInfo.SelInfo = SerialSelForm.GetSerialModelInfo(TmpStruct.VerInfo.SelInfo.SerialNo, TmpStruct.VerInfo.SelInfo.ModelNo);
                    // The whole Info struct is replaced, so Name and SaveMode also take the saved
                    // values.
                    mPLC.Info = TmpStruct.Info;
                    // Comments are normalised to CRLF. The second Replace undoes the doubling of
                    // text that already had CRLF ("\r\n" becomes "\r\r\n" and then "\r\n" again).
                    mPLC.Info.Comment = mPLC.Info.Comment.Replace("\n", "\r\n");
                    mPLC.Info.Comment = mPLC.Info.Comment.Replace("\r\r\n", "\r\n");
                    if (mPLC.Info.DComment == null)
                    {
                        mPLC.Info.DComment = "";
                    }
                    else
                    {
                        mPLC.Info.DComment = mPLC.Info.DComment.Replace("\n", "\r\n");
                        mPLC.Info.DComment = mPLC.Info.DComment.Replace("\r\r\n", "\r\n");
                    }
                    mPLC.CommMode.Mode = TmpStruct.CommMode.Mode;
                    // Converting through the number's text accepts any saved numeric type but
                    // throws if the value does not fit in a byte.
                    mPLC.CommMode.StationNum = Byte.Parse(TmpStruct.CommMode.StationNum.ToString());
                    mPLC.CommMode.IsLAN = TmpStruct.CommMode.IsLAN;
                    
                    // Device is cleared before matching, so a device from an earlier state does
                    // not carry over when no GUID matches.
                    mPLC.CommMode.Device = null;
                    // Network devices are matched by GUID. If none matches, the project falls back
                    // to serial communication at station 1.
                    foreach (IPDeviceBase dev in XCPProject.IPDevices)
                    {
                        // The loop does not stop at a match, so if several devices share the GUID
                        // the last one is used.
                        if (TmpStruct.CommMode.IPDevGUID == dev.GUID)
                        {
                            mPLC.CommMode.Device = dev;
                        }
                    }
                    if (mPLC.CommMode.Device == null)
                    {
                        mPLC.CommMode.Mode = CommModeEnum.Com;
                        mPLC.CommMode.StationNum= 1;
                    }
                    if (TmpStruct.FuncBlockNames != null)
                    {
                        for (int i = 0; i < TmpStruct.FuncBlockNames.Count; i++)
                        {
                            // Blocks are imported by name in the saved order; the library call
                            // after the loop runs once, and only when a name list was saved.
                            mPLC.FuncBlocks.ImportFuncBlockFromPrjFuncList(TmpStruct.FuncBlockNames[i].ToString());
                        }
                        DllFunc.C_FuncEdit(mPLC);
                    }
                }
                else
                {
                    return ErrCodeEnum.OpenPLCInfo;
                }
                // The version message is logged only after a successful read.
                Utility.AddMsg(Utility.DecideVersion(TmpStruct.Version, CurVersion));
                return ErrCodeEnum.OK;
            }
            
        }

        /// <summary>
        /// Program part stored in LadNodes_InstList.XMD, holding either ladder nodes or instruction
        /// text.
        /// </summary>
        [Serializable()]
        public struct SeriableLadNodes_InstList
        {
            public const int CurVersion = 1;
            public int Version;
            public bool LadNodes_InstList;   //False--指令表，True--Lad图节点链表
            public string InstList;
            public SaveLadNodesStruct LadNodes;
            /// <summary>
            /// Writes LadNodes_InstList.XMD; Save calls this only for Local saves.
            /// </summary>
            public ErrCodeEnum WriteToFile(PLC mPLC,bool IsBinXML)
            {
                Version = CurVersion;
                // The form's current view decides which representation is saved; only one of
                // ladder nodes and instruction text is ever filled.
                if (mPLC.thisLadFrm.CurDGVisible)//Lad图
                {
                    LadNodes_InstList = true;
                    LadNodes.InitSaveLadNodes(mPLC);
                    InstList = "";
                }
                else//指令表
                {
                    LadNodes_InstList = false;
                    if (LadNodes.LadNodesArr != null)
                    {
                        // A freshly created struct, as Save passes, has these lists null, so the
                        // tests skip the clearing.
                        LadNodes.LadNodesArr.Clear();
                    }
                    if (LadNodes.LadNodesLineArr != null)
                    {
                        LadNodes.LadNodesLineArr.Clear();
                    }
                    InstList = mPLC.XCList.txtInstList.Text;
                }
                if (Utility.WriteObjectToXMLFile(this, Utility.Path_SaveZipFolder + mPLC.Info.Name + "\\" + "LadNodes_InstList.XMD", IsBinXML))
                {
                    return ErrCodeEnum.OK;
                }
                return ErrCodeEnum.SaveLadNodes;
            }
            /// <summary>
            /// Restores whichever representation was saved and sets the window's view flag to
            /// match, so thisLadFrm must exist.
            /// </summary>
            public ErrCodeEnum ReadFromFile(PLC mPLC,bool IsBinXML)
            {
                bool IsOK;                 
                SeriableLadNodes_InstList TmpStruct;
                object tmpObj = this;
                IsOK = Utility.ReadObjectFromXMLFile(ref tmpObj, Utility.Path_SaveZipFolder + mPLC.Info.Name + "\\" + "LadNodes_InstList.XMD", IsBinXML);
                if (IsOK)
                {
                    TmpStruct = (SeriableLadNodes_InstList)tmpObj;
                    if (TmpStruct.LadNodes_InstList)//Lad图节点
                    {
                        mPLC.thisLadFrm.CurDGVisible = true;
                        // FillLadNodes rebuilds the ladder in mPLC from the saved node data.
                        TmpStruct.LadNodes.FillLadNodes(mPLC, TmpStruct.LadNodes);
                    }
                    else//指令表
                    {
                        mPLC.thisLadFrm.CurDGVisible = false;
                        // Same CRLF normalisation as the project comment, so text saved with bare
                        // LF or with CRLF both end up as CRLF.
                        TmpStruct.InstList = TmpStruct.InstList.Replace("\n", "\r\n");
                        TmpStruct.InstList = TmpStruct.InstList.Replace("\r\r\n","\r\n");
                        mPLC.XCList.txtInstList.Text = TmpStruct.InstList;
                        // Placing the cursor at the end and editing that line makes the
                        // instruction list re-parse before the step count is updated.
                        mPLC.XCList.txtInstList.SelectionStart = mPLC.XCList.txtInstList.Text.Length;
                        mPLC.XCList.EditInstList(Utility.GetCursorPos(mPLC.XCList.txtInstList).Y);
                        mPLC.thisLadFrm.UpdateInstListSteps();//不同plc型号扫描总步数不同
                    }
                }
                else 
                {
                    return ErrCodeEnum.OpenLadNodes;
                }
                Utility.AddMsg(Utility.DecideVersion(TmpStruct.Version, CurVersion));

                return ErrCodeEnum.OK;
            }
        }

        /// <summary>
        /// Serialized project data: password, compiled buffers for download-only saves, initial
        /// register values and every configuration block. It is a value type, so assignment copies
        /// the fields, while the arrays and lists they reference are shared between copies.
        /// </summary>
        [Serializable()]
        public struct PLCData
        {
            /// <summary>
            /// Version 1 files that hold a compiled flow-code buffer are rejected in ReadFromFile.
            /// </summary>
            public const int CurVersion = 5;
            public int Version;
            public string LockPsw;
            public short PswLevel;
            public ushort TGCountMax;
            /// <summary>
            /// The three compiled buffers are empty after a Local save and hold compiler output
            /// files after an OnlyDownload save of a source project.
            /// </summary>
            public byte[] FlowCodeBuf;
            public byte[] ConfigTblBuf;
            public byte[] SysFuncListBuf;
            public List<CFuncName_InstCode> CFuncName_InstCodeTbl;
            public List<InitRegValStruct> InitRegData;
            /// <summary>
            /// Seven words per serial port; InitDataFromPLC reads them from 26834, 26844 and 26854,
            /// ten registers apart.
            /// </summary>
            public short[] PLCSerial1;
            public short[] PLCSerial2;
            public short[] PLCSerial3;
            /// <summary>
            /// CANBuf holds 13 words, of which 9 to 12 are node counts; CANNodeBuf holds four
            /// registers per node.
            /// </summary>
            public short[] CANBuf;
            public short[] CANNodeBuf;
            public BDDataStruct[] BDCfgData;
            public BDConfigEnum BDConfig;
            public PLCModuleStruct BDData;
            public BDConfigEnum BDConfig2;
            public PLCModuleStruct BDData2;
            /// <summary>
            /// HoldMem holds the six base retained-memory starts and DetailHoldMem the twelve
            /// per-subtype starts, matching the two blocks that ClearHoldMem reads.
            /// </summary>
            public short[] HoldMem;
            public short[] DetailHoldMem;
            /// <summary>
            /// Seven expansion module slots, each with Info, Status and ConfigInfo arrays.
            /// </summary>
            public PLCModuleStruct[] ModuleData;
            public ushort IOFilterTime;
            /// <summary>
            /// Input and output maps and input properties hold 64 entries each after InitData.
            /// </summary>
            public short[] IO_I_Map;
            public short[] IO_O_Map;
            public short[] IO_I_Prop;
            public MAModuleList MAList;
            public MotionConfig MotionCfg;
            /// <summary>
            /// Which user-data items are selected; InitData selects every one, All included.
            /// </summary>
            public List<DownloadUserDataEnum> SelectUserDataList;

            public bool BDData2Enable(PLC mPLC)
            {
                // Only these two model names have a second built-in comm port configuration.
                return mPLC.VerInfo.SelInfo.ModelName == "XC3-16-AR" || mPLC.VerInfo.SelInfo.ModelName == "XC3-30";
            }
            /// <summary>
            /// Fills the data for one configuration page from the controller, reading only blocks
            /// that are still empty. A read error is not reported to the caller; it only stops the
            /// remaining reads for that page.
            /// </summary>
            public void InitDataFromPLC(PLC mPLC, ConfigPageEnum Cfg)
            {
                ErrCodeEnum err = ErrCodeEnum.OK;
                short[] tmp;
                int count;
                // When the controller is offline, only the retained-memory page gets defaults, and
                // only if HoldMem is still all zero; each series has its own default table.
                if (mPLC.Comms.GetPLCStatus() != ErrCodeEnum.OK)//如果不在线
                {
                    if (Cfg == ConfigPageEnum.HoldMem && Utility.IsAllZero(HoldMem))//要打开保持寄存器，赋默认值
                    { 
                        switch (mPLC.VerInfo.SelInfo.SerialName)
                        {
                            case "XC1":
                                // Each table gives the six base retained-memory starts for one
                                // series; the default branch covers every series other than the
                                // two named.
                                tmp = new short[] { 100, 200, 640, 320, 512, 0 };
                                break;
                            case "XC5":
                                tmp = new short[] { 4000, 4000, 640, 320, 512, 0 };
                                break;
                            default :
                                tmp = new short[] { 4000, 3000, 640, 320, 512, 0 };
                                break;
                        }
                        // Six values are copied, so HoldMem must hold at least six entries, which
                        // InitData and UpgradeDataStruct both ensure.
                        System.Array.Copy(tmp, HoldMem, tmp.Length);
                    }
                    return;
                }
                switch (Cfg)
                {
                    case ConfigPageEnum.Serial:
                        // Each block is read from the controller only while it is still all zero,
                        // so values the user has already loaded or edited are never overwritten.
                        if (Utility.IsAllZero(PLCSerial1))
                        {
                            // ReadPLCReg replaces PLCSerial1 with the array it reads; each port
                            // block is seven registers, the next one starting ten registers later.
                            err = mPLC.Comms.ReadPLCReg(26834, 7, out PLCSerial1);
                        }
                        if (err == ErrCodeEnum.OK && Utility.IsAllZero(PLCSerial2))
                        {
                            err = mPLC.Comms.ReadPLCReg(26844, 7, out PLCSerial2);
                        }
                        if (err == ErrCodeEnum.OK && Utility.IsAllZero(PLCSerial3))
                        {
                            err = mPLC.Comms.ReadPLCReg(26854, 7, out PLCSerial3);
                        }
                        break;
                    case ConfigPageEnum.BD:
                        // The built-in port block is read only when BDConfig is 0 or 1, and the
                        // register count is half the ConfigInfo length. Example: a ConfigInfo of
                        // 16 entries reads 8 registers.
                        if (err == ErrCodeEnum.OK && (int)BDConfig <= 1)
                        {
                            err = mPLC.Comms.ReadPLCReg(26930, BDData.ConfigInfo.Length / 2, out BDData.ConfigInfo);
                            if (err == ErrCodeEnum.OK && mPLC.Data.BDData2Enable(mPLC))
                            {
                                // The second port block at 26938 is read only for the models
                                // BDData2Enable accepts.
                                err = mPLC.Comms.ReadPLCReg(26938, BDData2.ConfigInfo.Length / 2, out BDData2.ConfigInfo);
                            }
                        }
                        break;
                    case ConfigPageEnum.CAN:
                        if (err == ErrCodeEnum.OK && Utility.IsAllZero(CANBuf))
                        {
                            err = mPLC.Comms.ReadPLCReg(26975, 13, out CANBuf);
                            if (err == ErrCodeEnum.OK)
                            {
                                // CANBuf 9 to 12 hold node counts; each node takes four registers.
                                // Example: counts 2, 1, 0, 0 give 12 registers read from 26994.
                                count = (CANBuf[9] + CANBuf[10] + CANBuf[11] + CANBuf[12]) * 4;
                                if (count > 0)
                                {
                                    err = mPLC.Comms.ReadPLCReg(26994, count, out CANNodeBuf);
                                }
                            }
                        }
                        break;
                    case ConfigPageEnum.HoldMem:
                        if (err == ErrCodeEnum.OK && Utility.IsAllZero(HoldMem))
                        {
                            // The whole HoldMem length is read, which is six after InitData or
                            // UpgradeDataStruct.
                            err = mPLC.Comms.ReadPLCReg(26826, HoldMem.Length, out HoldMem);
                            if (err == ErrCodeEnum.OK)
                            {
                                // 65535 in base entry 2 or 3 means the detailed per-subtype table
                                // is used, so that table is only read in that case.
                                if ((ushort)HoldMem[2] == 65535 || (ushort)HoldMem[3] == 65535)
                                {
                                    err = mPLC.Comms.ReadPLCReg(26947, DetailHoldMem.Length, out DetailHoldMem);
                                }
                            }
                        }
                        break;
                    case ConfigPageEnum.Module:
                        // Each slot is read only while its Info is all zero; because err is tested
                        // first, a failed read skips every later slot.
                        for (int i = 0; i < ModuleData.Length; i++)
                        {
                            if (err == ErrCodeEnum.OK && Utility.IsAllZero(ModuleData[i].Info))
                            {
                                // Each module has an 8-register status block at 16634 + 8i and a
                                // 4-register config block at 26874 + 4i. Example: module 2 reads
                                // 16650 and 26882.
                                err = mPLC.Comms.ReadPLCReg(16634 + i * 8, 8, out ModuleData[i].Status);
                                if(err == ErrCodeEnum.OK)
                                {
                                    err = mPLC.Comms.ReadPLCReg(26874 + i * 4, 4, out ModuleData[i].ConfigInfo);
                                }
                            } 
                        }
                        break;
                    case ConfigPageEnum.IO:
                        // IO settings are fetched only while the filter time is still 0, which
                        // serves as the "not loaded" marker.
                        if (err == ErrCodeEnum.OK && IOFilterTime == 0)
                        {
                            // Input map, output map and input properties lie back to back: 26634
                            // plus 64 is 26698, and 26698 plus 64 is 26762.
                            err = mPLC.Comms.ReadPLCReg(26624, out IOFilterTime);
                            if (err == ErrCodeEnum.OK && Utility.IsAllZero(IO_I_Map))
                            {
                                err = mPLC.Comms.ReadPLCReg(26634, IO_I_Map.Length, out IO_I_Map);
                            }
                            if (err == ErrCodeEnum.OK && Utility.IsAllZero(IO_O_Map))
                            {
                                err = mPLC.Comms.ReadPLCReg(26698, IO_O_Map.Length, out IO_O_Map);
                            }
                            if (err == ErrCodeEnum.OK)
                            {
                                // Input properties are read whenever the earlier reads succeeded,
                                // even if IO_I_Prop already holds values.
                                err = mPLC.Comms.ReadPLCReg(26762, IO_I_Prop.Length, out IO_I_Prop);
                            }
                        }
                        break;
                    case ConfigPageEnum.NoUse:
                        break;
                    case ConfigPageEnum.Psw:
                        break;
                    case ConfigPageEnum.MAModule:
                        break;
                    case ConfigPageEnum.Motion:
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// Default settings for one serial port; GetCommMode reads index 0 and
            /// GetBufferBitCount reads bits 0 to 1 of index 6.
            /// </summary>
            private void SetPLCSerialValue(short[] PLCSerial)
            {
                PLCSerial[0] = 1;
                PLCSerial[1] = 8710;
                PLCSerial[2] = 3;
                PLCSerial[3] = 3 * 100;
                PLCSerial[4] = 0;           
                PLCSerial[5] = 0;
                PLCSerial[6] = 0;
            }
            private void SetPLCSerialValue()
            {
                SetPLCSerialValue(PLCSerial1);
                SetPLCSerialValue(PLCSerial2);
                SetPLCSerialValue(PLCSerial3);
            }
            /// <summary>
            /// Allocates every buffer at its fixed size and sets defaults; the IsAllZero tests in
            /// InitDataFromPLC and the six-value copy into HoldMem rely on these sizes.
            /// </summary>
            public void InitData()
            {
                // Six spaces stand for "no password"; ReadFromFile turns a saved empty password
                // into this form too.
                LockPsw = "      ";
                PswLevel = 0;
                // 65535 is the largest ushort value.
                TGCountMax = 65535;
                InitRegData = new List<InitRegValStruct>();
                BDConfig = BDConfigEnum.None;
                BDConfig2 = BDConfigEnum.None;
                PLCSerial1 = new short[7];
                PLCSerial2 = new short[7];
                PLCSerial3 = new short[7];
                SetPLCSerialValue();
                CANBuf = new short[13];
                // Starts empty; InitDataFromPLC replaces it with four registers per CAN node once
                // counts are known.
                CANNodeBuf = new short[0];
                BDCfgData = BDDataStruct.InitOldBuffer();
                BDData.InitStruct();
                BDData2.InitStruct();
                HoldMem = new short[6];
                DetailHoldMem = new short[12];
                // Seven expansion module slots; InitDataFromPLC reads module registers for each of
                // them.
                ModuleData = new PLCModuleStruct[7];
                for (int i = 0; i < 7; i++)
                {
                    ModuleData[i].InitStruct();
                }
                IOFilterTime = 0;
                IO_I_Map = new short[64];
                IO_O_Map = new short[64];
                IO_I_Prop = new short[64];
                MAList = new MAModuleList();
                MotionCfg = new MotionConfig();

                //I009版本，配置改名 增加上载内容有哪些
                SelectUserDataList = new List<DownloadUserDataEnum>();
                // Example: the list ends with eight entries, values 0 through 7, in enum order.
                foreach (DownloadUserDataEnum retValue in Enum.GetValues(typeof(DownloadUserDataEnum)))
                {
                   SelectUserDataList.Add(retValue);
                }
            }

            //打开项目后兼容旧的项目
            private void UpgradeDataStruct()
            {
                // Brings data read from older files up to date in place: missing parts get
                // defaults, the old four-buffer port layout is moved into BDData, module config is
                // cut to eight entries and HoldMem is grown to six.
                if (BDData.ConfigInfo == null)
                {
                    BDData.InitStruct();
                }
                if (BDData2.ConfigInfo == null)
                {
                    BDData2.InitStruct();
                }

                //兼容旧工程（原来4个通讯口的结构改为新版的结构2个通讯口）
                if (XCPProject.CurFileVersion < 1.3)
                {
                    // Both version blocks run only when XCPProject.CurFileVersion is below 1.3.
                    // Only the first visible old buffer is copied; BlockCopy counts bytes, so
                    // Data.Length * 2 covers all its two-byte entries.
                    for (int i = 0; i < BDCfgData.Length; i++)
                    {
                        if (BDCfgData[i].Visible)
                        {
                            System.Buffer.BlockCopy(BDCfgData[i].Data, 0, BDData.ConfigInfo, 0, BDCfgData[i].Data.Length * 2);
                            break;
                        }
                    }
                }

                //扩展模块配置截取为8个字节
                if (XCPProject.CurFileVersion < 1.3)
                {
                    // Example: a 12-entry ConfigInfo is cut to its first 8 entries; shorter arrays
                    // stay as they are.
                    for (int i = 0; i < ModuleData.Length; i++)
                    {
                        if (ModuleData[i].ConfigInfo.Length > 8)
                        {
                            Array.Resize(ref ModuleData[i].ConfigInfo, 8);
                        }
                    }
                }
                //旧的工程文件没有这个东西报错
                if (MAList == null)
                {
                    MAList = new MAModuleList();
                }
                //旧的工程文件没有这个东西报错
                if (MotionCfg == null)
                {
                    MotionCfg = new MotionConfig();
                }

                #region 老项目类型的保持寄存器6个数位
                // Older projects stored five retained-memory entries; the array is grown to six
                // because the controller block and default tables use six.
                if (HoldMem.Length == 5)
                {
                    // Example: a saved five-entry array becomes six entries, the new last entry
                    // being 0.
                    Array.Resize(ref HoldMem, 6);
                }
                #endregion
            }
            /// <summary>
            /// Copies the current built-in port data back into the matching entry of the older
            /// four-buffer layout before writing; any exception from the copy is ignored and the
            /// save continues.
            /// </summary>
            private void DegradeDataStruct()//计算CRC前适配老版本，兼容H1.2和H1.5，这样XCP上位机软件上传
            {
                try
                {
                    // BDConfig values 2 and up map to entries in the older four-buffer layout
                    // (value 2 uses entry 0); values 0 and 1 leave that layout unchanged.
                    int cfgSel = (int)BDConfig - 2;
                    if (cfgSel >= 0 && cfgSel < BDCfgData.Length)
                    {
                        // Example: BDConfig value 3 writes into BDCfgData[1], marks it visible and
                        // gives it address 26930.
                        System.Buffer.BlockCopy(BDData.ConfigInfo, 0, BDCfgData[cfgSel].Data, 0, BDCfgData[cfgSel].Data.Length * 2);
                        BDCfgData[cfgSel].Visible = true;
                        BDCfgData[cfgSel].Addr = 26930;
                    }
                }
                catch (Exception)
                {
                }
            }
            /// <summary>
            /// Prepares mPLC.Data for the save mode, copies it into this struct, adapts the copy
            /// and writes PLCData.XMD. The compiled buffers and Version are set on mPLC.Data
            /// itself, so they stay on the PLC after saving.
            /// </summary>
            public ErrCodeEnum WriteToFile(PLC mPLC,SaveModeEnum SaveMode,bool IsBinXML)
            {
                mPLC.Data.Version = CurVersion;
                if (SaveMode == SaveModeEnum.Local)
                {
                    mPLC.Data.FlowCodeBuf = new byte[0];
                    mPLC.Data.ConfigTblBuf = new byte[0];
                    mPLC.Data.SysFuncListBuf = new byte[0];
                    mPLC.Data.CFuncName_InstCodeTbl = new List<CFuncName_InstCode>();
                }
                else if (SaveMode == SaveModeEnum.OnlyDownload)
                {
					// Compiled code is only produced from source when the project currently holds
					// source (Local); a project already opened as download-only keeps its existing
					// buffers.
					if (mPLC.Info.SaveMode == SaveModeEnum.Local)
					{
						// FWInfo is refreshed from the controller before compiling.
						mPLC.Comms.GetPLCVerInfo(out mPLC.VerInfo.FWInfo);
                        // Compilation writes its output to fixed paths in Utility; the flow code
                        // and config table files are read back whole, while the system function
                        // list is read only when its file exists.
                        ErrCodeEnum err = mPLC.Comms.Create_CFuncInstCode_Inter_Process_SysFuncList_CfgFile();
                        if(err == ErrCodeEnum.OK)
                        {
                            mPLC.Data.FlowCodeBuf = System.IO.File.ReadAllBytes(Utility.Path_FlowCode);
                            mPLC.Data.ConfigTblBuf = System.IO.File.ReadAllBytes(Utility.Path_ConfigTbl);
                            if (File.Exists(Utility.Path_SysfuncbList))
                            {
                                mPLC.Data.SysFuncListBuf = System.IO.File.ReadAllBytes(Utility.Path_SysfuncbList);
                            }
                        }
						else 
						{
							return err;
						}
	                }
                }
                //计算CRC前适配老版本，兼容H1.2和H1.5，这样XCP上位机软件上传
                this = mPLC.Data;//防止原mPLC.Data数据改变，所以赋给this
                DegradeDataStruct();

                if (Utility.WriteObjectToXMLFile(this, Utility.Path_SaveZipFolder + mPLC.Info.Name + "\\" + "PLCData.XMD", IsBinXML))
                {
                    return ErrCodeEnum.OK;
                }
                return ErrCodeEnum.SaveConfigData;
            }
            /// <summary>
            /// Replaces mPLC.Data with the file's content, upgrades it and turns an empty password
            /// into six spaces, as InitData uses.
            /// </summary>
            public ErrCodeEnum ReadFromFile(PLC mPLC,bool IsBinXML)
            {
                bool IsOK;
                PLCData TmpStruct;
                object tmpObj = this;
                IsOK = Utility.ReadObjectFromXMLFile(ref tmpObj, Utility.Path_SaveZipFolder + mPLC.Info.Name + "\\" + "PLCData.XMD", IsBinXML);
                if (IsOK)
                {
                    TmpStruct = (PLCData)tmpObj;
                    mPLC.Data = TmpStruct;
                    // Upgrading must run on mPLC.Data itself, not on TmpStruct, so the fixes
                    // persist on the PLC.
                    mPLC.Data.UpgradeDataStruct();                    
                    if (mPLC.Data.LockPsw == "")
                    {
                        mPLC.Data.LockPsw = "      ";
                    }
                }
                else 
                { 
                    return ErrCodeEnum.OpenConfigData; 
                }
                // This test runs after mPLC.Data was already replaced, so a FileNoCompatible
                // result still leaves the loaded data on the PLC.
                if ((TmpStruct.Version==1) && (TmpStruct.FlowCodeBuf != null) && (TmpStruct.FlowCodeBuf.Length>0))
                {
                    return ErrCodeEnum.FileNoCompatible;
                }
                Utility.AddMsg(Utility.DecideVersion(TmpStruct.Version, CurVersion));
                return ErrCodeEnum.OK;
            }

            /// <summary>
            /// 从通讯口设置读出数据缓冲区的数据位（8位/16位）
            /// </summary>
            /// <param name="ComNum">1,2,3分别表示COM1和COM3</param>
            /// <returns></returns>
            public int GetBufferBitCount(int ComNum)
            {
                // Example: word 6 of the chosen port equal to 1 or 2 gives 16, while 4 gives 8
                // because bits 0 and 1 are clear.
                short[] tmpSerial;
                // Any ComNum other than 1 or 2 selects port 3.
                if (ComNum == 1)
                {
                    tmpSerial = PLCSerial1;
                }
                else if (ComNum == 2)
                {
                    tmpSerial = PLCSerial2;
                }
                else
                {
                    tmpSerial = PLCSerial3;
                }
                // A nonzero value in bits 0 and 1 of word 6 means 16-bit buffers; otherwise 8-bit.
                if (Utility.GetBits(tmpSerial[6], 0, 2) != 0)
                {
                    return 16;
                }
                return 8;
            }
            /// <summary>
            ///  从通讯口设置读出的通讯模式
            /// </summary>
            /// <param name="ComNum">1,2,3分别表示COM1和COM3</param>
            /// <returns></returns>
            public int GetCommMode(int ComNum)
            {
                short[] tmpSerial;
                if (ComNum == 1)
                {
                    tmpSerial = PLCSerial1;
                }
                else if (ComNum == 2)
                {
                    tmpSerial = PLCSerial2;
                }
                else
                {
                    tmpSerial = PLCSerial3;
                }
                // Returns word 0 of the chosen port as stored; after SetPLCSerialValue it is 1.
                return tmpSerial[0];
            }
        }

        /// <summary>
        /// Comment part stored in RegComment.XMD.
        /// </summary>
        [Serializable()]
        public struct SeriableRegComment
        {
            public const int CurVersion = 1;
            public int Version;
            public List<RegComment> RegComments;
            /// <summary>
            /// Writes one name and text pair per comment, in the current list order.
            /// </summary>
            public ErrCodeEnum WriteToFile(PLC mPLC,bool IsBinXML)            {
                Version = CurVersion;
                // Only the display name and text are saved; type and address are re-derived from
                // the name when the file is read.
                RegComments = new List<RegComment>(mPLC.XCRegInfo.RegComment.Count);
                {
                    RegComment tmpComment;
                    for (int i = 0; i < mPLC.XCRegInfo.RegComment.Count; i++)
                    {

                            tmpComment.RegName = mPLC.XCRegInfo.RegComment[i].ShowRegName;
                            tmpComment.Comment = mPLC.XCRegInfo.RegComment[i].Comment;
                            // tmpComment is a struct, so each Add stores a copy of its current
                            // values.
                            RegComments.Add(tmpComment);
                        
                    }
                }
                if (Utility.WriteObjectToXMLFile(this, Utility.Path_SaveZipFolder + mPLC.Info.Name + "\\" + "RegComment.XMD", IsBinXML))
                {
                    return ErrCodeEnum.OK;

                }
                return ErrCodeEnum.SaveRegComment;
            }
            /// <summary>
            /// Takes any path, so the same code loads both the project's comment file and the
            /// language default file that DllIniFile reads.
            /// </summary>
            public ErrCodeEnum ReadFromFile(PLC mPLC, string FilePath,bool IsBinXML)
            {
                bool IsOK;
                // Initial values -1 and None let the first entry pass the duplicate test unless it
                // parses to type None at address -1.
                int startAddr = -1;
                InternalRegTypeEnum type = InternalRegTypeEnum.None;
				
				SeriableRegComment TmpStruct;
                OperandCodeType code;
                object tmpObj = this;
                IsOK = Utility.ReadObjectFromXMLFile(ref tmpObj, FilePath, IsBinXML);
                if (IsOK)
                {
                    TmpStruct = (SeriableRegComment)tmpObj;
                    // Loading replaces every existing comment.
                    mPLC.XCRegInfo.RegComment.Clear();
                    RegCommentStruct tmpComment = new RegCommentStruct();
                    for (int i = 0; i < TmpStruct.RegComments.Count; i++)
                    {
                        
                        tmpComment.ShowRegName = TmpStruct.RegComments[i].RegName;
                        tmpComment.Comment = TmpStruct.RegComments[i].Comment;
                        // Type and number are recovered by parsing the display name with the
                        // library, so a name the library cannot parse yields whatever the out
                        // value holds.
                        DllFunc.GetOperandCodeType(tmpComment.ShowRegName, out code);
                        tmpComment.InternalRegType = code.Code.RegType;
                        tmpComment.StartAddr = code.Code.RegNo;
						
						// Only a duplicate that directly follows an equal type and address is
						// dropped, so the file is expected to be sorted.
						if ( (type == tmpComment.InternalRegType) && (startAddr == tmpComment.StartAddr ) ) 
                        {
                            Utility.AddMsg("a redundant comment will be deleted :" + tmpComment.ShowRegName + ":" + tmpComment.Comment);
						}
						else 
						{
							type =  tmpComment.InternalRegType;
							startAddr = tmpComment.StartAddr;
							mPLC.XCRegInfo.RegComment.Add(tmpComment);
						}
                    }
                }
                else
                {
                    return ErrCodeEnum.OpenRegComment;
                }
                Utility.AddMsg(Utility.DecideVersion(TmpStruct.Version, CurVersion));
                return ErrCodeEnum.OK;
            }
            public ErrCodeEnum ReadFromFile(PLC mPLC, bool IsBinXML)
            {
                return ReadFromFile(mPLC, Utility.Path_SaveZipFolder + mPLC.Info.Name + "\\" + "RegComment.XMD", IsBinXML);
            }

            [Serializable()]
            public struct RegComment
            {
                /// <summary>
                /// Display name as stored in the register comment list, such as X12 or M8005 from a
                /// legacy import.
                /// </summary>
                public string RegName;
                public string Comment;
            }
        }

        /// <summary>
        /// Free monitor part stored in FreeMoniList.XMD.
        /// </summary>
        [Serializable()]
        public struct SeriableFreeMoniList
        {
            public const int CurVersion = 1;
            public int Version;
            public List<FreeMoniStruct> FreeMoniList;

            public ErrCodeEnum WriteToFile(PLC mPLC,bool IsBinXML)
            {
                Version = CurVersion;
               // The live list is stored by reference, not copied.
               FreeMoniList = mPLC.FreeMoniList;
               if (Utility.WriteObjectToXMLFile(this, Utility.Path_SaveZipFolder + mPLC.Info.Name + "\\" + "FreeMoniList.XMD", IsBinXML))
               {
                   return ErrCodeEnum.OK;
               }
               return ErrCodeEnum.SaveFreeMoniList;
            }

            public ErrCodeEnum ReadFromFile(PLC mPLC,bool IsBinXML)
            {
                bool IsOK;                
                SeriableFreeMoniList TmpStruct;
                object tmpObj = this;
                IsOK = Utility.ReadObjectFromXMLFile(ref tmpObj, Utility.Path_SaveZipFolder + mPLC.Info.Name + "\\" + "FreeMoniList.XMD", IsBinXML);
                if (IsOK)
                {
                    TmpStruct = (SeriableFreeMoniList)tmpObj;
                    // A file with no entries can leave FreeMoniList null.
                    mPLC.FreeMoniList = TmpStruct.FreeMoniList;
                }
                else
                {
                    return ErrCodeEnum.OpenFreeMoniList;
                }
                Utility.AddMsg(Utility.DecideVersion(TmpStruct.Version, CurVersion));
                return ErrCodeEnum.OK;
            }
            
        }
        #endregion
        #endregion
    }
}
