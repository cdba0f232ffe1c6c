/*
 * Packs values into a caller-supplied byte array at a moving offset. 16-bit and int values are
 * written big endian unless ToSmallEndian is called. BitInt reads and writes bit fields of an int,
 * and Bits treats a byte array as a bit array numbered from the least significant bit of byte 0.
 * In BufWriter, _offset is the next write position and _size is the count of bytes that Send and
 * ToString use. Each append sets _size to the new _offset, and WriteToOffset restores both
 * afterwards.
 */
using System;
using System.Collections.Generic;

namespace XNetSocketClient
{
	// big endian packer
	public class BufWriter
	{	
		byte[] _buf;
		int _offset;
		int _size;
		/// <summary>
		/// False by default, so a new writer is big endian; Reset keeps whichever order was chosen.
		/// </summary>
		bool _isSmallEnd;

		public void ToBigEndian()
		{	
			_isSmallEnd=false;
		}

		public void ToSmallEndian()
		{	
			_isSmallEnd=true;
		}
		
		public BufWriter( byte[] buf)
		{
			_buf=buf;
			Reset();
		}
		
		public int Size
		{
			get{return _size;}	
		}	
			
		public byte[] buf{ get{ return _buf;}}
		
		public  void Reset()
		{
			_offset=0;
			_size=0;
		}
			
		/// <summary>
		/// Writes a ushort at an earlier position without moving the append point, e.g. to fill a
		/// field left by ReserveBytes: after 1 byte and ReserveBytes(2), WriteToOffset(1, n) fills
		/// bytes 1 and 2 while _offset and _size stay 3.
		/// </summary>
		public  void WriteToOffset( int  offset,ushort val )
		{
			int tmpos = _offset;
			int tmpsz = _size;
			
			_offset	=offset;
			_size	=_offset;

			Write(val);
			
			_offset = tmpos;
			_size	= tmpsz;
		}

		public void ReserveBytes(int size )
		{
			// Throws when the new size would be equal to or past the buffer length.
			if(_size + size >= _buf.Length) 
				throw new IndexOutOfRangeException() ;
				
			_offset +=	size;
			_size	=	_offset;
		}
		public unsafe void Write( byte* val,int size) 
		{
			if(_size + size >= _buf.Length)
				throw new IndexOutOfRangeException();
			
			fixed(byte* p= _buf)
			{
				Win32.memcpy(p+_offset,val,size);
			}

			_offset+=size;
			_size =_offset;
		}

		public void Write( byte[] val) 
		{
			Array.Copy(val,0,_buf,_offset,val.Length);
			_offset+=val.Length;
			_size =_offset;
		}
		
		public void Write( ArraySlice<byte> val) 
		{
			val.CopyTo(_buf,_offset);
			_offset+=val.Length;
			_size =_offset;
		}
		
		public unsafe void Write(short[] val,int index,int length) 
		{			
			// Small endian copies the shorts' memory as is, 2 bytes each; big endian writes each
			// one through Write(ushort), high byte first.
			if(_isSmallEnd)
			{
				fixed(short* pVal = val)
				{
					this.Write((byte*)(pVal+index),length*2);
				}
				return;
			}
				
			for(int i= index;i<index+length;i++)
			{
				this.Write((ushort)val[i]);	
			}
		}
		
		public void Write(short[] val) 
		{
			this.Write(val,0,val.Length);
		}

		public void Write( byte val) 
		{
			_buf[_offset]=val;
			_offset++;
			_size =_offset;
		}

		/// <summary>
		/// validSize bytes are taken from val's memory, and big endian reverses their order, so
		/// Write(0x01020304) on a little-endian host gives 01 02 03 04.
		/// </summary>
		public unsafe void Write( int val,int validSize) 
		{
			byte *ptr= (byte *) (&val);
			
			if(_isSmallEnd)
			{
				for(int i=0;i<validSize;i++)	
				{
					_buf[_offset+i]=ptr[i];
				}
			}
			else
			{
				for(int i=0;i<validSize;i++)	
				{
					_buf[_offset+i]=ptr[validSize-1-i];
				}
			}
			
			_offset+=validSize;
			_size =_offset;
		}

		public  void Write( int val) 
		{
			this.Write(val,4);
		}
		
		public  void Write( ushort val) 
		{
			if(_isSmallEnd)
			{
				_buf[_offset+1]=(byte)( val >>8);
				_buf[_offset]=(byte)(val &0x00FF);	
			}
			else
			{
				_buf[_offset]=(byte)( val >>8);
				_buf[_offset+1]=(byte)(val &0x00FF);	
			}
			
			_offset+=2;
			_size =_offset;
		}
		
		public void Send(IComm comm)
		{
			comm.Send(buf,0,Size);
		}

		public override string ToString()
		{
			return Helper.ToString(buf,Size);
		}
	}
	
	struct BitInt
	{
		int _value;
		public BitInt(int value)
		{
			this._value=value;
		}
		
		/// <summary>
		/// Single-bit view: this[3] reads or replaces bit 3 of the stored value.
		/// </summary>
		public int this[int offset]
		{
			get
			{
				return GetBits(_value,offset,1);
			}
			set
			{
				_value = SetBits(_value,offset,1,value);
			}
		}

		public int SetBits(int offset,int len,int data)
		{
			return SetBits(_value,offset,len,data);
		}
		public int GetBits(int offset,int len)
		{
			return GetBits(_value,offset,len);
		}
		
		/// <summary>
		/// Sets len bits starting at offset, bit i taken from bit i of data; bits outside that
		/// range keep their value.
		/// </summary>
		public static int SetBits(int value,int offset,int len,int data)
		{
			for(int i=0;i<len;i++)
			{
				int bit =(data>>i)&0x01;
				if(bit==0)
				{
					value&= ~(1<<(offset+i));
				}
				else
				{
					value|=(1<<(offset+i));
				}
			}

			return value;
		}

		public static int GetBits(int value,int offset,int len)
		{
			// Example: value 0xB0, offset 4, len 3 gives 0xB & 7 = 3.
			return (value>>offset)& ((1<<len)-1);
		}
	}
	
	class Bits
	{
		byte[] _buf;
		int _count;
		public Bits(byte[] buf,int count)
		{
			this._buf=buf;
			_count=count;
		}
		
		/// <summary>
		/// Indexes are checked against count, not against the array length.
		/// </summary>
		public int this[int index]
		{
			get{
				if(index<0 || index>=_count) throw new IndexOutOfRangeException();
				return GetBit(_buf,index);
			}
			set{
				if(index<0 || index>=_count) throw new IndexOutOfRangeException();
				SetBit(_buf,index,value);
			}
		}
		
		static unsafe int GetBit(byte[] buf,int offset)
		{
			fixed(byte* pbuf= buf)
			{
				return GetBit(pbuf,offset);
			}
		}
		
		static unsafe void SetBit(byte[] buf, int offset, int val)
		{
			fixed (byte *pbuf =buf)
			{
				SetBit(pbuf,offset,val);
			}
		}
		
		static unsafe int GetBit(byte* buf,int offset)
		{
			// Bit 10 is byte 1, bit 2.
			int byteOffset =offset>>3;
			int bitOffset=offset&0x07;	

			return (buf[byteOffset]>>bitOffset)&0x01;
		}
		
		static unsafe void SetBit(byte *buf,int offset,int val)
		{
			int byteOffset =offset>>3;
			int bitOffset=offset&0x07;
			// Any nonzero input is stored as 1.
			val = (val==0)?0:1;
			
			if(val ==0)
				buf[byteOffset] = (byte)(buf[byteOffset] & ~(1<<bitOffset));
			else
				buf[byteOffset] = (byte)(buf[byteOffset] | (1<<bitOffset));
		}
		
		/// <summary>
		/// Unpacks length bits into one byte, 0 or 1, per bit.
		/// </summary>
		public static unsafe void ToBytes(IntPtr src,IntPtr dest,int length )
		{
			byte* psrc = (byte*)src.ToPointer();
			byte* pdest = (byte*)dest.ToPointer();
			
			for (int i = 0; i < length; i++)	
			{
				pdest[i] = (byte)GetBit(psrc,i);
			}
		}
		
		/// <summary>
		/// Unpacks length bits starting at bitOffset into shorts of 0 or 1.
		/// </summary>
		public static unsafe void ToShorts(IntPtr src,byte bitOffset,IntPtr dest,int length )
		{
			byte* psrc = (byte*)src.ToPointer();
			short* pdest = (short*)dest.ToPointer();
			
			for (int i = 0; i < length; i++)	
			{
				pdest[i] = (byte)GetBit(psrc,bitOffset + i);
			}			
		}
		
		public static unsafe void ToBits(IntPtr src,IntPtr dest,int length )
		{
			byte* psrc = (byte*)src.ToPointer();
			byte* pdest = (byte*)dest.ToPointer();		
			
			for (int i = 0; i < length; i++)	
			{
				SetBit(pdest,i,psrc[i]);
			}
		}

		public static unsafe byte[] ToBits(byte[] src)
		{
			// One bit per input byte, rounded up: 10 bytes pack into 2.
			int bytelen = src.Length/8;
			if(src.Length%8 !=0)
				bytelen ++;
			
			byte[] dest=new byte[bytelen];
			
			fixed(byte* pdest = dest)
			{
				for (int i = 0; i < src.Length; i++)	
				{
					SetBit(pdest,i,src[i]);
				}
			}
			return dest;
		}
		
		public static unsafe byte[] ToBits(short[] src,byte bitOffset)
		{          
			// The first bitOffset bits stay 0: offset 3 with 10 shorts needs 13 bits, so 2 bytes.
			int bitlen = bitOffset + src.Length;
			int bytelen = bitlen/8;
			if(bitlen%8!=0)
				bytelen++;
			
			byte[] dest =new byte[bytelen];
			
			fixed(byte* pdest = dest)
			{
				for (int i = 0; i < src.Length; i++)	
				{
				    SetBit(pdest,bitOffset+i,src[i]);
				}
			}
			return dest;
		}		
	}
}
