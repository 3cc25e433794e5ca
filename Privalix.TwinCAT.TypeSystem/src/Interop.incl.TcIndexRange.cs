/*
 * Wraps a native multi-dimensional index range. It exposes the dimension count, the per-dimension
 * lower bounds, upper bounds and extents, and the total element count. It also checks an index or
 * another range against these bounds, clones the range, and converts between flat positions and
 * index objects. The three array getters share one pattern: a first native call with a null buffer
 * gives the count, an unmanaged buffer of that many Int64 values is allocated and filled by a
 * second call, and its bytes are copied into a managed array before the buffer is freed in a
 * finally block. Every native result other than zero goes to Marshal.ThrowExceptionForHR.
 */
using System;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem
{
    public class TcIndexRange : HandleOwner, ITcIndexRange {
        internal TcIndexRange(IntPtr h) : base(h) { }
        public Int32 Dimension {
            get {
                Int32 pDim;
                Int32 res = Native.ITcIndexRange_get_Dimension(GetHandle(), out pDim);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return pDim;
            }
        }
        public Int64[] lBound {
            get {
                IntPtr lBoundPtr = IntPtr.Zero;
                try {
                    Int32 pcbNBounds = 0;
                    // With a null buffer, this call is used only to learn the count, which it
                    // leaves in pcbNBounds.
                    Int32 res = Native.ITcIndexRange_get_lBound(GetHandle(), lBoundPtr, ref pcbNBounds);
                    if (res != 0) Marshal.ThrowExceptionForHR(res);
                    // Eight bytes per bound: a count of 3 reserves 24 bytes.
                    lBoundPtr = Marshal.AllocHGlobal(pcbNBounds * Marshal.SizeOf<Int64>());
                    res = Native.ITcIndexRange_get_lBound(GetHandle(), lBoundPtr, ref pcbNBounds);
                    if (res != 0) Marshal.ThrowExceptionForHR(res);
                    Int64[] lBound = new Int64[pcbNBounds];
                    int byteLen = pcbNBounds * Marshal.SizeOf<Int64>();
                    byte[] bytes = new byte[byteLen];
                    // Copies the raw bytes out, then BlockCopy reinterprets them as Int64 values
                    // in the machine's byte order; for 2 bounds, 16 bytes become two longs, and a
                    // count of zero gives an empty array.
                    Marshal.Copy(lBoundPtr, bytes, 0, byteLen);
                    System.Buffer.BlockCopy(bytes, 0, lBound, 0, byteLen);
                    return lBound;
                }
                finally {
                    // Also runs when a call throws; if the first call failed, the pointer is still
                    // IntPtr.Zero and FreeHGlobal does nothing.
                    Marshal.FreeHGlobal(lBoundPtr);
                }
            }
        }
        public Int64[] uBound {
            get {
                IntPtr uBoundPtr = IntPtr.Zero;
                try {
                    Int32 pcbNBounds = 0;
                    Int32 res = Native.ITcIndexRange_get_uBound(GetHandle(), uBoundPtr, ref pcbNBounds);
                    if (res != 0) Marshal.ThrowExceptionForHR(res);
                    uBoundPtr = Marshal.AllocHGlobal(pcbNBounds * Marshal.SizeOf<Int64>());
                    // Same two-call sequence as lBound: the count from the previous call sizes the
                    // buffer that this call fills.
                    res = Native.ITcIndexRange_get_uBound(GetHandle(), uBoundPtr, ref pcbNBounds);
                    if (res != 0) Marshal.ThrowExceptionForHR(res);
                    Int64[] uBound = new Int64[pcbNBounds];
                    int byteLen = pcbNBounds * Marshal.SizeOf<Int64>();
                    byte[] bytes = new byte[byteLen];
                    Marshal.Copy(uBoundPtr, bytes, 0, byteLen);
                    System.Buffer.BlockCopy(bytes, 0, uBound, 0, byteLen);
                    return uBound;
                }
                finally {
                    Marshal.FreeHGlobal(uBoundPtr);
                }
            }
        }
        public Int64[] Extent {
            get {
                IntPtr ExtensionPtr = IntPtr.Zero;
                try {
                    Int32 pcbNBounds = 0;
                    Int32 res = Native.ITcIndexRange_get_Extent(GetHandle(), ExtensionPtr, ref pcbNBounds);
                    if (res != 0) Marshal.ThrowExceptionForHR(res);
                    ExtensionPtr = Marshal.AllocHGlobal(pcbNBounds * Marshal.SizeOf<Int64>());
                    res = Native.ITcIndexRange_get_Extent(GetHandle(), ExtensionPtr, ref pcbNBounds);
                    if (res != 0) Marshal.ThrowExceptionForHR(res);
                    Int64[] Extension = new Int64[pcbNBounds];
                    int byteLen = pcbNBounds * Marshal.SizeOf<Int64>();
                    byte[] bytes = new byte[byteLen];
                    Marshal.Copy(ExtensionPtr, bytes, 0, byteLen);
                    // Extent uses the same copy as lBound and uBound; only the native export
                    // differs.
                    System.Buffer.BlockCopy(bytes, 0, Extension, 0, byteLen);
                    return Extension;
                }
                finally {
                    Marshal.FreeHGlobal(ExtensionPtr);
                }
            }
        }
        public Int64 ElementCount {
            get {
                Int64 ElementCount;
                Int32 res = Native.ITcIndexRange_get_ElementCount(GetHandle(), out ElementCount);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return ElementCount;
            }
        }
        public bool CheckBoundsIndex(ITcIndex pIndex) {
            bool ibounds;
            // The index must be a HandleOwner or null; null is sent as IntPtr.Zero, and its
            // handling is up to the native call.
            Int32 res = Native.ITcIndexRange_CheckBoundsIndex(GetHandle(), (pIndex != null ? ((HandleOwner)pIndex).GetHandle() : IntPtr.Zero), out ibounds);
            if (res != 0) Marshal.ThrowExceptionForHR(res);
            return ibounds;
        }
        public bool CheckBoundsRange(ITcIndexRange pRange) {
            bool ibounds;
            Int32 res = Native.ITcIndexRange_CheckBoundsRange(GetHandle(), (pRange != null ? ((HandleOwner)pRange).GetHandle() : IntPtr.Zero), out ibounds);
            if (res != 0) Marshal.ThrowExceptionForHR(res);
            return ibounds;
        }
        public ITcIndexRange Clone() {
            using (SharedHandle __pVal__ = new SharedHandle()) {
                Int32 res = Native.ITcIndexRange_Clone(GetHandle(), out __pVal__.Ptr);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                // A new TcIndexRange is built around the returned pointer only when the
                // SharedHandle converts to true; otherwise Clone returns null.
                return (bool)__pVal__ ? new TcIndexRange(__pVal__.Ptr) : null;
            }
        }
        public ITcIndex GetIndex(Int64 FlatIdx) {
            using (SharedHandle __pVal__ = new SharedHandle()) {
                // FlatIdx is passed as given; the returned handle becomes a TcIndex, or null when
                // the SharedHandle converts to false.
                Int32 res = Native.ITcIndexRange_GetIndex(GetHandle(), FlatIdx, out __pVal__.Ptr);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return (bool)__pVal__ ? new TcIndex(__pVal__.Ptr) : null;
            }
        }
        public Int64 ToFlatIndex(ITcIndex pIndex) {
            Int64 FlatIndex;
            Int32 res = Native.ITcIndexRange_ToFlatIndex(GetHandle(), (pIndex != null ? ((HandleOwner)pIndex).GetHandle() : IntPtr.Zero), out FlatIndex);
            if (res != 0) Marshal.ThrowExceptionForHR(res);
            return FlatIndex;
        }
    }
}
