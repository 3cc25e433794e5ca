using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Each member forwards to the ITcModule the native object returns through QueryInterface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModuleDynamicCastImpl : ITcModule, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// IsReadOnly has only a getter, while IsLocked just below can also be set.
        /// </summary>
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
        /// <summary>
        /// Guid and Clsid are separate properties. Setting one through this adapter never touches
        /// the other.
        /// </summary>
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
        /// <summary>
        /// The byte array reference is forwarded in both directions without a managed-side length
        /// check.
        /// </summary>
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
        /// <summary>
        /// TcSmClass and ClassFactory are free strings here. No format is enforced before
        /// forwarding.
        /// </summary>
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
        /// <summary>
        /// TabExtensions and LicenseIds are set as whole collection references, not by adding
        /// single GUIDs.
        /// </summary>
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
        /// <summary>
        /// The setter hands over the whole array. Categories and ChildCategories are independent
        /// properties.
        /// </summary>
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
        /// <summary>
        /// All collection members from here to Properties have no setter. Only the current
        /// reference comes back.
        /// </summary>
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
        /// <summary>
        /// InitSequence is read-only, unlike the settable Xml and IsSelect above it.
        /// </summary>
        string ITcModule.InitSequence => ((HandleOwner)this).GetQueryInterface<ITcModule>().InitSequence;
        ITcSymbolCollection ITcModule.Symbols => ((HandleOwner)this).GetQueryInterface<ITcModule>().Symbols;
        ITcGuidCollection ITcModule.ReferencedTypes() => ((HandleOwner)this).GetQueryInterface<ITcModule>().ReferencedTypes();
        /// <summary>
        /// CtxId is unsigned. Negative context ids cannot be expressed through this member.
        /// </summary>
        ITcGuidCollection ITcModule.ReferencedTypesOfCtx(System.UInt32 CtxId) => ((HandleOwner)this).GetQueryInterface<ITcModule>().ReferencedTypesOfCtx(CtxId);
        /// <summary>
        /// The symbol information comes back as raw bytes. Version and Content are passed through
        /// as enum values.
        /// </summary>
        System.Byte[] ITcModule.SymbolInfo(System.UInt32 ObjectId, System.String InstanceName, TcSymbolHdrVer Version, TcSymbolInfoContent Content) => ((HandleOwner)this).GetQueryInterface<ITcModule>().SymbolInfo(ObjectId, InstanceName, Version, Content);
        /// <summary>
        /// ObjectId and CtxId are adjacent uint parameters. Swapping them still compiles but sends
        /// wrong data.
        /// </summary>
        System.Byte[] ITcModule.SymbolInfoOfCtx(System.UInt32 ObjectId, System.UInt32 CtxId, System.String InstanceName, TcSymbolHdrVer Version, TcSymbolInfoContent Content) => ((HandleOwner)this).GetQueryInterface<ITcModule>().SymbolInfoOfCtx(ObjectId, CtxId, InstanceName, Version, Content);
        void ITcModule.ExportTmc(TcTmcExportFlags Flags, System.String FilePath) => ((HandleOwner)this).GetQueryInterface<ITcModule>().ExportTmc(Flags, FilePath);
        /// <summary>
        /// The three strings are passed by ref, so whatever the forwarded call assigns ends up in
        /// the caller's variables.
        /// </summary>
        void ITcModule.ExportTmcStr(TcTmcExportFlags Flags, ref System.String psModule, ref System.String psDTs, ref System.String psTTs) => ((HandleOwner)this).GetQueryInterface<ITcModule>().ExportTmcStr(Flags, ref psModule, ref psDTs, ref psTTs);
        System.String ITcModule.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcModule>().ToXmlString();
        /// <summary>
        /// Takes no arguments and returns nothing. Any effect is visible only through later reads.
        /// </summary>
        void ITcModule.UpdateTypesAndTypeRefs() => ((HandleOwner)this).GetQueryInterface<ITcModule>().UpdateTypesAndTypeRefs();
        System.Int32 ITcModule.GetUnusedPid(TcPidPlacingMode placingMode) => ((HandleOwner)this).GetQueryInterface<ITcModule>().GetUnusedPid(placingMode);
        /// <summary>
        /// byteSize is unsigned, and placingMode is forwarded unchanged together with it.
        /// </summary>
        System.Int32 ITcModule.GetUnusedDataAreaNo(System.UInt32 byteSize, TcPidPlacingMode placingMode) => ((HandleOwner)this).GetQueryInterface<ITcModule>().GetUnusedDataAreaNo(byteSize, placingMode);
        /// <summary>
        /// Called RealTimeInstantiable here, while ITcDependsOn names the matching flag
        /// IsRealTimeInstantiable.
        /// </summary>
        bool ITcModule.RealTimeInstantiable
        {
            get => ((HandleOwner)this).GetQueryInterface<ITcModule>().RealTimeInstantiable;
            set => ((HandleOwner)this).GetQueryInterface<ITcModule>().RealTimeInstantiable = value;
        }
    }
}
