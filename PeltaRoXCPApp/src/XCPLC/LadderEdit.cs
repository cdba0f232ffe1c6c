/*
 * Holds the serializable side data of the ladder editor. LadNodeExtendData keeps an instruction's
 * text and parses it into a LadNode on demand. LadNodeOpdExpandData holds one operand's register
 * or coil arrays and can resize and deep-copy them. SeriableLadDataExtend writes the PLC's
 * extension zone list to an XMD file in the project's save folder and loads it back.
 */
using System;
using System.IO;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections.Generic;

using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC
{
	//以下为位置0:类LadNodeExtendData:1梯形图的逻辑运算文本存取结构
	[Serializable]
	public class LadNodeExtendData
	{
		/// <summary>
		/// Starts as an empty string, so Operator and parsing work on a new instance without a null
		/// check.
		/// </summary>
		public string InstStr = "";

		public string Operator
		{
			get
			{
				// A space is searched first and a tab only when there is no space, so for "MOV\tD0
				// D1" the result is "MOV\tD0"; text with neither returns whole.
				int OperatorEndIndex = InstStr.IndexOf(' ', 0);
				if (OperatorEndIndex < 0)
					OperatorEndIndex = InstStr.IndexOf('\t', 0);
				if (OperatorEndIndex > -1)
					return InstStr.Substring(0, OperatorEndIndex);
				else
					return InstStr;
			}
		}
		
		/// <summary>
		/// 将文本数据转换成操作方式数据
		/// </summary>
		/// <returns></returns>
		public LadNode GetLadNode()
		{
			// The error code from EditLadNode is dropped here; IsError runs the same parse and
			// returns it.
			LadNode Ladnode = new LadNode("");
			Ladnode.EditLadNode(InstStr);
			return Ladnode;
		}

		//判断编辑是否正确
		public ErrCodeEnum IsError()
		{
			LadNode Ladnode = new LadNode("");
			return Ladnode.EditLadNode(InstStr);//判断输入是否正确
		}

		//得到扩展指令的所有操作数的字符串， "BB"表示二个操作都为字类型
		public string GetInstOpdType()
		{
			LadNode Ladnode = this.GetLadNode();
			string tmpStr = "";
			// Joins each operand's isWord value in operand order.
			for (int i = 0; i < Ladnode.OperandCodeNum; i++)
				tmpStr += Ladnode.OperandCode[i].isWord;

			return tmpStr;
		}
	}

	//以下为位置1:类LadNodeOpdExpandData:二进制运行的梯形图数组中逻辑文本指令输入存取结构
	//每条逻辑指令的每个操作数的扩展数据，都由此来保存或传送

	/// <summary>
	/// 梯形图编辑中的扩展数据
	/// </summary>
	[Serializable]
	public struct LadNodeOpdExpandData
	{
		public int OperandIndex;
		public short[] RegData;
		public bool[] CoilData;
	
		//指令判定，有此必设
		//扩展数据的操作数索引
		public LadNodeOpdExpandData(int Index,int RegNum,int CoilNum)
		{
			this.OperandIndex = Index;
			//并不是必需要给出大小，而是对其进行判断，有无扩展数据,由逻辑指令类型决定
			if (RegNum == 0)
				this.RegData = null;
			else
				this.RegData = new short[RegNum];

			if (CoilNum == 0)
				this.CoilData = null;
			else
				this.CoilData = new bool[CoilNum];
		}

		//当操作数数目类型改变式，扩展数据大小要改变
		public static LadNodeOpdExpandData NewSize(LadNodeOpdExpandData tmp,int Num)
		{
			// Only one array is resized, and coils win if both exist; the shorter length is
			// copied, so 5 coils resized to 3 keep the first 3, and resized to 8 add 3 false
			// entries. If both arrays are null, the value comes back unchanged. A negative Num
			// throws OverflowException.
			int i;
			if (tmp.CoilData != null)
			{
				bool[] oldbool = new bool[Num];//定义新区域
				if (tmp.CoilData.Length < Num)
					i = tmp.CoilData.Length;
				else
					i = Num;
				Array.Copy(tmp.CoilData, oldbool, i);
				tmp.CoilData = oldbool;
			}
			else if (tmp.RegData != null)
			{
				short[] oldshort = new short[Num];//定义新区域
				if (tmp.RegData.Length < Num)
					i = tmp.RegData.Length;
				else
					i = Num;
				Array.Copy(tmp.RegData, oldshort, i);
				tmp.RegData = oldshort;
			}
			return tmp;
		}

		public LadNodeOpdExpandData Copy()
		{
			// New arrays are made so the copy and the source never share storage; a null array
			// stays null.
			LadNodeOpdExpandData tmp = new LadNodeOpdExpandData();
			tmp.OperandIndex = this.OperandIndex;
			if(this.RegData != null)
			{
				tmp.RegData = new short[this.RegData.Length];
				Array.Copy(this.RegData,tmp.RegData,this.RegData.Length);
			}
			if(this.CoilData != null)
			{
				tmp.CoilData = new bool[this.CoilData.Length];
				Array.Copy(this.CoilData,tmp.CoilData,this.CoilData.Length);
			}
			return tmp;
		}
		
	}

	//以下为位置4:类SeriableLadDataExtend:序列化的LadDataExtend数据

	/// <summary>
	/// 序列化的LadDataExtend数据
	/// </summary>
	[Serializable]
	public struct SeriableLadDataExtend
	{
		public const int CurVersion = 1;//文件的最新版本

		public int Version;
		public List<InstDataZone> InstDataZoneList;
	

		public ErrCodeEnum WriteToFile(PLC mPLC, bool IsBinXML)
		{
			// Trimming runs before the list is taken, so the file holds the trimmed list, and the
			// list is the same object the PLC uses.
			Version = 1;//当前版本为1

			mPLC.XCLad.DataExtend.TrimExtendData();
			InstDataZoneList = mPLC.XCLad.DataExtend.InstDataZoneList;

			string path = Utility.Path_SaveZipFolder + mPLC.Info.Name + @"\LadDataExtend.XMD";

			if (Utility.WriteObjectToXMLFile(this, path, IsBinXML))
				return ErrCodeEnum.OK;
			else
				return ErrCodeEnum.SaveLadDataExtend;
		}
		public ErrCodeEnum ReadFromFile(PLC mPLC, bool IsBinXML)
		{
			string path = Utility.Path_SaveZipFolder + mPLC.Info.Name + @"\LadDataExtend.XMD";

			// A missing file counts as success and leaves the PLC data unchanged.
			if ( !File.Exists(path) )
				return ErrCodeEnum.OK;//今后对文件的容错，这个文件本来就可以不存在（旧版本工程文件没有改文件）
										//以下为当工程文件解析出来之后，将LadDataExtend数据重新加载进去	
			object obj = this;
			SeriableLadDataExtend t;
			bool bRet = Utility.ReadObjectFromXMLFile(ref obj, path, IsBinXML);
			if ( bRet )
			{
				t = (SeriableLadDataExtend)obj;
				mPLC.XCLad.DataExtend.InstDataZoneList = t.InstDataZoneList;
				mPLC.XCLad.DataExtend.TrimExtendData();
			}
			else
				return ErrCodeEnum.OpenLadDataExtend;

			// Reports how the file version compares with CurVersion only after a successful load.
			Utility.AddMsg(Utility.DecideVersion(t.Version, CurVersion));


			return ErrCodeEnum.OK;
		}
	}
}
