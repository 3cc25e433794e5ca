using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Default implementation the runtime uses when an object implementing
    /// IDynamicInterfaceCastable is cast to ITcConfigurationCollection; every member forwards to
    /// the native collection.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcConfigurationCollectionDynamicCastImpl
        : ITcConfigurationCollection
    {
        // ITcConfigurationCollection Interface implementation
        #region ITcConfigurationCollection

        int ITcConfigurationCollection.Size
        {
            // The cast to HandleOwner requires the object behind the cast to derive from
            // HandleOwner, otherwise every member throws InvalidCastException.
            get { return ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>()
                    .Size; }
        }

        /// <summary>
        /// Indexing is passed through as is, so the valid range and out-of-range behaviour are
        /// whatever the native collection enforces.
        /// </summary>
        ITcConfiguration ITcConfigurationCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>()
                    [Index];
            }
        }

        /// <summary>
        /// The bounds go through unchanged; whether uBound is inclusive is decided by the native
        /// side.
        /// </summary>
        ITcConfigurationCollection ITcConfigurationCollection.GetItemRange(
            int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>(
                    ).GetItemRange(lBound, uBound);
        }

        /// <summary>
        /// Returns object[], not ITcConfiguration[], so callers cast each element themselves.
        /// </summary>
        object[] ITcConfigurationCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>()
                .ToArray();
        }

        void ITcConfigurationCollection.AddItem(ITcConfiguration pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>().AddItem(pItem);
        }

        /// <summary>
        /// Range removal is forwarded without bound checks here; invalid bounds surface only
        /// through the native call.
        /// </summary>
        void ITcConfigurationCollection.RemoveItemRange(
            int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>(
                ).RemoveItemRange(lBound, uBound);
        }

        void ITcConfigurationCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>().RemoveAll();
        }

        /// <summary>
        /// Returns whatever the native Clone produces; this wrapper adds no copying of its own.
        /// </summary>
        ITcConfigurationCollection ITcConfigurationCollection.Clone()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>().Clone();
        }

        void ITcConfigurationCollection.RemoveItem(ITcConfiguration pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>()
                .RemoveItem(pItem);
        }

        void ITcConfigurationCollection.SetItem(int Index,
            ITcConfiguration pType)
        {
            ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>()
                .SetItem(Index, pType);
        }

        /// <summary>
        /// The XML text comes straight from the native collection; this layer does not format it.
        /// </summary>
        string ITcConfigurationCollection.ToXmlString()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>()
                .ToXmlString();
        }

        /// <summary>
        /// The new item is created by the native collection; whether it is also added to this
        /// collection is decided there.
        /// </summary>
        ITcConfiguration ITcConfigurationCollection.CreateItem(string Name,
            string Group, Guid Guid)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>(
                    ).CreateItem(Name, Group, Guid);
        }

        #endregion ITcConfigurationCollection
    }

    /// <summary>
    /// Read-only forwarding implementation: this contract exposes lookup and range reads but no add
    /// or remove members.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcGroupInfoCollectionDynamicCastImpl
        : ITcGroupInfoCollection
    {
        // ITcGroupInfoCollection Interface implementation
        #region ITcGroupInfoCollection

        int ITcGroupInfoCollection.Size
        {
            // Every call queries the interface again instead of caching it, so each access goes
            // through HandleOwner.
            get { return ((HandleOwner)this).GetQueryInterface<ITcGroupInfoCollection>()
                    .Size; }
        }

        ITcGroupInfo ITcGroupInfoCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcGroupInfoCollection>()
                    [Index];
            }
        }

        ITcGroupInfoCollection ITcGroupInfoCollection.GetItemRange(int lBound,
            int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupInfoCollection>(
                    ).GetItemRange(lBound, uBound);
        }

        object[] ITcGroupInfoCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupInfoCollection>()
                .ToArray();
        }

        /// <summary>
        /// Lookup is by name only; the result for an unknown name is whatever the native lookup
        /// returns.
        /// </summary>
        ITcGroupInfo ITcGroupInfoCollection.LookupItem(string Name)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupInfoCollection>()
                .LookupItem(Name);
        }

        #endregion ITcGroupInfoCollection
    }

    /// <summary>
    /// Forwarding implementation for ITcGroupCollection; like the others it requires the object to
    /// be a HandleOwner.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcGroupCollectionDynamicCastImpl : ITcGroupCollection
    {
        // ITcGroupCollection Interface implementation
        #region ITcGroupCollection

        int ITcGroupCollection.Size
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>()
                    .Size; }
        }

        ITcGroup ITcGroupCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>()
                    [Index];
            }
        }

        ITcGroupCollection ITcGroupCollection.GetItemRange(int lBound,
            int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>()
                .GetItemRange(lBound, uBound);
        }

        object[] ITcGroupCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>().ToArray();
        }

        void ITcGroupCollection.AddItem(ITcGroup pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>().AddItem(pItem);
        }

        void ITcGroupCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>()
                .RemoveItemRange(lBound, uBound);
        }

        void ITcGroupCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>().RemoveAll();
        }

        ITcGroupCollection ITcGroupCollection.Clone()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>().Clone();
        }

        void ITcGroupCollection.RemoveItem(ITcGroup pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>().RemoveItem(pItem);
        }

        void ITcGroupCollection.SetItem(int Index, ITcGroup pType)
        {
            ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>().SetItem(Index, pType);
        }

        ITcGroup ITcGroupCollection.LookupItem(string Name)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>().LookupItem(Name);
        }

        /// <summary>
        /// SortOrder is unsigned, so negative orderings cannot be passed; Parent is a name string,
        /// not a group object.
        /// </summary>
        ITcGroup ITcGroupCollection.CreateItem(string Name, string Display,
            bool IsDefault, uint SortOrder, string Parent)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>(
                ).CreateItem(Name, Display, IsDefault, SortOrder, Parent);
        }

        #endregion ITcGroupCollection
    }

    /// <summary>
    /// Read-only forwarding implementation for vendor info, with the same member set as the group
    /// info collection.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcVendorInfoCollectionDynamicCastImpl
        : ITcVendorInfoCollection
    {
        // ITcVendorInfoCollection Interface implementation
        #region ITcVendorInfoCollection

        int ITcVendorInfoCollection.Size
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcVendorInfoCollection>()
                    .Size; }
        }

        ITcVendorInfo ITcVendorInfoCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcVendorInfoCollection>()
                    [Index];
            }
        }

        ITcVendorInfoCollection ITcVendorInfoCollection.GetItemRange(
            int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcVendorInfoCollection>(
                    ).GetItemRange(lBound, uBound);
        }

        object[] ITcVendorInfoCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcVendorInfoCollection>().ToArray();
        }

        ITcVendorInfo ITcVendorInfoCollection.LookupItem(string Name)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcVendorInfoCollection>()
                .LookupItem(Name);
        }

        #endregion ITcVendorInfoCollection
    }

    /// <summary>
    /// Forwarding implementation for ITcVendorCollection; CreateItem here takes only a name.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcVendorCollectionDynamicCastImpl
        : ITcVendorCollection
    {
        // ITcVendorCollection Interface implementation
        #region ITcVendorCollection

        int ITcVendorCollection.Size
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>()
                    .Size; }
        }

        ITcVendor ITcVendorCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>()
                    [Index];
            }
        }

        ITcVendorCollection ITcVendorCollection.GetItemRange(int lBound,
            int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>()
                .GetItemRange(lBound, uBound);
        }

        object[] ITcVendorCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().ToArray();
        }

        void ITcVendorCollection.AddItem(ITcVendor pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().AddItem(pItem);
        }

        void ITcVendorCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>()
                .RemoveItemRange(lBound, uBound);
        }

        void ITcVendorCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().RemoveAll();
        }

        ITcVendorCollection ITcVendorCollection.Clone()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().Clone();
        }

        void ITcVendorCollection.RemoveItem(ITcVendor pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().RemoveItem(pItem);
        }

        void ITcVendorCollection.SetItem(int Index, ITcVendor pType)
        {
            ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().SetItem(Index, pType);
        }

        ITcVendor ITcVendorCollection.LookupItem(string Name)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().LookupItem(Name);
        }

        ITcVendor ITcVendorCollection.CreateItem(string Name)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().CreateItem(Name);
        }

        #endregion ITcVendorCollection
    }

    /// <summary>
    /// Forwarding implementation for ITcPouInfoCollection.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcPouInfoCollectionDynamicCastImpl
        : ITcPouInfoCollection
    {
        // ITcPouInfoCollection Interface implementation
        #region ITcPouInfoCollection

        int ITcPouInfoCollection.Size
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>().Size; }
        }

        ITcPouInfo ITcPouInfoCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>()[Index];
            }
        }

        ITcPouInfoCollection ITcPouInfoCollection.GetItemRange(int lBound,
            int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>()
                .GetItemRange(lBound, uBound);
        }

        object[] ITcPouInfoCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>().ToArray();
        }

        void ITcPouInfoCollection.AddItem(ITcPouInfo pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>().AddItem(pItem);
        }

        void ITcPouInfoCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>()
                .RemoveItemRange(lBound, uBound);
        }

        void ITcPouInfoCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>().RemoveAll();
        }

        ITcPouInfoCollection ITcPouInfoCollection.Clone()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>().Clone();
        }

        void ITcPouInfoCollection.RemoveItem(ITcPouInfo pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>().RemoveItem(pItem);
        }

        void ITcPouInfoCollection.SetItem(int Index, ITcPouInfo pType)
        {
            ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>().SetItem(Index, pType);
        }

        /// <summary>
        /// The type reference and property collection are handed to native code as they are; no
        /// null check happens here.
        /// </summary>
        ITcPouInfo ITcPouInfoCollection.CreateItem(string Name, string Folder,
            ITcTypeRef pRef, ITcPropertyCollection pProps)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>(
                ).CreateItem(Name, Folder, pRef, pProps);
        }

        #endregion ITcPouInfoCollection
    }

    /// <summary>
    /// Forwarding implementation for symbol links; this contract has no AddItem, Clone or SetItem,
    /// so items enter only through CreateItem.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcSymbolLinkCollectionDynamicCastImpl
        : ITcSymbolLinkCollection
    {
        // ITcSymbolLinkCollection Interface implementation
        #region ITcSymbolLinkCollection

        int ITcSymbolLinkCollection.Size
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>()
                    .Size; }
        }

        ITcSymbolLink ITcSymbolLinkCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>()
                    [Index];
            }
        }

        ITcSymbolLinkCollection ITcSymbolLinkCollection.GetItemRange(
            int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>(
                    ).GetItemRange(lBound, uBound);
        }

        object[] ITcSymbolLinkCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>()
                .ToArray();
        }

        void ITcSymbolLinkCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>(
                ).RemoveItemRange(lBound, uBound);
        }

        void ITcSymbolLinkCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>().RemoveAll();
        }

        void ITcSymbolLinkCollection.RemoveItem(ITcSymbolLink pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>().RemoveItem(pItem);
        }

        /// <summary>
        /// Lock state is read from the native collection on every access and is never cached on
        /// this side.
        /// </summary>
        bool ITcSymbolLinkCollection.IsLocked
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>()
                    .IsLocked; }
        }

        ITcSymbolLink ITcSymbolLinkCollection.CreateItem(string Name,
            string LinkName, TcSymbolLinkData Data)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>(
                ).CreateItem(Name, LinkName, Data);
        }

        #endregion ITcSymbolLinkCollection
    }

    /// <summary>
    /// Keyed forwarding implementation: module libraries are addressed by string key rather than by
    /// index range.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModuleLibCollectionDynamicCastImpl
        : ITcModuleLibCollection
    {
        // ITcModuleLibCollection Interface implementation
        #region ITcModuleLibCollection

        int ITcModuleLibCollection.Size
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>()
                    .Size; }
        }

        ITcModuleLib ITcModuleLibCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>()
                    [Index];
            }
        }

        ITcModuleLib ITcModuleLibCollection.LookupItem(string Key)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>()
                .LookupItem(Key);
        }

        /// <summary>
        /// Keys and Values are separate native calls, so their order agrees only as far as the
        /// native map keeps it stable between calls.
        /// </summary>
        object[] ITcModuleLibCollection.Keys
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>()
                    .Keys; }
        }

        object[] ITcModuleLibCollection.Values
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>()
                    .Values; }
        }

        /// <summary>
        /// Behaviour for a duplicate key is decided by the native map, not by this wrapper.
        /// </summary>
        void ITcModuleLibCollection.InsertItem(string Key,
            ITcModuleLib pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>()
                .InsertItem(Key, pItem);
        }

        void ITcModuleLibCollection.RemoveItem(string Key)
        {
            ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>().RemoveItem(Key);
        }

        void ITcModuleLibCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>().RemoveAll();
        }

        ITcModuleLibCollection ITcModuleLibCollection.Clone()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>().Clone();
        }

        #endregion ITcModuleLibCollection
    }
    /// <summary>
    /// Creates native objects by class id and wraps each returned handle in its managed type.
    /// </summary>
    public static class Factory
    {
        public static TcGuidCollection CreateTcGuidCollection()
        {
            // Zero is only a placeholder; the out parameter always overwrites it.
            IntPtr handle = IntPtr.Zero;
            // The result follows the HRESULT convention: negative means failure, while zero and
            // positive success codes fall through.
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcGuidCollection, out handle);
            if(result < 0)
            {
                // On failure the error code goes to NativeException instead of the handle being
                // wrapped.
                NativeException.Throw(result);
            }  
            // The wrapper takes the raw handle returned by the native create call.
            return new TcGuidCollection(handle);
        }

        public static TcStringCollection CreateTcStringCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcStringCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcStringCollection(handle);
        }

        public static TcNvpCollection CreateTcNvpCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcNvpCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcNvpCollection(handle);
        }

        public static TcArrayInfoCollection CreateTcArrayInfoCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcArrayInfoCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcArrayInfoCollection(handle);
        }

        public static TcEnumInfoCollection CreateTcEnumInfoCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcEnumInfoCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcEnumInfoCollection(handle);
        }

        public static TcPropertyCollection CreateTcPropertyCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcPropertyCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcPropertyCollection(handle);
        }

        public static TcNamedConstantCollection CreateTcNamedConstantCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcNamedConstantCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcNamedConstantCollection(handle);
        }

        public static TcValueCollection CreateTcValueCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcValueCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcValueCollection(handle);
        }

        public static TcSymbolCollection CreateTcSymbolCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcSymbolCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcSymbolCollection(handle);
        }

        public static TcMethodCollection CreateTcMethodCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcMethodCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcMethodCollection(handle);
        }

        public static TcMethodParamCollection CreateTcMethodParamCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcMethodParamCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcMethodParamCollection(handle);
        }

        public static TcSubItemCollection CreateTcSubItemCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcSubItemCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcSubItemCollection(handle);
        }

        public static TcPropertyItemCollection CreateTcPropertyItemCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcPropertyItemCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcPropertyItemCollection(handle);
        }

        public static TcRelationCollection CreateTcRelationCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcRelationCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcRelationCollection(handle);
        }

        public static TcRelationMapEntryCollection CreateTcRelationMapEntryCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcRelationMapEntryCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcRelationMapEntryCollection(handle);
        }

        public static TcTypeCollection CreateTcTypeCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcTypeCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcTypeCollection(handle);
        }

        public static TcTypeRefCollection CreateTcTypeRefCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcTypeRefCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcTypeRefCollection(handle);
        }

        public static TcFormatCollection CreateTcFormatCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcFormatCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcFormatCollection(handle);
        }

        public static TcDefaultCollection CreateTcDefaultCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcDefaultCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcDefaultCollection(handle);
        }

        public static TcCauseRemedyCollection CreateTcCauseRemedyCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcCauseRemedyCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcCauseRemedyCollection(handle);
        }

        public static TcEventInfoCollection CreateTcEventInfoCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcEventInfoCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcEventInfoCollection(handle);
        }

        /// <summary>
        /// Same create-check-wrap sequence as above, but for a collection of type systems.
        /// </summary>
        public static TcTypeSystemCollection CreateTcTypeSystemCollection()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcTypeSystemCollection, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcTypeSystemCollection(handle);
        }

        /// <summary>
        /// The provider is created the same way as the collections, through the generic handle
        /// factory.
        /// </summary>
        public static TcTypeSystemProvider CreateTcTypeSystemProvider()
        {
            IntPtr handle = IntPtr.Zero;
            int result = Native.TcTypeSystemLib_CreateHandle(Native.CLSID_TcTypeSystemProvider, out handle);
            if (result < 0)
            {
                NativeException.Throw(result);
            }
            return new TcTypeSystemProvider(handle);
        }
    }
}
