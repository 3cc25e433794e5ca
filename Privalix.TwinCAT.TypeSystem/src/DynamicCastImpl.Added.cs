using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Any native object; it has no members to forward.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface IUnknownDynamicCastImpl : IUnknown, IDynamicCastable, IDisposable
    {
    }

    /// <summary>
    /// Any native object; it has no members to forward.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface IDispatchDynamicCastImpl : IDispatch, IDynamicCastable, IDisposable
    {
    }

    /// <summary>
    /// Adds no members; those of ITcModuleInst and ITcModule go through their own shims.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModuleInstCppDynamicCastImpl : ITcModuleInstCpp, IDynamicCastable, IDisposable
    {
    }

    /// <summary>
    /// Each member forwards to the ITcModule the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModuleDynamicCastImpl : ITcModule, IDynamicCastable, IDisposable
    {
        bool ITcModule.IsReadOnly => ((HandleOwner)this).GetQueryInterface<ITcModule>().IsReadOnly;
        bool ITcModule.IsLocked
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().IsLocked;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().IsLocked = value;
        }
        string ITcModule.Name
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().Name;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().Name = value;
        }
        ITcLangTxt ITcModule.DisplayName
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().DisplayName;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().DisplayName = value;
        }
        System.Guid ITcModule.Guid
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().Guid;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().Guid = value;
        }
        System.Guid ITcModule.Clsid
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().Clsid;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().Clsid = value;
        }
        string ITcModule.Group
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().Group;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().Group = value;
        }
        System.Byte[] ITcModule.ImageData
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().ImageData;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().ImageData = value;
        }
        bool ITcModule.IsHidden
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().IsHidden;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().IsHidden = value;
        }
        string ITcModule.TcSmClass
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().TcSmClass;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().TcSmClass = value;
        }
        string ITcModule.ClassFactory
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().ClassFactory;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().ClassFactory = value;
        }
        ITcGuidCollection ITcModule.TabExtensions
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().TabExtensions;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().TabExtensions = value;
        }
        ITcGuidCollection ITcModule.LicenseIds
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().LicenseIds;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().LicenseIds = value;
        }
        ITcContextCollection ITcModule.Contexts => ((HandleOwner)this).GetQueryInterface<ITcModule>().Contexts;
        string[] ITcModule.Categories
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().Categories;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().Categories = value;
        }
        string[] ITcModule.ChildCategories
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().ChildCategories;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().ChildCategories = value;
        }
        ITcInterfaceCollection ITcModule.Interfaces => ((HandleOwner)this).GetQueryInterface<ITcModule>().Interfaces;
        ITcParameterCollection ITcModule.Parameters => ((HandleOwner)this).GetQueryInterface<ITcModule>().Parameters;
        ITcDataAreaCollection ITcModule.DataAreas => ((HandleOwner)this).GetQueryInterface<ITcModule>().DataAreas;
        ITcInterfacePtrCollection ITcModule.InterfacePointers => ((HandleOwner)this).GetQueryInterface<ITcModule>().InterfacePointers;
        ITcDataPtrCollection ITcModule.DataPointers => ((HandleOwner)this).GetQueryInterface<ITcModule>().DataPointers;
        ITcFileEntryCollection ITcModule.FileDependencies => ((HandleOwner)this).GetQueryInterface<ITcModule>().FileDependencies;
        ITcDependsOnCollection ITcModule.ClassDependencies => ((HandleOwner)this).GetQueryInterface<ITcModule>().ClassDependencies;
        ITcEventMessageCollection ITcModule.EventMessages => ((HandleOwner)this).GetQueryInterface<ITcModule>().EventMessages;
        ITcEventClassInfoCollection ITcModule.EventClasses => ((HandleOwner)this).GetQueryInterface<ITcModule>().EventClasses;
        ITcModulePropertyCollection ITcModule.Properties => ((HandleOwner)this).GetQueryInterface<ITcModule>().Properties;
        string ITcModule.Xml
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().Xml;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().Xml = value;
        }
        bool ITcModule.IsSelect
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().IsSelect;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().IsSelect = value;
        }
        string ITcModule.InitSequence => ((HandleOwner)this).GetQueryInterface<ITcModule>().InitSequence;
        ITcSymbolCollection ITcModule.Symbols => ((HandleOwner)this).GetQueryInterface<ITcModule>().Symbols;
        ITcGuidCollection ITcModule.ReferencedTypes() => ((HandleOwner)this).GetQueryInterface<ITcModule>().ReferencedTypes();
        ITcGuidCollection ITcModule.ReferencedTypesOfCtx(System.UInt32 CtxId) => ((HandleOwner)this).GetQueryInterface<ITcModule>().ReferencedTypesOfCtx(CtxId);
        System.Byte[] ITcModule.SymbolInfo(System.UInt32 ObjectId, System.String InstanceName, TcSymbolHdrVer Version, TcSymbolInfoContent Content) => ((HandleOwner)this).GetQueryInterface<ITcModule>().SymbolInfo(ObjectId, InstanceName, Version, Content);
        System.Byte[] ITcModule.SymbolInfoOfCtx(System.UInt32 ObjectId, System.UInt32 CtxId, System.String InstanceName, TcSymbolHdrVer Version, TcSymbolInfoContent Content) => ((HandleOwner)this).GetQueryInterface<ITcModule>().SymbolInfoOfCtx(ObjectId, CtxId, InstanceName, Version, Content);
        void ITcModule.ExportTmc(TcTmcExportFlags Flags, System.String FilePath) => ((HandleOwner)this).GetQueryInterface<ITcModule>().ExportTmc(Flags, FilePath);
        void ITcModule.ExportTmcStr(TcTmcExportFlags Flags, ref System.String psModule, ref System.String psDTs, ref System.String psTTs) => ((HandleOwner)this).GetQueryInterface<ITcModule>().ExportTmcStr(Flags, ref psModule, ref psDTs, ref psTTs);
        System.String ITcModule.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcModule>().ToXmlString();
        void ITcModule.UpdateTypesAndTypeRefs() => ((HandleOwner)this).GetQueryInterface<ITcModule>().UpdateTypesAndTypeRefs();
        System.Int32 ITcModule.GetUnusedPid(TcPidPlacingMode placingMode) => ((HandleOwner)this).GetQueryInterface<ITcModule>().GetUnusedPid(placingMode);
        System.Int32 ITcModule.GetUnusedDataAreaNo(System.UInt32 byteSize, TcPidPlacingMode placingMode) => ((HandleOwner)this).GetQueryInterface<ITcModule>().GetUnusedDataAreaNo(byteSize, placingMode);
        bool ITcModule.RealTimeInstantiable
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().RealTimeInstantiable;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().RealTimeInstantiable = value;
        }
    }

    /// <summary>
    /// Each member forwards to the ITcModuleClass the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModuleClassDynamicCastImpl : ITcModuleClass, IDynamicCastable, IDisposable
    {
        bool ITcModuleClass.IsLocked
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().IsLocked;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().IsLocked = value;
        }
        System.Guid ITcModuleClass.Hash
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Hash;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Hash = value;
        }
        string ITcModuleClass.GeneratedBy
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().GeneratedBy;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().GeneratedBy = value;
        }
        ITcVendor ITcModuleClass.Vendor => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Vendor;
        ITcGuidCollection ITcModuleClass.TypeGuids
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().TypeGuids;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().TypeGuids = value;
        }
        ITcLicenceCollection ITcModuleClass.Licences => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Licences;
        ITcGroupCollection ITcModuleClass.Groups => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Groups;
        ITcGuidCollection ITcModuleClass.ModuleGuids
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().ModuleGuids;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().ModuleGuids = value;
        }
        ITcConfigurationCollection ITcModuleClass.Configurations => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Configurations;
        ITcTypeSystemEx ITcModuleClass.TypeSystem => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().TypeSystem;
        ITcModuleClassManager ITcModuleClass.ModuleManager => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().ModuleManager;
        string ITcModuleClass.Comment
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Comment;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().Comment = value;
        }
        System.String ITcModuleClass.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().ToXmlString();
        void ITcModuleClass.ExportTmc(TcTmcExportFlags Flags, System.String FilePath) => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().ExportTmc(Flags, FilePath);
        string ITcModuleClass.LibName
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().LibName;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().LibName = value;
        }
        string ITcModuleClass.LibVersion
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().LibVersion;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().LibVersion = value;
        }
        ITcFileEntryCollection ITcModuleClass.LibFileDeps => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().LibFileDeps;
        ITcDependsOnCollection ITcModuleClass.LibClassDeps => ((HandleOwner)this).GetQueryInterface<ITcModuleClass>().LibClassDeps;
    }

    /// <summary>
    /// Each member forwards to the ITcModuleLib the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModuleLibDynamicCastImpl : ITcModuleLib, IDynamicCastable, IDisposable
    {
        ITcGroupInfo ITcModuleLib.GroupInfo => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().GroupInfo;
        string ITcModuleLib.Name
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Name;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Name = value;
        }
        bool ITcModuleLib.Released
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Released;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Released = value;
        }
        string ITcModuleLib.DefaultNameSpace
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().DefaultNameSpace;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().DefaultNameSpace = value;
        }
        string ITcModuleLib.Placeholder
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Placeholder;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Placeholder = value;
        }
        string ITcModuleLib.Version
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Version;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Version = value;
        }
        byte[] ITcModuleLib.ImageData
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().ImageData;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().ImageData = value;
        }
        ITcLangTxt ITcModuleLib.Description
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Description;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Description = value;
        }
        ITcTypeCollection ITcModuleLib.POUs => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().POUs;
        ITcTypeCollection ITcModuleLib.DUTs => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().DUTs;
        ITcTypeCollection ITcModuleLib.GVLs => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().GVLs;
        ITcPropertyCollection ITcModuleLib.Properties
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Properties;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Properties = value;
        }
        string[] ITcModuleLib.DependsOnLibIds
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().DependsOnLibIds;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().DependsOnLibIds = value;
        }
        string ITcModuleLib.IecDeclaration => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().IecDeclaration;
        System.Guid ITcModuleLib.LibraryId => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().LibraryId;
        System.Guid ITcModuleLib.LibraryPouId(System.Guid OrgPouId) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().LibraryPouId(OrgPouId);
        System.Guid ITcModuleLib.OriginalPouId(System.Guid LibPouId) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().OriginalPouId(LibPouId);
        string[] ITcModuleLib.GetGroupInfos(out ITcGuidCollection ppIds) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().GetGroupInfos(out ppIds);
        void ITcModuleLib.SetGroupInfos(ITcGuidCollection pIds, string[] pNames) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().SetGroupInfos(pIds, pNames);
        ITcTypeSystemEx ITcModuleLib.TypeSystem => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().TypeSystem;
        bool ITcModuleLib.IsLocked
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().IsLocked;
            set => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().IsLocked = value;
        }
        ITcTmlType ITcModuleLib.Lookup(System.Guid Id) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Lookup(Id);
        void ITcModuleLib.Remove(System.Guid Id) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().Remove(Id);
        ITcTmlType ITcModuleLib.CreateGvl(ITcTypeDesc pDesc, string IecFolder) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().CreateGvl(pDesc, IecFolder);
        ITcTmlType ITcModuleLib.CreatePou(ITcTypeDesc pDesc, string IecFolder, ITcTmlLicenceCollection pLics) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().CreatePou(pDesc, IecFolder, pLics);
        ITcTmlType ITcModuleLib.CreateDut(ITcTypeDesc pDesc, string IecFolder) => ((HandleOwner)this).GetQueryInterface<ITcModuleLib>().CreateDut(pDesc, IecFolder);
    }

    /// <summary>
    /// Each member forwards to the ITcConfiguration the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcConfigurationDynamicCastImpl : ITcConfiguration, IDynamicCastable, IDisposable
    {
        ITcLangTxt ITcConfiguration.Name
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().Name;
            set => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().Name = value;
        }
        string ITcConfiguration.Group
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().Group;
            set => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().Group = value;
        }
        Guid ITcConfiguration.Id
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().Id;
            set => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().Id = value;
        }
        byte[] ITcConfiguration.ImageData
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().ImageData;
            set => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().ImageData = value;
        }
        ITcStringCollection ITcConfiguration.ModuleConfigurations => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().ModuleConfigurations;
        ITcPropertyCollection ITcConfiguration.Properties => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().Properties;
        string ITcConfiguration.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcConfiguration>().ToXmlString();
    }

    /// <summary>
    /// Each member forwards to the ITcLicenceInfo the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcLicenceInfoDynamicCastImpl : ITcLicenceInfo, IDynamicCastable, IDisposable
    {
        uint ITcLicenceInfo.NumInstances => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().NumInstances;
        Guid ITcLicenceInfo.LicenceId => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().LicenceId;
        string ITcLicenceInfo.OrderNo => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().OrderNo;
        string ITcLicenceInfo.DisplayName => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().DisplayName;
        ITcLangTxt ITcLicenceInfo.Comment => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().Comment;
        byte[] ITcLicenceInfo.ImageData => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().ImageData;
        string ITcLicenceInfo.SortOrder => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().SortOrder;
        bool ITcLicenceInfo.NoSelfGeneration => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().NoSelfGeneration;
        uint ITcLicenceInfo.Restriction => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().Restriction;
        uint ITcLicenceInfo.GetNumLicenceInfos(TcLicenceCategory Cat) => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfo>().GetNumLicenceInfos(Cat);
    }

    /// <summary>
    /// Each member forwards to the ITcPouInfo the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcPouInfoDynamicCastImpl : ITcPouInfo, IDynamicCastable, IDisposable
    {
        string ITcPouInfo.Name
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().Name;
            set => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().Name = value;
        }
        string ITcPouInfo.Folder
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().Folder;
            set => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().Folder = value;
        }
        ITcTypeRef ITcPouInfo.TypeRef
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().TypeRef;
            set => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().TypeRef = value;
        }
        ITcPropertyCollection ITcPouInfo.Properties => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().Properties;
        bool ITcPouInfo.IsLocked => ((HandleOwner)this).GetQueryInterface<ITcPouInfo>().IsLocked;
    }

    /// <summary>
    /// Each member forwards to the ITcSymbolLink the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcSymbolLinkDynamicCastImpl : ITcSymbolLink, IDynamicCastable, IDisposable
    {
        string ITcSymbolLink.Name
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcSymbolLink>().Name;
            set => ((HandleOwner)this).GetQueryInterface<ITcSymbolLink>().Name = value;
        }
        string ITcSymbolLink.LinkName
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcSymbolLink>().LinkName;
            set => ((HandleOwner)this).GetQueryInterface<ITcSymbolLink>().LinkName = value;
        }
        TcSymbolLinkData ITcSymbolLink.Data
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcSymbolLink>().Data;
            set => ((HandleOwner)this).GetQueryInterface<ITcSymbolLink>().Data = value;
        }
        bool ITcSymbolLink.IsLocked => ((HandleOwner)this).GetQueryInterface<ITcSymbolLink>().IsLocked;
    }

    /// <summary>
    /// Each member forwards to the ITcTmlDesc the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcTmlDescDynamicCastImpl : ITcTmlDesc, IDynamicCastable, IDisposable
    {
        ITcVendor ITcTmlDesc.Vendor => ((HandleOwner)this).GetQueryInterface<ITcTmlDesc>().Vendor;
        ITcLicenceCollection ITcTmlDesc.Licenses => ((HandleOwner)this).GetQueryInterface<ITcTmlDesc>().Licenses;
        ITcModuleLib ITcTmlDesc.Library => ((HandleOwner)this).GetQueryInterface<ITcTmlDesc>().Library;
        void ITcTmlDesc.ExportTmlStr(out string pDTs, out string pLics, out string pLib) => ((HandleOwner)this).GetQueryInterface<ITcTmlDesc>().ExportTmlStr(out pDTs, out pLics, out pLib);
        void ITcTmlDesc.ExportTml(string Path) => ((HandleOwner)this).GetQueryInterface<ITcTmlDesc>().ExportTml(Path);
        void ITcTmlDesc.ImportTml(string Path) => ((HandleOwner)this).GetQueryInterface<ITcTmlDesc>().ImportTml(Path);
        string ITcTmlDesc.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcTmlDesc>().ToXmlString();
    }
}
