/*
 * Wraps a native list of dependency entries behind ITcDependsOnCollection. Each property and
 * method other than GetEnumerator calls a Native.ITcDependsOnCollection_* function on the handle
 * from GetHandle() and sends a negative status to NativeException.Throw. Entries are only created
 * through CreateItem and dropped through the Remove methods. No member here adds an existing entry
 * or replaces one by index. IsLocked is read from the native side on each access and is not
 * checked by any other member.
 */
using System.Collections.Generic;
using System.Collections;

namespace Privalix.TwinCAT.TypeSystem
{
    internal class TcDependsOnCollectionImplEnum : IEnumerator<ITcDependsOn>
    {
        /// <summary>
        /// Snapshot of Size taken when the enumerator is built; Reset keeps it.
        /// </summary>
        int Size_;
        TcDependsOnCollectionImpl Wrapped_;
        /// <summary>
        /// Starts at -1 so the first MoveNext yields index 0.
        /// </summary>
        int Index_ = -1;
        public TcDependsOnCollectionImplEnum(TcDependsOnCollectionImpl x)
        {
            if (x == null)
            {
                // A null collection is refused before Size would be read from it.
                throw new System.ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }
        /// <summary>
        /// Each Current read goes through the indexer, so it is one native lookup and yields a new
        /// wrapper, or null if no handle came back.
        /// </summary>
        object IEnumerator.Current => (Wrapped_[Index_]);
        public ITcDependsOn Current => Wrapped_[Index_];
        public bool MoveNext()
        {
            // With Size_ 2, MoveNext is true at indices 0 and 1 and false when Index_ becomes 2.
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

    internal class TcDependsOnCollectionImpl : HandleOwner, ITcDependsOnCollection
    {
        internal TcDependsOnCollectionImpl(System.IntPtr h) : base(h) { }

        #region IEnum

        public IEnumerator<ITcDependsOn> GetEnumerator()
        {
            // Every call gets its own enumerator, and so its own Size snapshot.
            return new TcDependsOnCollectionImplEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcDependsOnCollectionImplEnum(this);
        }
        #endregion

        // ITcDependsOnCollection
        #region Properties
        public int Size
        {
            get
            {
                int _Out;
                // The count in _Out is returned only after the status check has passed.
                int res = Native.ITcDependsOnCollection_get_Size(
                    GetHandle(), out _Out);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }
                return _Out;
            }
        }
        public ITcDependsOn this[int Index]
        {
            get
            {
                using SharedHandle _Out = new SharedHandle();
                // Index is not range-checked here; bounds are left to the native call.
                int res = Native.ITcDependsOnCollection_get_Item(
                    GetHandle(), Index, out _Out.Ptr);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }

                // Items become TcDependsOnImpl wrappers, or null when the bool conversion of _Out
                // is false.
                return (bool)_Out ? new TcDependsOnImpl(_Out.Ptr) : null;
            }
        }



        #endregion

        // ITcDependsOnCollection
        #region Methods

        public ITcDependsOnCollection GetItemRange(int lBound, int uBound)
        {
            using SharedHandle _Out = new SharedHandle();
            // Bounds are forwarded as given, and the result is a new collection wrapper or null.
            int res = Native.ITcDependsOnCollection_GetItemRange(
                GetHandle(), lBound, uBound, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }
            return (bool)_Out ? new TcDependsOnCollectionImpl(_Out.Ptr) : null;
        }

        public object[] ToArray()
        {
            using ArrayWrapper _Out = new ArrayWrapper();

            // The native array in _Out.m_psa is copied out by ToObjectArray before _Out is
            // disposed.
            int res = Native.ITcDependsOnCollection_ToArray(
                GetHandle(), out _Out.m_psa);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return _Out.ToObjectArray();
        }
        public void RemoveItemRange(int lBound, int uBound)
        {
            int res = Native.ITcDependsOnCollection_RemoveItemRange(
                GetHandle(), lBound, uBound);
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public void RemoveAll()
        {
            int res = Native.ITcDependsOnCollection_RemoveAll(
                GetHandle());
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public void RemoveItem(ITcDependsOn pItem)
        {
            // A null entry is sent as IntPtr.Zero instead of being rejected locally.
            int res = Native.ITcDependsOnCollection_RemoveItem(
                GetHandle(), pItem == null ? System.IntPtr.Zero : GetHandlePtr(pItem));
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }

        #endregion

        #region Properties
        public bool IsLocked
        {
            get
            {
                bool _Out;
                // The flag is fetched on each read, not cached, so it reflects the native state at
                // call time.
                int res = Native.ITcDependsOnCollection_get_IsLocked(
                    GetHandle(), out _Out);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }
                return _Out;
            }
        }

        #endregion

        #region Methods

        public string ToXmlString()
        {

            using StringWrapper _Out = new StringWrapper();
            // ToString reads _Out.m_str before the using scope ends.
            int res = Native.ITcDependsOnCollection_ToXmlString(
                GetHandle(), out _Out.m_str);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return _Out.ToString();
        }

        public ITcDependsOn CreateItem(System.Guid Clsid, string ClassFactory, string LibId, bool RealtimeInstantiable)
        {
            using StringWrapper _ClassFactory = new StringWrapper(ClassFactory);
            using StringWrapper _LibId = new StringWrapper(LibId);
            using SharedHandle _Out = new SharedHandle();
            // _ClassFactory and _LibId stay alive until method exit, which covers the native call.
            // Clsid and RealtimeInstantiable are passed by value, and the new entry comes back as
            // a TcDependsOnImpl or null.
            int res = Native.ITcDependsOnCollection_CreateItem(
                GetHandle(), Clsid, _ClassFactory.m_str, _LibId.m_str, RealtimeInstantiable, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return (bool)_Out ? new TcDependsOnImpl(_Out.Ptr) : null;
        }

        #endregion
    }
}
