/*
 * Wraps a native collection of symbol links behind ITcSymbolLinkCollection, through the handle
 * held by the HandleOwner base. Each member forwards to one Native call, passes a negative status
 * code to NativeException.Throw, and wraps any returned handle in TcSymbolLinkImpl or
 * TcSymbolLinkCollectionImpl, or returns null when the SharedHandle tests false. Unlike the POU
 * info collection, there is no AddItem or SetItem: new links come only from CreateItem, which
 * sends two names and a TcSymbolLinkData value. IsLocked reports a flag read from the native side.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    internal class TcSymbolLinkCollectionImplEnum : IEnumerator<ITcSymbolLink>
    {
        public TcSymbolLinkCollectionImplEnum(TcSymbolLinkCollectionImpl x)
        {
            if (x == null)
                throw new ArgumentException("Collection is invalid.");
            Wrapped_ = x;
            // Reading Size here makes a native call, so a failure surfaces as an exception from
            // this constructor.
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current => Wrapped_[Index_];
        /// <summary>
        /// Current fetches the item at the present position through a fresh native call on every
        /// read.
        /// </summary>
        public ITcSymbolLink Current => Wrapped_[Index_];

        public bool MoveNext()
        {
            Index_++;
            // Once past the end, each further call keeps incrementing Index_ and still returns
            // false.
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }

        public void Dispose()
        {
        }

        int Index_ = -1;
        int Size_;
        readonly TcSymbolLinkCollectionImpl Wrapped_;
    }
    internal class TcSymbolLinkCollectionImpl :
            HandleOwner,
            ITcSymbolLinkCollection
    {
        internal TcSymbolLinkCollectionImpl(IntPtr h) : base(h) { }

        public IEnumerator<ITcSymbolLink> GetEnumerator() => new TcSymbolLinkCollectionImplEnum(this);
        IEnumerator IEnumerable.GetEnumerator() => new TcSymbolLinkCollectionImplEnum(this);
        public int Size
        {
            get
            {
                int retVal;
                int hr = Native.ITcSymbolLinkCollection_get_Size(GetHandle(), out retVal);
                if (hr < 0)
                    NativeException.Throw(hr);

                return retVal;
            }
        }
        public ITcSymbolLink this[int Index]
        {
            get
            {
                using var retVal = new SharedHandle();
                int hr = Native.ITcSymbolLinkCollection_get_Item(GetHandle(), Index, out retVal.Ptr);
                if (hr < 0)
                    NativeException.Throw(hr);

                // An empty handle gives null; otherwise a new TcSymbolLinkImpl wraps the pointer
                // before the temporary SharedHandle is disposed.
                return retVal ? new TcSymbolLinkImpl(retVal.Ptr) : null;
            }
        }
        public ITcSymbolLinkCollection GetItemRange(int lBound, int uBound)
        {
            using var retVal = new SharedHandle();
            // The bounds are not checked here, and the range comes back as a separate collection
            // object with its own handle.
            int hr = Native.ITcSymbolLinkCollection_GetItemRange(GetHandle(), lBound, uBound, out retVal.Ptr);
            if (hr < 0)
                NativeException.Throw(hr);

            return retVal ? new TcSymbolLinkCollectionImpl(retVal.Ptr) : null;
        }
        public object[] ToArray()
        {
            using var retVal = new ArrayWrapper();
            int hr = Native.ITcSymbolLinkCollection_ToArray(GetHandle(), out retVal.m_psa);
            if (hr < 0)
                NativeException.Throw(hr);

            return retVal.ToObjectArray();
        }
        public void RemoveItemRange(int lBound, int uBound)
        {
            int hr = Native.ITcSymbolLinkCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (hr < 0)
                NativeException.Throw(hr);
        }
        public void RemoveAll()
        {
            int hr = Native.ITcSymbolLinkCollection_RemoveAll(GetHandle());
            if (hr < 0)
                NativeException.Throw(hr);
        }
        public void RemoveItem(ITcSymbolLink pItem)
        {
            // A null item is sent as a zero pointer; otherwise the item's native handle is taken
            // through GetHandlePtr.
            int hr = Native.ITcSymbolLinkCollection_RemoveItem(GetHandle(), pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero);
            if (hr < 0)
                NativeException.Throw(hr);
        }
        public bool IsLocked
        {
            get
            {
                bool retVal;
                // The flag is only reported; none of the remove methods in this class reads it
                // before calling the native side.
                int hr = Native.ITcSymbolLinkCollection_get_IsLocked(GetHandle(), out retVal);
                if (hr < 0)
                    NativeException.Throw(hr);

                return retVal;
            }
        }
        public ITcSymbolLink CreateItem(string Name, string LinkName, TcSymbolLinkData Data)
        {
            using var StrName = new StringWrapper(Name);
            using var StrLinkName = new StringWrapper(LinkName);
            using var retVal = new SharedHandle();
            // Data goes to the native call as given, alongside the two marshalled strings, and the
            // new link comes back through retVal.
            int hr = Native.ITcSymbolLinkCollection_CreateItem(GetHandle(), StrName.m_str, StrLinkName.m_str, Data, out retVal.Ptr);
            if (hr < 0)
                NativeException.Throw(hr);

            return retVal ? new TcSymbolLinkImpl(retVal.Ptr) : null;
        }
    }
}
