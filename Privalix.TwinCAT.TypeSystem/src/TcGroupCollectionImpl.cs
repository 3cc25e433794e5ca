/*
 * Wraps a native group collection behind ITcGroupCollection, with add, set, clone, lookup by name
 * and create-by-fields on top of the common list members. Each property and method other than
 * GetEnumerator calls a Native.ITcGroupCollection_* function on the handle from GetHandle() and
 * hands a negative status to NativeException.Throw. Returned handles become TcGroupImpl or
 * TcGroupCollectionImpl wrappers, or null when none came back. The enumerator snapshots Size and
 * reads items one native lookup at a time.
 */
using System.Collections.Generic;
using System.Collections;

namespace Privalix.TwinCAT.TypeSystem
{
    internal class TcGroupCollectionImplEnum : IEnumerator<ITcGroup>
    {
        /// <summary>
        /// Count fixed at construction; MoveNext compares against it, not against the live Size.
        /// </summary>
        int Size_;
        TcGroupCollectionImpl Wrapped_;
        /// <summary>
        /// One before the first item until MoveNext is called.
        /// </summary>
        int Index_ = -1;
        public TcGroupCollectionImplEnum(TcGroupCollectionImpl x)
        {
            if (x == null)
            {
                // A null collection is refused up front instead of failing in the Size read below.
                throw new System.ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }
        /// <summary>
        /// Current is recomputed through the indexer on each read, so it can return a different
        /// wrapper object, or null, for the same index.
        /// </summary>
        object IEnumerator.Current => (Wrapped_[Index_]);
        public ITcGroup Current => Wrapped_[Index_];
        public bool MoveNext()
        {
            // For Size_ 4, MoveNext returns true four times, for indices 0 to 3, then false.
            Index_++;
            return (Index_ < Size_);
        }
        public void Reset()
        {
            // Only the index is reset; Size_ keeps its first snapshot.
            Index_ = -1;
        }
        /// <summary>
        /// Holds no native handle of its own, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }

    internal class TcGroupCollectionImpl : HandleOwner, ITcGroupCollection
    {
        internal TcGroupCollectionImpl(System.IntPtr h) : base(h) { }

        #region IEnum

        public IEnumerator<ITcGroup> GetEnumerator()
        {
            // A new enumerator per call, each with independent position and snapshot.
            return new TcGroupCollectionImplEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcGroupCollectionImplEnum(this);
        }
        #endregion

        // ITcGroupCollection
        #region Properties
        public int Size
        {
            get
            {
                int _Out;
                // _Out is only meaningful when res is not negative.
                int res = Native.ITcGroupCollection_get_Size(
                    GetHandle(), out _Out);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }
                return _Out;
            }
        }
        public ITcGroup this[int Index]
        {
            get
            {
                using SharedHandle _Out = new SharedHandle();
                // Index is forwarded without a range check here.
                int res = Native.ITcGroupCollection_get_Item(
                    GetHandle(), Index, out _Out.Ptr);
                if (res < 0)
                {
                    NativeException.Throw(res);
                }

                // A new TcGroupImpl wraps each returned handle; a false bool conversion of _Out
                // yields null.
                return (bool)_Out ? new TcGroupImpl(_Out.Ptr) : null;
            }
        }



        #endregion

        // ITcGroupCollection
        #region Methods

        public ITcGroupCollection GetItemRange(int lBound, int uBound)
        {
            using SharedHandle _Out = new SharedHandle();
            // The range is forwarded as is and comes back as its own collection wrapper, or null.
            int res = Native.ITcGroupCollection_GetItemRange(
                GetHandle(), lBound, uBound, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }
            return (bool)_Out ? new TcGroupCollectionImpl(_Out.Ptr) : null;
        }

        public object[] ToArray()
        {
            using ArrayWrapper _Out = new ArrayWrapper();

            // The native array is converted by ToObjectArray before _Out is disposed at method
            // exit.
            int res = Native.ITcGroupCollection_ToArray(
                GetHandle(), out _Out.m_psa);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return _Out.ToObjectArray();
        }
        public void AddItem(ITcGroup pItem)
        {
            // A null group goes across as IntPtr.Zero instead of being rejected here.
            int res = Native.ITcGroupCollection_AddItem(
                GetHandle(), pItem == null ? System.IntPtr.Zero : GetHandlePtr(pItem));
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public void RemoveItemRange(int lBound, int uBound)
        {
            int res = Native.ITcGroupCollection_RemoveItemRange(
                GetHandle(), lBound, uBound);
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public void RemoveAll()
        {
            int res = Native.ITcGroupCollection_RemoveAll(
                GetHandle());
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public ITcGroupCollection Clone()
        {
            using SharedHandle _Out = new SharedHandle();
            // The clone is wrapped as a new TcGroupCollectionImpl with its own handle.
            int res = Native.ITcGroupCollection_Clone(
                GetHandle(), out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }
            return (bool)_Out ? new TcGroupCollectionImpl(_Out.Ptr) : null;
        }
        public void RemoveItem(ITcGroup pItem)
        {
            int res = Native.ITcGroupCollection_RemoveItem(
                GetHandle(), pItem == null ? System.IntPtr.Zero : GetHandlePtr(pItem));
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }
        public void SetItem(int Index, ITcGroup pType)
        {
            // Replaces the group at Index; a null pType is passed as IntPtr.Zero.
            int res = Native.ITcGroupCollection_SetItem(
                GetHandle(), Index, pType == null ? System.IntPtr.Zero : GetHandlePtr(pType));
            if (res < 0)
            {
                NativeException.Throw(res);
            }
        }

        #endregion

        // ITcGroupCollection
        #region Methods

        public ITcGroup LookupItem(string Name)
        {
            using StringWrapper _Name = new StringWrapper(Name);
            using SharedHandle _Out = new SharedHandle();
            // The name is marshalled through _Name, which lives until the method ends. A lookup
            // that returns no handle gives null rather than an error, unless the status is
            // negative.
            int res = Native.ITcGroupCollection_LookupItem(
                GetHandle(), _Name.m_str, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return (bool)_Out ? new TcGroupImpl(_Out.Ptr) : null;
        }

        public ITcGroup CreateItem(string Name, string Display, bool IsDefault, uint SortOrder, string Parent)
        {
            using StringWrapper _Name = new StringWrapper(Name);
            using StringWrapper _Display = new StringWrapper(Display);
            using StringWrapper _Parent = new StringWrapper(Parent);
            using SharedHandle _Out = new SharedHandle();
            // All three StringWrapper locals outlive the native call because using declarations
            // dispose them only at method exit, in reverse order. IsDefault and SortOrder are
            // passed by value.
            int res = Native.ITcGroupCollection_CreateItem(
                GetHandle(), _Name.m_str, _Display.m_str, IsDefault, SortOrder, _Parent.m_str, out _Out.Ptr);
            if (res < 0)
            {
                NativeException.Throw(res);
            }

            return (bool)_Out ? new TcGroupImpl(_Out.Ptr) : null;
        }

        #endregion
    }
}
