/*
 * Manages a native group collection through a handle owner, with one Native call per member. Any
 * nonzero HRESULT is raised through Marshal.ThrowExceptionForHR. Item reads, name lookups and
 * creation wrap the returned pointer in a new TcGroup, while ranges and clones produce a new
 * TcGroupCollection; each gives null when the handle converts to false. TcGroupCollectionEnum
 * captures the size up front and indexes the collection on every Current. The collection supports
 * adding, replacing and removing items, as well as creating them from name, display text, default
 * flag, sort order and parent name.
 */
using Privalix.TwinCAT.TypeSystem.Interop;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem {
    /// <summary>
    /// Index-based enumerator starting at -1, before the first group.
    /// </summary>
    public class TcGroupCollectionEnum : IEnumerator<ITcGroup> {
        private int Size_;
        private TcGroupCollection Wrapped_;
        private int Index_ = -1;

        public TcGroupCollectionEnum(TcGroupCollection x) {
            if (x == null)
                throw new ArgumentException("Collection is invalid.");
            Wrapped_ = x;
            // The count is fixed here, so MoveNext does not see groups added or removed
            // afterwards.
            Size_ = Wrapped_.Size;
        }
        object System.Collections.IEnumerator.Current {
            get {
                // Not bounds-checked: -1 before the first MoveNext is passed to the native getter
                // as is.
                return Wrapped_[Index_];
            }
        }
        public ITcGroup Current {
            get {
                return Wrapped_[Index_];
            }
        }
        public bool MoveNext() {
            Index_ += 1;
            // Example: Size_ 1 gives true at index 0, then false at index 1.
            return Index_ < Size_;
        }
        public void Reset() {
            Index_ = -1;
        }
        public void Dispose() {
        }
    }
    public class TcGroupCollection : HandleOwner, ITcGroupCollection {

        internal TcGroupCollection(IntPtr h) : base(h) {
        }
        public IEnumerator<ITcGroup> GetEnumerator() {
            return new TcGroupCollectionEnum(this);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new TcGroupCollectionEnum(this);
        }
        public int Size {
             get {
                int pRetVal = default;
                // Non-negative codes do not throw, so a positive status returns pRetVal as a
                // success would.
                var __result__ = Native.ITcGroupCollection_get_Size(GetHandle(), out pRetVal);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                return (int)(pRetVal);
            }
        }
        public ITcGroup this[int Index] {
             get {
                // Disposed when the getter exits, after the TcGroup has been built from its Ptr.
                using var __pRetVal1__ = new SharedHandle();
                var __result__ = Native.ITcGroupCollection_get_Item(GetHandle(), Index, out __pRetVal1__.Ptr);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                // A handle that converts to false makes the getter return null.
                return __pRetVal1__ ? new TcGroup(__pRetVal1__.Ptr) : null;
            }
        }
        public ITcGroupCollection GetItemRange(int lBound, int uBound) {
            using var __pRetVal__ = new SharedHandle();
            var __result__ = Native.ITcGroupCollection_GetItemRange(GetHandle(), lBound, uBound, out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcGroupCollection(__pRetVal__.Ptr) : null;
        }
        public void AddItem(ITcGroup pItem) {
            // A null group is sent as IntPtr.Zero; a non-HandleOwner group throws
            // InvalidCastException from the cast.
            var __result__ = Native.ITcGroupCollection_AddItem(GetHandle(), pItem != null ? ((HandleOwner)pItem).GetHandle() : System.IntPtr.Zero);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public void RemoveItemRange(int lBound, int uBound) {
            var __result__ = Native.ITcGroupCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public void RemoveAll() {
            var __result__ = Native.ITcGroupCollection_RemoveAll(GetHandle());
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        /// <summary>
        /// The managed side copies no items; it only wraps the handle that the native clone
        /// returns.
        /// </summary>
        public ITcGroupCollection Clone() {
            using var __pRetVal__ = new SharedHandle();
            var __result__ = Native.ITcGroupCollection_Clone(GetHandle(), out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcGroupCollection(__pRetVal__.Ptr) : null;
        }
        public void RemoveItem(ITcGroup pItem) {
            var __result__ = Native.ITcGroupCollection_RemoveItem(GetHandle(), pItem != null ? ((HandleOwner)pItem).GetHandle() : System.IntPtr.Zero);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public void SetItem(int Index, ITcGroup pType) {
            // Index is passed on unchecked, and pType follows the same null and cast rules as
            // AddItem.
            var __result__ = Native.ITcGroupCollection_SetItem(GetHandle(), Index, pType != null ? ((HandleOwner)pType).GetHandle() : System.IntPtr.Zero);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public ITcGroup LookupItem(string Name) {
            // A null Name is searched as an empty string. A name that is not found shows up either
            // as a thrown HRESULT or as null, depending on what native code reports.
            var __Name__ = Name == null ? "" : Name;
            using var __pRetVal__ = new SharedHandle();
            var __result__ = Native.ITcGroupCollection_LookupItem(GetHandle(), __Name__, out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcGroup(__pRetVal__.Ptr) : null;
        }
        public ITcGroup CreateItem(string Name, string Display, bool IsDefault, uint SortOrder, string Parent) {
            // Null Name, Display and Parent each become empty strings, so no null string reaches
            // native code; IsDefault and SortOrder pass through unchanged.
            var __Name__ = Name == null ? "" : Name;
            var __Display__ = Display == null ? "" : Display;
            var __Parent__ = Parent == null ? "" : Parent;
            using var __pRetVal__ = new SharedHandle();
            var __result__ = Native.ITcGroupCollection_CreateItem(GetHandle(), __Name__, __Display__, IsDefault, SortOrder, __Parent__, out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcGroup(__pRetVal__.Ptr) : null;
        }
    }
}
