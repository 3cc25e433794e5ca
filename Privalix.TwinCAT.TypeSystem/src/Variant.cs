/*
 * Gives native and managed code a shared layout for a tagged value: vt names the kind, and one of
 * the overlapping fields at offset 8 holds it.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// The native VARIANT: the type tag at offset 0, the value at offset 8, 24 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal struct Variant
    {
        /// <summary>
        /// VT_ARRAY and VT_BYREF are flag bits combined with a base type, as in VT_ARRAY | VT_I4 =
        /// 0x2003.
        /// </summary>
        internal enum VARTYPE : ushort
        {
            VT_EMPTY = 0, VT_NULL = 1, VT_I2 = 2, VT_I4 = 3, VT_R4 = 4, VT_R8 = 5, VT_CY = 6, VT_DATE = 7,
            VT_BSTR = 8, VT_DISPATCH = 9, VT_BOOL = 11, VT_VARIANT = 12, VT_UNKNOWN = 13,
            VT_I1 = 16, VT_UI1 = 17, VT_UI2 = 18, VT_UI4 = 19, VT_I8 = 20, VT_UI8 = 21, VT_INT = 22, VT_UINT = 23,
            VT_BSTR_BLOB = 0xfff, VT_ARRAY = 0x2000, VT_BYREF = 0x4000, VT_ILLEGAL = 0xffff
        }

        /// <summary>
        /// All value fields share offset 8, so writing one overwrites the rest; read the field that
        /// vt names, for example d for VT_R8.
        /// </summary>
        [FieldOffset(0)] internal VARTYPE vt;
        [FieldOffset(8)] internal IntPtr ptr;
        [FieldOffset(8)] internal short b;
        [FieldOffset(8)] internal sbyte i8;
        [FieldOffset(8)] internal short i16;
        [FieldOffset(8)] internal int i32;
        [FieldOffset(8)] internal long i64;
        [FieldOffset(8)] internal byte u8;
        [FieldOffset(8)] internal ushort u16;
        [FieldOffset(8)] internal uint u32;
        [FieldOffset(8)] internal ulong u64;
        [FieldOffset(8)] internal float f;
        [FieldOffset(8)] internal double d;
    }
}
