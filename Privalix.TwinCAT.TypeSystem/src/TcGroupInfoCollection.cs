/*
 * Gives read-only access to a native group-info collection through a handle owner: a size,
 * indexing, sub-ranges and lookup by name. Each member makes one Native call and passes a nonzero
 * HRESULT to Marshal.ThrowExceptionForHR. Returned pointers become new TcGroupInfo or
 * TcGroupInfoCollection wrappers, or null when the handle converts to false.
 * TcGroupInfoCollectionEnum reads Size once and calls the indexer for each Current.
 */
using Privalix.TwinCAT.TypeSystem.Interop;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem {
    /// <summary>
    /// Enumerator over a TcGroupInfoCollection whose index runs from -1 up to a size captured at
    /// construction.
    /// </summary>
    public class TcGroupInfoCollectionEnum : IEnumerator<ITcGroupInfo> {
        private int Size_;
        private TcGroupInfoCollection Wrapped_;
        private int Index_ = -1;

        public TcGroupInfoCollectionEnum(TcGroupInfoCollection x) {
            if (x == null)
                throw new ArgumentException("Collection is invalid.");
            Wrapped_ = x;
            // A snapshot of the count, so later changes to the collection do not affect where
            // iteration ends.
            Size_ = Wrapped_.Size;
        }
        object System.Collections.IEnumerator.Current {
            get {
                return Wrapped_[Index_];
            }
        }
        public ITcGroupInfo Current {
            get {
                return Wrapped_[Index_];
            }
        }
        public bool MoveNext() {
            Index_ += 1;
            // Example: Size_ 0 makes the first call move to 0 and return false.
            return Index_ < Size_;
        }
        public void Reset() {
            Index_ = -1;
        }
        public void Dispose() {
        }
    }
    public class TcGroupInfoCollection : HandleOwner, ITcGroupInfoCollection {

        internal TcGroupInfoCollection(IntPtr h) : base(h) {
        }
        public IEnumerator<ITcGroupInfo> GetEnumerator() {
            return new TcGroupInfoCollectionEnum(this);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new TcGroupInfoCollectionEnum(this);
        }
        public int Size {
             get {
                int pRetVal = default;
                // A positive HRESULT passes through without throwing and returns pRetVal.
                var __result__ = Native.ITcGroupInfoCollection_get_Size(GetHandle(), out pRetVal);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                return (int)(pRetVal);
            }
        }
        public ITcGroupInfo this[int Index] {
             get {
                // The handle is disposed on leaving the getter, after the wrapper has been built.
                using var __pRetVal1__ = new SharedHandle();
                var __result__ = Native.ITcGroupInfoCollection_get_Item(GetHandle(), Index, out __pRetVal1__.Ptr);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                // Null when the returned handle converts to false.
                return __pRetVal1__ ? new TcGroupInfo(__pRetVal1__.Ptr) : null;
            }
        }
        public ITcGroupInfoCollection GetItemRange(int lBound, int uBound) {
            using var __pRetVal__ = new SharedHandle();
            // lBound and uBound are forwarded unchanged to native code.
            var __result__ = Native.ITcGroupInfoCollection_GetItemRange(GetHandle(), lBound, uBound, out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcGroupInfoCollection(__pRetVal__.Ptr) : null;
        }
        public ITcGroupInfo LookupItem(string Name) {
            // A null Name is looked up as an empty string; whether a miss throws or returns null
            // depends on the native result.
            var __Name__ = Name == null ? "" : Name;
            using var __pRetVal__ = new SharedHandle();
            var __result__ = Native.ITcGroupInfoCollection_LookupItem(GetHandle(), __Name__, out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcGroupInfo(__pRetVal__.Ptr) : null;
        }
    }
}
