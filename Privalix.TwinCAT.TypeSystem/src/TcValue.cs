/*
 * Wraps a native value handle and exposes it at three levels: as a raw buffer (ITcBuffer_ calls),
 * as a typed buffer (ITcTypedBuffer_ calls) and as a value in a tree (ITcValue_ calls). The tree
 * members navigate to the root, the parent and sub-values by name or index, read and write data at
 * an index, convert to and from strings, compare with a variant, and clone. Every member forwards
 * to one Native function with GetHandle() and rethrows a negative status via
 * NativeException.Throw. Strings and variants pass through StringWrapper and VariantWrapper, bytes
 * through ArrayWrapper, and returned objects are wrapped from a SharedHandle. Each
 * object-returning call builds a new managed wrapper, so repeated calls never give the same
 * instance.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcValue : HandleOwner, ITcValue, _ITcBufferEvents
    {
        /// <summary>
        /// Null until the handler property is first read. It is not set anywhere else in this
        /// class.
        /// </summary>
        private _ITcBufferEventsEventHandler __ITcBufferEventsHandlerObj;

        internal TcValue(IntPtr h) : base(h) { }

        private _ITcBufferEventsEventHandler __ITcBufferEventsHandler
        {
            // Creates the handler from this object's handle the first time the getter runs, then
            // keeps returning that same instance.
            get { if (__ITcBufferEventsHandlerObj == null) __ITcBufferEventsHandlerObj = new _ITcBufferEventsEventHandler(GetHandle()); return __ITcBufferEventsHandlerObj; }
            set { __ITcBufferEventsHandlerObj = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // The handler is disposed only on an explicit Dispose, and always before base.Dispose
            // runs.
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
                    int hr = Native.ITcBuffer_get_Data(GetHandle(), out a.m_psa);
                    if (hr < 0) NativeException.Throw(hr);
                    byte[] rv;
                    a.ToArray(out rv);
                    return rv;
                }
            }
            set {
                // A null array throws at value.Length. A 3-byte array is sent with length 3.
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
            // n2 is 0 for null data, so null is passed through to native code rather than rejected
            // here.
            int n2 = pData == null ? 0 : pData.Length;
            int hr = Native.ITcBuffer_SetDataAt(GetHandle(), BitOffSet, BitSize, pData, n2);
            if (hr < 0) NativeException.Throw(hr);
        }
        public void Resize(long NewByteSize, bool CopyData) {
            int hr = Native.ITcBuffer_Resize(GetHandle(), NewByteSize, CopyData);
            if (hr < 0) NativeException.Throw(hr);
        }

        public ITcType Type {
            get {
                using (SharedHandle hSharedOut = new SharedHandle()) {
                    // Type, Target, ElementCount and the element accessors below call the
                    // ITcTypedBuffer_ functions with this value's own handle.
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
                int hr = Native.ITcTypedBuffer_GetElementData(GetHandle(), Idx, out a.m_psa);
                if (hr < 0) NativeException.Throw(hr);
                byte[] rv;
                a.ToArray(out rv);
                return rv;
            }
        }
        public void SetElementData(long Idx, byte[] pData) {
            // Null element data goes out with n2 = 0. A 4-byte array goes out with n2 = 4.
            int n2 = pData == null ? 0 : pData.Length;
            int hr = Native.ITcTypedBuffer_SetElementData(GetHandle(), Idx, pData, n2);
            if (hr < 0) NativeException.Throw(hr);
        }

        public ITcValue RootValue {
            get {
                using (SharedHandle hSharedOut = new SharedHandle()) {
                    int hr = Native.ITcValue_get_RootValue(GetHandle(), out hSharedOut.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    // Every read wraps the returned handle in a new TcValue. Comparing two reads
                    // with == tests reference equality and is false even when both wrap the same
                    // native value.
                    return (bool)hSharedOut ? new TcValue(hSharedOut.Ptr) : null;
                }
            }
        }
        public ITcValue ParentValue {
            get {
                using (SharedHandle hSharedOut = new SharedHandle()) {
                    int hr = Native.ITcValue_get_ParentValue(GetHandle(), out hSharedOut.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    // A null result means the SharedHandle converted to false after a non-negative
                    // status. A negative status throws instead.
                    return (bool)hSharedOut ? new TcValue(hSharedOut.Ptr) : null;
                }
            }
        }
        public int NumSubValues {
            get {
                int rv;
                // The count comes from its own native call, separate from SubValues, so the two
                // are read at different moments.
                int hr = Native.ITcValue_get_NumSubValues(GetHandle(), out rv);
                if (hr < 0) NativeException.Throw(hr);
                return rv;
            }
        }
        public ITcValueCollection SubValues {
            get {
                using (SharedHandle hSharedOut = new SharedHandle()) {
                    int hr = Native.ITcValue_get_SubValues(GetHandle(), out hSharedOut.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    // The collection is wrapped anew on every read and is null when the
                    // SharedHandle converts to false.
                    return (bool)hSharedOut ? new TcValueCollection(hSharedOut.Ptr) : null;
                }
            }
        }
        public bool IsX64 {
            get {
                bool rv;
                // Uses the ITcValue_ function for this flag. TcValueSet reads its flag through a
                // different native entry point.
                int hr = Native.ITcValue_get_IsX64(GetHandle(), out rv);
                if (hr < 0) NativeException.Throw(hr);
                return rv;
            }
        }
        public ITcValue LookupSubValueByName(string Name) {
            // Name is converted into m_str and stays alive through the using block until the
            // native call returns.
            using (StringWrapper a = new StringWrapper(Name)) {
                using (SharedHandle hSharedOut = new SharedHandle()) {
                    int hr = Native.ITcValue_LookupSubValueByName(GetHandle(), a.m_str, out hSharedOut.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    // The found sub-value is wrapped in a new TcValue. Null is returned rather
                    // than thrown when the SharedHandle converts to false.
                    return (bool)hSharedOut ? new TcValue(hSharedOut.Ptr) : null;
                }
            }
        }
        public ITcValue LookupSubValueByIndex(ITcIndex pIndex) {
            using (SharedHandle hSharedOut = new SharedHandle()) {
                // A null index is sent as IntPtr.Zero. Otherwise the raw handle is taken with
                // HandleOwner.GetHandlePtr.
                int hr = Native.ITcValue_LookupSubValueByIndex(GetHandle(), pIndex != null ? HandleOwner.GetHandlePtr(pIndex) : IntPtr.Zero, out hSharedOut.Ptr);
                if (hr < 0) NativeException.Throw(hr);
                return (bool)hSharedOut ? new TcValue(hSharedOut.Ptr) : null;
            }
        }
        public byte[] GetValueDataAtIndex(ITcIndex pIndex) {
            using (ArrayWrapper a = new ArrayWrapper()) {
                // Same null-to-IntPtr.Zero rule as LookupSubValueByIndex, and the bytes are copied
                // out through ArrayWrapper.
                int hr = Native.ITcValue_GetValueDataAtIndex(GetHandle(), pIndex != null ? HandleOwner.GetHandlePtr(pIndex) : IntPtr.Zero, out a.m_psa);
                if (hr < 0) NativeException.Throw(hr);
                byte[] rv;
                a.ToArray(out rv);
                return rv;
            }
        }
        public void SetValueDataAtIndex(ITcIndex pIndex, byte[] pData) {
            // Both arguments may be null: the index becomes IntPtr.Zero and the data goes out with
            // n2 = 0.
            int n2 = pData == null ? 0 : pData.Length;
            int hr = Native.ITcValue_SetValueDataAtIndex(GetHandle(), pIndex != null ? HandleOwner.GetHandlePtr(pIndex) : IntPtr.Zero, pData, n2);
            if (hr < 0) NativeException.Throw(hr);
        }
        public ITcValue CloneAsRoot() {
            using (SharedHandle hSharedOut = new SharedHandle()) {
                // The clone is a new TcValue around the handle returned by native code. This
                // object and its handle are left as they are.
                int hr = Native.ITcValue_CloneAsRoot(GetHandle(), out hSharedOut.Ptr);
                if (hr < 0) NativeException.Throw(hr);
                return (bool)hSharedOut ? new TcValue(hSharedOut.Ptr) : null;
            }
        }
        public string GetValueString(object Format = null) {
            // Format defaults to null and is still wrapped, so a VariantWrapper pointer is always
            // passed.
            using (VariantWrapper a = new VariantWrapper(Format)) {
                using (StringWrapper b = new StringWrapper()) {
                    int hr = Native.ITcValue_GetValueString(GetHandle(), a.Pointer, out b.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    // The text is copied out with b.ToString() inside both using blocks, before
                    // either wrapper is disposed.
                    return b.ToString();
                }
            }
        }
        public void SetValueString(string valueStr) {
            using (StringWrapper a = new StringWrapper(valueStr)) {
                // valueStr is marshalled through StringWrapper. A negative status from the native
                // parser surfaces as an exception.
                int hr = Native.ITcValue_SetValueString(GetHandle(), a.m_str);
                if (hr < 0) NativeException.Throw(hr);
            }
        }
        public int CompareTo(object vValue2) {
            using (VariantWrapper a = new VariantWrapper(vValue2)) {
                int rv;
                // vValue2 is boxed into a variant. The native integer result is returned as is,
                // with no mapping to -1, 0 or 1 here.
                int hr = Native.ITcValue_CompareTo(GetHandle(), a.Pointer, out rv);
                if (hr < 0) NativeException.Throw(hr);
                return rv;
            }
        }
    }
}
