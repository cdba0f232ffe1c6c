/*
 * Talks to a PLC over Modbus and builds, downloads and uploads its program and user data. Typed
 * read and write helpers convert .NET values to and from the byte order used on the wire, and
 * every higher-level operation is built on them. A download runs CreateDownloadFiles, which checks
 * the model and firmware, stops a running PLC, handles the password lock, compiles through DllFunc
 * into files under the Utility paths and fits them to the user space. DownLoadFile then sends
 * those files by number in a fixed order. Values read from the PLC are kept in SpecReg, and later
 * steps depend on them being read first. The firmware version constants decide which files and
 * features take part.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.XCPLC.FuncB;

namespace PeltaRo.XCPApp.Communication
{
	/// <summary>
	/// Each instance wraps one PLC and owns a Modbus object built from that same PLC. Operations
	/// run in a row on the caller's thread. Only the timeout changes in GetPLCStatus and WriteFile
	/// take Modbus.LockObject.
	/// </summary>
	public class PLCComms
	{
		#region 内部PLC信息交换表定义
		public enum InternalInfoTypeEnum : byte { PLCInfo = 1, };

		/// <summary>
		/// The numeric values are the file numbers sent to the PLC. WriteFile casts them for
		/// ModbusWriteFile. ReadInternalCode and ReadFuncBaseTbl_ObjBaseTbl use the literals 1, 3,
		/// 7 and 8, which match ProjectHead, InternalCode, FuncBaseTbl and ObjBaseTbl.
		/// </summary>
		public enum FileNumEnum : int
		{
			ProjectHead = 1,
			ConfigFile = 2,
			InternalCode = 3,
			ExeCode = 4,
			Funcb = 5,
			InterruptFile = 6,
			FuncBaseTbl = 7,
			ObjBaseTbl = 8,
			TGFile = 9,
			SBlocksFile = 10,
		}
		#endregion

		#region 唯一的函数库定义
		/// <summary>
		/// Each constant is the lowest CurSysFWVerNo at which a feature applies. Code tests it with
		/// &lt; or &gt;=. For example, firmware 29 gets the TG file (28) but not SBlocks (30), and
		/// it uses the 32-byte project head.
		/// </summary>
		public const short FuncB_SysFWVerNo = 13;
		public const short TGFile_SysFWVerNo = 28;
		public const short ShopMode_SysFWVerNo = 28;
		public const short SBlocks_SysFWVerNo = 30;
		public const short SerialInfoChange_SysFWVerNo = 30;
		public const short PswLevel_SysFWVerNo = 32;
		public const short SuitToolVer_SysFWVerNo = 35;
		public const short IsNeedSysfuncbList_SysFWVerNo = 37;
		#endregion

		#region 结构定义
		/// <summary>
		/// CreateExeCode fills ExeCodeAddr and ParamsAddr before it calls the DLL.
		/// </summary>
		public struct DownloadInfoStruct
		{
			public uint ExeCodeAddr;
			public uint ParamsAddr;
			/// <summary>
			/// The length is read from the file on disk at each access, so it follows the current
			/// ExeCode file. FileInfo.Length throws if that file does not exist yet.
			/// </summary>
			public int ExeCodeLen
			{
				get
				{
					FileInfo thisFile = new FileInfo(Utility.Path_ExeCode);
					return (int)thisFile.Length;
				}
			}
		}
		#endregion

		/// <summary>
		/// Holds the localized texts for the progress captions, prompts and size report shown by
		/// this class.
		/// </summary>
		private static MultiLanguage.LangPLCCommsStruct Lang = MultiLanguage.LangPLCComms;

		public PLCComms( PLC mPLC )
		{
			thisPLC = mPLC;
			Modbus = new Modbus( mPLC );
		}

		public DownloadInfoStruct DownloadInfo;
		private PLC thisPLC;
		private Modbus Modbus;
		/// <summary>
		/// Set to true only while the string-returning CreateDownloadFiles wrapper runs. When it is
		/// set, old firmware without FuncB support gets empty FuncB files, and CreateProjectHead
		/// also calls SaveProjectFile. Direct calls to the worker overload skip both.
		/// </summary>
		private bool IsDownload_Export;
		/// <summary>
		/// Set back to true at the start of each long upload or download. The user-data loops
		/// return Cancel as soon as they find it false.
		/// </summary>
		public bool IsContinue = true;
		/// <summary>
		/// Holds values read from the PLC: status, lock sign, addresses, sizes, table lengths,
		/// record length and cipher code. Several steps read fields that earlier steps filled.
		/// </summary>
		public SpecRegStruct SpecReg = new SpecRegStruct();

		/// <summary>
		/// After a successful switch to Run, the first run that follows a SourceCode download also
		/// turns on ladder monitoring. The flag is cleared at once, so this happens only once per
		/// download.
		/// </summary>
		public ErrCodeEnum RunPLC()
		{
			ErrCodeEnum E = SwitchPLCMode( PLCStatusEnum.Run );
			if (E == ErrCodeEnum.OK && IsSuggestMoniLad )
			{
				if( thisPLC.XCLad.IsMonitor == false )
				{
					thisPLC.XCLad.IsMonitor = true;
				}
				IsSuggestMoniLad = false;
			}
			return E;

		}
		public ErrCodeEnum StopPLC()
		{
			return SwitchPLCMode( PLCStatusEnum.Stop );
		}
		public ErrCodeEnum SwitchOnlineMode()
		{
			return SwitchPLCMode( PLCStatusEnum.DownloadOnline );
		}


		/// <summary>
		/// Set by DownLoadFile when it succeeds in SourceCode save mode. Read and cleared by
		/// RunPLC.
		/// </summary>
		private bool IsSuggestMoniLad = false;
		/// <summary>
		/// Writes the mode value, then reads the status up to three times, with a 750 ms pause
		/// after each failed read. A mismatch between the status read and the requested mode, or a
		/// failed write, gives the mode-specific error. For example, asking for Stop while the PLC
		/// still reports Run gives PLCStop. If all three reads fail, the transport error from
		/// GetPLCStatus is returned instead.
		/// </summary>
		private ErrCodeEnum SwitchPLCMode( PLCStatusEnum SwitchMode )
		{
			ErrCodeEnum ExpectedError;
			if (SwitchMode == PLCStatusEnum.Run ) ExpectedError = ErrCodeEnum.PLCRun;
			else if (SwitchMode == PLCStatusEnum.Stop ) ExpectedError = ErrCodeEnum.PLCStop;
			else ExpectedError = ErrCodeEnum.PLCDownloadOnline;

			// The enum's numeric value is sent as one big-endian register.
			ErrCodeEnum E = WritePLCReg(0x4428, (Int16)SwitchMode );
			if (E == ErrCodeEnum.OK)
			{
				int i = 0;
				do
				{
					E = GetPLCStatus();
					if( E != ErrCodeEnum.OK )
						Thread.Sleep(750);
					i++;
				} while (i < 3 && E != ErrCodeEnum.OK);
				if ( E == ErrCodeEnum.OK && SpecReg.PLCStatus != SwitchMode )
					return ExpectedError;
				return E;
			}
			return ExpectedError;
		}
		/// <summary>
		/// Polls with fewer retries (2) and short timeouts inside the Modbus lock. Ports whose name
		/// starts with "COM" get 100/60, and others get 200/120. The auto timeout and 3 retries are
		/// restored before the lock is released. A failed read makes the status Offline and resets
		/// the record length to 64.
		/// </summary>
		public ErrCodeEnum GetPLCStatus()
		{
			Int16 Val;
			PLCStatusEnum PLCStatus = PLCStatusEnum.Offline;
			ErrCodeEnum E;
			lock( Modbus.LockObject )
			{
                Modbus.Retrytimes = 2;  

				if( ComPort.GetPortName().Substring(0,3)=="COM" )
					ComPort.SetTimeout( 100, 60 );
				else ComPort.SetTimeout( 200, 120 );
				E = ReadPLCReg( 0x4400, out Val );
				ComPort.SetAutoTimeout();

				Modbus.Retrytimes = 3;  
			}
			if (E == ErrCodeEnum.OK)
			{
				// Status values above DownloadOnline are reported as Offline.
				if (Val <= (short)PLCStatusEnum.DownloadOnline)
					PLCStatus = (PLCStatusEnum)Val;
			}
			else
			{
				// After a failed read, the next file transfer starts again at 64-byte records and
				// asks for the length again.
				SetOneRecLen(64, true);
			}
			if (SpecReg.PLCStatus != PLCStatus)
				SpecReg.PLCStatus = PLCStatus;
			return E;
		}

		public ErrCodeEnum InitializePLC()
		{
			return WritePLCCoil( 0x601E, true );
		}

		public ErrCodeEnum ForbidAllOutput( bool val )
		{
			return WritePLCCoil( 0x6022, val );
		}

		#region ReadPLC
		/// <summary>
		/// Any nonzero first byte reads as true. Val stays false when the read fails.
		/// </summary>
		public ErrCodeEnum ReadPLCCoil( int FstCoilAddr, out bool Val )
		{
			byte[] Buffer;
			ErrCodeEnum E = Modbus.ModbusReadCoil( FstCoilAddr, 1, out Buffer );
			Val = false;
			if (E == ErrCodeEnum.OK)
				if( Buffer[0] != 0 )
					Val = true;
			return E;
		}

		/// <summary>
		/// The 16 coils come back packed, with coils 0–7 in Buffer[0]. Buffer {0x01, 0x80} gives
		/// 0x8001, which is -32767 as Int16.
		/// </summary>
		public ErrCodeEnum ReadPLCCoil( int FstCoilAddr, out Int16 Val )
		{
			byte[] Buffer;
			ErrCodeEnum E = Modbus.ModbusReadCoil( FstCoilAddr, 16, out Buffer );
			Val = (Int16)(( ( Buffer[1] ) << 8 ) | ( Buffer[0] ));
			return E;
		}

		/// <summary>
		/// Packs 32 coils through BitConverter, so the byte order is the machine's, little-endian
		/// on x86. Coil 0 is bit 0 of the result.
		/// </summary>
		public ErrCodeEnum ReadPLCCoil( int FstCoilAddr, out Int32 Val )
		{
			byte[] Buffer;
			ErrCodeEnum E = Modbus.ModbusReadCoil( FstCoilAddr, 32, out Buffer );
			Val = BitConverter.ToInt32( Buffer, 0 );
			return E;
		}

		public ErrCodeEnum ReadPLCCoil( int FstCoilAddr, int CoilNum, out byte[] Val )
		{
			return Modbus.ModbusReadCoil( FstCoilAddr, CoilNum, out Val );
		}

		/// <summary>
		/// On failure, Dev is still set to a default DeviceInfo, so callers always get an object.
		/// </summary>
		public ErrCodeEnum ReadDeviceID( out CustomProtocol.DeviceInfo Dev )
		{
			byte[] Buffer;
			ErrCodeEnum E = Modbus.ModbusReadDeviceID( out Buffer );
			if (E == ErrCodeEnum.OK)
			{
				Dev = CustomProtocol.DeviceInfo.Parse( Buffer );
			}
			else
			{
				Dev = new CustomProtocol.DeviceInfo();
			}
			return E;
		}

		/// <summary>
		/// Splits the monitor requests into batches that Modbus.CheckSendRecvBuf accepts. Each
		/// round adds entries in list order until one does not fit, then reads the whole batch with
		/// one ModbusShopReadRec. Entries that were read are removed from the caller's MoniCommLst,
		/// and their values are added to MoniCommValLst. The loop ends when nothing fits or the
		/// list is empty, which returns OK. It also ends on a read error, which returns that error
		/// and leaves the unread entries in MoniCommLst.
		/// </summary>
		public ErrCodeEnum ReadShopMode( List<MonitorCommStruct> MoniCommLst, out List<MoniCommValStruct> MoniCommValLst )
		{
			Modbus.ShopReadStruct Data = new Modbus.ShopReadStruct();
			ErrCodeEnum E = ErrCodeEnum.OK;

			MoniCommValLst = new List<MoniCommValStruct>();

			List<Modbus.ShopReadStruct> WordList = new List<Modbus.ShopReadStruct>();
			List<Modbus.ShopReadStruct> BitList = new List<Modbus.ShopReadStruct>();
			List<int> FoundList = new List<int>();

			bool IsFound = true;
			while (IsFound)
			{
				WordList.Clear();
				BitList.Clear();
				FoundList.Clear();
				for( int i = 0; i < MoniCommLst.Count; i++ )
				{
					MonitorCommStruct mNode = MoniCommLst[i];
					Data.Count = mNode.Count;
					Data.FstAddr = mNode.FirstAddr;
					Data.IsBit = mNode.Bit_Word;
					Data.WordArr = new short[ Data.Count ];
					Data.BitArr = new BitArray( Data.Count );
					if(Data.IsBit)
					{
						BitList.Add(Data);
						// The entry is added first and then checked. If the batch would be too
						// large, the entry is removed and stays in MoniCommLst for the next round.
						if(Modbus.CheckSendRecvBuf(WordList,BitList) == false)
						{
							BitList.RemoveAt(BitList.Count-1);
							break;
						}
					}
					else
					{
						WordList.Add(Data);
						if (Modbus.CheckSendRecvBuf(WordList, BitList) == false)
						{
							WordList.RemoveAt(WordList.Count - 1);
							break;
						}
					}
					// FoundList records the index in MoniCommLst of each entry that was accepted,
					// in ascending order.
					FoundList.Add( i );
				}
				if (WordList.Count == 0 && BitList.Count == 0)
				{
					IsFound = false;
				}
				else
				{
					E = Modbus.ModbusShopReadRec(WordList,BitList);
					if (E == ErrCodeEnum.OK)
					{
						// Walks backwards so that RemoveAt on higher indexes does not shift the
						// lower ones still to be removed. The bit and word cursors also count
						// down, because each list kept the order in which entries were added. For
						// FoundList {0,1,2} holding word, bit, word: i=2 takes WordList[1], i=1
						// takes BitList[0] and i=0 takes WordList[0].
						int iBitList = BitList.Count - 1;
						int iWordList = WordList.Count - 1;
						for (int i = FoundList.Count - 1; i >= 0; i--)
						{
							MoniCommValStruct mNode;
							mNode = new MoniCommValStruct();
							mNode.MoniComm = MoniCommLst[ FoundList[i] ];
							if (mNode.MoniComm.Bit_Word)
							{
								mNode.bitArr = BitList[iBitList--].BitArr;
							}
							else
							{
								mNode.WordArr = WordList[iWordList--].WordArr;
							}
							MoniCommValLst.Add( mNode );
							MoniCommLst.RemoveAt( FoundList[i] );
						}
					}
					else
					{
						IsFound = false;
					}
				}
			}
			return E;
		}

		/// <summary>
		/// A BitArray built from the bytes has Buffer.Length*8 bits, so it is cut back to CoilNum.
		/// Ten coils arrive as 2 bytes, which is 16 bits, trimmed to 10.
		/// </summary>
		public ErrCodeEnum ReadPLCCoil( int FstCoilAddr, int CoilNum, out BitArray Val )
		{
			byte[] Buffer;
			ErrCodeEnum E = Modbus.ModbusReadCoil( FstCoilAddr, CoilNum, out Buffer );
			Val = new BitArray( Buffer );
			Val.Length = CoilNum;
			return E;
		}

		/// <summary>
		/// Coil i is bit i%8 of byte i/8, least significant bit first, as BitArray unpacks bytes.
		/// </summary>
		public ErrCodeEnum ReadPLCCoil( int FstCoilAddr, int CoilNum, out bool[] Val )
		{
			byte[] Buffer;
			ErrCodeEnum E = Modbus.ModbusReadCoil( FstCoilAddr, CoilNum, out Buffer );
			Val = new bool[CoilNum];
			BitArray Temp = new BitArray( Buffer );
			for( int i = 0; i < CoilNum; i++ )
				Val[i] = Temp[i];
			return E;
		}

		/// <summary>
		/// A register arrives big-endian: {0x12, 0x34} gives 0x1234. Val stays 0 on error.
		/// </summary>
		public ErrCodeEnum ReadPLCReg( int FstRegAddr, out Int16 Val )
		{
			byte[] Buff;
			ErrCodeEnum E = Modbus.ModbusReadReg( FstRegAddr, 1, out Buff );
			Val = 0;
			if (E == ErrCodeEnum.OK)
				Val = (Int16)( ( ( Buff[0] ) << 8 ) | ( Buff[1] ) );
			return E;
		}

		/// <summary>
		/// Reinterprets the bits, so -1 becomes 65535.
		/// </summary>
		public ErrCodeEnum ReadPLCReg( int FstRegAddr, out UInt16 Val )
		{
			ErrCodeEnum E;
			Int16 Val2;
			E = ReadPLCReg( FstRegAddr, out Val2 );
			Val = (UInt16)Val2;
			return E;
		}

        /// <summary>
        /// Two registers with the low word first, each word big-endian. Bytes {0x12,0x34,0x56,0x78}
        /// give 0x56781234. WritePLCReg(int, Int32) writes the same layout.
        /// </summary>
        public ErrCodeEnum ReadPLCReg(int FstRegAddr, out int Val)
        {
            byte[] Buff;
            ErrCodeEnum E = Modbus.ModbusReadReg(FstRegAddr, 2, out Buff);
            Val = 0;
            if (E == ErrCodeEnum.OK)
                Val = Buff[2]<<24 | Buff[3] << 16 | Buff[0]<<8 | Buff[1];
            return E;
        }

		public ErrCodeEnum ReadPLCReg( int FstRegAddr, out UInt32 Val )
		{
			ErrCodeEnum E;
			Int32 Val2;
			E = ReadPLCReg( FstRegAddr, out Val2 );
			Val = (UInt32)Val2;
			return E;
		}

		public ErrCodeEnum ReadPLCReg( int FstRegAddr, int RegNum, out byte[] Val )
		{
			ErrCodeEnum E = Modbus.ModbusReadReg( FstRegAddr, RegNum, out Val );
			Utility.High_LowByteExchange( Val );
			return E;
		}

		/// <summary>
		/// Each big-endian pair becomes one element. Val is always RegNum long and stays all zeros
		/// when the read fails.
		/// </summary>
		public ErrCodeEnum ReadPLCReg( int FstRegAddr, int RegNum, out Int16[] Val )
		{
			Val = new Int16[RegNum];
			int ValIndex = 0;

			byte[] Buffer;
			ErrCodeEnum E = Modbus.ModbusReadReg( FstRegAddr, RegNum, out Buffer );
			if (E == ErrCodeEnum.OK)
			{
				for( int i = 0; i < Buffer.Length; i = i + 2 )
				{
					Val[ValIndex++] = (Int16)( ( ( Buffer[i] ) << 8 ) | ( Buffer[i + 1] ) );
				}
			}
			return E;
		}
		#endregion

		#region WritePLC
		/// <summary>
		/// A single coil is sent as one byte, 1 or 0.
		/// </summary>
		public ErrCodeEnum WritePLCCoil( int FstCoilAddr, bool Val )
		{
			byte[] Buffer = new byte[1];
			if( Val )
				Buffer[0] = 1;
			else Buffer[0] = 0;
			return Modbus.ModbusWriteCoil( FstCoilAddr, 1, Buffer );
		}

		/// <summary>
		/// The BitArray, and so the packed buffer, is sized by Val.Length. Only CoilNum coils are
		/// written.
		/// </summary>
		public ErrCodeEnum WritePLCCoil( int FstCoilAddr, int CoilNum, bool[] Val )
		{
			BitArray tBit = new BitArray( Val );
			return WritePLCCoil( FstCoilAddr, CoilNum, tBit );
		}

		public ErrCodeEnum WritePLCCoil( int FstCoilAddr, int CoilNum, byte[] Val )
		{
			return Modbus.ModbusWriteCoil( FstCoilAddr, CoilNum, Val );
		}

		/// <summary>
		/// Uses the little-endian bytes of Val, so bit 0 goes to the first coil. This matches
		/// ReadPLCCoil with an Int16 out value.
		/// </summary>
		public ErrCodeEnum WritePLCCoil( int FstCoilAddr, Int16 Val )
		{
			byte[] Buffer = BitConverter.GetBytes( Val );
			return Modbus.ModbusWriteCoil( FstCoilAddr, 16, Buffer );
		}

		public ErrCodeEnum WritePLCCoil( int FstCoilAddr, Int32 Val )
		{
			byte[] Buffer = BitConverter.GetBytes( Val );
			return Modbus.ModbusWriteCoil( FstCoilAddr, 32, Buffer );
		}

		/// <summary>
		/// The byte count is rounded up to whole bytes: 10 bits gives 10/8 + 1 = 2 bytes. CopyTo
		/// puts bit 0 in the least significant bit of byte 0.
		/// </summary>
		public ErrCodeEnum WritePLCCoil( int FstCoilAddr, int CoilNum, BitArray Val )
		{
			byte[] Buffer = new byte[Val.Count / 8 + ( ( Val.Count % 8 == 0 ) ? 0 : 1 )];
			Val.CopyTo( Buffer, 0 );
			return Modbus.ModbusWriteCoil( FstCoilAddr, CoilNum, Buffer );
		}

		/// <summary>
		/// Uses Modbus's single-register write rather than the multi-register ModbusWriteReg.
		/// GetCiperCode relies on it for 0x4430.
		/// </summary>
		public ErrCodeEnum WritePLCSingle( int FstRegAddr, Int16 Val )
		{
			return Modbus.ModbusWriteSingleReg( FstRegAddr, Val );
		}

		/// <summary>
		/// Big-endian: -2 (0xFFFE) is sent as {0xFF, 0xFE}.
		/// </summary>
		public ErrCodeEnum WritePLCReg( int FstRegAddr, Int16 Val )
		{
			byte[] Buffer = new byte[2];
			Buffer[0] = (byte)( Val >> 8 );
			Buffer[1] = (byte)( Val & 0xFF );
			return Modbus.ModbusWriteReg( FstRegAddr, 1, Buffer );
		}

		public ErrCodeEnum WritePLCReg( int FstRegAddr, UInt16 Val )
		{
			return WritePLCReg( FstRegAddr, (Int16)Val );
		}

		/// <summary>
		/// Low word first, each word big-endian. 0x12345678 is sent as {0x56,0x78,0x12,0x34}, which
		/// ReadPLCReg(int, out int) reads back unchanged.
		/// </summary>
		public ErrCodeEnum WritePLCReg( int FstRegAddr, Int32 Val )
		{
			byte[] Buffer = new byte[4];
			Buffer[0] = (byte)( ( Val >> 8 ) & 0xFF );
			Buffer[1] = (byte)( Val & 0xFF );
			Buffer[2] = (byte)( Val >> 24 );
			Buffer[3] = (byte)( ( Val >> 16 ) & 0xFF );
			return Modbus.ModbusWriteReg( FstRegAddr, 2, Buffer );
		}

		public ErrCodeEnum WritePLCReg( int FstRegAddr, UInt32 Val )
		{
			return WritePLCReg( FstRegAddr, (Int32)Val );
		}

		/// <summary>
		/// The loop moves i twice per pass, writing the high byte and then the low byte of one
		/// element. Val must hold at least RegNum elements.
		/// </summary>
		public ErrCodeEnum WritePLCReg( int FstRegAddr, int RegNum, Int16[] Val )
		{
			int ValIndex = 0;

			int ValLen =   RegNum*2;
			byte[] Buffer = new byte[ ValLen ] ;
			for (int i = 0; i < ValLen; i++)
			{
				Buffer[i] = (byte)( Val[ValIndex] >> 8 );i++;
				Buffer[i] = (byte)( Val[ValIndex] & 0xFF );
				ValIndex ++;
			}
			return Modbus.ModbusWriteReg( FstRegAddr, RegNum, Buffer );
		}

		/// <summary>
		/// Swaps each byte pair for RegNum registers, so the input holds little-endian registers:
		/// {0x34, 0x12} is sent as 0x1234. The buffer is sized from mVal, and any bytes past
		/// RegNum*2 are sent as zero.
		/// </summary>
		public ErrCodeEnum WritePLCReg( int FstRegAddr, int RegNum, byte[] mVal )
		{
			byte[] Buffer = new byte[mVal.Length];
			for( int i = 0; i < ( ( RegNum * 2 ) - 1 ); i += 2 )
			{
				Buffer[i] = mVal[i + 1];
				Buffer[i + 1] = mVal[i];
			}
			return Modbus.ModbusWriteReg( FstRegAddr, RegNum, Buffer );
		}
		#endregion

		/// <summary>
		/// Returns {Total, head, config, internal code, exe, interrupt, FuncB, TG, SBlocks}, and
		/// WriteFile indexes the array in this layout. Most lengths subtract the same trailing
		/// bytes that WriteFile leaves out. Passing true counts the internal code as 0. Total drops
		/// FuncB, TG and SBlocks when the firmware is older than their constants, but their entries
		/// stay in the array. All the files must exist, or FileInfo.Length throws.
		/// </summary>
		int[] GetDownLoadDataLen( bool NeedSerect )
		{
			FileInfo thisFile = new FileInfo( Utility.Path_PrjHead );
			FileInfo thisFile1 = new FileInfo( Utility.Path_InternalCode );
			FileInfo thisFile2 = new FileInfo( Utility.Path_ExeCode );
			FileInfo thisFile3 = new FileInfo( Utility.Path_InterruptFile );
			FileInfo thisFile4 = new FileInfo( Utility.Path_ConfigTbl );
			FileInfo thisFile5 = new FileInfo( Utility.Path_Funcb );
			FileInfo thisFile6 = new FileInfo( Utility.Path_TGFile );
			FileInfo thisFile7 = new FileInfo( Utility.Path_SBlocksFile );

			int Fst = (int)GetProjectHeadFileLen();
			int Sec = NeedSerect ? 0 : (int)thisFile1.Length - 6;
			int Third = (int)thisFile2.Length - 6;
			int Forth = (int)thisFile3.Length - 4;
			int Fifth = (int)thisFile4.Length - 4;
			int Sixth = (int)thisFile5.Length - 4;
			int Seventh = (int)thisFile6.Length - 6;
			int Eighth = (int)thisFile7.Length ;

			int Total = Fst + Sec + Third + Forth + Fifth + Sixth + Seventh + Eighth;
			if( thisPLC.VerInfo.FWInfo.CurSysFWVerNo < FuncB_SysFWVerNo )
				Total = Total - Sixth;
			if( thisPLC.VerInfo.FWInfo.CurSysFWVerNo < TGFile_SysFWVerNo )
				Total = Total - Seventh;
			if( thisPLC.VerInfo.FWInfo.CurSysFWVerNo < SBlocks_SysFWVerNo )
				Total = Total - Eighth;

			int[] Res = new int[] { Total, Fst, Fifth, Sec, Third, Forth, Sixth, Seventh, Eighth };
			return Res;
		}

		/// <summary>
		/// Front-end build. It gathers temporary function blocks and checks the ladder (when the
		/// ladder view is visible) or the instruction list. It compiles that to internal code and
		/// folds the config blocks into it. It then runs DllFunc's resource check, writes the
		/// config table and system function list, and converts the result to flow code saved at
		/// Path_FlowCode. Each failure returns early, and files written by earlier steps stay on
		/// disk.
		/// </summary>
		public ErrCodeEnum Create_CFuncInstCode_Inter_Process_SysFuncList_CfgFile()
		{
			
			ErrCodeEnum E;
			List<ErrLadNodeInfo> ErrLadNodeList = new List<ErrLadNodeInfo>();
			List<ErrInstInfo> ErrInstList = new List<ErrInstInfo>();
			// Upper bound until Gram_Check reports the real count near the end. An early return
			// leaves it at 65535.
			thisPLC.Data.TGCountMax = 65535;

            Utility.ClearMsg(false);
            thisPLC.TempFuncBlocks.GatherTempFuncBlocks();
            thisPLC.Data.CFuncName_InstCodeTbl = FuncBlock.GetCFuncName_InstCodeList(thisPLC);
			if( thisPLC.thisLadFrm.CurDGVisible )
			{
				E = thisPLC.thisLadFrm.CheckAllNodesErr();
				if( E != ErrCodeEnum.OK )
					return E;
				string msg;
				E = thisPLC.XCLad.CheckAllNodeIsPermit( false, out msg );
				if( E != ErrCodeEnum.OK )
				{
					Utility.ShowErrMsg( msg );
					return E;
				}
				// AdjustLine runs before Check, so the check sees the adjusted sequence blocks.
				this.thisPLC.SequenceBlocks.AdjustLine();
				if( !thisPLC.SequenceBlocks.Check( out msg ) )
				{
					Utility.ShowErrMsg( msg );
					return ErrCodeEnum.AllLadNodesCheck;
				}

				// The ladder expansion is prepared before internal code is created from it.
				thisPLC.thisLadFrm.InitLadExpand( true );
				E = thisPLC.XCLad.CreateInternalCode( ErrLadNodeList );
				if (E != ErrCodeEnum.OK)
				{
					thisPLC.thisLadFrm.ShowAllLadErr( ErrLadNodeList );
					return E;
				}
			}
			else
			{
				E = thisPLC.thisLadFrm.CheckAllInstListErr();
				if( E != ErrCodeEnum.OK )
					return E;
				string msg;
				// The instruction list is checked from the editor's raw text.
				E = InstList.CheckAllInstListIsPermit( thisPLC.XCList.txtInstList.Text, false, out msg );
				if( E != ErrCodeEnum.OK )
				{
					Utility.ShowErrMsg( msg );
					return E;
				}

				E = thisPLC.XCList.CreateInternalCode( ErrInstList );
				if( E != ErrCodeEnum.OK )
				{
					thisPLC.thisLadFrm.ShowAllInstListErr( ErrInstList );
					return E;
				}
			}

			// The config blocks are fixed, converted and then merged into the main internal code.
			// A failure in the first two steps returns before ReplaceCfgToMainInterCode runs.
			E = thisPLC.ConfigBlocks.FixLadNodesConfigBlock();
			if (E != ErrCodeEnum.OK)
				return E;

			E = thisPLC.ConfigBlocks.ToInterCodes();
			if (E != ErrCodeEnum.OK)
				return E;

			thisPLC.ConfigBlocks.ReplaceCfgToMainInterCode();

			// Clears the second BD setting when its data is not enabled, so the UART mode below
			// ignores it.
			if( !thisPLC.Data.BDData2Enable( thisPLC ) )
			{
				thisPLC.Data.BDConfig2 = BDConfigEnum.None;
			}

			int UartNumMode;

			// Gives 0 when neither BD setting is configured. A setting above Uart1 on either one
			// gives 2.
			if( thisPLC.Data.BDConfig == BDConfigEnum.None && thisPLC.Data.BDConfig2 == BDConfigEnum.None )
				UartNumMode = 0;
            else if (thisPLC.Data.BDConfig <= BDConfigEnum.Uart1 && thisPLC.Data.BDConfig2 <= BDConfigEnum.Uart1)
				UartNumMode = 1;
			else UartNumMode = 2;


			int TGCount, ErrCode, ErrSrcRes;
			// Fails only when the call returns nonzero and also sets ErrCode. The code is cast
			// straight to ErrCodeEnum, and the conflicting resources are reported first.
			if (DllFunc.Gram_Check( out TGCount, out ErrCode, out ErrSrcRes, UartNumMode, thisPLC.VerInfo.FWInfo.CurSysFWVerNo ) != 0)
				if( ErrCode != 0 )
				{
					Utility.AddMsg( DllFunc.GetConflictResources( ErrSrcRes ) );
					return (ErrCodeEnum)ErrCode;
				}

			E = thisPLC.SequenceBlocks.ProvideYNumToDllMemConfigTable();
			if (E != ErrCodeEnum.OK)
				return E;

			int SpecErrCode = 0;


			if (DllFunc.XC_AddUart3DefaultConfig(ref SpecErrCode) != 0)
				return (ErrCodeEnum)SpecErrCode;

			// For firmware from version 37 whose serial number is not 1, the system function list
			// just written is emptied. LinkPLCFuncs then reads zero lines from it.
			DllFunc.CreateSpecFile( Utility.Path_ConfigTbl, Utility.Path_SysfuncbList );

			if(thisPLC.VerInfo.FWInfo.CurSysFWVerNo >= IsNeedSysfuncbList_SysFWVerNo && thisPLC.VerInfo.FWInfo.CurFWSerialNo != 1)
				File.WriteAllText(Utility.Path_SysfuncbList, "");

			// The count must fit in UInt16 because it is stored in TGCountMax. CreateDownloadFiles
			// later compares it with the PLC's limit.
			if (TGCount > ushort.MaxValue)
				return ErrCodeEnum.TGCountMax;

			thisPLC.Data.TGCountMax = (UInt16)TGCount;

			DllFunc.RegNOConvert();

			// When flow-code conversion fails, a source error code takes priority, then an
			// oversized TG count, then the generic InternalToFlowCode.
			if (DllFunc.ProjectToProcess( out ErrSrcRes, out TGCount ) != 0)
			{
				if( ErrSrcRes != 0 )
				{
					return (ErrCodeEnum)ErrSrcRes;
				}
				else
				{
					if (TGCount > ushort.MaxValue)
						return ErrCodeEnum.TGCountMax;

					return ErrCodeEnum.InternalToFlowCode;
				}
			}

			DllFunc.SaveFlowCode( Utility.Path_FlowCode );

			return ErrCodeEnum.OK;
		}

		/// <summary>
		/// A failure message is always reported. A success message is shown only in OnlyFile mode.
		/// </summary>
		private ErrCodeEnum CompilePLCFuncs( SaveModeEnum SaveMode )
		{
			string Msg = "";
			if( !CompileCode.CompilePLCFuncBList( thisPLC, false, out Msg ) )
			{
				Utility.AddMsg( Msg );
				return ErrCodeEnum.FuncBCompile;
			}
			if ( SaveMode == SaveModeEnum.OnlyFile )
				Utility.AddMsg( Msg );
			return ErrCodeEnum.OK;
		}

		/// <summary>
		/// Reads the system function list line by line. That list is written by CreateSpecFile or
		/// restored from the saved buffer in OnlyDownload mode.
		/// </summary>
		private ErrCodeEnum LinkPLCFuncs()
		{
			string Msg = "";
			string[] Codes = File.ReadAllLines(Utility.Path_SysfuncbList);
			if( !Link.LinkPLCFuncBList( thisPLC, Codes, out Msg ) )
			{
				Utility.AddMsg( Msg );
				return ErrCodeEnum.FuncBLink;
			}
			Utility.AddMsg( Msg );
			return ErrCodeEnum.OK;
		}

		/// <summary>
		/// Shows the wait cursor and sets IsDownload_Export only around the worker. The size report
		/// is also built for UserSpace errors, so the user sees how far the program is over the
		/// limit.
		/// </summary>
		public ErrCodeEnum CreateDownloadFiles( bool IsSerect, SaveModeEnum SaveMode, out bool IsNeedSerect, out string Info, out string Percent )
		{
			Percent = "";
			Info = "";
			MainForm.GetInstance().Cursor = Cursors.WaitCursor;
			IsDownload_Export = true;
			int UserProgramSize;
			ErrCodeEnum E = CreateDownloadFiles( IsSerect, SaveMode, out IsNeedSerect, out UserProgramSize );
			IsDownload_Export = false;
			MainForm.GetInstance().Cursor = Cursors.Default;
			if (E == ErrCodeEnum.OK ||
				E == ErrCodeEnum.UserSpace )
			{
				Info = GetDownloadSizeInfo( IsNeedSerect, UserProgramSize, SpecReg.UserSpaceSize * 1024, out Percent );
			}
			return E;
		}

		/// <summary>
		/// The percentage is program bytes over PLC bytes, formatted with {0:P}. For example, 30000
		/// of 65536 shows about 45.78 %. The division is done in float, so a PLC size of 0 gives
		/// Infinity or NaN and does not throw.
		/// </summary>
		private string GetDownloadSizeInfo( bool IsNeedSerect, int UserProgramSize, int PLCSize, out string Percent )
		{
			StringBuilder Info = new StringBuilder();
			// A blank line is still added when not in secret mode.
			Info.AppendLine( IsNeedSerect ? MultiLanguage.LangMainForm.SecretDownloadCode : "" );
			Info.AppendLine( Lang.UserProgramSize + ":" + UserProgramSize + " Bytes" );
			Info.AppendLine( Lang.PLCProgramSize + ":" + PLCSize + " Bytes" );
			Percent = Lang.UsedPercent + ":" + string.Format("{0:P}",(float)UserProgramSize / PLCSize);
			Info.AppendLine( Percent );
			return Info.ToString();
		}

		/// <summary>
		/// Removes every generated file and the FuncB build outputs before each build, so no later
		/// step reads a file left over from an earlier run.
		/// </summary>
		private void DeleteCreateFile()
		{
			Utility.DeleteFile( Utility.Path_FuncbInst );
			Utility.DeleteFile( Utility.Path_FlowCode );
			Utility.DeleteFile( Utility.Path_InternalCode );
			Utility.DeleteFile( Utility.Path_PrjHead );
			Utility.DeleteFile( Utility.Path_SBlocksFile );
			Utility.DeleteFile( Utility.Path_ExeCode );
			Utility.DeleteFile( Utility.Path_TGFile );
			Utility.DeleteFile( Utility.Path_Funcb );
			Utility.DeleteFile( Utility.Path_FuncBaseTbl );
			Utility.DeleteFile( Utility.Path_InterruptFile );
			Utility.DeleteFile( Utility.Path_ObjBaseTbl );
			Utility.DeleteFile( Utility.Path_ConfigTbl );
			Utility.DeleteFile( Utility.Path_SysfuncbList );
			Utility.DeleteFiles( Utility.Path_PrjFuncBlcoks );

			Utility.DeleteFile( Utility.Path_useFuncbInst_c );
			Utility.DeleteFile( Utility.Path_useFuncbInst_h );

			PeltaRo.XCPApp.XCPLC.FuncB.CompileSysRegAddr.DeleteFiles();
			Utility.DeleteFile( Utility.Path_TmpFolder + "test.map" );
			Utility.DeleteFile( Utility.Path_TmpFolder + "test.mot" );
			Utility.DeleteFile( Utility.Path_TmpFolder + "test.x30" );
			Utility.DeleteFile( Utility.Path_TmpFolder + "TMPTEST.BIN" );

		}
		/// <summary>
		/// Full build for a download. It runs the checks and the front-end compile (or restores the
		/// saved buffers in OnlyDownload), then compiles and links FuncB and reads the PLC's tables
		/// and limits. It then builds the exe, TG, SBlocks and project head files until they fit.
		/// Secret mode leaves out the internal code. When a non-secret build is too large, the user
		/// may switch to secret mode, and the loop builds again.
		/// </summary>
		public ErrCodeEnum CreateDownloadFiles( bool mNeedSerect, SaveModeEnum SaveMode, out bool NeedSerect, out int UserProgramSize )
		{
			NeedSerect = mNeedSerect;
			UserProgramSize = 0;
			DeleteCreateFile();
			IsContinue = true;
            if (XCPProject.MultiPLC.Count > 1)
                thisPLC.FixSerialModelInDll();
			// Checks the PLC type first. In OnlyFile mode the user may pick a matching version
			// instead of failing.
			ErrCodeEnum E = this.CheckPLC(true, false);
			if (E != ErrCodeEnum.OK)
			{
				if ( SaveMode == SaveModeEnum.OnlyFile && Utility.ShowAskMsg( MultiLanguage.ErrString(E) + "," + Lang.AutoSelectPLCVer ) == DialogResult.OK)
				{
					if(!SerialSelForm.SelectPLCVerInfo(thisPLC))
						return ErrCodeEnum.NotSupportModel;
				}
				else return E;
			}

			// A firmware mismatch can be accepted by the user, and the download continues.
			E = this.CheckPLC(false, true);
			if (E != ErrCodeEnum.OK )
			{
				if ( Utility.ShowAskMsg( MultiLanguage.ErrString( E ) ) != DialogResult.OK )
					return E;
			}

			E = PLCOem.CheckValid( thisPLC );
			if( E != ErrCodeEnum.OK )
				return E;

			// Sequence blocks need firmware from SBlocks_SysFWVerNo.
			if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo < SBlocks_SysFWVerNo && thisPLC.SequenceBlocks.SBlocks.Count > 0)
				return ErrCodeEnum.NotSupportSBlock;

			E = GetPLCStatus();
			if (E != ErrCodeEnum.OK)
				return E;
			// A running PLC is stopped only after the user confirms. StopPLC also refreshes
			// SpecReg.PLCStatus.
			if( SpecReg.PLCStatus == PLCStatusEnum.Run )
			{
				if (MessageBox.Show( Lang.AskIsContinueWhenRun, Lang.DownloadCode,
					MessageBoxButtons.OKCancel ) == DialogResult.OK)
				{
					E = StopPLC();
					if (E != ErrCodeEnum.OK)
						return E;
				}
				else
					return ErrCodeEnum.Cancel;
			}

			// Unlocking comes before the lock-sign check, so a PLC at password level 1 may already
			// be unlocked here.
			E = UnLockPswIfNeedOnDownload();
			if (E != ErrCodeEnum.OK)
				return E;
			E = GetLockSign();
			if( E == ErrCodeEnum.OK )
			{
				if (SpecReg.LockSign)
				{
					if( MessageBox.Show( Lang.AskIsContinueWhenLock, Lang.DownloadCode,
						MessageBoxButtons.OKCancel ) == DialogResult.Cancel )
						return ErrCodeEnum.Cancel;
				}
			}
			else return E;

			if( SaveMode == SaveModeEnum.OnlyFile )
			{
				E = Create_CFuncInstCode_Inter_Process_SysFuncList_CfgFile( );
				if( E != ErrCodeEnum.OK )
					return E;
			}
			else if(SaveMode == SaveModeEnum.OnlyDownload)
			{
				try
				{
					// OnlyDownload restores the flow code, config table and function list from the
					// project buffers. There is no internal code, so the build is forced into
					// secret mode.
					NeedSerect = true;
					File.WriteAllBytes( Utility.Path_FlowCode, thisPLC.Data.FlowCodeBuf );
					File.WriteAllBytes( Utility.Path_ConfigTbl, thisPLC.Data.ConfigTblBuf );
					File.WriteAllBytes( Utility.Path_SysfuncbList, thisPLC.Data.SysFuncListBuf );
					DllFunc.OpenFlowCode(Utility.Path_FlowCode);
					thisPLC.TempFuncBlocks.GatherTempFuncBlocks();
					FuncBlock.SetCFuncName_InstCodeList(thisPLC, thisPLC.Data.CFuncName_InstCodeTbl);
				}
				catch (Exception e)
				{
					Utility.ShowErrMsg( e.Message );
					return ErrCodeEnum.InternalToFlowCode;
				}
			}

			// The user-space base address must be read before GetExeCodeBaseAddr runs inside
			// CreateExeCode.
			E = this.GetUserSpaceBaseAddr();
			if (E != ErrCodeEnum.OK)
				return E;

			// During export to firmware without FuncB support, any function block refuses the
			// download. Otherwise empty FuncB files are written so that later size and append
			// steps find them. When IsDownload_Export is false, FuncB is always compiled and
			// linked.
			if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo < FuncB_SysFWVerNo && IsDownload_Export)
			{
				if (thisPLC.FuncBlocks.Count > 0 || thisPLC.TempFuncBlocks.Count > 0)
					return ErrCodeEnum.NotSupportFuncB;

				File.WriteAllText( Utility.Path_Funcb, "" );
				File.WriteAllText( Utility.Path_FuncbInst, "" );
			}
			else
			{
				E = CompilePLCFuncs( SaveMode );
				if( E != ErrCodeEnum.OK )
					return E;
				E = LinkPLCFuncs();
				if( E != ErrCodeEnum.OK )
					return E;
			}

			// Also sets the record length through GetOneRecLen, before any file transfer.
			E = ReadFuncBaseTbl_ObjBaseTbl();
			if (E != ErrCodeEnum.OK)
				return E;

			E = GetTGCountMax();
			if( E != ErrCodeEnum.OK )
				return E;
			// The TG count from the compile may not exceed the maximum the PLC reports.
			if( thisPLC.Data.TGCountMax > SpecReg.TGCountMax)
				return ErrCodeEnum.TGCountMax;

			// Register addresses come from the object table. The function base table is appended
			// to the end of the FuncB instance file, and the combined file then gives the function
			// addresses.
			DllFunc.RegAddressInfor( Utility.Path_ObjBaseTbl );
			byte[] Buf = File.ReadAllBytes( Utility.Path_FuncBaseTbl );
			FileStream fs = File.Open( Utility.Path_FuncbInst, FileMode.Append );
			fs.Write( Buf, 0, Buf.Length );
			fs.Close();
			DllFunc.FunctionAddressInfor( Utility.Path_FuncbInst );

			E = GetParamBaseAddr();
			if (E != ErrCodeEnum.OK)
				return E;

			while (true)
			{
				E = CreateExeCode(NeedSerect);
				if (E != ErrCodeEnum.OK) 
					return E;

				E = CreateTGFile();
				if (E != ErrCodeEnum.OK)
					return E;

				E = thisPLC.SequenceBlocks.CreateAllSBlocksFile();
				if (E != ErrCodeEnum.OK)
					return E;

				E = GetCiperCode();
				if (E != ErrCodeEnum.OK)
					return E;

				E = CreateProjectHead( NeedSerect );
				if (E != ErrCodeEnum.OK)
					return E;

				E = GetUserSpaceSize();
				if (E != ErrCodeEnum.OK)
					return E;

				// Passes !NeedSerect, so the internal code is counted only in a non-secret build.
				if( SizeCanDownload( !NeedSerect, out UserProgramSize ) )
					break;
				else
				{
					// Already secret and still too large: nothing more can be left out, so
					// UserSpace is returned.
					if (NeedSerect)
						return ErrCodeEnum.UserSpace;
					else
					{
						if (MessageBox.Show( Lang.AskIsNeedSecretDownload, Lang.DownloadCode,
							MessageBoxButtons.OKCancel ) == DialogResult.OK)
						{
							NeedSerect = true;
						}
						else
							return ErrCodeEnum.Cancel;
					}
				}
			}
			DllFunc.FreeCodeSpace();
			return ErrCodeEnum.OK;
		}
		/// <summary>
		/// Builds, then sends the files in this order: head, FuncB (firmware 13+), internal code
		/// (non-secret only), config, exe, TG (28+), SBlocks (30+ with blocks) and interrupt. It
		/// then writes the project password. Unless the PLC is in DownloadOnline status, it also
		/// writes extended data, hold memory and BD configs. The first error stops the rest.
		/// </summary>
		public ErrCodeEnum DownLoadFile( bool mNeedSerect, SaveModeEnum SaveMode )
		{
			ErrCodeEnum E;
			bool NeedSerect;
			string Msg, ForBar;

			E = CreateDownloadFiles( mNeedSerect, SaveMode, out NeedSerect, out Msg, out ForBar );
			if( E != ErrCodeEnum.OK )
			{
				return E;
			}

			// Uses the NeedSerect that the build returned, which may have switched to secret mode
			// while it was fitting the program.
			int[] DataLength = GetDownLoadDataLen( NeedSerect );
			// Progress is measured in bytes. Each WriteFile call adds its file's expected length.
			ProgressForm.GetInstance().SetPBarMaxValue( DataLength[0] );
			ProgressForm.GetInstance().SetProgressInfo( ForBar, 0 );
			ProgressForm.GetInstance().SetDesValue( 0 );

			E = WriteFile( FileNumEnum.ProjectHead, DataLength );
			if( E != ErrCodeEnum.OK ) return E;

			if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo >= FuncB_SysFWVerNo)
			{
				E = WriteFile(FileNumEnum.Funcb, DataLength);
				if (E != ErrCodeEnum.OK) return E;
			}

			if( NeedSerect == false )
			{
				E = WriteFile( FileNumEnum.InternalCode, DataLength );
				if( E != ErrCodeEnum.OK ) return E;
			}

			E = WriteFile( FileNumEnum.ConfigFile, DataLength );
			if( E != ErrCodeEnum.OK ) return E;

			E = WriteFile( FileNumEnum.ExeCode, DataLength );
			if( E != ErrCodeEnum.OK ) return E;

			if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo >= TGFile_SysFWVerNo)
			{
				E = WriteFile(FileNumEnum.TGFile, DataLength);
				if (E != ErrCodeEnum.OK) return E;
			}

			if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo >= SBlocks_SysFWVerNo && thisPLC.SequenceBlocks.SBlocks.Count > 0)
			{
				E = WriteFile( FileNumEnum.SBlocksFile, DataLength );
				if( E != ErrCodeEnum.OK ) return E;
			}

			E = WriteFile( FileNumEnum.InterruptFile, DataLength );
			if( E != ErrCodeEnum.OK ) return E;


			// Runs on every download. A blank project password is written as six spaces, and
			// LockPsw accepts that even though the PLC stays unlocked.
			E = LockPsw(thisPLC.Data.LockPsw, thisPLC.Data.PswLevel);
			if (E != ErrCodeEnum.OK)
				return E;

			// SpecReg.PLCStatus comes from the last status read in the build, including the one
			// after stopping a running PLC.
			if( SpecReg.PLCStatus != PLCStatusEnum.DownloadOnline )
			{
				E = DownloadDataExtend();
				if (E != ErrCodeEnum.OK)
					return E;

				// An all-zero hold memory is not sent. If element 2 or 3 is 0xFFFF, the detailed
				// hold memory is written too. UploadHoldMem uses the same rule.
				if( !Utility.IsAllZero( thisPLC.Data.HoldMem ) )
				{
					E = WritePLCReg( 0x68CA, thisPLC.Data.HoldMem.Length,
						thisPLC.Data.HoldMem );
					if (E == ErrCodeEnum.OK)
					{
						if( (UInt16)thisPLC.Data.HoldMem[2] == 0xFFFF ||
							(UInt16)thisPLC.Data.HoldMem[3] == 0xFFFF )
						{
							E = WritePLCReg( 0x6943, thisPLC.Data.DetailHoldMem.Length,
								thisPLC.Data.DetailHoldMem );
						}
					}
					if (E != ErrCodeEnum.OK)
						return E;
				}

				// ConfigInfo is a byte array, so the register count is half its length.
				if (thisPLC.Data.BDConfig > BDConfigEnum.Uart1)
				{
					E = WritePLCReg( 0x6932, thisPLC.Data.BDData.ConfigInfo.Length/2,
						thisPLC.Data.BDData.ConfigInfo );
					if (E != ErrCodeEnum.OK)
						return E;
				}
				if (thisPLC.Data.BDConfig2 > BDConfigEnum.Uart1 && thisPLC.Data.BDData2Enable( thisPLC ))
				{
					E = WritePLCReg( 0x693A, thisPLC.Data.BDData2.ConfigInfo.Length/2,
						thisPLC.Data.BDData2.ConfigInfo );
					if (E != ErrCodeEnum.OK)
						return E;
				}
			}

			ProgressForm.GetInstance().SetProgressInfo( Lang.DownloadSuccess, ProgressForm.Bar.Maximum );
			IsSuggestMoniLad = ( SaveMode == SaveModeEnum.SourceCode );
			return ErrCodeEnum.OK;
		}

		/// <summary>
		/// For firmware 35+, reads the suit tool version from 0x4412 and writes it back to 0x4430.
		/// Older firmware uses 0. It then reads 4 registers (8 bytes) at 0x4450 into CiperCode.
		/// CreateProjectHead needs that value, and the loop in CreateDownloadFiles calls this
		/// first.
		/// </summary>
		private ErrCodeEnum GetCiperCode()
		{
			ErrCodeEnum E;
			if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo < SuitToolVer_SysFWVerNo)
				SpecReg.SuitToolVerNo = 0;
			else
			{
				E = ReadPLCReg(0x4412, out SpecReg.SuitToolVerNo);
				if (E != ErrCodeEnum.OK)
					return E;
				E = WritePLCSingle(0x4430, (short)SpecReg.SuitToolVerNo);
				if (E != ErrCodeEnum.OK)
					return E;
			}

			E = ReadPLCReg(0x4450, 4, out SpecReg.CiperCode);
			// This is a second High_LowByteExchange pass, after the one inside ReadPLCReg.
			Utility.High_LowByteExchange(SpecReg.CiperCode);
			return E;
		}
		/// <summary>
		/// The project's password and level are saved first because UnLockPsw may replace them with
		/// the PLC's. They are put back when the upload fails. On success, the hold-memory upload
		/// result is added to the message list, and the return value is still the program upload's.
		/// </summary>
		public ErrCodeEnum UpLoadFile()
		{
			string BackUpPasswordStr = thisPLC.Data.LockPsw;
			Int16 BaseUpPasswordLevel = thisPLC.Data.PswLevel;
			ErrCodeEnum error = UpLoadFileProcess();
			if (error == ErrCodeEnum.OK)
			{
				Utility.AddMsg(UploadHoldMem());
			}
			else
			{
				thisPLC.Data.LockPsw = BackUpPasswordStr;
				thisPLC.Data.PswLevel = BaseUpPasswordLevel;
			}
			return error;
		}
		/// <summary>
		/// Progress steps: 0 for prepare, 400 after unlocking, 600 before reading, and the maximum
		/// at the end. The firmware info is read into thisPLC.VerInfo because GetProjectHeadFileLen
		/// needs it for the head length. The internal code is decoded by DllFunc into flow code and
		/// an instruction list, which is loaded into the editor and shown as ladder when possible.
		/// </summary>
		private ErrCodeEnum UpLoadFileProcess()
		{
			IsContinue = true;
			Utility.ClearMsg(false);
			ProgressForm.GetInstance().SetPBarMaxValue( 1000 );
			ProgressForm.GetInstance().SetProgressInfo( Lang.PrepareUpload, 0 );			
			ErrCodeEnum E = UnLockPsw();
			if (E != ErrCodeEnum.OK)
				return E;
			ProgressForm.GetInstance().SetProgressInfo( Lang.ReadModelInfo, 400 );
			GetPLCVerInfo( out thisPLC.VerInfo.FWInfo );

			E = PLCOem.CheckValid( thisPLC );
			if( E != ErrCodeEnum.OK )
				return E;

			ProgressForm.GetInstance().SetProgressInfo( Lang.UploadNow, 600 );
			E = ReadInternalCode();
			if (E != ErrCodeEnum.OK)
				return E;

			int ErrSeriousDegree;
			int ErrSrcRes;
			int ErrCode;
			ErrMsgStruct ErrMsg;
			byte[] FlowCode;
			if (DllFunc.read_project(Utility.Path_InternalCode, out FlowCode, out ErrSrcRes) == 0)
			{
				thisPLC.Info.SetDownloadInfo(thisPLC, FlowCode);
				if (DllFunc.IMakeList(Utility.Path_TmpInstFile, out ErrSrcRes, out ErrSeriousDegree, out ErrCode) == 0)
				{
					thisPLC.XCList.txtInstList.Text = File.ReadAllText( Utility.Path_TmpInstFile );
					thisPLC.XCList.ArrInst.Clear();
					// If the uploaded list does not parse, the ladder view is switched off so that
					// the list is shown instead.
					ErrCodeEnum E1 = thisPLC.XCList.EditInstList( thisPLC.XCList.txtInstList.Lines.Length - 1 );
					if (E1 != ErrCodeEnum.OK)
						thisPLC.thisLadFrm.CurDGVisible = false;

					if (thisPLC.thisLadFrm.CurDGVisible)
					{
						ProgressForm.GetInstance().SetProgressInfo( Lang.ConvertToLadder, ProgressForm.Bar.Maximum );
						thisPLC.thisLadFrm.InstListToLad( false );
					}
					else
					{
						ProgressForm.GetInstance().SetProgressInfo( Lang.ConvertToInstList, ProgressForm.Bar.Maximum );
						thisPLC.thisLadFrm.UpdateInstListSteps();
					}
					ProgressForm.GetInstance().SetProgressInfo( Lang.UploadSuccess, ProgressForm.Bar.Maximum );
				}
				else
				{
					if (ErrSrcRes != 0)
					{
						// The message is added only when InitErrMsg succeeds. The source error is
						// returned either way.
						if (ErrMsgStruct.InitErrMsg( out ErrMsg, ErrRankEnum.CompileErr, (ErrCodeEnum)ErrSrcRes,
							thisPLC.thisLadFrm.Text, 0, ErrSeriousDegree, ErrCode, thisPLC.XCLad ))
						{
							Utility.AddMsg( ErrMsg );
						}
						return (ErrCodeEnum)ErrSrcRes;
					}
					return ErrCodeEnum.App_File_Folder;
				}
			}
			else
			{
				if (ErrSrcRes != 0) return (ErrCodeEnum)ErrSrcRes;
				return ErrCodeEnum.App_File_Folder;
			}
			return ErrCodeEnum.OK;
		}

		/// <summary>
		/// Reads the project head (file 1). Its first 4 bytes, through PLCOem.GetInternalLen, give
		/// the internal code length, which must be 1 to 262144. It then reads file 3 and writes it
		/// with a 6-byte trailer: the length in BitConverter order, then head bytes 4 and 5 in
		/// their original order. This is the trailer that WriteFile and GetDownLoadDataLen strip. A
		/// 1000-byte code makes a 1006-byte file whose bytes 1000–1003 are E8 03 00 00.
		/// </summary>
		public ErrCodeEnum ReadInternalCode()
		{
			ErrCodeEnum E;
			byte[] Data;
			byte[] Buffer;
			int ProjectLen = 0;
			byte[] tempb = new byte[2];

			ProgressForm.GetInstance().SetProgressInfo( Lang.UploadNow, 100 );
			E = Modbus.ModbusReadFile( 1, out Data, (int)this.GetProjectHeadFileLen() );
			if (E != ErrCodeEnum.OK)
				return E;


			ProjectLen = PLCOem.GetInternalLen(BitConverter.ToInt32(Data, 0));
			if (ProjectLen <= 0 || ProjectLen > 256 * 1024)
			{
				return ErrCodeEnum.InternalCodeNull;
			}

			// Stored reversed here and reversed again when written at the end of the buffer.
			tempb[0] = Data[5];
			tempb[1] = Data[4];

			ProgressForm.GetInstance().SetProgressInfo( Lang.UploadNow, 10 );
			ProgressForm.GetInstance().SetPBarMaxValue( ProjectLen );
			ProgressForm.GetInstance().SetDesValue( ProjectLen );
			E = Modbus.ModbusReadFile( 3, out Data, ProjectLen );
			if (E != ErrCodeEnum.OK)
				return E;

			Buffer = new byte[Data.Length + 6];
			Array.Copy( Data, Buffer, Data.Length );
			Data = BitConverter.GetBytes( ProjectLen );

			Buffer[Buffer.Length - 6] = Data[0];
			Buffer[Buffer.Length - 5] = Data[1];
			Buffer[Buffer.Length - 4] = Data[2];
			Buffer[Buffer.Length - 3] = Data[3];
			Buffer[Buffer.Length - 2] = tempb[1];
			Buffer[Buffer.Length - 1] = tempb[0];
			File.WriteAllBytes( Utility.Path_InternalCode, Buffer );
			return ErrCodeEnum.OK;
		}

		/// <summary>
		/// The exe base address is derived from the sizes of the FuncB, internal code and config
		/// files, so these must already exist. The params address is truncated to ushort for the
		/// DLL. On failure, a message is added for every ladder cell whose InstCode equals the
		/// reported source. ErrSeriousDegree is returned when it is nonzero, otherwise
		/// CreateExeCode.
		/// </summary>
		private ErrCodeEnum CreateExeCode( bool NeedSerect )
		{
			DownloadInfo.ExeCodeAddr = GetExeCodeBaseAddr( NeedSerect );
			DownloadInfo.ParamsAddr = (uint)this.SpecReg.ParamBaseAddr;
			int ErrSeriousDegree;
			short ErrSrcRes;
			if (DllFunc.CreateExeCode("", thisPLC.XCRegInfo.GetHoldMemRegRangeArr(), DownloadInfo.ExeCodeAddr, (ushort)DownloadInfo.ParamsAddr, 
				Utility.Path_ExeCode,"", Utility.Path_InterruptFile, out ErrSeriousDegree, out ErrSrcRes, (ushort)thisPLC.VerInfo.FWInfo.CurSysFWVerNo) != 0)
			{
				if (ErrSrcRes != 0)
				{					
					for (int i = 0; i < thisPLC.XCLad.RowCount; i++)
					{
						for (int j = 0; j < thisPLC.XCLad.ColCount; j++)
						{
							if (thisPLC.XCLad[i, j].InstCode == ErrSrcRes)
							{
								ErrMsgStruct ErrMsg;
								if (ErrMsgStruct.InitErrMsg(out ErrMsg, ErrRankEnum.CompileErr, MultiLanguage.ErrString((ErrCodeEnum)ErrSeriousDegree) + "," + thisPLC.XCLad[i, j].GetStrInstList().Replace("\t"," "),
									thisPLC.thisLadFrm.Text, 0, i, j, thisPLC.XCLad))
								{
									Utility.AddMsg(ErrMsg);
								}
							}
						}
					}
				}
				if (ErrSeriousDegree != 0) return (ErrCodeEnum)ErrSeriousDegree;
				return ErrCodeEnum.CreateExeCode;
			}
			return ErrCodeEnum.OK;
		}
		private ErrCodeEnum CreateTGFile()
		{
			int ErrCode;
			// Uses the TG maximum read from the PLC, not the compiled count.
			if (DllFunc.SaveTGFlie(Utility.Path_TGFile, SpecReg.TGCountMax, out ErrCode) != 0)
			{
				if (ErrCode != 0) return (ErrCodeEnum)ErrCode;
				return ErrCodeEnum.CreateTGFile;
			}
			return ErrCodeEnum.OK;
		}
		/// <summary>
		/// A normal head includes the internal code file. The secret variant leaves it out. During
		/// export, the head is also passed to SaveProjectFile with the suit tool version, cipher
		/// code and PLC type. The length check uses the bytes read before that call, which must
		/// reach the 32 or 38 bytes that WriteFile sends.
		/// </summary>
		private ErrCodeEnum CreateProjectHead( bool NeedSerect )
		{
			int ErrCode;
			if (!NeedSerect)
			{
				if (DllFunc.CreateCommProjectFile(Utility.Path_PrjHead, Utility.Path_InternalCode, Utility.Path_ExeCode,
					Utility.Path_ConfigTbl, Utility.Path_InterruptFile, Utility.Path_Funcb, Utility.Path_TGFile, Utility.Path_SBlocksFile,
					SpecReg.CiperCode, out ErrCode) != 0)
				{
					if (ErrCode != 0) return (ErrCodeEnum)ErrCode;
					return ErrCodeEnum.CreateProjectHead;
				}
			}
			else if (DllFunc.CreateSecretProjectFile(Utility.Path_PrjHead, Utility.Path_ExeCode,
				Utility.Path_ConfigTbl, Utility.Path_InterruptFile, Utility.Path_Funcb, Utility.Path_TGFile, Utility.Path_SBlocksFile,
				SpecReg.CiperCode, out ErrCode) != 0)
			{
				if (ErrCode != 0) return (ErrCodeEnum)ErrCode;
				return ErrCodeEnum.CreateProjectHead;
				
			}

			byte[] Data = File.ReadAllBytes( Utility.Path_PrjHead );
            if (IsDownload_Export && DllFunc.SaveProjectFile(Data, Utility.Path_PrjHead,
            SpecReg.SuitToolVerNo, SpecReg.CiperCode, out ErrCode, (int)PLCOem.PLCType) != 0)
            {
                if (ErrCode != 0) return (ErrCodeEnum)ErrCode;
                return ErrCodeEnum.CreateProjectHead;
            }

			if( Data.Length < this.GetProjectHeadFileLen() )
				return ErrCodeEnum.CreateProjectHead;
			return ErrCodeEnum.OK;
		}

		/// <summary>
		/// Adds the password's character count, 2 and 4 to the data total. It then compares the sum
		/// with the user space in KB. A 6-character password and 60000 data bytes give 60012, which
		/// fits in 64 KB (65536).
		/// </summary>
		private bool SizeCanDownload( bool NeedInternal, out int UserProgramSize )
		{
			int Total = 0;

			int[] DataLength = GetDownLoadDataLen( !NeedInternal );

			Total += thisPLC.Data.LockPsw.Length;
			Total += 2;
			Total += DataLength[0];
			Total += 4;
			UserProgramSize = Total;
			if (Total > SpecReg.UserSpaceSize * 1024)
				return false;
			return true;
		}

		private ErrCodeEnum ReadFuncBaseTbl_ObjBaseTbl()
		{
			return ReadFuncBaseTbl_ObjBaseTbl(true, true);
		}

		public ErrCodeEnum ReadObjBaseTbl()
		{
			return this.ReadFuncBaseTbl_ObjBaseTbl( false, true );
		}
		/// <summary>
		/// Table lengths (0x4404) and the record length are read before the files, because both
		/// transfers need them. A failure to save a file becomes FileReadWrite.
		/// </summary>
		private ErrCodeEnum ReadFuncBaseTbl_ObjBaseTbl(bool NeedFuncBaseTbl, bool NeedObjBaseTbl)
		{
			byte[] Data;

			ErrCodeEnum E = GetFunc_ObjFileLen();
			if (E != ErrCodeEnum.OK)
				return E;

			E = GetOneRecLen();
			if (E != ErrCodeEnum.OK)
				return E;
			if (NeedFuncBaseTbl)
			{
				E = Modbus.ModbusReadFile(7, out Data, SpecReg.FuncBaseTblLen);
				if (E != ErrCodeEnum.OK)
					return E;
				try
				{
					File.WriteAllBytes(Utility.Path_FuncBaseTbl, Data);
				}
				catch (Exception)
				{
					return ErrCodeEnum.FileReadWrite;
				}
			}
			if (NeedObjBaseTbl)
			{
				E = Modbus.ModbusReadFile(8, out Data, SpecReg.ObjectBaseTblLen);
				if (E != ErrCodeEnum.OK)
					return E;
				try
				{
					File.WriteAllBytes(Utility.Path_ObjBaseTbl, Data);
				}
				catch (Exception)
				{
					return ErrCodeEnum.FileReadWrite;
				}
			}
			return ErrCodeEnum.OK;
		}

		/// <summary>
		/// Adds the file's expected length to the progress bar and reads the file. It drops the
		/// trailer: 6 bytes for internal code, exe, TG and SBlocks, 4 for config, interrupt and
		/// FuncB. The head is truncated to GetProjectHeadFileLen. The payload is sent under the
		/// Modbus lock with 3000/1000 timeouts, and the auto timeout is restored afterwards. An
		/// empty payload, including any unlisted file number, is not sent and returns OK.
		/// </summary>
		private ErrCodeEnum WriteFile( FileNumEnum FileNum, int[] DataLength )
		{
			ErrCodeEnum E;
			byte[] FileSource, FileBytes;
			switch (FileNum)
			{
				case FileNumEnum.ProjectHead:
					ProgressForm.GetInstance().AddDesValue( DataLength[1] );
					FileBytes = File.ReadAllBytes( Utility.Path_PrjHead );
					FileSource = new byte[GetProjectHeadFileLen()];
					Array.Copy( FileBytes, FileSource, FileSource.Length );
					break;
				case FileNumEnum.ConfigFile:
					ProgressForm.GetInstance().AddDesValue( DataLength[2] );
					FileBytes = File.ReadAllBytes( Utility.Path_ConfigTbl );
					FileSource = new byte[FileBytes.Length - 4];
					Array.Copy( FileBytes, FileSource, FileSource.Length );
					break;
				case FileNumEnum.InternalCode:
					ProgressForm.GetInstance().AddDesValue( DataLength[3] );
					FileBytes = File.ReadAllBytes( Utility.Path_InternalCode );
					FileSource = new byte[FileBytes.Length - 6];
					Array.Copy( FileBytes, FileSource, FileSource.Length );
					break;
				case FileNumEnum.ExeCode:
					ProgressForm.GetInstance().AddDesValue( DataLength[4] );
					FileBytes = File.ReadAllBytes( Utility.Path_ExeCode );
					FileSource = new byte[FileBytes.Length - 6];
					Array.Copy( FileBytes, FileSource, FileSource.Length );
					break;
				case FileNumEnum.InterruptFile:
					ProgressForm.GetInstance().AddDesValue( DataLength[5] );
					FileBytes = File.ReadAllBytes( Utility.Path_InterruptFile );
					FileSource = new byte[FileBytes.Length - 4];
					Array.Copy( FileBytes, FileSource, FileSource.Length );
					break;
				case FileNumEnum.Funcb:
					ProgressForm.GetInstance().AddDesValue(DataLength[6]);
					FileBytes = File.ReadAllBytes(Utility.Path_Funcb);
					FileSource = new byte[FileBytes.Length - 4];
					Array.Copy(FileBytes, FileSource, FileSource.Length);
					break;
				case FileNumEnum.TGFile:
					ProgressForm.GetInstance().AddDesValue(DataLength[7]);
					FileBytes = File.ReadAllBytes(Utility.Path_TGFile);
					FileSource = new byte[FileBytes.Length - 6];
					Array.Copy(FileBytes, FileSource, FileSource.Length);
					break;
				case FileNumEnum.SBlocksFile:
					ProgressForm.GetInstance().AddDesValue(DataLength[8]);
					FileBytes = File.ReadAllBytes(Utility.Path_SBlocksFile);
					FileSource = new byte[FileBytes.Length - 6];
					Array.Copy(FileBytes, FileSource, FileSource.Length);
					break;
				default: 
					FileSource = new byte[0];
					break;
			}
			if (FileSource.Length > 0)
			{
				lock( Modbus.LockObject )
				{
					ComPort.SetTimeout( 3000, 1000 );
					E = Modbus.ModbusWriteFile( (int)FileNum, FileSource, FileSource.Length );
					ComPort.SetAutoTimeout();
				}
				return E;
			}
			return ErrCodeEnum.OK;
		}

		/// <summary>
		/// Reads the type from 0x4014, then 9 registers (18 bytes) from 0x4015. Bytes 0–5 are
		/// model, serial and version numbers. Bytes 6–10 and 12–16 are two version texts that end
		/// at a zero byte, with control characters shown as '?'. Bytes 'V', '1', 0x07, 0 give
		/// "V1?". On error FWInfo keeps its defaults.
		/// </summary>
		public ErrCodeEnum GetPLCVerInfo( out PLCFWInfoStruct FWInfo )
		{
			Int16 v1;
			byte[] Data = null;
			FWInfo = new PLCFWInfoStruct();
			ErrCodeEnum E = ReadPLCReg( 0x4014, out v1 );
			if (E == ErrCodeEnum.OK)
				E = ReadPLCReg( 0x4015, 9, out Data );
			if (E == ErrCodeEnum.OK)
			{
				FWInfo.CurPLCType = v1;
				FWInfo.CurFWModelNo = Data[0];
				FWInfo.CurFWSerialNo = Data[1];
				FWInfo.CurSysFWVerNoMin = Data[2];
				FWInfo.CurSysFWVerNo = Data[3];
				FWInfo.CurSerialFWVerNoMin = Data[4];
				FWInfo.CurSerialFWVerNo = Data[5];
				FWInfo.CurFWVerMes = "";
				for (int i = 6; i < 6 + 5; i++)
				{
					if (Data[i] == 0)
						break;
					else if (Data[i] < 32)
						FWInfo.CurFWVerMes = FWInfo.CurFWVerMes + "?";
					else
						FWInfo.CurFWVerMes += (char)Data[i];
				}

				FWInfo.CurSoftVerMes = "";
				for (int i = 12; i < 12 + 5; i++)
				{
					if (Data[i] == 0)
						break;
					else if (Data[i] < 32)
						FWInfo.CurSoftVerMes = FWInfo.CurSoftVerMes + "?";
					else
						FWInfo.CurSoftVerMes += (char)Data[i];
				}
			}
			return E;
		}

		/// <summary>
		/// Version info is stored in the PLC whenever it is read, even if a check then fails. The
		/// firmware check runs only if the type check passed or was skipped.
		/// </summary>
		public ErrCodeEnum CheckPLC( bool PLCType, bool FWVer )
		{
			PLCFWInfoStruct FWInfo;
			ErrCodeEnum E = GetPLCVerInfo( out FWInfo );
			if( E== ErrCodeEnum.OK)
			{
				thisPLC.VerInfo.FWInfo = FWInfo;
				if( PLCType )
					E = thisPLC.CheckPLCType();
				if( FWVer && E == ErrCodeEnum.OK )
					E = thisPLC.CheckPLCFWVersion();
			}
			return E;
		}

		/// <summary>
		/// The UInt16 casts keep lengths of 0x8000 and above positive.
		/// </summary>
		private ErrCodeEnum GetFunc_ObjFileLen()
		{
			Int16[] Result;
			ErrCodeEnum E = ReadPLCReg(0x4404, 2, out Result);
			if (E == ErrCodeEnum.OK)
			{
				SpecReg.FuncBaseTblLen = (UInt16)Result[0];
				SpecReg.ObjectBaseTblLen = (UInt16)Result[1];
			}
			return E;
		}

		private ErrCodeEnum GetTGCountMax()
		{
			Int16 v;
			ErrCodeEnum E = ReadPLCReg(0x4409, out v);
			SpecReg.TGCountMax = (UInt16)v;
			return E;
		}

		/// <summary>
		/// The record length is reset to 64 before reading, so this read itself uses 64. A value
		/// below 64, including the 0 given on error, falls back to 64 and re-reads it later. A
		/// value of 128 sets records of 128.
		/// </summary>
		public ErrCodeEnum GetOneRecLen()
		{
			Modbus.RecLen = 64;
			Int16 v;
			ErrCodeEnum E = ReadPLCReg(0x4407, out v);
			if (v >= 64)
			{
				SpecReg.FileRecLen = (UInt16)v;
				SetOneRecLen( SpecReg.FileRecLen, false );
			}
			else
			{
				SpecReg.FileRecLen = 64;
				SetOneRecLen( 64, true );
			}
			return E;
		}

		/// <summary>
		/// When a re-read is requested, Len is ignored and 64 is used.
		/// </summary>
		public void SetOneRecLen( int Len, bool IsNeedReadRecLen )
		{
			if (IsNeedReadRecLen)
				Modbus.RecLen = 64;
			else
				Modbus.RecLen = Len;
			Modbus.NeedReadRecLen = IsNeedReadRecLen;
		}

		/// <summary>
		/// 0x4402 holds the low word and 0x4403 the high word: {0x1000, 0x0002} gives 0x00021000.
		/// The UInt16 cast stops a low word such as 0xFFFF from sign-extending over the high bits.
		/// </summary>
		private ErrCodeEnum GetUserSpaceBaseAddr()
		{
			Int16[] Addrs;
			ErrCodeEnum E = ReadPLCReg(0x4402, 2, out Addrs);
			SpecReg.UserSpaceBaseAddr = (UInt32)( ( Addrs[1] << 16 ) | (UInt16)Addrs[0] );
			return E;
		}

		/// <summary>
		/// Boot command plus user-space base plus head. Serial number 7 with base 0x21000 and
		/// firmware 30+ gives 0x21000 + 10 + 38 = 0x21030.
		/// </summary>
		public UInt32 GetCFuncAddress()
		{
			UInt32 ret = 0;
			uint ProjectHeadLen = this.GetProjectHeadFileLen();
			ret = BootCommandLen + SpecReg.UserSpaceBaseAddr + ProjectHeadLen;
			return ret;
		}

		/// <summary>
		/// 32 bytes before SBlocks_SysFWVerNo, 38 from then on. Head reads, writes and size checks
		/// all use this value.
		/// </summary>
		public UInt32 GetProjectHeadFileLen()
		{
			uint ProjectHeadLen;
			if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo < SBlocks_SysFWVerNo)
				ProjectHeadLen = 32;
			else
				ProjectHeadLen = 38;
			return ProjectHeadLen;
		}

		uint BootCommandLen
		{
			get
			{
				if (thisPLC.VerInfo.FWInfo.CurFWSerialNo == 7)
				{
					return 10;
				}
				else
				{
					return 4;
				}
			}
		}

		/// <summary>
		/// Adds payload sizes in the order DownLoadFile sends them before the exe: boot, head,
		/// FuncB (firmware 13+ and more than its 4 trailer bytes), internal code (non-secret only)
		/// and config. Base 0x20000, boot 4, head 38, FuncB 1004, internal 2006 and config 504 give
		/// 0x20000 + 3542.
		/// </summary>
		private UInt32 GetExeCodeBaseAddr( bool mNeedSerect )
		{
			FileInfo thisFile;
			uint ExeCodeBaseAddr; 
			ExeCodeBaseAddr = BootCommandLen + SpecReg.UserSpaceBaseAddr;
			uint ProjectHeadLen = this.GetProjectHeadFileLen();
			ExeCodeBaseAddr +=ProjectHeadLen;

			if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo >= FuncB_SysFWVerNo)
			{
				thisFile = new FileInfo(Utility.Path_Funcb);
				if (thisFile.Length > 4)
					ExeCodeBaseAddr += (uint)thisFile.Length - 4;
			}

			if (mNeedSerect == false)
			{
				thisFile = new FileInfo( Utility.Path_InternalCode );
				ExeCodeBaseAddr += (uint)thisFile.Length - 6;
			}

			thisFile = new FileInfo( Utility.Path_ConfigTbl );
			ExeCodeBaseAddr += (uint)thisFile.Length - 4;
			return ExeCodeBaseAddr;
		}
		
		private ErrCodeEnum GetParamBaseAddr()
		{
			Int16 Addr;
			ErrCodeEnum E = ReadPLCReg(0x4408, out Addr);
			SpecReg.ParamBaseAddr = (UInt16)Addr;
			return E;
		}

		/// <summary>
		/// The size is in KB; callers multiply it by 1024.
		/// </summary>
		private ErrCodeEnum GetUserSpaceSize()
		{
			Int16 Size;
			ErrCodeEnum E = ReadPLCReg(0x4406, out Size);
			SpecReg.UserSpaceSize = (UInt16)Size;
			return E;
		}

		/// <summary>
		/// Reads the level (0 when firmware has no levels), then 3 registers (6 bytes) of password
		/// decoded with Encoding.Default. Any failure clears both the password and the level.
		/// </summary>
		private ErrCodeEnum GetCurLockPsw_PswLevel()
		{
			byte[] Buff;
			short PswLevel;
			ErrCodeEnum E = GetPswLevel(out PswLevel);
			if (E == ErrCodeEnum.OK)
			{
				E = ReadPLCReg(0x440A, 3, out Buff);
				if (E == ErrCodeEnum.OK)
				{
					Utility.High_LowByteExchange( Buff );
					SpecReg.CurLockPsw = Encoding.Default.GetString( Buff );
					SpecReg.CurPswLevel = PswLevel;
				}
			}
			if (E != ErrCodeEnum.OK)
			{
				SpecReg.CurLockPsw = "";
				SpecReg.CurPswLevel = 0;
			}
			return E;
		}

		/// <summary>
		/// Only firmware 32+ on a series other than "XC1" has a level register. Other PLCs report
		/// level 0 with OK.
		/// </summary>
		private ErrCodeEnum GetPswLevel( out short PswLevel )
		{
			PswLevel = 0;
			ErrCodeEnum E = ErrCodeEnum.OK;
			if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo >= PswLevel_SysFWVerNo
				&& thisPLC.VerInfo.SelInfo.SerialName != "XC1")
				E = ReadPLCReg(0x4454, out PswLevel);
			return E;
		}

		/// <summary>
		/// Uses the same gate as GetPswLevel. The level is written only after the flash write is
		/// validated.
		/// </summary>
		private ErrCodeEnum SetPswLevel( short PswLevel )
		{
			ErrCodeEnum E = ErrCodeEnum.OK;
			if (thisPLC.VerInfo.FWInfo.CurSysFWVerNo >= PswLevel_SysFWVerNo
				&& thisPLC.VerInfo.SelInfo.SerialName != "XC1")
			{
				E = Modbus.WriteFlashValidate( Modbus.WriteFlashTypeEnum.File_Psw );
				if( E == ErrCodeEnum.OK )
					E = WritePLCReg( 0x4454, PswLevel );
			}
			return E;
		}

		private ErrCodeEnum GetLockSign()
		{
			return ReadPLCCoil(29698, out SpecReg.LockSign);
		}

		public ErrCodeEnum LockOpt()
		{
			return WritePLCCoil( 29737, true );
		}

		/// <summary>
		/// Acts only when the PLC's password level is 1. UnLockPsw may copy the PLC's password and
		/// level into the project. If that changed them, answering OK puts the project's own values
		/// back.
		/// </summary>
		private ErrCodeEnum UnLockPswIfNeedOnDownload()
		{
			short PswLevel;
			ErrCodeEnum E = GetPswLevel(out PswLevel);
			if (E == ErrCodeEnum.OK && PswLevel == 1)
			{
				string CurPsw_Level = thisPLC.Data.LockPsw;
				short CurLevel = thisPLC.Data.PswLevel;
				E = UnLockPsw();
				if (E == ErrCodeEnum.OK)
				{
					if (CurPsw_Level != thisPLC.Data.LockPsw || CurLevel != thisPLC.Data.PswLevel)
					{
						if( Utility.ShowAskMsg( Lang.SelectPsw ) == DialogResult.OK )
						{
							thisPLC.Data.LockPsw = CurPsw_Level;
							thisPLC.Data.PswLevel = CurLevel;
						}
					}
				}
			}
			return E;
		}

		/// <summary>
		/// If the PLC is locked, stored registry passwords are tried first, then the user is asked.
		/// Cancel gives UnLockPsw. Once the PLC is unlocked, its current password and level are
		/// copied into the project data.
		/// </summary>
		public ErrCodeEnum UnLockPsw()
		{
			ErrCodeEnum E = GetLockSign();
			if( E!= ErrCodeEnum.OK )
				return E;
			if (SpecReg.LockSign)
			{
				E = UnLockPswFromReg();
				if (E != ErrCodeEnum.OK)
				{
					if (PswForm.GetInstance().ShowDialog() == DialogResult.Cancel)
						return ErrCodeEnum.UnLockPsw;
					E = UnLockPsw( PswForm.GetInstance().LockPsw );
					if( E != ErrCodeEnum.OK )
						return E;
				}
			}
			if( !SpecReg.LockSign && GetCurLockPsw_PswLevel() == ErrCodeEnum.OK)
			{
				thisPLC.Data.LockPsw = SpecReg.CurLockPsw;
				thisPLC.Data.PswLevel = SpecReg.CurPswLevel;
			}
			return E;
		}

		/// <summary>
		/// An empty password becomes six spaces, and the first 6 encoded bytes are swapped into 3
		/// registers. Up to Modbus.Retrytimes attempts each set the level, validate the flash write
		/// and write 0x4429. The lock command follows, then a 1 ms pause and a read of the lock
		/// sign. The call succeeds if the PLC is now locked or the password was blank.
		/// </summary>
		private ErrCodeEnum LockPsw( string mPsw, Int16 mPswLevel)
		{
			ErrCodeEnum E = ErrCodeEnum.OK;;
			byte[] Buffer = new byte[6];
			byte[] Source;
			if (mPsw == "") mPsw = "      ";
			Source = Encoding.Default.GetBytes( mPsw );
			Array.Copy( Source, Buffer, Buffer.Length );

			Utility.High_LowByteExchange( Buffer );

			int i = 0;
			do
			{
				SetPswLevel(mPswLevel);
				if( E == ErrCodeEnum.OK )
					E = Modbus.WriteFlashValidate(Communication.Modbus.WriteFlashTypeEnum.File_Psw);
				if( E == ErrCodeEnum.OK )
					E = WritePLCReg( 0x4429, 3, Buffer );
				i++;
			} while (E != ErrCodeEnum.OK && i < Modbus.Retrytimes);
			if( E == ErrCodeEnum.OK )
				E = LockOpt();
			else return ErrCodeEnum.LockPsw;
			Thread.Sleep( 1 );
			if (E == ErrCodeEnum.OK)
				E = GetLockSign();
			else return ErrCodeEnum.LockPsw;

			if( E == ErrCodeEnum.OK && SpecReg.LockSign)
				return ErrCodeEnum.OK;
			if (mPsw == "      ")
				return ErrCodeEnum.OK;
			return ErrCodeEnum.LockPsw;
		}

		/// <summary>
		/// Stops at the first stored password that unlocks the PLC.
		/// </summary>
		private ErrCodeEnum UnLockPswFromReg()
		{
			string[] strArr;
			Utility.ReadRegistryHidePsw( out strArr );
			for( int i = 0; i < strArr.Length; i++ )
				if ( UnLockPsw( strArr[i] ) == ErrCodeEnum.OK)
					return ErrCodeEnum.OK;

			return ErrCodeEnum.UnLockPsw;
		}

		/// <summary>
		/// Writes the password to 0x442C only if the PLC is locked, then waits 1 ms and reads the
		/// sign again. A PLC that is still locked gives UnLockPsw. An unlocked PLC returns OK
		/// without any write.
		/// </summary>
		private ErrCodeEnum UnLockPsw( string inPsw )
		{
			if( inPsw == "" )
				inPsw = "      ";
			ErrCodeEnum E = GetLockSign();
			if( E == ErrCodeEnum.OK )
			{
				if (SpecReg.LockSign)
				{
					byte[] temp = System.Text.Encoding.Default.GetBytes( inPsw );
					Utility.High_LowByteExchange( temp );
					E = WritePLCReg( 0x442C, temp.Length / 2, temp );	
					Thread.Sleep( 1 );
					if (E == ErrCodeEnum.OK)
					{
						E = GetLockSign();
						if( E == ErrCodeEnum.OK)
						{
							if (SpecReg.LockSign)
								return ErrCodeEnum.UnLockPsw;
							else
								return ErrCodeEnum.OK;
						}
						else
							return ErrCodeEnum.UnLockPsw;
					}
					else return ErrCodeEnum.UnLockPsw;
				}
				else return ErrCodeEnum.OK;
			}
			else return E;
		}

		public ErrCodeEnum DownloadUserData()
		{
			// The dialog edits the project's selection list by reference. That list is then
			// downloaded.
			if( DownloadUserDataForm.GetInstance( ref thisPLC.Data.SelectUserDataList ).ShowDialog() == DialogResult.OK )
				return DownloadUserData( thisPLC.Data.SelectUserDataList );
			else return ErrCodeEnum.Cancel;
		}

		/// <summary>
		/// Progress is 0–700 for register data and then fixed steps up to 1000. After the first
		/// error, E2 keeps it and later blocks skip their writes. Empty (all-zero) buffers are not
		/// sent. A flash-write error on CAN is reported as unsupported and cleared.
		/// </summary>
		public ErrCodeEnum DownloadUserData( List<PLC.DownloadUserDataEnum> DataList )
		{
			ErrCodeEnum E1, E2 = ErrCodeEnum.OK;
			int CurUploadValue = 0;
			IsContinue = true;
			ProgressForm.GetInstance().SetPBarMaxValue( 1000 );
			ProgressForm.GetInstance().SetProgressInfo( Lang.DownloadDataNow, CurUploadValue );

			if( DataList.IndexOf( PLC.DownloadUserDataEnum.InitRegData ) > -1 ||
				 DataList.IndexOf( PLC.DownloadUserDataEnum.All ) > -1 )
			{
				if( thisPLC.Data.InitRegData.Count > 0 )
				{
					// Integer steps across 700: 3 entries give 233 each, reaching 699.
					int ProgressV = 700 / thisPLC.Data.InitRegData.Count;

					for( int i = 0; i < thisPLC.Data.InitRegData.Count; i++ )
					{
						CurUploadValue = CurUploadValue + ProgressV;
						ProgressForm.GetInstance().SetProgressInfo( Lang.DownloadDataNow, CurUploadValue );
						if (IsContinue == false)
							return ErrCodeEnum.Cancel;
						E1 = thisPLC.InitRegValFrm.DownloadRegVal( thisPLC.Data.InitRegData[i] );
						// Every entry is still written. E2 ends holding the last error seen in the
						// loop.
						if ((ushort)E1 != 0) E2 = E1;
					}
				}
			}

			ProgressForm.GetInstance().SetProgressInfo( Lang.DownloadDataNow, 800 );
			if( DataList.IndexOf( PLC.DownloadUserDataEnum.PLCSerial ) > -1 ||
				DataList.IndexOf( PLC.DownloadUserDataEnum.All ) > -1 )
			{
				if ((ushort)E2 == 0 && !Utility.IsAllZero( thisPLC.Data.PLCSerial1 ) )
				{
					E2 = WritePLCReg( 0x68D2, thisPLC.Data.PLCSerial1.Length,
						thisPLC.Data.PLCSerial1 );
				}
				if ((ushort)E2 == 0 && !Utility.IsAllZero( thisPLC.Data.PLCSerial2 ) )
				{
					E2 = WritePLCReg( 0x68DC, thisPLC.Data.PLCSerial2.Length,
						thisPLC.Data.PLCSerial2 );
				}
				if ((ushort)E2 == 0 && !Utility.IsAllZero( thisPLC.Data.PLCSerial3 ) )
				{
					E2 = WritePLCReg( 0x68E6, thisPLC.Data.PLCSerial3.Length,
						thisPLC.Data.PLCSerial3 );
				}
			}
			ProgressForm.GetInstance().SetProgressInfo( Lang.DownloadDataNow, 850 );
			if( DataList.IndexOf( PLC.DownloadUserDataEnum.CAN ) > -1 ||
				DataList.IndexOf( PLC.DownloadUserDataEnum.All ) > -1 )
			{
				if ((ushort)E2 == 0 && !Utility.IsAllZero( thisPLC.Data.CANBuf ) )
				{
					E2 = WritePLCReg( 0x695F, thisPLC.Data.CANBuf.Length,
						thisPLC.Data.CANBuf );
				}
				// Cancellation is checked between the two CAN writes.
				if( IsContinue == false )
					return ErrCodeEnum.Cancel;
				if ((ushort)E2 == 0 && !Utility.IsAllZero( thisPLC.Data.CANNodeBuf ) )
				{
					E2 = WritePLCReg( 0x6972, thisPLC.Data.CANNodeBuf.Length, thisPLC.Data.CANNodeBuf );
				}
				if( E2 == ErrCodeEnum.ModBus_FlashWrite )
				{
					Utility.AddMsg( MultiLanguage.LangCommon.PLCNoSupport + " CAN" );
					E2 = ErrCodeEnum.OK;
				}
			}

			if( DataList.IndexOf( PLC.DownloadUserDataEnum.BDConfig ) > -1 ||
				DataList.IndexOf( PLC.DownloadUserDataEnum.All ) > -1 )
			{
				if ((ushort)E2 == 0 && thisPLC.Data.BDConfig > BDConfigEnum.Uart1)
				{
					E2 = WritePLCReg( 0x6932, thisPLC.Data.BDData.ConfigInfo.Length/2,
						thisPLC.Data.BDData.ConfigInfo );
				}
				if ((ushort)E2 == 0 && thisPLC.Data.BDConfig2 > BDConfigEnum.Uart1 && thisPLC.Data.BDData2Enable( thisPLC ))
				{
					E2 = WritePLCReg( 0x693A, thisPLC.Data.BDData2.ConfigInfo.Length/2,
						thisPLC.Data.BDData2.ConfigInfo );
				}
			}

			ProgressForm.GetInstance().SetProgressInfo( Lang.DownloadDataNow, 900 );
			if( DataList.IndexOf( PLC.DownloadUserDataEnum.Module ) > -1 ||
				 DataList.IndexOf( PLC.DownloadUserDataEnum.All ) > -1 )
			{
				// Module j is written at 0x68FA + j*4 as 4 registers, so j=2 goes to 0x6902. A
				// module is skipped when its Info is all zero, even though ConfigInfo is what gets
				// written.
				for( int j = 0; j < thisPLC.Data.ModuleData.Length; j++ )
				if ((ushort)E2 == 0 && !Utility.IsAllZero( thisPLC.Data.ModuleData[j].Info ) )
				{
					E2 = WritePLCReg( 0x68FA + j * 4, 4, thisPLC.Data.ModuleData[j].ConfigInfo );
				}
			}

			ProgressForm.GetInstance().SetProgressInfo(Lang.DownloadDataNow, 1000);
			if (DataList.IndexOf( PLC.DownloadUserDataEnum.IO) > -1 ||
				DataList.IndexOf( PLC.DownloadUserDataEnum.All) > -1)
			{
				// The IO block runs only when a filter time is set. The maps follow only when IO
				// config is enabled, and IO_I_Prop is written without a zero check.
				if ((ushort)E2 == 0 && thisPLC.Data.IOFilterTime != 0)
				{
					E2 = WritePLCReg( 0x6800, thisPLC.Data.IOFilterTime );
					if( ConfigIOForm.GetInstance( thisPLC ).IsConfigIO )
					{
						if ((ushort)E2 == 0 && !Utility.IsAllZero( thisPLC.Data.IO_I_Map ) )
						{
							E2 = WritePLCReg( 0x680A, thisPLC.Data.IO_I_Map.Length, thisPLC.Data.IO_I_Map );
						}
						if ((ushort)E2 == 0 && !Utility.IsAllZero( thisPLC.Data.IO_O_Map ) )
						{
							E2 = WritePLCReg( 0x684A, thisPLC.Data.IO_O_Map.Length, thisPLC.Data.IO_O_Map );
						}
						if ((ushort)E2 == 0)
						{
							E2 = WritePLCReg( 0x688A, thisPLC.Data.IO_I_Prop.Length, thisPLC.Data.IO_I_Prop );
						}
					}
				}
			}

			if (DataList.IndexOf( PLC.DownloadUserDataEnum.MA) > -1 ||
				DataList.IndexOf( PLC.DownloadUserDataEnum.All) > -1)
			{
				if ((ushort)E2 == 0 && ConfigMAModuleForm.GetInstance( thisPLC ).IsEnableConfigMA()
					&& thisPLC.Data.MAList.IsConfiged())
					E2 = thisPLC.Data.MAList.WriteToPLC( thisPLC );
			}
			// Motion config is written whenever it has entries, whatever DataList selects.
			if( thisPLC.Data.MotionCfg.Datas.Count > 0 && (ushort)E2 == 0 )
			{
				E2 = thisPLC.Data.MotionCfg.WriteToPLC( thisPLC );
			}
			if ((ushort)E2 == 0)
				E2 = DownloadDataExtend();
			return E2;
		}

		private ErrCodeEnum UploadHoldMem()
		{
			// The read length comes from the array's current length, and the array is replaced
			// with what was read.
			ErrCodeEnum E = ReadPLCReg( 0x68CA, thisPLC.Data.HoldMem.Length, out thisPLC.Data.HoldMem );
			if (E == ErrCodeEnum.OK)
			{
				if ( (UInt16)thisPLC.Data.HoldMem[2] == 0xFFFF  ||
					(UInt16)thisPLC.Data.HoldMem[3] == 0xFFFF )
				{
					E = ReadPLCReg( 0x6943, thisPLC.Data.DetailHoldMem.Length,
						out thisPLC.Data.DetailHoldMem );
				}
			}
			return E;
		}
		/// <summary>
		/// Reads every group with no selection list. After the init-register loop, which continues
		/// past errors, the first failing read skips all later reads and becomes the result.
		/// </summary>
		public ErrCodeEnum UploadUserData()
		{
			ErrCodeEnum E1, E2 = ErrCodeEnum.OK;
			int CurUploadValue = 0;
			IsContinue = true;
			ProgressForm.GetInstance().SetPBarMaxValue( 1000 );
			ProgressForm.GetInstance().SetProgressInfo( Lang.UploadDataNow, CurUploadValue );

			if( thisPLC.Data.InitRegData.Count > 0 )
			{
				int ProgressV = 700 / thisPLC.Data.InitRegData.Count;
				for( int i = 0; i < thisPLC.Data.InitRegData.Count; i++ )
				{
					CurUploadValue = CurUploadValue + ProgressV;
					ProgressForm.GetInstance().SetProgressInfo( Lang.UploadDataNow, CurUploadValue );
					if (IsContinue == false)
						return ErrCodeEnum.Cancel;
					InitRegValStruct node = thisPLC.Data.InitRegData[i];

					// The entry is copied out, filled by reference and stored back only when its
					// upload succeeded.
					E1 = thisPLC.InitRegValFrm.UpLoadRegVal( ref node );
					if ((ushort)E1 != 0)
						E2 = E1;
					else thisPLC.Data.InitRegData[i] = node;
				}
			}
			if( thisPLC.InitRegValFrm.Visible )
			{
				thisPLC.InitRegValFrm.RefreshCurDetailRec();
			}


			ProgressForm.GetInstance().SetProgressInfo( Lang.UploadDataNow, 800 );
			if (E2 == ErrCodeEnum.OK)
				E2 = ReadPLCReg( 0x68D2, thisPLC.Data.PLCSerial1.Length, out thisPLC.Data.PLCSerial1 );
			if (E2 == ErrCodeEnum.OK)
				E2 = ReadPLCReg( 0x68DC, thisPLC.Data.PLCSerial2.Length, out thisPLC.Data.PLCSerial2 );

			if (E2 == ErrCodeEnum.OK)
				E2 = ReadPLCReg( 0x68E6, thisPLC.Data.PLCSerial3.Length, out thisPLC.Data.PLCSerial3 );

			ProgressForm.GetInstance().SetProgressInfo( Lang.UploadDataNow, 850 );

			if (E2 == ErrCodeEnum.OK)
				E2 = ReadPLCReg( 0x695F, thisPLC.Data.CANBuf.Length, out thisPLC.Data.CANBuf );
			if( IsContinue == false )
				return ErrCodeEnum.Cancel;
			if (E2 == ErrCodeEnum.OK)
				E2 = ReadPLCReg( 0x6972, thisPLC.Data.CANNodeBuf.Length, out thisPLC.Data.CANNodeBuf );

			if (E2 == ErrCodeEnum.OK)
			{
				if (thisPLC.Data.BDConfig > BDConfigEnum.Uart1)
				{
					E2 = ReadPLCReg( 0x6932, thisPLC.Data.BDData.ConfigInfo.Length/2,
						out thisPLC.Data.BDData.ConfigInfo );
				}
				if (thisPLC.Data.BDConfig2 > BDConfigEnum.Uart1 && thisPLC.Data.BDData2Enable( thisPLC ))
				{
					E2 = ReadPLCReg( 0x693A, thisPLC.Data.BDData2.ConfigInfo.Length / 2,
						out thisPLC.Data.BDData2.ConfigInfo );
				}
			}
			ProgressForm.GetInstance().SetProgressInfo( Lang.UploadDataNow, 900 );
			if (E2 == ErrCodeEnum.OK)
				E2 = UploadHoldMem();
			// Module i reads 8 status registers at 0x40FA + i*8 and 4 config registers at 0x68FA +
			// i*4. For i=1 these are 0x4102 and 0x68FE.
			for( int i = 0; i < thisPLC.Data.ModuleData.Length; i++ )
			{
				if (E2 == ErrCodeEnum.OK)
					E2 = ReadPLCReg( 0x40FA + i * 8, 8, out thisPLC.Data.ModuleData[i].Status );
				if (E2 == ErrCodeEnum.OK)
					E2 = ReadPLCReg( 0x68FA + i * 4, 4, out thisPLC.Data.ModuleData[i].ConfigInfo );
			}

			ProgressForm.GetInstance().SetProgressInfo(Lang.UploadDataNow, 1000);
			if (E2 == ErrCodeEnum.OK)
			{
				// The filter time is read even when IO config is disabled. The maps are read only
				// when it is enabled.
				E2 = ReadPLCReg( 0x6800, out thisPLC.Data.IOFilterTime );
				if (ConfigIOForm.GetInstance( thisPLC ).IsConfigIO )
				{
					if (E2 == ErrCodeEnum.OK)
						E2 = ReadPLCReg( 0x680A, thisPLC.Data.IO_I_Map.Length, out thisPLC.Data.IO_I_Map );
					if (E2 == ErrCodeEnum.OK)
						E2 = ReadPLCReg( 0x684A, thisPLC.Data.IO_O_Map.Length, out thisPLC.Data.IO_O_Map );
					if (E2 == ErrCodeEnum.OK)
						E2 = ReadPLCReg( 0x688A, thisPLC.Data.IO_I_Prop.Length, out thisPLC.Data.IO_I_Prop );
				}
			}

			if (E2 == ErrCodeEnum.OK && ConfigMAModuleForm.GetInstance( thisPLC ).IsEnableConfigMA() )
				E2 = thisPLC.Data.MAList.ReadFromPLC( thisPLC );
			if (E2 == ErrCodeEnum.OK)
				E2 = thisPLC.Data.MotionCfg.ReadFromPLC( thisPLC );
			if (E2 == ErrCodeEnum.OK)
				E2 = UploadDataExtend();
			return E2;
		}

		/// <summary>
		/// Extended data is trimmed before it is written, and UploadDataExtend trims it before
		/// reading.
		/// </summary>
		private ErrCodeEnum DownloadDataExtend()
		{
			thisPLC.XCLad.DataExtend.TrimExtendData();
			return thisPLC.XCLad.DataExtend.WriteToPLC();
		}

		private ErrCodeEnum UploadDataExtend()
		{
			thisPLC.XCLad.DataExtend.TrimExtendData();
			return thisPLC.XCLad.DataExtend.ReadFromPLC();
		}
	}
}
