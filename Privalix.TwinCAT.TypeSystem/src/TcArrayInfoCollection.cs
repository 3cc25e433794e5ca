/*
 * Wraps a native array-info collection and makes it enumerable from .NET. TcArrayInfoCollection
 * calls one Native function per member with its own handle, treats a negative HRESULT as failure
 * and passes it to NativeException.Throw. It wraps returned handles as TcArrayInfoImpl,
 * TcIndexRangeImpl or a new TcArrayInfoCollection. TcArrayInfoCollectionEnum walks the collection
 * by index, reading Size once and then each element through the indexer, so every step is a
 * separate native call.
 */
using Privalix.TwinCAT.TypeSystem.Base;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Index_ starts at -1 so that the first MoveNext lands on element 0, as IEnumerator requires.
    /// </summary>
    public class TcArrayInfoCollectionEnum : IEnumerator<ITcArrayInfo>
    {
        int Index_ = -1;
        /// <summary>
        /// Size_ is captured once in the constructor, so items added or removed later do not change
        /// the loop bound.
        /// </summary>
        int Size_;
        TcArrayInfoCollection Wrapped_;

        public TcArrayInfoCollectionEnum(TcArrayInfoCollection x)
        {
            // A null collection is rejected with ArgumentException.
            if (x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }

        /// <summary>
        /// Current reads through the indexer each time, so every access is a native call. Before
        /// MoveNext, or after the end, it asks for index -1 or Size_.
        /// </summary>
        Object IEnumerator.Current => Wrapped_[Index_];

        public ITcArrayInfo Current => Wrapped_[Index_];

        /// <summary>
        /// Example: with Size_ 3, MoveNext returns true for indices 0, 1 and 2 and false once
        /// Index_ reaches 3; later calls keep returning false.
        /// </summary>
        public bool MoveNext()
        {
            Index_ += 1;
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }

        /// <summary>
        /// Nothing to release: the enumerator holds no handle of its own, only a reference to the
        /// collection.
        /// </summary>
        public void Dispose()
        { }
    }

    public class TcArrayInfoCollection : HandleOwner, ITcArrayInfoCollection
    {
        /// <summary>
        /// The public constructor gives the base class the collection's CLSID, while the internal
        /// one wraps a handle already returned by a native call.
        /// </summary>
        public TcArrayInfoCollection() : base(Native.CLSID_TcArrayInfoCollection)
        { }
        internal TcArrayInfoCollection(IntPtr h) : base(h)
        { }

        public IEnumerator<ITcArrayInfo> GetEnumerator()
        {
            return new TcArrayInfoCollectionEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcArrayInfoCollectionEnum(this);
        }

        public int Size
        {
            get
            {
                // hr < 0 is the failure test used by every member: any negative HRESULT goes to
                // NativeException.Throw, while zero and positive codes are treated as success.
                var hr = Native.ITcArrayInfoCollection_get_Size(GetHandle(), out var pVal);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pVal;
            }
        }

        public ITcArrayInfo this[int Index]
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    var hr = Native.ITcArrayInfoCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // An empty returned handle yields null instead of a wrapper, so callers must
                    // expect null items.
                    return (bool)pVal ? new TcArrayInfoImpl(pVal.Ptr) : null;
                }
            }
        }

        public ITcArrayInfoCollection GetItemRange(int lBound, int uBound)
        {
            using (var ppItems = new SharedHandle())
            {
                var hr = Native.ITcArrayInfoCollection_GetItemRange(GetHandle(), lBound, uBound, out ppItems.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppItems ? new TcArrayInfoCollection(ppItems.Ptr) : null;
            }
        }

        public object[] ToArray()
        {
            // ArrayWrapper receives the native array in m_psa, and ToObjectArray converts it
            // within the using block.
            using (var pArray = new ArrayWrapper())
            {
                var hr = Native.ITcArrayInfoCollection_ToArray(GetHandle(), out pArray.m_psa);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pArray.ToObjectArray();
            }
        }

        public void AddItem(ITcArrayInfo pItem)
        {
            // A null item is sent to native code as IntPtr.Zero; otherwise GetHandlePtr supplies
            // the item's handle.
            var hr = Native.ITcArrayInfoCollection_AddItem(GetHandle(), pItem is null?IntPtr.Zero: GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            var hr = Native.ITcArrayInfoCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void RemoveAll()
        {
            var hr = Native.ITcArrayInfoCollection_RemoveAll(GetHandle());
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public ITcArrayInfoCollection Clone()
        {
            using (var ppClone = new SharedHandle())
            {
                var hr = Native.ITcArrayInfoCollection_Clone(GetHandle(), out ppClone.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppClone ? new TcArrayInfoCollection(ppClone.Ptr) : null;
            }
        }

        public void RemoveItem(ITcArrayInfo pItem)
        {
            var hr = Native.ITcArrayInfoCollection_RemoveItem(GetHandle(), pItem is null?IntPtr.Zero: GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void SetItem(int Index, ITcArrayInfo pType)
        {
            var hr = Native.ITcArrayInfoCollection_SetItem(GetHandle(), Index, pType is null?IntPtr.Zero: GetHandlePtr(pType));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public string ToXmlString()
        {
            // ToString runs inside the using block, before the StringWrapper is disposed.
            using (var sw_str = new StringWrapper())
            {
                var hr = Native.ITcArrayInfoCollection_ToXmlString(GetHandle(), out sw_str.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return sw_str.ToString();
            }
        }

        public long TotalElementCount
        {
            get
            {
                var hr = Native.ITcArrayInfoCollection_get_TotalElementCount(GetHandle(), out var pVal);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pVal;
            }
        }

        /// <summary>
        /// Only lBound and Elements are required; the defaults pass Lvl 0, PtrTo 0 and IsRef true.
        /// </summary>
        public ITcArrayInfo CreateItem(int lBound, uint Elements, uint Lvl = 0, uint PtrTo = 0, bool IsRef = true)
        {
            using (var ppItem = new SharedHandle())
            {
                var hr = Native.ITcArrayInfoCollection_CreateItem(GetHandle(), lBound, Elements, Lvl, PtrTo, IsRef, out ppItem.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppItem ? new TcArrayInfoImpl(ppItem.Ptr) : null;
            }
        }

        public ITcIndexRange CreateIndexRange()
        {
            using (var ppIndexRange = new SharedHandle())
            {
                var hr = Native.ITcArrayInfoCollection_CreateIndexRange(GetHandle(), out ppIndexRange.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppIndexRange ? new TcIndexRangeImpl(ppIndexRange.Ptr) : null;
            }
        }

        public ITcArrayInfo CreateItemFromXmlString(string pStr)
        {
            // The input string is wrapped before the native call, and both wrappers are released
            // only after the result is built, the string one last.
            using (var sw_pStr = new StringWrapper(pStr))
            {
                using (var ppItem = new SharedHandle())
                {
                    var hr = Native.ITcArrayInfoCollection_CreateItemFromXmlString(GetHandle(), sw_pStr.m_str, out ppItem.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)ppItem ? new TcArrayInfoImpl(ppItem.Ptr) : null;
                }
            }
        }
    }
}
