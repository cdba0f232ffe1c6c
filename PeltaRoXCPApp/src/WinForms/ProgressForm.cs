/*
 * Runs one PLC code or data download or upload inside a modal progress dialog, starting as soon as
 * the dialog loads. A single shared instance is created lazily and kept in a static field.
 * GetInstance titles it for the requested mode and remembers that mode and the secret flag.
 * ProgressForm_Shown pauses monitoring, runs the transfer for the stored mode, resumes monitoring,
 * sets DialogResult and closes. The progress methods update the bar and label and pump messages
 * with Application.DoEvents, so the dialog repaints and Cancel can be clicked while the transfer
 * runs on the UI thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms
{
	/// <summary>
	/// ProgressForm 的摘要说明。
	/// 单体模式
	/// </summary>
	/// <summary>
	/// 下载、上传的方式
	/// </summary>
	public enum DownUploadModeEnum
	{
		/// <summary>
		/// In ProgressForm_Shown the two Serect values run the same transfer as their plain
		/// counterparts; they differ only in title and in showing lblColor.
		/// </summary>
		DownloadCode, DownloadData, DownloadCode_Data, SerectDownloadCode, SerectDownloadCode_Data,
		UploadCode, UploadData, UploadCode_Data,
	}

	public class ProgressForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar PBar;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblColor;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		#region Construtors
		//static variable
		public static ProgressForm _ProgressForm = null; //实例化Progress Form
		/// <summary>
		/// Read once when the type is initialised, so the title strings come from the language set
		/// active at that time.
		/// </summary>
		static MultiLanguage.LangProgressFormStruct Lang = MultiLanguage.LangProgressForm;

		/// <summary>
		/// 构造函数
		/// 供GetInstance()调用
		/// </summary>
		private ProgressForm()
		{
			InitializeComponent();
		}

		#endregion

		#region Dispose
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));

			this.PBar = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.lblColor = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// PBar
			// 
			this.PBar.AccessibleDescription = null;
			this.PBar.AccessibleName = null;
			resources.ApplyResources(this.PBar, "PBar");
			this.PBar.BackgroundImage = null;
			this.PBar.Font = null;
			this.PBar.Maximum = 1000;
			this.PBar.Name = "PBar";
			this.PBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = null;
			this.btnCancel.AccessibleName = null;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackgroundImage = null;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = null;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// lblColor
			// 
			this.lblColor.AccessibleDescription = null;
			this.lblColor.AccessibleName = null;
			resources.ApplyResources(this.lblColor, "lblColor");
			this.lblColor.Font = null;
			this.lblColor.ForeColor = System.Drawing.Color.Red;
			this.lblColor.Name = "lblColor";
			// 
			// ProgressForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.lblColor);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.PBar);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressForm";
			this.ShowInTaskbar = false;
			// Mono raises Shown only the first time a form shows; the transfer starts after each Load, as
			// Windows raises Shown after each Load of the dialog.
			this.Load += (s, e) => BeginInvoke(new System.EventHandler(this.ProgressForm_Shown), s, e);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		//static variable
		static int perStepVal = 200; //一个步长的进度
		/// <summary>
		/// Starts equal to the bar's initial Maximum of 1000.
		/// </summary>
		static int _desVal = 1000; //进度条的目的值

		/// <summary>
		/// Last mode passed to GetInstance; ProgressForm_Shown and ShowColor read it rather than
		/// taking a parameter.
		/// </summary>
		static DownUploadModeEnum Down_Up = DownUploadModeEnum.DownloadCode;
		static bool NeedSecret = false;

		//属性
		//进度条目标的值，=PBar.Maximum
		private static int desVal
		{
			get
			{
				return _desVal;
			}
			set
			{
				// Out-of-range values are ignored silently. For example, with Maximum 1000 and
				// desVal 800, AddDesValue(300) would give 1100, so desVal stays 800. The setter
				// reads _ProgressForm, so an instance must already exist.
				if(value >= 0 && value <= _ProgressForm.PBar.Maximum)
				{
					_desVal = value;
				}
			}
		}

		//通过原类创建的属性
		//Bar
		public static ProgressBar Bar
		{
			get
			{
				// Returns the bar of the shared instance, so GetInstance must have run first.
				return _ProgressForm.PBar;
			}
		}

		/// <summary>
		/// 获取Form实例
		/// </summary>
		/// <returns></returns>
		public static ProgressForm GetInstance()
		{
			return GetInstance(Down_Up, NeedSecret);
		}

		/// <summary>
		/// 获取实例化form对象
		/// </summary>
		/// <returns></returns>
		public static ProgressForm GetInstance(DownUploadModeEnum mDown_Up, bool mNeedSecret)
		{
			if(_ProgressForm == null)
			{
				_ProgressForm = new ProgressForm();
			}

			//如果管理安全软件修改了Form的Text属性，进行重新赋值
			if(_ProgressForm.Text.Trim()=="" || mDown_Up != Down_Up || mNeedSecret != NeedSecret)
			{
				// The title is rewritten when it is blank or when the mode or secret flag changes.
				// ProgressForm_Shown clears Text at the end of every transfer, so each later
				// GetInstance sets the title again.
				switch(mDown_Up)
				{
					case DownUploadModeEnum.DownloadCode:
						_ProgressForm.Text = Lang.DownloadCodeNow;
						break;
					case DownUploadModeEnum.DownloadData:
						_ProgressForm.Text = Lang.DownloadDataNow;
						break;
					case DownUploadModeEnum.DownloadCode_Data:
						_ProgressForm.Text = Lang.DownloadCode_DataNow;
						break;
					case DownUploadModeEnum.SerectDownloadCode:
						_ProgressForm.Text = Lang.SecretDownloadCode;
						break;
					case DownUploadModeEnum.SerectDownloadCode_Data:
						_ProgressForm.Text = Lang.SecretDownloadCode_DataNow;
						break;
					case DownUploadModeEnum.UploadCode:
						_ProgressForm.Text = Lang.UploadCodeNow;
						break;
					case DownUploadModeEnum.UploadData:
						_ProgressForm.Text = Lang.UploadDataNow;
						break;
					case DownUploadModeEnum.UploadCode_Data:
						_ProgressForm.Text = Lang.UploadCode_DataNow;
						break;
				}

				// The mode and secret flag are stored with the title when the title is blank or the
				// caller asks for another mode (a GetInstance() between transfers titles it with the
				// last mode).
				NeedSecret = mNeedSecret;
				Down_Up = mDown_Up;
			}
			return _ProgressForm;
		}

		//方法
		//设置进度条的信息
		public void SetProgressInfo(string Info, int Val)
		{
			label1.Text = Info;

			// Maximum grows to fit the value. For example, Val 1200 with Maximum 1000 raises
			// Maximum to 1200 before the bar is set.
			if(Val > PBar.Maximum)
				PBar.Maximum = Val;

			PBar.Value = Val;
			// Lets the dialog repaint and handle a Cancel click during the transfer.
			Application.DoEvents();
		}

		public void SetProgressInfo(int Val)
		{
			if(Val > PBar.Maximum)
				PBar.Maximum = Val;
			PBar.Value = Val;
			Application.DoEvents();
		}

		public void SetProgressInfo(string Info)
		{
			label1.Text = Info;
			Application.DoEvents();
		}

		/// <summary>
		/// 设置进度条的最大值
		/// </summary>
		/// <param name="mMaxVal">进度条的最大值</param>
		public void SetPBarMaxValue(int mMaxVal)
		{
			// desVal is left unchanged; later desVal assignments are checked against this new
			// Maximum.
			PBar.Maximum = mMaxVal;
		}

		/// <summary>
		/// 设置进度条的目的值
		/// </summary>
		/// <param name="mdesVal">进度条的目的值</param>
		public void SetDesValue(int mdesVal)
		{
			ProgressForm.desVal = mdesVal;
		}

		public void AddDesValue(int mdesVal)
		{
			// Goes through the desVal setter, so a sum above Maximum is dropped rather than
			// clamped.
			ProgressForm.desVal += mdesVal;
		}

		/// <summary>
		/// 根据总数计算出每一个步长的值
		/// </summary>
		/// <param name="TotalRec">总步长数</param>
		public void CalcPerStepVal(int TotalRec)
		{
            // 总步长为0 ---->每次一个步长
			if(TotalRec==0)
			{
				// With no step count, one step covers the whole remaining distance. For example,
				// desVal 1000 and Value 400 give 600.
				ProgressForm.perStepVal = ProgressForm.desVal  - PBar.Value;
				return;
			}

			//进度条的目的值 > 进度条进展的值
			if(ProgressForm.desVal > PBar.Value)
			{
                //计算每一个步长的值
				ProgressForm.perStepVal =  (ProgressForm.desVal  - PBar.Value) / TotalRec;
				// Integer division can give zero. For example, (1000 - 400) / 700 = 0, so the step
				// is raised to 1 to keep the bar moving.
				if(ProgressForm.perStepVal==0)
				{
					ProgressForm.perStepVal=1;
					return;
				}
			}
			else//进度条已达到目的值，每一个步长的值为0
			{
				// The target has already been reached, so further AddProgressVal calls add
				// nothing.
				ProgressForm.perStepVal =0;
			}
		}

		/// <summary>
		/// 进度条进展下一个步长
		/// </summary>
		public void AddProgressVal()
		{
			AddProgressVal(ProgressForm.perStepVal);
		}

		/// <summary>
		/// 进度条进展指定的值
		/// </summary>
		/// <param name="Val">增加的值</param>
		public void AddProgressVal(int Val)
		{
			//当前值+要增加的值 <= 最大值
			if(PBar.Value + Val <= PBar.Maximum)
			{
				// A step that would pass Maximum is skipped entirely, not clamped. With Value 950,
				// Maximum 1000 and Val 100, the bar stays at 950.
				PBar.Value += Val;
			}

			Application.DoEvents();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Cancelling only clears the flag; ProgressForm_Shown checks IsContinue between the
			// code and data steps.
			XCPProject.ActivePLC.Comms.IsContinue = false;
		}

		/// <summary>
		/// 根据是否加密来显示颜色
		/// </summary>
		private void ShowColor()
		{
			// The marker shows for the secret modes, or when LockPsw is neither empty nor six
			// spaces.
			if ((Down_Up == DownUploadModeEnum.SerectDownloadCode) || (Down_Up == DownUploadModeEnum.SerectDownloadCode_Data) ||      
				((XCPProject.ActivePLC.Data.LockPsw!="      ") &&   XCPProject.ActivePLC.Data.LockPsw!="" ))
			{
				this.lblColor.Visible = true;
			}
			else
			{
				this.lblColor.Visible = false;
			}
            
		}

		/// <summary>
		/// 显示界面后马上进行工作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ProgressForm_Shown(object sender, System.EventArgs e)
		{
			ErrCodeEnum ERR = ErrCodeEnum.OK;
            //1-标记程序正在下载或上传，轮询线程需要使用
			XCPProject.ActivePLC.IsDonwload_Upload = true;

			ShowColor();
			// Resets the bar and label so progress from an earlier transfer is not shown.
			SetProgressInfo("", 0); //初始化进度条
			// Monitoring is paused for the transfer and resumed below whatever the result.
			XCPProject.PauseMoni(); //暂停所有组态

			// 根据State进行不同的下载/上传
			switch(Down_Up)
			{
                
				case DownUploadModeEnum.DownloadCode://--------- 下载程序 ------
				case DownUploadModeEnum.SerectDownloadCode: //加密程序
					// The secret choice comes from NeedSecret, not from the mode, so the flag and
					// mode are set separately through GetInstance.
					ERR = XCPProject.ActivePLC.Comms.DownLoadFile(NeedSecret, XCPProject.ActivePLC.Info.SaveMode);
					if(ERR!=ErrCodeEnum.OK)
					{
						Utility.ShowErrMsg(ERR);
					}
					break;
				case DownUploadModeEnum.DownloadData://-----------  下载数据  ------
					ERR = XCPProject.ActivePLC.Comms.DownloadUserData();
					if(ERR != ErrCodeEnum.OK)
					{
						Utility.ShowErrMsg(ERR);
					}
					break;
				case DownUploadModeEnum.DownloadCode_Data://--------- 下载程序+数据 ------
				case DownUploadModeEnum.SerectDownloadCode_Data: //加密程序+数据
					ERR = XCPProject.ActivePLC.Comms.DownLoadFile(NeedSecret, XCPProject.ActivePLC.Info.SaveMode);
					if(ERR != ErrCodeEnum.OK)
					{
						Utility.ShowErrMsg(ERR);
					}

                    //下载数据
					if(XCPProject.ActivePLC.Comms.IsContinue)
					{
						// This result replaces the code step's ERR, so the dialog result follows
						// the last step that ran.
						ERR = XCPProject.ActivePLC.Comms.DownloadUserData();
						if(ERR != ErrCodeEnum.OK)
						{
							Utility.ShowErrMsg(ERR);
						}
					}

					break;

				case DownUploadModeEnum.UploadCode://-----------  上传程序  ------
					ERR = XCPProject.ActivePLC.Comms.UpLoadFile();
					if(ERR!=ErrCodeEnum.OK)
					{
						Utility.ShowErrMsg(ERR);
					}
					else //上传程序成功，更改PLC版本
					{
						// Runs only after a successful upload, refreshing the PLC version
						// information.
						SerialSelForm.SelectPLCVerInfo(XCPProject.ActivePLC);
					}
					break;
				case DownUploadModeEnum.UploadData://-----------  上传数据  ------
					ERR = XCPProject.ActivePLC.Comms.UploadUserData();
					if(ERR!=ErrCodeEnum.OK)
					{
						Utility.ShowErrMsg(ERR);
					}
					else //上传程序成功，更改PLC版本
					{
						SerialSelForm.SelectPLCVerInfo(XCPProject.ActivePLC);
					}
					break;
				case DownUploadModeEnum.UploadCode_Data://-----------  上传程序 + 数据 ------
					ERR = XCPProject.ActivePLC.Comms.UpLoadFile();
					if(ERR != ErrCodeEnum.OK)
					{
						Utility.ShowErrMsg(ERR);
					}

					if(XCPProject.ActivePLC.Comms.IsContinue)
					{
						ERR = XCPProject.ActivePLC.Comms.UploadUserData();
						if(ERR != ErrCodeEnum.OK)
						{
							Utility.ShowErrMsg(ERR);
						}
						else //上传程序成功，更改PLC版本
						{
							SerialSelForm.SelectPLCVerInfo(XCPProject.ActivePLC);
						}
					}
					break;
			}

			// A blank title makes the next GetInstance apply the title again.
			_ProgressForm.Text = "";
			XCPProject.ResumeMoni();  //重新允许所有组态

			//3-标记程序 已完成
			XCPProject.ActivePLC.IsDonwload_Upload = false;

            //设置返回值
			if(ERR==ErrCodeEnum.OK)
			{
				// OK only when the last step returned OK; every other error code gives Abort.
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				this.DialogResult = DialogResult.Abort;
			}
            
			//关闭窗体
			this.Close();
		}
		
	}

}
