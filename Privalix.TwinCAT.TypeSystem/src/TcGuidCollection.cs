/*
 * Wraps a native collection of GUIDs behind ITcGuidCollection. Every member makes one Native call
 * on the handle from GetHandle, and a negative HRESULT becomes an exception through
 * NativeException.Throw before any result is used. GetItemRange and Clone return another
 * collection: each receives a native pointer in a SharedHandle and wraps it in a new
 * TcGuidCollection, or returns null when the handle tests false.
 */
using System;
using System.Runtime.InteropServices;
using static Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcGuidCollection : HandleOwner, ITcGuidCollection
    {
    /// <summary>
    /// The public constructor creates a new native object from CLSID_TcGuidCollection; the internal
    /// one wraps a handle obtained from another native call.
    /// </summary>
    public TcGuidCollection() : base(CLSID_TcGuidCollection) { }

    internal TcGuidCollection(IntPtr h) : base(h) { }

        public int Size
        {
            get
            {
                int hr = ITcGuidCollection_get_Size(GetHandle(), out int pSize);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pSize;
            }
        }
        /// <summary>
        /// Index goes to the native call unchecked, so bounds checking is left to the native side.
        /// </summary>
        public Guid this[int Index]
        {
            get
            {
                int hr = ITcGuidCollection_get_Item(GetHandle(), Index, out Guid pItem);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pItem;
            }
        }

        public ITcGuidCollection GetItemRange(int lBound, int uBound)
        {
            using (var pItems = new SharedHandle())
            {
                // The new wrapper is built over pItems.Ptr inside the using block, before the
                // SharedHandle is disposed.
                int hr = ITcGuidCollection_GetItemRange(GetHandle(), lBound, uBound, out pItems.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pItems ? new TcGuidCollection(pItems.Ptr) : null;
            }
        }
        /// <summary>
        /// The return expression is evaluated before the ArrayWrapper is disposed, so the managed
        /// string array is produced while the native array is still held.
        /// </summary>
        public string[] ToStringArray()
        {
            using (var pStrArray = new ArrayWrapper())
            {
                int hr = ITcGuidCollection_ToStringArray(GetHandle(), out pStrArray.m_psa);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pStrArray.ToStringArray();
            }
        }
        public void AddItem(Guid Item)
        {
            int hr = ITcGuidCollection_AddItem(GetHandle(), Item);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        /// <summary>
        /// lBound and uBound go to the native call as given; their meaning and checking belong to
        /// the native side.
        /// </summary>
        public void RemoveItemRange(int lBound, int uBound)
        {
            int hr = ITcGuidCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        public void RemoveAll()
        {
            int hr = ITcGuidCollection_RemoveAll(GetHandle());
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        public ITcGuidCollection Clone()
        {
            using (var pCloned = new SharedHandle())
            {
                int hr = ITcGuidCollection_Clone(GetHandle(), out pCloned.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pCloned ? new TcGuidCollection(pCloned.Ptr) : null;
            }
        }
        public void RemoveItem(Guid Item)
        {
            int hr = ITcGuidCollection_RemoveItem(GetHandle(), Item);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        /// <summary>
        /// Returns the item the native side finds for Id; if the lookup fails with a negative
        /// HRESULT, an exception is thrown instead of returning pItem.
        /// </summary>
        public Guid LookupItem(Guid Id)
        {
            int hr = ITcGuidCollection_LookupItem(GetHandle(), Id, out Guid pItem);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
            return pItem;
        }
        public void SetItem(int Index, Guid Id)
        {
            int hr = ITcGuidCollection_SetItem(GetHandle(), Index, Id);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

    }
}
