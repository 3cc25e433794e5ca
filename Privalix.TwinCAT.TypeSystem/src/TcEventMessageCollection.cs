/*
 * Adapts a native event-message collection to ITcEventMessageCollection. Each member is a single
 * Native call whose nonzero HRESULT is passed to Marshal.ThrowExceptionForHR. Fetched items and
 * ranges become new TcEventMessage or TcEventMessageCollection wrappers, or null when the handle
 * converts to false. Enumeration is delegated to TcEventMessageCollectionEnum, built over this
 * instance.
 */
using Privalix.TwinCAT.TypeSystem.Interop;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem {
    public class TcEventMessageCollection : HandleOwner, ITcEventMessageCollection {

        internal TcEventMessageCollection(IntPtr h) : base(h) {
        }
        /// <summary>
        /// Both enumerator overloads build the same enumerator type over this collection.
        /// </summary>
        public IEnumerator<ITcEventMessage> GetEnumerator() {
            return new TcEventMessageCollectionEnum(this);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new TcEventMessageCollectionEnum(this);
        }
        public int Size {
             get {
                int pRetVal = default;
                // ThrowExceptionForHR ignores non-negative codes, so a positive status returns
                // pRetVal unchanged.
                var __result__ = Native.ITcEventMessageCollection_get_Size(GetHandle(), out pRetVal);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                return (int)(pRetVal);
            }
        }
        public ITcEventMessage this[int Index] {
             get {
                // The handle is disposed at the end of the getter, after the wrapper has taken its
                // pointer.
                using var __pRetVal1__ = new SharedHandle();
                var __result__ = Native.ITcEventMessageCollection_get_Item(GetHandle(), Index, out __pRetVal1__.Ptr);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                // A handle that converts to false gives null instead of a wrapper.
                return __pRetVal1__ ? new TcEventMessage(__pRetVal1__.Ptr) : null;
            }
        }
        public ITcEventMessageCollection GetItemRange(int lBound, int uBound) {
            using var __pRetVal__ = new SharedHandle();
            // lBound and uBound reach native code unchanged.
            var __result__ = Native.ITcEventMessageCollection_GetItemRange(GetHandle(), lBound, uBound, out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcEventMessageCollection(__pRetVal__.Ptr) : null;
        }
        public void RemoveItemRange(int lBound, int uBound) {
            var __result__ = Native.ITcEventMessageCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public void RemoveAll() {
            var __result__ = Native.ITcEventMessageCollection_RemoveAll(GetHandle());
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public void RemoveItem(ITcEventMessage pItem) {
            // Null is sent as IntPtr.Zero, and a non-HandleOwner item throws InvalidCastException.
            var __result__ = Native.ITcEventMessageCollection_RemoveItem(GetHandle(), pItem != null ? ((HandleOwner)pItem).GetHandle() : System.IntPtr.Zero);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
        }
        public bool IsLocked {
             get {
                bool pRetVal = default;
                // Queried on every access, never cached.
                var __result__ = Native.ITcEventMessageCollection_get_IsLocked(GetHandle(), out pRetVal);
                if (__result__ != 0)
                    Marshal.ThrowExceptionForHR(__result__);
                return pRetVal;
            }
        }
        public ITcEventMessage CreateItem(uint Id, ITcLangTxt pMsg, string[] pFormats) {
            // A null pFormats array is sent with a length of 0; otherwise its Length goes along
            // with it, for example 3 for three format strings.
            var __FormatsLength__ = pFormats == null ? 0 : pFormats.Length;
            using var __pRetVal__ = new SharedHandle();
            // A null pMsg becomes IntPtr.Zero; Id is passed unchanged.
            var __result__ = Native.ITcEventMessageCollection_CreateItem(GetHandle(), Id, pMsg != null ? ((HandleOwner)pMsg).GetHandle() : System.IntPtr.Zero, pFormats, __FormatsLength__, out __pRetVal__.Ptr);
            if (__result__ != 0)
                Marshal.ThrowExceptionForHR(__result__);
            return __pRetVal__ ? new TcEventMessage(__pRetVal__.Ptr) : null;
        }
    }
}
