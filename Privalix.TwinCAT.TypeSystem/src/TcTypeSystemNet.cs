using Privalix.TwinCAT.TypeSystem.Base;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Wraps a native module class manager handle. Each member forwards to one native call and
    /// throws through NativeException when the returned code is negative.
    /// </summary>
    public class TcModuleManager : HandleOwner, ITcModuleClassManager, ITcModuleClassManagerEvents
    {
        /// <summary>
        /// Backing field for the lazily built event handler. It stays null until an event is
        /// subscribed or the object is disposed.
        /// </summary>
        private ITcModuleClassManagerEventsEventHandler _ITcModuleClassManagerEventsHandlerObj;

        /// <summary>
        /// The first read builds the handler from this object's handle, so every event accessor
        /// shares one handler instance.
        /// </summary>
        private ITcModuleClassManagerEventsEventHandler _ITcModuleClassManagerEventsHandler
        {
            get
            {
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

        internal TcModuleManager(IntPtr h) : base(h)
        { }
        /// <summary>
        /// Reading _ITcModuleClassManagerEventsHandler here goes through the lazy getter. If no
        /// event was ever subscribed, this builds a handler just to dispose it.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // The handler is a managed object. It is only touched on the explicit dispose path,
            // never from a finalizer pass.
            if (disposing)
            {
                _ITcModuleClassManagerEventsHandler.Dispose();
            }

            // Runs after the handler is disposed, because the handler was built from this object's
            // handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// All five events route to the same shared handler. Add and Remove choose the native event
        /// by the delegate's type.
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
        /// Each read makes a new native call and returns a new wrapper, so two reads do not give
        /// the same reference.
        /// </summary>
        public ITcTypeSystemEx TypeSystem
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    // A negative result is a failure code and throws. Non-negative codes,
                    // including success codes other than zero, fall through.
                    var hr = Native.ITcModuleClassManager_get_TypeSystem(GetHandle(), out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // A null native pointer gives null, not an empty wrapper. The wrapper is built
                    // inside the using block, so the pointer is read before the SharedHandle is
                    // disposed.
                    return (bool)pVal ? new TcTypeSystem(pVal.Ptr) : null;
                }
            }
        }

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

        /// <summary>
        /// Path is marshalled through a StringWrapper that lives until the native call returns.
        /// </summary>
        public void ImportModuleClassFromTmcFile(string Path)
        {
            using (var sw_Path = new StringWrapper(Path))
            {
                var hr = Native.ITcModuleClassManager_ImportModuleClassFromTmcFile(GetHandle(), sw_Path.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }

        /// <summary>
        /// A null pInfo is passed on as IntPtr.Zero. Whether that is accepted is decided by the
        /// native side.
        /// </summary>
        public ITcModule LoadModule(ITcModuleInfo pInfo, bool ReadOnly)
        {
            using (var pVal = new SharedHandle())
            {
                // ReadOnly is forwarded unchanged, and the result may be null when the native call
                // succeeds without returning a module.
                var hr = Native.ITcModuleClassManager_LoadModule(GetHandle(), pInfo is null?IntPtr.Zero: GetHandlePtr(pInfo), ReadOnly, out pVal.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)pVal ? new TcModuleImpl(pVal.Ptr) : null;
            }
        }

        /// <summary>
        /// ObjectId and InstanceName are passed through as given. A null pInfo becomes IntPtr.Zero.
        /// </summary>
        public ITcModuleInst LoadModuleInstance(ITcModuleInfo pInfo, uint ObjectId, string InstanceName, bool ReadOnly)
        {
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
        /// Loads an instance from a file path and returns null when no instance pointer comes back.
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

        /// <summary>
        /// Both path strings stay alive until the native call returns. The wrappers are disposed in
        /// reverse order of creation.
        /// </summary>
        public void ReLoadTmcDescs(string moduleFolderInfoXmlPath, string tc3InstallDir)
        {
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
        /// LibraryId is sent as a marshalled string. A successful call with no library yields null.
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
        /// The three node strings are passed in this fixed order. The nested using blocks keep all
        /// three alive across the call.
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
        /// Creates a new empty native module each call. The caller gets a fresh wrapper, or null if
        /// no pointer is returned.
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
        /// No result value. Only a negative return code is reported, as an exception.
        /// </summary>
        public void UnloadUnusedModules()
        {
            var hr = Native.ITcModuleClassManager_UnloadUnusedModules(GetHandle());
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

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
        /// The output string is copied with ToString inside the using block, before its wrapper is
        /// disposed.
        /// </summary>
        public string GetLibraryIecDeclaration(string bstrLibraryId, bool bTryToLoad, bool bUseNamespaceForMembers)
        {
            using (var sw_bstrLibraryId = new StringWrapper(bstrLibraryId))
            {
                using (var sw_pbstrDeclaration = new StringWrapper())
                {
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

    /// <summary>
    /// Enumerator over TcNvpCollection. Size is read once at construction, so items added or
    /// removed later do not change how many steps MoveNext allows.
    /// </summary>
    public class TcNvpCollectionEnum : IEnumerator<ITcNvp>
    {
        /// <summary>
        /// Starts at -1 so the first MoveNext lands on index 0.
        /// </summary>
        int Index_ = -1;
        int Size_;
        TcNvpCollection Wrapped_;

        /// <summary>
        /// A null collection throws ArgumentException rather than ArgumentNullException.
        /// </summary>
        public TcNvpCollectionEnum(TcNvpCollection x)
        {
            if (x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }

        /// <summary>
        /// Current reads through the indexer on every access, so each read makes a native call and
        /// returns a new wrapper.
        /// </summary>
        Object IEnumerator.Current => Wrapped_[Index_];

        public ITcNvp Current => Wrapped_[Index_];

        /// <summary>
        /// With Size_ zero, the first call moves Index_ to 0 and returns false. Further calls keep
        /// incrementing Index_ and keep returning false.
        /// </summary>
        public bool MoveNext()
        {
            Index_ += 1;
            return Index_ < Size_;
        }

        /// <summary>
        /// Only the position is reset. Size_ keeps the value captured at construction.
        /// </summary>
        public void Reset()
        {
            Index_ = -1;
        }

        /// <summary>
        /// Nothing to release here, because the enumerator holds no native handle of its own.
        /// </summary>
        public void Dispose()
        { }
    }

    /// <summary>
    /// Managed wrapper over a native name-value pair collection. Enumeration goes through
    /// TcNvpCollectionEnum.
    /// </summary>
    public class TcNvpCollection : HandleOwner, ITcNvpCollection
    {
        /// <summary>
        /// Creates a new native collection from its class id. The internal constructor instead
        /// wraps an existing handle.
        /// </summary>
        public TcNvpCollection() : base(Native.CLSID_TcNvpCollection)
        { }
        internal TcNvpCollection(IntPtr h) : base(h)
        { }

        public IEnumerator<ITcNvp> GetEnumerator()
        {
            return new TcNvpCollectionEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcNvpCollectionEnum(this);
        }

        /// <summary>
        /// Queried from native code on every read, never cached.
        /// </summary>
        public int Size
        {
            get
            {
                var hr = Native.ITcNvpCollection_get_Size(GetHandle(), out var pVal);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pVal;
            }
        }

        /// <summary>
        /// Index is passed through unchecked. Out-of-range handling is left to the native call's
        /// return code.
        /// </summary>
        public ITcNvp this[int Index]
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    var hr = Native.ITcNvpCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)pVal ? new TcNvpImpl(pVal.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// lBound and uBound are forwarded as given. The result is a new wrapper, or null when no
        /// pointer is returned.
        /// </summary>
        public ITcNvpCollection GetItemRange(int lBound, int uBound)
        {
            using (var ppItems = new SharedHandle())
            {
                var hr = Native.ITcNvpCollection_GetItemRange(GetHandle(), lBound, uBound, out ppItems.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppItems ? new TcNvpCollection(ppItems.Ptr) : null;
            }
        }

        /// <summary>
        /// The native array is converted to object[] before the ArrayWrapper is disposed.
        /// </summary>
        public object[] ToArray()
        {
            using (var pArray = new ArrayWrapper())
            {
                var hr = Native.ITcNvpCollection_ToArray(GetHandle(), out pArray.m_psa);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pArray.ToObjectArray();
            }
        }

        /// <summary>
        /// A null item is passed on as IntPtr.Zero.
        /// </summary>
        public void AddItem(ITcNvp pItem)
        {
            var hr = Native.ITcNvpCollection_AddItem(GetHandle(), pItem is null?IntPtr.Zero: GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            var hr = Native.ITcNvpCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void RemoveAll()
        {
            var hr = Native.ITcNvpCollection_RemoveAll(GetHandle());
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public ITcNvpCollection Clone()
        {
            using (var ppClone = new SharedHandle())
            {
                var hr = Native.ITcNvpCollection_Clone(GetHandle(), out ppClone.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppClone ? new TcNvpCollection(ppClone.Ptr) : null;
            }
        }

        public void RemoveItem(ITcNvp pItem)
        {
            var hr = Native.ITcNvpCollection_RemoveItem(GetHandle(), pItem is null?IntPtr.Zero: GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void SetItem(int Index, ITcNvp pType)
        {
            var hr = Native.ITcNvpCollection_SetItem(GetHandle(), Index, pType is null?IntPtr.Zero: GetHandlePtr(pType));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        /// <summary>
        /// Name and Value are marshalled into a string and a variant that live until the call
        /// returns. Copy is forwarded unchanged.
        /// </summary>
        public ITcNvp CreateItem(string Name, object Value, bool Copy)
        {
            using (var sw_Name = new StringWrapper(Name))
            {
                using (var vw_Value = new VariantWrapper(Value))
                {
                    using (var ppDest = new SharedHandle())
                    {
                        var hr = Native.ITcNvpCollection_CreateItem(GetHandle(), sw_Name.m_str, vw_Value.Pointer, Copy, out ppDest.Ptr);
                        if (hr < 0)
                        {
                            NativeException.Throw(hr);
                        }
                        return (bool)ppDest ? new TcNvpImpl(ppDest.Ptr) : null;
                    }
                }
            }
        }

        /// <summary>
        /// Separate native entry point from AddItem. The ByVal form is chosen by the method, not by
        /// a flag.
        /// </summary>
        public void AddItemByVal(ITcNvp pNvp)
        {
            var hr = Native.ITcNvpCollection_AddItemByVal(GetHandle(), pNvp is null?IntPtr.Zero:GetHandlePtr(pNvp));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        /// <summary>
        /// Returns null when the name lookup succeeds without a pointer. A negative code throws
        /// instead.
        /// </summary>
        public ITcNvp LookupItemByName(string Name)
        {
            using (var sw_Name = new StringWrapper(Name))
            {
                using (var ppItem = new SharedHandle())
                {
                    var hr = Native.ITcNvpCollection_LookupItemByName(GetHandle(), sw_Name.m_str, out ppItem.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)ppItem ? new TcNvpImpl(ppItem.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// Override and byValue default to false. A null source is passed on as IntPtr.Zero.
        /// </summary>
        public void Import(ITcNvpCollection pSrc, bool Override = false, bool byValue = false)
        {
            var hr = Native.ITcNvpCollection_Import(GetHandle(), pSrc is null?IntPtr.Zero:GetHandlePtr(pSrc), Override, byValue);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        /// <summary>
        /// The value comes back through a variant and is converted with ToObject before the wrapper
        /// is disposed.
        /// </summary>
        public object LookupValueByName(string Name)
        {
            using (var sw_Name = new StringWrapper(Name))
            {
                using (var pValue = new VariantWrapper())
                {
                    var hr = Native.ITcNvpCollection_LookupValueByName(GetHandle(), sw_Name.m_str, pValue.Pointer);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return pValue.ToObject();
                }
            }
        }

        /// <summary>
        /// Same lookup as LookupValueByName, but the native side returns the value as a string.
        /// </summary>
        public string LookupStrValueByName(string Name)
        {
            using (var sw_Name = new StringWrapper(Name))
            {
                using (var sw_pVal = new StringWrapper())
                {
                    var hr = Native.ITcNvpCollection_LookupStrValueByName(GetHandle(), sw_Name.m_str, out sw_pVal.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return sw_pVal.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Enumerator over TcArrayInfoCollection. Size is captured once, as in TcNvpCollectionEnum.
    /// </summary>
    public class TcArrayInfoCollectionEnum : IEnumerator<ITcArrayInfo>
    {
        /// <summary>
        /// Starts at -1 so the first MoveNext lands on index 0.
        /// </summary>
        int Index_ = -1;
        int Size_;
        TcArrayInfoCollection Wrapped_;

        public TcArrayInfoCollectionEnum(TcArrayInfoCollection x)
        {
            if (x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }

        /// <summary>
        /// Every access of Current calls the native indexer again.
        /// </summary>
        Object IEnumerator.Current => Wrapped_[Index_];

        public ITcArrayInfo Current => Wrapped_[Index_];

        public bool MoveNext()
        {
            Index_ += 1;
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }

        public void Dispose()
        { }
    }

    /// <summary>
    /// Managed wrapper over a native collection of array dimension infos.
    /// </summary>
    public class TcArrayInfoCollection : HandleOwner, ITcArrayInfoCollection
    {
        /// <summary>
        /// Creates a new native collection from its class id. The internal constructor instead
        /// wraps an existing handle.
        /// </summary>
        public TcArrayInfoCollection() : base(Native.CLSID_TcArrayInfoCollection)
        { }
        internal TcArrayInfoCollection(IntPtr h) : base(h)
        { }

        public IEnumerator<ITcArrayInfo> GetEnumerator()
        {
            return new TcArrayInfoCollectionEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcArrayInfoCollectionEnum(this);
        }

        public int Size
        {
            get
            {
                var hr = Native.ITcArrayInfoCollection_get_Size(GetHandle(), out var pVal);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pVal;
            }
        }

        /// <summary>
        /// Index is forwarded unchecked. Failure surfaces only as a negative return code.
        /// </summary>
        public ITcArrayInfo this[int Index]
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    var hr = Native.ITcArrayInfoCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)pVal ? new TcArrayInfoImpl(pVal.Ptr) : null;
                }
            }
        }

        public ITcArrayInfoCollection GetItemRange(int lBound, int uBound)
        {
            using (var ppItems = new SharedHandle())
            {
                var hr = Native.ITcArrayInfoCollection_GetItemRange(GetHandle(), lBound, uBound, out ppItems.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppItems ? new TcArrayInfoCollection(ppItems.Ptr) : null;
            }
        }

        public object[] ToArray()
        {
            using (var pArray = new ArrayWrapper())
            {
                var hr = Native.ITcArrayInfoCollection_ToArray(GetHandle(), out pArray.m_psa);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pArray.ToObjectArray();
            }
        }

        public void AddItem(ITcArrayInfo pItem)
        {
            var hr = Native.ITcArrayInfoCollection_AddItem(GetHandle(), pItem is null?IntPtr.Zero: GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            var hr = Native.ITcArrayInfoCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void RemoveAll()
        {
            var hr = Native.ITcArrayInfoCollection_RemoveAll(GetHandle());
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public ITcArrayInfoCollection Clone()
        {
            using (var ppClone = new SharedHandle())
            {
                var hr = Native.ITcArrayInfoCollection_Clone(GetHandle(), out ppClone.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppClone ? new TcArrayInfoCollection(ppClone.Ptr) : null;
            }
        }

        public void RemoveItem(ITcArrayInfo pItem)
        {
            var hr = Native.ITcArrayInfoCollection_RemoveItem(GetHandle(), pItem is null?IntPtr.Zero: GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void SetItem(int Index, ITcArrayInfo pType)
        {
            var hr = Native.ITcArrayInfoCollection_SetItem(GetHandle(), Index, pType is null?IntPtr.Zero: GetHandlePtr(pType));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        /// <summary>
        /// The XML text is copied out before its string wrapper is disposed.
        /// </summary>
        public string ToXmlString()
        {
            using (var sw_str = new StringWrapper())
            {
                var hr = Native.ITcArrayInfoCollection_ToXmlString(GetHandle(), out sw_str.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return sw_str.ToString();
            }
        }

        /// <summary>
        /// Returned as long, so a product of several dimension counts is not limited to the int
        /// range used by Size.
        /// </summary>
        public long TotalElementCount
        {
            get
            {
                var hr = Native.ITcArrayInfoCollection_get_TotalElementCount(GetHandle(), out var pVal);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pVal;
            }
        }

        /// <summary>
        /// Defaults: Lvl 0, PtrTo 0, IsRef true. Elements is unsigned, so a negative count cannot
        /// be passed.
        /// </summary>
        public ITcArrayInfo CreateItem(int lBound, uint Elements, uint Lvl = 0, uint PtrTo = 0, bool IsRef = true)
        {
            using (var ppItem = new SharedHandle())
            {
                var hr = Native.ITcArrayInfoCollection_CreateItem(GetHandle(), lBound, Elements, Lvl, PtrTo, IsRef, out ppItem.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppItem ? new TcArrayInfoImpl(ppItem.Ptr) : null;
            }
        }

        /// <summary>
        /// The index range is created by the collection and returned as a new wrapper, or null.
        /// </summary>
        public ITcIndexRange CreateIndexRange()
        {
            using (var ppIndexRange = new SharedHandle())
            {
                var hr = Native.ITcArrayInfoCollection_CreateIndexRange(GetHandle(), out ppIndexRange.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppIndexRange ? new TcIndexRangeImpl(ppIndexRange.Ptr) : null;
            }
        }

        /// <summary>
        /// pStr is marshalled as given. Parse failures are reported only through the return code.
        /// </summary>
        public ITcArrayInfo CreateItemFromXmlString(string pStr)
        {
            using (var sw_pStr = new StringWrapper(pStr))
            {
                using (var ppItem = new SharedHandle())
                {
                    var hr = Native.ITcArrayInfoCollection_CreateItemFromXmlString(GetHandle(), sw_pStr.m_str, out ppItem.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)ppItem ? new TcArrayInfoImpl(ppItem.Ptr) : null;
                }
            }
        }
    }

    /// <summary>
    /// Enumerator over TcEnumInfoCollection. Size is captured once, as in TcNvpCollectionEnum.
    /// </summary>
    public class TcEnumInfoCollectionEnum : IEnumerator<ITcEnumInfo>
    {
        /// <summary>
        /// Starts at -1 so the first MoveNext lands on index 0.
        /// </summary>
        int Index_ = -1;
        int Size_;
        TcEnumInfoCollection Wrapped_;

        public TcEnumInfoCollectionEnum(TcEnumInfoCollection x)
        {
            if (x == null)
            {
                throw new ArgumentException("Collection is invalid.");
            }
            Wrapped_ = x;
            Size_ = Wrapped_.Size;
        }

        /// <summary>
        /// Every access of Current calls the native indexer again.
        /// </summary>
        Object IEnumerator.Current => Wrapped_[Index_];

        public ITcEnumInfo Current => Wrapped_[Index_];

        public bool MoveNext()
        {
            Index_ += 1;
            return Index_ < Size_;
        }

        public void Reset()
        {
            Index_ = -1;
        }

        public void Dispose()
        { }
    }

    /// <summary>
    /// Managed wrapper over a native collection of enumeration values.
    /// </summary>
    public class TcEnumInfoCollection : HandleOwner, ITcEnumInfoCollection
    {
        /// <summary>
        /// Creates a new native collection from its class id. The internal constructor instead
        /// wraps an existing handle.
        /// </summary>
        public TcEnumInfoCollection() : base(Native.CLSID_TcEnumInfoCollection)
        { }
        internal TcEnumInfoCollection(IntPtr h) : base(h)
        { }

        public IEnumerator<ITcEnumInfo> GetEnumerator()
        {
            return new TcEnumInfoCollectionEnum(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TcEnumInfoCollectionEnum(this);
        }

        public int Size
        {
            get
            {
                var hr = Native.ITcEnumInfoCollection_get_Size(GetHandle(), out var pVal);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pVal;
            }
        }

        public ITcEnumInfo this[int Index]
        {
            get
            {
                using (var pVal = new SharedHandle())
                {
                    var hr = Native.ITcEnumInfoCollection_get_Item(GetHandle(), Index, out pVal.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)pVal ? new TcEnumInfoImpl(pVal.Ptr) : null;
                }
            }
        }

        public ITcEnumInfoCollection GetItemRange(int lBound, int uBound)
        {
            using (var ppItems = new SharedHandle())
            {
                var hr = Native.ITcEnumInfoCollection_GetItemRange(GetHandle(), lBound, uBound, out ppItems.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppItems ? new TcEnumInfoCollection(ppItems.Ptr) : null;
            }
        }

        public object[] ToArray()
        {
            using (var pArray = new ArrayWrapper())
            {
                var hr = Native.ITcEnumInfoCollection_ToArray(GetHandle(), out pArray.m_psa);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return pArray.ToObjectArray();
            }
        }

        public void AddItem(ITcEnumInfo pItem)
        {
            var hr = Native.ITcEnumInfoCollection_AddItem(GetHandle(), pItem is null?IntPtr.Zero: GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void RemoveItemRange(int lBound, int uBound)
        {
            var hr = Native.ITcEnumInfoCollection_RemoveItemRange(GetHandle(), lBound, uBound);
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void RemoveAll()
        {
            var hr = Native.ITcEnumInfoCollection_RemoveAll(GetHandle());
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public ITcEnumInfoCollection Clone()
        {
            using (var ppClone = new SharedHandle())
            {
                var hr = Native.ITcEnumInfoCollection_Clone(GetHandle(), out ppClone.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppClone ? new TcEnumInfoCollection(ppClone.Ptr) : null;
            }
        }

        public void RemoveItem(ITcEnumInfo pItem)
        {
            var hr = Native.ITcEnumInfoCollection_RemoveItem(GetHandle(), pItem is null?IntPtr.Zero: GetHandlePtr(pItem));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public void SetItem(int Index, ITcEnumInfo pType)
        {
            var hr = Native.ITcEnumInfoCollection_SetItem(GetHandle(), Index, pType is null?IntPtr.Zero: GetHandlePtr(pType));
            if (hr < 0)
            {
                NativeException.Throw(hr);
            }
        }

        public string ToXmlString()
        {
            using (var sw_str = new StringWrapper())
            {
                var hr = Native.ITcEnumInfoCollection_ToXmlString(GetHandle(), out sw_str.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return sw_str.ToString();
            }
        }

        /// <summary>
        /// Returns null when no item pointer comes back from a successful lookup.
        /// </summary>
        public ITcEnumInfo LookupItem(string Name)
        {
            using (var sw_Name = new StringWrapper(Name))
            {
                using (var ppItem = new SharedHandle())
                {
                    var hr = Native.ITcEnumInfoCollection_LookupItem(GetHandle(), sw_Name.m_str, out ppItem.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)ppItem ? new TcEnumInfoImpl(ppItem.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// Value is a uint here. Use CreateItemEx for a 64-bit or signed value. Both text arguments
        /// may be null and become IntPtr.Zero.
        /// </summary>
        public ITcEnumInfo CreateItem(ITcLangTxt pText, uint Value = 0, ITcLangTxt pComment = null)
        {
            using (var ppItem = new SharedHandle())
            {
                var hr = Native.ITcEnumInfoCollection_CreateItem(GetHandle(), pText is null?IntPtr.Zero: GetHandlePtr(pText), Value, pComment is null?IntPtr.Zero: GetHandlePtr(pComment), out ppItem.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppItem ? new TcEnumInfoImpl(ppItem.Ptr) : null;
            }
        }

        public ITcEnumInfo CreateItemFromXmlString(string pStr)
        {
            using (var sw_pStr = new StringWrapper(pStr))
            {
                using (var ppItem = new SharedHandle())
                {
                    var hr = Native.ITcEnumInfoCollection_CreateItemFromXmlString(GetHandle(), sw_pStr.m_str, out ppItem.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return (bool)ppItem ? new TcEnumInfoImpl(ppItem.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// signedValue is forwarded next to Value, with Value defaulting to 0 and signedValue to
        /// false. Either text argument may be null.
        /// </summary>
        public ITcEnumInfo CreateItemEx(ITcLangTxt pText, long Value = 0, bool signedValue = false, ITcLangTxt pComment = null)
        {
            using (var ppItem = new SharedHandle())
            {
                var hr = Native.ITcEnumInfoCollection_CreateItemEx(GetHandle(), pText is null?IntPtr.Zero: GetHandlePtr(pText), Value, signedValue, pComment is null?IntPtr.Zero: GetHandlePtr(pComment), out ppItem.Ptr);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return (bool)ppItem ? new TcEnumInfoImpl(ppItem.Ptr) : null;
            }
        }
    }
}
