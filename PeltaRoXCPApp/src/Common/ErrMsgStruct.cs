using System;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.Common
{
    #region 检测信息
    /// <summary>
    /// 错误检测信息
    /// </summary>
    public struct ErrMsgStruct
    {
        /// <summary>
        /// 错误级别，0为错误，1为警告
        /// </summary>
        public ErrRankEnum ErrRank;

        /// <summary>
        /// 错误信息
        /// </summary>
        public string Info;

        /// <summary>
        /// 发生错误的工程
        /// </summary>
        public string PrjInfo;

        /// <summary>
        /// 发生错误的程序块，-1为总的变量，-2为按键事件检查
        /// </summary>
        public int Lad_InstList;

        /// <summary>
        /// 发生错误的行，-1为非指令错误
        /// </summary>
        public int RowIndex;

        /// <summary>
        /// 发生错误的列，-1为非指令错误
        /// </summary>
        public int ColIndex;

        /// <summary>
        /// 发生错误的类对象
        /// </summary>
        public Object errCls;

        /// <summary>
        /// 初始化错误信息
        /// </summary>
        /// <param name="Err">错误信息</param>
        /// <param name="mErrRank">错误级别</param>
        /// <param name="ErrCode">错误号</param>
        /// <param name="mPrjInfo">错误工程</param>
        /// <param name="mLad_InstList">错误梯形块</param>
        /// <param name="mRowIndex">错误行</param>
        /// <param name="mColIndex">错误列</param>
        /// <param name="mErrCls">错误对象</param>
        /// <returns>非空true</returns>
        public static bool InitErrMsg(out ErrMsgStruct Err, ErrRankEnum mErrRank, ErrCodeEnum ErrCode, string mPrjInfo, int mLad_InstList, int mRowIndex, int mColIndex, Object mErrCls)
        {
            // The code is first turned into localized text, so an error code whose text comes back
            // empty yields no message and false.
            return InitErrMsg(out Err, mErrRank, MultiLanguage.ErrString(ErrCode), mPrjInfo, mLad_InstList, mRowIndex, mColIndex, mErrCls);
        }

        /// <summary>
        /// 初始化错误信息
        /// </summary>
        /// <param name="Err">错误信息</param>
        /// <param name="mErrRank">错误级别</param>
        /// <param name="strErr">错误信息</param>
        /// <param name="mPrjInfo">错误工程</param>
        /// <param name="mLad_InstList">错误梯形块</param>
        /// <param name="mRowIndex">错误行</param>
        /// <param name="mColIndex">错误列</param>
        /// <param name="mErrCls">错误对象</param>
        /// <returns>非空true</returns>
        public static bool InitErrMsg(out ErrMsgStruct Err, ErrRankEnum mErrRank, string strErr, string mPrjInfo, int mLad_InstList, int mRowIndex, int mColIndex, Object mErrCls)
        {
            // Only the exact empty string fails this test; null passes, and the message is then
            // stored with a null Info.
            if (strErr != "")
            {
                // Each field is set one by one, and every field must be written before returning,
                // as the struct is an out parameter.
                Err.ErrRank = mErrRank;
                Err.Info = strErr;
                Err.PrjInfo = mPrjInfo;
                Err.Lad_InstList = mLad_InstList;
                Err.RowIndex = mRowIndex;
                Err.ColIndex = mColIndex;
                Err.errCls = mErrCls;

                return true;
            }
            else
            {
                // An out parameter must be assigned on every path, so the failing branch still
                // hands back a default value, with all fields zero or null.
                Err = new ErrMsgStruct();

                return false;
            }
        }

    }
    #endregion
}
