/*
 * Wraps a native ordered collection of POU info objects behind ITcPouInfoCollection, using the
 * handle held by the HandleOwner base. Each member makes one Native call, passes a negative status
 * code to NativeException.Throw, and wraps returned handles in TcPouInfoImpl or
 * TcPouInfoCollectionImpl, returning null when the SharedHandle tests false. Items are addressed
 * by integer position, by range or by item object, and CreateItem builds a new item from a name, a
 * folder, a type reference and a property collection. The paired enumerator steps through
 * positions using the indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    internal class TcPouInfoCollectionImplEnum : IEnumerator<ITcPouInfo>
    {
        public TcPouInfoCollectionImplEnum(TcPouInfoCollectionImpl x)
        {
            if (x == null)
                throw new ArgumentException("Collection is invalid.");
            Wrapped_ = x;
            // Size is read once, so enumeration covers only as many positions as the collection
            // held when the enumerator was made.
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current => Wrapped_[Index_];
        public ITcPouInfo Current => Wrapped_[Index_];

        public bool MoveNext()
        {
            Index_++;
            // With a Size of 0, the first call moves Index_ from -1 to 0 and returns false, so an
            // empty collection yields no items.
            return Index_ < Size_;
        }

        public void Reset()
        {
            // Setting Index_ back to -1 makes the next MoveNext land on position 0.
            Index_ = -1;
        }

        public void Dispose()
        {
        }

        int Index_ = -1;
        int Size_;
        readonly TcPouInfoCollectionImpl Wrapped_;
    }
    internal class TcPouInfoCollectionImpl :
            HandleOwner,
            ITcPouInfoCollection
    {
        internal TcPouInfoCollectionImpl(IntPtr h) : base(h) { }

        public IEnumerator<ITcPouInfo> GetEnumerator() => new TcPouInfoCollectionImplEnum(this);
        IEnumerator IEnumerable.GetEnumerator() => new TcPouInfoCollectionImplEnum(this);
        public int Size
        {
            get
            {
                int retVal;
                int hr = Native.ITcPouInfoCollection_get_Size(GetHandle(), out retVal);
                // A negative code means failure under the HRESULT convention; any other code lets
                // the count be returned.
                if (hr < 0)
                    NativeException.Throw(hr);

                return retVal;
            }
        }
        public ITcPouInfo this[int Index]
        {
            get
            {
                using var retVal = new SharedHandle();
                int hr = Native.ITcPouInfoCollection_get_Item(GetHandle(), Index, out retVal.Ptr);
                if (hr < 0)
                    NativeException.Throw(hr);

                return retVal ? new TcPouInfoImpl(retVal.Ptr) : null;
            }
        }
        public ITcPouInfoCollection GetItemRange(int lBound, int uBound)
        {
            using var retVal = new SharedHandle();
            // No bounds are checked here; both values go unchanged to the native call, and the
            // result is a separate collection object with its own handle.
            int hr = Native.ITcPouInfoCollection_GetItemRange(GetHandle(), lBound, uBound, out retVal.Ptr);
            if (hr < 0)
                NativeException.Throw(hr);

            return retVal ? new TcPouInfoCollectionImpl(retVal.Ptr) : null;
        }
        public object[] ToArray()
        {
            using var retVal = new ArrayWrapper();
            int hr = Native.ITcPouInfoCollection_ToArray(GetHandle(), out retVal.m_psa);
            if (hr < 0)
                NativeException.Throw(hr);

            return retVal.ToObjectArray();
        }
        public void AddItem(ITcPouInfo pItem)
        {
            // A null item becomes a zero pointer; otherwise the item's own native handle is taken
            // through GetHandlePtr.
            int hr = Native.ITcPouInfoCollection_AddItem(GetHandle(), pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero);
            if (hr < 0)
                NativeException.Throw(hr);
        }
        public void RemoveItemRange(int lBound, int uBound)
        {
            int hr = Native.ITcPouInfoCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (hr < 0)
                NativeException.Throw(hr);
        }
        public void RemoveAll()
        {
            int hr = Native.ITcPouInfoCollection_RemoveAll(GetHandle());
            if (hr < 0)
                NativeException.Throw(hr);
        }
        public ITcPouInfoCollection Clone()
        {
            using var retVal = new SharedHandle();
            int hr = Native.ITcPouInfoCollection_Clone(GetHandle(), out retVal.Ptr);
            if (hr < 0)
                NativeException.Throw(hr);

            return retVal ? new TcPouInfoCollectionImpl(retVal.Ptr) : null;
        }
        public void RemoveItem(ITcPouInfo pItem)
        {
            int hr = Native.ITcPouInfoCollection_RemoveItem(GetHandle(), pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero);
            if (hr < 0)
                NativeException.Throw(hr);
        }
        public void SetItem(int Index, ITcPouInfo pType)
        {
            // The position is passed through unchecked, and a null pType is sent as a zero
            // pointer.
            int hr = Native.ITcPouInfoCollection_SetItem(GetHandle(), Index, pType != null ? GetHandlePtr(pType) : IntPtr.Zero);
            if (hr < 0)
                NativeException.Throw(hr);
        }
        public ITcPouInfo CreateItem(string Name, string Folder, ITcTypeRef pRef, ITcPropertyCollection pProps)
        {
            using var StrName = new StringWrapper(Name);
            using var StrFolder = new StringWrapper(Folder);
            using var retVal = new SharedHandle();
            // Both strings are marshalled through StringWrapper objects that live until the method
            // returns, and a null pRef or pProps is passed as a zero pointer.
            int hr = Native.ITcPouInfoCollection_CreateItem(GetHandle(), StrName.m_str, StrFolder.m_str, pRef != null ? GetHandlePtr(pRef) : IntPtr.Zero, pProps != null ? GetHandlePtr(pProps) : IntPtr.Zero, out retVal.Ptr);
            if (hr < 0)
                NativeException.Throw(hr);

            return retVal ? new TcPouInfoImpl(retVal.Ptr) : null;
        }
    }
}
