/*
 * Wraps a native collection of sub-items behind the HandleOwner handle and exposes it as an
 * enumerable of ITcSubItem. Each operation other than construction and enumeration is a single
 * Native call on the collection handle. A negative status is passed to NativeException.Throw, and
 * a returned pointer is wrapped as a new TcSubItemImpl or TcSubItemCollection, or becomes null
 * when empty. Besides plain, array and enum creation, the collection supports lookup, range and
 * XML operations, all following the same status-check-then-wrap pattern. The enumerator caches the
 * count once and reads each element through the indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// Class implements iterator
    public class TcSubItemCollectionEnum : IEnumerator<ITcSubItem>
    {
        /// <summary>
        /// Begins at -1 so the first MoveNext moves to index 0; reading Current before any MoveNext
        /// sends -1 to the native indexer.
        /// </summary>
        private int                 Index_ = -1;
        /// <summary>
        /// Set once from Size in the constructor; a collection changed during enumeration does not
        /// change this bound.
        /// </summary>
        private int                 Size_;
        /// <summary>
        /// Current goes through Wrapped_[Index_] on every access, creating a new TcSubItemImpl each
        /// time rather than caching one.
        /// </summary>
        private TcSubItemCollection Wrapped_;

        /// Constructor
        public TcSubItemCollectionEnum(TcSubItemCollection x)
        {
            // A null collection fails fast with ArgumentException before any native call is made.
            if (x == null)
            {
                throw (new ArgumentException("Collection is invalid."));
            }

            Wrapped_ = x;
            // Reading Size here makes creating the enumerator itself a native call, which can fail
            // through the status check in Size.
            Size_    = Wrapped_.Size;
        }
        // IEnumerator
        object IEnumerator.Current => Wrapped_[Index_];
        /// The actual value
        public ITcSubItem Current => Wrapped_[Index_];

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
            // If the cached size is 4, indices 0 to 3 return true and index 4 returns false; later
            // calls keep returning false, as the index only grows.
            return Index_ < Size_;
        }
        /// Reset iterator
        public void Reset()
        {
            // Goes back to before the first element without re-reading the count.
            Index_ = -1;
        }
        // IDisposable
        /// Dispose iterator
        public void Dispose() { }
    }

    /// <summary>
    /// Collection of ITcSubItem
    /// 
    /// Interface only valid with creatector CLSID_TcSubItemCollection
    /// </summary>
    public class TcSubItemCollection : HandleOwner, ITcSubItemCollection, IEnumerable<ITcSubItem>, IEnumerable, IDynamicCastable
    {
        // Constructor
        ///  Constructor related to CLSID_TcSubItemCollection
        public TcSubItemCollection() : base(Native.CLSID_TcSubItemCollection) { }

        /// <summary>
        /// Wraps an existing native handle for results of GetItemRange and Clone; the public
        /// constructor creates a new native object from the class id instead.
        /// </summary>
        internal TcSubItemCollection(IntPtr h) : base(h) { }
        // IEnumerable
        /// Gets the enumerator of the interface
        /// Return an instance of the TcSubItemCollectionEnum class
        public IEnumerator<ITcSubItem> GetEnumerator()
        {
            // A new enumerator for each call, so nested or repeated loops each keep their own
            // cursor and cached count.
            return new TcSubItemCollectionEnum(this);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcSubItemCollectionEnum(this);
        }

        // ITcSubItemCollection
        /// <inheritdoc />
        public int Size
        {
            get
            {
                // The count is written through the out parameter; the status check comes before it
                // is returned.
                var ret = Native.ITcSubItemCollection_get_Size(GetHandle(), out var Size);
                if (ret < 0)
                {
                    NativeException.Throw(ret);
                }

                return Size;
            }
        }
        /// <inheritdoc />
        public ITcSubItem this[int Index]
        {
            get
            {
                using(var ptrReturn = new SharedHandle())
                {
                    // The element pointer is written into the SharedHandle, which stays alive
                    // until the wrapper has been built.
                    var ret = Native.ITcSubItemCollection_get_Item(GetHandle(), Index, out ptrReturn.Ptr);
                    if (ret < 0)
                    {
                        NativeException.Throw(ret);
                    }

                    // Null is returned, not an exception, when the status is non-negative but no
                    // pointer came back.
                    return (bool)ptrReturn ? new TcSubItemImpl(ptrReturn.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// The bounds are forwarded without checks; the returned collection has its own native
        /// handle and is wrapped through the internal constructor.
        /// </summary>
        public ITcSubItemCollection GetItemRange(int lBound, int uBound)
        {
            using(var ptrReturn = new SharedHandle())
            {
                var ret = Native.ITcSubItemCollection_GetItemRange(GetHandle(), lBound, uBound, out ptrReturn.Ptr);
                if (ret < 0)
                {
                    NativeException.Throw(ret);
                }

                return (bool)ptrReturn ? new TcSubItemCollection(ptrReturn.Ptr) : null;
            }
        }

        public object[] ToArray()
        {
            using(var ppsa = new ArrayWrapper())
            {
                // ArrayWrapper receives the native array and converts it to object[] before
                // disposal; elements must be cast by the caller.
                var ret = Native.ITcSubItemCollection_ToArray(GetHandle(), out ppsa.m_psa);
                if (ret < 0)
                {
                    NativeException.Throw(ret);
                }

                return ppsa.ToObjectArray();
            }
        }

        public void AddItem(ITcSubItem pItem)
        {
            // A null item is sent as IntPtr.Zero; acceptance is up to the native status.
            var ret = Native.ITcSubItemCollection_AddItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
            if (ret < 0)
            {
                NativeException.Throw(ret);
            }
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            // Range validity is left entirely to the native call and is reported through its
            // status.
            var ret = Native.ITcSubItemCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (ret < 0)
            {
                NativeException.Throw(ret);
            }
        }

        public void RemoveAll()
        {
            // Empties the native collection; existing enumerators still hold their earlier count.
            var ret = Native.ITcSubItemCollection_RemoveAll(GetHandle());
            if (ret < 0)
            {
                NativeException.Throw(ret);
            }
        }

        public ITcSubItemCollection Clone()
        {
            using(var ppRet = new SharedHandle())
            {
                var ret = Native.ITcSubItemCollection_Clone(GetHandle(), out ppRet.Ptr);
                if (ret < 0)
                {
                    NativeException.Throw(ret);
                }

                // Returns a wrapper over the new native handle from Clone, or null if none was
                // produced.
                return (bool)ppRet ? new TcSubItemCollection(ppRet.Ptr) : null;
            }
        }

        public void RemoveItem(ITcSubItem pItem)
        {
            // The item is passed by its handle from HandleOwner.GetHandlePtr, or IntPtr.Zero for
            // null.
            var ret = Native.ITcSubItemCollection_RemoveItem(GetHandle(), pItem != null ? HandleOwner.GetHandlePtr(pItem) : IntPtr.Zero);
            if (ret < 0)
            {
                NativeException.Throw(ret);
            }
        }

        public void SetItem(int Index, ITcSubItem pType)
        {
            // Puts pType's handle at Index, or IntPtr.Zero when it is null; the native call checks
            // the index.
            var ret = Native.ITcSubItemCollection_SetItem(GetHandle(), Index, pType != null ? HandleOwner.GetHandlePtr(pType) : IntPtr.Zero);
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
                // before the wrapper is disposed.
                var ret = Native.ITcSubItemCollection_ToXmlString(GetHandle(), out ppStr.m_str);
                if (ret < 0)
                {
                    NativeException.Throw(ret);
                }

                return ppStr.ToString();
            }
        }

        public ITcSubItem LookupItem(string Name)
        {
            using(var pName = new StringWrapper(Name))
                using(var ppRet = new SharedHandle())
                {
                    // Looked up on the native side by the name passed through StringWrapper; a
                    // non-negative status with no pointer yields null.
                    var ret = Native.ITcSubItemCollection_LookupItem(GetHandle(), pName.m_str, out ppRet.Ptr);
                    if (ret < 0)
                    {
                        NativeException.Throw(ret);
                    }

                    return (bool)ppRet ? new TcSubItemImpl(ppRet.Ptr) : null;
                }
        }

        /// <summary>
        /// Besides Name, only pTypeSystem and pTypeRef have no default; other values default to
        /// zero sizes and offsets, the undefined flag, and null objects sent as IntPtr.Zero. Four
        /// adjacent long parameters, BitSizeX86, BitSizeX64, BitOffSetX86 and BitOffSetX64, can be
        /// swapped at a call site without a compile error.
        /// </summary>
        public ITcSubItem CreateItem(string     Name,                          ITcTypeSystemEx pTypeSystem, ITcTypeRef pTypeRef,
                                     long       BitSizeX86      = 0L,          long            BitSizeX64       = 0L, long BitOffSetX86 = 0L, long BitOffSetX64 = 0L,
                                     TcSubItemFlags Flags = TcSubItemFlags.TC_SUBITEM_FLAG_UNDEFINED,
                                     ITcPropertyCollection pProperties = null, ITcLangTxt pDisplay = null, ITcLangTxt pComment = null,
                                     ITcLangTxt            pUnit       = null, ITcDefault    pDefault = null,
                                     string                Xml         = null)
        {
            // Name and Xml are each wrapped in a StringWrapper, and all three wrappers stay alive
            // until the native call has returned and the result is wrapped.
            using(var pName_Name = new StringWrapper(Name))
                using(var pXml_Xml = new StringWrapper(Xml))
                    using(var ppRet = new SharedHandle())
                    {
                        // Arguments follow the native function's order: handles, the four sizes
                        // and offsets, flags, then properties, display, comment, unit, default and
                        // Xml; keep this order when editing.
                        var ret = Native.ITcSubItemCollection_CreateItem(
                            GetHandle(), pName_Name.m_str, pTypeSystem != null ? HandleOwner.GetHandlePtr(pTypeSystem) : IntPtr.Zero,
                            pTypeRef != null ? HandleOwner.GetHandlePtr(pTypeRef) : IntPtr.Zero, BitSizeX86, BitSizeX64, BitOffSetX86, BitOffSetX64, Flags,
                            pProperties != null ? HandleOwner.GetHandlePtr(pProperties) : IntPtr.Zero, pDisplay != null ? HandleOwner.GetHandlePtr(pDisplay) : IntPtr.Zero,
                            pComment != null ? HandleOwner.GetHandlePtr(pComment) : IntPtr.Zero, pUnit != null ? HandleOwner.GetHandlePtr(pUnit) : IntPtr.Zero,
                            pDefault != null ? HandleOwner.GetHandlePtr(pDefault) : IntPtr.Zero, pXml_Xml.m_str, out ppRet.Ptr);
                        if (ret < 0)
                        {
                            NativeException.Throw(ret);
                        }

                        // Wrapped as TcSubItemImpl when a pointer comes back, otherwise null.
                        return (bool)ppRet ? new TcSubItemImpl(ppRet.Ptr) : null;
                    }
        }

        public ITcSubItem CreateItemFromXmlString(string pStr)
        {
            using(var pStr_Str = new StringWrapper(pStr))
                using(var ppRet = new SharedHandle())
                {
                    // The sub-item is built from the XML text in pStr alone; the result follows
                    // the same null rule as the other creators.
                    var ret = Native.ITcSubItemCollection_CreateItemFromXmlString(GetHandle(), pStr_Str.m_str, out ppRet.Ptr);
                    if (ret < 0)
                    {
                        NativeException.Throw(ret);
                    }

                    return (bool)ppRet ? new TcSubItemImpl(ppRet.Ptr) : null;
                }
        }

        /// <summary>
        /// Same argument list as CreateItem with an extra ITcArrayInfoCollection, placed after
        /// Flags, that carries the array information; pInfos defaults to null and is then sent as
        /// IntPtr.Zero.
        /// </summary>
        public ITcSubItem CreateArrayItem(string     Name,                          ITcTypeSystemEx pTypeSystem, ITcTypeRef pTypeRef,
                                          long       BitSizeX86 = 0L,               long            BitSizeX64   = 0L, long BitOffSetX86 = 0L, long BitOffSetX64 = 0L,
                                          TcSubItemFlags Flags = TcSubItemFlags.TC_SUBITEM_FLAG_UNDEFINED,
                                          ITcArrayInfoCollection pInfos = null, ITcPropertyCollection pProperties = null, ITcLangTxt pDisplay = null,
                                          ITcLangTxt             pComment = null, ITcLangTxt         pUnit = null, ITcDefault    pDefault = null,
                                          string                 Xml = null)
        {
            using(var pName_Name = new StringWrapper(Name))
                using(var pXml_Xml = new StringWrapper(Xml))
                    using(var ppRet = new SharedHandle())
                    {
                        // Identical to CreateItem's call except for the native entry point and the
                        // pInfos handle inserted after Flags; the order of the remaining handles
                        // must stay the same.
                        var ret = Native.ITcSubItemCollection_CreateArrayItem(
                            GetHandle(), pName_Name.m_str, pTypeSystem != null ? HandleOwner.GetHandlePtr(pTypeSystem) : IntPtr.Zero,
                            pTypeRef != null ? HandleOwner.GetHandlePtr(pTypeRef) : IntPtr.Zero, BitSizeX86, BitSizeX64, BitOffSetX86, BitOffSetX64, Flags,
                            pInfos != null ? HandleOwner.GetHandlePtr(pInfos) : IntPtr.Zero, pProperties != null ? HandleOwner.GetHandlePtr(pProperties) : IntPtr.Zero,
                            pDisplay != null ? HandleOwner.GetHandlePtr(pDisplay) : IntPtr.Zero, pComment != null ? HandleOwner.GetHandlePtr(pComment) : IntPtr.Zero,
                            pUnit != null ? HandleOwner.GetHandlePtr(pUnit) : IntPtr.Zero, pDefault != null ? HandleOwner.GetHandlePtr(pDefault) : IntPtr.Zero,
                            pXml_Xml.m_str, out ppRet.Ptr);
                        if (ret < 0)
                        {
                            NativeException.Throw(ret);
                        }

                        // As with the other creators, a missing pointer under a non-negative
                        // status yields null.
                        return (bool)ppRet ? new TcSubItemImpl(ppRet.Ptr) : null;
                    }
        }

        /// <summary>
        /// Same parameters as CreateArrayItem, except that pInfos is an ITcEnumInfoCollection
        /// carrying the enum information; null pInfos is sent as IntPtr.Zero.
        /// </summary>
        public ITcSubItem CreateEnumItem(string     Name,                          ITcTypeSystemEx pTypeSystem, ITcTypeRef pTypeRef,
                                         long       BitSizeX86 = 0L,               long            BitSizeX64   = 0L, long BitOffSetX86 = 0L, long BitOffSetX64 = 0L,
                                         TcSubItemFlags Flags = TcSubItemFlags.TC_SUBITEM_FLAG_UNDEFINED,
                                         ITcEnumInfoCollection pInfos = null, ITcPropertyCollection pProperties = null, ITcLangTxt pDisplay = null,
                                         ITcLangTxt            pComment = null,                     ITcLangTxt        pUnit = null,
                                         ITcDefault            pDefault = null,
                                         string                Xml = null)
        {
            using(var pName_Name = new StringWrapper(Name))
                using(var pXml_Xml = new StringWrapper(Xml))
                    using(var ppRet = new SharedHandle())
                    {
                        // Uses the enum-specific native entry with the same argument layout as
                        // CreateArrayItem, so both methods need the same edits when a parameter is
                        // added.
                        var ret = Native.ITcSubItemCollection_CreateEnumItem(
                            GetHandle(), pName_Name.m_str, pTypeSystem != null ? HandleOwner.GetHandlePtr(pTypeSystem) : IntPtr.Zero,
                            pTypeRef != null ? HandleOwner.GetHandlePtr(pTypeRef) : IntPtr.Zero, BitSizeX86, BitSizeX64, BitOffSetX86, BitOffSetX64, Flags,
                            pInfos != null ? HandleOwner.GetHandlePtr(pInfos) : IntPtr.Zero, pProperties != null ? HandleOwner.GetHandlePtr(pProperties) : IntPtr.Zero,
                            pDisplay != null ? HandleOwner.GetHandlePtr(pDisplay) : IntPtr.Zero, pComment != null ? HandleOwner.GetHandlePtr(pComment) : IntPtr.Zero,
                            pUnit != null ? HandleOwner.GetHandlePtr(pUnit) : IntPtr.Zero, pDefault != null ? HandleOwner.GetHandlePtr(pDefault) : IntPtr.Zero,
                            pXml_Xml.m_str, out ppRet.Ptr);
                        if (ret < 0)
                        {
                            NativeException.Throw(ret);
                        }

                        // The enum sub-item is returned through the same TcSubItemImpl wrapper as
                        // plain and array items, so callers cannot tell the kind from the returned
                        // type.
                        return (bool)ppRet ? new TcSubItemImpl(ppRet.Ptr) : null;
                    }
        }
    }

}
