using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// An object handle returned by a native call; it holds the reference that call handed out.
    /// </summary>
    internal partial class SharedHandle
    {
        ~SharedHandle() => Dispose(false);

        public static implicit operator bool(SharedHandle h) => h != null && h.Ptr != IntPtr.Zero;

        /// <summary>
        /// Takes a reference on a handle the caller only borrows (a callback's sender), so that
        /// the release in Dispose leaves the lender's reference alone.
        /// </summary>
        internal static IntPtr Borrow(IntPtr p)
        {
            if (p != IntPtr.Zero)
                Native.TcTypeSystemLib_AddHandle(p);
            return p;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Ptr != IntPtr.Zero)
            {
                Native.TcTypeSystemLib_ReleaseHandle(Ptr);
                Ptr = IntPtr.Zero;
            }
        }
    }

    partial class StringWrapper
    {
        ~StringWrapper() => Dispose(false);

        /// <summary>
        /// A null string gives no handle; otherwise a new handle with the string's bytes, UTF-16 on
        /// Windows and UTF-8 elsewhere, as ToString reads them.
        /// </summary>
        internal void FromString(string s)
        {
            Dispose(true);
            if (s == null)
                return;
            var bytes = OSPlatformInformation.IsWindows() ? System.Text.Encoding.Unicode.GetBytes(s) : System.Text.Encoding.UTF8.GetBytes(s);
            m_str = Native.TcTypeSystemLib_CreateStringHandle(bytes, bytes.Length);
            if (m_str == IntPtr.Zero)
                throw new OutOfMemoryException();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_str != IntPtr.Zero)
            {
                Native.TcTypeSystemLib_ReleaseStringHandle(m_str);
                m_str = IntPtr.Zero;
            }
        }
    }

    partial class VariantWrapper
    {
        ~VariantWrapper() => Dispose(false);

        /// <summary>
        /// Sets the variant to o: null empties it; scalars, strings, arrays and native objects get
        /// their VARIANT types, enums their underlying type.
        /// </summary>
        internal void FromObject(object o)
        {
            Native.TcTypeSystemLib_ClearVariantHandle(Pointer_);
            if (o == null)
                return;
            var v = new Variant();
            switch (o)
            {
                case string s:
                    using (var str = new StringWrapper(s))
                    {
                        v.vt = Variant.VARTYPE.VT_BSTR;
                        v.ptr = str.Detach();
                    }
                    break;
                case Array a:
                    v.vt = Variant.VARTYPE.VT_ARRAY | ElementType(a);
                    using (var array = NewArrayWrapper(a))
                        v.ptr = array.Detach();
                    break;
                case bool x: v.vt = Variant.VARTYPE.VT_BOOL; v.b = (short)(x ? -1 : 0); break;
                case double x: v.vt = Variant.VARTYPE.VT_R8; v.d = x; break;
                case float x: v.vt = Variant.VARTYPE.VT_R4; v.f = x; break;
                case IDynamicCastable x:
                    var h = HandleOwner.GetHandlePtr(x);
                    if (h == IntPtr.Zero)
                        throw new ArgumentException("Object without a native handle.");
                    int hr = Native.TcTypeSystemLib_SetHandleMember(Pointer_, (ushort)Variant.VARTYPE.VT_VARIANT, h, (int)Variant.VARTYPE.VT_UNKNOWN, 0);
                    if (hr < 0)
                        NativeException.Throw(hr);
                    return;
                default:
                    switch (Convert.GetTypeCode(o))
                    {
                        case TypeCode.SByte: v.vt = Variant.VARTYPE.VT_I1; v.i8 = Convert.ToSByte(o); break;
                        case TypeCode.Int16: v.vt = Variant.VARTYPE.VT_I2; v.i16 = Convert.ToInt16(o); break;
                        case TypeCode.Int32: v.vt = Variant.VARTYPE.VT_I4; v.i32 = Convert.ToInt32(o); break;
                        case TypeCode.Int64: v.vt = Variant.VARTYPE.VT_I8; v.i64 = Convert.ToInt64(o); break;
                        case TypeCode.Byte: v.vt = Variant.VARTYPE.VT_UI1; v.u8 = Convert.ToByte(o); break;
                        case TypeCode.UInt16: v.vt = Variant.VARTYPE.VT_UI2; v.u16 = Convert.ToUInt16(o); break;
                        case TypeCode.UInt32: v.vt = Variant.VARTYPE.VT_UI4; v.u32 = Convert.ToUInt32(o); break;
                        case TypeCode.UInt64: v.vt = Variant.VARTYPE.VT_UI8; v.u64 = Convert.ToUInt64(o); break;
                        default: throw new ArgumentException($"No variant type for {o.GetType()}.");
                    }
                    break;
            }
            Marshal.StructureToPtr(v, Pointer_, false);
        }

        /// <summary>
        /// The element type ArrayWrapper gives the array (bools are stored as bytes, arrays of
        /// native objects as VT_UNKNOWN, other objects as variants), and the wrapper itself. The
        /// element type is matched exactly: the runtime lets a byte[] pass as an sbyte[].
        /// </summary>
        private static Variant.VARTYPE ElementType(Array a) => Type.GetTypeCode(a.GetType().GetElementType()) switch
        {
            TypeCode.SByte => Variant.VARTYPE.VT_I1, TypeCode.Int16 => Variant.VARTYPE.VT_I2, TypeCode.Int32 => Variant.VARTYPE.VT_I4, TypeCode.Int64 => Variant.VARTYPE.VT_I8,
            TypeCode.Byte or TypeCode.Boolean => Variant.VARTYPE.VT_UI1, TypeCode.UInt16 => Variant.VARTYPE.VT_UI2, TypeCode.UInt32 => Variant.VARTYPE.VT_UI4, TypeCode.UInt64 => Variant.VARTYPE.VT_UI8,
            TypeCode.Single => Variant.VARTYPE.VT_R4, TypeCode.Double => Variant.VARTYPE.VT_R8, TypeCode.String => Variant.VARTYPE.VT_BSTR,
            TypeCode.Object when Array.FindIndex((object[])a, x => !(x is HandleOwner)) < 0 => Variant.VARTYPE.VT_UNKNOWN,
            TypeCode.Object => Variant.VARTYPE.VT_VARIANT,
            _ => throw new ArgumentException($"No variant type for {a.GetType()}.")
        };

        private static ArrayWrapper NewArrayWrapper(Array a) => Type.GetTypeCode(a.GetType().GetElementType()) switch
        {
            TypeCode.SByte => new ArrayWrapper((sbyte[])a), TypeCode.Int16 => new ArrayWrapper((short[])a), TypeCode.Int32 => new ArrayWrapper((int[])a), TypeCode.Int64 => new ArrayWrapper((long[])a),
            TypeCode.Byte => new ArrayWrapper((byte[])a), TypeCode.Boolean => new ArrayWrapper((bool[])a), TypeCode.UInt16 => new ArrayWrapper((ushort[])a), TypeCode.UInt32 => new ArrayWrapper((uint[])a),
            TypeCode.UInt64 => new ArrayWrapper((ulong[])a), TypeCode.Single => new ArrayWrapper((float[])a), TypeCode.Double => new ArrayWrapper((double[])a),
            _ => new ArrayWrapper((object[])a)
        };

        /// <summary>
        /// Moves the value into the VARIANT at dest (an empty one, such as an element of a new
        /// VT_VARIANT array) and leaves this variant empty, so Dispose frees nothing of it.
        /// </summary>
        internal void Detach(IntPtr dest)
        {
            var size = Marshal.SizeOf(typeof(Variant));
            var bytes = new byte[size];
            Marshal.Copy(Pointer_, bytes, 0, size);
            Marshal.Copy(bytes, 0, dest, size);
            Marshal.Copy(new byte[size], 0, Pointer_, size);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Pointer_ != IntPtr.Zero)
            {
                Native.TcTypeSystemLib_ReleaseVariantHandle(Pointer_);
                Pointer_ = IntPtr.Zero;
            }
        }
    }

    internal partial class ArrayWrapper
    {
        /// <summary>
        /// Runs convert on the element data and count of the array held; with none, nothing runs.
        /// </summary>
        internal void GenericToArray(Action<IntPtr, int> convert)
        {
            if (m_psa == IntPtr.Zero)
                return;
            convert(m_psa, Native.TcTypeSystemLib_GetArrayHandleLength(m_psa));
        }

        /// <summary>
        /// Replaces the array held by a new zero-filled one of count elements of type vt, then
        /// lets fill write its element data.
        /// </summary>
        internal void FromArrayGeneric(Variant.VARTYPE vt, int count, Action<IntPtr> fill)
        {
            Destroy();
            m_psa = Native.TcTypeSystemLib_CreateArrayHandle((ushort)vt, count);
            if (m_psa == IntPtr.Zero)
                throw new OutOfMemoryException();
            fill(m_psa);
        }

        internal void Destroy()
        {
            if (m_psa != IntPtr.Zero)
            {
                Native.TcTypeSystemLib_DestroyArrayHandle(m_psa);
                m_psa = IntPtr.Zero;
            }
        }
    }
}
