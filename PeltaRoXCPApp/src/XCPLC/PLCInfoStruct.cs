/*
 * Holds the project properties shown when a project is viewed. GetDownloadInfo packs the name and
 * download comment into the download descriptor block. SetDownloadInfo unpacks such a block read
 * back from the PLC, renaming the PLC's project tree node and updating the download comment.
 */
using System;
using System.Text;
using PeltaRo.XCPApp.WinForms;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// 工程属性，用于在查看工程文件时显示
    /// </summary>
    [Serializable]
    public struct PLCInfoStruct
    {
        /// <summary>
        /// 在0.252 1)新增，用于表示下载包
        /// DownChunk.Descriptor
        /// </summary>
        private const byte DownInfoVer = 0x1;


        #region 以下在0.136 整体替代PLCStruct的部分
        /// <summary>
        /// 工程名，PLC监控页、工程查看页显示
        /// 保存模式，新建页面显示
        /// 创建日期，创建日期，合并文件后保存工程，创建日期会自动更新，反之会把原文件创建日期赋于合并文件后保存文件!!0.25(1)
        /// 下载注释，PLC监控页、工程查看页显示
        /// 该工程的注释，在PLC监控页面和工程查看页面显示(暂时未处理)
        /// </summary>
        public string Name;
        public DateTime CreateDate;
        public string DComment;
        public string Comment;
        public SaveModeEnum SaveMode;


        /// <summary>
        /// 在0.252 1)新增，用于表示下载包
        /// DownChunk.Descriptor，下载时获取下载块
        /// </summary>
        /// <returns></returns>
        public byte[] GetDownloadInfo()
        {
            // Layout: a version byte, a 0x01 byte, then UTF-16 text Name#$DComment with spaces
            // removed from the comment. For example, Name "ab" and DComment "x y" give "ab#$xy",
            // which is 12 bytes, 14 in all.
            byte[] bName = Encoding.Unicode.GetBytes(Name + "#$" + DComment.Replace(" ",""));
            byte[] data = new byte[bName.Length + 2];
            data[0] = DownInfoVer;
            data[1] = 0x01;//剩余无用
            Array.Copy(bName, 0, data, 2, bName.Length);
            if (data.Length > 65535)
            {
                Array.Resize(ref data, 65535);
            }
            return data;
        }
        /// <summary>
        /// 在0.252 1)新增，用于表示下载包。下载时设置下载下来的信息
        ///     第一次下载PLCStruct.DownLoadComment=PLCNname#$/,下载完成显示工程名和空注释。
        ///     用于PLC已下载过，重新写工程时，读取昨次下载版本，可用于上传与重新下载的比较，让用户决定重新下载否
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool SetDownloadInfo(PLC mPLC,byte[] data)
        {
            bool ret = false;
            if (data.Length > 2)
            {
                // Decoding skips the two header bytes and splits on #$, dropping empty pieces. The
                // first piece renames the PLC tree node and the second becomes DComment.
                string s = Encoding.Unicode.GetString(data, 2, data.Length - 2);
                string[] sArr = s.Split(new string[] { "#$" }, StringSplitOptions.RemoveEmptyEntries);
                if (sArr.Length > 0)
                    PrjTreeForm.GetInstance(false).ChangeTreeNodePLCName(mPLC, sArr[0]);
                if (sArr.Length > 1)
                {
                    // This assigns to this struct instance, so callers must call the method on the
                    // stored value, not on a copy.
                    DComment = sArr[1];
                    mPLC.SetPLCCommentFrm.SetDComment();
                }
                return true;
            }
            return ret;
        }
        #endregion
    }
}
