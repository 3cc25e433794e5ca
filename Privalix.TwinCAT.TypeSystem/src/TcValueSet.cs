/*
 * Wraps a native handle for a set of values that has a dimension and index bounds. It carries the
 * same buffer and typed-buffer members as TcTypedBuffer, calling ITcBuffer_ and ITcTypedBuffer_
 * functions on this handle. It adds ITcValueSet_ calls that read the dimension, bounds and flag,
 * pick out one value by index or a subset by index range, and clone the set. Each member is one
 * Native call; a negative status becomes an exception through NativeException.Throw. Results come
 * back as newly allocated TcValue, TcValueSet or TcIndexRangeImpl wrappers, or as null when the
 * returned SharedHandle converts to false. Change events use a handler built lazily from the same
 * handle.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcValueSet : HandleOwner, ITcValueSet, _ITcBufferEvents
    {
        /// <summary>
        /// Null until the handler property is read. The property setter can also replace it.
        /// </summary>
        private _ITcBufferEventsEventHandler __ITcBufferEventsHandlerObj;

        internal TcValueSet(IntPtr h) : base(h) { }

        private _ITcBufferEventsEventHandler __ITcBufferEventsHandler
        {
            // The first read binds a new handler to GetHandle(), and later reads reuse it.
            get { if (__ITcBufferEventsHandlerObj == null) __ITcBufferEventsHandlerObj = new _ITcBufferEventsEventHandler(GetHandle()); return __ITcBufferEventsHandlerObj; }
            set { __ITcBufferEventsHandlerObj = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // Runs only for explicit disposal. The handler is released before the base class gets
            // its turn.
            if (disposing) {
                __ITcBufferEventsHandler.Dispose();
            }
            base.Dispose(disposing);
        }

        public event _ITcBufferEvents_OnValueChangedEventHandler OnValueChanged
        {
            // Subscriptions go to the shared handler, so adding the first listener is what creates
            // it.
            add { __ITcBufferEventsHandler.Add(value); }
            remove { __ITcBufferEventsHandler.Remove(value); }
        }
        public byte[] Data {
            get {
                using (ArrayWrapper a = new ArrayWrapper()) {
                    int hr = Native.ITcBuffer_get_Data(GetHandle(), out a.m_psa);
                    if (hr < 0) NativeException.Throw(hr);
                    byte[] rv;
                    a.ToArray(out rv);
                    return rv;
                }
            }
            set {
                // A null array fails at value.Length in managed code. A non-null array is sent
                // with its full length.
                int hr = Native.ITcBuffer_put_Data(GetHandle(), value, value.Length);
                if (hr < 0) NativeException.Throw(hr);
            }
        }
        public long ByteSize {
            get {
                long rv;
                int hr = Native.ITcBuffer_get_ByteSize(GetHandle(), out rv);
                if (hr < 0) NativeException.Throw(hr);
                return rv;
            }
        }
        public TcValueAccessMode AccessMode {
            get {
                TcValueAccessMode rv;
                int hr = Native.ITcBuffer_get_AccessMode(GetHandle(), out rv);
                if (hr < 0) NativeException.Throw(hr);
                return rv;
            }
        }
        public ITcNvpCollection AddressInfos {
            get {
                using (SharedHandle hSharedOut = new SharedHandle()) {
                    int hr = Native.ITcBuffer_get_AddressInfos(GetHandle(), out hSharedOut.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)hSharedOut ? new TcNvpCollection(hSharedOut.Ptr) : null;
                }
            }
        }
        public byte[] GetDataAt(long BitOffSet, long BitSize) {
            using (ArrayWrapper a = new ArrayWrapper()) {
                int hr = Native.ITcBuffer_GetDataAt(GetHandle(), BitOffSet, BitSize, out a.m_psa);
                if (hr < 0) NativeException.Throw(hr);
                byte[] rv;
                a.ToArray(out rv);
                return rv;
            }
        }
        public void SetDataAt(long BitOffSet, long BitSize, byte[] pData) {
            // Null data becomes n2 = 0. An 8-byte array becomes n2 = 8.
            int n2 = pData == null ? 0 : pData.Length;
            int hr = Native.ITcBuffer_SetDataAt(GetHandle(), BitOffSet, BitSize, pData, n2);
            if (hr < 0) NativeException.Throw(hr);
        }
        public void Resize(long NewByteSize, bool CopyData) {
            // No size check is made here. A rejected size shows up only as a negative status and
            // the resulting exception.
            int hr = Native.ITcBuffer_Resize(GetHandle(), NewByteSize, CopyData);
            if (hr < 0) NativeException.Throw(hr);
        }

        public ITcType Type {
            get {
                using (SharedHandle hSharedOut = new SharedHandle()) {
                    // Wraps the returned type handle in a new TcTypeImpl on every read.
                    int hr = Native.ITcTypedBuffer_get_Type(GetHandle(), out hSharedOut.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)hSharedOut ? new TcTypeImpl(hSharedOut.Ptr) : null;
                }
            }
        }
        public TcTarget Target {
            get {
                TcTarget rv;
                int hr = Native.ITcTypedBuffer_get_Target(GetHandle(), out rv);
                if (hr < 0) NativeException.Throw(hr);
                return rv;
            }
        }
        public long ElementCount {
            get {
                long rv;
                int hr = Native.ITcTypedBuffer_get_ElementCount(GetHandle(), out rv);
                if (hr < 0) NativeException.Throw(hr);
                return rv;
            }
        }
        public byte[] GetElementData(long Idx) {
            using (ArrayWrapper a = new ArrayWrapper()) {
                // The element bytes are copied into a managed array by ToArray before the
                // ArrayWrapper is disposed.
                int hr = Native.ITcTypedBuffer_GetElementData(GetHandle(), Idx, out a.m_psa);
                if (hr < 0) NativeException.Throw(hr);
                byte[] rv;
                a.ToArray(out rv);
                return rv;
            }
        }
        public void SetElementData(long Idx, byte[] pData) {
            // Same null handling as SetDataAt: null goes out with length 0.
            int n2 = pData == null ? 0 : pData.Length;
            int hr = Native.ITcTypedBuffer_SetElementData(GetHandle(), Idx, pData, n2);
            if (hr < 0) NativeException.Throw(hr);
        }

        public int Dimension {
            get {
                int rv;
                // The dimension comes straight from native code. Nothing here ties it to the rank
                // of Bounds.
                int hr = Native.ITcValueSet_get_Dimension(GetHandle(), out rv);
                if (hr < 0) NativeException.Throw(hr);
                return rv;
            }
        }
        public ITcIndexRange Bounds {
            get {
                using (SharedHandle hSharedOut = new SharedHandle()) {
                    int hr = Native.ITcValueSet_get_Bounds(GetHandle(), out hSharedOut.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    // The bounds handle is wrapped in a new TcIndexRangeImpl on each read, or null
                    // when the SharedHandle converts to false.
                    return (bool)hSharedOut ? new TcIndexRangeImpl(hSharedOut.Ptr) : null;
                }
            }
        }
        public bool IsX64 {
            get {
                bool rv;
                // Read through the ITcValueSet_ function, not the ITcValue_ one that TcValue uses.
                int hr = Native.ITcValueSet_get_IsX64(GetHandle(), out rv);
                if (hr < 0) NativeException.Throw(hr);
                return rv;
            }
        }
        public ITcValue ReferenceValue(ITcIndex pIdx) {
            using (SharedHandle hSharedOut = new SharedHandle()) {
                // A null pIdx is sent as IntPtr.Zero. Otherwise its raw handle is taken through
                // HandleOwner.GetHandlePtr. The result is a new TcValue.
                int hr = Native.ITcValueSet_ReferenceValue(GetHandle(), pIdx != null ? HandleOwner.GetHandlePtr(pIdx) : IntPtr.Zero, out hSharedOut.Ptr);
                if (hr < 0) NativeException.Throw(hr);
                return (bool)hSharedOut ? new TcValue(hSharedOut.Ptr) : null;
            }
        }
        public ITcValueSet ReferenceValueSubSet(ITcIndexRange pRange) {
            using (SharedHandle hSharedOut = new SharedHandle()) {
                // The range follows the same null-to-IntPtr.Zero rule. The returned subset is a
                // new TcValueSet with its own event handler field, separate from this one.
                int hr = Native.ITcValueSet_ReferenceValueSubSet(GetHandle(), pRange != null ? HandleOwner.GetHandlePtr(pRange) : IntPtr.Zero, out hSharedOut.Ptr);
                if (hr < 0) NativeException.Throw(hr);
                return (bool)hSharedOut ? new TcValueSet(hSharedOut.Ptr) : null;
            }
        }
        public ITcValueSet Clone() {
            using (SharedHandle hSharedOut = new SharedHandle()) {
                // The clone is wrapped in a new TcValueSet. This object's handle and handler are
                // not shared with the new wrapper.
                int hr = Native.ITcValueSet_Clone(GetHandle(), out hSharedOut.Ptr);
                if (hr < 0) NativeException.Throw(hr);
                return (bool)hSharedOut ? new TcValueSet(hSharedOut.Ptr) : null;
            }
        }
    }
}
