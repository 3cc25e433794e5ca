/*
 * Exposes a native collection of event messages, held by handle through HandleOwner, as
 * ITcEventMessageCollection. Each member forwards to one Native call on GetHandle(), sends a
 * negative HRESULT to NativeException.Throw, and wraps returned handles in TcEventMessageImpl or
 * TcEventMessageCollectionImpl. TcEventMessageCollectionImplEnum reads Size once and pulls every
 * element through the indexer. Creating an item also converts a managed string array for the
 * native call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices.ComTypes;

namespace Privalix.TwinCAT.TypeSystem
{
    #region class TcEventMessageCollectionImplEnum
    internal class TcEventMessageCollectionImplEnum: IEnumerator<ITcEventMessage>  {
        int Size_;
        TcEventMessageCollectionImpl Wrapped_;
        int Index_ = -1;
        public TcEventMessageCollectionImplEnum(TcEventMessageCollectionImpl x) {
            if (x == null)
            {
                throw new ArgumentException("Collection is invalid.");
		    }
            Wrapped_ = x;
            // Captured once, so the enumeration length is fixed at construction regardless of
            // later edits to the collection.
            Size_ = Wrapped_.Size;
        }
        object IEnumerator.Current { get { return Wrapped_[Index_]; } }
        /// <summary>
        /// Each read re-runs the indexer's native call and allocates a new TcEventMessageImpl.
        /// </summary>
        public ITcEventMessage Current { get { return Wrapped_[Index_]; } }
        public bool MoveNext()
        {
            // From -1 the first call reaches 0. Once Index_ equals Size_, the call returns false
            // and Current is no longer in range.
            ++Index_;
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

    #region class TcEventMessageCollectionImpl
    internal class TcEventMessageCollectionImpl : HandleOwner, ITcEventMessageCollection {
        internal TcEventMessageCollectionImpl(IntPtr h) : base(h) {
        }
        public IEnumerator<ITcEventMessage> GetEnumerator() { return new TcEventMessageCollectionImplEnum(this); }
        IEnumerator IEnumerable.GetEnumerator() { return new TcEventMessageCollectionImplEnum(this); }

        /// <summary>
        /// Queried from the native collection on every access.
        /// </summary>
        public int Size { get {
                int value;
                int hr = Native.ITcEventMessageCollection_get_Size(this.GetHandle(), out value);
                if (hr < 0)
                    NativeException.Throw(hr);
                return value;
            } }
        public ITcEventMessage this [int Index] { get {
                using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                    // SharedHandle takes the out handle and is disposed by the using block after
                    // the return value is built.
                    int hr = Native.ITcEventMessageCollection_get_Item(this.GetHandle(), Index, out result.Ptr);
                    if (hr<0) NativeException.Throw(hr);
                    // null is returned when the handle tests false through the SharedHandle bool
                    // conversion.
                    return (result ? new TcEventMessageImpl(result.Ptr) : null);
                    
                }
            } }
        public ITcEventMessageCollection GetItemRange(int lBound, int uBound) {
            using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                int hr = Native.ITcEventMessageCollection_GetItemRange(this.GetHandle(), lBound, uBound, out result.Ptr);
                if (hr<0) NativeException.Throw(hr);
                return (result ? new TcEventMessageCollectionImpl(result.Ptr) : null);
                
            }
        }
        public Object[] ToArray() {
            using(Privalix.TwinCAT.TypeSystem.ArrayWrapper result = new ArrayWrapper()) {
                // The native call fills result.m_psa, and ToObjectArray turns it into Object[]
                // before disposal.
                int hr = Native.ITcEventMessageCollection_ToArray(this.GetHandle(), out result.m_psa);
                if (hr<0) NativeException.Throw(hr);
                return result.ToObjectArray();
            }
        }
        public void RemoveItemRange(int lBound, int uBound) {
            int hr = Native.ITcEventMessageCollection_RemoveItemRange(this.GetHandle(), lBound, uBound);
            if (hr<0) NativeException.Throw(hr);
        }
        public void RemoveAll() {
            int hr = Native.ITcEventMessageCollection_RemoveAll(this.GetHandle());
            if (hr<0) NativeException.Throw(hr);
        }
        public void RemoveItem(ITcEventMessage pItem) {
            // A null item is forwarded as IntPtr.Zero.
            int hr = Native.ITcEventMessageCollection_RemoveItem(this.GetHandle(), (pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero));
            if (hr<0) NativeException.Throw(hr);
        }
        public Boolean IsLocked { get {
                Boolean value;
                int hr = Native.ITcEventMessageCollection_get_IsLocked(this.GetHandle(), out value);
                if (hr < 0)
                    NativeException.Throw(hr);
                return value;
            } }
        public ITcEventMessage CreateItem(UInt32 Id, ITcLangTxt pMsg, String[] pFormats) {
            // StringWrapperCollection converts pFormats and keeps the converted strings alive
            // until this using block ends, which is after the native call has returned.
            using(Privalix.TwinCAT.TypeSystem.StringWrapperCollection wrappedstring_pFormats = new StringWrapperCollection(pFormats)) {
                using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                    // The collection is cast to IntPtr[] and its Count is passed alongside, so the
                    // native side receives both the pointer array and its length. pMsg becomes
                    // IntPtr.Zero when null.
                    int hr = Native.ITcEventMessageCollection_CreateItem(this.GetHandle(), Id, (pMsg != null ? GetHandlePtr(pMsg) : IntPtr.Zero), (IntPtr[])wrappedstring_pFormats, wrappedstring_pFormats.Count, out result.Ptr);
                    if (hr<0) NativeException.Throw(hr);
                    return (result ? new TcEventMessageImpl(result.Ptr) : null);
                    
                }
            }
        }
    }
    #endregion
}
