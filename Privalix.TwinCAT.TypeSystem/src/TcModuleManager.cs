/*
 * Wraps a native module class manager handle and serves as the entry point from which the other
 * wrappers are reached. Each public property and method calls one Native function with GetHandle()
 * and hands a negative HRESULT to NativeException.Throw. Any returned handle is wrapped in a new
 * object or collection wrapper, with null when the handle converts to false, and string arguments
 * travel as StringWrapper.m_str. The five public events share one
 * ITcModuleClassManagerEventsEventHandler, created lazily from this object's handle and disposed
 * with the manager before base.Dispose runs.
 */
using Privalix.TwinCAT.TypeSystem.Base;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{

    public class TcModuleManager : HandleOwner, ITcModuleClassManager, ITcModuleClassManagerEvents
    {
        /// <summary>
        /// Backing field for the shared event handler; stays null until an event accessor or
        /// Dispose reads the property below.
        /// </summary>
        private ITcModuleClassManagerEventsEventHandler _ITcModuleClassManagerEventsHandlerObj;

        private ITcModuleClassManagerEventsEventHandler _ITcModuleClassManagerEventsHandler
        {
            get
            {
                // Built on first access from GetHandle(); later calls return the same instance, so
                // every event shares one handler.
                if (_ITcModuleClassManagerEventsHandlerObj == null)
                {
                    _ITcModuleClassManagerEventsHandlerObj = new ITcModuleClassManagerEventsEventHandler(GetHandle());
                }
                return _ITcModuleClassManagerEventsHandlerObj;
            }
            set
            {
                _ITcModuleClassManagerEventsHandlerObj = value;
            }
        }

        /// <summary>
        /// The handle goes to HandleOwner; no event handler is created here.
        /// </summary>
        internal TcModuleManager(IntPtr h) : base(h)
        { }
        protected override void Dispose(Boolean disposing)
        {
            // When disposing is false, the handler is left alone and only base.Dispose runs.
            if (disposing)
            {
                // Goes through the property, so a handler is constructed at this point if none
                // existed yet and is then disposed; this happens before base.Dispose runs.
                _ITcModuleClassManagerEventsHandler.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each event accessor forwards the delegate to the shared handler, whose Add and Remove
        /// overloads are picked by the delegate type.
        /// </summary>
        public event ITcModuleClassManagerEvents_OnReportLogEventHandler OnReportLog
        {
            add => _ITcModuleClassManagerEventsHandler.Add(value);
            remove => _ITcModuleClassManagerEventsHandler.Remove(value);
        }

        public event ITcModuleClassManagerEvents_OnModuleAddedEventHandler OnModuleAdded
        {
            add => _ITcModuleClassManagerEventsHandler.Add(value);
            remove => _ITcModuleClassManagerEventsHandler.Remove(value);
        }

        public event ITcModuleClassManagerEvents_OnModuleInstanceAddedEventHandler OnModuleInstanceAdded
        {
            add => _ITcModuleClassManagerEventsHandler.Add(value);
            remove => _ITcModuleClassManagerEventsHandler.Remove(value);
        }

        public event ITcModuleClassManagerEvents_OnModuleRemovedEventHandler OnModuleRemoved
        {
            add => _ITcModuleClassManagerEventsHandler.Add(value);
            remove => _ITcModuleClassManagerEventsHandler.Remove(value);
        }

        public event ITcModuleClassManagerEvents_OnModuleInstanceRemovedEventHandler OnModuleInstanceRemoved
        {
            add => _ITcModuleClassManagerEventsHandler.Add(value);
            remove => _ITcModuleClassManagerEventsHandler.Remove(value);
        }

        /// <summary>
        /// Every read makes a native call and returns a new TcTypeSystem wrapper, so two reads give
        /// different objects.
        /// </summary>
        public ITcTypeSystemEx TypeSystem
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    var hr = Native.ITcModuleClassManager_get_TypeSystem(GetHandle(), out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)pVal ? new TcTypeSystem(pVal.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// Same pattern as TypeSystem: one native call per read, a new collection wrapper each
        /// time, and null when the handle converts to false.
        /// </summary>
        public ITcVendorInfoCollection VendorInfos
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    var hr = Native.ITcModuleClassManager_get_VendorInfos(GetHandle(), out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)pVal ? new TcVendorInfoCollectionImpl(pVal.Ptr) : null;
                }
            }
        }

        public ITcGroupInfoCollection GroupInfos
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    var hr = Native.ITcModuleClassManager_get_GroupInfos(GetHandle(), out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)pVal ? new TcGroupInfoCollectionImpl(pVal.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// Returns a TcLicenceInfoCollectionImpl, which supports AddItem, SetItem and LookupItem by
        /// Guid.
        /// </summary>
        public ITcLicenceInfoCollection LicenceInfos
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    var hr = Native.ITcModuleClassManager_get_LicenceInfos(GetHandle(), out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)pVal ? new TcLicenceInfoCollectionImpl(pVal.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// Its entries are ITcModuleInfo values, the type that LoadModule and LoadModuleInstance
        /// accept as pInfo.
        /// </summary>
        public ITcModuleInfoCollection ModuleInfos
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    var hr = Native.ITcModuleClassManager_get_ModuleInfos(GetHandle(), out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)pVal ? new TcModuleInfoCollectionImpl(pVal.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// Yields the library collection; LoadModuleLibFromTml instead returns a single
        /// TcModuleLibImpl.
        /// </summary>
        public ITcModuleLibCollection Libraries
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    var hr = Native.ITcModuleClassManager_get_Libraries(GetHandle(), out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)pVal ? new TcModuleLibCollectionImpl(pVal.Ptr) : null;
                }
            }
        }

        public void ImportModuleClassFromTmcFile(string Path)
        {
            // The path is converted into a StringWrapper whose m_str is passed; the wrapper is
            // disposed once the native call returns or throws.
            using (var sw_Path = new StringWrapper(Path))
            {
                var hr = Native.ITcModuleClassManager_ImportModuleClassFromTmcFile(GetHandle(), sw_Path.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }

        public ITcModule LoadModule(ITcModuleInfo pInfo, bool ReadOnly)
        {
            using (var pVal = new SharedHandle())
            {
                // A null pInfo is sent as IntPtr.Zero and left for native code to accept or
                // reject; ReadOnly is passed through unchanged.
                var hr = Native.ITcModuleClassManager_LoadModule(GetHandle(), pInfo is null?IntPtr.Zero: GetHandlePtr(pInfo), ReadOnly, out pVal.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)pVal ? new TcModuleImpl(pVal.Ptr) : null;
            }
        }

        public ITcModuleInst LoadModuleInstance(ITcModuleInfo pInfo, uint ObjectId, string InstanceName, bool ReadOnly)
        {
            // The nested usings dispose the result handle first and then the instance name, both
            // after the TcModuleInstImpl has been created.
            using (var sw_InstanceName = new StringWrapper(InstanceName))
            {
                using (var pVal = new SharedHandle())
                {
                    var hr = Native.ITcModuleClassManager_LoadModuleInstance(GetHandle(), pInfo is null?IntPtr.Zero: GetHandlePtr(pInfo), ObjectId, sw_InstanceName.m_str, ReadOnly, out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)pVal ? new TcModuleInstImpl(pVal.Ptr) : null;
                }
            }
        }
        /// <summary>
        /// Only the file path crosses to native code; a result that converts to false gives null
        /// rather than a call to NativeException.Throw.
        /// </summary>
        public ITcModuleInst LoadModuleInstanceFromTmiFile(string FilePath)
        {
            using (var sw_FilePath = new StringWrapper(FilePath))
            {
                using (var pVal = new SharedHandle())
                {
                    var hr = Native.ITcModuleClassManager_LoadModuleInstanceFromTmiFile(GetHandle(), sw_FilePath.m_str, out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)pVal ? new TcModuleInstImpl(pVal.Ptr) : null;
                }
            }
        }

        public void ReLoadTmcDescs(string moduleFolderInfoXmlPath, string tc3InstallDir)
        {
            // Both paths are wrapped before the call and released in reverse order afterwards;
            // nothing is returned, and only a negative HRESULT is reported.
            using (var sw_moduleFolderInfoXmlPath = new StringWrapper(moduleFolderInfoXmlPath))
            {
                using (var sw_tc3InstallDir = new StringWrapper(tc3InstallDir))
                {
                    var hr = Native.ITcModuleClassManager_ReLoadTmcDescs(GetHandle(), sw_moduleFolderInfoXmlPath.m_str, sw_tc3InstallDir.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }

        /// <summary>
        /// LibraryId is passed as a string, and the resulting handle is wrapped in a new
        /// TcModuleLibImpl.
        /// </summary>
        public ITcModuleLib LoadModuleLibFromTml(string LibraryId)
        {
            using (var sw_LibraryId = new StringWrapper(LibraryId))
            {
                using (var pVal = new SharedHandle())
                {
                    var hr = Native.ITcModuleClassManager_LoadModuleLibFromTml(GetHandle(), sw_LibraryId.m_str, out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)pVal ? new TcModuleLibImpl(pVal.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// The three strings are wrapped in nested usings, and each is disposed only after the
        /// native call and the TcModuleInstImpl construction finish.
        /// </summary>
        public ITcModuleInst LoadModuleInstanceFromTmi(string ModNodeStr, string DTsNodeStr, string TTsNodeStr)
        {
            using (var sw_ModNodeStr = new StringWrapper(ModNodeStr))
            {
                using (var sw_DTsNodeStr = new StringWrapper(DTsNodeStr))
                {
                    using (var sw_TTsNodeStr = new StringWrapper(TTsNodeStr))
                    {
                        using (var pVal = new SharedHandle())
                        {
                            var hr = Native.ITcModuleClassManager_LoadModuleInstanceFromTmi(GetHandle(), sw_ModNodeStr.m_str, sw_DTsNodeStr.m_str, sw_TTsNodeStr.m_str, out pVal.Ptr);
                            if (hr < 0)
                            {
                                NativeException.Throw(hr);
                            }
                            return (bool)pVal ? new TcModuleInstImpl(pVal.Ptr) : null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes no input besides the manager handle; the new module arrives as a handle and is
        /// wrapped in TcModuleImpl.
        /// </summary>
        public ITcModule CreateModule()
        {
            using (var pVal = new SharedHandle())
            {
                var hr = Native.ITcModuleClassManager_CreateModule(GetHandle(), out pVal.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)pVal ? new TcModuleImpl(pVal.Ptr) : null;
            }
        }

        /// <summary>
        /// Same creation pattern as CreateModule, wrapping the handle in TcModuleClassImpl.
        /// </summary>
        public ITcModuleClass CreateModuleClass()
        {
            using (var pVal = new SharedHandle())
            {
                var hr = Native.ITcModuleClassManager_CreateModuleClass(GetHandle(), out pVal.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)pVal ? new TcModuleClassImpl(pVal.Ptr) : null;
            }
        }

        public ITcModuleInst CreateModuleInstance()
        {
            using (var pVal = new SharedHandle())
            {
                var hr = Native.ITcModuleClassManager_CreateModuleInstance(GetHandle(), out pVal.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)pVal ? new TcModuleInstImpl(pVal.Ptr) : null;
            }
        }

        /// <summary>
        /// Returns nothing; the only feedback is a negative HRESULT sent to NativeException.Throw.
        /// </summary>
        public void UnloadUnusedModules()
        {
            var hr = Native.ITcModuleClassManager_UnloadUnusedModules(GetHandle());
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        /// <summary>
        /// Same creation pattern, returning a TcTmlDescImpl.
        /// </summary>
        public ITcTmlDesc CreateTmlDesc()
        {
            using (var pVal = new SharedHandle())
            {
                var hr = Native.ITcModuleClassManager_CreateTmlDesc(GetHandle(), out pVal.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)pVal ? new TcTmlDescImpl(pVal.Ptr) : null;
            }
        }

        /// <summary>
        /// Returns the declaration text as a .NET string, with the library id passed in through a
        /// StringWrapper.
        /// </summary>
        public string GetLibraryIecDeclaration(string bstrLibraryId, bool bTryToLoad, bool bUseNamespaceForMembers)
        {
            using (var sw_bstrLibraryId = new StringWrapper(bstrLibraryId))
            {
                // An empty StringWrapper receives the declaration as an out string, and its
                // ToString result is taken before the wrapper is disposed at the end of the block.
                using (var sw_pbstrDeclaration = new StringWrapper())
                {
                    // bTryToLoad and bUseNamespaceForMembers pass through unchanged, and their
                    // effect is decided in native code.
                    var hr = Native.ITcModuleClassManager_GetLibraryIecDeclaration(GetHandle(), sw_bstrLibraryId.m_str, bTryToLoad, bUseNamespaceForMembers, out sw_pbstrDeclaration.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return sw_pbstrDeclaration.ToString();
                }
            }
        }
    }
}
