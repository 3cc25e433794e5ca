/*
 * Wraps a native name-value-pair collection reached through a handle. Each member makes one
 * Native.ITcNvpCollection_ call on GetHandle(), and NativeException.Throw turns a negative HRESULT
 * into an exception before any result is used. A returned handle is wrapped in a new TcNvpImpl or
 * TcNvpCollection, or gives null when the SharedHandle converts to false. Items passed in go down
 * as GetHandlePtr pointers, with IntPtr.Zero for null. TcNvpCollectionEnum walks the collection
 * through the indexer, using a size it reads once when it is created.
 */
using Privalix.TwinCAT.TypeSystem.Base;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Index-based enumerator: MoveNext only advances the counter, and each read of Current fetches
    /// the item again through the collection's indexer, so every read is a native call that gives a
    /// new TcNvpImpl wrapper.
    /// </summary>
    public class TcNvpCollectionEnum : IEnumerator<ITcNvp>
    {
        int Index_ = -1;
        int Size_;
        TcNvpCollection Wrapped_;

        public TcNvpCollectionEnum(TcNvpCollection x)
        {
            if (x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            // Size is read once here and Reset does not read it again, so the indices visited stay
            // 0 to Size_-1 as counted at this point.
            Size_ = Wrapped_.Size;
        }

        Object IEnumerator.Current => Wrapped_[Index_];

        public ITcNvp Current => Wrapped_[Index_];

        public bool MoveNext()
        {
            Index_ += 1;
            // With Size_ 3, successive calls move Index_ to 0, 1 and 2 (true), then to 3 (false),
            // and later calls keep returning false.
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }

        public void Dispose()
        { }
    }

    public class TcNvpCollection : HandleOwner, ITcNvpCollection
    {
        /// <summary>
        /// Creates a new native collection from its class id; the handle constructor below instead
        /// wraps a handle returned by GetItemRange or Clone.
        /// </summary>
        public TcNvpCollection() : base(Native.CLSID_TcNvpCollection)
        { }
        internal TcNvpCollection(IntPtr h) : base(h)
        { }

        public IEnumerator<ITcNvp> GetEnumerator()
        {
            return new TcNvpCollectionEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcNvpCollectionEnum(this);
        }

        public int Size
        {
            get
            {
                // Each read of Size is a fresh native call, so a loop that tests Size on every
                // pass queries it every time.
                var hr = Native.ITcNvpCollection_get_Size(GetHandle(), out var pVal);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pVal;
            }
        }

        public ITcNvp this[int Index]
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    // The pointer is wrapped in a TcNvpImpl before the using block disposes pVal
                    // on return.
                    var hr = Native.ITcNvpCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)pVal ? new TcNvpImpl(pVal.Ptr) : null;
                }
            }
        }

        public ITcNvpCollection GetItemRange(int lBound, int uBound)
        {
            using (var ppItems = new SharedHandle())
            {
                var hr = Native.ITcNvpCollection_GetItemRange(GetHandle(), lBound, uBound, out ppItems.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppItems ? new TcNvpCollection(ppItems.Ptr) : null;
            }
        }

        public object[] ToArray()
        {
            using (var pArray = new ArrayWrapper())
            {
                // The native array arrives in ArrayWrapper and is converted to managed objects
                // before the wrapper is disposed.
                var hr = Native.ITcNvpCollection_ToArray(GetHandle(), out pArray.m_psa);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pArray.ToObjectArray();
            }
        }

        public void AddItem(ITcNvp pItem)
        {
            // A null item is sent as IntPtr.Zero, which leaves what happens to the native side; a
            // failing result then throws.
            var hr = Native.ITcNvpCollection_AddItem(GetHandle(), pItem is null?IntPtr.Zero: GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            var hr = Native.ITcNvpCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void RemoveAll()
        {
            var hr = Native.ITcNvpCollection_RemoveAll(GetHandle());
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public ITcNvpCollection Clone()
        {
            using (var ppClone = new SharedHandle())
            {
                var hr = Native.ITcNvpCollection_Clone(GetHandle(), out ppClone.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppClone ? new TcNvpCollection(ppClone.Ptr) : null;
            }
        }

        public void RemoveItem(ITcNvp pItem)
        {
            var hr = Native.ITcNvpCollection_RemoveItem(GetHandle(), pItem is null?IntPtr.Zero: GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void SetItem(int Index, ITcNvp pType)
        {
            var hr = Native.ITcNvpCollection_SetItem(GetHandle(), Index, pType is null?IntPtr.Zero: GetHandlePtr(pType));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public ITcNvp CreateItem(string Name, object Value, bool Copy)
        {
            using (var sw_Name = new StringWrapper(Name))
            {
                using (var vw_Value = new VariantWrapper(Value))
                {
                    using (var ppDest = new SharedHandle())
                    {
                        // Name and Value are marshalled through wrappers that stay alive until the
                        // native call and the wrapping are done; the nested usings then dispose
                        // ppDest, vw_Value and sw_Name in that order.
                        var hr = Native.ITcNvpCollection_CreateItem(GetHandle(), sw_Name.m_str, vw_Value.Pointer, Copy, out ppDest.Ptr);
                        if (hr < 0)
                        {
                            NativeException.Throw(hr);
                        }
                        return (bool)ppDest ? new TcNvpImpl(ppDest.Ptr) : null;
                    }
                }
            }
        }

        public void AddItemByVal(ITcNvp pNvp)
        {
            // Same call pattern as AddItem, but through the native AddItemByVal entry point.
            var hr = Native.ITcNvpCollection_AddItemByVal(GetHandle(), pNvp is null?IntPtr.Zero:GetHandlePtr(pNvp));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public ITcNvp LookupItemByName(string Name)
        {
            using (var sw_Name = new StringWrapper(Name))
            {
                using (var ppItem = new SharedHandle())
                {
                    var hr = Native.ITcNvpCollection_LookupItemByName(GetHandle(), sw_Name.m_str, out ppItem.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)ppItem ? new TcNvpImpl(ppItem.Ptr) : null;
                }
            }
        }

        public void Import(ITcNvpCollection pSrc, bool Override = false, bool byValue = false)
        {
            // Override and byValue default to false and are passed straight to the native import.
            var hr = Native.ITcNvpCollection_Import(GetHandle(), pSrc is null?IntPtr.Zero:GetHandlePtr(pSrc), Override, byValue);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public object LookupValueByName(string Name)
        {
            using (var sw_Name = new StringWrapper(Name))
            {
                using (var pValue = new VariantWrapper())
                {
                    // The value buffer is passed by pointer for the native side to fill, then
                    // ToObject copies it into a managed object before disposal.
                    var hr = Native.ITcNvpCollection_LookupValueByName(GetHandle(), sw_Name.m_str, pValue.Pointer);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return pValue.ToObject();
                }
            }
        }

        public string LookupStrValueByName(string Name)
        {
            using (var sw_Name = new StringWrapper(Name))
            {
                using (var sw_pVal = new StringWrapper())
                {
                    var hr = Native.ITcNvpCollection_LookupStrValueByName(GetHandle(), sw_Name.m_str, out sw_pVal.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // The native string is turned into a managed string before sw_pVal is
                    // disposed.
                    return sw_pVal.ToString();
                }
            }
        }
    }
}
