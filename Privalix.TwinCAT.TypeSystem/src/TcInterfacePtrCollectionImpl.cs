/*
 * Exposes a native collection of interface pointers as a managed ITcInterfacePtrCollection. Apart
 * from the enumerators, each property and method makes one Native call with the handle from
 * GetHandle(). A negative result code goes to NativeException.Throw, while zero or positive codes
 * count as success. A returned handle becomes a new TcInterfacePointerImpl or
 * TcInterfacePtrCollectionImpl, or null when it is empty. TcInterfacePtrCollectionImplEnum walks
 * the collection by index up to a count read once, asking the collection's indexer for the element
 * on each Current read.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Enumerator over interface pointers; the count is fixed at construction and each Current read
    /// calls the native indexer again.
    /// </summary>
    internal class TcInterfacePtrCollectionImplEnum : IEnumerator<Privalix.TwinCAT.TypeSystem.ITcInterfacePointer>
    {
        /// <summary>
        /// Count read once in the constructor; Reset keeps it, so a changed native collection is
        /// not noticed.
        /// </summary>
        private int Size_;
        private TcInterfacePtrCollectionImpl Wrapped_;
        private int Index_ = -1;

        /// <summary>
        /// A null collection raises ArgumentException, and construction issues one native Size
        /// call.
        /// </summary>
        public TcInterfacePtrCollectionImplEnum(TcInterfacePtrCollectionImpl x)
        {
            if (x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            // A snapshot of the count; the native collection can change afterwards without the
            // enumerator knowing.
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current
        {
            get
            {
                // No bounds check here: at Index_ -1, before the first MoveNext, or past a
                // shrunken end, the index goes straight to the native indexer.
                return Wrapped_[Index_];
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcInterfacePointer Current
        {
            get
            {
                return Wrapped_[Index_];
            }
        }

        public bool MoveNext()
        {
            // Index_ is incremented before the check, so with Size 0 the first call already
            // returns false.
            Index_++;
            // With Size_ 3, successive calls return true at 0, 1 and 2, then false at 3 and on
            // every call after.
            return Index_ < Size_;
        }

        public void Reset()
        {
            // Rewinds the position only; the next MoveNext moves to index 0 against the original
            // Size_.
            Index_ = -1;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Wraps a native interface pointer collection; items are looked up by name or Pid and created
    /// with a type reference and ids.
    /// </summary>
    internal class TcInterfacePtrCollectionImpl : HandleOwner, ITcInterfacePtrCollection
    {
        internal TcInterfacePtrCollectionImpl(IntPtr h) : base(h) { }

        /// <summary>
        /// Every call yields a new enumerator, each with its own position and Size snapshot.
        /// </summary>
        public IEnumerator<Privalix.TwinCAT.TypeSystem.ITcInterfacePointer> GetEnumerator()
        {
            return new TcInterfacePtrCollectionImplEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcInterfacePtrCollectionImplEnum(this);
        }

        public int Size
        {
            get
            {
                int size;
                // Not cached; each read asks the native side, so the value tracks changes made
                // through other calls.
                int eResult = Native.ITcInterfacePtrCollection_get_Size(GetHandle(), out size);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return size;
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcInterfacePointer this[int Index]
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    // Index is forwarded unchanged, so out-of-range values are judged natively and
                    // come back as a negative code.
                    int eResult = Native.ITcInterfacePtrCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                    if (eResult < 0)
                    {
                        NativeException.Throw(eResult);
                    }
                    // A successful call that yields an empty handle maps to null; otherwise a new
                    // wrapper is made on each access.
                    return pVal ? new TcInterfacePointerImpl(pVal.Ptr) : null;
                }
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcInterfacePtrCollection GetItemRange(int lBound, int uBound)
        {
            using (var pVal = new SharedHandle())
            {
                // lBound and uBound are passed as given; the returned collection has its own
                // handle and is not kept in step with this one.
                int eResult = Native.ITcInterfacePtrCollection_GetItemRange(GetHandle(), lBound, uBound, out pVal.Ptr);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pVal ? new TcInterfacePtrCollectionImpl(pVal.Ptr) : null;
            }
        }

        public object[] ToArray()
        {
            using (var pPsa = new ArrayWrapper())
            {
                int eResult = Native.ITcInterfacePtrCollection_ToArray(GetHandle(), out pPsa.m_psa);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                // The native array is turned into managed objects before pPsa is disposed with the
                // using block.
                return pPsa.ToObjectArray();
            }
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            // The range goes to the native side without any managed check on the bounds.
            int eResult = Native.ITcInterfacePtrCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public void RemoveAll()
        {
            // A failing removal is reported only through the negative result code.
            int eResult = Native.ITcInterfacePtrCollection_RemoveAll(GetHandle());
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        /// <summary>
        /// A null item is passed on as a zero pointer; whether that is accepted is decided by the
        /// native side.
        /// </summary>
        public void RemoveItem(Privalix.TwinCAT.TypeSystem.ITcInterfacePointer pItem)
        {
            int eResult = Native.ITcInterfacePtrCollection_RemoveItem(GetHandle(), pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero);
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public bool IsLocked
        {
            get
            {
                bool pLock;
                // Lock state is fetched from the native side on each access.
                int eResult = Native.ITcInterfacePtrCollection_get_IsLocked(GetHandle(), out pLock);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pLock;
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcInterfacePointer LookupItemByName(string Name)
        {
            using (var __sTmp_Name = new StringWrapper(Name))
            {
                using (var pVal = new SharedHandle())
                {
                    // The outer using keeps the wrapped Name alive until the native lookup has
                    // returned; a success with no match gives null.
                    int eResult = Native.ITcInterfacePtrCollection_LookupItemByName(GetHandle(), __sTmp_Name.m_str, out pVal.Ptr);
                    if (eResult < 0)
                    {
                        NativeException.Throw(eResult);
                    }
                    return pVal ? new TcInterfacePointerImpl(pVal.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// A success with no match yields null rather than an exception.
        /// </summary>
        public Privalix.TwinCAT.TypeSystem.ITcInterfacePointer LookupItemByPid(uint Pid)
        {
            using (var pVal = new SharedHandle())
            {
                int eResult = Native.ITcInterfacePtrCollection_LookupItemByPid(GetHandle(), Pid, out pVal.Ptr);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pVal ? new TcInterfacePointerImpl(pVal.Ptr) : null;
            }
        }

        /// <summary>
        /// Name is wrapped for the duration of the call; a null pTypeRef becomes a zero pointer.
        /// </summary>
        public Privalix.TwinCAT.TypeSystem.ITcInterfacePointer CreateItem(string Name, Privalix.TwinCAT.TypeSystem.ITcTypeRef pTypeRef, uint Ptcid, uint CtxId, uint Otcid)
        {
            using (var __sTmp_Name = new StringWrapper(Name))
            {
                using (var pVal = new SharedHandle())
                {
                    // Ptcid, CtxId and Otcid are passed unchanged; the nested using blocks dispose
                    // pVal and then the Name wrapper even when NativeException.Throw raises.
                    int eResult = Native.ITcInterfacePtrCollection_CreateItem(GetHandle(), __sTmp_Name.m_str, pTypeRef != null ? GetHandlePtr(pTypeRef) : IntPtr.Zero, Ptcid, CtxId, Otcid, out pVal.Ptr);
                    if (eResult < 0)
                    {
                        NativeException.Throw(eResult);
                    }
                    return pVal ? new TcInterfacePointerImpl(pVal.Ptr) : null;
                }
            }
        }
    }
}
