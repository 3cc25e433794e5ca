/*
 * Wraps a native configuration collection behind a handle and turns each operation into one call
 * on the Native interop layer. Any nonzero HRESULT from those calls goes to
 * Marshal.ThrowExceptionForHR. Items and sub-collections come back as new TcConfiguration or
 * TcConfigurationCollection wrappers around the pointer the native call fills in, or as null when
 * that handle converts to false. TcConfigurationCollectionEnum walks the collection by index: it
 * reads Size once, then calls the indexer for every Current, so each access costs a native call
 * and yields a fresh wrapper.
 */
using Privalix.TwinCAT.TypeSystem.Interop;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem {
    /// <summary>
    /// Index-based enumerator over a TcConfigurationCollection; Index_ starts at -1 so that the
    /// first MoveNext lands on 0.
    /// </summary>
    public class TcConfigurationCollectionEnum : IEnumerator<ITcConfiguration> {
        private int Size_;
        private TcConfigurationCollection Wrapped_;
        private int Index_ = -1;

        public TcConfigurationCollectionEnum(TcConfigurationCollection x) {
            if (x == null)
                throw new ArgumentException("Collection is invalid.");
            Wrapped_ = x;
            // Size is read once here, so items added or removed later are not seen by MoveNext,
            // which keeps comparing against this snapshot.
            Size_ = Wrapped_.Size;
        }
        /// <summary>
        /// Before the first MoveNext, or after it has returned false, Index_ is -1 or Size_, and
        /// that value goes straight to the native getter with no managed range check.
        /// </summary>
        object System.Collections.IEnumerator.Current {
            get {
                return Wrapped_[Index_];
            }
        }
        public ITcConfiguration Current {
            get {
                return Wrapped_[Index_];
            }
        }
        public bool MoveNext() {
            // With a size of 3, successive calls move to indices 0, 1 and 2 returning true, then
            // to 3 returning false.
            Index_ += 1;
            return Index_ < Size_;
        }
        public void Reset() {
            Index_ = -1;
        }
        /// <summary>
        /// The enumerator holds only a reference to the collection, so there is nothing of its own
        /// to release.
        /// </summary>
        public void Dispose() {
        }
    }
    public class TcConfigurationCollection : HandleOwner, ITcConfigurationCollection {

        internal TcConfigurationCollection(IntPtr h) : base(h) {
        }
        public IEnumerator<ITcConfiguration> GetEnumerator() {
            return new TcConfigurationCollectionEnum(this);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new TcConfigurationCollectionEnum(this);
        }
        public int Size {
             get {
                int pRetVal = default;
                // ThrowExceptionForHR throws only for negative HRESULTs, so a positive status such
                // as 1 falls through and the out value is still returned.
                var __result__ = Native.ITcConfigurationCollection_get_Size(GetHandle(), out pRetVal);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                return (int)(pRetVal);
            }
        }
        public ITcConfiguration this[int Index] {
             get {
                // The using declaration disposes the SharedHandle when the getter exits, which is
                // after the wrapper has been built from its Ptr.
                using var __pRetVal1__ = new SharedHandle();
                var __result__ = Native.ITcConfigurationCollection_get_Item(GetHandle(), Index, out __pRetVal1__.Ptr);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                // The handle's bool conversion chooses between a new wrapper and null, so a call
                // that succeeds without filling the handle yields null instead of an exception.
                return __pRetVal1__ ? new TcConfiguration(__pRetVal1__.Ptr) : null;
            }
        }
        public ITcConfigurationCollection GetItemRange(int lBound, int uBound) {
            using var __pRetVal__ = new SharedHandle();
            var __result__ = Native.ITcConfigurationCollection_GetItemRange(GetHandle(), lBound, uBound, out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcConfigurationCollection(__pRetVal__.Ptr) : null;
        }
        public void AddItem(ITcConfiguration pItem) {
            // A null item is sent as IntPtr.Zero; a non-null item that does not derive from
            // HandleOwner makes the cast throw InvalidCastException before any native call.
            var __result__ = Native.ITcConfigurationCollection_AddItem(GetHandle(), pItem != null ? ((HandleOwner)pItem).GetHandle() : System.IntPtr.Zero);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public void RemoveItemRange(int lBound, int uBound) {
            var __result__ = Native.ITcConfigurationCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public void RemoveAll() {
            var __result__ = Native.ITcConfigurationCollection_RemoveAll(GetHandle());
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        /// <summary>
        /// The managed side copies nothing here; the result is a new wrapper around whatever handle
        /// the native clone call returns.
        /// </summary>
        public ITcConfigurationCollection Clone() {
            using var __pRetVal__ = new SharedHandle();
            var __result__ = Native.ITcConfigurationCollection_Clone(GetHandle(), out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcConfigurationCollection(__pRetVal__.Ptr) : null;
        }
        public void RemoveItem(ITcConfiguration pItem) {
            var __result__ = Native.ITcConfigurationCollection_RemoveItem(GetHandle(), pItem != null ? ((HandleOwner)pItem).GetHandle() : System.IntPtr.Zero);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public void SetItem(int Index, ITcConfiguration pType) {
            // The same null-to-IntPtr.Zero and HandleOwner cast rules as AddItem apply, and Index
            // is passed on without a managed bounds check.
            var __result__ = Native.ITcConfigurationCollection_SetItem(GetHandle(), Index, pType != null ? ((HandleOwner)pType).GetHandle() : System.IntPtr.Zero);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public string ToXmlString() {
            string __pStr__ = "";
            // The lambda keeps the string it is handed and reports 0. __pStr__ is read only after
            // the native call returns, so only callbacks made during that call count, and the last
            // one wins.
            Native.GetStringCallback __pStr__impl__ = ((System.IntPtr Ctx, string Str) => {
                __pStr__ = Str;
                return 0;
});
            var __result__ = Native.ITcConfigurationCollection_ToXmlString(GetHandle(), __pStr__impl__, System.IntPtr.Zero);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            // If the callback is never invoked, the empty string set at the start is returned.
            return __pStr__;
        }
        public ITcConfiguration CreateItem(string Name, string Group, System.Guid Guid) {
            // Null Name and Group are replaced by empty strings, so the native call never receives
            // null for them.
            var __Name__ = Name == null ? "" : Name;
            var __Group__ = Group == null ? "" : Group;
            using var __pRetVal__ = new SharedHandle();
            var __result__ = Native.ITcConfigurationCollection_CreateItem(GetHandle(), __Name__, __Group__, Guid, out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcConfiguration(__pRetVal__.Ptr) : null;
        }
    }
}
