/*
 * Exposes a native depends-on collection as a managed handle owner. Each member makes one Native
 * call and passes any nonzero HRESULT to Marshal.ThrowExceptionForHR. Reads wrap the returned
 * pointer in a new TcDependsOn or TcDependsOnCollection, or give null when the handle converts to
 * false. TcDependsOnCollectionEnum fixes the item count at construction and re-fetches the current
 * item through the indexer on each access. Items can only be created and removed here; no member
 * inserts or replaces an existing item.
 */
using Privalix.TwinCAT.TypeSystem.Interop;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem {
    /// <summary>
    /// Index-based enumerator; Index_ at -1 means positioned before the first item.
    /// </summary>
    public class TcDependsOnCollectionEnum : IEnumerator<ITcDependsOn> {
        private int Size_;
        private TcDependsOnCollection Wrapped_;
        private int Index_ = -1;

        public TcDependsOnCollectionEnum(TcDependsOnCollection x) {
            if (x == null)
                throw new ArgumentException("Collection is invalid.");
            Wrapped_ = x;
            // The count is a snapshot, so changes to the native collection during enumeration do
            // not move the end point.
            Size_ = Wrapped_.Size;
        }
        object System.Collections.IEnumerator.Current {
            get {
                return Wrapped_[Index_];
            }
        }
        /// <summary>
        /// Every read is a native get_Item call that returns a new wrapper, so two reads at the
        /// same position give distinct objects.
        /// </summary>
        public ITcDependsOn Current {
            get {
                return Wrapped_[Index_];
            }
        }
        /// <summary>
        /// For an empty collection Size_ is 0, so the first call moves to 0 and returns false at
        /// once.
        /// </summary>
        public bool MoveNext() {
            Index_ += 1;
            return Index_ < Size_;
        }
        public void Reset() {
            Index_ = -1;
        }
        public void Dispose() {
        }
    }
    public class TcDependsOnCollection : HandleOwner, ITcDependsOnCollection {

        internal TcDependsOnCollection(IntPtr h) : base(h) {
        }
        public IEnumerator<ITcDependsOn> GetEnumerator() {
            return new TcDependsOnCollectionEnum(this);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new TcDependsOnCollectionEnum(this);
        }
        public int Size {
             get {
                int pRetVal = default;
                // Positive non-zero HRESULTs do not make ThrowExceptionForHR throw, so they return
                // the out value as if the call had succeeded.
                var __result__ = Native.ITcDependsOnCollection_get_Size(GetHandle(), out pRetVal);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                return (int)(pRetVal);
            }
        }
        public ITcDependsOn this[int Index] {
             get {
                // The SharedHandle is disposed when the getter leaves scope, after the wrapper has
                // been created from its pointer.
                using var __pRetVal1__ = new SharedHandle();
                var __result__ = Native.ITcDependsOnCollection_get_Item(GetHandle(), Index, out __pRetVal1__.Ptr);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                return __pRetVal1__ ? new TcDependsOn(__pRetVal1__.Ptr) : null;
            }
        }
        /// <summary>
        /// lBound and uBound are passed unchanged; any range checking is left to the native side.
        /// </summary>
        public ITcDependsOnCollection GetItemRange(int lBound, int uBound) {
            using var __pRetVal__ = new SharedHandle();
            var __result__ = Native.ITcDependsOnCollection_GetItemRange(GetHandle(), lBound, uBound, out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcDependsOnCollection(__pRetVal__.Ptr) : null;
        }
        public void RemoveItemRange(int lBound, int uBound) {
            var __result__ = Native.ITcDependsOnCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public void RemoveAll() {
            var __result__ = Native.ITcDependsOnCollection_RemoveAll(GetHandle());
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public void RemoveItem(ITcDependsOn pItem) {
            // A null item becomes IntPtr.Zero, and an item that is not a HandleOwner fails the
            // cast with InvalidCastException.
            var __result__ = Native.ITcDependsOnCollection_RemoveItem(GetHandle(), pItem != null ? ((HandleOwner)pItem).GetHandle() : System.IntPtr.Zero);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public bool IsLocked {
             get {
                bool pRetVal = default;
                // The lock state is queried from native code on every access and is never cached.
                var __result__ = Native.ITcDependsOnCollection_get_IsLocked(GetHandle(), out pRetVal);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                return pRetVal;
            }
        }
        public string ToXmlString() {
            string __pStr__ = "";
            // The callback captures the string it receives and returns 0. Only calls made before
            // the native function returns affect the result; the last one wins, and none leaves
            // the empty string.
            Native.GetStringCallback __pStr__impl__ = ((System.IntPtr Ctx, string Str) => {
                __pStr__ = Str;
                return 0;
});
            var __result__ = Native.ITcDependsOnCollection_ToXmlString(GetHandle(), __pStr__impl__, System.IntPtr.Zero);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pStr__;
        }
        public ITcDependsOn CreateItem(System.Guid Clsid, string ClassFactory, string LibId, bool RealtimeInstantiable) {
            // Null ClassFactory and LibId become empty strings; Clsid and RealtimeInstantiable go
            // to native code as given.
            var __ClassFactory__ = ClassFactory == null ? "" : ClassFactory;
            var __LibId__ = LibId == null ? "" : LibId;
            using var __pRetVal__ = new SharedHandle();
            var __result__ = Native.ITcDependsOnCollection_CreateItem(GetHandle(), Clsid, __ClassFactory__, __LibId__, RealtimeInstantiable, out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcDependsOn(__pRetVal__.Ptr) : null;
        }
    }
}
