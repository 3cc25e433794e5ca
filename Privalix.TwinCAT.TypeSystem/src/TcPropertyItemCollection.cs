/*
 * Wraps a native collection of property items behind the HandleOwner handle and exposes it as an
 * enumerable of ITcPropertyItem. Each operation other than construction and enumeration is one
 * Native call with the collection handle. A negative status goes to NativeException.Throw, and a
 * returned pointer becomes a new TcPropertyItemImpl or TcPropertyItemCollection, or null when the
 * pointer is empty. The enumerator caches the count at creation and reaches each element through
 * the indexer, so it depends on Size and this[int] keeping the same index base.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// Class implements iterator
    public class TcPropertyItemCollectionEnum : IEnumerator<ITcPropertyItem>
    {
        /// <summary>
        /// The value -1 means no element is selected yet; MoveNext must be called once before
        /// Current refers to index 0.
        /// </summary>
        private int                     Index_ = -1;
        /// <summary>
        /// Read from Size only in the constructor, so the number of steps is fixed when enumeration
        /// starts, even if the native collection later grows or shrinks.
        /// </summary>
        private int                     Size_;
        /// <summary>
        /// Current indexes this collection on every read, so each access is a native call that
        /// returns a freshly built wrapper.
        /// </summary>
        private TcPropertyItemCollection Wrapped_;

        /// Constructor
        public TcPropertyItemCollectionEnum(TcPropertyItemCollection x)
        {
            // Throws ArgumentException for a null collection; a native failure while reading Size
            // is raised by the Size getter instead.
            if (x == null)
            {
                throw (new ArgumentException("Collection is invalid."));
            }

            Wrapped_ = x;
            Size_    = Wrapped_.Size;
        }
        // IEnumerator
        object IEnumerator.Current => Wrapped_[Index_];
        /// The actual value
        public ITcPropertyItem Current => Wrapped_[Index_];

        /// <summary>
        /// Move iterator one step forward.
        /// </summary>
        /// <returns>
        /// true     : success.
        ///  false    : no more items.
        /// </returns>
        public bool MoveNext()
        {
            Index_++;
            // For a cached size of 2, the first two calls return true for indices 0 and 1, and the
            // third returns false; with size 0 the first call already returns false.
            return Index_ < Size_;
        }
        /// Reset iterator
        public void Reset()
        {
            // Only the cursor is reset; the count cached at construction stays in use.
            Index_ = -1;
        }
        // IDisposable
        /// Dispose iterator
        public void Dispose() { }
    }

    /// <summary>
    /// Collection of ITcPropertyItem
    /// 
    /// Interface only valid with creatector CLSID_TcPropertyItemCollection
    /// </summary>
    public class TcPropertyItemCollection : HandleOwner, ITcPropertyItemCollection, IEnumerable<ITcPropertyItem>, IEnumerable, IDynamicCastable
    {
        // Constructor
        ///  Constructor related to CLSID_TcPropertyItemCollection
        public TcPropertyItemCollection() : base(Native.CLSID_TcPropertyItemCollection) { }

        /// <summary>
        /// Used when a native call has returned a collection handle, as in GetItemRange and Clone;
        /// the public constructor instead creates a new native object from the class id.
        /// </summary>
        internal TcPropertyItemCollection(IntPtr h) : base(h) { }
        // IEnumerable
        /// Gets the enumerator of the interface
        /// Return an instance of the TcPropertyItemCollectionEnum class
        public IEnumerator<ITcPropertyItem> GetEnumerator()
        {
            // A new enumerator per call means separate foreach loops each read Size on their own
            // and do not share a cursor.
            return new TcPropertyItemCollectionEnum(this);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcPropertyItemCollectionEnum(this);
        }

        // ITcPropertyItemCollection
        /// <inheritdoc />
        public int Size
        {
            get
            {
                // A native failure leaves Size unset, and the status check runs before the value
                // is returned.
                var ret = Native.ITcPropertyItemCollection_get_Size(GetHandle(), out var Size);
                if (ret < 0)
                {
                    NativeException.Throw(ret);
                }

                return Size;
            }
        }
        /// <inheritdoc />
        public ITcPropertyItem this[int Index]
        {
            get
            {
                using(var ptrReturn = new SharedHandle())
                {
                    // The out pointer lands in the SharedHandle, and the TcPropertyItemImpl is
                    // built before the using block ends and disposes it.
                    var ret = Native.ITcPropertyItemCollection_get_Item(GetHandle(), Index, out ptrReturn.Ptr);
                    if (ret < 0)
                    {
                        NativeException.Throw(ret);
                    }

                    // An empty pointer with a non-negative status yields null, so a caller that
                    // indexes past the end may see null or an exception depending on the native
                    // status.
                    return (bool)ptrReturn ? new TcPropertyItemImpl(ptrReturn.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// lBound and uBound are forwarded as given; the result is a separate collection handle,
        /// not a view kept by this wrapper.
        /// </summary>
        public ITcPropertyItemCollection GetItemRange(int lBound, int uBound)
        {
            using(var ptrReturn = new SharedHandle())
            {
                var ret = Native.ITcPropertyItemCollection_GetItemRange(GetHandle(), lBound, uBound, out ptrReturn.Ptr);
                if (ret < 0)
                {
                    NativeException.Throw(ret);
                }

                return (bool)ptrReturn ? new TcPropertyItemCollection(ptrReturn.Ptr) : null;
            }
        }

        public object[] ToArray()
        {
            using(var ppsa = new ArrayWrapper())
            {
                // The out array is converted by ArrayWrapper into plain objects while the wrapper
                // is still alive; callers must cast the elements themselves.
                var ret = Native.ITcPropertyItemCollection_ToArray(GetHandle(), out ppsa.m_psa);
                if (ret < 0)
                {
                    NativeException.Throw(ret);
                }

                return ppsa.ToObjectArray();
            }
        }

        public void AddItem(ITcPropertyItem pItem)
        {
            // The item's handle is taken through HandleOwner.GetHandlePtr; null becomes
            // IntPtr.Zero and is left to the native side to accept or refuse.
            var ret = Native.ITcPropertyItemCollection_AddItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
            if (ret < 0)
            {
                NativeException.Throw(ret);
            }
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            // No managed check on the bounds; invalid ranges are reported only through the native
            // status.
            var ret = Native.ITcPropertyItemCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (ret < 0)
            {
                NativeException.Throw(ret);
            }
        }

        public void RemoveAll()
        {
            // Removes every item natively; an enumerator already created keeps its old count.
            var ret = Native.ITcPropertyItemCollection_RemoveAll(GetHandle());
            if (ret < 0)
            {
                NativeException.Throw(ret);
            }
        }

        public ITcPropertyItemCollection Clone()
        {
            using(var ppRet = new SharedHandle())
            {
                var ret = Native.ITcPropertyItemCollection_Clone(GetHandle(), out ppRet.Ptr);
                if (ret < 0)
                {
                    NativeException.Throw(ret);
                }

                // The clone comes back as its own native handle, wrapped through the internal
                // constructor, or as null when no pointer is returned.
                return (bool)ppRet ? new TcPropertyItemCollection(ppRet.Ptr) : null;
            }
        }

        public void RemoveItem(ITcPropertyItem pItem)
        {
            // The item to remove is identified by its handle; null is sent as IntPtr.Zero.
            var ret = Native.ITcPropertyItemCollection_RemoveItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
            if (ret < 0)
            {
                NativeException.Throw(ret);
            }
        }

        public void SetItem(int Index, ITcPropertyItem pType)
        {
            // Replaces the element at Index with pType's handle, or with IntPtr.Zero when pType is
            // null; index validity is checked only by the native call.
            var ret = Native.ITcPropertyItemCollection_SetItem(GetHandle(), Index, pType != null ? HandleOwner.GetHandlePtr(pType) : IntPtr.Zero);
            if (ret < 0)
            {
                NativeException.Throw(ret);
            }
        }

        public string ToXmlString()
        {
            using(var ppStr = new StringWrapper())
            {
                // The native string is received into the StringWrapper and copied out by ToString
                // before the block disposes it.
                var ret = Native.ITcPropertyItemCollection_ToXmlString(GetHandle(), out ppStr.m_str);
                if (ret < 0)
                {
                    NativeException.Throw(ret);
                }

                return ppStr.ToString();
            }
        }

        public ITcPropertyItem LookupItem(string Name)
        {
            using(var pName = new StringWrapper(Name))
                using(var ppRet = new SharedHandle())
                {
                    // Lookup happens on the native side by name; when no pointer comes back under
                    // a non-negative status, the result is null.
                    var ret = Native.ITcPropertyItemCollection_LookupItem(GetHandle(), pName.m_str, out ppRet.Ptr);
                    if (ret < 0)
                    {
                        NativeException.Throw(ret);
                    }

                    return (bool)ppRet ? new TcPropertyItemImpl(ppRet.Ptr) : null;
                }
        }

        /// <summary>
        /// All arguments after pTypeRef are optional: zero sizes and code offsets, HideSubItems
        /// false, and null objects that become IntPtr.Zero. BitSizeX86 and BitSizeX64, and
        /// GetCodeOffs and SetCodeOffs, are pairs of the same type, so swapped values still
        /// compile.
        /// </summary>
        public ITcPropertyItem CreateItem(string     Name,                           ITcTypeRef pTypeRef,
                                          long       BitSizeX86   = 0L,              long       BitSizeX64        = 0L,
                                          uint       GetCodeOffs  = 0u,              uint       SetCodeOffs       = 0u,
                                          ITcArrayInfoCollection pArrays = null, ITcPropertyCollection pProps = null,
                                          bool                   HideSubItems = false, ITcLangTxt pComment = null, ITcLangTxt pUnit = null,
                                          string                 Xml          = null)
        {
            using(var pName_Name = new StringWrapper(Name))
                using(var pXml_Xml = new StringWrapper(Xml))
                    using(var ppRet = new SharedHandle())
                    {
                        // Arguments are passed in the native function's order; HideSubItems is
                        // passed as a plain bool, and every object argument goes through the same
                        // null-to-IntPtr.Zero rule.
                        var ret = Native.ITcPropertyItemCollection_CreateItem(GetHandle(), pName_Name.m_str,
                                                                              pTypeRef != null ? HandleOwner.GetHandlePtr(pTypeRef) : IntPtr.Zero, BitSizeX86,
                                                                              BitSizeX64, GetCodeOffs, SetCodeOffs,
                                                                              pArrays != null ? HandleOwner.GetHandlePtr(pArrays) : IntPtr.Zero,
                                                                              pProps != null ? HandleOwner.GetHandlePtr(pProps) : IntPtr.Zero, HideSubItems,
                                                                              pComment != null ? HandleOwner.GetHandlePtr(pComment) : IntPtr.Zero,
                                                                              pUnit != null ? HandleOwner.GetHandlePtr(pUnit) : IntPtr.Zero, pXml_Xml.m_str,
                                                                              out ppRet.Ptr);
                        if (ret < 0)
                        {
                            NativeException.Throw(ret);
                        }

                        // The new item is wrapped only when a pointer comes back; otherwise null
                        // is returned.
                        return (bool)ppRet ? new TcPropertyItemImpl(ppRet.Ptr) : null;
                    }
        }

        public ITcPropertyItem CreateItemFromXmlString(string pStr)
        {
            using(var pStr_Str = new StringWrapper(pStr))
                using(var ppRet = new SharedHandle())
                {
                    // The whole item is described by the XML string in pStr, which is passed
                    // through StringWrapper; the result follows the same null rule as CreateItem.
                    var ret = Native.ITcPropertyItemCollection_CreateItemFromXmlString(GetHandle(), pStr_Str.m_str, out ppRet.Ptr);
                    if (ret < 0)
                    {
                        NativeException.Throw(ret);
                    }

                    return (bool)ppRet ? new TcPropertyItemImpl(ppRet.Ptr) : null;
                }
        }
    }

}
