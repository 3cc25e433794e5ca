/*
 * Adapts TwinCAT type-system collection interfaces for objects that reach them through .NET
 * dynamic interface casting. Each nested interface supplies default bodies for one collection
 * interface. Every body casts the receiving object to HandleOwner, asks it for that same interface
 * through GetQueryInterface, and forwards the call with its arguments unchanged. Results such as
 * items, sub-range collections, arrays and XML strings come back straight from the queried object
 * without wrapping. Nothing is stored here, and the query runs again on every member access. The
 * collections share size, indexer, range read and remove, remove-all and lock members, and differ
 * in their lookup, XML and creation members.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The DynamicInterfaceCastableImplementationAttribute lets the runtime return this interface
    /// from IDynamicInterfaceCastable.GetInterfaceImplementation. Its default members then run with
    /// this bound to the object being cast, which is why each body can cast this to HandleOwner.
    /// That cast throws InvalidCastException when the object is not a HandleOwner, and it does so
    /// at the first member access.
    /// </summary>
    [DynamicInterfaceCastableImplementationAttribute]
    interface ITcModulePropertyCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcModulePropertyCollection
    {
        /// <summary>
        /// Read from the queried collection on every access and never cached here, so a count read
        /// earlier is not updated by later calls through this adapter.
        /// </summary>
        int Privalix.TwinCAT.TypeSystem.ITcModulePropertyCollection.Size
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcModulePropertyCollection>().Size;
            }
        }
        
        /// <summary>
        /// Index is forwarded untouched. This layer checks no range, so the valid indices and what
        /// happens outside them are decided by the queried collection.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcModuleProperty Privalix.TwinCAT.TypeSystem.ITcModulePropertyCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcModulePropertyCollection>()[Index];
            }
        }
        
        /// <summary>
        /// Both bounds pass through as given; for example, GetItemRange(2, 5) reaches the queried
        /// object as (2, 5). Whether uBound is inclusive, and how reversed bounds are treated, is
        /// decided there. The returned collection is handed back without wrapping.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcModulePropertyCollection Privalix.TwinCAT.TypeSystem.ITcModulePropertyCollection.GetItemRange(int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcModulePropertyCollection>().GetItemRange(lBound, uBound);
        }
        /// <summary>
        /// Returns object[] rather than a typed array, so callers must cast each element to
        /// ITcModuleProperty themselves.
        /// </summary>
        object[] Privalix.TwinCAT.TypeSystem.ITcModulePropertyCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcModulePropertyCollection>().ToArray();
        }
        /// <summary>
        /// Forwarded with both bounds unchanged. There is no result, so a failure can only show up
        /// as an exception from the queried object or from the HandleOwner cast.
        /// </summary>
        void Privalix.TwinCAT.TypeSystem.ITcModulePropertyCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcModulePropertyCollection>().RemoveItemRange(lBound, uBound);
        }
        /// <summary>
        /// Takes no arguments and returns nothing. The adapter holds no copy of the items, so
        /// nothing local needs resetting after this call.
        /// </summary>
        void Privalix.TwinCAT.TypeSystem.ITcModulePropertyCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcModulePropertyCollection>().RemoveAll();
        }
        /// <summary>
        /// pItem is passed exactly as the caller gave it, null included. How the queried collection
        /// matches it against its entries, and what it does when the item is absent, is decided
        /// there.
        /// </summary>
        void Privalix.TwinCAT.TypeSystem.ITcModulePropertyCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcModuleProperty pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcModulePropertyCollection>().RemoveItem(pItem);
        }
        
        /// <summary>
        /// Fetched again on every read, so a caller that checks the flag and then modifies the
        /// collection is relying on it not changing between those two calls.
        /// </summary>
        bool Privalix.TwinCAT.TypeSystem.ITcModulePropertyCollection.IsLocked
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcModulePropertyCollection>().IsLocked;
            }
        }

        /// <summary>
        /// Returns the queried collection's string as is; this layer neither parses nor validates
        /// it.
        /// </summary>
        string Privalix.TwinCAT.TypeSystem.ITcModulePropertyCollection.ToXmlString()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcModulePropertyCollection>().ToXmlString();
        }
        /// <summary>
        /// Name and Value are both strings, so swapping them in the forwarded call would still
        /// compile. Keep the argument order identical to the parameter list. The new item comes
        /// straight from the queried collection.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcModuleProperty Privalix.TwinCAT.TypeSystem.ITcModulePropertyCollection.CreateItem(string Name, string Value, Privalix.TwinCAT.TypeSystem.ITcLangTxt pDescription)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcModulePropertyCollection>().CreateItem(Name, Value, pDescription);
        }
        /// <summary>
        /// pStr reaches the queried collection unparsed, so malformed XML is handled or reported by
        /// that object and not here.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcModuleProperty Privalix.TwinCAT.TypeSystem.ITcModulePropertyCollection.CreateItemFromXmlString(string pStr)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcModulePropertyCollection>().CreateItemFromXmlString(pStr);
        }
        /// <summary>
        /// Unlike the name lookups of the pointer and parameter collections, this one takes an
        /// IgnoreCase flag, which is forwarded alongside the name.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcModuleProperty Privalix.TwinCAT.TypeSystem.ITcModulePropertyCollection.LookupItemByName(string name, bool IgnoreCase)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcModulePropertyCollection>().LookupItemByName(name, IgnoreCase);
        }
    }

    /// <summary>
    /// Uses the same forwarding scheme for ITcInterfacePtrCollection. Its items are
    /// ITcInterfacePointer, and it adds lookup by Pid but has no XML export.
    /// </summary>
    [DynamicInterfaceCastableImplementationAttribute]
    interface ITcInterfacePtrCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcInterfacePtrCollection
    {
        /// <summary>
        /// Queried afresh on each access, like every other member of this adapter.
        /// </summary>
        int Privalix.TwinCAT.TypeSystem.ITcInterfacePtrCollection.Size
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcInterfacePtrCollection>().Size;
            }
        }
        
        /// <summary>
        /// The element is returned as the queried collection produced it. No range check is made
        /// here.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcInterfacePointer Privalix.TwinCAT.TypeSystem.ITcInterfacePtrCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcInterfacePtrCollection>()[Index];
            }
        }
        
        /// <summary>
        /// Returns an ITcInterfacePtrCollection taken directly from the queried object, with lBound
        /// and uBound forwarded as given.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcInterfacePtrCollection Privalix.TwinCAT.TypeSystem.ITcInterfacePtrCollection.GetItemRange(int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcInterfacePtrCollection>().GetItemRange(lBound, uBound);
        }
        /// <summary>
        /// The array elements are typed object, so callers cast each one to ITcInterfacePointer.
        /// </summary>
        object[] Privalix.TwinCAT.TypeSystem.ITcInterfacePtrCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcInterfacePtrCollection>().ToArray();
        }
        void Privalix.TwinCAT.TypeSystem.ITcInterfacePtrCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcInterfacePtrCollection>().RemoveItemRange(lBound, uBound);
        }
        void Privalix.TwinCAT.TypeSystem.ITcInterfacePtrCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcInterfacePtrCollection>().RemoveAll();
        }
        /// <summary>
        /// The pointer instance is forwarded unchanged, and the queried collection decides how it
        /// identifies the entry to drop.
        /// </summary>
        void Privalix.TwinCAT.TypeSystem.ITcInterfacePtrCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcInterfacePointer pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcInterfacePtrCollection>().RemoveItem(pItem);
        }
        
        bool Privalix.TwinCAT.TypeSystem.ITcInterfacePtrCollection.IsLocked
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcInterfacePtrCollection>().IsLocked;
            }
        }

        /// <summary>
        /// Name lookup here has no case-sensitivity flag; only Name is forwarded, and the result,
        /// including whatever the queried object returns when nothing matches, is passed back
        /// unchanged.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcInterfacePointer Privalix.TwinCAT.TypeSystem.ITcInterfacePtrCollection.LookupItemByName(string Name)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcInterfacePtrCollection>().LookupItemByName(Name);
        }
        /// <summary>
        /// Pid is a uint forwarded as is. Any value, including 0, reaches the queried collection
        /// unfiltered.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcInterfacePointer Privalix.TwinCAT.TypeSystem.ITcInterfacePtrCollection.LookupItemByPid(uint Pid)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcInterfacePtrCollection>().LookupItemByPid(Pid);
        }
        /// <summary>
        /// Ptcid, CtxId and Otcid are all uint, so the compiler would not catch them being passed
        /// in the wrong order. They are forwarded after Name and pTypeRef in declaration order.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcInterfacePointer Privalix.TwinCAT.TypeSystem.ITcInterfacePtrCollection.CreateItem(string Name, Privalix.TwinCAT.TypeSystem.ITcTypeRef pTypeRef, uint Ptcid, uint CtxId, uint Otcid)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcInterfacePtrCollection>().CreateItem(Name, pTypeRef, Ptcid, CtxId, Otcid);
        }
    }

    /// <summary>
    /// Uses the same forwarding scheme for ITcDataPtrCollection, whose items are ITcDataPointer. It
    /// offers lookup by Name and by Pid, has no XML export, and its creation member takes array
    /// information and a default value.
    /// </summary>
    [DynamicInterfaceCastableImplementationAttribute]
    interface ITcDataPtrCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcDataPtrCollection
    {
        int Privalix.TwinCAT.TypeSystem.ITcDataPtrCollection.Size
        {
            get
            {
                // Not cached; each read goes through the HandleOwner cast and a new
                // GetQueryInterface call.
                return ((HandleOwner)this).GetQueryInterface<ITcDataPtrCollection>().Size;
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcDataPointer Privalix.TwinCAT.TypeSystem.ITcDataPtrCollection.this[int Index]
        {
            get
            {
                // The ITcDataPointer at Index comes directly from the queried collection.
                return ((HandleOwner)this).GetQueryInterface<ITcDataPtrCollection>()[Index];
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcDataPtrCollection Privalix.TwinCAT.TypeSystem.ITcDataPtrCollection.GetItemRange(int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcDataPtrCollection>().GetItemRange(lBound, uBound);
        }
        /// <summary>
        /// Element type is object, so callers must cast each entry to ITcDataPointer.
        /// </summary>
        object[] Privalix.TwinCAT.TypeSystem.ITcDataPtrCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcDataPtrCollection>().ToArray();
        }
        /// <summary>
        /// Forwarded with lBound and uBound as supplied; whatever range rules apply belong to the
        /// queried collection.
        /// </summary>
        void Privalix.TwinCAT.TypeSystem.ITcDataPtrCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcDataPtrCollection>().RemoveItemRange(lBound, uBound);
        }
        void Privalix.TwinCAT.TypeSystem.ITcDataPtrCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcDataPtrCollection>().RemoveAll();
        }
        void Privalix.TwinCAT.TypeSystem.ITcDataPtrCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcDataPointer pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcDataPtrCollection>().RemoveItem(pItem);
        }
        
        bool Privalix.TwinCAT.TypeSystem.ITcDataPtrCollection.IsLocked
        {
            get
            {
                // Reflects the queried collection at the moment of the call only.
                return ((HandleOwner)this).GetQueryInterface<ITcDataPtrCollection>().IsLocked;
            }
        }

        Privalix.TwinCAT.TypeSystem.ITcDataPointer Privalix.TwinCAT.TypeSystem.ITcDataPtrCollection.LookupItemByName(string Name)
        {
            // Forwards Name alone with no case flag, mirroring the interface-pointer collection
            // rather than the module-property one.
            return ((HandleOwner)this).GetQueryInterface<ITcDataPtrCollection>().LookupItemByName(Name);
        }
        Privalix.TwinCAT.TypeSystem.ITcDataPointer Privalix.TwinCAT.TypeSystem.ITcDataPtrCollection.LookupItemByPid(uint Pid)
        {
            // The Pid lookup is delegated with the value unchanged.
            return ((HandleOwner)this).GetQueryInterface<ITcDataPtrCollection>().LookupItemByPid(Pid);
        }
        /// <summary>
        /// Ptcid and CtxId are both uint and must stay in their declared order. pTypeRef, pInfo and
        /// Default are handed over exactly as the caller passed them, with no defaulting or null
        /// handling in this layer.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcDataPointer Privalix.TwinCAT.TypeSystem.ITcDataPtrCollection.CreateItem(string Name, Privalix.TwinCAT.TypeSystem.ITcTypeRef pTypeRef, uint Ptcid, Privalix.TwinCAT.TypeSystem.ITcArrayInfo pInfo, uint CtxId, Privalix.TwinCAT.TypeSystem.TcDataPtrData Default)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcDataPtrCollection>().CreateItem(Name, pTypeRef, Ptcid, pInfo, CtxId, Default);
        }
    }

    /// <summary>
    /// Uses the same forwarding scheme for ITcInterfaceCollection, whose items are ITcInterface. It
    /// has XML export, no lookup member, and a creation member that takes a context-id array.
    /// </summary>
    [DynamicInterfaceCastableImplementationAttribute]
    interface ITcInterfaceCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcInterfaceCollection
    {
        int Privalix.TwinCAT.TypeSystem.ITcInterfaceCollection.Size
        {
            get
            {
                // Delegated on every read; no count is held here.
                return ((HandleOwner)this).GetQueryInterface<ITcInterfaceCollection>().Size;
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcInterface Privalix.TwinCAT.TypeSystem.ITcInterfaceCollection.this[int Index]
        {
            get
            {
                // Returns the queried collection's element for Index directly.
                return ((HandleOwner)this).GetQueryInterface<ITcInterfaceCollection>()[Index];
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcInterfaceCollection Privalix.TwinCAT.TypeSystem.ITcInterfaceCollection.GetItemRange(int lBound, int uBound)
        {
            // The sub-collection is returned as an ITcInterfaceCollection produced by the queried
            // object.
            return ((HandleOwner)this).GetQueryInterface<ITcInterfaceCollection>().GetItemRange(lBound, uBound);
        }
        object[] Privalix.TwinCAT.TypeSystem.ITcInterfaceCollection.ToArray()
        {
            // Callers receive object elements and cast them to ITcInterface as needed.
            return ((HandleOwner)this).GetQueryInterface<ITcInterfaceCollection>().ToArray();
        }
        void Privalix.TwinCAT.TypeSystem.ITcInterfaceCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcInterfaceCollection>().RemoveItemRange(lBound, uBound);
        }
        void Privalix.TwinCAT.TypeSystem.ITcInterfaceCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcInterfaceCollection>().RemoveAll();
        }
        /// <summary>
        /// The ITcInterface argument is forwarded unchanged, null included.
        /// </summary>
        void Privalix.TwinCAT.TypeSystem.ITcInterfaceCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcInterface pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcInterfaceCollection>().RemoveItem(pItem);
        }
        
        bool Privalix.TwinCAT.TypeSystem.ITcInterfaceCollection.IsLocked
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcInterfaceCollection>().IsLocked;
            }
        }

        /// <summary>
        /// The XML text is produced entirely by the queried collection.
        /// </summary>
        string Privalix.TwinCAT.TypeSystem.ITcInterfaceCollection.ToXmlString()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcInterfaceCollection>().ToXmlString();
        }
        /// <summary>
        /// The pCtxIds array reference is forwarded, not copied here. An empty or null array
        /// reaches the queried object as given.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcInterface Privalix.TwinCAT.TypeSystem.ITcInterfaceCollection.CreateItem(Privalix.TwinCAT.TypeSystem.ITcTypeRef pTypeRef, uint[] pCtxIds)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcInterfaceCollection>().CreateItem(pTypeRef, pCtxIds);
        }
    }

    /// <summary>
    /// Uses the same forwarding scheme for ITcParameterCollection, whose items are ITcParameter. It
    /// offers lookup by Name and Pid, has no XML export, and its creation member takes flags and a
    /// property collection.
    /// </summary>
    [DynamicInterfaceCastableImplementationAttribute]
    interface ITcParameterCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcParameterCollection
    {
        int Privalix.TwinCAT.TypeSystem.ITcParameterCollection.Size
        {
            get
            {
                // Each access repeats the cast and the query.
                return ((HandleOwner)this).GetQueryInterface<ITcParameterCollection>().Size;
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcParameter Privalix.TwinCAT.TypeSystem.ITcParameterCollection.this[int Index]
        {
            get
            {
                // Index is not validated here.
                return ((HandleOwner)this).GetQueryInterface<ITcParameterCollection>()[Index];
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcParameterCollection Privalix.TwinCAT.TypeSystem.ITcParameterCollection.GetItemRange(int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcParameterCollection>().GetItemRange(lBound, uBound);
        }
        /// <summary>
        /// Returns an untyped object[]; cast each element to ITcParameter.
        /// </summary>
        object[] Privalix.TwinCAT.TypeSystem.ITcParameterCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcParameterCollection>().ToArray();
        }
        void Privalix.TwinCAT.TypeSystem.ITcParameterCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcParameterCollection>().RemoveItemRange(lBound, uBound);
        }
        void Privalix.TwinCAT.TypeSystem.ITcParameterCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcParameterCollection>().RemoveAll();
        }
        /// <summary>
        /// The parameter instance is passed through for the queried collection to match.
        /// </summary>
        void Privalix.TwinCAT.TypeSystem.ITcParameterCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcParameter pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcParameterCollection>().RemoveItem(pItem);
        }
        
        bool Privalix.TwinCAT.TypeSystem.ITcParameterCollection.IsLocked
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcParameterCollection>().IsLocked;
            }
        }

        /// <summary>
        /// Only Name is forwarded; there is no case-sensitivity option on this collection.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcParameter Privalix.TwinCAT.TypeSystem.ITcParameterCollection.LookupItemByName(string Name)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcParameterCollection>().LookupItemByName(Name);
        }
        /// <summary>
        /// Pid goes to the queried collection unchanged.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcParameter Privalix.TwinCAT.TypeSystem.ITcParameterCollection.LookupItemByPid(uint Pid)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcParameterCollection>().LookupItemByPid(Pid);
        }
        /// <summary>
        /// Ptcid and CtxId are adjacent uint parameters, so their order must match the forwarded
        /// call exactly. Flags and pProps pass through untouched.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcParameter Privalix.TwinCAT.TypeSystem.ITcParameterCollection.CreateItem(string Name, Privalix.TwinCAT.TypeSystem.ITcTypeRef pTypeRef, uint Ptcid, uint CtxId, Privalix.TwinCAT.TypeSystem.TcParamFlags Flags, Privalix.TwinCAT.TypeSystem.ITcPropertyCollection pProps)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcParameterCollection>().CreateItem(Name, pTypeRef, Ptcid, CtxId, Flags, pProps);
        }
    }

    /// <summary>
    /// Uses the same forwarding scheme for ITcDataAreaCollection, whose items are ITcDataArea. It
    /// has neither lookup nor XML export members.
    /// </summary>
    [DynamicInterfaceCastableImplementationAttribute]
    interface ITcDataAreaCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcDataAreaCollection
    {
        int Privalix.TwinCAT.TypeSystem.ITcDataAreaCollection.Size
        {
            get
            {
                // Read through the queried collection on every call.
                return ((HandleOwner)this).GetQueryInterface<ITcDataAreaCollection>().Size;
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcDataArea Privalix.TwinCAT.TypeSystem.ITcDataAreaCollection.this[int Index]
        {
            get
            {
                // The data area at Index is returned without wrapping.
                return ((HandleOwner)this).GetQueryInterface<ITcDataAreaCollection>()[Index];
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcDataAreaCollection Privalix.TwinCAT.TypeSystem.ITcDataAreaCollection.GetItemRange(int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcDataAreaCollection>().GetItemRange(lBound, uBound);
        }
        object[] Privalix.TwinCAT.TypeSystem.ITcDataAreaCollection.ToArray()
        {
            // Yields object elements that callers cast to ITcDataArea.
            return ((HandleOwner)this).GetQueryInterface<ITcDataAreaCollection>().ToArray();
        }
        void Privalix.TwinCAT.TypeSystem.ITcDataAreaCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcDataAreaCollection>().RemoveItemRange(lBound, uBound);
        }
        void Privalix.TwinCAT.TypeSystem.ITcDataAreaCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcDataAreaCollection>().RemoveAll();
        }
        /// <summary>
        /// The ITcDataArea reference is forwarded as given.
        /// </summary>
        void Privalix.TwinCAT.TypeSystem.ITcDataAreaCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcDataArea pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcDataAreaCollection>().RemoveItem(pItem);
        }
        
        bool Privalix.TwinCAT.TypeSystem.ITcDataAreaCollection.IsLocked
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcDataAreaCollection>().IsLocked;
            }
        }

        /// <summary>
        /// Unlike most creation members, this one takes an ITcType rather than an ITcTypeRef, and
        /// it comes last. No and CtxId are both uint, so their order in the forwarded call has to
        /// follow the parameter list.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcDataArea Privalix.TwinCAT.TypeSystem.ITcDataAreaCollection.CreateItem(string Name, uint No, uint CtxId, Privalix.TwinCAT.TypeSystem.ITcPropertyCollection pProps, Privalix.TwinCAT.TypeSystem.ITcType pType)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcDataAreaCollection>().CreateItem(Name, No, CtxId, pProps, pType);
        }
    }

    /// <summary>
    /// Uses the same forwarding scheme for ITcDataAreaSymbolCollection, whose items are
    /// ITcDataAreaSymbol. It has no lookup or XML members.
    /// </summary>
    [DynamicInterfaceCastableImplementationAttribute]
    interface ITcDataAreaSymbolCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcDataAreaSymbolCollection
    {
        int Privalix.TwinCAT.TypeSystem.ITcDataAreaSymbolCollection.Size
        {
            get
            {
                // Fetched from the queried collection each time.
                return ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbolCollection>().Size;
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcDataAreaSymbol Privalix.TwinCAT.TypeSystem.ITcDataAreaSymbolCollection.this[int Index]
        {
            get
            {
                // Returned straight from the queried collection for the given Index.
                return ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbolCollection>()[Index];
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcDataAreaSymbolCollection Privalix.TwinCAT.TypeSystem.ITcDataAreaSymbolCollection.GetItemRange(int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbolCollection>().GetItemRange(lBound, uBound);
        }
        object[] Privalix.TwinCAT.TypeSystem.ITcDataAreaSymbolCollection.ToArray()
        {
            // Elements are typed object and need a cast to ITcDataAreaSymbol.
            return ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbolCollection>().ToArray();
        }
        void Privalix.TwinCAT.TypeSystem.ITcDataAreaSymbolCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbolCollection>().RemoveItemRange(lBound, uBound);
        }
        void Privalix.TwinCAT.TypeSystem.ITcDataAreaSymbolCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbolCollection>().RemoveAll();
        }
        /// <summary>
        /// The symbol reference is forwarded unchanged.
        /// </summary>
        void Privalix.TwinCAT.TypeSystem.ITcDataAreaSymbolCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcDataAreaSymbol pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbolCollection>().RemoveItem(pItem);
        }
        
        bool Privalix.TwinCAT.TypeSystem.ITcDataAreaSymbolCollection.IsLocked
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbolCollection>().IsLocked;
            }
        }

        /// <summary>
        /// BitOffsX86 and BitOffsX64 are both long, so a swap would compile silently. A call with
        /// (…, 32, 64, …) must reach the queried object with 32 as the X86 offset and 64 as the X64
        /// offset, so keep the forwarded order.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcDataAreaSymbol Privalix.TwinCAT.TypeSystem.ITcDataAreaSymbolCollection.CreateItem(string Name, Privalix.TwinCAT.TypeSystem.ITcTypeRef pRef, uint Ptcid, Privalix.TwinCAT.TypeSystem.TcDataAreaSymbolFlags Flags, long BitOffsX86, long BitOffsX64, Privalix.TwinCAT.TypeSystem.ITcPropertyCollection pProps)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcDataAreaSymbolCollection>().CreateItem(Name, pRef, Ptcid, Flags, BitOffsX86, BitOffsX64, pProps);
        }
    }

    /// <summary>
    /// Uses the same forwarding scheme for ITcContextCollection, whose items are ITcContext. It has
    /// XML export and lookup by context id instead of by name.
    /// </summary>
    [DynamicInterfaceCastableImplementationAttribute]
    interface ITcContextCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcContextCollection
    {
        int Privalix.TwinCAT.TypeSystem.ITcContextCollection.Size
        {
            get
            {
                // Not stored; each access asks the queried collection.
                return ((HandleOwner)this).GetQueryInterface<ITcContextCollection>().Size;
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcContext Privalix.TwinCAT.TypeSystem.ITcContextCollection.this[int Index]
        {
            get
            {
                // The ITcContext at Index is handed back as returned by the queried collection.
                return ((HandleOwner)this).GetQueryInterface<ITcContextCollection>()[Index];
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcContextCollection Privalix.TwinCAT.TypeSystem.ITcContextCollection.GetItemRange(int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcContextCollection>().GetItemRange(lBound, uBound);
        }
        object[] Privalix.TwinCAT.TypeSystem.ITcContextCollection.ToArray()
        {
            // Callers cast the returned object elements to ITcContext.
            return ((HandleOwner)this).GetQueryInterface<ITcContextCollection>().ToArray();
        }
        void Privalix.TwinCAT.TypeSystem.ITcContextCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcContextCollection>().RemoveItemRange(lBound, uBound);
        }
        void Privalix.TwinCAT.TypeSystem.ITcContextCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcContextCollection>().RemoveAll();
        }
        void Privalix.TwinCAT.TypeSystem.ITcContextCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcContext pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcContextCollection>().RemoveItem(pItem);
        }
        
        bool Privalix.TwinCAT.TypeSystem.ITcContextCollection.IsLocked
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcContextCollection>().IsLocked;
            }
        }

        /// <summary>
        /// Returns the queried collection's XML unchanged.
        /// </summary>
        string Privalix.TwinCAT.TypeSystem.ITcContextCollection.ToXmlString()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcContextCollection>().ToXmlString();
        }
        /// <summary>
        /// CtxId is forwarded as is. What comes back for an unknown id is whatever the queried
        /// collection returns.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcContext Privalix.TwinCAT.TypeSystem.ITcContextCollection.LookupItemById(uint CtxId)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcContextCollection>().LookupItemById(CtxId);
        }
        /// <summary>
        /// CtxId comes before Name here, unlike the other creation members. Priority, CycleTime and
        /// SortOrder are consecutive uints forwarded in that order, after the ushort AdsPort and
        /// Config.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcContext Privalix.TwinCAT.TypeSystem.ITcContextCollection.CreateItem(uint CtxId, string Name, ushort AdsPort, Privalix.TwinCAT.TypeSystem.TcCtxManualConfig Config, uint Priority, uint CycleTime, uint SortOrder)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcContextCollection>().CreateItem(CtxId, Name, AdsPort, Config, Priority, CycleTime, SortOrder);
        }
    }

    /// <summary>
    /// Uses the same forwarding scheme for ITcEventMessageCollection, whose items are
    /// ITcEventMessage. It has no lookup or XML members.
    /// </summary>
    [DynamicInterfaceCastableImplementationAttribute]
    interface ITcEventMessageCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcEventMessageCollection
    {
        int Privalix.TwinCAT.TypeSystem.ITcEventMessageCollection.Size
        {
            get
            {
                // Delegated on every read.
                return ((HandleOwner)this).GetQueryInterface<ITcEventMessageCollection>().Size;
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcEventMessage Privalix.TwinCAT.TypeSystem.ITcEventMessageCollection.this[int Index]
        {
            get
            {
                // Index passes through unchecked.
                return ((HandleOwner)this).GetQueryInterface<ITcEventMessageCollection>()[Index];
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcEventMessageCollection Privalix.TwinCAT.TypeSystem.ITcEventMessageCollection.GetItemRange(int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcEventMessageCollection>().GetItemRange(lBound, uBound);
        }
        object[] Privalix.TwinCAT.TypeSystem.ITcEventMessageCollection.ToArray()
        {
            // Elements arrive as object and need a cast to ITcEventMessage.
            return ((HandleOwner)this).GetQueryInterface<ITcEventMessageCollection>().ToArray();
        }
        void Privalix.TwinCAT.TypeSystem.ITcEventMessageCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcEventMessageCollection>().RemoveItemRange(lBound, uBound);
        }
        void Privalix.TwinCAT.TypeSystem.ITcEventMessageCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcEventMessageCollection>().RemoveAll();
        }
        /// <summary>
        /// The message instance is forwarded as given.
        /// </summary>
        void Privalix.TwinCAT.TypeSystem.ITcEventMessageCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcEventMessage pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcEventMessageCollection>().RemoveItem(pItem);
        }
        
        bool Privalix.TwinCAT.TypeSystem.ITcEventMessageCollection.IsLocked
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcEventMessageCollection>().IsLocked;
            }
        }

        /// <summary>
        /// Id, pMsg and the pFormats array reference go through unchanged. An empty or null
        /// pFormats is not replaced here.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcEventMessage Privalix.TwinCAT.TypeSystem.ITcEventMessageCollection.CreateItem(uint Id, Privalix.TwinCAT.TypeSystem.ITcLangTxt pMsg, string[] pFormats)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcEventMessageCollection>().CreateItem(Id, pMsg, pFormats);
        }
    }

    /// <summary>
    /// Uses the same forwarding scheme for ITcEventClassInfoCollection, whose items are
    /// ITcEventClassInfo. It has no lookup or XML members.
    /// </summary>
    [DynamicInterfaceCastableImplementationAttribute]
    interface ITcEventClassInfoCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcEventClassInfoCollection
    {
        int Privalix.TwinCAT.TypeSystem.ITcEventClassInfoCollection.Size
        {
            get
            {
                // Queried afresh on each access.
                return ((HandleOwner)this).GetQueryInterface<ITcEventClassInfoCollection>().Size;
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcEventClassInfo Privalix.TwinCAT.TypeSystem.ITcEventClassInfoCollection.this[int Index]
        {
            get
            {
                // Returned without wrapping.
                return ((HandleOwner)this).GetQueryInterface<ITcEventClassInfoCollection>()[Index];
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcEventClassInfoCollection Privalix.TwinCAT.TypeSystem.ITcEventClassInfoCollection.GetItemRange(int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcEventClassInfoCollection>().GetItemRange(lBound, uBound);
        }
        object[] Privalix.TwinCAT.TypeSystem.ITcEventClassInfoCollection.ToArray()
        {
            // Cast the object elements to ITcEventClassInfo.
            return ((HandleOwner)this).GetQueryInterface<ITcEventClassInfoCollection>().ToArray();
        }
        void Privalix.TwinCAT.TypeSystem.ITcEventClassInfoCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcEventClassInfoCollection>().RemoveItemRange(lBound, uBound);
        }
        void Privalix.TwinCAT.TypeSystem.ITcEventClassInfoCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcEventClassInfoCollection>().RemoveAll();
        }
        /// <summary>
        /// Forwarded unchanged for the queried collection to match.
        /// </summary>
        void Privalix.TwinCAT.TypeSystem.ITcEventClassInfoCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcEventClassInfo pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcEventClassInfoCollection>().RemoveItem(pItem);
        }
        
        bool Privalix.TwinCAT.TypeSystem.ITcEventClassInfoCollection.IsLocked
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcEventClassInfoCollection>().IsLocked;
            }
        }

        /// <summary>
        /// pType and pComment are forwarded in order; neither is checked for null here.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcEventClassInfo Privalix.TwinCAT.TypeSystem.ITcEventClassInfoCollection.CreateItem(Privalix.TwinCAT.TypeSystem.ITcTypeRef pType, Privalix.TwinCAT.TypeSystem.ITcLangTxt pComment)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcEventClassInfoCollection>().CreateItem(pType, pComment);
        }
    }

    /// <summary>
    /// Uses the same forwarding scheme for ITcFileEntryCollection, whose items are ITcFileEntry. It
    /// has XML export and no lookup member.
    /// </summary>
    [DynamicInterfaceCastableImplementationAttribute]
    interface ITcFileEntryCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcFileEntryCollection
    {
        int Privalix.TwinCAT.TypeSystem.ITcFileEntryCollection.Size
        {
            get
            {
                // Read from the queried collection each time.
                return ((HandleOwner)this).GetQueryInterface<ITcFileEntryCollection>().Size;
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcFileEntry Privalix.TwinCAT.TypeSystem.ITcFileEntryCollection.this[int Index]
        {
            get
            {
                // The entry at Index comes back as the queried collection gives it.
                return ((HandleOwner)this).GetQueryInterface<ITcFileEntryCollection>()[Index];
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcFileEntryCollection Privalix.TwinCAT.TypeSystem.ITcFileEntryCollection.GetItemRange(int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcFileEntryCollection>().GetItemRange(lBound, uBound);
        }
        object[] Privalix.TwinCAT.TypeSystem.ITcFileEntryCollection.ToArray()
        {
            // Elements are typed object; cast them to ITcFileEntry.
            return ((HandleOwner)this).GetQueryInterface<ITcFileEntryCollection>().ToArray();
        }
        void Privalix.TwinCAT.TypeSystem.ITcFileEntryCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcFileEntryCollection>().RemoveItemRange(lBound, uBound);
        }
        void Privalix.TwinCAT.TypeSystem.ITcFileEntryCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcFileEntryCollection>().RemoveAll();
        }
        /// <summary>
        /// The file entry reference is forwarded as given.
        /// </summary>
        void Privalix.TwinCAT.TypeSystem.ITcFileEntryCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcFileEntry pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcFileEntryCollection>().RemoveItem(pItem);
        }
        
        bool Privalix.TwinCAT.TypeSystem.ITcFileEntryCollection.IsLocked
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcFileEntryCollection>().IsLocked;
            }
        }

        /// <summary>
        /// Produced entirely by the queried collection.
        /// </summary>
        string Privalix.TwinCAT.TypeSystem.ITcFileEntryCollection.ToXmlString()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcFileEntryCollection>().ToXmlString();
        }
        /// <summary>
        /// Type and Flags are distinct enum types, so they cannot be swapped by mistake. Both are
        /// forwarded without range checks, so values outside the defined members still reach the
        /// queried object.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcFileEntry Privalix.TwinCAT.TypeSystem.ITcFileEntryCollection.CreateItem(Privalix.TwinCAT.TypeSystem.TcFileEntryType Type, Privalix.TwinCAT.TypeSystem.TcFileEntryEventFlags Flags)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcFileEntryCollection>().CreateItem(Type, Flags);
        }
    }

    /// <summary>
    /// Uses the same forwarding scheme for ITcDependsOnCollection, whose items are ITcDependsOn. It
    /// has XML export and no lookup member.
    /// </summary>
    [DynamicInterfaceCastableImplementationAttribute]
    interface ITcDependsOnCollectionDynamicCastImpl : Privalix.TwinCAT.TypeSystem.ITcDependsOnCollection
    {
        int Privalix.TwinCAT.TypeSystem.ITcDependsOnCollection.Size
        {
            get
            {
                // Each read repeats the HandleOwner cast and query.
                return ((HandleOwner)this).GetQueryInterface<ITcDependsOnCollection>().Size;
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcDependsOn Privalix.TwinCAT.TypeSystem.ITcDependsOnCollection.this[int Index]
        {
            get
            {
                // Returned directly for the given Index.
                return ((HandleOwner)this).GetQueryInterface<ITcDependsOnCollection>()[Index];
            }
        }
        
        Privalix.TwinCAT.TypeSystem.ITcDependsOnCollection Privalix.TwinCAT.TypeSystem.ITcDependsOnCollection.GetItemRange(int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcDependsOnCollection>().GetItemRange(lBound, uBound);
        }
        object[] Privalix.TwinCAT.TypeSystem.ITcDependsOnCollection.ToArray()
        {
            // Callers must cast the object elements to ITcDependsOn.
            return ((HandleOwner)this).GetQueryInterface<ITcDependsOnCollection>().ToArray();
        }
        void Privalix.TwinCAT.TypeSystem.ITcDependsOnCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcDependsOnCollection>().RemoveItemRange(lBound, uBound);
        }
        void Privalix.TwinCAT.TypeSystem.ITcDependsOnCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcDependsOnCollection>().RemoveAll();
        }
        /// <summary>
        /// The dependency instance is forwarded unchanged.
        /// </summary>
        void Privalix.TwinCAT.TypeSystem.ITcDependsOnCollection.RemoveItem(Privalix.TwinCAT.TypeSystem.ITcDependsOn pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcDependsOnCollection>().RemoveItem(pItem);
        }
        
        bool Privalix.TwinCAT.TypeSystem.ITcDependsOnCollection.IsLocked
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcDependsOnCollection>().IsLocked;
            }
        }

        /// <summary>
        /// The XML string is returned exactly as the queried collection built it.
        /// </summary>
        string Privalix.TwinCAT.TypeSystem.ITcDependsOnCollection.ToXmlString()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcDependsOnCollection>().ToXmlString();
        }
        /// <summary>
        /// ClassFactory and LibId are both strings, so their order in the forwarded call must
        /// follow the parameter list. Clsid, including Guid.Empty, and RealtimeInstantiable pass
        /// through without checks.
        /// </summary>
        Privalix.TwinCAT.TypeSystem.ITcDependsOn Privalix.TwinCAT.TypeSystem.ITcDependsOnCollection.CreateItem(System.Guid Clsid, string ClassFactory, string LibId, bool RealtimeInstantiable)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcDependsOnCollection>().CreateItem(Clsid, ClassFactory, LibId, RealtimeInstantiable);
        }
    }
}
