/*
 * Wraps native string, variant and array handles used by the type system library and turns them
 * into managed values. StringWrapper holds one native string handle and decodes it from its
 * reported byte length. VariantWrapper allocates a native variant handle, and its static ToObject
 * reads the raw variant layout, branching first on the array flag and then on the base type.
 * StringWrapperCollection and VariantArrayWrapper build one wrapper per input element and expose
 * the wrappers' own handles as an IntPtr array in input order. DisposableCollection gives a group
 * of wrappers a single Dispose that disposes every item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Owns a list of disposable items and disposes each of them, in insertion order, on the first
    /// explicit Dispose.
    /// </summary>
    class DisposableCollection<T> : IDisposable where T : IDisposable
    {
        private readonly System.Collections.ObjectModel.Collection<T> _collection = new ();

        /// <summary>
        /// Guards against disposing the items twice: a second Dispose call finds the flag set and
        /// does nothing.
        /// </summary>
        private bool _disposed = false;

        public int Count
            => _collection.Count;

        public bool IsReadOnly
            => false;

        public void Add (T item)
            => _collection.Add (item);

        public IEnumerator<T> GetEnumerator ()
            => _collection.GetEnumerator ();

        /// <summary>
        /// Returns the inner collection itself, not a copy, so items added through it are also
        /// counted, enumerated and disposed.
        /// </summary>
        public System.Collections.Generic.ICollection<T> Items
            => _collection;

        /// <summary>
        /// Items are disposed only when disposing is true. From the finalizer they are left alone,
        /// because they are managed objects that may already have been finalized, and only the flag
        /// is set.
        /// </summary>
        protected virtual void Dispose (bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    foreach (var item in _collection)
                    {
                        item.Dispose ();
                    }
                }
                _disposed = true;
            }
        }

        /// <summary>
        /// Runs only when Dispose was never called, since Dispose suppresses finalization.
        /// </summary>
        ~DisposableCollection ()

            => Dispose (false);

        public void Dispose ()
        {

            Dispose (true);
            GC.SuppressFinalize (this);
        }
    }

    /// <summary>
    /// Holds one StringWrapper per input string, in the same order as the array.
    /// </summary>
    class StringWrapperCollection : DisposableCollection<StringWrapper>
    {
        public StringWrapperCollection (String[] strings)
        {
            // A null array gives an empty collection rather than an exception.
            if (strings != null)
            {
                foreach (String s in strings)
                {
                    Add (new StringWrapper (s));
                }
            }
        }

        /// <summary>
        /// Yields each wrapper's m_str in insertion order. Nothing is detached, so the wrappers
        /// still hold these handles and disposing the collection disposes their owners; a null
        /// collection throws NullReferenceException on Items.
        /// </summary>
        public static implicit operator IntPtr[] (StringWrapperCollection collection)
            => collection.Items.Select (x => x.m_str).ToArray ();

    }

    /// <summary>
    /// Converts an object array into one VariantWrapper per element so that their native handles
    /// can be passed together.
    /// </summary>
    class VariantArrayWrapper : IDisposable
    {
        /// <summary>
        /// Stays null when the constructor receives null; slot i holds the wrapper built from
        /// os[i].
        /// </summary>
        VariantWrapper[] WrapperList_;

        internal VariantArrayWrapper (Object[] os)
        {
            if (os != null)
            {
                WrapperList_ = new VariantWrapper[os.Length];
                for (Int32 i = 0; i < os.Length; i++)
                {
                    WrapperList_[i] = new VariantWrapper (os[i]);
                }
            }
        }
        public void Dispose ()
        {
            if (WrapperList_ != null)
            {
                foreach (var var in WrapperList_)
                {
                    if (var != null)
                        var.Dispose ();
                }
            }
        }
        /// <summary>
        /// Returns the raw handles in element order; for example, two objects give a two-element
        /// array whose slot 0 is the handle built from os[0]. It returns null rather than an empty
        /// array when the wrapper was built from null, and the handles stay held by the wrappers.
        /// </summary>
        internal IntPtr[] GetHandles ()
        {
            if (WrapperList_ == null) return null;
            IntPtr[] handles = new IntPtr[WrapperList_.Length];
            for (int i = 0; i < WrapperList_.Length; i++)
            {
                handles[i] = WrapperList_[i].Pointer;
            }
            return handles;
        }
    }

    partial class VariantWrapper : IDisposable
    {
        /// <summary>
        /// Native variant handle allocated in the constructor and kept by this wrapper.
        /// </summary>
        private IntPtr Pointer_;

        internal VariantWrapper ()
        {
            Pointer_ = Native.TcTypeSystemLib_CreateVariantHandle ();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the native handle exists before
        /// FromObject writes the value into it.
        /// </summary>
        internal VariantWrapper (Object o)
            : this ()
        {
            FromObject (o);
        }

        public void Dispose ()
        {
            Dispose (true);
            GC.SuppressFinalize (this);
        }

        /// <summary>
        /// Exposes the handle without clearing it, so this wrapper still holds it.
        /// </summary>
        internal IntPtr Pointer
            => Pointer_;

        internal Object ToObject ()
            => ToObject (Pointer_);



        /// <summary>
        /// Converts a native variant to a managed value by reading its raw layout. A zero pointer,
        /// VT_EMPTY, VT_NULL or an unmatched type gives null, and VT_ILLEGAL throws. Arrays go
        /// through ArrayWrapper and interfaces through a shared handle. Every other type is read
        /// from the matching Variant field or, for VT_BYREF, through the pointer the variant holds.
        /// </summary>
        internal static Object ToObject (IntPtr ptr)
        {
            if (ptr == IntPtr.Zero)
                return null;

            // The struct is copied out of native memory; a result that is not a Variant yields
            // null.
            if (!(Marshal.PtrToStructure (ptr, typeof (Variant)) is Variant variant))
                return null;

            var vt = variant.vt;
            if (vt == Variant.VARTYPE.VT_ILLEGAL)
                throw new Exception ("invalid variant value");

            // The VT_ARRAY bit is tested on its own, so any element type combined with it takes
            // the array branch.
            if (((UInt16)vt & (UInt16)Variant.VARTYPE.VT_ARRAY) > 0)
            {
                ArrayWrapper array = new ArrayWrapper ();
                Object retArray = null;
                try
                {
                    array.Attach (variant.ptr);
                    // Masking with VT_BSTR_BLOB removes the flag bits so that only the base
                    // element type is switched on; an element type not listed leaves retArray
                    // null.
                    switch (vt & Variant.VARTYPE.VT_BSTR_BLOB)
                    {
                        case Variant.VARTYPE.VT_I1:
                            {
                                array.ToArray (out sbyte[] asByte);
                                retArray = asByte;
                                break;
                            }
                        case Variant.VARTYPE.VT_I2:
                            {
                                array.ToArray (out Int16[] asI2);
                                retArray = asI2;
                                break;
                            }
                        case Variant.VARTYPE.VT_I4:
                            {
                                array.ToArray (out Int32[] asI4);
                                retArray = asI4;
                                break;
                            }
                        case Variant.VARTYPE.VT_I8:
                            {
                                array.ToArray (out Int64[] asI8);
                                retArray = asI8;
                                break;
                            }
                        case Variant.VARTYPE.VT_UI1:
                            {
                                array.ToArray (out Byte[] array_);
                                retArray = array_;
                                break;
                            }
                        case Variant.VARTYPE.VT_UI2:
                            {
                                array.ToArray (out UInt16[] asUi2);
                                retArray = asUi2;
                                break;
                            }
                        case Variant.VARTYPE.VT_UI4:
                            {
                                array.ToArray (out UInt32[] asUi4);
                                retArray = asUi4;
                                break;
                            }
                        case Variant.VARTYPE.VT_UI8:
                            {
                                array.ToArray (out UInt64[] asUi8);
                                retArray = asUi8;
                                break;
                            }
                        case Variant.VARTYPE.VT_R4:
                            {
                                array.ToArray (out float[] asR4);
                                retArray = asR4;
                                break;
                            }
                        case Variant.VARTYPE.VT_R8:
                            {
                                array.ToArray (out double[] asR8);
                                retArray = asR8;
                                break;
                            }
                        case Variant.VARTYPE.VT_VARIANT:
                            {
                                retArray = array.ToObjectArray ();
                                break;
                            }
                        case Variant.VARTYPE.VT_BSTR:
                            {
                                retArray = array.ToStringArray ();
                                break;
                            }
                        // Dispatch and unknown arrays both become IUnknown arrays, with one
                        // UnknownImpl per element handle.
                        case Variant.VARTYPE.VT_DISPATCH:
                        case Variant.VARTYPE.VT_UNKNOWN:
                            {
                                retArray = array.ToItfArray<IUnknown> (h => new UnknownImpl (h));
                                break;
                            }
                    }
                }
                finally
                {
                    // Runs even when a conversion throws, so the array wrapper is always detached
                    // before the method leaves.
                    array.Detach ();
                }
                return retArray;
            }
            else
            {
                if (vt == Variant.VARTYPE.VT_EMPTY || vt == Variant.VARTYPE.VT_NULL)
                    return null;
                if (vt == Variant.VARTYPE.VT_DISPATCH || vt == Variant.VARTYPE.VT_UNKNOWN)
                {
                    using SharedHandle SharedHandle_ = new ();
                    // The interface is fetched through the library rather than read from
                    // variant.ptr; a negative result code is raised as an exception.
                    var hr = Native.TcTypeSystemLib_GetHandleMember (ptr, (ushort)Variant.VARTYPE.VT_VARIANT, (int)Variant.VARTYPE.VT_UNKNOWN, 0, out SharedHandle_.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw (hr);
                    }
                    // A handle that converts to false gives null instead of an empty wrapper.
                    return (bool)SharedHandle_ ? new UnknownImpl (SharedHandle_.Ptr) : null;
                }
                if (vt == Variant.VARTYPE.VT_BSTR)
                {
                    return StringWrapper.ToString (variant.ptr);
                }
                // For a by-reference string, variant.ptr points at the string handle, so one extra
                // pointer read is needed before decoding.
                if (vt == (Variant.VARTYPE.VT_BYREF | Variant.VARTYPE.VT_BSTR))
                {
                    return StringWrapper.ToString (Marshal.ReadIntPtr (variant.ptr));
                }
                // For the remaining types, VT_BYREF means variant.ptr holds the address of the
                // value, which is read from there; otherwise the value is taken from the union
                // field inside the variant itself.
                var byRef = (((UInt16)vt & (UInt16)Variant.VARTYPE.VT_BYREF) > 0);
                switch (vt & Variant.VARTYPE.VT_BSTR_BLOB)
                {
                    case Variant.VARTYPE.VT_BOOL:
                        {
                            if (byRef)
                            {
                                // The 16-bit value is narrowed to its low byte before the test;
                                // for example, 0xFFFF reads as -1 and gives true, and 0 gives
                                // false.
                                return (sbyte)Marshal.ReadInt16 (variant.ptr) != 0;
                            }
                            else
                            {
                                return variant.b != 0;
                            }
                        }
                    case Variant.VARTYPE.VT_I1:
                        {
                            if (byRef)
                            {
                                return (sbyte)Marshal.ReadByte (variant.ptr);
                            }
                            else
                            {
                                return variant.i8;
                            }
                        }
                    case Variant.VARTYPE.VT_I2:
                        {
                            if (byRef)
                            {
                                return Marshal.ReadInt16 (variant.ptr);
                            }
                            else
                            {
                                return variant.i16;
                            }
                        }
                    // VT_INT is read as a 32-bit value, the same as VT_I4.
                    case Variant.VARTYPE.VT_I4:
                    case Variant.VARTYPE.VT_INT:
                        if (byRef)
                        {
                            return Marshal.ReadInt32 (variant.ptr);
                        }
                        else
                        {
                            return variant.i32;
                        }
                    // VT_CY is returned as the raw 64-bit integer, unscaled, so a currency value
                    // of 1.5 comes back as 15000.
                    case Variant.VARTYPE.VT_I8:
                    case Variant.VARTYPE.VT_CY:
                        if (byRef)
                        {
                            return Marshal.ReadInt64 (variant.ptr);
                        }
                        else
                        {
                            return variant.i64;
                        }
                    case Variant.VARTYPE.VT_UI1:
                        {
                            if (byRef)
                            {
                                return Marshal.ReadByte (variant.ptr);
                            }
                            else
                            {
                                return variant.u8;
                            }
                        }
                    // The signed read is reinterpreted as unsigned; for example, a stored 0xFFFF
                    // reads as -1 and is returned as 65535.
                    case Variant.VARTYPE.VT_UI2:
                        {
                            if (byRef)
                            {
                                return (UInt16)Marshal.ReadInt16 (variant.ptr);
                            }
                            else
                            {
                                return variant.u16;
                            }
                        }
                    case Variant.VARTYPE.VT_UI4:
                    case Variant.VARTYPE.VT_UINT:
                        if (byRef)
                        {
                            return (UInt32)Marshal.ReadInt32 (variant.ptr);
                        }
                        else
                        {
                            return variant.u32;
                        }
                    case Variant.VARTYPE.VT_UI8:
                        if (byRef)
                        {
                            return (UInt64)Marshal.ReadInt64 (variant.ptr);
                        }
                        else
                        {
                            return variant.u64;
                        }
                    case Variant.VARTYPE.VT_R4:
                        {
                            if (byRef)
                            {
                                // Marshal has no single-precision read, so the value is copied
                                // through a one-element array.
                                float[] asR4 = new float[1];
                                Marshal.Copy (variant.ptr, asR4, 0, 1);
                                return asR4[0];
                            }
                            else
                            {
                                return variant.f;
                            }
                        }
                    // VT_DATE is returned as its raw double and is not converted to a DateTime.
                    case Variant.VARTYPE.VT_R8:
                    case Variant.VARTYPE.VT_DATE:
                        if (byRef)
                        {
                            double[] asR8 = new double[1];
                            Marshal.Copy (variant.ptr, asR8, 0, 1);
                            return asR8[0];
                        }
                        else
                        {
                            return variant.d;
                        }
                    // Any other base type returns null rather than throwing.
                    default:
                        return null;
                }
            }
        }
    }

    partial class StringWrapper : IDisposable
    {
        /// <summary>
        /// Native string handle held by this wrapper; zero means no string, and ToString then
        /// returns null.
        /// </summary>
        internal IntPtr m_str;

        internal StringWrapper ()
        {
            m_str = IntPtr.Zero;
        }

        internal StringWrapper (String s)
        {
            m_str = IntPtr.Zero;
            FromString (s);
        }

        public void Dispose ()
        {
            Dispose (true);
            GC.SuppressFinalize (this);
        }

        /// <summary>
        /// Hands the handle to the caller and clears the field, so this wrapper no longer refers to
        /// it and its ToString returns null.
        /// </summary>
        internal IntPtr Detach ()
        {
            var h = m_str;
            m_str = IntPtr.Zero;
            return h;
        }

        public override String ToString ()
            => ToString (m_str);

        /// <summary>
        /// Decodes a native string handle using the byte length reported by the library. On Windows
        /// the bytes are read as UTF-16 and elsewhere as UTF-8, so "AB" takes 4 bytes on Windows
        /// and 2 elsewhere. A zero pointer or a length of zero or less gives null, so an empty
        /// native string also comes back as null rather than an empty string.
        /// </summary>
        internal static String ToString (IntPtr ptr)
        {
            if (ptr == IntPtr.Zero)
            {
                return null;
            }
            var len = Native.TcTypeSystemLib_StringHandleByteLength (ptr);
            if (len > 0)
            {
                Byte[] buffer = new Byte[len];
                Marshal.Copy (ptr, buffer, 0, len);
                if (OSPlatformInformation.IsWindows ())
                {
                    return System.Text.Encoding.Unicode.GetString (buffer); // length is in bytes
                }
                else
                {
                    return System.Text.Encoding.UTF8.GetString (buffer); // length is in bytes

                }
            }
            return null;
        }
    }
}
