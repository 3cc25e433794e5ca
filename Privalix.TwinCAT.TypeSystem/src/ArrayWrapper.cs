/*
 * Owns one native array handle in m_psa and converts between it and managed arrays in both
 * directions. Each typed constructor or FromArray overload gives FromArrayGeneric an element type
 * code, a length and a callback that fills the element memory. Each To… method gives
 * GenericToArray a callback that receives the data pointer (pData) and the element count (arrlen)
 * and builds the managed array from them. Attach and Detach move the handle in and out of the
 * wrapper, and Dispose calls Destroy on whatever handle is still held. Arrays of interface
 * pointers skip the element memory and go member by member through native handle calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    internal partial class ArrayWrapper : IDisposable
    {
        /// <summary>
        /// Zero means no handle is held. Detach resets it to zero and Attach replaces it, so after
        /// Detach the returned handle is the caller's concern, not this wrapper's.
        /// </summary>
        internal IntPtr m_psa;

        internal ArrayWrapper()
        {
            // The handle is cleared before any FromArray call, so each typed constructor starts
            // from an empty wrapper. A null argument array then throws inside the matching
            // FromArray.
            m_psa = IntPtr.Zero;
        }

        internal ArrayWrapper(string[] arr)
            : this()
        { 
            FromArray(arr); 
        }

        internal ArrayWrapper(object[] arr)
            : this()
        {
            FromArray(arr);
        }

        internal ArrayWrapper(long[] arr)
            : this()
        {
            FromArray(arr);            
        }

        internal ArrayWrapper(int[] arr)
            : this()
        {
            FromArray(arr);
        }

        internal ArrayWrapper(byte[] arr)
            : this()
        {
            FromArray(arr);
        }

        internal ArrayWrapper(short[] arr)
            : this() 
        { 
            FromArray(arr); 
        }        

        internal ArrayWrapper(float[] arr)
            : this() 
        { 
            FromArray(arr); 
        }

        internal ArrayWrapper(double[] arr)
            : this()
        {
            FromArray(arr);
        }

        internal ArrayWrapper(bool[] arr)
            : this()
        {
            FromArray(arr);
        }

        internal ArrayWrapper(sbyte[] arr)
            : this()
        {
            FromArray(arr);
        }

        internal ArrayWrapper(ushort[] arr)
            : this()
        {
            FromArray(arr);
        }

        internal ArrayWrapper(uint[] arr)
            : this()
        {
            FromArray(arr);
        }

        internal ArrayWrapper(ulong[] arr)
            : this()
        { 
            FromArray(arr); 
        }
        
        public void Dispose()
        {
            Destroy();
        }

        /// <summary>
        /// Destroy runs before the new pointer is stored, so the previously held handle is not
        /// simply overwritten.
        /// </summary>
        internal void Attach(IntPtr intPtr)
        {
            Destroy();
            m_psa = intPtr;
        }

        /// <summary>
        /// Returns the held pointer and clears m_psa, so a later Dispose or Attach no longer acts
        /// on it.
        /// </summary>
        internal IntPtr Detach()
        {
            IntPtr intPtr = m_psa;
            m_psa = IntPtr.Zero;
            return intPtr;
        }

        /// <summary>
        /// Elements are read as Variant structures laid back to back, and VariantWrapper.ToObject
        /// converts each one. With arrlen 3 the reads are at offsets 0, elemSize and 2 × elemSize.
        /// newArray stays null if the callback never runs.
        /// </summary>
        internal object[] ToObjectArray()
        {
            object[] newArray = null;

            GenericToArray(delegate (IntPtr pData, int arrlen)
            {
                newArray = new object[arrlen];
                int elemSize = Marshal.SizeOf(typeof(Variant));
                int offset = 0;
                for (int idx = 0; idx < arrlen; idx++)
                {
                    newArray[idx] = VariantWrapper.ToObject(IntPtr.Add(pData, offset));
                    offset += elemSize;
                }
            });

            return newArray;
        }

        /// <summary>
        /// Each slot holds a string pointer, so the stride is IntPtr.Size. In a 64-bit process,
        /// element 2 is read at offset 16 and then converted by StringWrapper.ToString.
        /// </summary>
        internal string[] ToStringArray()
        {
            string[] newArray = null;

            GenericToArray(delegate (IntPtr pData, int arrlen)
            {
                newArray = new string[arrlen];
                int elemSize = IntPtr.Size;
                int offset = 0;
                for (int idx = 0; idx < arrlen; idx++)
                {
                    IntPtr pStr = Marshal.ReadIntPtr(IntPtr.Add(pData, offset));
                    newArray[idx] = StringWrapper.ToString(pStr);
                    offset += elemSize;
                }
            });

            return newArray;
        }

        internal void ToArray(out long[] array)
        {
            long[] newArray = null;

            GenericToArray(delegate (IntPtr pData, int arrlen)
            {
                newArray = new long[arrlen];
                Marshal.Copy(pData, newArray, 0, arrlen);
            });

            array = newArray;
        }

        /// <summary>
        /// Marshal.Copy has no ulong overload, so the copy goes through
        /// TcTypeSystemLib_CopyDataMemory with a byte count. For 5 elements that is 5 × 8 = 40
        /// bytes.
        /// </summary>
        internal void ToArray(out ulong[] array)
        {
            ulong[] newArray = null;

            GenericToArray(delegate (IntPtr pData, int arrlen)
            {
                newArray = new ulong[arrlen];
                Native.TcTypeSystemLib_CopyDataMemory(newArray, pData, Marshal.SizeOf(typeof(ulong)) * arrlen);
            });

            array = newArray;
        }

        internal void ToArray(out int[] array)
        {
            int[] newArray = null;

            GenericToArray(delegate (IntPtr pData, int arrlen)
            {
                newArray = new int[arrlen];
                Marshal.Copy(pData, newArray, 0, arrlen);
            });

            array = newArray;
        }

        internal void ToArray(out byte[] array)
        {
            byte[] newArray = null;

            GenericToArray(delegate (IntPtr pData, int arrlen)
            {
                newArray = new byte[arrlen];
                Marshal.Copy(pData, newArray, 0, arrlen);
            });

            array = newArray;
        }

        /// <summary>
        /// sbyte also has no Marshal.Copy overload, and the byte count equals arrlen because each
        /// element is one byte.
        /// </summary>
        internal void ToArray(out sbyte[] array)
        {
            sbyte[] newArray = null;

            GenericToArray(delegate (IntPtr pData, int arrlen)
            {
                newArray = new sbyte[arrlen];
                Native.TcTypeSystemLib_CopyDataMemory(newArray, pData, Marshal.SizeOf(typeof(sbyte)) * arrlen);
            });

            array = newArray;
        }

        internal void ToArray(out short[] array)
        {
            short[] newArray = null;

            GenericToArray(delegate (IntPtr pData, int arrlen)
            {
                newArray = new short[arrlen];
                Marshal.Copy(pData, newArray, 0, arrlen);
            });

            array = newArray;
        }

        internal void ToArray(out ushort[] array)
        {
            ushort[] newArray = null;

            GenericToArray(delegate (IntPtr pData, int arrlen)
            {
                newArray = new ushort[arrlen];
                Native.TcTypeSystemLib_CopyDataMemory(newArray, pData, Marshal.SizeOf(typeof(ushort)) * arrlen);
            });

            array = newArray;
        }

        internal void ToArray(out uint[] array)
        {
            uint[] newArray = null;

            GenericToArray(delegate (IntPtr pData, int arrlen)
            {
                newArray = new uint[arrlen];
                Native.TcTypeSystemLib_CopyDataMemory(newArray, pData, Marshal.SizeOf(typeof(uint)) * arrlen);
            });

            array = newArray;
        }

        internal void ToArray(out float[] array)
        {
            float[] newArray = null;

            GenericToArray(delegate (IntPtr pData, int arrlen)
            {
                newArray = new float[arrlen];
                Marshal.Copy(pData, newArray, 0, arrlen);
            });

            array = newArray;
        }

        internal void ToArray(out double[] array)
        {
            double[] newArray = null;

            GenericToArray(delegate (IntPtr pData, int arrlen)
            {
                newArray = new double[arrlen];
                Marshal.Copy(pData, newArray, 0, arrlen);
            });

            array = newArray;
        }

        /// <summary>
        /// Builds one wrapper per member of an array of interface pointers. The length comes from
        /// the native handle, and each member is fetched as VT_UNKNOWN into a SharedHandle. A
        /// negative HRESULT throws through NativeException.Throw. createWrapper is called while
        /// that SharedHandle is still open, before the using block disposes it.
        /// </summary>
        internal T[] ToItfArray<T>(Func<IntPtr, T> createWrapper) where T : class
        {
            int arrlen = Native.TcTypeSystemLib_GetArrayHandleLength(m_psa);
            T[] newArray = new T[arrlen];
            for (int idx = 0; idx < arrlen; idx++)
            {
                using (var sharedHandle = new SharedHandle())
                {
                    int nResult = Native.TcTypeSystemLib_GetHandleMember(m_psa, (ushort)Variant.VARTYPE.VT_ARRAY, (int)Variant.VARTYPE.VT_UNKNOWN, idx, out sharedHandle.Ptr);
                    if (nResult < 0)
                        NativeException.Throw(nResult);
                    newArray[idx] = createWrapper(sharedHandle.Ptr);
                }
            }
            return newArray;
        }

        /// <summary>
        /// The type code sets the native element type, and the callback copies array.Length
        /// elements into the memory that FromArrayGeneric provides. The signed and floating-point
        /// overloads can use Marshal.Copy directly.
        /// </summary>
        internal void FromArray(long[] array)
        {
            FromArrayGeneric(Variant.VARTYPE.VT_I8, array.Length, delegate (IntPtr pData)
            {
                Marshal.Copy(array, 0, pData, array.Length);
            });
        }

        internal void FromArray(int[] array)
        {
            FromArrayGeneric(Variant.VARTYPE.VT_I4, array.Length, delegate (IntPtr pData)
            {
                Marshal.Copy(array, 0, pData, array.Length);
            });
        }

        internal void FromArray(byte[] array)
        {
            FromArrayGeneric(Variant.VARTYPE.VT_UI1, array.Length, delegate (IntPtr pData)
            {
                Marshal.Copy(array, 0, pData, array.Length);
            });
        }

        internal void FromArray(short[] array)
        {
            FromArrayGeneric(Variant.VARTYPE.VT_I2, array.Length, delegate (IntPtr pData)
            {
                Marshal.Copy(array, 0, pData, array.Length);
            });
        }        

        internal void FromArray(float[] array)
        {
            FromArrayGeneric(Variant.VARTYPE.VT_R4, array.Length, delegate (IntPtr pData)
            {
                Marshal.Copy(array, 0, pData, array.Length);
            });
        }

        internal void FromArray(double[] array)
        {
            FromArrayGeneric(Variant.VARTYPE.VT_R8, array.Length, delegate (IntPtr pData)
            {
                Marshal.Copy(array, 0, pData, array.Length);
            });
        }

        /// <summary>
        /// Booleans are stored one byte each under the VT_UI1 code. true is written as (sbyte)-1,
        /// which is byte 0xFF, and false as 0, so { true, false, true } becomes FF 00 FF.
        /// </summary>
        internal void FromArray(bool[] array)
        {
            FromArrayGeneric(Variant.VARTYPE.VT_UI1, array.Length, delegate (IntPtr pData)
            {
                int offset = 0;
                int elemSize = Marshal.SizeOf(typeof(sbyte));
                for (int idx = 0; idx < array.Length; idx++)
                {
                    sbyte val = array[idx] ? (sbyte)-1 : (sbyte)0;
                    Marshal.WriteByte(IntPtr.Add(pData, offset), (byte)val);
                    offset += elemSize;
                }
            });
        }

        /// <summary>
        /// The sbyte and unsigned overloads use TcTypeSystemLib_CopyDataMemory because Marshal.Copy
        /// lacks overloads for these types. The byte count is element size times length, for
        /// example 10 ushorts give 20 bytes.
        /// </summary>
        internal void FromArray(sbyte[] array)
        {
            FromArrayGeneric(Variant.VARTYPE.VT_I1, array.Length, delegate (IntPtr pData)
            {
                Native.TcTypeSystemLib_CopyDataMemory(pData, array, Marshal.SizeOf(typeof(sbyte)) * array.Length);
            });
        }

        internal void FromArray(ushort[] array)
        {
            FromArrayGeneric(Variant.VARTYPE.VT_UI2, array.Length, delegate (IntPtr pData)
            {
                Native.TcTypeSystemLib_CopyDataMemory(pData, array, Marshal.SizeOf(typeof(ushort)) * array.Length);
            });
        }

        internal void FromArray(uint[] array)
        {
            FromArrayGeneric(Variant.VARTYPE.VT_UI4, array.Length, delegate (IntPtr pData)
            {
                Native.TcTypeSystemLib_CopyDataMemory(pData, array, Marshal.SizeOf(typeof(uint)) * array.Length);
            });
        }

        internal void FromArray(ulong[] array)
        {
            FromArrayGeneric(Variant.VARTYPE.VT_UI8, array.Length, delegate (IntPtr pData)
            {
                Native.TcTypeSystemLib_CopyDataMemory(pData, array, Marshal.SizeOf(typeof(ulong)) * array.Length);
            });
        }

        /// <summary>
        /// Each string becomes a StringWrapper, whose pointer is detached and written into its slot
        /// at offset idx × IntPtr.Size. Detach runs inside the using block, before that wrapper is
        /// disposed.
        /// </summary>
        internal void FromArray(string[] array)
        {
            FromArrayGeneric(Variant.VARTYPE.VT_BSTR, array.Length, delegate (IntPtr pData)
            {
                int offset = 0;
                int elemSize = IntPtr.Size;
                for (int idx = 0; idx < array.Length; idx++)
                {
                    using (var str = new StringWrapper(array[idx]))
                    {
                        Marshal.WriteIntPtr(IntPtr.Add(pData, offset), str.Detach());
                        offset += elemSize;
                    }
                }
            });
        }

        /// <summary>
        /// Chooses one of three encodings. A string[] passed in as object[] goes to the string
        /// overload. An array whose elements are all HandleOwner instances becomes a VT_UNKNOWN
        /// handle array; this includes an empty array, because FindIndex then returns -1. Anything
        /// else becomes a VT_VARIANT array, including an array with a null element, because null is
        /// not a HandleOwner.
        /// </summary>
        internal void FromArray(object[] array)
        {
            if (array is string[] strary)
            {
                FromArray(strary);
                return;
            }

            var firstNonHandleOwner = Array.FindIndex(array, obj => !(obj is HandleOwner));
            if (firstNonHandleOwner < 0)
            {
                // This path creates the handle itself instead of going through FromArrayGeneric.
                // It therefore destroys the current handle first and reports a zero result as
                // OutOfMemoryException.
                Destroy();
                m_psa = Native.TcTypeSystemLib_CreateArrayHandle((ushort)Variant.VARTYPE.VT_UNKNOWN, array.Length);
                if (m_psa == IntPtr.Zero)
                    throw new OutOfMemoryException();

                for (int idx = 0; idx < array.Length; idx++)
                {
                    // Each member is set from the element's native handle. The first negative
                    // HRESULT throws, and the partly filled array stays in m_psa.
                    int nResult = Native.TcTypeSystemLib_SetHandleMember(m_psa, (ushort)Variant.VARTYPE.VT_ARRAY, ((HandleOwner)array[idx]).GetHandle(), (int)Variant.VARTYPE.VT_UNKNOWN, idx);
                    if (nResult < 0)
                        NativeException.Throw(nResult);
                }
            }
            else
            {
                FromArrayGeneric(Variant.VARTYPE.VT_VARIANT, array.Length, delegate (IntPtr pData)
                {
                    int offset = 0;
                    int elemSize = Marshal.SizeOf(typeof(Variant));
                    for (int idx = 0; idx < array.Length; idx++)
                    {
                        // Each object is converted to a Variant and detached directly into its
                        // slot at idx × Marshal.SizeOf(Variant).
                        using (var variant = new VariantWrapper(array[idx]))
                        {
                            variant.Detach(IntPtr.Add(pData, offset));
                            offset += elemSize;
                        }
                    }
                });
            }
        }
    }
}
