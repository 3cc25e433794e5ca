/*
 * Presents a native licence collection, kept by handle in the HandleOwner base, as
 * ITcLicenceCollection. Each member forwards to one Native function on that handle and raises
 * NativeException for negative result codes. Returned licences and collections, including ranges
 * and clones, are new wrapper objects around the pointer handed back, or null when that pointer
 * does not test true. AddItem, SetItem and the Remove methods change the native collection in
 * place. CreateItem marshals its strings through StringWrapper objects that live only for the
 * duration of the call.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    internal class TcLicenceCollectionImpl : HandleOwner, ITcLicenceCollection
    {


        internal TcLicenceCollectionImpl(IntPtr h) : base(h) { }

        public IEnumerator<Privalix.TwinCAT.TypeSystem.ITcLicence> GetEnumerator()
        {
            // A new enumerator object is created on every call, for generic and non-generic
            // enumeration alike.
            return new TcLicenceCollectionImplEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcLicenceCollectionImplEnum(this);
        }

        public int Size
        {
            get
            {
                int size;
                // A negative code is turned into an exception; otherwise the count written to size
                // is returned as is.
                int eResult = Native.ITcLicenceCollection_get_Size(GetHandle(), out size);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return size;
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcLicence this[int Index]
        {
            get
            {
                // The handle wrapper is disposed when the block ends, after the licence wrapper
                // has been built from its Ptr.
                using (var pVal = new SharedHandle())
                {
                    int eResult = Native.ITcLicenceCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                    if (eResult < 0)
                    {
                        NativeException.Throw(eResult);
                    }
                    // When pVal does not test true, null is returned even though the call reported
                    // success.
                    return pVal ? new TcLicenceImpl(pVal.Ptr) : null;
                }
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcLicenceCollection GetItemRange(int lBound, int uBound)
        {
            using (var pVal = new SharedHandle())
            {
                // The bounds are forwarded unchanged; the range comes back as its own collection
                // object with a separate handle.
                int eResult = Native.ITcLicenceCollection_GetItemRange(GetHandle(), lBound, uBound, out pVal.Ptr);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pVal ? new TcLicenceCollectionImpl(pVal.Ptr) : null;
            }
        }

        public object[] ToArray()
        {
            using (var pPsa = new ArrayWrapper())
            {
                int eResult = Native.ITcLicenceCollection_ToArray(GetHandle(), out pPsa.m_psa);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                // The managed array is built while the ArrayWrapper is still alive; it is disposed
                // only afterwards.
                return pPsa.ToObjectArray();
            }
        }

        public void AddItem(Privalix.TwinCAT.TypeSystem.ITcLicence pItem)
        {
            // A null licence is sent as IntPtr.Zero rather than being rejected here.
            int eResult = Native.ITcLicenceCollection_AddItem(GetHandle(), pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero);
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            int eResult = Native.ITcLicenceCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public void RemoveAll()
        {
            int eResult = Native.ITcLicenceCollection_RemoveAll(GetHandle());
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcLicenceCollection Clone()
        {
            using (var pVal = new SharedHandle())
            {
                // The clone comes back as a separate wrapper with its own handle; this wrapper and
                // its handle are left as they were.
                int eResult = Native.ITcLicenceCollection_Clone(GetHandle(), out pVal.Ptr);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pVal ? new TcLicenceCollectionImpl(pVal.Ptr) : null;
            }
        }

        public void RemoveItem(Privalix.TwinCAT.TypeSystem.ITcLicence pItem)
        {
            // A null licence is passed as IntPtr.Zero, and the outcome is whatever result code
            // native code returns.
            int eResult = Native.ITcLicenceCollection_RemoveItem(GetHandle(), pItem != null ? GetHandlePtr(pItem) : IntPtr.Zero);
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public void SetItem(int Index, Privalix.TwinCAT.TypeSystem.ITcLicence pType)
        {
            // The index is forwarded unchanged and a null licence becomes IntPtr.Zero, so range
            // checks happen on the native side.
            int eResult = Native.ITcLicenceCollection_SetItem(GetHandle(), Index, pType != null ? GetHandlePtr(pType) : IntPtr.Zero);
            if (eResult < 0)
            {
                NativeException.Throw(eResult);
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcLicence LookupItem(System.Guid Id)
        {
            using (var pVal = new SharedHandle())
            {
                // A lookup that returns a non-negative code but a pointer that does not test true
                // yields null, not an exception.
                int eResult = Native.ITcLicenceCollection_LookupItem(GetHandle(), Id, out pVal.Ptr);
                if (eResult < 0)
                {
                    NativeException.Throw(eResult);
                }
                return pVal ? new TcLicenceImpl(pVal.Ptr) : null;
            }
        }

        public Privalix.TwinCAT.TypeSystem.ITcLicence CreateItem(System.Guid LicenseId, string Display, string OrderNo, string SortOrder, uint Restriction)
        {
            // The three strings are wrapped in the order Display, OrderNo, SortOrder and released
            // in reverse as the blocks unwind, only after the native call has returned.
            using (var __sTmp_pVal_Display = new StringWrapper(Display))
            {
                using (var __sTmp_pVal_OrderNo = new StringWrapper(OrderNo))
                {
                    using (var __sTmp_pVal_SortOrder = new StringWrapper(SortOrder))
                    {
                        using (var pVal = new SharedHandle())
                        {
                            // LicenseId and Restriction go to native code unchanged, beside the
                            // three wrapped strings.
                            int eResult = Native.ITcLicenceCollection_CreateItem(GetHandle(), LicenseId, __sTmp_pVal_Display.m_str, __sTmp_pVal_OrderNo.m_str, __sTmp_pVal_SortOrder.m_str, Restriction, out pVal.Ptr);
                            if (eResult < 0)
                            {
                                NativeException.Throw(eResult);
                            }
                            return pVal ? new TcLicenceImpl(pVal.Ptr) : null;
                        }
                    }
                }
            }
        }
    }
}
