using System;

namespace XNetSocketClient
{
	public static class ArraySlice
	{
		public static ArraySlice<T> New<T>(T[] array)
		{
			return new ArraySlice<T>(array, 0, array.Length);
		}

		public static ArraySlice<T> New<T>(T[] array, int offset, int length)
		{
			return new ArraySlice<T>(array, offset, length);
		}
	}

	/// <summary>
	/// A window of length elements from offset in RawArray. Length may be set below the length it
	/// was made with, to reuse the array for a shorter piece.
	/// </summary>
	public class ArraySlice<T>
	{
		T[] _array;
		int _offset;

		public ArraySlice(T[] array, int offset, int length)
		{
			_array = array;
			_offset = offset;
			Length = length;
		}

		public T[] RawArray { get { return _array; } }

		public int Length { get; set; }

		/// <summary>
		/// Copies length elements from src into the window, which then holds just them.
		/// </summary>
		public void Assign(T[] src, int srcOffset, int length)
		{
			Array.Copy(src, srcOffset, _array, _offset, length);
			Length = length;
		}

		public void CopyTo(T[] dest, int destOffset)
		{
			Array.Copy(_array, _offset, dest, destOffset, Length);
		}
	}
}
