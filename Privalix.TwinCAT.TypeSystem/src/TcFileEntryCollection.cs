/*
 * Wraps a native file-entry collection in a handle-owning class. Every member makes one Native
 * call and sends a nonzero HRESULT to Marshal.ThrowExceptionForHR. Results come back as new
 * TcFileEntry or TcFileEntryCollection wrappers around the returned pointer, or null when that
 * handle converts to false. TcFileEntryCollectionEnum reads the size once and then calls the
 * indexer for every Current. ToXmlString collects its text through a callback that native code
 * invokes during the call.
 */
using Privalix.TwinCAT.TypeSystem.Interop;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem {
    /// <summary>
    /// Index-based enumerator; Index_ starts before the first item at -1.
    /// </summary>
    public class TcFileEntryCollectionEnum : IEnumerator<ITcFileEntry> {
        private int Size_;
        private TcFileEntryCollection Wrapped_;
        private int Index_ = -1;

        public TcFileEntryCollectionEnum(TcFileEntryCollection x) {
            if (x == null)
                throw new ArgumentException("Collection is invalid.");
            Wrapped_ = x;
            // Taken once at construction, so growth or shrinkage of the collection during
            // iteration is not reflected.
            Size_ = Wrapped_.Size;
        }
        /// <summary>
        /// There is no managed range check: before MoveNext or past the end, -1 or Size_ goes
        /// straight to the native getter.
        /// </summary>
        object System.Collections.IEnumerator.Current {
            get {
                return Wrapped_[Index_];
            }
        }
        public ITcFileEntry Current {
            get {
                return Wrapped_[Index_];
            }
        }
        public bool MoveNext() {
            Index_ += 1;
            // Example: with Size_ 4, the calls return true for indices 0 to 3 and false when the
            // index reaches 4.
            return Index_ < Size_;
        }
        public void Reset() {
            Index_ = -1;
        }
        /// <summary>
        /// Nothing is held besides the collection reference.
        /// </summary>
        public void Dispose() {
        }
    }
    public class TcFileEntryCollection : HandleOwner, ITcFileEntryCollection {

        internal TcFileEntryCollection(IntPtr h) : base(h) {
        }
        public IEnumerator<ITcFileEntry> GetEnumerator() {
            return new TcFileEntryCollectionEnum(this);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new TcFileEntryCollectionEnum(this);
        }
        public int Size {
             get {
                int pRetVal = default;
                // A positive HRESULT does not throw and returns the out value.
                var __result__ = Native.ITcFileEntryCollection_get_Size(GetHandle(), out pRetVal);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                return (int)(pRetVal);
            }
        }
        public ITcFileEntry this[int Index] {
             get {
                // The SharedHandle is released by using after the wrapper has been built from its
                // pointer.
                using var __pRetVal1__ = new SharedHandle();
                var __result__ = Native.ITcFileEntryCollection_get_Item(GetHandle(), Index, out __pRetVal1__.Ptr);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                // Null when the handle converts to false after a successful call.
                return __pRetVal1__ ? new TcFileEntry(__pRetVal1__.Ptr) : null;
            }
        }
        public ITcFileEntryCollection GetItemRange(int lBound, int uBound) {
            using var __pRetVal__ = new SharedHandle();
            // Bounds are forwarded without managed validation.
            var __result__ = Native.ITcFileEntryCollection_GetItemRange(GetHandle(), lBound, uBound, out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcFileEntryCollection(__pRetVal__.Ptr) : null;
        }
        public void RemoveItemRange(int lBound, int uBound) {
            var __result__ = Native.ITcFileEntryCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public void RemoveAll() {
            var __result__ = Native.ITcFileEntryCollection_RemoveAll(GetHandle());
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public void RemoveItem(ITcFileEntry pItem) {
            // A null item goes as IntPtr.Zero; any other item must derive from HandleOwner or the
            // cast throws.
            var __result__ = Native.ITcFileEntryCollection_RemoveItem(GetHandle(), pItem != null ? ((HandleOwner)pItem).GetHandle() : System.IntPtr.Zero);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public bool IsLocked {
             get {
                bool pRetVal = default;
                // Read from native code on each access.
                var __result__ = Native.ITcFileEntryCollection_get_IsLocked(GetHandle(), out pRetVal);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                return pRetVal;
            }
        }
        public string ToXmlString() {
            string __pStr__ = "";
            // The lambda stores each string it receives and returns 0. The value is read only
            // after the native call returns, so the last callback made during the call wins.
            Native.GetStringCallback __pStr__impl__ = ((System.IntPtr Ctx, string Str) => {
                __pStr__ = Str;
                return 0;
});
            var __result__ = Native.ITcFileEntryCollection_ToXmlString(GetHandle(), __pStr__impl__, System.IntPtr.Zero);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            // If no callback arrived, the empty string set at the start is returned.
            return __pStr__;
        }
        public ITcFileEntry CreateItem(TcFileEntryType Type, TcFileEntryEventFlags Flags) {
            using var __pRetVal__ = new SharedHandle();
            // Type and Flags are handed to the native call as given.
            var __result__ = Native.ITcFileEntryCollection_CreateItem(GetHandle(), Type, Flags, out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcFileEntry(__pRetVal__.Ptr) : null;
        }
    }
}
