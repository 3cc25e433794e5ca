using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


#pragma warning disable 1591

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// The runtime uses this interface for a cast to ITcModuleInst that the object's class does not
    /// declare. Each member is an explicit default implementation, so `this` is the object being
    /// cast. The `(HandleOwner)this` cast means the object must derive from HandleOwner, or every
    /// member throws InvalidCastException.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModuleInstDynamicCastImpl : ITcModuleInst, ITcModule, IDynamicCastable, IDisposable
    {
        string ITcModuleInst.InstanceName
        {
            // The interface is fetched again on every access and never cached, so each get and set
            // goes to the handle's current object.
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().InstanceName;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().InstanceName = value;
        }

        uint ITcModuleInst.Otcid
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().Otcid;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().Otcid = value;
        }

        uint ITcModuleInst.ParentOtcid
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().ParentOtcid;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().ParentOtcid = value;
        }

        ITcSymbolLinkCollection ITcModuleInst.DataAreaSymbolLinks => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().DataAreaSymbolLinks;

        ITcPouInfoCollection ITcModuleInst.PlcLibraryPous => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().PlcLibraryPous;

        string[] ITcModuleInst.PlcLibraryFolders
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().PlcLibraryFolders;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleInst>().PlcLibraryFolders = value;
        }

        /// <summary>
        /// The path is forwarded as given, with no checks here. Null or missing paths are handled
        /// by the callee.
        /// </summary>
        void ITcModuleInst.ImportTmi(string Path)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().ImportTmi(Path);
        }

        void ITcModuleInst.ExportTmi(TcTmcExportFlags Flags, string Path, string VendorName, byte[] VendorImage)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().ExportTmi(Flags, Path, VendorName, VendorImage);
        }

        /// <summary>
        /// The returned array is whatever the callee returns. No copy or length check happens here.
        /// </summary>
        byte[] ITcModuleInst.GetParameterData(uint Pid)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().GetParameterData(Pid);
        }

        /// <summary>
        /// The data array is forwarded as given. Its size is not checked against the parameter's
        /// type on this side.
        /// </summary>
        void ITcModuleInst.SetParameterData(uint Pid, byte[] pData)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().SetParameterData(Pid, pData);
        }

        uint ITcModuleInst.GetParameterDWORD(uint Pid)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().GetParameterDWORD(Pid);
        }

        void ITcModuleInst.SetParameterDWORD(uint Pid, uint Data)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().SetParameterDWORD(Pid, Data);
        }

        ITcType ITcModuleInst.GetTypeOfParameter(uint Pid)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().GetTypeOfParameter(Pid);
        }

        /// <summary>
        /// Port and context id are forwarded in the order the callee expects: CtxId first, then
        /// Port.
        /// </summary>
        void ITcModuleInst.PutPort(uint CtxId, ushort Port)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().PutPort(CtxId, Port);
        }

        ushort ITcModuleInst.GetPort(uint CtxId)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().GetPort(CtxId);
        }

        ITcGuidCollection ITcModuleInst.ReferencedTypesOfPort(ushort Port)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().ReferencedTypesOfPort(Port);
        }

        byte[] ITcModuleInst.SymbolInfoOfPort(ushort Port, TcSymbolHdrVer Version, TcSymbolInfoContent Content)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().SymbolInfoOfPort(Port, Version, Content);
        }

        byte[] ITcModuleInst.GetDataPtrData(uint Pid)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().GetDataPtrData(Pid);
        }

        void ITcModuleInst.SetDataPtrData(uint Pid, byte[] pData)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().SetDataPtrData(Pid, pData);
        }

        uint ITcModuleInst.GetItfPtrData(uint Pid)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().GetItfPtrData(Pid);
        }

        void ITcModuleInst.SetItfPtrData(uint Pid, uint Otcid)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().SetItfPtrData(Pid, Otcid);
        }

        void ITcModuleInst.ImportTmiStr(string sModule, string sDTs, string sTTs)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().ImportTmiStr(sModule, sDTs, sTTs);
        }

        /// <summary>
        /// The three strings are passed by ref straight through, so values the callee writes reach
        /// the caller's variables unchanged.
        /// </summary>
        void ITcModuleInst.ExportTmiStr(TcTmcExportFlags Flags, ref string psModule, ref string psDTs, ref string psTTs)
        {
            ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().ExportTmiStr(Flags, ref psModule, ref psDTs, ref psTTs);
        }

        /// <summary>
        /// The stream is built by the callee. This member only forwards the result.
        /// </summary>
        byte[] ITcModuleInst.CreateInitStream()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcModuleInst>().CreateInitStream();
        }
    }

    /// <summary>
    /// This is the dynamic-cast implementation for ITcGuidCollection. Like the other adapters, it
    /// works only when the object is a HandleOwner.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcGuidCollectionDynamicCastImpl : ITcGuidCollection, IDynamicCastable, IDisposable
    {
        int ITcGuidCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcGuidCollection>().Size;

        /// <summary>
        /// The index goes to the callee unchanged. Its base and its behaviour for an out-of-range
        /// index are not decided here.
        /// </summary>
        Guid ITcGuidCollection.this[int Index] => ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>()[Index];

        /// <summary>
        /// Both bounds are passed unchanged. Whether uBound is inclusive is up to the callee.
        /// </summary>
        ITcGuidCollection ITcGuidCollection.GetItemRange(int lBound, int uBound)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().GetItemRange(lBound, uBound);
        }

        string[] ITcGuidCollection.ToStringArray()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().ToStringArray();
        }

        /// <summary>
        /// Duplicates are not filtered here. The callee decides whether an existing Guid is added
        /// again.
        /// </summary>
        void ITcGuidCollection.AddItem(Guid Item)
        {
            ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().AddItem(Item);
        }

        void ITcGuidCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().RemoveItemRange(lBound, uBound);
        }

        void ITcGuidCollection.RemoveAll()
        {
            ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().RemoveAll();
        }

        ITcGuidCollection ITcGuidCollection.Clone()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().Clone();
        }

        void ITcGuidCollection.RemoveItem(Guid Item)
        {
            ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().RemoveItem(Item);
        }

        Guid ITcGuidCollection.LookupItem(Guid Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().LookupItem(Id);
        }

        void ITcGuidCollection.SetItem(int Index, Guid Id)
        {
            ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().SetItem(Index, Id);
        }
    }

    /// <summary>
    /// This is the dynamic-cast implementation for ITcStringCollection, with the same HandleOwner
    /// requirement as the other adapters.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcStringCollectionDynamicCastImpl : ITcStringCollection, IDynamicCastable, IDisposable
    {
        int ITcStringCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcStringCollection>().Size;

        /// <summary>
        /// The index is forwarded unchanged, and range handling is left to the callee.
        /// </summary>
        string ITcStringCollection.this[int Index] => ((HandleOwner) this).GetQueryInterface<ITcStringCollection>()[Index];

        ITcStringCollection ITcStringCollection.GetItemRange(int lBound, int uBound)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().GetItemRange(lBound, uBound);
        }

        string[] ITcStringCollection.ToStringArray()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().ToStringArray();
        }

        /// <summary>
        /// A null or duplicate string is forwarded as is. This adapter does not filter items.
        /// </summary>
        void ITcStringCollection.AddItem(string Item)
        {
            ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().AddItem(Item);
        }

        void ITcStringCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().RemoveItemRange(lBound, uBound);
        }

        void ITcStringCollection.RemoveAll()
        {
            ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().RemoveAll();
        }

        ITcStringCollection ITcStringCollection.Clone()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().Clone();
        }

        void ITcStringCollection.RemoveItem(string Item)
        {
            ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().RemoveItem(Item);
        }

        /// <summary>
        /// The lookup result is returned as is, including any null the callee returns.
        /// </summary>
        string ITcStringCollection.LookupItem(string ItemStr)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().LookupItem(ItemStr);
        }

        void ITcStringCollection.SetItem(int Index, string ItemStr)
        {
            ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().SetItem(Index, ItemStr);
        }
    }

    /// <summary>
    /// This is the dynamic-cast implementation for ITcTypeSystemEx. Every member re-queries the
    /// native interface rather than holding a reference.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcTypeSystemExDynamicCastImpl : ITcTypeSystemEx, IDynamicCastable, IDisposable
    {
        TcTarget ITcTypeSystemEx.Target => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().Target;

        Guid ITcTypeSystemEx.Id => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().Id;

        string ITcTypeSystemEx.Name => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().Name;

        ITcTypeFactory ITcTypeSystemEx.TypeFactory => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().TypeFactory;

        uint ITcTypeSystemEx.TypeCount => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().TypeCount;

        ITcTypeCollection ITcTypeSystemEx.Types => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().Types;

        uint ITcTypeSystemEx.NameSpaceCount => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().NameSpaceCount;

        string[] ITcTypeSystemEx.NameSpaces => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().NameSpaces;

        /// <summary>
        /// This returns the raw IUnknown without casting it to any managed interface.
        /// </summary>
        IUnknown ITcTypeSystemEx.LegacyTypeSystem => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().LegacyTypeSystem;

        ITcType ITcTypeSystemEx.LookupTcBaseType(TcBaseTypeTag Tag)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LookupTcBaseType(Tag);
        }

        string[] ITcTypeSystemEx.GetReservedNames()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().GetReservedNames();
        }

        void ITcTypeSystemEx.AddReservedName(string Name)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().AddReservedName(Name);
        }

        void ITcTypeSystemEx.RemoveReservedName(string Name)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().RemoveReservedName(Name);
        }

        bool ITcTypeSystemEx.IsNameValid(string Name)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().IsNameValid(Name);
        }

        bool ITcTypeSystemEx.IsNameReserved(string Name)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().IsNameReserved(Name);
        }

        ITcType ITcTypeSystemEx.LookupTypeByGuid(Guid TypeId)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LookupTypeByGuid(TypeId);
        }

        /// <summary>
        /// The id strings are forwarded in their given form. This adapter does not parse them as
        /// Guids.
        /// </summary>
        ITcTypeCollection ITcTypeSystemEx.LookupTypesByGuid(string[] TypeIds)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LookupTypesByGuid(TypeIds);
        }

        ITcTypeCollection ITcTypeSystemEx.LookupTypesByName(string TypeName)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LookupTypesByName(TypeName);
        }

        ITcTypeCollection ITcTypeSystemEx.LookupTypesByProperty(string PropertyName)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LookupTypesByProperty(PropertyName);
        }

        ITcTypeCollection ITcTypeSystemEx.LookupTypesByCategory(string Category)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LookupTypesByCategory(Category);
        }

        bool ITcTypeSystemEx.ContainsTypeId(Guid TypeId)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().ContainsTypeId(TypeId);
        }

        bool ITcTypeSystemEx.ContainsTypeName(string TypeName)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().ContainsTypeName(TypeName);
        }

        void ITcTypeSystemEx.AddType(ITcType pType)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().AddType(pType);
        }

        void ITcTypeSystemEx.AddTypes(ITcTypeCollection pTypes)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().AddTypes(pTypes);
        }

        /// <summary>
        /// The argument may itself be one of these adapters. It is passed on without being
        /// unwrapped.
        /// </summary>
        void ITcTypeSystemEx.AddTypeSystem(ITcTypeSystemEx pTypeSys)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().AddTypeSystem(pTypeSys);
        }

        void ITcTypeSystemEx.RemoveType(Guid TypeId)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().RemoveType(TypeId);
        }

        void ITcTypeSystemEx.RemoveTypes(string Name)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().RemoveTypes(Name);
        }

        void ITcTypeSystemEx.RemoveAll()
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().RemoveAll();
        }

        uint ITcTypeSystemEx.GetTypeCount(string NameSpace)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().GetTypeCount(NameSpace);
        }

        ITcTypeCollection ITcTypeSystemEx.LookupNameSpace(string NameSpace)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LookupNameSpace(NameSpace);
        }

        void ITcTypeSystemEx.RemoveNameSpace(string NameSpace)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().RemoveNameSpace(NameSpace);
        }

        /// <summary>
        /// The Recursive flag is forwarded unchanged, so how deep referencing types are collected
        /// is left to the callee.
        /// </summary>
        ITcGuidCollection ITcTypeSystemEx.GetReferencingTypes(Guid TypeId, bool Recursive)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().GetReferencingTypes(TypeId, Recursive);
        }

        ITcGuidCollection ITcTypeSystemEx.GetHidingTypes(Guid TypeId)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().GetHidingTypes(TypeId);
        }

        ITcType ITcTypeSystemEx.FindBestRelatedType(Guid TypeId)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().FindBestRelatedType(TypeId);
        }

        ITcModuleClassManager ITcTypeSystemEx.CreateModuleClassManager()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().CreateModuleClassManager();
        }

        bool ITcTypeSystemEx.CompareTypes(Guid TypeIdLhs, Guid TypeIdRhs)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().CompareTypes(TypeIdLhs, TypeIdRhs);
        }

        byte[] ITcTypeSystemEx.GenerateAdsSymbolInfo(ITcGuidCollection pGuids, TcSymbolHdrVer Version)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().GenerateAdsSymbolInfo(pGuids, Version);
        }

        /// <summary>
        /// The callee's int result is returned unchanged. No success or failure check happens here.
        /// </summary>
        int ITcTypeSystemEx.LoadTypesFromXmlFile(string Path)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LoadTypesFromXmlFile(Path);
        }

        /// <summary>
        /// The stream and the header version are forwarded together. They must match, since this
        /// adapter does not check either one.
        /// </summary>
        int ITcTypeSystemEx.LoadTypesFromAdsSymbolInfo(byte[] pStream, TcSymbolHdrVer Version)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LoadTypesFromAdsSymbolInfo(pStream, Version);
        }

        ITcAdsSymbolInfoGen ITcTypeSystemEx.CreateAdsSymbolInfoGen()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().CreateAdsSymbolInfoGen();
        }

        string ITcTypeSystemEx.ToXmlString()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().ToXmlString();
        }

        int ITcTypeSystemEx.LoadTypesFromXmlString(string DTsNodeStr, string TTsNodeStr)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LoadTypesFromXmlString(DTsNodeStr, TTsNodeStr);
        }

        /// <summary>
        /// Both node strings are passed by ref, so the callee's output reaches the caller's
        /// variables.
        /// </summary>
        void ITcTypeSystemEx.ExportTmcStr(TcTmcExportFlags Flags, ref string pDTsNodeStr, ref string pTTsNodeStr)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().ExportTmcStr(Flags, ref pDTsNodeStr, ref pTTsNodeStr);
        }

        void ITcTypeSystemEx.ExportTmc(TcTmcExportFlags Flags, string Vendor, string Path)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().ExportTmc(Flags, Vendor, Path);
        }

        /// <summary>
        /// A single call both adds and removes a library: bRemove chooses the direction and bTmc is
        /// forwarded as given.
        /// </summary>
        void ITcTypeSystemEx.AddRemoveReferencedLibrary(string sLibraryId, bool bTmc, bool bRemove)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().AddRemoveReferencedLibrary(sLibraryId, bTmc, bRemove);
        }

        void ITcTypeSystemEx.ClearReferencedLibraryCache()
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().ClearReferencedLibraryCache();
        }
    }

    /// <summary>
    /// This is the dynamic-cast implementation for ITcSymbol, with the same HandleOwner requirement
    /// as the other adapters.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcSymbolDynamicCastImpl : ITcSymbol, IDynamicCastable, IDisposable
    {
        bool ITcSymbol.IsX64 => ((HandleOwner)this).GetQueryInterface<ITcSymbol>().IsX64;

        ITcSymbol ITcSymbol.ParentSymbol => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().ParentSymbol;

        ITcSymbol ITcSymbol.RootSymbol => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().RootSymbol;

        string ITcSymbol.Name => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().Name;

        string ITcSymbol.TypeName => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().TypeName;

        TcTarget ITcSymbol.Target => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().Target;

        TcTypeCategory ITcSymbol.Category => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().Category;

        ITcPropertyCollection ITcSymbol.Properties => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().Properties;

        ITcNvpCollection ITcSymbol.AddressInfos => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().AddressInfos;

        /// <summary>
        /// BitSize and BitOffset are counted in bits, not bytes. For example, a BitSize of 32 is 4
        /// bytes.
        /// </summary>
        long ITcSymbol.BitSize => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().BitSize;

        long ITcSymbol.BitOffset => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().BitOffset;

        ITcType ITcSymbol.Type => ((HandleOwner)this).GetQueryInterface<ITcSymbol>().Type;

        int ITcSymbol.NumSubSymbols => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().NumSubSymbols;

        ITcSymbolCollection ITcSymbol.SubSymbols => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().SubSymbols;

        ITcSymbol ITcSymbol.LookupSubSymbolByName(string Name)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().LookupSubSymbolByName(Name);
        }

        /// <summary>
        /// The index object is forwarded unchanged and may itself be an adapter.
        /// </summary>
        ITcSymbol ITcSymbol.LookupSubSymbolByIndex(ITcIndex pIdx)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().LookupSubSymbolByIndex(pIdx);
        }

        ITcValue ITcSymbol.GetValue(int Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().GetValue(Id);
        }

        ITcValueSet ITcSymbol.GetValueSet(int Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().GetValueSet(Id);
        }

        ITcValueSet ITcSymbol.Get1dValueSet(int Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().Get1dValueSet(Id);
        }

        /// <summary>
        /// The bounds object is forwarded as given and is not checked against the symbol's
        /// dimensions here.
        /// </summary>
        ITcValueSet ITcSymbol.GetNdValueSet(int Id, ITcIndexRange pBounds)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().GetNdValueSet(Id, pBounds);
        }

        /// <summary>
        /// The source id comes first and the destination id second. Swapping them copies in the
        /// opposite direction.
        /// </summary>
        void ITcSymbol.CopyValues(int SrcId, int DstId)
        {
            ((HandleOwner) this).GetQueryInterface<ITcSymbol>().CopyValues(SrcId, DstId);
        }

        long ITcSymbol.GetValueCount(int Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().GetValueCount(Id);
        }

        /// <summary>
        /// Id picks the buffer slot for the attach. DetachBuffer and HasBuffer use the same id for
        /// that slot.
        /// </summary>
        void ITcSymbol.AttachBuffer(int Id, ITcTypedBuffer pBuffer)
        {
            ((HandleOwner) this).GetQueryInterface<ITcSymbol>().AttachBuffer(Id, pBuffer);
        }

        /// <summary>
        /// This returns whatever buffer the callee detaches for this id, possibly null.
        /// </summary>
        ITcTypedBuffer ITcSymbol.DetachBuffer(int Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().DetachBuffer(Id);
        }

        bool ITcSymbol.HasBuffer(int Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().HasBuffer(Id);
        }

        /// <summary>
        /// The target is forwarded so the callee can clone for another target, such as one whose
        /// IsX64 differs.
        /// </summary>
        ITcSymbol ITcSymbol.Clone(TcTarget target)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().Clone(target);
        }

        ITcTypedBuffer ITcSymbol.GetBuffer(int Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcSymbol>().GetBuffer(Id);
        }

        bool ITcSymbol.IsRoot => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().IsRoot;

        bool ITcSymbol.IsVirtual => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().IsVirtual;

        ITcLangTxt ITcSymbol.DisplayName => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().DisplayName;

        ITcLangTxt ITcSymbol.Comment => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().Comment;

        string ITcSymbol.ShortName => ((HandleOwner) this).GetQueryInterface<ITcSymbol>().ShortName;
    }

    /// <summary>
    /// This is the dynamic-cast implementation for ITcBuffer, with the same HandleOwner requirement
    /// as the other adapters.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcBufferDynamicCastImpl : ITcBuffer, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// The byte array is passed both ways without copying on this side.
        /// </summary>
        byte[] ITcBuffer.Data
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcBuffer>().Data;
            set => ((HandleOwner)this).GetQueryInterface<ITcBuffer>().Data = value;
        }

        TcValueAccessMode ITcBuffer.AccessMode => ((HandleOwner) this).GetQueryInterface<ITcBuffer>().AccessMode;

        ITcNvpCollection ITcBuffer.AddressInfos => ((HandleOwner) this).GetQueryInterface<ITcBuffer>().AddressInfos;

        /// <summary>
        /// ByteSize is in bytes, while GetDataAt and SetDataAt take bit offsets and sizes. For
        /// example, byte 2 of the buffer is BitOffSet 16.
        /// </summary>
        long ITcBuffer.ByteSize => ((HandleOwner) this).GetQueryInterface<ITcBuffer>().ByteSize;

        /// <summary>
        /// Offset and size are both in bits. Reading 8 bits at offset 8 asks for the second byte.
        /// </summary>
        byte[] ITcBuffer.GetDataAt(long BitOffSet, long BitSize)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcBuffer>().GetDataAt(BitOffSet, BitSize);
        }

        /// <summary>
        /// The data array is forwarded with the bit range and is not checked against BitSize here.
        /// </summary>
        void ITcBuffer.SetDataAt(long BitOffSet, long BitSize, byte[] pData)
        {
            ((HandleOwner) this).GetQueryInterface<ITcBuffer>().SetDataAt(BitOffSet, BitSize, pData);
        }

        /// <summary>
        /// CopyData is forwarded unchanged, so whether existing contents survive the resize is up
        /// to the callee.
        /// </summary>
        void ITcBuffer.Resize(long NewByteSize, bool CopyData)
        {
            ((HandleOwner) this).GetQueryInterface<ITcBuffer>().Resize(NewByteSize, CopyData);
        }
    }
}
