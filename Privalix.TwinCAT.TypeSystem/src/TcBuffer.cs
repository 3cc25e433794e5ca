/*
 * Wraps a native buffer handle held through HandleOwner and exposes its bytes, size, access mode
 * and address information as managed members. Each member makes one Native call with GetHandle().
 * A negative status is turned into an exception by NativeException.Throw. Array results are copied
 * out through ArrayWrapper, and handle results are wrapped from a SharedHandle. Change
 * notifications go through an _ITcBufferEventsEventHandler that is built from the same handle on
 * first use.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcBuffer : HandleOwner, ITcBuffer, _ITcBufferEvents
    {
        private _ITcBufferEventsEventHandler __ITcBufferEventsHandlerObj;

        internal TcBuffer(IntPtr h) : base(h) { }

        private _ITcBufferEventsEventHandler __ITcBufferEventsHandler
        {
            // The handler is created from this object's handle only when the property is first
            // read, so the field stays null until then.
            get { if (__ITcBufferEventsHandlerObj == null) __ITcBufferEventsHandlerObj = new _ITcBufferEventsEventHandler(GetHandle()); return __ITcBufferEventsHandlerObj; }
            set { __ITcBufferEventsHandlerObj = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // The managed handler is touched only on an explicit Dispose. The finalizer path
            // (disposing false) goes straight to the base.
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
                    // The native call fills m_psa. On a negative status the throw happens before
                    // ToArray, and the using block still disposes the wrapper.
                    int hr = Native.ITcBuffer_get_Data(GetHandle(), out a.m_psa);
                    if (hr < 0) NativeException.Throw(hr);
                    byte[] rv;
                    a.ToArray(out rv);
                    return rv;
                }
            }
            set {
                // A null value throws NullReferenceException at value.Length before any native
                // call. SetDataAt instead forwards null with length 0.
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
                    // A new TcNvpCollection is built on every read, so two reads return distinct
                    // objects.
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
            // Null data goes out as a null array with length 0, and a 4-byte array goes out with
            // length 4.
            int dataLength = pData == null ? 0 : pData.Length;
            int hr = Native.ITcBuffer_SetDataAt(GetHandle(), BitOffSet, BitSize, pData, dataLength);
            if (hr < 0) NativeException.Throw(hr);
        }
        public void Resize(long NewByteSize, bool CopyData) {
            int hr = Native.ITcBuffer_Resize(GetHandle(), NewByteSize, CopyData);
            if (hr < 0) NativeException.Throw(hr);
        }
    }
}
