/*
 * Exposes a native parameter collection, held by handle through HandleOwner, as
 * ITcParameterCollection. Each member makes one Native call with GetHandle(), passes a negative
 * HRESULT to NativeException.Throw, and wraps returned handles in TcParameterImpl or
 * TcParameterCollectionImpl. Items can be found by name or by Pid as well as by index.
 * TcParameterCollectionImplEnum reads Size once and pulls elements through the indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices.ComTypes;

namespace Privalix.TwinCAT.TypeSystem
{
    #region class TcParameterCollectionImplEnum
    internal class TcParameterCollectionImplEnum: IEnumerator<ITcParameter>  {
        int Size_;
        TcParameterCollectionImpl Wrapped_;
        int Index_ = -1;
        /// <summary>
        /// A null collection raises ArgumentException here, so the other members can use Wrapped_
        /// without checks.
        /// </summary>
        public TcParameterCollectionImplEnum(TcParameterCollectionImpl x) {
            if (x == null)
            {
                throw new ArgumentException("Collection is invalid.");
		    }
            Wrapped_ = x;
            // The length is snapshotted. Removals during iteration do not shorten the loop, and
            // later indexes are still passed to the indexer.
            Size_ = Wrapped_.Size;
        }
        object IEnumerator.Current { get { return Wrapped_[Index_]; } }
        /// <summary>
        /// Every read is a fresh indexer call, with its own native lookup and new TcParameterImpl.
        /// </summary>
        public ITcParameter Current { get { return Wrapped_[Index_]; } }
        public bool MoveNext()
        {
            // Pre-increment from -1: with Size_ 3, the calls yield indexes 0, 1 and 2, and the
            // fourth returns false at 3.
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

    #region class TcParameterCollectionImpl
    internal class TcParameterCollectionImpl : HandleOwner, ITcParameterCollection {
        internal TcParameterCollectionImpl(IntPtr h) : base(h) {
        }
        public IEnumerator<ITcParameter> GetEnumerator() { return new TcParameterCollectionImplEnum(this); }
        IEnumerator IEnumerable.GetEnumerator() { return new TcParameterCollectionImplEnum(this); }

        /// <summary>
        /// Live value: every access calls the native collection.
        /// </summary>
        public int Size { get {
                int value;
                int hr = Native.ITcParameterCollection_get_Size(this.GetHandle(), out value);
                if (hr < 0)
                    NativeException.Throw(hr);
                return value;
            } }
        public ITcParameter this [int Index] { get {
                using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                    // The handle goes into result.Ptr. The using block disposes the SharedHandle
                    // after the wrapper has been created.
                    int hr = Native.ITcParameterCollection_get_Item(this.GetHandle(), Index, out result.Ptr);
                    if (hr<0) NativeException.Throw(hr);
                    // A handle that tests false gives null instead of a wrapper.
                    return (result ? new TcParameterImpl(result.Ptr) : null);
                    
                }
            } }
        public ITcParameterCollection GetItemRange(int lBound, int uBound) {
            using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                int hr = Native.ITcParameterCollection_GetItemRange(this.GetHandle(), lBound, uBound, out result.Ptr);
                if (hr<0) NativeException.Throw(hr);
                return (result ? new TcParameterCollectionImpl(result.Ptr) : null);
                
            }
        }
        public Object[] ToArray() {
            using(Privalix.TwinCAT.TypeSystem.ArrayWrapper result = new ArrayWrapper()) {
                // result.m_psa is filled natively and converted by ToObjectArray before the
                // ArrayWrapper is disposed.
                int hr = Native.ITcParameterCollection_ToArray(this.GetHandle(), out result.m_psa);
                if (hr<0) NativeException.Throw(hr);
                return result.ToObjectArray();
            }
        }
        public void RemoveItemRange(int lBound, int uBound) {
            int hr = Native.ITcParameterCollection_RemoveItemRange(this.GetHandle(), lBound, uBound);
            if (hr<0) NativeException.Throw(hr);
        }
        public void RemoveAll() {
            int hr = Native.ITcParameterCollection_RemoveAll(this.GetHandle());
            if (hr<0) NativeException.Throw(hr);
        }
        public void RemoveItem(ITcParameter pItem) {
            // A null item reaches the native call as IntPtr.Zero rather than failing on the
            // managed side.
            int hr = Native.ITcParameterCollection_RemoveItem(this.GetHandle(), (pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero));
            if (hr<0) NativeException.Throw(hr);
        }
        public Boolean IsLocked { get {
                Boolean value;
                int hr = Native.ITcParameterCollection_get_IsLocked(this.GetHandle(), out value);
                if (hr < 0)
                    NativeException.Throw(hr);
                return value;
            } }
        public ITcParameter LookupItemByName(String Name) {
            using(Privalix.TwinCAT.TypeSystem.StringWrapper nameStr = new StringWrapper(Name)) {
                using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                    // The name is passed as the StringWrapper's m_str, which stays valid until the
                    // outer using ends after the call. A missing match yields null only if the
                    // native call succeeds with an empty handle; a negative HRESULT goes to
                    // NativeException.Throw.
                    int hr = Native.ITcParameterCollection_LookupItemByName(this.GetHandle(), nameStr.m_str, out result.Ptr);
                    if (hr<0) NativeException.Throw(hr);
                    return (result ? new TcParameterImpl(result.Ptr) : null);
                    
                }
            }
        }
        public ITcParameter LookupItemByPid(UInt32 Pid) {
            using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                // Lookup by Pid follows the same path as by name, without string conversion: a
                // negative HRESULT goes to NativeException.Throw, and an empty handle gives null.
                int hr = Native.ITcParameterCollection_LookupItemByPid(this.GetHandle(), Pid, out result.Ptr);
                if (hr<0) NativeException.Throw(hr);
                return (result ? new TcParameterImpl(result.Ptr) : null);
                
            }
        }
        public ITcParameter CreateItem(String Name, ITcTypeRef pTypeRef, UInt32 Ptcid, UInt32 CtxId, TcParamFlags Flags, ITcPropertyCollection pProps) {
            using(Privalix.TwinCAT.TypeSystem.StringWrapper nameStr = new StringWrapper(Name)) {
                using(Privalix.TwinCAT.TypeSystem.SharedHandle result = new SharedHandle()) {
                    // pTypeRef and pProps each become IntPtr.Zero when null. Ptcid, CtxId and
                    // Flags pass through unchanged, and the returned handle is wrapped only when
                    // it tests true.
                    int hr = Native.ITcParameterCollection_CreateItem(this.GetHandle(), nameStr.m_str, (pTypeRef != null ? GetHandlePtr(pTypeRef) : IntPtr.Zero), Ptcid, CtxId, Flags, (pProps != null ? GetHandlePtr(pProps) : IntPtr.Zero), out result.Ptr);
                    if (hr<0) NativeException.Throw(hr);
                    return (result ? new TcParameterImpl(result.Ptr) : null);
                    
                }
            }
        }
    }
    #endregion
}
