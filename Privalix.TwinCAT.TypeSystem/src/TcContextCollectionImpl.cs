/*
 * Exposes a native context collection, reached through the handle kept by HandleOwner, as
 * ITcContextCollection. Each member makes one Native call with GetHandle(). A negative HRESULT is
 * treated as failure and passed to NativeException.Throw. Returned handles are wrapped in
 * TcContextImpl or TcContextCollectionImpl. TcContextCollectionImplEnum reads Size once and then
 * fetches each element through the indexer, so every Current read goes back to the native side.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices.ComTypes;

namespace Privalix.TwinCAT.TypeSystem
{
    #region class TcContextCollectionImplEnum
    /// <summary>
    /// Cursor over a TcContextCollectionImpl. It owns no native handle and borrows the wrapped
    /// collection for every read, which is why Dispose has nothing to release.
    /// </summary>
    internal class TcContextCollectionImplEnum: IEnumerator<ITcContext>  {
        int Size_;
        TcContextCollectionImpl Wrapped_;
        int Index_ = -1;
        public TcContextCollectionImplEnum(TcContextCollectionImpl x) {
            if (x == null)
            {
                throw new ArgumentException("Collection is invalid.");
		    }
            Wrapped_ = x;
            // Size_ is read only here, so the number of steps is fixed when the enumerator is
            // built. Items created or removed afterwards do not change how many times MoveNext
            // returns true.
            Size_ = Wrapped_.Size;
        }
        object IEnumerator.Current { get { return Wrapped_[Index_]; } }
        /// <summary>
        /// Each read goes through the indexer, which queries the native collection and builds a new
        /// TcContextImpl. Two reads at the same position therefore give two distinct wrapper
        /// objects.
        /// </summary>
        public ITcContext Current { get { return Wrapped_[Index_]; } }
        public bool MoveNext()
        {
            // Index_ starts at -1, so the first call moves to 0. With Size_ 3, the calls return
            // true at indexes 0, 1 and 2; the fourth call sets Index_ to 3 and returns false.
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

    #region class TcContextCollectionImpl
    internal class TcContextCollectionImpl : HandleOwner, ITcContextCollection {
        internal TcContextCollectionImpl(IntPtr h) : base(h) {
        }
        public IEnumerator<ITcContext> GetEnumerator() { return new TcContextCollectionImplEnum(this); }
        IEnumerator IEnumerable.GetEnumerator() { return new TcContextCollectionImplEnum(this); }

        /// <summary>
        /// Not cached: every read asks the native collection, so the count reflects any removals or
        /// creations made since the last read.
        /// </summary>
        public int Size { get {
                int value;
                int hr = Native.ITcContextCollection_get_Size(this.GetHandle(), out value);
                if (hr < 0)
                    NativeException.Throw(hr);
                return value;
            } }
        public ITcContext this [int Index] { get {
                using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                    // result.Ptr receives the item handle. The using block disposes the
                    // SharedHandle after the return value is built, and also when an exception
                    // leaves the block.
                    int hr = Native.ITcContextCollection_get_Item(this.GetHandle(), Index, out result.Ptr);
                    if (hr<0) NativeException.Throw(hr);
                    // The SharedHandle's bool conversion picks the result. When it tests false,
                    // null is returned instead of a wrapper.
                    return (result ? new TcContextImpl(result.Ptr) : null);
                    
                }
            } }
        public ITcContextCollection GetItemRange(int lBound, int uBound) {
            using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                int hr = Native.ITcContextCollection_GetItemRange(this.GetHandle(), lBound, uBound, out result.Ptr);
                if (hr<0) NativeException.Throw(hr);
                // The range is wrapped as a new TcContextCollectionImpl with its own handle, so it
                // can be enumerated and edited like the full collection.
                return (result ? new TcContextCollectionImpl(result.Ptr) : null);
                
            }
        }
        public Object[] ToArray() {
            using(Privalix.TwinCAT.TypeSystem.ArrayWrapper result = new ArrayWrapper()) {
                int hr = Native.ITcContextCollection_ToArray(this.GetHandle(), out result.m_psa);
                if (hr<0) NativeException.Throw(hr);
                return result.ToObjectArray();
            }
        }
        public void RemoveItemRange(int lBound, int uBound) {
            int hr = Native.ITcContextCollection_RemoveItemRange(this.GetHandle(), lBound, uBound);
            if (hr<0) NativeException.Throw(hr);
        }
        public void RemoveAll() {
            int hr = Native.ITcContextCollection_RemoveAll(this.GetHandle());
            if (hr<0) NativeException.Throw(hr);
        }
        public void RemoveItem(ITcContext pItem) {
            // A null item is sent as IntPtr.Zero. Otherwise GetHandlePtr supplies the native
            // handle behind the passed wrapper.
            int hr = Native.ITcContextCollection_RemoveItem(this.GetHandle(), (pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero));
            if (hr<0) NativeException.Throw(hr);
        }
        public Boolean IsLocked { get {
                Boolean value;
                int hr = Native.ITcContextCollection_get_IsLocked(this.GetHandle(), out value);
                if (hr < 0)
                    NativeException.Throw(hr);
                return value;
            } }
        public String ToXmlString() {
            using(Privalix.TwinCAT.TypeSystem.StringWrapper result = new StringWrapper())
            {
                int hr = Native.ITcContextCollection_ToXmlString(this.GetHandle(), out result.m_str);
                if (hr < 0) NativeException.Throw(hr);
                return result.ToString();
            }
        }
        public ITcContext LookupItemById(UInt32 CtxId) {
            using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                int hr = Native.ITcContextCollection_LookupItemById(this.GetHandle(), CtxId, out result.Ptr);
                if (hr<0) NativeException.Throw(hr);
                return (result ? new TcContextImpl(result.Ptr) : null);
                
            }
        }
        public ITcContext CreateItem(UInt32 CtxId, String Name, UInt16 AdsPort, TcCtxManualConfig Config, UInt32 Priority, UInt32 CycleTime, UInt32 SortOrder) {
            // Name is converted by StringWrapper and its m_str handed to the native call. The
            // outer using releases the converted string after the call, whether or not it failed.
            using(Privalix.TwinCAT.TypeSystem.StringWrapper nameStr = new StringWrapper(Name)) {
                using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                    int hr = Native.ITcContextCollection_CreateItem(this.GetHandle(), CtxId, nameStr.m_str, AdsPort, Config, Priority, CycleTime, SortOrder, out result.Ptr);
                    if (hr<0) NativeException.Throw(hr);
                    return (result ? new TcContextImpl(result.Ptr) : null);
                    
                }
            }
        }
    }
    #endregion
}
