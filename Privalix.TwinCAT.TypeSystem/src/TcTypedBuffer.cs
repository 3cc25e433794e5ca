/*
 * Wraps a native typed-buffer handle. It offers the same buffer members as TcBuffer, calling the
 * same ITcBuffer_ native functions on this handle, and adds the element type, the target and
 * per-element byte access through ITcTypedBuffer_ functions. Each member is a single native call
 * whose negative status is rethrown through NativeException.Throw. Byte results are copied out
 * through ArrayWrapper, and object results are wrapped from a SharedHandle. The event handler is
 * made lazily from the handle and, on explicit disposal, is disposed ahead of the base class.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcTypedBuffer : HandleOwner, ITcTypedBuffer, _ITcBufferEvents
    {
        /// <summary>
        /// Stays null until the handler property is first read. Event subscription and explicit
        /// Dispose both read it.
        /// </summary>
        private _ITcBufferEventsEventHandler __ITcBufferEventsHandlerObj;

        internal TcTypedBuffer(IntPtr h) : base(h) { }

        private _ITcBufferEventsEventHandler __ITcBufferEventsHandler
        {
            // Lazily built so that the handler is bound to the handle this object already owns.
            get { if (__ITcBufferEventsHandlerObj == null) __ITcBufferEventsHandlerObj = new _ITcBufferEventsEventHandler(GetHandle()); return __ITcBufferEventsHandlerObj; }
            set { __ITcBufferEventsHandlerObj = value; }
        }

        /// <summary>
        /// Handler disposal runs before base.Dispose, so it happens while the base class has not
        /// yet run its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                __ITcBufferEventsHandler.Dispose();
            }
            base.Dispose(disposing);
        }

        public event _ITcBufferEvents_OnValueChangedEventHandler OnValueChanged
        {
            add { __ITcBufferEventsHandler.Add(value); }
            remove { __ITcBufferEventsHandler.Remove(value); }
        }
        public byte[] Data {
            get {
                using (ArrayWrapper a = new ArrayWrapper()) {
                    // The typed buffer is read through the plain ITcBuffer_ entry point, which is
                    // given this object's handle.
                    int hr = Native.ITcBuffer_get_Data(GetHandle(), out a.m_psa);
                    if (hr < 0) NativeException.Throw(hr);
                    byte[] rv;
                    a.ToArray(out rv);
                    return rv;
                }
            }
            set {
                // value.Length is read before the call, so a null array fails in managed code
                // rather than reaching native code.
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
            int dataLength = pData == null ? 0 : pData.Length;
            // pData may be null, in which case dataLength is 0. A 2-byte array is passed with
            // dataLength 2. The offsets are not checked here, so any range error comes back only
            // as a negative status.
            int hr = Native.ITcBuffer_SetDataAt(GetHandle(), BitOffSet, BitSize, pData, dataLength);
            if (hr < 0) NativeException.Throw(hr);
        }
        public void Resize(long NewByteSize, bool CopyData) {
            // NewByteSize and CopyData are forwarded unchanged. Any failure from native code
            // surfaces as an exception rather than a return value.
            int hr = Native.ITcBuffer_Resize(GetHandle(), NewByteSize, CopyData);
            if (hr < 0) NativeException.Throw(hr);
        }

        public ITcType Type {
            get {
                using (SharedHandle hSharedOut = new SharedHandle()) {
                    int hr = Native.ITcTypedBuffer_get_Type(GetHandle(), out hSharedOut.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    // Each read allocates a fresh TcTypeImpl around the returned handle. Null is
                    // returned when the SharedHandle converts to false.
                    return (bool)hSharedOut ? new TcTypeImpl(hSharedOut.Ptr) : null;
                }
            }
        }
        public TcTarget Target {
            get {
                TcTarget rv;
                // TcTarget is filled directly by the native call through the out parameter, with
                // no wrapper involved.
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
                // Idx is passed unchecked. An index the native side rejects yields a negative
                // status and an exception, not an empty array.
                int hr = Native.ITcTypedBuffer_GetElementData(GetHandle(), Idx, out a.m_psa);
                if (hr < 0) NativeException.Throw(hr);
                byte[] rv;
                a.ToArray(out rv);
                return rv;
            }
        }
        public void SetElementData(long Idx, byte[] pData) {
            // Null element data is sent with length 0, matching how SetDataAt treats null.
            int dataLength = pData == null ? 0 : pData.Length;
            int hr = Native.ITcTypedBuffer_SetElementData(GetHandle(), Idx, pData, dataLength);
            if (hr < 0) NativeException.Throw(hr);
        }
    }
}
