/*
 * Wraps native collections of module infos, licence infos, licences, TML licences, module
 * properties and interface pointers as .NET collection classes. Each collection class inherits
 * HandleOwner and calls one Native entry point per member, passing GetHandle() as the first
 * argument and turning the returned HRESULT into an exception through Marshal.ThrowExceptionForHR.
 * Any item or sub-collection pointer that comes back is wrapped in a fresh managed object. Shown
 * enumerators walk a collection by index. They take Size once when created and call the indexer
 * again on every read of Current. Null strings and null item references are never sent to native
 * code: strings become "" and items become IntPtr.Zero.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Read-only view of a native module info collection. It offers a size, positional access and
    /// four keyed lookups, and has no members that add, remove or create items.
    /// </summary>
    public class TcModuleInfoCollection : HandleOwner, ITcModuleInfoCollection
    {
        /// <summary>
        /// Internal, so only code in this assembly can wrap a raw handle. The pointer goes to
        /// HandleOwner, which later hands it back through GetHandle().
        /// </summary>
        internal TcModuleInfoCollection(IntPtr h) : base(h) { }
        /// <summary>
        /// Each call builds a new TcModuleInfoCollectionEnum bound to this collection, so nested or
        /// repeated foreach loops do not share a position.
        /// </summary>
        public IEnumerator<ITcModuleInfo> GetEnumerator() => new TcModuleInfoCollectionEnum(this);
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => new TcModuleInfoCollectionEnum(this);

        public Int32 Size
        {
            get
            {
                // The size is not cached. Every read asks native code again, so the value follows
                // any change made through other handles to the same collection.
                var ResultError = Native.ITcModuleInfoCollection_get_Size(GetHandle(),out Int32 __pSize__);
                // Marshal.ThrowExceptionForHR throws only for failure HRESULTs, which are
                // negative. A nonzero success code such as 1 skips the throw, and the value the
                // native side wrote to __pSize__ is still returned.
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return __pSize__;
            }
        }
        public ITcModuleInfo this[Int32 Index]
        {
            get
            {
                // The SharedHandle receives the out pointer. Because of the using block it is
                // disposed only after the return expression has built the TcModuleInfo wrapper
                // from Ptr.
                using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
                {
                    var ResultError = Native.ITcModuleInfoCollection_get_Item(GetHandle(),Index, out __handle__.Ptr);
                    if (ResultError != 0)
                        Marshal.ThrowExceptionForHR(ResultError);

                    // The SharedHandle is used directly as a condition through its own conversion.
                    // When that test is false the indexer returns null rather than throwing, so
                    // callers must check for null even after a successful HRESULT.
                    return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcModuleInfo(__handle__.Ptr) : null;
                }

            }
        }
        public ITcModuleInfo LookupItem(Guid Key)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // The Guid is passed by value. Whether a key that is not found produces a failure
                // HRESULT or a null result depends on the native side. In the second case the null
                // branch below returns null.
                var ResultError = Native.ITcModuleInfoCollection_LookupItem(GetHandle(),Key, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcModuleInfo(__handle__.Ptr) : null;
            }
        }
        public ITcModuleInfo LookupItemByName(string Name)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // A null Name is replaced with "". LookupItemByName(null) and LookupItemByName("")
                // therefore reach native code identically.
                var ResultError = Native.ITcModuleInfoCollection_LookupItemByName(GetHandle(),(Name == null)?"":Name, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcModuleInfo(__handle__.Ptr) : null;
            }
        }
        public ITcModuleInfo LookupItemByClassId(Guid Id)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // Takes a Guid just like LookupItem and LookupItemByGuid but calls its own native
                // entry point. Choose the method by which identifier you hold; the overloads are
                // not interchangeable.
                var ResultError = Native.ITcModuleInfoCollection_LookupItemByClassId(GetHandle(),Id, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcModuleInfo(__handle__.Ptr) : null;
            }
        }
        public ITcModuleInfo LookupItemByGuid(Guid Id)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // Same wrapping and null rules as the other lookups. Only the native function that
                // interprets Id differs.
                var ResultError = Native.ITcModuleInfoCollection_LookupItemByGuid(GetHandle(),Id, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcModuleInfo(__handle__.Ptr) : null;
            }
        }

    }
    /// <summary>
    /// Index-based enumerator over a TcLicenceInfoCollection. It holds no native resource of its
    /// own and only calls back into the collection's Size and indexer.
    /// </summary>
    public class TcLicenceInfoCollectionEnum : IEnumerator<ITcLicenceInfo>
    {
        /// <summary>
        /// Snapshot of Wrapped_.Size taken in the constructor. Items added or removed later do not
        /// change how many steps MoveNext allows.
        /// </summary>
        private Int32 Size_;
        private TcLicenceInfoCollection Wrapped_ ;
        /// <summary>
        /// Starts one before the first item, as IEnumerator requires, so the first MoveNext moves
        /// to index 0.
        /// </summary>
        private Int32 Index_ = -1;
        public TcLicenceInfoCollectionEnum(TcLicenceInfoCollection x)
        {
            // Rejects a null collection with ArgumentException, not ArgumentNullException. Code
            // that catches the narrower type will miss it.
            if (x == null)
                throw new ArgumentException("Collection is invalid.");
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }
        /// <summary>
        /// The non-generic Current performs the same indexer call as the typed one, so it also
        /// reaches native code on every read.
        /// </summary>
        object System.Collections.IEnumerator.Current => Wrapped_[Index_];
        /// <summary>
        /// Each read calls the collection indexer, which means a native call and a new wrapper
        /// object every time. Two reads at the same position return two distinct objects. A read
        /// before the first MoveNext passes -1 to the indexer.
        /// </summary>
        public ITcLicenceInfo Current => Wrapped_[Index_];
        public bool MoveNext()
        {
            // The index advances before the test. With Size_ 3, the calls yield 0, 1 and 2 (true)
            // and then 3 (false). With Size_ 0 the first call returns false.
            Index_++;
            return Index_ < Size_;
        }
        /// <summary>
        /// Only the position is rewound. Size_ keeps the value read at construction and is not
        /// refreshed.
        /// </summary>
        public void Reset() => Index_ = -1;
        /// <summary>
        /// Nothing to release, because the collection is only referenced, not owned. Disposing the
        /// enumerator leaves the collection and its handle untouched.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>
    /// Mutable wrapper over a native licence info collection. Reads, range extraction, add, remove,
    /// replace, clone and lookup by Guid each forward to one Native function.
    /// </summary>
    public class TcLicenceInfoCollection : HandleOwner, ITcLicenceInfoCollection
    {
        /// <summary>
        /// Only this assembly wraps raw handles. The same constructor is reused by GetItemRange and
        /// Clone for the collections they return.
        /// </summary>
        internal TcLicenceInfoCollection(IntPtr h) : base(h) { }
        /// <summary>
        /// A new TcLicenceInfoCollectionEnum per call. Its size is fixed at the moment this method
        /// runs.
        /// </summary>
        public IEnumerator<ITcLicenceInfo> GetEnumerator() => new TcLicenceInfoCollectionEnum(this);
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => new TcLicenceInfoCollectionEnum(this);

        public Int32 Size
        {
            get
            {
                // Queried from native code on every access.
                var ResultError = Native.ITcLicenceInfoCollection_get_Size(GetHandle(),out Int32 __pSize__);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return __pSize__;
            }
        }
        /// <summary>
        /// Index goes to native code unchecked. Out-of-range handling, by failure HRESULT or null
        /// result, belongs to the native side.
        /// </summary>
        public ITcLicenceInfo this[Int32 Index]
        {
            get
            {
                using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
                {
                    var ResultError = Native.ITcLicenceInfoCollection_get_Item(GetHandle(),Index, out __handle__.Ptr);
                    if (ResultError != 0)
                        Marshal.ThrowExceptionForHR(ResultError);

                    // Returns null when the SharedHandle test fails, otherwise a new TcLicenceInfo
                    // around the pointer.
                    return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcLicenceInfo(__handle__.Ptr) : null;
                }

            }
        }
        /// <summary>
        /// Returns a separate collection wrapper over the handle native code produced. Neither
        /// bound is validated or adjusted here, so whether uBound is inclusive is decided natively.
        /// </summary>
        public ITcLicenceInfoCollection GetItemRange(Int32 lBound, Int32 uBound)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                var ResultError = Native.ITcLicenceInfoCollection_GetItemRange(GetHandle(),lBound,uBound, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcLicenceInfoCollection(__handle__.Ptr) : null;
            }
        }
        public void AddItem(ITcLicenceInfo pItem)
        {
            // A null pItem is sent as IntPtr.Zero. A non-null item whose class does not derive
            // from HandleOwner fails the cast with InvalidCastException before any native call.
            var ResultError = Native.ITcLicenceInfoCollection_AddItem(GetHandle(),(pItem != null)?((HandleOwner)pItem).GetHandle():IntPtr.Zero);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public void RemoveItemRange(Int32 lBound, Int32 uBound)
        {
            // Bounds pass through unchanged. Any later Size read reflects the removal, but
            // enumerators already created keep their old Size_.
            var ResultError = Native.ITcLicenceInfoCollection_RemoveItemRange(GetHandle(),lBound,uBound);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public void RemoveAll()
        {
            // Empties the native collection. Wrappers obtained earlier from the indexer keep their
            // own handles.
            var ResultError = Native.ITcLicenceInfoCollection_RemoveAll(GetHandle());
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        /// <summary>
        /// Produces a second wrapper over a new native handle. Whether items are shared or copied
        /// is up to native code.
        /// </summary>
        public ITcLicenceInfoCollection Clone()
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // Only the collection handle is sent. On a failure HRESULT the exception leaves
                // the using block and the SharedHandle is still disposed.
                var ResultError = Native.ITcLicenceInfoCollection_Clone(GetHandle(), out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcLicenceInfoCollection(__handle__.Ptr) : null;
            }
        }
        public void RemoveItem(ITcLicenceInfo pItem)
        {
            // The item is identified by its native handle, not by equality of managed wrappers. A
            // wrapper obtained from the indexer works because it carries the handle.
            var ResultError = Native.ITcLicenceInfoCollection_RemoveItem(GetHandle(),(pItem != null)?((HandleOwner)pItem).GetHandle():IntPtr.Zero);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public void SetItem(Int32 Index, ITcLicenceInfo pType)
        {
            // Replaces the entry at Index. pType follows the same rules as AddItem: null becomes
            // IntPtr.Zero and a non-HandleOwner implementation throws on the cast.
            var ResultError = Native.ITcLicenceInfoCollection_SetItem(GetHandle(),Index,(pType != null)?((HandleOwner)pType).GetHandle():IntPtr.Zero);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public ITcLicenceInfo LookupItem(Guid Id)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // A lookup by Guid that returns null when the SharedHandle test fails.
                var ResultError = Native.ITcLicenceInfoCollection_LookupItem(GetHandle(),Id, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcLicenceInfo(__handle__.Ptr) : null;
            }
        }

    }
    /// <summary>
    /// Enumerator for TcLicenceCollection. Like the licence info enumerator, it fixes the count at
    /// construction and re-reads the item on every Current access.
    /// </summary>
    public class TcLicenceCollectionEnum : IEnumerator<ITcLicence>
    {
        /// <summary>
        /// Fixed count from the constructor. Later calls to AddItem or RemoveAll on the collection
        /// do not change it.
        /// </summary>
        private Int32 Size_;
        private TcLicenceCollection Wrapped_ ;
        /// <summary>
        /// -1 means no current item until the first MoveNext.
        /// </summary>
        private Int32 Index_ = -1;
        public TcLicenceCollectionEnum(TcLicenceCollection x)
        {
            // A null argument raises ArgumentException with a fixed message.
            if (x == null)
                throw new ArgumentException("Collection is invalid.");
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }
        object System.Collections.IEnumerator.Current => Wrapped_[Index_];
        /// <summary>
        /// One native call per read, and a new TcLicence wrapper each time.
        /// </summary>
        public ITcLicence Current => Wrapped_[Index_];
        public bool MoveNext()
        {
            // For Size_ 2 the calls give index 0 (true), 1 (true) and 2 (false).
            Index_++;
            return Index_ < Size_;
        }
        /// <summary>
        /// Rewinds to -1 only. Size_ stays as first read.
        /// </summary>
        public void Reset() => Index_ = -1;
        public void Dispose() { }
    }

    /// <summary>
    /// Mutable licence collection. It matches the licence info collection's members and adds
    /// CreateItem, which builds a licence from plain values.
    /// </summary>
    public class TcLicenceCollection : HandleOwner, ITcLicenceCollection
    {
        internal TcLicenceCollection(IntPtr h) : base(h) { }
        public IEnumerator<ITcLicence> GetEnumerator() => new TcLicenceCollectionEnum(this);
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => new TcLicenceCollectionEnum(this);

        public Int32 Size
        {
            get
            {
                // Re-queried each time. Enumerators take it once.
                var ResultError = Native.ITcLicenceCollection_get_Size(GetHandle(),out Int32 __pSize__);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return __pSize__;
            }
        }
        public ITcLicence this[Int32 Index]
        {
            get
            {
                using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
                {
                    // The indexer hands Index to native code unchanged.
                    var ResultError = Native.ITcLicenceCollection_get_Item(GetHandle(),Index, out __handle__.Ptr);
                    if (ResultError != 0)
                        Marshal.ThrowExceptionForHR(ResultError);

                    return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcLicence(__handle__.Ptr) : null;
                }

            }
        }
        public ITcLicenceCollection GetItemRange(Int32 lBound, Int32 uBound)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // Bounds go through unchecked, and the result is a new collection wrapper, or null
                // when the SharedHandle test fails.
                var ResultError = Native.ITcLicenceCollection_GetItemRange(GetHandle(),lBound,uBound, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcLicenceCollection(__handle__.Ptr) : null;
            }
        }
        public void AddItem(ITcLicence pItem)
        {
            // Null pItem maps to IntPtr.Zero. Any non-null item must derive from HandleOwner or
            // the cast throws.
            var ResultError = Native.ITcLicenceCollection_AddItem(GetHandle(),(pItem != null)?((HandleOwner)pItem).GetHandle():IntPtr.Zero);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public void RemoveItemRange(Int32 lBound, Int32 uBound)
        {
            // Range removal is done entirely natively.
            var ResultError = Native.ITcLicenceCollection_RemoveItemRange(GetHandle(),lBound,uBound);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public void RemoveAll()
        {
            var ResultError = Native.ITcLicenceCollection_RemoveAll(GetHandle());
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public ITcLicenceCollection Clone()
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // Clone wraps a new handle, so later changes through the returned wrapper go
                // through that handle, not this collection's.
                var ResultError = Native.ITcLicenceCollection_Clone(GetHandle(), out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcLicenceCollection(__handle__.Ptr) : null;
            }
        }
        public void RemoveItem(ITcLicence pItem)
        {
            // The native side matches the item by the handle taken from the wrapper.
            var ResultError = Native.ITcLicenceCollection_RemoveItem(GetHandle(),(pItem != null)?((HandleOwner)pItem).GetHandle():IntPtr.Zero);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public void SetItem(Int32 Index, ITcLicence pType)
        {
            // The null and cast rules are the same as for AddItem.
            var ResultError = Native.ITcLicenceCollection_SetItem(GetHandle(),Index,(pType != null)?((HandleOwner)pType).GetHandle():IntPtr.Zero);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public ITcLicence LookupItem(Guid Id)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                var ResultError = Native.ITcLicenceCollection_LookupItem(GetHandle(),Id, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcLicence(__handle__.Ptr) : null;
            }
        }
        /// <summary>
        /// Creates a licence from a Guid, three strings and a UInt32 restriction. The returned
        /// wrapper is null when the SharedHandle test fails.
        /// </summary>
        public ITcLicence CreateItem(Guid LicenseId, string Display, string OrderNo, string SortOrder, UInt32 Restriction)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // Each null string among Display, OrderNo and SortOrder becomes "" separately.
                // CreateItem(id, null, "A", null, 0) sends "", "A" and "" to native code.
                // Restriction is passed as given.
                var ResultError = Native.ITcLicenceCollection_CreateItem(GetHandle(),LicenseId,(Display == null)?"":Display,(OrderNo == null)?"":OrderNo,(SortOrder == null)?"":SortOrder,Restriction, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcLicence(__handle__.Ptr) : null;
            }
        }

    }
    /// <summary>
    /// Enumerator for TcTmlLicenceCollection. It reads Size once and calls the indexer on each
    /// Current read.
    /// </summary>
    public class TcTmlLicenceCollectionEnum : IEnumerator<ITcTmlLicence>
    {
        private Int32 Size_;
        private TcTmlLicenceCollection Wrapped_ ;
        /// <summary>
        /// Starting at -1 makes the first MoveNext land on index 0.
        /// </summary>
        private Int32 Index_ = -1;
        public TcTmlLicenceCollectionEnum(TcTmlLicenceCollection x)
        {
            if (x == null)
                throw new ArgumentException("Collection is invalid.");
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }
        object System.Collections.IEnumerator.Current => Wrapped_[Index_];
        /// <summary>
        /// Builds a new TcTmlLicence wrapper through the indexer on every access.
        /// </summary>
        public ITcTmlLicence Current => Wrapped_[Index_];
        public bool MoveNext()
        {
            // Increments first and compares second, so an empty collection yields no items.
            Index_++;
            return Index_ < Size_;
        }
        public void Reset() => Index_ = -1;
        public void Dispose() { }
    }

    /// <summary>
    /// Mutable TML licence collection. It has the same add, remove, range, clone and lookup members
    /// as the licence collection, plus a CreateItem keyed by two Guids and XML export.
    /// </summary>
    public class TcTmlLicenceCollection : HandleOwner, ITcTmlLicenceCollection
    {
        internal TcTmlLicenceCollection(IntPtr h) : base(h) { }
        public IEnumerator<ITcTmlLicence> GetEnumerator() => new TcTmlLicenceCollectionEnum(this);
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => new TcTmlLicenceCollectionEnum(this);

        public Int32 Size
        {
            get
            {
                // Not cached. Each read is a native round trip.
                var ResultError = Native.ITcTmlLicenceCollection_get_Size(GetHandle(),out Int32 __pSize__);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return __pSize__;
            }
        }
        public ITcTmlLicence this[Int32 Index]
        {
            get
            {
                using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
                {
                    var ResultError = Native.ITcTmlLicenceCollection_get_Item(GetHandle(),Index, out __handle__.Ptr);
                    if (ResultError != 0)
                        Marshal.ThrowExceptionForHR(ResultError);

                    return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcTmlLicence(__handle__.Ptr) : null;
                }

            }
        }
        public ITcTmlLicenceCollection GetItemRange(Int32 lBound, Int32 uBound)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // Returns a new collection wrapper. No bounds check is made in managed code.
                var ResultError = Native.ITcTmlLicenceCollection_GetItemRange(GetHandle(),lBound,uBound, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcTmlLicenceCollection(__handle__.Ptr) : null;
            }
        }
        public void AddItem(ITcTmlLicence pItem)
        {
            // Items are passed by native handle, so only HandleOwner-derived implementations can
            // be added.
            var ResultError = Native.ITcTmlLicenceCollection_AddItem(GetHandle(),(pItem != null)?((HandleOwner)pItem).GetHandle():IntPtr.Zero);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public void RemoveItemRange(Int32 lBound, Int32 uBound)
        {
            var ResultError = Native.ITcTmlLicenceCollection_RemoveItemRange(GetHandle(),lBound,uBound);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public void RemoveAll()
        {
            // Clears the native collection. Enumerators created earlier still count their old
            // Size_ and keep indexing into it.
            var ResultError = Native.ITcTmlLicenceCollection_RemoveAll(GetHandle());
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public ITcTmlLicenceCollection Clone()
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // The clone gets its own handle and wrapper.
                var ResultError = Native.ITcTmlLicenceCollection_Clone(GetHandle(), out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcTmlLicenceCollection(__handle__.Ptr) : null;
            }
        }
        public void RemoveItem(ITcTmlLicence pItem)
        {
            // Removal is matched on the native handle.
            var ResultError = Native.ITcTmlLicenceCollection_RemoveItem(GetHandle(),(pItem != null)?((HandleOwner)pItem).GetHandle():IntPtr.Zero);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public void SetItem(Int32 Index, ITcTmlLicence pType)
        {
            // Index and item handle go to native code. A null pType is sent as IntPtr.Zero.
            var ResultError = Native.ITcTmlLicenceCollection_SetItem(GetHandle(),Index,(pType != null)?((HandleOwner)pType).GetHandle():IntPtr.Zero);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public ITcTmlLicence LookupItem(Guid Id)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // Returns null when the SharedHandle test fails.
                var ResultError = Native.ITcTmlLicenceCollection_LookupItem(GetHandle(),Id, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcTmlLicence(__handle__.Ptr) : null;
            }
        }
        /// <summary>
        /// NoTrial defaults to false and Comment to null. A call with only the two Guids creates an
        /// item with NoTrial false and comment "".
        /// </summary>
        public ITcTmlLicence CreateItem(Guid LicenseId, Guid OemId, bool NoTrial = false, string Comment = null)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // The (bool) cast changes nothing. A null Comment is sent as "".
                var ResultError = Native.ITcTmlLicenceCollection_CreateItem(GetHandle(),LicenseId,OemId,(bool)NoTrial,(Comment == null)?"":Comment, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcTmlLicence(__handle__.Ptr) : null;
            }
        }
        /// <summary>
        /// Collects the XML text through a callback, because the native function returns the string
        /// by calling back rather than through an out parameter.
        /// </summary>
        public string ToXmlString()
        {
            // Starts as "". If native code succeeds without invoking the callback, the method
            // returns an empty string.
            var __pXml__ = "";
            // The lambda stores each string it receives in the captured local and returns 0. If it
            // is called more than once, the last string wins. Ctx is ignored.
            var __pXml__SendBack = new Native.GetStringCallback((IntPtr Ctx, string Str)=> { __pXml__ = Str; return 0; });
            // IntPtr.Zero is passed as the context, which the callback does not use. The delegate
            // stays referenced by a local for the duration of the call.
            var ResultError = Native.ITcTmlLicenceCollection_ToXmlString(GetHandle(),__pXml__SendBack,IntPtr.Zero);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);

            // Returns whatever the callback last stored, or "" if it never ran.
            return __pXml__;
        }

    }
    /// <summary>
    /// Enumerator for TcModulePropertyCollection. The count is fixed at construction and each
    /// Current read goes through the indexer.
    /// </summary>
    public class TcModulePropertyCollectionEnum : IEnumerator<ITcModuleProperty>
    {
        private Int32 Size_;
        private TcModulePropertyCollection Wrapped_ ;
        /// <summary>
        /// Set back to -1 by Reset. Reset does not re-read the size.
        /// </summary>
        private Int32 Index_ = -1;
        public TcModulePropertyCollectionEnum(TcModulePropertyCollection x)
        {
            if (x == null)
                throw new ArgumentException("Collection is invalid.");
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }
        object System.Collections.IEnumerator.Current => Wrapped_[Index_];
        /// <summary>
        /// Every access is a separate native call and returns a new TcModuleProperty wrapper.
        /// </summary>
        public ITcModuleProperty Current => Wrapped_[Index_];
        public bool MoveNext()
        {
            Index_++;
            return Index_ < Size_;
        }
        public void Reset() => Index_ = -1;
        public void Dispose() { }
    }

    /// <summary>
    /// Module property collection. It offers removal but no AddItem or SetItem. Items enter only
    /// through CreateItem and CreateItemFromXmlString, and IsLocked reports the native lock state.
    /// </summary>
    public class TcModulePropertyCollection : HandleOwner, ITcModulePropertyCollection
    {
        internal TcModulePropertyCollection(IntPtr h) : base(h) { }
        public IEnumerator<ITcModuleProperty> GetEnumerator() => new TcModulePropertyCollectionEnum(this);
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => new TcModulePropertyCollectionEnum(this);

        public Int32 Size
        {
            get
            {
                // Read fresh from native code every time.
                var ResultError = Native.ITcModulePropertyCollection_get_Size(GetHandle(),out Int32 __pSize__);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return __pSize__;
            }
        }
        public ITcModuleProperty this[Int32 Index]
        {
            get
            {
                using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
                {
                    var ResultError = Native.ITcModulePropertyCollection_get_Item(GetHandle(),Index, out __handle__.Ptr);
                    if (ResultError != 0)
                        Marshal.ThrowExceptionForHR(ResultError);

                    return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcModuleProperty(__handle__.Ptr) : null;
                }

            }
        }
        public ITcModulePropertyCollection GetItemRange(Int32 lBound, Int32 uBound)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // Returns a new collection wrapper, or null when the SharedHandle test fails.
                var ResultError = Native.ITcModulePropertyCollection_GetItemRange(GetHandle(),lBound,uBound, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcModulePropertyCollection(__handle__.Ptr) : null;
            }
        }
        public void RemoveItemRange(Int32 lBound, Int32 uBound)
        {
            // Bounds are passed unchanged, and native code decides what counts as in range.
            var ResultError = Native.ITcModulePropertyCollection_RemoveItemRange(GetHandle(),lBound,uBound);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public void RemoveAll()
        {
            var ResultError = Native.ITcModulePropertyCollection_RemoveAll(GetHandle());
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public void RemoveItem(ITcModuleProperty pItem)
        {
            // Null becomes IntPtr.Zero, and a non-HandleOwner item throws on the cast.
            var ResultError = Native.ITcModulePropertyCollection_RemoveItem(GetHandle(),(pItem != null)?((HandleOwner)pItem).GetHandle():IntPtr.Zero);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        /// <summary>
        /// Only reports the flag. Nothing in this class checks IsLocked before a mutating call, so
        /// any locking is enforced, if at all, by native code through the HRESULT.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                // The out variable shares the property's name and is returned after the error
                // check. The (bool) cast below changes nothing.
                var ResultError = Native.ITcModulePropertyCollection_get_IsLocked(GetHandle(),out bool IsLocked);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);
                return (bool)IsLocked;
            }
        }
        public string ToXmlString()
        {
            // Empty unless the callback runs.
            var __pStr__ = "";
            // Same callback pattern as the TML licence export. The last string delivered is kept,
            // and 0 is returned to native code.
            var __pStr__SendBack = new Native.GetStringCallback((IntPtr Ctx, string Str)=> { __pStr__ = Str; return 0; });
            // The context argument is IntPtr.Zero and is not read by the callback.
            var ResultError = Native.ITcModulePropertyCollection_ToXmlString(GetHandle(),__pStr__SendBack,IntPtr.Zero);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);

            return __pStr__;
        }
        /// <summary>
        /// Name and Value are sent as "" when null. pDescription is optional, and a null value is
        /// sent as IntPtr.Zero.
        /// </summary>
        public ITcModuleProperty CreateItem(string Name, string Value, ITcLangTxt pDescription = null)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // pDescription must derive from HandleOwner when non-null, or the cast throws
                // before the native call.
                var ResultError = Native.ITcModulePropertyCollection_CreateItem(GetHandle(),(Name == null)?"":Name,(Value == null)?"":Value,(pDescription != null)?((HandleOwner)pDescription).GetHandle():IntPtr.Zero, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcModuleProperty(__handle__.Ptr) : null;
            }
        }
        /// <summary>
        /// Takes the XML text of one property. A null pStr is sent as "", so parsing or rejecting
        /// it happens natively.
        /// </summary>
        public ITcModuleProperty CreateItemFromXmlString(string pStr)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // The property is built in native code from the XML. A failure HRESULT, such as
                // for unparsable input, becomes an exception here.
                var ResultError = Native.ITcModulePropertyCollection_CreateItemFromXmlString(GetHandle(),(pStr == null)?"":pStr, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcModuleProperty(__handle__.Ptr) : null;
            }
        }
        /// <summary>
        /// IgnoreCase defaults to true, so a plain LookupItemByName("x") asks for a
        /// case-insensitive match.
        /// </summary>
        public ITcModuleProperty LookupItemByName(string name, bool IgnoreCase = true)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // A null name becomes "". IgnoreCase goes through as a bool.
                var ResultError = Native.ITcModulePropertyCollection_LookupItemByName(GetHandle(),(name == null)?"":name,(bool)IgnoreCase, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcModuleProperty(__handle__.Ptr) : null;
            }
        }

    }
    /// <summary>
    /// Enumerator for TcInterfacePtrCollection. It takes Size at construction and calls the indexer
    /// on each Current read.
    /// </summary>
    public class TcInterfacePtrCollectionEnum : IEnumerator<ITcInterfacePointer>
    {
        private Int32 Size_;
        private TcInterfacePtrCollection Wrapped_ ;
        /// <summary>
        /// -1 before the first MoveNext. Reading Current there calls the indexer with -1.
        /// </summary>
        private Int32 Index_ = -1;
        public TcInterfacePtrCollectionEnum(TcInterfacePtrCollection x)
        {
            if (x == null)
                throw new ArgumentException("Collection is invalid.");
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }
        object System.Collections.IEnumerator.Current => Wrapped_[Index_];
        /// <summary>
        /// Returns a new TcInterfacePointer wrapper on each access.
        /// </summary>
        public ITcInterfacePointer Current => Wrapped_[Index_];
        public bool MoveNext()
        {
            // With Size_ 1, the first call gives index 0 and true, and the second gives 1 and
            // false.
            Index_++;
            return Index_ < Size_;
        }
        public void Reset() => Index_ = -1;
        public void Dispose() { }
    }

    /// <summary>
    /// Interface pointer collection. Like the module property collection it has removal, IsLocked
    /// and a CreateItem, plus lookups by name and by a UInt32 Pid.
    /// </summary>
    public class TcInterfacePtrCollection : HandleOwner, ITcInterfacePtrCollection
    {
        internal TcInterfacePtrCollection(IntPtr h) : base(h) { }
        public IEnumerator<ITcInterfacePointer> GetEnumerator() => new TcInterfacePtrCollectionEnum(this);
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => new TcInterfacePtrCollectionEnum(this);

        public Int32 Size
        {
            get
            {
                // Queried each time, with no managed cache.
                var ResultError = Native.ITcInterfacePtrCollection_get_Size(GetHandle(),out Int32 __pSize__);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return __pSize__;
            }
        }
        public ITcInterfacePointer this[Int32 Index]
        {
            get
            {
                using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
                {
                    var ResultError = Native.ITcInterfacePtrCollection_get_Item(GetHandle(),Index, out __handle__.Ptr);
                    if (ResultError != 0)
                        Marshal.ThrowExceptionForHR(ResultError);

                    return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcInterfacePointer(__handle__.Ptr) : null;
                }

            }
        }
        public ITcInterfacePtrCollection GetItemRange(Int32 lBound, Int32 uBound)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // The sub-range comes back as its own collection wrapper.
                var ResultError = Native.ITcInterfacePtrCollection_GetItemRange(GetHandle(),lBound,uBound, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcInterfacePtrCollection(__handle__.Ptr) : null;
            }
        }
        public void RemoveItemRange(Int32 lBound, Int32 uBound)
        {
            // Both bounds are handed to native code as given.
            var ResultError = Native.ITcInterfacePtrCollection_RemoveItemRange(GetHandle(),lBound,uBound);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public void RemoveAll()
        {
            var ResultError = Native.ITcInterfacePtrCollection_RemoveAll(GetHandle());
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public void RemoveItem(ITcInterfacePointer pItem)
        {
            // Matched by native handle. A null pItem becomes IntPtr.Zero.
            var ResultError = Native.ITcInterfacePtrCollection_RemoveItem(GetHandle(),(pItem != null)?((HandleOwner)pItem).GetHandle():IntPtr.Zero);
            if (ResultError != 0)
                Marshal.ThrowExceptionForHR(ResultError);
        }
        public bool IsLocked
        {
            get
            {
                // The flag is read from native code on each access. No member of this class
                // consults it before mutating.
                var ResultError = Native.ITcInterfacePtrCollection_get_IsLocked(GetHandle(),out bool IsLocked);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);
                return (bool)IsLocked;
            }
        }
        public ITcInterfacePointer LookupItemByName(string Name)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // A null Name is sent as "", the same as an empty name.
                var ResultError = Native.ITcInterfacePtrCollection_LookupItemByName(GetHandle(),(Name == null)?"":Name, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcInterfacePointer(__handle__.Ptr) : null;
            }
        }
        /// <summary>
        /// Looks up by a UInt32 passed unchanged. A null result is returned when the SharedHandle
        /// test fails.
        /// </summary>
        public ITcInterfacePointer LookupItemByPid(UInt32 Pid)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                var ResultError = Native.ITcInterfacePtrCollection_LookupItemByPid(GetHandle(),Pid, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcInterfacePointer(__handle__.Ptr) : null;
            }
        }
        /// <summary>
        /// Name becomes "" when null and pTypeRef becomes IntPtr.Zero when null. The three UInt32
        /// identifiers go to native code as given.
        /// </summary>
        public ITcInterfacePointer CreateItem(string Name, ITcTypeRef pTypeRef, UInt32 Ptcid, UInt32 CtxId, UInt32 Otcid)
        {
            using (var __handle__ = new Privalix.TwinCAT.TypeSystem.SharedHandle())
            {
                // pTypeRef must derive from HandleOwner when non-null, or the cast throws before
                // native code runs.
                var ResultError = Native.ITcInterfacePtrCollection_CreateItem(GetHandle(),(Name == null)?"":Name,(pTypeRef != null)?((HandleOwner)pTypeRef).GetHandle():IntPtr.Zero,Ptcid,CtxId,Otcid, out __handle__.Ptr);
                if (ResultError != 0)
                    Marshal.ThrowExceptionForHR(ResultError);

                // Wraps the new pointer, or returns null when the SharedHandle test fails after a
                // non-failing HRESULT.
                return (__handle__)? new Privalix.TwinCAT.TypeSystem.TcInterfacePointer(__handle__.Ptr) : null;
            }
        }

    }
}
