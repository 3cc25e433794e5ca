/*
 * Exposes a native collection of data area symbols, held by handle through HandleOwner, as
 * ITcDataAreaSymbolCollection. Every member makes one Native call with GetHandle(), passes a
 * negative HRESULT to NativeException.Throw, and turns returned handles into TcDataAreaSymbolImpl
 * or TcDataAreaSymbolCollectionImpl wrappers. TcDataAreaSymbolCollectionImplEnum snapshots Size
 * and reads elements by index, so the collection must stay usable for as long as any enumerator
 * over it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices.ComTypes;

namespace Privalix.TwinCAT.TypeSystem
{
    #region class TcDataAreaSymbolCollectionImplEnum
    internal class TcDataAreaSymbolCollectionImplEnum: IEnumerator<ITcDataAreaSymbol>  {
        int Size_;
        TcDataAreaSymbolCollectionImpl Wrapped_;
        int Index_ = -1;
        public TcDataAreaSymbolCollectionImplEnum(TcDataAreaSymbolCollectionImpl x) {
            if (x == null)
            {
                throw new ArgumentException("Collection is invalid.");
		    }
            Wrapped_ = x;
            // The count is taken once here. After that, MoveNext only compares against this copy
            // and does not consult the native side again.
            Size_ = Wrapped_.Size;
        }
        object IEnumerator.Current { get { return Wrapped_[Index_]; } }
        /// <summary>
        /// Reading Current goes through the indexer every time, so the native lookup runs on each
        /// access and returns a fresh TcDataAreaSymbolImpl.
        /// </summary>
        public ITcDataAreaSymbol Current { get { return Wrapped_[Index_]; } }
        public bool MoveNext()
        {
            // The index is advanced before the test. Starting from -1 with Size_ 2, the calls
            // return true, true, then false with Index_ at 2.
            ++Index_;
            return (Index_ < Size_);
        }
        public void Reset()
        {
            // Going back to -1 makes the next MoveNext start at index 0 again; Size_ keeps the
            // value read at construction.
            Index_ = -1;
        }
        public void Dispose()
        {
        }
    }
    #endregion

    #region class TcDataAreaSymbolCollectionImpl
    internal class TcDataAreaSymbolCollectionImpl : HandleOwner, ITcDataAreaSymbolCollection {
        internal TcDataAreaSymbolCollectionImpl(IntPtr h) : base(h) {
        }
        public IEnumerator<ITcDataAreaSymbol> GetEnumerator() { return new TcDataAreaSymbolCollectionImplEnum(this); }
        IEnumerator IEnumerable.GetEnumerator() { return new TcDataAreaSymbolCollectionImplEnum(this); }

        public int Size { get {
                int value;
                int hr = Native.ITcDataAreaSymbolCollection_get_Size(this.GetHandle(), out value);
                if (hr < 0)
                    NativeException.Throw(hr);
                return value;
            } }
        public ITcDataAreaSymbol this [int Index] { get {
                using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                    // SharedHandle receives the native handle through its Ptr field. The using
                    // block disposes it after the return value is formed.
                    int hr = Native.ITcDataAreaSymbolCollection_get_Item(this.GetHandle(), Index, out result.Ptr);
                    if (hr<0) NativeException.Throw(hr);
                    // An item handle that converts to false yields null, not a wrapper around an
                    // empty handle.
                    return (result ? new TcDataAreaSymbolImpl(result.Ptr) : null);
                    
                }
            } }
        public ITcDataAreaSymbolCollection GetItemRange(int lBound, int uBound) {
            using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                int hr = Native.ITcDataAreaSymbolCollection_GetItemRange(this.GetHandle(), lBound, uBound, out result.Ptr);
                if (hr<0) NativeException.Throw(hr);
                return (result ? new TcDataAreaSymbolCollectionImpl(result.Ptr) : null);
                
            }
        }
        public Object[] ToArray() {
            using(Privalix.TwinCAT.TypeSystem.ArrayWrapper result = new ArrayWrapper()) {
                // result.m_psa is filled natively and converted by ToObjectArray while the
                // ArrayWrapper is still alive; disposal follows on leaving the block.
                int hr = Native.ITcDataAreaSymbolCollection_ToArray(this.GetHandle(), out result.m_psa);
                if (hr<0) NativeException.Throw(hr);
                return result.ToObjectArray();
            }
        }
        public void RemoveItemRange(int lBound, int uBound) {
            int hr = Native.ITcDataAreaSymbolCollection_RemoveItemRange(this.GetHandle(), lBound, uBound);
            if (hr<0) NativeException.Throw(hr);
        }
        public void RemoveAll() {
            int hr = Native.ITcDataAreaSymbolCollection_RemoveAll(this.GetHandle());
            if (hr<0) NativeException.Throw(hr);
        }
        public void RemoveItem(ITcDataAreaSymbol pItem) {
            // A null item becomes IntPtr.Zero; any other value is unwrapped to its native handle
            // through GetHandlePtr.
            int hr = Native.ITcDataAreaSymbolCollection_RemoveItem(this.GetHandle(), (pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero));
            if (hr<0) NativeException.Throw(hr);
        }
        public Boolean IsLocked { get {
                Boolean value;
                int hr = Native.ITcDataAreaSymbolCollection_get_IsLocked(this.GetHandle(), out value);
                if (hr < 0)
                    NativeException.Throw(hr);
                return value;
            } }
        public ITcDataAreaSymbol CreateItem(String Name, ITcTypeRef pRef, UInt32 Ptcid, TcDataAreaSymbolFlags Flags, Int64 BitOffsX86, Int64 BitOffsX64, ITcPropertyCollection pProps) {
            using(Privalix.TwinCAT.TypeSystem.StringWrapper nameStr = new StringWrapper(Name)) {
                using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                    // BitOffsX86 and BitOffsX64 are passed through unchanged as separate Int64
                    // values. pRef and pProps map to IntPtr.Zero when null, and the name's
                    // StringWrapper stays alive until the call returns.
                    int hr = Native.ITcDataAreaSymbolCollection_CreateItem(this.GetHandle(), nameStr.m_str, (pRef != null ? GetHandlePtr(pRef) : IntPtr.Zero), Ptcid, Flags, BitOffsX86, BitOffsX64, (pProps != null ? GetHandlePtr(pProps) : IntPtr.Zero), out result.Ptr);
                    if (hr<0) NativeException.Throw(hr);
                    // The new symbol is wrapped only if the returned handle tests true; otherwise
                    // null is returned.
                    return (result ? new TcDataAreaSymbolImpl(result.Ptr) : null);
                    
                }
            }
        }
    }
    #endregion
}
