/*
 * Wraps a native collection of interfaces, reached through the handle kept by the HandleOwner
 * base, as an enumerable ITcInterfaceCollection. Every member makes one Native call on that handle
 * and turns a negative result code into an exception through NativeException.Throw. Items and
 * sub-collections come back as new wrapper objects built around the pointer the call returns, so
 * two reads of the same index give two distinct objects. The enumerator reads Size once when it is
 * created and then fetches each element through the indexer, one native call per access.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Walks a TcInterfaceCollectionImpl by position and holds no elements itself; every element is
    /// read from the wrapped collection on demand.
    /// </summary>
    internal class TcInterfaceCollectionImplEnum : IEnumerator<Privalix.TwinCAT.TypeSystem.ITcInterface>
    {
        private int Size_;
        private TcInterfaceCollectionImpl Wrapped_;
        /// <summary>
        /// Starts at -1 so that the first MoveNext lands on index 0; Reset puts it back here.
        /// </summary>
        private int Index_ = -1;

        public TcInterfaceCollectionImplEnum(TcInterfaceCollectionImpl x)
        {
            if (x == null)
            {
                // A null collection is rejected with ArgumentException, not ArgumentNullException.
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            // Size is read once, here; MoveNext compares against this snapshot, so the step count
            // stays fixed for the life of the enumerator.
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current
        {
            get
            {
                // Goes back to the indexer each time, which makes a native call and builds a new
                // wrapper, so reading Current twice returns two separate objects.
                return Wrapped_[Index_];
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcInterface Current
        {
            get
            {
                return Wrapped_[Index_];
            }
        }

        public bool MoveNext()
        {
            Index_++;
            // With a snapshot of 3, successive calls move to 0, 1 and 2 and return true, then move
            // to 3 and return false; further calls keep increasing the index and keep returning
            // false.
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }

        /// <summary>
        /// The enumerator owns no handle of its own, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }

    internal class TcInterfaceCollectionImpl : HandleOwner, ITcInterfaceCollection
    {
        internal TcInterfaceCollectionImpl(IntPtr h) : base(h) { }

        public IEnumerator<Privalix.TwinCAT.TypeSystem.ITcInterface> GetEnumerator()
        {
            return new TcInterfaceCollectionImplEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcInterfaceCollectionImplEnum(this);
        }

        public int Size
        {
            get
            {
                int size;
                // Only a negative code counts as failure; zero or any positive code is treated as
                // success and the out value is returned.
                int eResult = Native.ITcInterfaceCollection_get_Size(GetHandle(), out size);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return size;
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcInterface this[int Index]
        {
            get
            {
                // The SharedHandle receives the native pointer and is disposed when the block
                // ends, after the wrapper has been built from its Ptr.
                using (var pVal = new SharedHandle())
                {
                    int eResult = Native.ITcInterfaceCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                    if (eResult < 0)
                    {
                        NativeException.Throw(eResult);
                    }
                    // pVal is tested as a condition: a wrapper is made only when it tests true,
                    // otherwise the caller gets null rather than an exception.
                    return pVal ? new TcInterfaceImpl(pVal.Ptr) : null;
                }
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcInterfaceCollection GetItemRange(int lBound, int uBound)
        {
            using (var pVal = new SharedHandle())
            {
                // Both bounds go to native code unchanged; the result is a separate collection
                // object with its own handle.
                int eResult = Native.ITcInterfaceCollection_GetItemRange(GetHandle(), lBound, uBound, out pVal.Ptr);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pVal ? new TcInterfaceCollectionImpl(pVal.Ptr) : null;
            }
        }

        public object[] ToArray()
        {
            using (var pPsa = new ArrayWrapper())
            {
                int eResult = Native.ITcInterfaceCollection_ToArray(GetHandle(), out pPsa.m_psa);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                // The conversion to a managed array runs inside the using block, before the
                // ArrayWrapper is disposed.
                return pPsa.ToObjectArray();
            }
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            int eResult = Native.ITcInterfaceCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public void RemoveAll()
        {
            int eResult = Native.ITcInterfaceCollection_RemoveAll(GetHandle());
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public void RemoveItem(Privalix.TwinCAT.TypeSystem.ITcInterface pItem)
        {
            // A null item is sent as IntPtr.Zero, so the native side decides what removing nothing
            // means.
            int eResult = Native.ITcInterfaceCollection_RemoveItem(GetHandle(), pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero);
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
                int eResult = Native.ITcInterfaceCollection_get_IsLocked(GetHandle(), out pLock);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pLock;
            }
        }

        public string ToXmlString()
        {
            using (var pStr = new StringWrapper())
            {
                int eResult = Native.ITcInterfaceCollection_ToXmlString(GetHandle(), out pStr.m_str);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                // The text is read out of the wrapper before it is disposed at the end of the
                // block.
                return pStr.ToString();
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcInterface CreateItem(Privalix.TwinCAT.TypeSystem.ITcTypeRef pTypeRef, uint[] pCtxIds)
        {
            // The array length is passed alongside the array; a null array goes with a count of 0.
            var sizeOfpCtxIds = pCtxIds == null ? 0 : pCtxIds.Length;
            using (var pVal = new SharedHandle())
            {
                // A null type reference is sent as IntPtr.Zero, like the null item in RemoveItem.
                int eResult = Native.ITcInterfaceCollection_CreateItem(GetHandle(), pTypeRef != null ? GetHandlePtr(pTypeRef) : IntPtr.Zero, pCtxIds, sizeOfpCtxIds, out pVal.Ptr);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pVal ? new TcInterfaceImpl(pVal.Ptr) : null;
            }
        }
    }
}
