/*
 * Presents a native collection of enumeration entries as an enumerable .NET collection.
 * TcEnumInfoCollection sends each query, edit and factory call to a Native function on its handle,
 * and a negative result goes to NativeException.Throw. Each returned handle is wrapped in a fresh
 * TcEnumInfoImpl or TcEnumInfoCollection, or yields null when the explicit bool conversion of the
 * SharedHandle is false. TcEnumInfoCollectionEnum walks the collection by index through the
 * indexer, so one iteration costs one native Size read at the start and one native item read for
 * every Current access.
 */
using Privalix.TwinCAT.TypeSystem.Base;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// This enumerator works by index. Its position starts at -1 so that the first MoveNext lands
    /// on 0, and it keeps the item count fixed from the moment it is built.
    /// </summary>
    public class TcEnumInfoCollectionEnum : IEnumerator<ITcEnumInfo>
    {
        int Index_ = -1;
        int Size_;
        TcEnumInfoCollection Wrapped_;

        public TcEnumInfoCollectionEnum(TcEnumInfoCollection x)
        {
            // Rejects a null collection at construction rather than failing later inside MoveNext
            // or Current.
            if (x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            // Size is read only once, here, so items added or removed afterwards are not seen by
            // MoveNext. Example: with Size 3, MoveNext returns true for indices 0, 1 and 2, and
            // false on the fourth call, when Index_ becomes 3.
            Size_ = Wrapped_.Size;
        }

        Object IEnumerator.Current => Wrapped_[Index_];

        /// <summary>
        /// Each read goes through the collection indexer, so it calls native code and returns a new
        /// TcEnumInfoImpl wrapper every time instead of a cached one.
        /// </summary>
        public ITcEnumInfo Current => Wrapped_[Index_];

        public bool MoveNext()
        {
            Index_ += 1;
            return Index_ < Size_;
        }

        /// <summary>
        /// Moves back to before the first element but keeps the Size_ captured by the constructor;
        /// the count is not read again.
        /// </summary>
        public void Reset()
        {
            Index_ = -1;
        }

        /// <summary>
        /// There is nothing to release here: the enumerator holds no handle of its own, only a
        /// reference to the collection.
        /// </summary>
        public void Dispose()
        { }
    }

    public class TcEnumInfoCollection : HandleOwner, ITcEnumInfoCollection
    {
        /// <summary>
        /// Gives HandleOwner the collection's class identifier instead of an existing handle.
        /// </summary>
        public TcEnumInfoCollection() : base(Native.CLSID_TcEnumInfoCollection)
        { }
        /// <summary>
        /// Wraps a handle already returned by native code, as GetItemRange and Clone do with their
        /// results.
        /// </summary>
        internal TcEnumInfoCollection(IntPtr h) : base(h)
        { }

        public IEnumerator<ITcEnumInfo> GetEnumerator()
        {
            return new TcEnumInfoCollectionEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcEnumInfoCollectionEnum(this);
        }

        public int Size
        {
            get
            {
                var hr = Native.ITcEnumInfoCollection_get_Size(GetHandle(), out var pVal);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pVal;
            }
        }

        public ITcEnumInfo this[int Index]
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    // Index is passed to native code with no managed range check. Out-of-range
                    // access is reported only through hr.
                    var hr = Native.ITcEnumInfoCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // A handle that converts to false yields null. Otherwise a new TcEnumInfoImpl
                    // takes the pointer.
                    return (bool)pVal ? new TcEnumInfoImpl(pVal.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// lBound and uBound are passed through unchanged. The result is a separate collection
        /// wrapper, or null when the returned handle converts to false.
        /// </summary>
        public ITcEnumInfoCollection GetItemRange(int lBound, int uBound)
        {
            using (var ppItems = new SharedHandle())
            {
                var hr = Native.ITcEnumInfoCollection_GetItemRange(GetHandle(), lBound, uBound, out ppItems.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppItems ? new TcEnumInfoCollection(ppItems.Ptr) : null;
            }
        }

        /// <summary>
        /// The native call fills the wrapper's m_psa field. ToObjectArray turns it into a managed
        /// object array before the wrapper is disposed.
        /// </summary>
        public object[] ToArray()
        {
            using (var pArray = new ArrayWrapper())
            {
                var hr = Native.ITcEnumInfoCollection_ToArray(GetHandle(), out pArray.m_psa);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pArray.ToObjectArray();
            }
        }

        public void AddItem(ITcEnumInfo pItem)
        {
            // A null item is sent as IntPtr.Zero. For any other item, its handle pointer is
            // obtained through GetHandlePtr.
            var hr = Native.ITcEnumInfoCollection_AddItem(GetHandle(), pItem is null?IntPtr.Zero: GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            var hr = Native.ITcEnumInfoCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void RemoveAll()
        {
            var hr = Native.ITcEnumInfoCollection_RemoveAll(GetHandle());
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        /// <summary>
        /// The result is a new TcEnumInfoCollection around whatever handle the native Clone call
        /// returns, or null.
        /// </summary>
        public ITcEnumInfoCollection Clone()
        {
            using (var ppClone = new SharedHandle())
            {
                var hr = Native.ITcEnumInfoCollection_Clone(GetHandle(), out ppClone.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppClone ? new TcEnumInfoCollection(ppClone.Ptr) : null;
            }
        }

        public void RemoveItem(ITcEnumInfo pItem)
        {
            var hr = Native.ITcEnumInfoCollection_RemoveItem(GetHandle(), pItem is null?IntPtr.Zero: GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        /// <summary>
        /// Replaces the entry at Index. As with AddItem, a null pType becomes IntPtr.Zero.
        /// </summary>
        public void SetItem(int Index, ITcEnumInfo pType)
        {
            var hr = Native.ITcEnumInfoCollection_SetItem(GetHandle(), Index, pType is null?IntPtr.Zero: GetHandlePtr(pType));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public string ToXmlString()
        {
            using (var sw_str = new StringWrapper())
            {
                var hr = Native.ITcEnumInfoCollection_ToXmlString(GetHandle(), out sw_str.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return sw_str.ToString();
            }
        }

        /// <summary>
        /// Name is wrapped for the call. The lookup result follows the same null-or-wrapper rule as
        /// the indexer.
        /// </summary>
        public ITcEnumInfo LookupItem(string Name)
        {
            using (var sw_Name = new StringWrapper(Name))
            {
                using (var ppItem = new SharedHandle())
                {
                    var hr = Native.ITcEnumInfoCollection_LookupItem(GetHandle(), sw_Name.m_str, out ppItem.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)ppItem ? new TcEnumInfoImpl(ppItem.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// Value is an unsigned 32-bit number that defaults to 0. Either language text may be null,
        /// in which case IntPtr.Zero is passed in its place.
        /// </summary>
        public ITcEnumInfo CreateItem(ITcLangTxt pText, uint Value = 0, ITcLangTxt pComment = null)
        {
            using (var ppItem = new SharedHandle())
            {
                var hr = Native.ITcEnumInfoCollection_CreateItem(GetHandle(), pText is null?IntPtr.Zero: GetHandlePtr(pText), Value, pComment is null?IntPtr.Zero: GetHandlePtr(pComment), out ppItem.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppItem ? new TcEnumInfoImpl(ppItem.Ptr) : null;
            }
        }

        /// <summary>
        /// The XML text is wrapped for the call. The native side returns the handle of the new
        /// entry, which is wrapped like the other results.
        /// </summary>
        public ITcEnumInfo CreateItemFromXmlString(string pStr)
        {
            using (var sw_pStr = new StringWrapper(pStr))
            {
                using (var ppItem = new SharedHandle())
                {
                    var hr = Native.ITcEnumInfoCollection_CreateItemFromXmlString(GetHandle(), sw_pStr.m_str, out ppItem.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)ppItem ? new TcEnumInfoImpl(ppItem.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// Value widens to a signed 64-bit long here, and signedValue is forwarded to the native
        /// call as a separate flag. The optional text arguments are the same as in CreateItem.
        /// </summary>
        public ITcEnumInfo CreateItemEx(ITcLangTxt pText, long Value = 0, bool signedValue = false, ITcLangTxt pComment = null)
        {
            using (var ppItem = new SharedHandle())
            {
                var hr = Native.ITcEnumInfoCollection_CreateItemEx(GetHandle(), pText is null?IntPtr.Zero: GetHandlePtr(pText), Value, signedValue, pComment is null?IntPtr.Zero: GetHandlePtr(pComment), out ppItem.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppItem ? new TcEnumInfoImpl(ppItem.Ptr) : null;
            }
        }
    }
}
