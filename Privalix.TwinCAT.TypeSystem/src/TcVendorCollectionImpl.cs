/*
 * Wraps a native vendor collection behind ITcVendorCollection, offering add, set, clone, remove,
 * lookup by name and create by name. Each property and method other than GetEnumerator calls a
 * Native.ITcVendorCollection_* function on the handle from GetHandle(). A negative status is
 * passed to NativeException.Throw. Returned handles become TcVendorImpl or TcVendorCollectionImpl
 * objects, or null when no handle came back. Enumeration fixes the count at start and reads each
 * item through the indexer.
 */
using System.Collections.Generic;
using System.Collections;

namespace Privalix.TwinCAT.TypeSystem
{
    internal class TcVendorCollectionImplEnum : IEnumerator<ITcVendor>
    {
        /// <summary>
        /// Count taken once at construction and kept across Reset.
        /// </summary>
        int Size_;
        TcVendorCollectionImpl Wrapped_;
        /// <summary>
        /// -1 means positioned before the first vendor.
        /// </summary>
        int Index_ = -1;
        public TcVendorCollectionImplEnum(TcVendorCollectionImpl x)
        {
            if (x == null)
            {
                // Refuses a null collection before its Size is read.
                throw new System.ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }
        /// <summary>
        /// Each Current read is a new native item lookup and may return null.
        /// </summary>
        object IEnumerator.Current => (Wrapped_[Index_]);
        public ITcVendor Current => Wrapped_[Index_];
        public bool MoveNext()
        {
            // For Size_ 0, the first MoveNext moves to index 0 and returns false, so an empty
            // collection yields nothing.
            Index_++;
            return (Index_ < Size_);
        }
        public void Reset()
        {
            Index_ = -1;
        }
        /// <summary>
        /// Nothing to release: the enumerator owns no handle.
        /// </summary>
        public void Dispose()
        {
        }
    }

    internal class TcVendorCollectionImpl : HandleOwner, ITcVendorCollection
    {
        internal TcVendorCollectionImpl(System.IntPtr h) : base(h) { }

        #region IEnum

        public IEnumerator<ITcVendor> GetEnumerator()
        {
            // Each call starts a separate enumerator with its own snapshot.
            return new TcVendorCollectionImplEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcVendorCollectionImplEnum(this);
        }
        #endregion

        // ITcVendorCollection
        #region Properties
        public int Size
        {
            get
            {
                int _Out;
                // _Out is returned only if res is not negative.
                int res = Native.ITcVendorCollection_get_Size(
                    GetHandle(), out _Out);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }
                return _Out;
            }
        }
        public ITcVendor this[int Index]
        {
            get
            {
                using SharedHandle _Out = new SharedHandle();
                // No local bounds check; the native status covers invalid indices.
                int res = Native.ITcVendorCollection_get_Item(
                    GetHandle(), Index, out _Out.Ptr);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }

                // The result is a new TcVendorImpl, or null if the bool conversion of _Out is
                // false.
                return (bool)_Out ? new TcVendorImpl(_Out.Ptr) : null;
            }
        }



        #endregion

        // ITcVendorCollection
        #region Methods

        public ITcVendorCollection GetItemRange(int lBound, int uBound)
        {
            using SharedHandle _Out = new SharedHandle();
            // Bounds are forwarded unchanged and the slice comes back wrapped, or null.
            int res = Native.ITcVendorCollection_GetItemRange(
                GetHandle(), lBound, uBound, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }
            return (bool)_Out ? new TcVendorCollectionImpl(_Out.Ptr) : null;
        }

        public object[] ToArray()
        {
            using ArrayWrapper _Out = new ArrayWrapper();

            // ToObjectArray runs before _Out is disposed, yielding an untyped object[].
            int res = Native.ITcVendorCollection_ToArray(
                GetHandle(), out _Out.m_psa);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return _Out.ToObjectArray();
        }
        public void AddItem(ITcVendor pItem)
        {
            // A null vendor becomes IntPtr.Zero rather than an argument error here.
            int res = Native.ITcVendorCollection_AddItem(
                GetHandle(), pItem == null ? System.IntPtr.Zero : GetHandlePtr(pItem));
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public void RemoveItemRange(int lBound, int uBound)
        {
            int res = Native.ITcVendorCollection_RemoveItemRange(
                GetHandle(), lBound, uBound);
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public void RemoveAll()
        {
            int res = Native.ITcVendorCollection_RemoveAll(
                GetHandle());
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public ITcVendorCollection Clone()
        {
            using SharedHandle _Out = new SharedHandle();
            // The clone gets its own TcVendorCollectionImpl wrapper and handle.
            int res = Native.ITcVendorCollection_Clone(
                GetHandle(), out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }
            return (bool)_Out ? new TcVendorCollectionImpl(_Out.Ptr) : null;
        }
        public void RemoveItem(ITcVendor pItem)
        {
            // As with AddItem, a null argument crosses as IntPtr.Zero.
            int res = Native.ITcVendorCollection_RemoveItem(
                GetHandle(), pItem == null ? System.IntPtr.Zero : GetHandlePtr(pItem));
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public void SetItem(int Index, ITcVendor pType)
        {
            // Overwrites the vendor at Index; a null pType is sent as IntPtr.Zero.
            int res = Native.ITcVendorCollection_SetItem(
                GetHandle(), Index, pType == null ? System.IntPtr.Zero : GetHandlePtr(pType));
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }

        #endregion

        // ITcVendorCollection
        #region Methods

        public ITcVendor LookupItem(string Name)
        {
            using StringWrapper _Name = new StringWrapper(Name);
            using SharedHandle _Out = new SharedHandle();
            // _Name stays alive until method exit, covering the native call. An unknown name that
            // returns no handle gives null.
            int res = Native.ITcVendorCollection_LookupItem(
                GetHandle(), _Name.m_str, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return (bool)_Out ? new TcVendorImpl(_Out.Ptr) : null;
        }

        public ITcVendor CreateItem(string Name)
        {
            using StringWrapper _Name = new StringWrapper(Name);
            using SharedHandle _Out = new SharedHandle();
            // Only a name is needed to create a vendor; the new item is returned as a TcVendorImpl
            // or null.
            int res = Native.ITcVendorCollection_CreateItem(
                GetHandle(), _Name.m_str, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return (bool)_Out ? new TcVendorImpl(_Out.Ptr) : null;
        }

        #endregion
    }
}
