/*
 * Wraps a read-only native vendor-info collection behind ITcVendorInfoCollection. Its members only
 * read: count, indexed item, sub-range, object array and lookup by name. Each calls a
 * Native.ITcVendorInfoCollection_* function on the handle from GetHandle() and sends a negative
 * status to NativeException.Throw. The enumerator snapshots Size and then reads items one native
 * call at a time through the indexer.
 */
using System.Collections.Generic;
using System.Collections;

namespace Privalix.TwinCAT.TypeSystem
{
    internal class TcVendorInfoCollectionImplEnum : IEnumerator<ITcVendorInfo>
    {
        /// <summary>
        /// Fixed count from construction; MoveNext never rereads Size.
        /// </summary>
        int Size_;
        TcVendorInfoCollectionImpl Wrapped_;
        /// <summary>
        /// Before the first item until the first MoveNext.
        /// </summary>
        int Index_ = -1;
        public TcVendorInfoCollectionImplEnum(TcVendorInfoCollectionImpl x)
        {
            if (x == null)
            {
                // A null collection is refused before Size is touched.
                throw new System.ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }
        /// <summary>
        /// Current goes through the indexer each time, so every read is a native lookup with a
        /// fresh wrapper.
        /// </summary>
        object IEnumerator.Current => (Wrapped_[Index_]);
        public ITcVendorInfo Current => Wrapped_[Index_];
        public bool MoveNext()
        {
            // For Size_ 2, MoveNext returns true at 0 and 1, then false at 2.
            Index_++;
            return (Index_ < Size_);
        }
        public void Reset()
        {
            Index_ = -1;
        }
        public void Dispose()
        {
        }
    }

    internal class TcVendorInfoCollectionImpl : HandleOwner, ITcVendorInfoCollection
    {
        internal TcVendorInfoCollectionImpl(System.IntPtr h) : base(h) { }

        #region IEnum

        public IEnumerator<ITcVendorInfo> GetEnumerator()
        {
            return new TcVendorInfoCollectionImplEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcVendorInfoCollectionImplEnum(this);
        }
        #endregion

        #region Properties
        public int Size
        {
            get
            {
                int _Out;
                // The count is returned only after a non-negative status.
                int res = Native.ITcVendorInfoCollection_get_Size(
                    GetHandle(), out _Out);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }
                return _Out;
            }
        }
        public ITcVendorInfo this[int Index]
        {
            get
            {
                using SharedHandle _Out = new SharedHandle();
                // Index is not range-checked on this side.
                int res = Native.ITcVendorInfoCollection_get_Item(
                    GetHandle(), Index, out _Out.Ptr);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }

                // A returned handle becomes a TcVendorInfoImpl; otherwise the result is null.
                return (bool)_Out ? new TcVendorInfoImpl(_Out.Ptr) : null;
            }
        }



        #endregion

        #region Methods

        public ITcVendorInfoCollection GetItemRange(int lBound, int uBound)
        {
            using SharedHandle _Out = new SharedHandle();
            // Bounds go through unchanged, and the range is returned as a new
            // TcVendorInfoCollectionImpl or null.
            int res = Native.ITcVendorInfoCollection_GetItemRange(
                GetHandle(), lBound, uBound, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }
            return (bool)_Out ? new TcVendorInfoCollectionImpl(_Out.Ptr) : null;
        }

        public object[] ToArray()
        {
            using ArrayWrapper _Out = new ArrayWrapper();

            // _Out.m_psa is converted by ToObjectArray before _Out is disposed.
            int res = Native.ITcVendorInfoCollection_ToArray(
                GetHandle(), out _Out.m_psa);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return _Out.ToObjectArray();
        }

        #endregion

        #region Methods

        public ITcVendorInfo LookupItem(string Name)
        {
            using StringWrapper _Name = new StringWrapper(Name);
            using SharedHandle _Out = new SharedHandle();
            // The name is marshalled through _Name for the call. A missing entry yields null
            // unless the native status is negative.
            int res = Native.ITcVendorInfoCollection_LookupItem(
                GetHandle(), _Name.m_str, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return (bool)_Out ? new TcVendorInfoImpl(_Out.Ptr) : null;
        }

        #endregion
    }
}
