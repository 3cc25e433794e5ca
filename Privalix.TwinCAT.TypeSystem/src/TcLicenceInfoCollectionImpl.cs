/*
 * Wraps a native licence-info collection handle as an enumerable .NET collection. Apart from the
 * constructor and GetEnumerator, each member calls one Native function with GetHandle() and passes
 * any negative HRESULT to NativeException.Throw. Any object handle that comes back is wrapped in a
 * new TcLicenceInfoImpl or TcLicenceInfoCollectionImpl, and the member returns null when that
 * handle converts to false. Enumeration pairs the class with TcLicenceInfoCollectionImplEnum,
 * which reads Size once and then calls the indexer for each position.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
#pragma warning disable 1591

    internal class TcLicenceInfoCollectionImplEnum : IEnumerator<ITcLicenceInfo>
    {
        private int Size_;
        private TcLicenceInfoCollectionImpl Wrapped_;
        private int Index_ = -1;
        public TcLicenceInfoCollectionImplEnum (TcLicenceInfoCollectionImpl x)
        {
            if(x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            // The count is captured here, so items added or removed later do not change how far
            // MoveNext runs.
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current
        {
            get {
                return Wrapped_[Index_];
            }
        }

        public ITcLicenceInfo Current
        {
            get {
                // Each read calls the collection's indexer, which makes a native call and builds a
                // new TcLicenceInfoImpl, so repeated reads of Current give distinct wrapper
                // objects.
                return Wrapped_[Index_];
            }
        }

        public bool MoveNext()
        {
            Index_ ++;
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }
        /// <summary>
        /// Nothing to release: the enumerator holds no handle of its own and does not dispose the
        /// wrapped collection.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Holds one native collection handle through HandleOwner; the constructor passes h straight to
    /// the base class.
    /// </summary>
    internal class TcLicenceInfoCollectionImpl : HandleOwner, ITcLicenceInfoCollection,  IDisposable
    {
        internal TcLicenceInfoCollectionImpl(IntPtr h)
            : base(h)
        {
        }

        public IEnumerator<ITcLicenceInfo> GetEnumerator(){ return new TcLicenceInfoCollectionImplEnum(this);}

        IEnumerator IEnumerable.GetEnumerator() { return new TcLicenceInfoCollectionImplEnum(this); }

        /// <summary>
        /// Queried from native code on each read, not cached.
        /// </summary>
        public int Size { 
            get {
                int x;
                int hr = Native.ITcLicenceInfoCollection_get_Size(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
        public ITcLicenceInfo this [int Index] { 
            get {
                // The SharedHandle receives the out pointer and is disposed when the block ends,
                // after the item wrapper has been built from x.Ptr.
                using (SharedHandle x = new SharedHandle())
                {
                    int hr = Native.ITcLicenceInfoCollection_get_Item(GetHandle(), Index, out x.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)x ? new TcLicenceInfoImpl(x.Ptr) : null;
                }
            }
        }
        /// <summary>
        /// The bounds go to native code unchecked, and the returned handle is wrapped in a separate
        /// collection object.
        /// </summary>
        public ITcLicenceInfoCollection GetItemRange(int lBound, int uBound)
        {
            using (SharedHandle x = new SharedHandle())
            {
                int hr = Native.ITcLicenceInfoCollection_GetItemRange(GetHandle(), lBound, uBound, out x.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)x ? new TcLicenceInfoCollectionImpl(x.Ptr) : null;
            }
        }
        public object[] ToArray()
        {
            // The native array is converted to object[] inside the using block, before the
            // ArrayWrapper is disposed.
            using (ArrayWrapper x = new ArrayWrapper())
            {
                int hr = Native.ITcLicenceInfoCollection_ToArray(GetHandle(), out x.m_psa);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x.ToObjectArray();
            }
        }
        public void AddItem(ITcLicenceInfo pItem)
        {
            // A null item is sent as IntPtr.Zero; otherwise its handle comes from GetHandlePtr.
            int hr = Native.ITcLicenceInfoCollection_AddItem(GetHandle(), (pItem == null) ? IntPtr.Zero : GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        public void RemoveItemRange(int lBound, int uBound)
        {
            int hr = Native.ITcLicenceInfoCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        public void RemoveAll()
        {
            int hr = Native.ITcLicenceInfoCollection_RemoveAll(GetHandle());
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        /// <summary>
        /// Returns a new wrapper on whatever handle the native Clone yields, or null when that
        /// handle converts to false.
        /// </summary>
        public ITcLicenceInfoCollection Clone()
        {
            using (SharedHandle x = new SharedHandle())
            {
                int hr = Native.ITcLicenceInfoCollection_Clone(GetHandle(), out x.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)x ? new TcLicenceInfoCollectionImpl(x.Ptr) : null;
            }
        }
        public void RemoveItem(ITcLicenceInfo pItem)
        {
            int hr = Native.ITcLicenceInfoCollection_RemoveItem(GetHandle(), (pItem == null) ? IntPtr.Zero : GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        public void SetItem(int Index, ITcLicenceInfo pType)
        {
            // Uses the same null-to-IntPtr.Zero mapping as AddItem, applied to the item stored at
            // Index.
            int hr = Native.ITcLicenceInfoCollection_SetItem(GetHandle(), Index, (pType == null) ? IntPtr.Zero : GetHandlePtr(pType));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        /// <summary>
        /// Looks an item up by Guid; a negative HRESULT goes to NativeException.Throw, while a
        /// handle that converts to false yields null.
        /// </summary>
        public ITcLicenceInfo LookupItem(Guid Id)
        {
            using (SharedHandle x = new SharedHandle())
            {
                int hr = Native.ITcLicenceInfoCollection_LookupItem(GetHandle(), Id, out x.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)x ? new TcLicenceInfoImpl(x.Ptr) : null;
            }
        }
    }
#pragma warning restore 1591
}
