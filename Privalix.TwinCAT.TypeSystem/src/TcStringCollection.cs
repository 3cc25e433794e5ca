/*
 * Wraps a native string collection behind ITcStringCollection. It follows the same call-then-check
 * shape as the GUID collection: one Native call per member, and NativeException.Throw for any
 * negative HRESULT. Strings cross the boundary through StringWrapper. Inputs are built from the
 * managed string and live only for the call. Outputs are received into m_str and converted with
 * ToString before the wrapper is disposed.
 */
using System;
using static Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcStringCollection : HandleOwner, ITcStringCollection
    {
    /// <summary>
    /// The public constructor creates a new native collection from CLSID_TcStringCollection; the
    /// internal one wraps a handle returned by another native call.
    /// </summary>
    public TcStringCollection() : base(CLSID_TcStringCollection) { }

    internal TcStringCollection(IntPtr h) : base(h) { }

        public int Size
        {
            get
            {
                int hr = ITcStringCollection_get_Size(GetHandle(), out int pSize);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pSize;
            }
        }
        /// <summary>
        /// The native call writes into pItem.m_str, and the managed string is built from it before
        /// the using block disposes the wrapper.
        /// </summary>
        public string this[int Index]
        {
            get
            {
                using (var pItem = new StringWrapper())
                {
                    int hr = ITcStringCollection_get_Item(GetHandle(), Index, out pItem.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return pItem.ToString();
                }
            }
        }

        /// <summary>
        /// The result is wrapped before pItems is disposed; a handle that tests false yields null
        /// instead of a collection.
        /// </summary>
        public ITcStringCollection GetItemRange(int lBound, int uBound)
        {
            using (var pItems = new SharedHandle())
            {
                int hr = ITcStringCollection_GetItemRange(GetHandle(), lBound, uBound, out pItems.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pItems ? new TcStringCollection(pItems.Ptr) : null;
            }
        }
        public string[] ToStringArray()
        {
            using (var pStrArray = new ArrayWrapper())
            {
                int hr = ITcStringCollection_ToStringArray(GetHandle(), out pStrArray.m_psa);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pStrArray.ToStringArray();
            }
        }
        /// <summary>
        /// Item is passed as the native string held by pItemStr, which stays alive until the native
        /// call has returned and the HRESULT has been checked.
        /// </summary>
        public void AddItem(string Item)
        {
            using (var pItemStr = new StringWrapper(Item))
            {
                int hr = ITcStringCollection_AddItem(GetHandle(), pItemStr.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public void RemoveItemRange(int lBound, int uBound)
        {
            int hr = ITcStringCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        public void RemoveAll()
        {
            int hr = ITcStringCollection_RemoveAll(GetHandle());
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }
        public ITcStringCollection Clone()
        {
            using (var pCloned = new SharedHandle())
            {
                int hr = ITcStringCollection_Clone(GetHandle(), out pCloned.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pCloned ? new TcStringCollection(pCloned.Ptr) : null;
            }
        }
        /// <summary>
        /// Removal is by value, not by index: the string is wrapped the same way as in AddItem.
        /// </summary>
        public void RemoveItem(string Item)
        {
            using (var pItem = new StringWrapper(Item))
            {
                int hr = ITcStringCollection_RemoveItem(GetHandle(), pItem.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        /// <summary>
        /// Two wrappers are nested: ItemStr goes in as the search key and the result comes back in
        /// pItem. Both are disposed only after the managed result has been built.
        /// </summary>
        public string LookupItem(string ItemStr)
        {
            using (var pItemStr = new StringWrapper(ItemStr))
            {
                using (var pItem = new StringWrapper())
                {
                    int hr = ITcStringCollection_LookupItem(GetHandle(), pItemStr.m_str, out pItem.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return pItem.ToString();
                }
            }
        }
        /// <summary>
        /// Like AddItem, but it overwrites the entry at Index; bounds checking is left to the
        /// native call.
        /// </summary>
        public void SetItem(int Index, string ItemStr)
        {
            using (var pItemStr = new StringWrapper(ItemStr))
            {
                int hr = ITcStringCollection_SetItem(GetHandle(), Index, pItemStr.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }

    }
}
