/*
 * Wraps a read-only native group-info collection behind ITcGroupInfoCollection. Its members only
 * read: count, item by index, sub-range, object array and lookup by name. Each calls a
 * Native.ITcGroupInfoCollection_* function on the handle from GetHandle(), and a negative status
 * goes to NativeException.Throw. The enumerator reads Size once and fetches each item through the
 * indexer.
 */
using System.Collections.Generic;
using System.Collections;

namespace Privalix.TwinCAT.TypeSystem
{
    internal class TcGroupInfoCollectionImplEnum : IEnumerator<ITcGroupInfo>
    {
        /// <summary>
        /// Size snapshot; Reset does not refresh it.
        /// </summary>
        int Size_;
        TcGroupInfoCollectionImpl Wrapped_;
        /// <summary>
        /// Before the first item until MoveNext runs.
        /// </summary>
        int Index_ = -1;
        public TcGroupInfoCollectionImplEnum(TcGroupInfoCollectionImpl x)
        {
            if (x == null)
            {
                // A null collection is refused before Size is read.
                throw new System.ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }
        /// <summary>
        /// Every Current read is a fresh native lookup through the indexer.
        /// </summary>
        object IEnumerator.Current => (Wrapped_[Index_]);
        public ITcGroupInfo Current => Wrapped_[Index_];
        public bool MoveNext()
        {
            // With Size_ 1, MoveNext is true once, for index 0, then false.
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

    internal class TcGroupInfoCollectionImpl : HandleOwner, ITcGroupInfoCollection
    {
        internal TcGroupInfoCollectionImpl(System.IntPtr h) : base(h) { }

        #region IEnum

        public IEnumerator<ITcGroupInfo> GetEnumerator()
        {
            return new TcGroupInfoCollectionImplEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcGroupInfoCollectionImplEnum(this);
        }
        #endregion

        #region Properties
        public int Size
        {
            get
            {
                int _Out;
                // The count is returned only after the status check passes.
                int res = Native.ITcGroupInfoCollection_get_Size(
                    GetHandle(), out _Out);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }
                return _Out;
            }
        }
        public ITcGroupInfo this[int Index]
        {
            get
            {
                using SharedHandle _Out = new SharedHandle();
                // Index reaches the native side unchecked.
                int res = Native.ITcGroupInfoCollection_get_Item(
                    GetHandle(), Index, out _Out.Ptr);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }

                // TcGroupInfoImpl for a returned handle, null otherwise.
                return (bool)_Out ? new TcGroupInfoImpl(_Out.Ptr) : null;
            }
        }



        #endregion

        #region Methods

        public ITcGroupInfoCollection GetItemRange(int lBound, int uBound)
        {
            using SharedHandle _Out = new SharedHandle();
            // Bounds are passed through, and the sub-range is wrapped as a new
            // TcGroupInfoCollectionImpl or returned as null.
            int res = Native.ITcGroupInfoCollection_GetItemRange(
                GetHandle(), lBound, uBound, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }
            return (bool)_Out ? new TcGroupInfoCollectionImpl(_Out.Ptr) : null;
        }

        public object[] ToArray()
        {
            using ArrayWrapper _Out = new ArrayWrapper();

            // ToObjectArray copies out _Out.m_psa while _Out is still in scope.
            int res = Native.ITcGroupInfoCollection_ToArray(
                GetHandle(), out _Out.m_psa);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return _Out.ToObjectArray();
        }

        #endregion

        #region Methods

        public ITcGroupInfo LookupItem(string Name)
        {
            using StringWrapper _Name = new StringWrapper(Name);
            using SharedHandle _Out = new SharedHandle();
            // No handle for the name gives null, not an exception, unless the native status is
            // negative.
            int res = Native.ITcGroupInfoCollection_LookupItem(
                GetHandle(), _Name.m_str, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return (bool)_Out ? new TcGroupInfoImpl(_Out.Ptr) : null;
        }

        #endregion
    }
}
