using System;

namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface the used to load a module description from a file.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("01661f39-f4c3-7f91-359f-8cd6ed4553c5")]
    public interface ITcModuleClassManager : IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// TypeSystem is the type system this manager belongs to; ITcModuleLib.TypeSystem returns
        /// the same interface type.
        /// </summary>
        ITcTypeSystemEx TypeSystem { get; }

        /// <summary>
        /// VendorInfos, GroupInfos, LicenceInfos and ModuleInfos are read-only collections;
        /// ReLoadTmcDescs refreshes the repository content behind them.
        /// </summary>
        ITcVendorInfoCollection VendorInfos { get; }

        ITcGroupInfoCollection GroupInfos { get; }

        ITcLicenceInfoCollection LicenceInfos { get; }

        /// <summary>
        /// An ITcModuleInfo from ModuleInfos is what LoadModule and LoadModuleInstance take as
        /// input.
        /// </summary>
        ITcModuleInfoCollection ModuleInfos { get; }

        /// <summary>
        /// Libraries is keyed by string; LoadModuleLibFromTml takes a library identifier as a
        /// string too.
        /// </summary>
        ITcModuleLibCollection Libraries { get; }

        // <summary>
        // Loads a module description from a tmc-file
        // </summary>
        // <param name="Path">The file`s path</param>
        void ImportModuleClassFromTmcFile(string Path);

        // <summary>
        // Loads a module description, which can be added to the module class of this item.
        // </summary>
        // <param name="pInfo">The module info item to load the description from</param>
        // <param name="ReadOnly">True to load read only, false to load read-write</param>
        ITcModule LoadModule(ITcModuleInfo pInfo, bool ReadOnly);

        // <summary>
        // Loads a module instance, which can be added to the module class of this item.
        // </summary>
        // <param name="pInfo">The module info item inform the instance should be created</param>
        // <param name="ObjectId">The instance's OTCID to be set</param>
        //  <param name="InstanceName">The instance's name to be set</param>
        // <param name="ReadOnly">True to load read only, false to load read-write</param>
        ITcModuleInst LoadModuleInstance(ITcModuleInfo pInfo, UInt32 ObjectId, String InstanceName, bool ReadOnly);

        // <summary>
        // Loads a module instance, which can be added to the module class of this item.
        // </summary>
        // <param name="FilePath">The path to the target description (*.tmi) file</param>
        ITcModuleInst LoadModuleInstanceFromTmiFile(string FilePath);

        // <summary>
        // Updates the repository content by scanning for xti files in the specified target folder path.
        // </summary>
        // <param name="moduleFolderInfoXmlPath">The {tcrootinstall-folder}/Components/Base/ModulesFolderInfo.xml file.</param>
        // <param name="tc3InstallDir">The TC3 root installation folder.</param>
        void ReLoadTmcDescs(string moduleFolderInfoXmlPath, string tc3InstallDir);

        // <summary>
        // Loads a module library which can be inserted to the type system.
        // </summary>
        // <param name="LibraryId">The library identifier.</param>
        ITcModuleLib LoadModuleLibFromTml(string LibraryId);

        // <summary>
        // Instantiate a module from the tmi.
        // </summary>
        /// <param name="ModNodeStr">The xml string for the module node</param>
        /// <param name="DTsNodeStr">The xml string for the local data type node</param>
        /// <param name="TTsNodeStr">The xml string for the local table type node</param>
        ITcModuleInst LoadModuleInstanceFromTmi(string ModNodeStr, string DTsNodeStr, string TTsNodeStr);

        // <summary>
        // Creates a new instance of TcModule and returns it.
        // </summary>
        ITcModule CreateModule();

        // <summary>
        // Creates a new instance of TcModuleClass and returns it.
        // </summary>
        ITcModuleClass CreateModuleClass();

        // <summary>
        // Creates a new instance of TcModuleInst and returns it.
        // </summary>
        ITcModuleInst CreateModuleInstance();

        // <summary>
        // Unload all unused modules.
        // If the modules are referenced by some other objects the are not removed.
        // </summary>
        void UnloadUnusedModules();

        // <summary>
        // Creates a new TMLDS description.
        // </summary>
        ITcTmlDesc CreateTmlDesc();

        // <summary>
        // Gets the LIBRARIES section of the plain text module FB declaration for a given library
        // </summary>
        /// <param name="bstrLibraryId">The library identifier.</param>
        /// <param name="bTryToLoad">If true the library ID will be tried to load by name and the a matching wildcard request in the list is tried to resolve.</param>
        /// <param name="bUseNamespaceForMembers">Whether to use the original namespace for FB member data types (otherwise the FB namespace is used)</param>
        string GetLibraryIecDeclaration(string bstrLibraryId, bool bTryToLoad, bool bUseNamespaceForMembers);
    }

    // <summary>
    // The interface to a events of the module class manager.
    // </summary>
    public delegate void ITcModuleClassManagerEvents_OnReportLogEventHandler(global::Privalix.TwinCAT.TypeSystem.TcModuleManager pMgr, uint MsgCtrlMask, string Message);

    /// <summary>
    /// The handler receives the manager and the module that was added; the removal handlers receive
    /// only a string Id, because the module is already gone.
    /// </summary>
    public delegate void ITcModuleClassManagerEvents_OnModuleAddedEventHandler(global::Privalix.TwinCAT.TypeSystem.TcModuleManager pMgr, global::Privalix.TwinCAT.TypeSystem.ITcModule pType);

    /// <summary>
    /// The handler receives the manager and the module instance that was added.
    /// </summary>
    public delegate void ITcModuleClassManagerEvents_OnModuleInstanceAddedEventHandler(global::Privalix.TwinCAT.TypeSystem.TcModuleManager pMgr, global::Privalix.TwinCAT.TypeSystem.ITcModuleInst pType);

    /// <summary>
    /// Only the removed module's Id string is passed; the module itself is no longer supplied.
    /// </summary>
    public delegate void ITcModuleClassManagerEvents_OnModuleRemovedEventHandler(global::Privalix.TwinCAT.TypeSystem.TcModuleManager pMgr, string Id);

    /// <summary>
    /// Only the removed instance's Id string is passed; the instance itself is no longer supplied.
    /// </summary>
    public delegate void ITcModuleClassManagerEvents_OnModuleInstanceRemovedEventHandler(global::Privalix.TwinCAT.TypeSystem.TcModuleManager pMgr, string Id);

    /// <summary>
    /// This is the event source interface for the module class manager; subscribers attach handlers
    /// to its log, add and remove events.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("d2aa39e9-55da-4c40-584d-a1df071ab15f")]
    public interface ITcModuleClassManagerEvents
    {
        /// <summary>
        /// MsgCtrlMask is a uint bit mask that is passed along with each log message.
        /// </summary>
        event global::Privalix.TwinCAT.TypeSystem.ITcModuleClassManagerEvents_OnReportLogEventHandler OnReportLog;

        event global::Privalix.TwinCAT.TypeSystem.ITcModuleClassManagerEvents_OnModuleAddedEventHandler OnModuleAdded;

        event global::Privalix.TwinCAT.TypeSystem.ITcModuleClassManagerEvents_OnModuleInstanceAddedEventHandler OnModuleInstanceAdded;

        event global::Privalix.TwinCAT.TypeSystem.ITcModuleClassManagerEvents_OnModuleRemovedEventHandler OnModuleRemoved;

        event global::Privalix.TwinCAT.TypeSystem.ITcModuleClassManagerEvents_OnModuleInstanceRemovedEventHandler OnModuleInstanceRemoved;
    }
}
