/*
 * Keeps `ArrInst`, one `InstInfo` per editor line holding step count, accumulated step offset and
 * error code, in step with the lines of the bound `txtInstList`. In steady use `ArrInst` holds one
 * more entry than there are lines: a trailing entry whose `AccSteps` is the program total.
 * `EditInstList` runs after each edit with the caret row. It compares line and entry counts to
 * tell an inserted line, an edited line or a multi-line change apart, recompiles affected rows
 * through `DllFunc.OneCmd2Obj`, and refreshes later offsets. `CheckAllInstListErr` gathers rows
 * with errors. The ladder and internal-code conversions write the editor text to
 * `Utility.Path_TmpInstFile` and pass that file to `DllFunc`.
 */
namespace PeltaRo.XCPApp.XCPLC
{
	using System;
	using System.Text;
	using System.Windows.Forms;
	using System.Collections.Generic;
	using PeltaRo.XCPApp.Common;

	/// <summary>
	/// InstList 的摘要说明。
	/// </summary>
	public class InstList
	{
        /// <summary>
        /// Must be assigned before `EditInstList`, the instance `InstListToLad` or
        /// `CreateInternalCode` runs.
        /// </summary>
        public TextBox txtInstList; // 主窗口的编辑框控件
		private string[] ArrInstList; // 编辑框中的指令数组 
		/// <summary>
		/// Lines as of the last successful single-row edit; they supply the old text of a row being
		/// edited.
		/// </summary>
		private string[] oldArrInstList;
		/// <summary>
		/// Set false when a single-row edit fails, so the next call keeps the earlier snapshot in
		/// `oldArrInstList` instead of promoting the failed lines.
		/// </summary>
		private bool EditSingleRowIsOK;
        private PLC thisPLC; // InstList 对象是属于那个PLC
        /// <summary>
        /// Each entry's `AccSteps` equals the previous entry's `AccSteps` plus its `Steps`.
        /// </summary>
        public List<InstInfo> ArrInst = new List<InstInfo>(); // 指令数组集合

		public InstList(PLC mPLC)
		{
			this.thisPLC = mPLC;
		}
        #region 单条指令编辑
        /// <summary>
        /// 单条指令的处理函数
        /// 1。 判断 是插入新的一行，还是对当前行，进行修改、
		/// 2。 消息角标错误
		/// 
		/// *指令维护更新梯形图阶段*
		/// 0。 梯形图最大块处理 = MaxRow 在相应的函数判断 Add InsetR AttachRow EditSwap等函数时
		/// 1。 一行指令1到多行指令部件连接错误需要ReNewAllnode
		/// 2。 指令行数变化，但可以完整维护 可以ReNew
		/// 3。 不完整，从出错的行开始，可以保留的地方，进行梯形图更新，比之每个行数继续判断
		/// 4。行重复太多最大程序限制
        /// 
        /// 
        /// *注意*
        /// 错误指令不允许是开始的指令，开始的指令必须是下载可用的指令，否则无法下载梯形图到PLC
		/// </summary>
		/// <param name="RowIndex">当前 选中的行编号</param>
		public PeltaRo.XCPApp.Common.ErrCodeEnum EditInstList(int RowIndex)
		{
			// `state2` is the return value; each non-zero compile result overwrites it, so it ends
			// with the latest error seen.
			int state = 0; // 编译状态
			int state2 = 0;// 如果编译有错误，就保持跟踪最早出错行

			// With -1 the call returns at once and leaves both the line snapshots and `ArrInst`
			// untouched.
			if(RowIndex == -1) // 初始
			{
				return ErrCodeEnum.OK;
            }
            string instText;
            int m;
			// Saved so the caret can be put back after the lines are written out.
			int SrartCursor = this.txtInstList.SelectionStart;

			if(this.EditSingleRowIsOK)
			{
				oldArrInstList = ArrInstList;
			}
			this.ArrInstList = this.txtInstList.Lines;
			if(oldArrInstList == null)
			{
				oldArrInstList = ArrInstList;
			}
			this.EditSingleRowIsOK = true;
            // 开始，第一次使用指令编辑器
			if(ArrInstList.Length == 0 ||ArrInst.Count<2)
			{
				// With no lines or fewer than two entries, the list restarts as two entries
				// holding only the text of the first two lines, uncompiled. The count comparisons
				// below then proceed from there.
				ArrInst.Clear();
				ArrInst.Add(new InstInfo());
				ArrInst.Add(new InstInfo());
				if(ArrInstList.Length>0)
				{
					this.ArrInst[0].strInst = ArrInstList[0];
				}
				if(ArrInstList.Length>1)
				{
                    this.ArrInst[1].strInst = ArrInstList[1];
				}
			}
            // 插入一条新指令
            if (ArrInst.Count == ArrInstList.Length)
            {
                if (RowIndex == ArrInstList.Length)
                {
                    // A caret on the new last row sits one past the array, so it steps back to a
                    // real row.
                    RowIndex--;
                }

                // 解决插入新行时 ArrInst 与 ArrInstList 不同步问题
                // 原因：显示行的位置还没有插入指令
                // ： if (RowIndex == ArrInstList.Length) 已经成立，所以当前行无法正常处理
                if (ArrInstList[RowIndex].Trim() == "")
                {
                    RowIndex--;
                }

                InstInfo objNew = new InstInfo();
                instText = ArrInstList[RowIndex];
                // `OneCmd2Obj` returns the step count and may rewrite `instText` through `ref`.
                // When it returns 0 steps, the editor's original text is kept instead.
                objNew.Steps = DllFunc.OneCmd2Obj(ref instText, out state);
                if (state != 0)
                {
                    state2 = state;
                }
                if(objNew.Steps==0)
                {
                    instText = ArrInstList[RowIndex];
                }
                objNew.strInst = instText;
                objNew.Err = (ErrCodeEnum)state;
                // The new entry takes the offset of the entry it is inserted in front of.
                objNew.AccSteps = ArrInst[RowIndex].AccSteps;

                // 非最底层插入一行
                if (RowIndex < ArrInst.Count - 1)
                {
                    //非空指令行第一行修改结构后，导致 RowIndex-1 行 指令正确性发生变化 
                    if (objNew.strInst != "" && RowIndex > 0)
                    {
                        instText = ArrInstList[RowIndex - 1];
                        this.ArrInst[RowIndex - 1].Steps = DllFunc.OneCmd2Obj(ref instText, out state);
                        if (state != 0)
                        {
                            state2 = state;
                        }
                        if(this.ArrInst[RowIndex - 1].Steps == 0)
                        {
                            instText = ArrInstList[RowIndex - 1];
                        }
                        this.ArrInst[RowIndex - 1].strInst = instText; // RowIndex 行修改后, RowIndex-1 行 只有一个一个字母，不完全却依然编辑成功，所以需要刷新上一行指令的正确性状态
                        this.ArrInst[RowIndex - 1].Err = (ErrCodeEnum)state;
                    }

                    this.ArrInst.Insert(RowIndex, objNew);
                    if (RowIndex == 0)
                    {
                        // Row 0 has no predecessor, so offset rebuilding starts at row 1.
                        RowIndex = 1;
                    }
                    // Offsets are rebuilt from the insert point to the trailing entry. A non-empty
                    // predecessor with 0 steps is recompiled first, but that result does not reach
                    // `state2`.
                    for (m = RowIndex; m < ArrInst.Count; m++)
                    {
                        // 非空指令行 上一条指令没有被判断是否正确时
                        if (this.ArrInst[m-1].strInst != "" && this.ArrInst[m-1].Steps == 0)
                        {
                            instText = this.ArrInst[m-1].strInst;
                            this.ArrInst[m-1].Steps = DllFunc.OneCmd2Obj(ref instText, out state);
                            
                        }
                        this.ArrInst[m].AccSteps = this.ArrInst[m - 1].AccSteps + this.ArrInst[m - 1].Steps;  
                    }
                }
                    // 新插入行为最底层
                else
                {
                    // At the bottom, the new entry replaces the trailing entry and a fresh
                    // trailing entry carries the total: `AccSteps` 10 plus 3 steps gives 13.
                    this.ArrInst[RowIndex] = objNew;
                    this.ArrInst.Add(new InstInfo());
                    this.ArrInst[ArrInst.Count - 1].AccSteps = objNew.AccSteps + objNew.Steps; // 正确状态
                }
            } //if (ArrInst.Count == ArrInstList.Length)
            //编辑单行指令
            else if(ArrInst.Count == ArrInstList.Length+1)
            {
                string strinstOld = "";
                string strinstNew = "";
                // Kept so later offsets are rewritten only when this row's step count changes.
                int StepsBak = ArrInst[RowIndex].Steps;
                instText = ArrInstList[RowIndex];
                ArrInst[RowIndex].Steps = DllFunc.OneCmd2Obj(ref instText, out state);//更新当前行所占步数
                if(state != 0)
                {
                    EditSingleRowIsOK = false;
                    state2 = state;
                }
                else // 修改的正确指令处理
                {
                    ////////////////////////指令修改自动更新 相同元件读书//////////////////////////
                    // 原指令串检查
                    if (RowIndex < oldArrInstList.Length)
                    {
                        strinstOld = oldArrInstList[RowIndex];// 原指令串
                    }

                    // 新指令串检查
                    strinstNew =  instText; // 新指令串
                    // `LadNode` is used only to turn each instruction into the storage string
                    // returned by `GetStrInstList`.
                    LadNode ReLoadOld = new LadNode("");
                    if (strinstOld != null)
                    {
			            // 对原指令串处理 获得对应 存储区信息
                        ReLoadOld.EditLadNode(strinstOld);
                        strinstOld = ReLoadOld.GetStrInstList(); // 原指令串对应的存储串
                    }			

                    ReLoadOld.EditLadNode(strinstNew);
                    strinstNew = ReLoadOld.GetStrInstList();// 新指令串对应的存储串
				
                    // 2个指令串 且相同指令串 不重复读取存储数据替换当前存储数据 更新存储数据
                    if (strinstOld != instText && strinstOld != "" && instText != "" && strinstOld !=null)
                    {
                        thisPLC.XCLad.DataExtend.UpdateInstDataZone(strinstOld, strinstNew);
                    }
                }

                if(ArrInst[RowIndex].Steps == 0)
                {
                    instText = ArrInstList[RowIndex];
                }
                ArrInst[RowIndex].strInst = instText; // 指令内容
                ArrInst[RowIndex].Err = (ErrCodeEnum)state; // 指令正确状态

                // `tempArr` is the same array as `ArrInstList`, so the row is replaced in place
                // with the compiled text.
                string[] tempArr = ArrInstList;
                tempArr[RowIndex] = instText;
                ArrInstList = tempArr;

                // If row 2 goes from 1 to 3 steps, every later `AccSteps` rises by 2.
                if (StepsBak != ArrInst[RowIndex].Steps)
                {
                    for (m = RowIndex + 1; m < ArrInst.Count; m++)
                    {
                        ArrInst[m].AccSteps = ArrInst[m - 1].AccSteps + ArrInst[m - 1].Steps;
                    }
                }

            }
                //编辑内容过多
            else// (this.ArrInst.Count < this.ArrInstList.Length)
            {
                // Reached when lines and entries differ by more than one: lines were deleted, or
                // several were pasted. With 10 lines and 8 entries this gives 3. When lines were
                // removed the value is negative and clamps to 0.
                int NewStepsCount = ArrInstList.Length - ArrInst.Count + 1;
				if(NewStepsCount<0)
				{
					NewStepsCount = 0;
				}
				// Deleted lines: entries from index `Length` are removed until the count is
				// lines+1. With 5 lines and 8 entries, 2 go. Rows from the caret row to the end
				// are then recompiled, each writing the offset of the row after it.
				if(this.ArrInst.Count > ArrInstList.Length+1)
				{
					// 去掉过多的行数
					ArrInst.RemoveRange(ArrInstList.Length,this.ArrInst.Count-ArrInstList.Length-1);
					for(m = RowIndex - NewStepsCount;m<ArrInstList.Length;m++)
					{
						instText = ArrInstList[m];
						this.ArrInst[m].Steps = DllFunc.OneCmd2Obj(ref instText,out state);
						if(state != 0)
						{
							state2 = state;
						}
                        if(this.ArrInst[m].Steps ==0)
                        {
                            instText = ArrInstList[m];
                        }
						this.ArrInst[m].strInst = instText; // RowIndex 行修改后, RowIndex-1 行 只有一个一个字母，不完全却依然编辑成功，所以需要刷新上一行指令的正确性状态
						this.ArrInst[m].Err = (ErrCodeEnum)state;
						this.ArrInst[m+1].AccSteps = this.ArrInst[m].AccSteps+this.ArrInst[m].Steps;  
					}  
				}
				else if(this.ArrInst.Count < this.ArrInstList.Length+1)
				{
					// Added lines: with 10 lines, 8 entries and caret row 6, the start row is 3.
					// Blank entries are inserted after it until there are 11 entries. Rows 3 to 6
					// are recompiled, then offsets ripple to the end.
					NewStepsCount = RowIndex - NewStepsCount;
					if(NewStepsCount<0)
					{
						NewStepsCount = 0;
					}
					while(this.ArrInst.Count <= ArrInstList.Length)
					{
						ArrInst.Insert(NewStepsCount+1,new InstInfo());
					}
					for(m = NewStepsCount;m<RowIndex+1;m++)
					{
						instText = ArrInstList[m];
						this.ArrInst[m].Steps = DllFunc.OneCmd2Obj(ref instText,out state);
						if(state != 0)
						{
							state2 = state;
						}
                        if(this.ArrInst[m].Steps==0)
                        {
                            instText = ArrInstList[m];
                        }
						this.ArrInst[m].strInst = instText; // RowIndex 行修改后, RowIndex-1 行 只有一个一个字母，不完全却依然编辑成功，所以需要刷新上一行指令的正确性状态
						this.ArrInst[m].Err = (ErrCodeEnum)state;
						this.ArrInst[m+1].AccSteps = this.ArrInst[m].AccSteps+this.ArrInst[m].Steps;  
					}  
					for(m = RowIndex+1;m<this.ArrInstList.Length;m++)
					{
						this.ArrInst[m+1].AccSteps = this.ArrInst[m].AccSteps+this.ArrInst[m].Steps;  
					}
				}
			}
		//--------------------------------------	将输入的编辑行显示在编辑框中	Start----------------------------------------------------------------------------//
			// 显示新的指令行
			this.ArrInstList.CopyTo(txtInstList.Lines, 0);
			// Restores the caret saved before the lines were processed.
			txtInstList.SelectionStart = SrartCursor;
		//--------------------------------------	将输入的编辑行显示在编辑框中	Stop----------------------------------------------------------------------------//
			return (ErrCodeEnum)state2;
		}
		
		#endregion

        #region 检查整个指令编辑区域的指令正确性
        /// <summary>
        /// n：判断指令编辑器区域的指令是否都是正确
        /// </summary>
        /// <param name="ErrArr"></param>
		public ErrCodeEnum CheckAllInstListErr(List<ErrInstInfo> ErrArr)
		{
			int j;
			ErrCodeEnum allstate = ErrCodeEnum.OK;
			ErrInstInfo OneErr;
			// The trailing entry is included. Records are appended to `ErrArr`, which is not
			// cleared first.
			for(j=0;j<ArrInst.Count;j++)
			{
				if((ushort)ArrInst[j].Err != 0)
				{
					OneErr.RowIndex = j;
					OneErr.AccSteps = ArrInst[j].AccSteps;
					OneErr.Err = ArrInst[j].Err;
					ErrArr.Add(OneErr);
					allstate = ErrCodeEnum.AllInstListCheck;
				}
			}
			return allstate;
		}
        #endregion

        #region 是否存在指令串
        /// <summary>
        /// 是否存在指令串
        /// </summary>
        /// <param name="inststr"></param>
        /// <returns></returns>
        public static bool IsExistInst(string inststr)
        {
            // Returns true only if some line still has text after trimming.
            string[] instArr = GetInstListArr(inststr);
            if (instArr.Length==0)           
            {
                return false;
            }
            else
            {
                bool bhasvalue = false;
                for (int i = 0; i < instArr.Length; i++)
                {
                    if (instArr[i] != "")
                    {
                        bhasvalue = true;
                        break;
                    }
                }

                if (!bhasvalue)
                {
                    return false;
                }
                return true;
            }
        }
        #endregion

        #region 获得指令串各行的数组
        /// <summary>
        /// 获得指令串各行的数组
        /// </summary>
        /// <param name="inststr"></param>
        /// <returns></returns>
        public static string[] GetInstListArr(string inststr)
        {
            // The text is split on CRLF, or LF as Mono's text box ends its lines. Empty entries are
            // removed before trimming, so whitespace-only lines survive as "".
            string[] inststrArr = inststr.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < inststrArr.Length; i++)
            {
                inststrArr[i] = inststrArr[i].Trim();
            }
            return inststrArr;
        }
        #endregion


        #region 检查所有的指令是否符合需求
        /// <summary>
        /// 检查所有的指令是否符合需求
        /// </summary>
        /// <param name="InstList"></param>
        /// <param name="IsCheckSBlockInstList"></param>
        /// <returns></returns>
        public static ErrCodeEnum CheckAllInstListIsPermit(string InstList, bool IsCheckSBlockInstList,out string ErrInfo)
        {
            // `SBlock` rules apply when checking an S-block list, and `Main` rules otherwise.
            DllFunc.CheckInstCondition chetype;
            if (IsCheckSBlockInstList)
            {
                chetype = DllFunc.CheckInstCondition.SBlock;
            }
            else
            {
                chetype = DllFunc.CheckInstCondition.Main;
            }
             

            string[] instArr = GetInstListArr(InstList);
            ErrCodeEnum error = ErrCodeEnum.OK;

            LadNode node = new LadNode("");

            bool isOk = true;
            ErrInfo = "";
            string errTemp = "";
            for (int i = 0; i < instArr.Length; i++)
            {
                // Each line is parsed by `LadNode` first; only lines that parse are passed to
                // `CheckInstIsPermit`.
                error = node.EditLadNode(instArr[i]);
                if ( error== ErrCodeEnum.OK)
                {
                    isOk = DllFunc.CheckInstIsPermit(instArr[i], chetype, out errTemp);
                }
                else
                {
                    errTemp = PeltaRo.XCPApp.Common.MultiLanguage.ErrString(error);
                    isOk = false;
                }
                if (!isOk)
                {
                    error = ErrCodeEnum.AllInstListCheck;
                    // Stops at the first failing line. The reported row is zero-based and followed
                    // by the line and its reason. Empty input returns OK with `ErrInfo` "".
                    ErrInfo = string.Format("{0} {1}:{2}\r\n{3}", MultiLanguage.LangUtility.Row, i, instArr[i], errTemp);
                    break;
                }
            }

            return error;

        }
        #endregion


		#region 指令串转梯形图

        public static ErrInstInfo InstListToLad(string InstStr, Lad mLad)
        {
            int state;
            int rowCount = 0;

            ErrInstInfo ErrInst;
            ErrInst = new ErrInstInfo();
            // The ladder is reset to 5000 rows before any check, so empty text leaves an empty
            // ladder and a default error record.
            mLad.ReNewForDll(5000);
            if (InstStr == "") // 如果编辑器里面指令内容为空，直接跳出
            {
                return ErrInst;
            }
            //       1.写入到临时文件夹TmpInstList.txt
            //       2.指令文件转梯形图
            System.IO.File.WriteAllText(PeltaRo.XCPApp.Common.Utility.Path_TmpInstFile, InstStr, Encoding.Default);


            if (DllFunc.translad(PeltaRo.XCPApp.Common.Utility.Path_TmpInstFile, mLad.LadNodes, ref rowCount, out ErrInst.RowIndex, out state) == -1)
            {
                // A failure that reports state 0 is recorded as `App_File_Folder`.
                if ((ushort)state == 0)
                {
                    ErrInst.Err = ErrCodeEnum.App_File_Folder;
                }
                else
                {
                    ErrInst.Err = (ErrCodeEnum)state;
                }
                ErrInst.AccSteps = 0;
                return ErrInst;

            }
            else
            {
                // The ladder holds `rowCount` + 1 rows; 4999 gives 5000, which fits. Beyond that,
                // `RowCount` is left unchanged and `RowCountMax` is reported at row `rowCount`.
                if (rowCount + 1 <= 5000)
                {
                    mLad.RowCount = rowCount + 1;
                }
                else
                {
                    ErrInst.RowIndex = rowCount;
                    ErrInst.Err = ErrCodeEnum.RowCountMax;
                }
            }
            return ErrInst;
        }

        /// <summary>
        /// 功能：	指令串转梯形图
		///	参数：	mLad: 需要转换的梯形图
		///			ErrArr:错误协助信息
		/// 返回：	转换是否成功
		/// </summary>
		/// <param name="mLad"></param>
		/// <param name="ErrArr"></param>
		/// <returns></returns>
		public bool InstListToLad(Lad mLad,List<ErrInstInfo> ErrArr)
		{			
            // 0 检查指令有效性
            if ((ushort)CheckAllInstListErr(ErrArr) != 0)
            {
                return false;
            }
 
            //   1.得到当前指令编辑器的文字
            string mInstStr = this.txtInstList.Text;
            // Converts the whole editor text; a conversion failure is added to `ErrArr` as one
            // more record.
            ErrInstInfo ErrInst1 = InstListToLad(mInstStr, mLad);
            if ((ushort)ErrInst1.Err == 0)
            {
                return true;
            }
            else
            {
                ErrArr.Add(ErrInst1);
                return false;
            }
		}
  #endregion

		///<summary>
		/// 描述：编译指令
		///</summary>
		public ErrCodeEnum CreateInternalCode(List<ErrInstInfo> ErrArr)
		{
			int state; 
			string fpath;
			ErrInstInfo OneErr;

			OneErr = new ErrInstInfo();
            fpath = PeltaRo.XCPApp.Common.Utility.Path_TmpInstFile;    

			System.IO.File.WriteAllText(fpath,txtInstList.Text,Encoding.Default);

			// A return of 0 means the list compiled, and the result of `Internal_Save` with the
			// PLC's download info is returned. Otherwise one record is added carrying the step
			// position and code from `ListToI`, with `RowIndex` left at its default.
			if(DllFunc.ListToI(fpath,out OneErr.AccSteps,out state) == 0)
			{
                return DllFunc.Internal_Save(thisPLC.Info.GetDownloadInfo());       
			}
			else
			{
				OneErr.Err = (ErrCodeEnum)state;
				ErrArr.Add(OneErr);
				return ErrCodeEnum.LadToInternal;
			}
		}
	} // end Class
} // end namespace
