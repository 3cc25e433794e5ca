/*
 * Presents a native event-class-info collection as a managed handle owner, with one Native call
 * per member. Any nonzero HRESULT goes to Marshal.ThrowExceptionForHR. Returned pointers become
 * new TcEventClassInfo or TcEventClassInfoCollection wrappers, or null when the handle converts to
 * false. TcEventClassInfoCollectionEnum reads Size once and then indexes the collection, making a
 * native call for each Current. New items are built from a type reference and a comment object
 * whose handles are passed through.
 */
using Privalix.TwinCAT.TypeSystem.Interop;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem {
    /// <summary>
    /// Enumerator that steps an index from -1 up to the Size read at construction.
    /// </summary>
    public class TcEventClassInfoCollectionEnum : IEnumerator<ITcEventClassInfo> {
        private int Size_;
        private TcEventClassInfoCollection Wrapped_;
        private int Index_ = -1;

        public TcEventClassInfoCollectionEnum(TcEventClassInfoCollection x) {
            if (x == null)
                throw new ArgumentException("Collection is invalid.");
            Wrapped_ = x;
            // Later changes to the collection's size are not picked up, because MoveNext compares
            // only against this value.
            Size_ = Wrapped_.Size;
        }
        /// <summary>
        /// Index_ is not checked here, so reading before MoveNext passes -1 to the native getter.
        /// </summary>
        object System.Collections.IEnumerator.Current {
            get {
                return Wrapped_[Index_];
            }
        }
        public ITcEventClassInfo Current {
            get {
                return Wrapped_[Index_];
            }
        }
        public bool MoveNext() {
            Index_ += 1;
            // Example: with Size_ 2, the calls return true, true, false as Index_ goes 0, 1, 2.
            return Index_ < Size_;
        }
        public void Reset() {
            Index_ = -1;
        }
        public void Dispose() {
        }
    }
    public class TcEventClassInfoCollection : HandleOwner, ITcEventClassInfoCollection {

        internal TcEventClassInfoCollection(IntPtr h) : base(h) {
        }
        public IEnumerator<ITcEventClassInfo> GetEnumerator() {
            return new TcEventClassInfoCollectionEnum(this);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new TcEventClassInfoCollectionEnum(this);
        }
        public int Size {
             get {
                int pRetVal = default;
                // A failing call throws before pRetVal is used; a positive status code does not
                // throw and returns pRetVal.
                var __result__ = Native.ITcEventClassInfoCollection_get_Size(GetHandle(), out pRetVal);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                return (int)(pRetVal);
            }
        }
        public ITcEventClassInfo this[int Index] {
             get {
                // Disposed automatically when the getter returns; the wrapper is created from Ptr
                // before that happens.
                using var __pRetVal1__ = new SharedHandle();
                var __result__ = Native.ITcEventClassInfoCollection_get_Item(GetHandle(), Index, out __pRetVal1__.Ptr);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                // Null is returned when the call succeeds but the handle converts to false.
                return __pRetVal1__ ? new TcEventClassInfo(__pRetVal1__.Ptr) : null;
            }
        }
        public ITcEventClassInfoCollection GetItemRange(int lBound, int uBound) {
            using var __pRetVal__ = new SharedHandle();
            // The bounds are forwarded as given, and the result is a separate wrapper object
            // around the native handle that comes back.
            var __result__ = Native.ITcEventClassInfoCollection_GetItemRange(GetHandle(), lBound, uBound, out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcEventClassInfoCollection(__pRetVal__.Ptr) : null;
        }
        public void RemoveItemRange(int lBound, int uBound) {
            var __result__ = Native.ITcEventClassInfoCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public void RemoveAll() {
            var __result__ = Native.ITcEventClassInfoCollection_RemoveAll(GetHandle());
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public void RemoveItem(ITcEventClassInfo pItem) {
            // Null maps to IntPtr.Zero; a non-HandleOwner implementation throws
            // InvalidCastException from the cast.
            var __result__ = Native.ITcEventClassInfoCollection_RemoveItem(GetHandle(), pItem != null ? ((HandleOwner)pItem).GetHandle() : System.IntPtr.Zero);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public bool IsLocked {
             get {
                bool pRetVal = default;
                // The value is fetched fresh from native code on each access.
                var __result__ = Native.ITcEventClassInfoCollection_get_IsLocked(GetHandle(), out pRetVal);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                return pRetVal;
            }
        }
        public ITcEventClassInfo CreateItem(ITcTypeRef pType, ITcLangTxt pComment) {
            using var __pRetVal__ = new SharedHandle();
            // Either argument may be null and is then sent as IntPtr.Zero; otherwise each must
            // derive from HandleOwner or the cast throws.
            var __result__ = Native.ITcEventClassInfoCollection_CreateItem(GetHandle(), pType != null ? ((HandleOwner)pType).GetHandle() : System.IntPtr.Zero, pComment != null ? ((HandleOwner)pComment).GetHandle() : System.IntPtr.Zero, out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcEventClassInfo(__pRetVal__.Ptr) : null;
        }
    }
}
