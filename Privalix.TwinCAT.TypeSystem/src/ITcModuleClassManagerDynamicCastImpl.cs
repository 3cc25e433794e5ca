/*
 * Makes ITcModuleClassManager reachable through a runtime interface cast on a HandleOwner. Each
 * property and method resolves the real manager with GetQueryInterface and forwards to it without
 * changing arguments or results. The properties hand out the manager's sub-collections, such as
 * vendors, groups, licences, module infos and libraries, and its type system. The methods cover
 * loading modules, instances and libraries from files or strings, creating new module objects, and
 * unloading unused modules. Every member resolves the manager again and keeps nothing between
 * calls, so any order of calls this manager needs is enforced by the resolved object, not here.
 */
using Privalix.TwinCAT.TypeSystem.Foundation;
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Unlike the collection interfaces, this one lists no enumeration interface, only
    /// IDynamicCastable and IDisposable besides the manager itself, and none of those two get
    /// bodies here. `this` is the cast object, and a non-HandleOwner makes every member throw
    /// InvalidCastException.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModuleClassManagerDynamicCastImpl : ITcModuleClassManager, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// Each read of a property performs a fresh GetQueryInterface call, so reading TypeSystem
        /// twice resolves the manager twice.
        /// </summary>
        ITcTypeSystemEx ITcModuleClassManager.TypeSystem => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().TypeSystem;
        ITcVendorInfoCollection ITcModuleClassManager.VendorInfos => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().VendorInfos;
        ITcGroupInfoCollection ITcModuleClassManager.GroupInfos => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().GroupInfos;
        ITcLicenceInfoCollection ITcModuleClassManager.LicenceInfos => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().LicenceInfos;
        ITcModuleInfoCollection ITcModuleClassManager.ModuleInfos => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().ModuleInfos;
        ITcModuleLibCollection ITcModuleClassManager.Libraries => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().Libraries;
        /// <summary>
        /// The path string is passed on as given, and no check for existence or format happens in
        /// this layer.
        /// </summary>
        void ITcModuleClassManager.ImportModuleClassFromTmcFile(string Path) => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().ImportModuleClassFromTmcFile(Path);
        ITcModule ITcModuleClassManager.LoadModule(ITcModuleInfo pInfo, bool ReadOnly) => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().LoadModule(pInfo, ReadOnly);
        /// <summary>
        /// ObjectId, InstanceName and the ReadOnly flag are forwarded together with pInfo. Any
        /// uniqueness rule for ObjectId is left to the resolved manager.
        /// </summary>
        ITcModuleInst ITcModuleClassManager.LoadModuleInstance(ITcModuleInfo pInfo, uint ObjectId, string InstanceName, bool ReadOnly) => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().LoadModuleInstance(pInfo, ObjectId, InstanceName, ReadOnly);
        ITcModuleInst ITcModuleClassManager.LoadModuleInstanceFromTmiFile(string FilePath) => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().LoadModuleInstanceFromTmiFile(FilePath);
        /// <summary>
        /// The two folder paths keep their argument order, with the module-folder info XML path
        /// first and the install directory second, so swapping them at a call site changes what the
        /// callee receives.
        /// </summary>
        void ITcModuleClassManager.ReLoadTmcDescs(string moduleFolderInfoXmlPath, string tc3InstallDir) => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().ReLoadTmcDescs(moduleFolderInfoXmlPath, tc3InstallDir);
        ITcModuleLib ITcModuleClassManager.LoadModuleLibFromTml(string LibraryId) => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().LoadModuleLibFromTml(LibraryId);
        /// <summary>
        /// The three node strings are forwarded in order: ModNodeStr, then DTsNodeStr, then
        /// TTsNodeStr.
        /// </summary>
        ITcModuleInst ITcModuleClassManager.LoadModuleInstanceFromTmi(string ModNodeStr, string DTsNodeStr, string TTsNodeStr) => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().LoadModuleInstanceFromTmi(ModNodeStr, DTsNodeStr, TTsNodeStr);
        ITcModule ITcModuleClassManager.CreateModule() => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().CreateModule();
        ITcModuleClass ITcModuleClassManager.CreateModuleClass() => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().CreateModuleClass();
        ITcModuleInst ITcModuleClassManager.CreateModuleInstance() => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().CreateModuleInstance();
        /// <summary>
        /// This is a plain forward. Which modules count as unused is decided by the resolved
        /// manager.
        /// </summary>
        void ITcModuleClassManager.UnloadUnusedModules() => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().UnloadUnusedModules();
        ITcTmlDesc ITcModuleClassManager.CreateTmlDesc() => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().CreateTmlDesc();
        /// <summary>
        /// The two boolean flags travel with the library id in their declared order, and the
        /// returned declaration string is passed back unchanged.
        /// </summary>
        string ITcModuleClassManager.GetLibraryIecDeclaration(string bstrLibraryId, bool bTryToLoad, bool bUseNamespaceForMembers) => ((HandleOwner)this).GetQueryInterface<ITcModuleClassManager>().GetLibraryIecDeclaration(bstrLibraryId, bTryToLoad, bUseNamespaceForMembers);
    }
}
