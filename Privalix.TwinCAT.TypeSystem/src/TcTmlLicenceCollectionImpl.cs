/*
 * Exposes a native TML licence collection, kept by handle in the HandleOwner base, as an
 * enumerable ITcTmlLicenceCollection. Every member forwards to one Native function on that handle
 * and turns a negative result code into an exception through NativeException.Throw. Licences,
 * ranges and clones come back as new wrapper objects around the returned pointer, or null when
 * that pointer does not test true. AddItem, SetItem, CreateItem and the Remove methods act on the
 * native collection in place. The enumerator reads Size once, then fetches each element by index
 * through the indexer.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Steps through a TcTmlLicenceCollectionImpl by position, fetching each element from the
    /// collection when Current is read.
    /// </summary>
    internal class TcTmlLicenceCollectionImplEnum : IEnumerator<Privalix.TwinCAT.TypeSystem.ITcTmlLicence>
    {
        private int Size_;
        private TcTmlLicenceCollectionImpl Wrapped_;
        /// <summary>
        /// Starts at -1 so the first MoveNext reaches index 0; Reset restores this value.
        /// </summary>
        private int Index_ = -1;

        public TcTmlLicenceCollectionImplEnum(TcTmlLicenceCollectionImpl x)
        {
            if (x == null)
            {
                // A null collection fails at once with ArgumentException.
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            // The count is captured once; MoveNext measures against this copy, not against the
            // live Size.
            Size_ = Wrapped_.Size;
        }

        object IEnumerator.Current
        {
            get
            {
                // Each read goes through the indexer, making a native call and returning a new
                // wrapper each time.
                return Wrapped_[Index_];
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcTmlLicence Current
        {
            get
            {
                return Wrapped_[Index_];
            }
        }

        public bool MoveNext()
        {
            Index_++;
            // With a snapshot of 1, the first call moves to 0 and returns true, the second moves
            // to 1 and returns false.
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }

        /// <summary>
        /// Nothing is owned by the enumerator, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }

    internal class TcTmlLicenceCollectionImpl : HandleOwner, ITcTmlLicenceCollection
    {
        internal TcTmlLicenceCollectionImpl(IntPtr h) : base(h) { }

        public IEnumerator<Privalix.TwinCAT.TypeSystem.ITcTmlLicence> GetEnumerator()
        {
            return new TcTmlLicenceCollectionImplEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcTmlLicenceCollectionImplEnum(this);
        }

        public int Size
        {
            get
            {
                int size;
                // Only a negative code is treated as failure; otherwise the count is returned.
                int eResult = Native.ITcTmlLicenceCollection_get_Size(GetHandle(), out size);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return size;
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcTmlLicence this[int Index]
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    int eResult = Native.ITcTmlLicenceCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                    if (eResult < 0)
                    {
                        NativeException.Throw(eResult);
                    }
                    // When pVal does not test true, null is returned instead of a wrapper.
                    return pVal ? new TcTmlLicenceImpl(pVal.Ptr) : null;
                }
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcTmlLicenceCollection GetItemRange(int lBound, int uBound)
        {
            using (var pVal = new SharedHandle())
            {
                // The bounds go through unchanged; the range is returned as its own collection
                // wrapper.
                int eResult = Native.ITcTmlLicenceCollection_GetItemRange(GetHandle(), lBound, uBound, out pVal.Ptr);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pVal ? new TcTmlLicenceCollectionImpl(pVal.Ptr) : null;
            }
        }

        public object[] ToArray()
        {
            using (var pPsa = new ArrayWrapper())
            {
                int eResult = Native.ITcTmlLicenceCollection_ToArray(GetHandle(), out pPsa.m_psa);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                // Conversion happens while the ArrayWrapper still holds the native array, before
                // it is disposed.
                return pPsa.ToObjectArray();
            }
        }

        public void AddItem(Privalix.TwinCAT.TypeSystem.ITcTmlLicence pItem)
        {
            // A null licence becomes IntPtr.Zero; the native result code decides whether that
            // fails.
            int eResult = Native.ITcTmlLicenceCollection_AddItem(GetHandle(), pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero);
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            int eResult = Native.ITcTmlLicenceCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public void RemoveAll()
        {
            int eResult = Native.ITcTmlLicenceCollection_RemoveAll(GetHandle());
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcTmlLicenceCollection Clone()
        {
            using (var pVal = new SharedHandle())
            {
                // The clone is a separate wrapper with its own handle; this wrapper is left as it
                // was.
                int eResult = Native.ITcTmlLicenceCollection_Clone(GetHandle(), out pVal.Ptr);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pVal ? new TcTmlLicenceCollectionImpl(pVal.Ptr) : null;
            }
        }

        public void RemoveItem(Privalix.TwinCAT.TypeSystem.ITcTmlLicence pItem)
        {
            int eResult = Native.ITcTmlLicenceCollection_RemoveItem(GetHandle(), pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero);
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public void SetItem(int Index, Privalix.TwinCAT.TypeSystem.ITcTmlLicence pType)
        {
            // The index is forwarded unchanged and a null licence is sent as IntPtr.Zero, so range
            // checks happen in native code.
            int eResult = Native.ITcTmlLicenceCollection_SetItem(GetHandle(), Index, pType != null ? GetHandlePtr(pType) : IntPtr.Zero);
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcTmlLicence LookupItem(System.Guid Id)
        {
            using (var pVal = new SharedHandle())
            {
                // A non-negative code with a pointer that does not test true returns null rather
                // than throwing.
                int eResult = Native.ITcTmlLicenceCollection_LookupItem(GetHandle(), Id, out pVal.Ptr);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pVal ? new TcTmlLicenceImpl(pVal.Ptr) : null;
            }
        }

        /// <summary>
        /// NoTrial defaults to false and Comment to null; the null Comment is still wrapped, so
        /// what native code receives for it depends on StringWrapper.
        /// </summary>
        public Privalix.TwinCAT.TypeSystem.ITcTmlLicence CreateItem(System.Guid LicenseId, System.Guid OemId, bool NoTrial = false, string Comment = null)
        {
            using (var __sTmp_pVal_Comment = new StringWrapper(Comment))
            {
                using (var pVal = new SharedHandle())
                {
                    // Both Guids and the flag go to native code as given; the comment wrapper is
                    // released after the call returns.
                    int eResult = Native.ITcTmlLicenceCollection_CreateItem(GetHandle(), LicenseId, OemId, NoTrial, __sTmp_pVal_Comment.m_str, out pVal.Ptr);
                    if (eResult < 0)
                    {
                        NativeException.Throw(eResult);
                    }
                    return pVal ? new TcTmlLicenceImpl(pVal.Ptr) : null;
                }
            }
        }

        public string ToXmlString()
        {
            using (var pStr = new StringWrapper())
            {
                int eResult = Native.ITcTmlLicenceCollection_ToXmlString(GetHandle(), out pStr.m_str);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                // The string is copied out of the wrapper before the wrapper is disposed at the
                // end of the block.
                return pStr.ToString();
            }
        }
    }
}
