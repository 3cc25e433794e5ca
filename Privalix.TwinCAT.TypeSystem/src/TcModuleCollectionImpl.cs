/*
 * Exposes a native module collection handle as an enumerable of ITcModule.
 * TcModuleCollectionImplEnum snapshots Size at construction and fetches each element through the
 * indexer, which asks native code for the item and wraps it in a new TcModuleImpl. The other
 * members forward to the matching Native function with GetHandle() and pass any negative HRESULT
 * to NativeException.Throw. Besides lookup by index, the collection offers removal, range
 * extraction, conversion to an array and an IsLocked flag.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
#pragma warning disable 1591

    internal class TcModuleCollectionImplEnum : IEnumerator<ITcModule>
    {
        private int Size_;
        private TcModuleCollectionImpl Wrapped_;
        /// <summary>
        /// -1 places the cursor before the first element, and Reset puts it back there.
        /// </summary>
        private int Index_ = -1;
        public TcModuleCollectionImplEnum (TcModuleCollectionImpl x)
        {
            if(x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            // Captured once; with Size 0 the first MoveNext returns false, so a foreach loop never
            // reads Current.
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current
        {
            get {
                return Wrapped_[Index_];
            }
        }

        public ITcModule Current
        {
            get {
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
        /// Empty because the enumerator holds no native resource of its own.
        /// </summary>
        public void Dispose()
        {
        }
    }

    internal class TcModuleCollectionImpl : HandleOwner, ITcModuleCollection,  IDisposable
    {
        internal TcModuleCollectionImpl(IntPtr h)
            : base(h)
        {
        }

        public IEnumerator<ITcModule> GetEnumerator(){ return new TcModuleCollectionImplEnum(this);}

        IEnumerator IEnumerable.GetEnumerator() { return new TcModuleCollectionImplEnum(this); }

        public int Size { 
            get {
                int x;
                int hr = Native.ITcModuleCollection_get_Size(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
        public ITcModule this [int Index] { 
            get {
                // The out pointer lands in the SharedHandle, which is disposed after TcModuleImpl
                // has been built from it.
                using (SharedHandle x = new SharedHandle())
                {
                    int hr = Native.ITcModuleCollection_get_Item(GetHandle(), Index, out x.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)x ? new TcModuleImpl(x.Ptr) : null;
                }
            }
        }
        /// <summary>
        /// lBound and uBound go unchecked to native code, and the returned handle becomes a new
        /// collection wrapper.
        /// </summary>
        public ITcModuleCollection GetItemRange(int lBound, int uBound)
        {
            using (SharedHandle x = new SharedHandle())
            {
                int hr = Native.ITcModuleCollection_GetItemRange(GetHandle(), lBound, uBound, out x.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)x ? new TcModuleCollectionImpl(x.Ptr) : null;
            }
        }
        public object[] ToArray()
        {
            // ToObjectArray runs before the ArrayWrapper is disposed at the end of the block.
            using (ArrayWrapper x = new ArrayWrapper())
            {
                int hr = Native.ITcModuleCollection_ToArray(GetHandle(), out x.m_psa);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x.ToObjectArray();
            }
        }
        public void RemoveItemRange(int lBound, int uBound)
        {
            int hr = Native.ITcModuleCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        public void RemoveAll()
        {
            int hr = Native.ITcModuleCollection_RemoveAll(GetHandle());
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        public void RemoveItem(ITcModule pItem)
        {
            // A null module is passed as IntPtr.Zero rather than rejected here.
            int hr = Native.ITcModuleCollection_RemoveItem(GetHandle(), (pItem == null) ? IntPtr.Zero : GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        /// <summary>
        /// Read fresh from native code on every access.
        /// </summary>
        public bool IsLocked { 
            get {
                bool x;
                int hr = Native.ITcModuleCollection_get_IsLocked(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
    }
#pragma warning restore 1591
}
