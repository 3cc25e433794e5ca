/*
 * Exposes a native collection of data pointers as a managed ITcDataPtrCollection. Apart from the
 * enumerators, each property and method makes one Native call with the handle from GetHandle(). A
 * negative result code goes to NativeException.Throw, and zero or positive codes count as success.
 * A returned handle is wrapped in a new TcDataPointerImpl or TcDataPtrCollectionImpl, or becomes
 * null when it is empty. Enumeration uses TcDataPtrCollectionImplEnum, which reads Size once and
 * then calls the collection's indexer on every Current read, so elements are fetched from the
 * native side on demand.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Enumerator over data pointers; the count is read once, and each Current read calls the
    /// native indexer again.
    /// </summary>
    internal class TcDataPtrCollectionImplEnum : IEnumerator<Privalix.TwinCAT.TypeSystem.ITcDataPointer>
    {
        /// <summary>
        /// Element count taken when the enumerator is built; Reset does not refresh it, so it
        /// bounds every pass.
        /// </summary>
        private int Size_;
        private TcDataPtrCollectionImpl Wrapped_;
        private int Index_ = -1;

        /// <summary>
        /// A null collection raises ArgumentException rather than ArgumentNullException, and
        /// building the enumerator costs one native Size call.
        /// </summary>
        public TcDataPtrCollectionImplEnum(TcDataPtrCollectionImpl x)
        {
            if (x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            // A snapshot; if items are removed during iteration, later Current reads may fail on
            // the native side.
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current
        {
            get
            {
                // Before the first MoveNext, Index_ is -1 and goes to the indexer unchanged; each
                // read builds a fresh wrapper object, so two reads of Current are not the same
                // instance.
                return Wrapped_[Index_];
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcDataPointer Current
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
            // With Size_ 2, calls return true at Index_ 0 and 1, then false at 2; further calls
            // keep incrementing and keep returning false.
            return Index_ < Size_;
        }

        public void Reset()
        {
            // Only the position is rewound; the next MoveNext lands on index 0 and is checked
            // against the same Size_.
            Index_ = -1;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Wraps a native data pointer collection; items are looked up by name or Pid and created with
    /// type, array info and a default.
    /// </summary>
    internal class TcDataPtrCollectionImpl : HandleOwner, ITcDataPtrCollection
    {
        internal TcDataPtrCollectionImpl(IntPtr h) : base(h) { }

        /// <summary>
        /// Each call creates an independent enumerator with its own position and its own Size
        /// snapshot.
        /// </summary>
        public IEnumerator<Privalix.TwinCAT.TypeSystem.ITcDataPointer> GetEnumerator()
        {
            return new TcDataPtrCollectionImplEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcDataPtrCollectionImplEnum(this);
        }

        public int Size
        {
            get
            {
                int size;
                // Queried natively on every access with no caching, so two reads can differ if the
                // collection changed in between.
                int eResult = Native.ITcDataPtrCollection_get_Size(GetHandle(), out size);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return size;
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcDataPointer this[int Index]
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    // Index is passed as given; any range check is left to the native side and
                    // shows up as a negative code.
                    int eResult = Native.ITcDataPtrCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                    if (eResult < 0)
                    {
                        NativeException.Throw(eResult);
                    }
                    // The wrapper is built from pVal.Ptr before pVal is disposed at the end of the
                    // using block; an empty handle gives null.
                    return pVal ? new TcDataPointerImpl(pVal.Ptr) : null;
                }
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcDataPtrCollection GetItemRange(int lBound, int uBound)
        {
            using (var pVal = new SharedHandle())
            {
                // Bounds go through unchanged; the result is a separate collection wrapper with
                // its own handle, not a view of this one.
                int eResult = Native.ITcDataPtrCollection_GetItemRange(GetHandle(), lBound, uBound, out pVal.Ptr);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pVal ? new TcDataPtrCollectionImpl(pVal.Ptr) : null;
            }
        }

        public object[] ToArray()
        {
            using (var pPsa = new ArrayWrapper())
            {
                int eResult = Native.ITcDataPtrCollection_ToArray(GetHandle(), out pPsa.m_psa);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                // The array is converted to object[] inside the using block, before pPsa is
                // disposed.
                return pPsa.ToObjectArray();
            }
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            int eResult = Native.ITcDataPtrCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public void RemoveAll()
        {
            int eResult = Native.ITcDataPtrCollection_RemoveAll(GetHandle());
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public void RemoveItem(Privalix.TwinCAT.TypeSystem.ITcDataPointer pItem)
        {
            // A null item is sent as IntPtr.Zero; the native side decides whether that is an
            // error.
            int eResult = Native.ITcDataPtrCollection_RemoveItem(GetHandle(), pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero);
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
                // Lock state is read fresh on each access.
                int eResult = Native.ITcDataPtrCollection_get_IsLocked(GetHandle(), out pLock);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pLock;
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcDataPointer LookupItemByName(string Name)
        {
            using (var __sTmp_Name = new StringWrapper(Name))
            {
                using (var pVal = new SharedHandle())
                {
                    // The outer using keeps the wrapped Name alive until this native call has
                    // returned.
                    int eResult = Native.ITcDataPtrCollection_LookupItemByName(GetHandle(), __sTmp_Name.m_str, out pVal.Ptr);
                    if (eResult < 0)
                    {
                        NativeException.Throw(eResult);
                    }
                    return pVal ? new TcDataPointerImpl(pVal.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// A success with no match yields null rather than an exception.
        /// </summary>
        public Privalix.TwinCAT.TypeSystem.ITcDataPointer LookupItemByPid(uint Pid)
        {
            using (var pVal = new SharedHandle())
            {
                int eResult = Native.ITcDataPtrCollection_LookupItemByPid(GetHandle(), Pid, out pVal.Ptr);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pVal ? new TcDataPointerImpl(pVal.Ptr) : null;
            }
        }

        /// <summary>
        /// pTypeRef and pInfo each become a zero pointer when null; Default is passed straight to
        /// the native call.
        /// </summary>
        public Privalix.TwinCAT.TypeSystem.ITcDataPointer CreateItem(string Name, Privalix.TwinCAT.TypeSystem.ITcTypeRef pTypeRef, uint Ptcid, Privalix.TwinCAT.TypeSystem.ITcArrayInfo pInfo, uint CtxId, Privalix.TwinCAT.TypeSystem.TcDataPtrData Default)
        {
            using (var __sTmp_Name = new StringWrapper(Name))
            {
                using (var pVal = new SharedHandle())
                {
                    // Ptcid and CtxId are passed unchanged; both using blocks dispose their
                    // wrappers in reverse order even when NativeException.Throw raises.
                    int eResult = Native.ITcDataPtrCollection_CreateItem(GetHandle(), __sTmp_Name.m_str, pTypeRef != null ? GetHandlePtr(pTypeRef) : IntPtr.Zero, Ptcid, pInfo != null ? GetHandlePtr(pInfo) : IntPtr.Zero, CtxId, Default, out pVal.Ptr);
                    if (eResult < 0)
                    {
                        NativeException.Throw(eResult);
                    }
                    return pVal ? new TcDataPointerImpl(pVal.Ptr) : null;
                }
            }
        }
    }
}
