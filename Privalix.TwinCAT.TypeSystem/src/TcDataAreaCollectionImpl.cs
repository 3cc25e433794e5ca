/*
 * Exposes a native data area collection, held by handle through HandleOwner, as
 * ITcDataAreaCollection. Each member forwards to one Native call on GetHandle(), sends a negative
 * HRESULT to NativeException.Throw, and wraps returned handles in TcDataAreaImpl or
 * TcDataAreaCollectionImpl. Iteration goes through TcDataAreaCollectionImplEnum, which fixes its
 * length from Size at construction and reads each element through the indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices.ComTypes;

namespace Privalix.TwinCAT.TypeSystem
{
    #region class TcDataAreaCollectionImplEnum
    internal class TcDataAreaCollectionImplEnum: IEnumerator<ITcDataArea>  {
        int Size_;
        TcDataAreaCollectionImpl Wrapped_;
        int Index_ = -1;
        public TcDataAreaCollectionImplEnum(TcDataAreaCollectionImpl x) {
            if (x == null)
            {
                throw new ArgumentException("Collection is invalid.");
		    }
            Wrapped_ = x;
            // Size_ is captured once, so the loop length stays fixed even if the collection
            // changes during iteration.
            Size_ = Wrapped_.Size;
        }
        object IEnumerator.Current { get { return Wrapped_[Index_]; } }
        /// <summary>
        /// Every access calls the indexer anew, so the native lookup and the TcDataAreaImpl
        /// allocation happen per read, not per step.
        /// </summary>
        public ITcDataArea Current { get { return Wrapped_[Index_]; } }
        public bool MoveNext()
        {
            // With Size_ 0 the first call makes Index_ 0 and returns false at once, so an empty
            // collection yields no elements.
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

    #region class TcDataAreaCollectionImpl
    internal class TcDataAreaCollectionImpl : HandleOwner, ITcDataAreaCollection {
        internal TcDataAreaCollectionImpl(IntPtr h) : base(h) {
        }
        public IEnumerator<ITcDataArea> GetEnumerator() { return new TcDataAreaCollectionImplEnum(this); }
        IEnumerator IEnumerable.GetEnumerator() { return new TcDataAreaCollectionImplEnum(this); }

        /// <summary>
        /// Read live from the native collection on each access; the enumerator is the only place
        /// that stores a copy.
        /// </summary>
        public int Size { get {
                int value;
                int hr = Native.ITcDataAreaCollection_get_Size(this.GetHandle(), out value);
                if (hr < 0)
                    NativeException.Throw(hr);
                return value;
            } }
        public ITcDataArea this [int Index] { get {
                using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                    // The out parameter writes straight into the SharedHandle. The using block
                    // disposes that holder once the wrapper has been constructed.
                    int hr = Native.ITcDataAreaCollection_get_Item(this.GetHandle(), Index, out result.Ptr);
                    if (hr<0) NativeException.Throw(hr);
                    // When the returned handle's bool conversion gives false, the caller gets null
                    // rather than a wrapper.
                    return (result ? new TcDataAreaImpl(result.Ptr) : null);
                    
                }
            } }
        public ITcDataAreaCollection GetItemRange(int lBound, int uBound) {
            using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                int hr = Native.ITcDataAreaCollection_GetItemRange(this.GetHandle(), lBound, uBound, out result.Ptr);
                if (hr<0) NativeException.Throw(hr);
                return (result ? new TcDataAreaCollectionImpl(result.Ptr) : null);
                
            }
        }
        public Object[] ToArray() {
            using(Privalix.TwinCAT.TypeSystem.ArrayWrapper result = new ArrayWrapper()) {
                // The native call fills result.m_psa. ToObjectArray converts it into a managed
                // array before the using block disposes the ArrayWrapper.
                int hr = Native.ITcDataAreaCollection_ToArray(this.GetHandle(), out result.m_psa);
                if (hr<0) NativeException.Throw(hr);
                return result.ToObjectArray();
            }
        }
        public void RemoveItemRange(int lBound, int uBound) {
            int hr = Native.ITcDataAreaCollection_RemoveItemRange(this.GetHandle(), lBound, uBound);
            if (hr<0) NativeException.Throw(hr);
        }
        public void RemoveAll() {
            int hr = Native.ITcDataAreaCollection_RemoveAll(this.GetHandle());
            if (hr<0) NativeException.Throw(hr);
        }
        public void RemoveItem(ITcDataArea pItem) {
            // Passing null sends IntPtr.Zero to the native call rather than raising a managed
            // exception first.
            int hr = Native.ITcDataAreaCollection_RemoveItem(this.GetHandle(), (pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero));
            if (hr<0) NativeException.Throw(hr);
        }
        public Boolean IsLocked { get {
                Boolean value;
                int hr = Native.ITcDataAreaCollection_get_IsLocked(this.GetHandle(), out value);
                if (hr < 0)
                    NativeException.Throw(hr);
                return value;
            } }
        public ITcDataArea CreateItem(String Name, UInt32 No, UInt32 CtxId, ITcPropertyCollection pProps, ITcType pType) {
            using(Privalix.TwinCAT.TypeSystem.StringWrapper nameStr = new StringWrapper(Name)) {
                using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                    // Name goes through a StringWrapper that lives until after the call. pProps
                    // and pType each become IntPtr.Zero when null, or their native handle through
                    // GetHandlePtr.
                    int hr = Native.ITcDataAreaCollection_CreateItem(this.GetHandle(), nameStr.m_str, No, CtxId, (pProps != null ? GetHandlePtr(pProps) : IntPtr.Zero), (pType != null ? GetHandlePtr(pType) : IntPtr.Zero), out result.Ptr);
                    if (hr<0) NativeException.Throw(hr);
                    return (result ? new TcDataAreaImpl(result.Ptr) : null);
                    
                }
            }
        }
    }
    #endregion
}
