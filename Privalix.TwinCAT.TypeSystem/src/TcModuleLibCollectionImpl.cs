/*
 * Wraps a native keyed collection of module libraries, reached through the handle held by the
 * HandleOwner base, as an enumerable ITcModuleLibCollection. Each member forwards to one Native
 * call and passes a negative status code to NativeException.Throw. Returned native handles are
 * wrapped in new TcModuleLibImpl or TcModuleLibCollectionImpl objects, and null is returned when
 * the SharedHandle tests false. The enumerator walks positions 0 to Size-1 through the integer
 * indexer, not by key.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    internal class TcModuleLibCollectionImplEnum : IEnumerator<ITcModuleLib>
    {
        public TcModuleLibCollectionImplEnum(TcModuleLibCollectionImpl x)
        {
            if (x == null)
                throw new ArgumentException("Collection is invalid.");
            Wrapped_ = x;
            // The count is read once here, so the number of steps is fixed when the enumerator is
            // made, even if the collection changes while it is being enumerated.
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current => Wrapped_[Index_];
        /// <summary>
        /// Each read of Current calls the indexer, which makes a native call and builds a new
        /// wrapper, so repeated reads do not return the same instance.
        /// </summary>
        public ITcModuleLib Current => Wrapped_[Index_];

        public bool MoveNext()
        {
            Index_++;
            // Index_ starts at -1, so with a Size of 3 the first three calls move to 0, 1 and 2
            // and return true, and the fourth moves to 3 and returns false.
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }

        /// <summary>
        /// Holds nothing of its own to release.
        /// </summary>
        public void Dispose()
        {
        }

        int Index_ = -1;
        int Size_;
        readonly TcModuleLibCollectionImpl Wrapped_;
    }
    internal class TcModuleLibCollectionImpl :
            HandleOwner,
            ITcModuleLibCollection
    {
        internal TcModuleLibCollectionImpl(IntPtr h) : base(h) { }

        public IEnumerator<ITcModuleLib> GetEnumerator() => new TcModuleLibCollectionImplEnum(this);
        IEnumerator IEnumerable.GetEnumerator() => new TcModuleLibCollectionImplEnum(this);
        public int Size
        {
            get
            {
                int retVal;
                // A negative code follows the COM HRESULT convention for failure; zero and
                // positive codes fall through to return the count.
                int hr = Native.ITcModuleLibCollection_get_Size(GetHandle(), out retVal);
                if (hr < 0)
                    NativeException.Throw(hr);

                return retVal;
            }
        }
        public ITcModuleLib this[int Index]
        {
            get
            {
                using var retVal = new SharedHandle();
                int hr = Native.ITcModuleLibCollection_get_Item(GetHandle(), Index, out retVal.Ptr);
                if (hr < 0)
                    NativeException.Throw(hr);

                // An empty result gives null instead of a wrapper; otherwise the pointer is handed
                // to a new TcModuleLibImpl before the temporary SharedHandle is disposed at the
                // end of the getter.
                return retVal ? new TcModuleLibImpl(retVal.Ptr) : null;
            }
        }
        public ITcModuleLib LookupItem(string Key)
        {
            using var StrKey = new StringWrapper(Key);
            using var retVal = new SharedHandle();
            int hr = Native.ITcModuleLibCollection_LookupItem(GetHandle(), StrKey.m_str, out retVal.Ptr);
            if (hr < 0)
                NativeException.Throw(hr);

            return retVal ? new TcModuleLibImpl(retVal.Ptr) : null;
        }
        public object[] Keys
        {
            get
            {
                using var retVal = new ArrayWrapper();
                int hr = Native.ITcModuleLibCollection_get_Keys(GetHandle(), out retVal.m_psa);
                if (hr < 0)
                    NativeException.Throw(hr);

                // The native array is converted into a managed object array before the
                // ArrayWrapper is disposed at the end of the getter.
                return retVal.ToObjectArray();
            }
        }
        public object[] Values
        {
            get
            {
                using var retVal = new ArrayWrapper();
                int hr = Native.ITcModuleLibCollection_get_Values(GetHandle(), out retVal.m_psa);
                if (hr < 0)
                    NativeException.Throw(hr);

                return retVal.ToObjectArray();
            }
        }
        public void InsertItem(string Key, ITcModuleLib pItem)
        {
            using var StrKey = new StringWrapper(Key);
            // A null item is sent to the native side as a zero pointer rather than being rejected
            // here.
            int hr = Native.ITcModuleLibCollection_InsertItem(GetHandle(), StrKey.m_str, pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero);
            if (hr < 0)
                NativeException.Throw(hr);
        }
        public void RemoveItem(string Key)
        {
            using var StrKey = new StringWrapper(Key);
            int hr = Native.ITcModuleLibCollection_RemoveItem(GetHandle(), StrKey.m_str);
            if (hr < 0)
                NativeException.Throw(hr);
        }
        public void RemoveAll()
        {
            int hr = Native.ITcModuleLibCollection_RemoveAll(GetHandle());
            if (hr < 0)
                NativeException.Throw(hr);
        }
        public ITcModuleLibCollection Clone()
        {
            using var retVal = new SharedHandle();
            int hr = Native.ITcModuleLibCollection_Clone(GetHandle(), out retVal.Ptr);
            if (hr < 0)
                NativeException.Throw(hr);

            return retVal ? new TcModuleLibCollectionImpl(retVal.Ptr) : null;
        }
    }
}
