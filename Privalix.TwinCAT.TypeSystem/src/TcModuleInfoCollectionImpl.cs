/*
 * Presents a native module-info collection handle as an enumerable of ITcModuleInfo and offers
 * several ways to find one entry. Enumeration goes through TcModuleInfoCollectionImplEnum, which
 * reads Size once and then calls the indexer for each position. The indexer and the four lookups,
 * by Guid key, name, class id and guid, each receive a handle from native code. Each wraps it in a
 * new TcModuleInfoImpl, or returns null when that handle converts to false. Keys and Values come
 * back as object arrays copied out of an ArrayWrapper, and any negative HRESULT goes to
 * NativeException.Throw.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
#pragma warning disable 1591

    internal class TcModuleInfoCollectionImplEnum : IEnumerator<ITcModuleInfo>
    {
        private int Size_;
        private TcModuleInfoCollectionImpl Wrapped_;
        /// <summary>
        /// Index_ starts at -1 so that the first MoveNext moves to element 0.
        /// </summary>
        private int Index_ = -1;
        public TcModuleInfoCollectionImplEnum (TcModuleInfoCollectionImpl x)
        {
            if(x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current
        {
            get {
                return Wrapped_[Index_];
            }
        }

        public ITcModuleInfo Current
        {
            get {
                return Wrapped_[Index_];
            }
        }

        public bool MoveNext()
        {
            Index_ ++;
            // Example: with Size_ 1, the first call gives true (index 0) and the second gives
            // false (index 1).
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }
        /// <summary>
        /// No cleanup: the enumerator neither owns nor disposes the wrapped collection.
        /// </summary>
        public void Dispose()
        {
        }
    }

    internal class TcModuleInfoCollectionImpl : HandleOwner, ITcModuleInfoCollection,  IDisposable
    {
        internal TcModuleInfoCollectionImpl(IntPtr h)
            : base(h)
        {
        }

        public IEnumerator<ITcModuleInfo> GetEnumerator(){ return new TcModuleInfoCollectionImplEnum(this);}

        IEnumerator IEnumerable.GetEnumerator() { return new TcModuleInfoCollectionImplEnum(this); }

        /// <summary>
        /// Asked from native code on each read, so a loop that tests Size makes a native call on
        /// every iteration.
        /// </summary>
        public int Size { 
            get {
                int x;
                int hr = Native.ITcModuleInfoCollection_get_Size(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
        public ITcModuleInfo this [int Index] { 
            get {
                // Builds a fresh TcModuleInfoImpl per call, so two reads of the same index yield
                // different wrapper objects.
                using (SharedHandle x = new SharedHandle())
                {
                    int hr = Native.ITcModuleInfoCollection_get_Item(GetHandle(), Index, out x.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)x ? new TcModuleInfoImpl(x.Ptr) : null;
                }
            }
        }
        /// <summary>
        /// A negative HRESULT goes to NativeException.Throw, while a handle that converts to false
        /// yields null, so a caller has to handle both outcomes.
        /// </summary>
        public ITcModuleInfo LookupItem(Guid Key)
        {
            using (SharedHandle x = new SharedHandle())
            {
                int hr = Native.ITcModuleInfoCollection_LookupItem(GetHandle(), Key, out x.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)x ? new TcModuleInfoImpl(x.Ptr) : null;
            }
        }
        public object[] Keys { 
            get {
                // The array is converted with ToObjectArray inside the using block, before the
                // ArrayWrapper is disposed.
                using (ArrayWrapper x = new ArrayWrapper())
                {
                    int hr = Native.ITcModuleInfoCollection_get_Keys(GetHandle(), out x.m_psa);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToObjectArray();
                }
            }
        }
        public object[] Values { 
            get {
                using (ArrayWrapper x = new ArrayWrapper())
                {
                    // Same pattern as Keys, against the native Values accessor.
                    int hr = Native.ITcModuleInfoCollection_get_Values(GetHandle(), out x.m_psa);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToObjectArray();
                }
            }
        }
        public ITcModuleInfo LookupItemByName(string Name)
        {
            // Name is wrapped first so its m_str can be passed; both wrappers are disposed in
            // reverse order after the result wrapper is built.
            using (StringWrapper xName = new StringWrapper(Name))
            {
                using (SharedHandle x = new SharedHandle())
                {
                    int hr = Native.ITcModuleInfoCollection_LookupItemByName(GetHandle(), xName.m_str, out x.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)x ? new TcModuleInfoImpl(x.Ptr) : null;
                }
            }
        }
        public ITcModuleInfo LookupItemByClassId(Guid Id)
        {
            using (SharedHandle x = new SharedHandle())
            {
                int hr = Native.ITcModuleInfoCollection_LookupItemByClassId(GetHandle(), Id, out x.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)x ? new TcModuleInfoImpl(x.Ptr) : null;
            }
        }
        public ITcModuleInfo LookupItemByGuid(Guid Id)
        {
            using (SharedHandle x = new SharedHandle())
            {
                int hr = Native.ITcModuleInfoCollection_LookupItemByGuid(GetHandle(), Id, out x.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)x ? new TcModuleInfoImpl(x.Ptr) : null;
            }
        }
    }
#pragma warning restore 1591
}
