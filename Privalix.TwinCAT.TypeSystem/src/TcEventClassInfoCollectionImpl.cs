/*
 * Exposes a native collection of event class infos, held by handle through HandleOwner, as
 * ITcEventClassInfoCollection. Each member calls one Native function with GetHandle(), hands a
 * negative HRESULT to NativeException.Throw, and wraps result handles in TcEventClassInfoImpl or
 * TcEventClassInfoCollectionImpl. TcEventClassInfoCollectionImplEnum captures Size once and then
 * reads through the indexer, so each Current access makes a native call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices.ComTypes;

namespace Privalix.TwinCAT.TypeSystem
{
    #region class TcEventClassInfoCollectionImplEnum
    internal class TcEventClassInfoCollectionImplEnum: IEnumerator<ITcEventClassInfo>  {
        int Size_;
        TcEventClassInfoCollectionImpl Wrapped_;
        int Index_ = -1;
        /// <summary>
        /// The constructor rejects a null collection with ArgumentException. This keeps Wrapped_
        /// non-null for Size, Current and MoveNext.
        /// </summary>
        public TcEventClassInfoCollectionImplEnum(TcEventClassInfoCollectionImpl x) {
            if (x == null)
            {
                throw new ArgumentException("Collection is invalid.");
		    }
            Wrapped_ = x;
            // Snapshot of the count. Removing items through the collection during enumeration
            // leaves this value unchanged.
            Size_ = Wrapped_.Size;
        }
        object IEnumerator.Current { get { return Wrapped_[Index_]; } }
        /// <summary>
        /// Delegates to the indexer on each read, creating a new TcEventClassInfoImpl wrapper every
        /// time.
        /// </summary>
        public ITcEventClassInfo Current { get { return Wrapped_[Index_]; } }
        public bool MoveNext()
        {
            ++Index_;
            // True while Index_ lies in 0 to Size_-1. For Size_ 1, the first call returns true at
            // index 0 and the second returns false at index 1.
            return (Index_ < Size_);
        }
        public void Reset()
        {
            Index_ = -1;
        }
        public void Dispose()
        {
        }
    }
    #endregion

    #region class TcEventClassInfoCollectionImpl
    internal class TcEventClassInfoCollectionImpl : HandleOwner, ITcEventClassInfoCollection {
        internal TcEventClassInfoCollectionImpl(IntPtr h) : base(h) {
        }
        public IEnumerator<ITcEventClassInfo> GetEnumerator() { return new TcEventClassInfoCollectionImplEnum(this); }
        IEnumerator IEnumerable.GetEnumerator() { return new TcEventClassInfoCollectionImplEnum(this); }

        /// <summary>
        /// No cached value: the native collection is queried on every access.
        /// </summary>
        public int Size { get {
                int value;
                int hr = Native.ITcEventClassInfoCollection_get_Size(this.GetHandle(), out value);
                if (hr < 0)
                    NativeException.Throw(hr);
                return value;
            } }
        public ITcEventClassInfo this [int Index] { get {
                using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                    // The out handle lands in the SharedHandle, which the using block disposes
                    // after the wrapper expression has run.
                    int hr = Native.ITcEventClassInfoCollection_get_Item(this.GetHandle(), Index, out result.Ptr);
                    if (hr<0) NativeException.Throw(hr);
                    return (result ? new TcEventClassInfoImpl(result.Ptr) : null);
                    
                }
            } }
        public ITcEventClassInfoCollection GetItemRange(int lBound, int uBound) {
            using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                int hr = Native.ITcEventClassInfoCollection_GetItemRange(this.GetHandle(), lBound, uBound, out result.Ptr);
                if (hr<0) NativeException.Throw(hr);
                // A sub-range comes back as its own TcEventClassInfoCollectionImpl, or null when
                // the returned handle tests false.
                return (result ? new TcEventClassInfoCollectionImpl(result.Ptr) : null);
                
            }
        }
        public Object[] ToArray() {
            using(Privalix.TwinCAT.TypeSystem.ArrayWrapper result = new ArrayWrapper()) {
                // ToObjectArray builds the managed array from result.m_psa before the ArrayWrapper
                // is disposed.
                int hr = Native.ITcEventClassInfoCollection_ToArray(this.GetHandle(), out result.m_psa);
                if (hr<0) NativeException.Throw(hr);
                return result.ToObjectArray();
            }
        }
        public void RemoveItemRange(int lBound, int uBound) {
            int hr = Native.ITcEventClassInfoCollection_RemoveItemRange(this.GetHandle(), lBound, uBound);
            if (hr<0) NativeException.Throw(hr);
        }
        public void RemoveAll() {
            int hr = Native.ITcEventClassInfoCollection_RemoveAll(this.GetHandle());
            if (hr<0) NativeException.Throw(hr);
        }
        public void RemoveItem(ITcEventClassInfo pItem) {
            // A null argument travels to the native call as IntPtr.Zero.
            int hr = Native.ITcEventClassInfoCollection_RemoveItem(this.GetHandle(), (pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero));
            if (hr<0) NativeException.Throw(hr);
        }
        public Boolean IsLocked { get {
                Boolean value;
                int hr = Native.ITcEventClassInfoCollection_get_IsLocked(this.GetHandle(), out value);
                if (hr < 0)
                    NativeException.Throw(hr);
                return value;
            } }
        public ITcEventClassInfo CreateItem(ITcTypeRef pType, ITcLangTxt pComment) {
            using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                // Takes no name string, so only the SharedHandle needs disposing. pType and
                // pComment become IntPtr.Zero when null, otherwise their native handles from
                // GetHandlePtr.
                int hr = Native.ITcEventClassInfoCollection_CreateItem(this.GetHandle(), (pType != null ? GetHandlePtr(pType) : IntPtr.Zero), (pComment != null ? GetHandlePtr(pComment) : IntPtr.Zero), out result.Ptr);
                if (hr<0) NativeException.Throw(hr);
                return (result ? new TcEventClassInfoImpl(result.Ptr) : null);
                
            }
        }
    }
    #endregion
}
