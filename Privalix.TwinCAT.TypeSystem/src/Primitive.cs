/*
 * Tagged numeric value in a fixed 12-byte layout, where the tag t at offset 0 says which of the
 * overlapping value fields from offset 4 is meant.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{

	[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 12)]
	public struct Primitive
	{
		public enum Type : uint
		{
			None = 0,
			Int8 = 1,
			Int16 = 2,
			Int32 = 3,
			Int64 = 4,
			UInt8 = 5,
			UInt16 = 6,
			UInt32 = 7,
			UInt64 = 8,
			Real32 = 9,
			Real64 = 10,
		}

		[FieldOffset(0)]
		public Primitive.Type t;
		/// <summary>
		/// Every value field starts at byte 4, so writing one overwrites the others, and the 8-byte
		/// fields fill the struct up to its 12-byte size.
		/// </summary>
		[FieldOffset(4)]
		public sbyte i8;
		[FieldOffset(4)]
		public short i16;
		[FieldOffset(4)]
		public int i32;
		[FieldOffset(4)]
		public long i64;
		[FieldOffset(4)]
		public byte u8;
		[FieldOffset(4)]
		public ushort u16;
		[FieldOffset(4)]
		public uint u32;
		[FieldOffset(4)]
		public ulong u64;
		[FieldOffset(4)]
		public float f;
		[FieldOffset(4)]
		public double d;
	}
}
