/*
 * Builds the initial four-slot buffer of BDDataStruct entries, each with a visibility flag, an
 * address and a short array, so later code has filled Data arrays to compare against.
 */
using System;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    ///  自己定义的
    /// </summary>
    [Serializable]
    public struct BDDataStruct
    {
        public bool Visible;
        public int Addr;//-1表示没有地址。有些模块在插入时自动分配，可以解析Data数据获得（如AD0821的4个地址)
        public short[] Data;


        /// <summary>
        /// 初始化旧缓冲区，为了初始化Data使用.
        /// 并将visible初始为false
        /// </summary>
        public static BDDataStruct[] InitOldBuffer()
        {
            // Elements are set through the array index, so each struct is changed in place. Slot 1
            // gets two shorts and the other slots get one.
            BDDataStruct[] datas = new BDDataStruct[4];
            datas[0].Data = new short[1];
            datas[1].Data = new short[2];
            datas[2].Data = new short[1];
            datas[3].Data = new short[1];

            for (int n = 0; n < 4; n++)
            {
                datas[n].Addr = 26930;
                datas[n].Visible = false;
            }
            return datas;
        }
    }
}
