/*
 * Wraps a native configuration collection behind ITcConfigurationCollection. Each property and
 * method other than GetEnumerator calls a matching Native.ITcConfigurationCollection_* function on
 * the handle from GetHandle(). A negative status goes to NativeException.Throw. Otherwise the out
 * value is turned into a managed result: an int, a string, an object array, or a new
 * TcConfigurationImpl or TcConfigurationCollectionImpl built over a returned handle. The
 * enumerator reads Size once and then fetches items through the indexer, so every Current read is
 * a separate native lookup.
 */
using System.Collections.Generic;
using System.Collections;

namespace Privalix.TwinCAT.TypeSystem
{
    internal class TcConfigurationCollectionImplEnum : IEnumerator<ITcConfiguration>
    {
        /// <summary>
        /// Item count taken once in the constructor. MoveNext stops at this value even if the
        /// collection grows or shrinks later, and Reset does not refresh it.
        /// </summary>
        int Size_;
        TcConfigurationCollectionImpl Wrapped_;
        /// <summary>
        /// Starts one before the first item, so the first MoveNext lands on index 0.
        /// </summary>
        int Index_ = -1;
        public TcConfigurationCollectionImplEnum(TcConfigurationCollectionImpl x)
        {
            if (x == null)
            {
                // A null collection is rejected here rather than failing later when Size is read.
                throw new System.ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            // Reading Size makes one native call, so creating the enumerator already touches the
            // native collection.
            Size_ = Wrapped_.Size;
        }
        /// <summary>
        /// Both Current members call the indexer anew on each read. Each read is therefore a native
        /// call that returns a fresh wrapper object, and it may be null.
        /// </summary>
        object IEnumerator.Current => (Wrapped_[Index_]);
        public ITcConfiguration Current => Wrapped_[Index_];
        public bool MoveNext()
        {
            // With Size_ 3, MoveNext returns true for indices 0, 1 and 2 and false once Index_
            // reaches 3.
            Index_++;
            return (Index_ < Size_);
        }
        public void Reset()
        {
            Index_ = -1;
        }
        /// <summary>
        /// Empty because the enumerator holds no handle of its own, only a reference to the
        /// collection.
        /// </summary>
        public void Dispose()
        {
        }
    }

    internal class TcConfigurationCollectionImpl : HandleOwner, ITcConfigurationCollection
    {
        /// <summary>
        /// The handle is passed to HandleOwner, and every member below reads it back through
        /// GetHandle().
        /// </summary>
        internal TcConfigurationCollectionImpl(System.IntPtr h) : base(h) { }

        #region IEnum

        public IEnumerator<ITcConfiguration> GetEnumerator()
        {
            // Each call builds an independent enumerator with its own index and its own Size
            // snapshot.
            return new TcConfigurationCollectionImplEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcConfigurationCollectionImplEnum(this);
        }
        #endregion

        // ITcConfigurationCollection
        #region Properties
        public int Size
        {
            get
            {
                int _Out;
                // The count is only valid when res is not negative; a negative status is handed to
                // NativeException.Throw before _Out is returned.
                int res = Native.ITcConfigurationCollection_get_Size(
                    GetHandle(), out _Out);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }
                return _Out;
            }
        }
        public ITcConfiguration this[int Index]
        {
            get
            {
                using SharedHandle _Out = new SharedHandle();
                // Index is forwarded unchanged with no range check on this side, so an
                // out-of-range index is answered by the native status.
                int res = Native.ITcConfigurationCollection_get_Item(
                    GetHandle(), Index, out _Out.Ptr);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }

                // The bool conversion of _Out decides the result. If it is true, a new
                // TcConfigurationImpl wraps _Out.Ptr; otherwise the indexer returns null, so
                // callers and the enumerator can see null items.
                return (bool)_Out ? new TcConfigurationImpl(_Out.Ptr) : null;
            }
        }



        #endregion

        // ITcConfigurationCollection
        #region Methods

        public ITcConfigurationCollection GetItemRange(int lBound, int uBound)
        {
            using SharedHandle _Out = new SharedHandle();
            // lBound and uBound are passed through unchecked. The sub-collection comes back as a
            // new wrapper, or as null when no handle was returned.
            int res = Native.ITcConfigurationCollection_GetItemRange(
                GetHandle(), lBound, uBound, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }
            return (bool)_Out ? new TcConfigurationCollectionImpl(_Out.Ptr) : null;
        }

        public object[] ToArray()
        {
            using ArrayWrapper _Out = new ArrayWrapper();

            // The native call fills _Out.m_psa. ToObjectArray converts it while the using scope
            // still holds the wrapper, so the caller gets a plain object[] rather than typed
            // items.
            int res = Native.ITcConfigurationCollection_ToArray(
                GetHandle(), out _Out.m_psa);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return _Out.ToObjectArray();
        }
        public void AddItem(ITcConfiguration pItem)
        {
            // A null item is sent as IntPtr.Zero instead of being rejected here; otherwise
            // GetHandlePtr supplies the item's native pointer.
            int res = Native.ITcConfigurationCollection_AddItem(
                GetHandle(), pItem == null ? System.IntPtr.Zero : GetHandlePtr(pItem));
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public void RemoveItemRange(int lBound, int uBound)
        {
            // The range bounds reach the native side exactly as given, and no local count is kept
            // that would need updating.
            int res = Native.ITcConfigurationCollection_RemoveItemRange(
                GetHandle(), lBound, uBound);
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public void RemoveAll()
        {
            int res = Native.ITcConfigurationCollection_RemoveAll(
                GetHandle());
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public ITcConfigurationCollection Clone()
        {
            using SharedHandle _Out = new SharedHandle();
            // The clone is returned as a separate TcConfigurationCollectionImpl over its own
            // handle, distinct from this wrapper.
            int res = Native.ITcConfigurationCollection_Clone(
                GetHandle(), out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }
            return (bool)_Out ? new TcConfigurationCollectionImpl(_Out.Ptr) : null;
        }
        public void RemoveItem(ITcConfiguration pItem)
        {
            int res = Native.ITcConfigurationCollection_RemoveItem(
                GetHandle(), pItem == null ? System.IntPtr.Zero : GetHandlePtr(pItem));
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public void SetItem(int Index, ITcConfiguration pType)
        {
            // Replaces the entry at Index. A null pType crosses as IntPtr.Zero, just as in AddItem
            // and RemoveItem.
            int res = Native.ITcConfigurationCollection_SetItem(
                GetHandle(), Index, pType == null ? System.IntPtr.Zero : GetHandlePtr(pType));
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }

        #endregion

        #region Methods

        public string ToXmlString()
        {

            using StringWrapper _Out = new StringWrapper();
            // _Out.m_str is converted by ToString before the using scope disposes _Out.
            int res = Native.ITcConfigurationCollection_ToXmlString(
                GetHandle(), out _Out.m_str);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return _Out.ToString();
        }

        public ITcConfiguration CreateItem(string Name, string Group, System.Guid Guid)
        {
            using StringWrapper _Name = new StringWrapper(Name);
            using StringWrapper _Group = new StringWrapper(Group);
            using SharedHandle _Out = new SharedHandle();
            // The StringWrapper and SharedHandle locals are disposed in reverse order at method
            // exit, so _Name.m_str and _Group.m_str stay valid for the whole native call. Guid is
            // passed by value.
            int res = Native.ITcConfigurationCollection_CreateItem(
                GetHandle(), _Name.m_str, _Group.m_str, Guid, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return (bool)_Out ? new TcConfigurationImpl(_Out.Ptr) : null;
        }

        #endregion
    }
}
