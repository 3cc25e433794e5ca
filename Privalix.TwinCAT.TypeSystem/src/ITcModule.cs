namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface to a module description.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("b0e411f2-6847-f339-9a7f-dd992d43f4f1")]
    public interface ITcModule : IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// IsReadOnly reflects the ReadOnly argument passed to ITcModuleClassManager.LoadModule and
        /// has no setter on this interface.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// IsLocked has a setter here, while the module and parameter collections only expose
        /// IsLocked for reading.
        /// </summary>
        bool IsLocked { get; set; }

        string Name { get; set; }

        ITcLangTxt DisplayName { get; set; }

        /// <summary>
        /// Guid and Clsid are separate identifiers, matching the separate LookupItemByGuid and
        /// LookupItemByClassId lookups in ITcModuleInfoCollection.
        /// </summary>
        System.Guid Guid { get; set; }

        System.Guid Clsid { get; set; }

        string Group { get; set; }

        /// <summary>
        /// ImageData is a raw byte array; an ITcModuleInfo exposes the same kind of data through
        /// GetImageData.
        /// </summary>
        System.Byte[] ImageData { get; set; }

        bool IsHidden { get; set; }

        string TcSmClass { get; set; }

        string ClassFactory { get; set; }

        ITcGuidCollection TabExtensions { get; set; }

        /// <summary>
        /// LicenseIds holds licence GUIDs, the keys by which ITcLicenceInfoCollection.LookupItem
        /// finds licence infos.
        /// </summary>
        ITcGuidCollection LicenseIds { get; set; }

        /// <summary>
        /// Contexts has no setter; CtxId values from these contexts are the ones passed to
        /// ReferencedTypesOfCtx and SymbolInfoOfCtx.
        /// </summary>
        ITcContextCollection Contexts { get; }

        string[] Categories { get; set; }

        string[] ChildCategories { get; set; }

        ITcInterfaceCollection Interfaces { get; }

        /// <summary>
        /// Parameters, DataAreas, InterfacePointers and DataPointers are read-only collections
        /// whose items are addressed by PID on an instance.
        /// </summary>
        ITcParameterCollection Parameters { get; }

        ITcDataAreaCollection DataAreas { get; }

        ITcInterfacePtrCollection InterfacePointers { get; }

        ITcDataPtrCollection DataPointers { get; }

        ITcFileEntryCollection FileDependencies { get; }

        ITcDependsOnCollection ClassDependencies { get; }

        ITcEventMessageCollection EventMessages { get; }

        ITcEventClassInfoCollection EventClasses { get; }

        ITcModulePropertyCollection Properties { get; }

        /// <summary>
        /// Xml has a setter, so assigning it replaces the module's description in XML form, while
        /// ToXmlString only reads it.
        /// </summary>
        string Xml { get; set; }
        bool IsSelect { get; set; }

        /// <summary>
        /// InitSequence is read-only here, and no method in this interface sets it.
        /// </summary>
        string InitSequence { get; }

        /// <summary>
        /// Symbols is read-only; SymbolInfo and SymbolInfoOfCtx return symbol data as byte arrays
        /// instead of collection items.
        /// </summary>
        ITcSymbolCollection Symbols { get; }

        // <summary>
        // Gets the list of referenced type guids
        // </summary>
        ITcGuidCollection ReferencedTypes();

        // <summary>
        // Gets the list of referenced type guids for the given context
        // </summary>
        // <param name="CtxId">The context's ID</param>
        ITcGuidCollection ReferencedTypesOfCtx(System.UInt32 CtxId);

        // <summary>
        // Gets the symbol info.
        // </summary>
        // <param name="ObjectId">The module's table name</param>
        // <param name="InstanceName">The instance's name</param>
        // <param name="Version">The symbol info version, a value of the TCSYMBOLHDR_VERSION enum type</param>
        // <param name="Content">The symbol info content, a value of the TCSYMBOLINFO_CONTENT enum type</param>
        System.Byte[] SymbolInfo(System.UInt32 ObjectId, System.String InstanceName, TcSymbolHdrVer Version, TcSymbolInfoContent Content);

        // <summary>
        // Gets the symbol info for a specific context.
        // </summary>
        // <param name="ObjectId">The module's table name</param>
        // <param name="CtxId">The context's ID</param>
        // <param name="InstanceName">The instance's name</param>
        // <param name="Version">The symbol info version, a value of the TCSYMBOLHDR_VERSION enum type</param>
        // <param name="Content">The symbol info content, a value of the TCSYMBOLINFO_CONTENT enum type</param>
        System.Byte[] SymbolInfoOfCtx(System.UInt32 ObjectId, System.UInt32 CtxId, System.String InstanceName, TcSymbolHdrVer Version, TcSymbolInfoContent Content);

        // <summary>
        // Creates a tmc-file from the item
        // </summary>
        // <param name="Flags">The TCTMCEXPORT_FLAGS flags</param>
        // <param name="FilePath">The file's full path</param>
        void ExportTmc(TcTmcExportFlags Flags, System.String FilePath);

        // <summary>
        // Creates tmc-strings from the item
        // </summary>
        // <param name="Flags">The TCTMCEXPORT_FLAGS flags</param>
        // <param name="psModule">with the returned module node string</param>
        // <param name="psDTs">with the returned data type node string</param>
        // <param name="psTTs">with the returned table type node string</param>
        void ExportTmcStr(TcTmcExportFlags Flags, ref System.String psModule, ref System.String psDTs, ref System.String psTTs);

        // <summary>
        // Gets the xml representation of the item
        // </summary>
        System.String ToXmlString();

        // <summary>
        // Updates all the references to data- and interface-types
        // </summary>
        void UpdateTypesAndTypeRefs();

        // <summary>
        // Gets the first unused process image PID. The returned PID is marked as used.
        // </summary>
        // <param name="placingMode">The placement mode</param>
        System.Int32 GetUnusedPid(TcPidPlacingMode placingMode = TcPidPlacingMode.TC_PID_PLACING_PREFERAPPEND);

        // <summary>
        // Gets the first unused data area number. The returned number is marked as used.
        // </summary>
        // <param name="byteSize">The byte size of the object that should be stored in the returned data area</param>
        // <param name="placingMode">The placement mode</param>
        System.Int32 GetUnusedDataAreaNo(System.UInt32 byteSize, TcPidPlacingMode placingMode = TcPidPlacingMode.TC_PID_PLACING_PREFERAPPEND);

        /// <summary>
        /// RealTimeInstantiable has both a getter and a setter, so callers can change it after the
        /// module has been loaded.
        /// </summary>
        bool RealTimeInstantiable { get; set; }
    }

    // <summary>
    // The interface to the module description set.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("7a63c2d4-7810-bf2e-5c87-3d6c55406ce5")]
    public interface ITcModuleClass : IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// IsLocked on the module class can be both read and set.
        /// </summary>
        bool IsLocked { get; set; }

        /// <summary>
        /// Hash is a GUID and has a setter, so it is stored as given rather than computed by this
        /// interface.
        /// </summary>
        System.Guid Hash { get; set; }

        string GeneratedBy { get; set; }

        ITcVendor Vendor { get; }

        /// <summary>
        /// TypeGuids and ModuleGuids are GUID collections with setters, so each can be replaced as
        /// a whole.
        /// </summary>
        ITcGuidCollection TypeGuids { get; set; }

        ITcLicenceCollection Licences { get; }

        ITcGroupCollection Groups { get; }

        ITcGuidCollection ModuleGuids { get; set; }

        ITcConfigurationCollection Configurations { get; }

        /// <summary>
        /// TypeSystem and ModuleManager lead back to the owning type system and manager; neither
        /// has a setter.
        /// </summary>
        ITcTypeSystemEx TypeSystem { get; }

        ITcModuleClassManager ModuleManager { get; }

        string Comment { get; set; }

        // <summary>
        // Gets the xml representation of the item.
        // </summary>
        System.String ToXmlString();

        // <summary>
        // Creates a tmc-file from the item
        // </summary>
        // <param name="Flags">The TCTMCEXPORT_FLAGS flags</param>
        // <param name="FilePath">The file's full path</param>
        void ExportTmc(TcTmcExportFlags Flags, System.String FilePath);

        /// <summary>
        /// LibName and LibVersion are plain strings with setters; LibFileDeps and LibClassDeps are
        /// read-only collections.
        /// </summary>
        string LibName { get; set; }

        string LibVersion { get; set; }

        ITcFileEntryCollection LibFileDeps { get; }

        ITcDependsOnCollection LibClassDeps { get; }
    }
}
