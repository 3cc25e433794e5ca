/*
 * Exposes a native module object to managed callers as ITcModule. Each property or method gets
 * this wrapper's handle from GetHandle, calls one matching Native function, and checks its result
 * code before converting any output. Strings move through StringWrapper, returned native arrays
 * through ArrayWrapper, and outgoing string arrays through StringWrapperCollection. Child objects
 * come back inside a SharedHandle scope and are wrapped in a new object such as TcGuidCollection
 * or TcParameterCollectionImpl. Object-valued setters send the assigned wrapper's handle from
 * GetHandlePtr, or IntPtr.Zero for null. Nothing is cached on the managed side, so every read asks
 * native code again.
 */
namespace Privalix.TwinCAT.TypeSystem
{
	#region Imports

	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	#endregion

	/// <summary>
	/// Wraps a native module handle; every member forwards to a Native call on GetHandle() and
	/// turns a negative result code into an exception via NativeException.Throw.
	/// </summary>
	internal class TcModuleImpl : HandleOwner, ITcModule
	{
	   #region ctor

	   /// <summary>
	   /// The handle is passed to HandleOwner, which holds it for the life of this wrapper.
	   /// </summary>
	   internal TcModuleImpl(IntPtr h)
           : base(h)
	   {

	   }

       #endregion
       #region ITcModule

       /// <summary>
       /// Read-only flag reported by native code. There is no setter, so this wrapper cannot change
       /// it, unlike IsLocked below, which has both accessors.
       /// </summary>
       public bool IsReadOnly {
        get {
                bool IsReadOnly;
                int hr;
                
                hr = Native.ITcModule_get_IsReadOnly(GetHandle(), out IsReadOnly);
                // Negative codes are failures; zero and positive codes both count as success, so a
                // success code carrying extra status is ignored.
                if (hr < 0) NativeException.Throw(hr);
                // The out value is returned only when hr is not negative; any value written on a
                // failing call is never seen by the caller.
                return IsReadOnly;
        }}
       
       /// <summary>
       /// Lock state with both accessors. The getter and setter are separate native calls, so a
       /// value read here can be out of date by the time it is used.
       /// </summary>
       public bool IsLocked {
        get {
                bool IsLocked;
                int hr;
                
                hr = Native.ITcModule_get_IsLocked(GetHandle(), out IsLocked);
                if (hr < 0) NativeException.Throw(hr);
                return IsLocked;
        }
        // No managed check against IsReadOnly or the current lock state is made before the call.
        // Whether the change is accepted depends only on the native result code.
        set {
                int hr;

                hr = Native.ITcModule_put_IsLocked(GetHandle(), value);
                if (hr < 0) NativeException.Throw(hr);
        }}
       
       /// <summary>
       /// Module name as a string. Each read allocates a new managed string from the native one, so
       /// two reads give equal but separate string objects.
       /// </summary>
       public string Name {
        get {
                int hr;

                // StringWrapper is disposed on every path, including when Throw raises, so the
                // native string does not outlive the call.
                using (StringWrapper str_Name = new StringWrapper())
                {
                    hr = Native.ITcModule_get_Name(GetHandle(), out str_Name.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    // The string is copied out before the using block ends and disposes the
                    // wrapper.
                    return str_Name.ToString();
                }
        }
        // A StringWrapper is built from value, and its m_str is handed to native code. The wrapper
        // is disposed after the call returns, whether or not Throw raises, so the native copy
        // lives only for the duration of the call.
        set {
                int hr;

                using (StringWrapper str_Name = new StringWrapper(value))
                {
                    hr = Native.ITcModule_put_Name(GetHandle(), str_Name.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                }
        }}
       
       /// <summary>
       /// Localised display name as an ITcLangTxt object. Each read that gets a non-zero handle
       /// builds a new TcLangTxtImpl, so two reads never return the same instance.
       /// </summary>
       public ITcLangTxt DisplayName {
        get {
                int hr;

                // SharedHandle is disposed when the block ends, whether a wrapper was built or an
                // exception was thrown.
                using (SharedHandle oIDispLangTxt_DisplayName = new SharedHandle())
                {
                    hr = Native.ITcModule_get_DisplayName(GetHandle(), out oIDispLangTxt_DisplayName.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    // A zero handle from native code yields null rather than a wrapper around an
                    // empty handle.
                    return (bool)oIDispLangTxt_DisplayName ? new TcLangTxtImpl(oIDispLangTxt_DisplayName.Ptr) : null;
                }
        }
        set {
                int hr;
                IntPtr oIDispLangTxt_DisplayName;
                
                // Passing null clears the display name natively by sending a zero handle;
                // otherwise the handle already owned by the value is passed.
                if (value != null)
                {
                    // The value is not copied into a new managed object here; only its handle is
                    // sent to native code.
                    oIDispLangTxt_DisplayName = GetHandlePtr(value);
                }
                else
                {
                    oIDispLangTxt_DisplayName = IntPtr.Zero;
                }

                hr = Native.ITcModule_put_DisplayName(GetHandle(), oIDispLangTxt_DisplayName);
                if (hr < 0) NativeException.Throw(hr);
        }}
       
       /// <summary>
       /// Guid is a value type, so the getter returns a copy and the setter sends the whole 16-byte
       /// value. There is no managed check for Guid.Empty in either direction.
       /// </summary>
       public Guid Guid {
        get {
                Guid Guid;
                int hr;
                
                hr = Native.ITcModule_get_Guid(GetHandle(), out Guid);
                if (hr < 0) NativeException.Throw(hr);
                return Guid;
        }
        set {
                int hr;

                hr = Native.ITcModule_put_Guid(GetHandle(), value);
                if (hr < 0) NativeException.Throw(hr);
        }}
       
       /// <summary>
       /// Class identifier, set separately from Guid. This wrapper does not link the two values, so
       /// changing one leaves the other as it was.
       /// </summary>
       public Guid Clsid {
        get {
                Guid Clsid;
                int hr;
                
                hr = Native.ITcModule_get_Clsid(GetHandle(), out Clsid);
                if (hr < 0) NativeException.Throw(hr);
                return Clsid;
        }
        set {
                int hr;

                hr = Native.ITcModule_put_Clsid(GetHandle(), value);
                if (hr < 0) NativeException.Throw(hr);
        }}
       
       /// <summary>
       /// Group name string. It uses the same StringWrapper pattern as Name: the getter receives
       /// the string through out, and the setter sends a wrapper built from value.
       /// </summary>
       public string Group {
        get {
                int hr;

                using (StringWrapper str_Group = new StringWrapper())
                {
                    hr = Native.ITcModule_get_Group(GetHandle(), out str_Group.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    return str_Group.ToString();
                }
        }
        set {
                int hr;

                using (StringWrapper str_Group = new StringWrapper(value))
                {
                    hr = Native.ITcModule_put_Group(GetHandle(), str_Group.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                }
        }}
       
       /// <summary>
       /// Image bytes as a managed array. Each read makes a fresh copy, so changing the returned
       /// array has no effect until it is assigned back through the setter.
       /// </summary>
       public byte[] ImageData {
        get {
                int hr;

                using (ArrayWrapper arrImageData_ImageData = new ArrayWrapper())
                {
                    // The native array comes back through m_psa and is released when the
                    // ArrayWrapper is disposed, after ToArray has copied it.
                    hr = Native.ITcModule_get_ImageData(GetHandle(), out arrImageData_ImageData.m_psa);
                    if (hr < 0) NativeException.Throw(hr);
                    byte[] ImageData;
                    arrImageData_ImageData.ToArray(out ImageData);
                    return ImageData;
                }
        }
        // The byte count passed is value.Length, so the managed array length is the size the
        // native side sees.
        set {
                int hr;

                // A null value fails here on value.Length before any native call is made.
                hr = Native.ITcModule_put_ImageData(GetHandle(), value, value.Length);
                if (hr < 0) NativeException.Throw(hr);
        }}
       
       /// <summary>
       /// Hidden flag, read and written as a plain bool with no managed-side conversion.
       /// </summary>
       public bool IsHidden {
        get {
                bool IsHidden;
                int hr;
                
                hr = Native.ITcModule_get_IsHidden(GetHandle(), out IsHidden);
                if (hr < 0) NativeException.Throw(hr);
                return IsHidden;
        }
        set {
                int hr;

                hr = Native.ITcModule_put_IsHidden(GetHandle(), value);
                if (hr < 0) NativeException.Throw(hr);
        }}
       
       /// <summary>
       /// Class string, moved through StringWrapper in both directions like Name and Group.
       /// </summary>
       public string TcSmClass {
        get {
                int hr;

                using (StringWrapper str_TcSmClass = new StringWrapper())
                {
                    hr = Native.ITcModule_get_TcSmClass(GetHandle(), out str_TcSmClass.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    return str_TcSmClass.ToString();
                }
        }
        set {
                int hr;

                using (StringWrapper str_TcSmClass = new StringWrapper(value))
                {
                    hr = Native.ITcModule_put_TcSmClass(GetHandle(), str_TcSmClass.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                }
        }}
       
       /// <summary>
       /// Class factory name string. As with the other string setters, value goes straight into a
       /// StringWrapper, and no managed validation is done first.
       /// </summary>
       public string ClassFactory {
        get {
                int hr;

                using (StringWrapper str_ClassFactory = new StringWrapper())
                {
                    hr = Native.ITcModule_get_ClassFactory(GetHandle(), out str_ClassFactory.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    return str_ClassFactory.ToString();
                }
        }
        set {
                int hr;

                using (StringWrapper str_ClassFactory = new StringWrapper(value))
                {
                    hr = Native.ITcModule_put_ClassFactory(GetHandle(), str_ClassFactory.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                }
        }}
       
       /// <summary>
       /// GUID collection for tab extensions. A non-zero handle becomes a new TcGuidCollection on
       /// every read, and a zero handle yields null.
       /// </summary>
       public ITcGuidCollection TabExtensions {
        get {
                int hr;

                using (SharedHandle oIGuidColl_TabExtensions = new SharedHandle())
                {
                    hr = Native.ITcModule_get_TabExtensions(GetHandle(), out oIGuidColl_TabExtensions.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)oIGuidColl_TabExtensions ? new TcGuidCollection(oIGuidColl_TabExtensions.Ptr) : null;
                }
        }
        set {
                int hr;
                IntPtr oIGuidColl_TabExtensions;
                
                // Null clears the collection natively by sending a zero handle, the same pattern
                // as DisplayName.
                if (value != null)
                {
                    // Only the handle of the assigned collection is sent. The managed object is
                    // neither copied nor disposed here.
                    oIGuidColl_TabExtensions = GetHandlePtr(value);
                }
                else
                {
                    oIGuidColl_TabExtensions = IntPtr.Zero;
                }

                hr = Native.ITcModule_put_TabExtensions(GetHandle(), oIGuidColl_TabExtensions);
                if (hr < 0) NativeException.Throw(hr);
        }}
       
       /// <summary>
       /// The same get/set pattern as TabExtensions, over a separate native GUID collection of
       /// licence identifiers.
       /// </summary>
       public ITcGuidCollection LicenseIds {
        get {
                int hr;

                using (SharedHandle oIGuidColl_LicenseIds = new SharedHandle())
                {
                    hr = Native.ITcModule_get_LicenseIds(GetHandle(), out oIGuidColl_LicenseIds.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)oIGuidColl_LicenseIds ? new TcGuidCollection(oIGuidColl_LicenseIds.Ptr) : null;
                }
        }
        set {
                int hr;
                IntPtr oIGuidColl_LicenseIds;
                
                // A null value maps to IntPtr.Zero, following the same rule as TabExtensions and
                // DisplayName.
                if (value != null)
                {
                    oIGuidColl_LicenseIds = GetHandlePtr(value);
                }
                else
                {
                    oIGuidColl_LicenseIds = IntPtr.Zero;
                }

                hr = Native.ITcModule_put_LicenseIds(GetHandle(), oIGuidColl_LicenseIds);
                if (hr < 0) NativeException.Throw(hr);
        }}
       
       /// <summary>
       /// Read-only; no setter is exposed, and each read builds a new wrapper around a fresh
       /// handle.
       /// </summary>
       public ITcContextCollection Contexts {
        get {
                int hr;

                using (SharedHandle p = new SharedHandle())
                {
                    hr = Native.ITcModule_get_Contexts(GetHandle(), out p.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    // A zero handle means no collection and yields null, so callers must check
                    // before use.
                    return (bool)p ? new TcContextCollectionImpl(p.Ptr) : null;
                }
        }}
       
       /// <summary>
       /// Category names as a managed string array. Each read returns a new array copied from the
       /// native array.
       /// </summary>
       public string[] Categories {
        get {
                int hr;

                using (ArrayWrapper arrstr_Categories = new ArrayWrapper())
                {
                    hr = Native.ITcModule_get_Categories(GetHandle(), out arrstr_Categories.m_psa);
                    if (hr < 0) NativeException.Throw(hr);
                    // ToStringArray copies the strings while the native array is still alive
                    // inside the using block.
                    return arrstr_Categories.ToStringArray();
                }
        }
        set {
                int hr;

                // StringWrapperCollection holds native copies of each string until the call
                // returns; its Count is the element count passed.
                using (StringWrapperCollection arrstr_Categories = new StringWrapperCollection(value))
                {
                    // (IntPtr[]) is an explicit conversion defined on StringWrapperCollection that
                    // gives the native string pointers. Count is passed beside it, so native code
                    // receives the element count separately from the pointer array.
                    hr = Native.ITcModule_put_Categories(GetHandle(), (IntPtr[])arrstr_Categories, arrstr_Categories.Count);
                    if (hr < 0) NativeException.Throw(hr);
                }
        }}
       
       /// <summary>
       /// Child category names. They are handled exactly like Categories but through a separate
       /// pair of native calls, so the two lists are read and written independently.
       /// </summary>
       public string[] ChildCategories {
        get {
                int hr;

                using (ArrayWrapper arrstr_ChildCategories = new ArrayWrapper())
                {
                    hr = Native.ITcModule_get_ChildCategories(GetHandle(), out arrstr_ChildCategories.m_psa);
                    if (hr < 0) NativeException.Throw(hr);
                    return arrstr_ChildCategories.ToStringArray();
                }
        }
        set {
                int hr;

                using (StringWrapperCollection arrstr_ChildCategories = new StringWrapperCollection(value))
                {
                    hr = Native.ITcModule_put_ChildCategories(GetHandle(), (IntPtr[])arrstr_ChildCategories, arrstr_ChildCategories.Count);
                    if (hr < 0) NativeException.Throw(hr);
                }
        }}
       
       /// <summary>
       /// Read-only interface collection. There is no setter, and each non-zero handle is wrapped
       /// in a new TcInterfaceCollectionImpl.
       /// </summary>
       public ITcInterfaceCollection Interfaces {
        get {
                int hr;

                using (SharedHandle p = new SharedHandle())
                {
                    hr = Native.ITcModule_get_Interfaces(GetHandle(), out p.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)p ? new TcInterfaceCollectionImpl(p.Ptr) : null;
                }
        }}
       
       /// <summary>
       /// Read-only parameter collection. A zero handle yields null, so callers must test the
       /// result before enumerating it.
       /// </summary>
       public ITcParameterCollection Parameters {
        get {
                int hr;

                using (SharedHandle p = new SharedHandle())
                {
                    hr = Native.ITcModule_get_Parameters(GetHandle(), out p.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)p ? new TcParameterCollectionImpl(p.Ptr) : null;
                }
        }}
       
       /// <summary>
       /// Read-only data area collection, wrapped in TcDataAreaCollectionImpl when the handle is
       /// non-zero.
       /// </summary>
       public ITcDataAreaCollection DataAreas {
        get {
                int hr;

                using (SharedHandle p = new SharedHandle())
                {
                    hr = Native.ITcModule_get_DataAreas(GetHandle(), out p.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)p ? new TcDataAreaCollectionImpl(p.Ptr) : null;
                }
        }}
       
       /// <summary>
       /// Read-only collection of interface pointers. Its elements are served by separate wrapper
       /// classes, such as TcInterfacePtrValueImpl, which expose UlongData and InterfacePtr.
       /// </summary>
       public ITcInterfacePtrCollection InterfacePointers {
        get {
                int hr;

                using (SharedHandle p = new SharedHandle())
                {
                    hr = Native.ITcModule_get_InterfacePointers(GetHandle(), out p.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)p ? new TcInterfacePtrCollectionImpl(p.Ptr) : null;
                }
        }}
       
       /// <summary>
       /// Read-only collection of data pointers, wrapped in TcDataPtrCollectionImpl. A zero handle
       /// gives null instead of an empty collection.
       /// </summary>
       public ITcDataPtrCollection DataPointers {
        get {
                int hr;

                using (SharedHandle p = new SharedHandle())
                {
                    hr = Native.ITcModule_get_DataPointers(GetHandle(), out p.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)p ? new TcDataPtrCollectionImpl(p.Ptr) : null;
                }
        }}
       
       /// <summary>
       /// Read-only file dependency collection, fetched anew from native code on every read.
       /// </summary>
       public ITcFileEntryCollection FileDependencies {
        get {
                int hr;

                using (SharedHandle p = new SharedHandle())
                {
                    hr = Native.ITcModule_get_FileDependencies(GetHandle(), out p.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)p ? new TcFileEntryCollectionImpl(p.Ptr) : null;
                }
        }}
       
       /// <summary>
       /// Read-only class dependency collection. A zero handle yields null.
       /// </summary>
       public ITcDependsOnCollection ClassDependencies {
        get {
                int hr;

                using (SharedHandle p = new SharedHandle())
                {
                    hr = Native.ITcModule_get_ClassDependencies(GetHandle(), out p.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)p ? new TcDependsOnCollectionImpl(p.Ptr) : null;
                }
        }}
       
       /// <summary>
       /// Read-only event message collection, wrapped in a new TcEventMessageCollectionImpl on each
       /// non-zero result.
       /// </summary>
       public ITcEventMessageCollection EventMessages {
        get {
                int hr;

                using (SharedHandle p = new SharedHandle())
                {
                    hr = Native.ITcModule_get_EventMessages(GetHandle(), out p.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)p ? new TcEventMessageCollectionImpl(p.Ptr) : null;
                }
        }}
       
       /// <summary>
       /// Read-only event class collection. It follows the same SharedHandle-then-wrap pattern as
       /// the other collection getters.
       /// </summary>
       public ITcEventClassInfoCollection EventClasses {
        get {
                int hr;

                using (SharedHandle p = new SharedHandle())
                {
                    hr = Native.ITcModule_get_EventClasses(GetHandle(), out p.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)p ? new TcEventClassInfoCollectionImpl(p.Ptr) : null;
                }
        }}
       
       /// <summary>
       /// Read-only module property collection. It uses TcModulePropertyCollectionImpl, which is a
       /// different wrapper from the TcPropertyCollection used by program units.
       /// </summary>
       public ITcModulePropertyCollection Properties {
        get {
                int hr;

                using (SharedHandle p = new SharedHandle())
                {
                    hr = Native.ITcModule_get_Properties(GetHandle(), out p.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)p ? new TcModulePropertyCollectionImpl(p.Ptr) : null;
                }
        }}
       
       /// <summary>
       /// Gets and sets the object as one XML string. ToXmlString below reads XML through a
       /// different native call and has no setter counterpart.
       /// </summary>
       public string Xml {
        get {
                int hr;

                using (StringWrapper str_Xml = new StringWrapper())
                {
                    hr = Native.ITcModule_get_Xml(GetHandle(), out str_Xml.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    return str_Xml.ToString();
                }
        }
        set {
                int hr;

                using (StringWrapper str_Xml = new StringWrapper(value))
                {
                    hr = Native.ITcModule_put_Xml(GetHandle(), str_Xml.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                }
        }}
       
       /// <summary>
       /// Selection flag as a plain bool. It is read and written through its own pair of native
       /// calls.
       /// </summary>
       public bool IsSelect {
        get {
                bool IsSelect;
                int hr;
                
                hr = Native.ITcModule_get_IsSelect(GetHandle(), out IsSelect);
                if (hr < 0) NativeException.Throw(hr);
                return IsSelect;
        }
        set {
                int hr;

                hr = Native.ITcModule_put_IsSelect(GetHandle(), value);
                if (hr < 0) NativeException.Throw(hr);
        }}
       
       /// <summary>
       /// Read-only: the native side exposes no setter for the init sequence.
       /// </summary>
       public string InitSequence {
        get {
                int hr;

                using (StringWrapper str_InitSequence = new StringWrapper())
                {
                    hr = Native.ITcModule_get_InitSequence(GetHandle(), out str_InitSequence.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    return str_InitSequence.ToString();
                }
        }}
       
       /// <summary>
       /// Read-only symbol collection, wrapped in TcSymbolCollection. Null is returned when native
       /// code hands back a zero handle.
       /// </summary>
       public ITcSymbolCollection Symbols {
        get {
                int hr;

                using (SharedHandle oISymbolColl_Symbols = new SharedHandle())
                {
                    hr = Native.ITcModule_get_Symbols(GetHandle(), out oISymbolColl_Symbols.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)oISymbolColl_Symbols ? new TcSymbolCollection(oISymbolColl_Symbols.Ptr) : null;
                }
        }}
       
       /// <summary>
       /// A method rather than a property, so each call asks native code again. It returns null
       /// when no collection handle comes back.
       /// </summary>
       public ITcGuidCollection ReferencedTypes() {
                int hr;

                using (SharedHandle p = new SharedHandle())
                {
                    hr = Native.ITcModule_ReferencedTypes(GetHandle(), out p.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)p ? new TcGuidCollection(p.Ptr) : null;
                }
        }
       
       /// <summary>
       /// CtxId selects one context; the result set is limited to that context, unlike
       /// ReferencedTypes.
       /// </summary>
       public ITcGuidCollection ReferencedTypesOfCtx(UInt32 CtxId) {
                int hr;

                using (SharedHandle p = new SharedHandle())
                {
                    hr = Native.ITcModule_ReferencedTypesOfCtx(GetHandle(), CtxId, out p.Ptr);
                    if (hr < 0) NativeException.Throw(hr);
                    return (bool)p ? new TcGuidCollection(p.Ptr) : null;
                }
        }
       
       /// <summary>
       /// Returns the raw bytes that native code produces for ObjectId and InstanceName under the
       /// given header version and content selection. The bytes are copied out and are not parsed
       /// on the managed side.
       /// </summary>
       public byte[] SymbolInfo(UInt32 ObjectId, string InstanceName, TcSymbolHdrVer Version, TcSymbolInfoContent Content) {
                int hr;

                // Both wrappers are stacked in one using, so the instance name string and the
                // returned array are freed together.
                using (StringWrapper str_InstanceName = new StringWrapper(InstanceName))
                using (ArrayWrapper arr_SymbolInfo = new ArrayWrapper())
                {
                    hr = Native.ITcModule_SymbolInfo(GetHandle(), ObjectId, str_InstanceName.m_str, Version, Content, out arr_SymbolInfo.m_psa);
                    if (hr < 0) NativeException.Throw(hr);
                    byte[] SymbolInfo;
                    arr_SymbolInfo.ToArray(out SymbolInfo);
                    return SymbolInfo;
                }
        }
       
       /// <summary>
       /// Same as SymbolInfo, except that CtxId is passed right after ObjectId to the native call.
       /// </summary>
       public byte[] SymbolInfoOfCtx(UInt32 ObjectId, UInt32 CtxId, string InstanceName, TcSymbolHdrVer Version, TcSymbolInfoContent Content) {
                int hr;

                using (StringWrapper str_InstanceName = new StringWrapper(InstanceName))
                using (ArrayWrapper arr_SymbolInfo = new ArrayWrapper())
                {
                    hr = Native.ITcModule_SymbolInfoOfCtx(GetHandle(), ObjectId, CtxId, str_InstanceName.m_str, Version, Content, out arr_SymbolInfo.m_psa);
                    if (hr < 0) NativeException.Throw(hr);
                    byte[] SymbolInfo;
                    arr_SymbolInfo.ToArray(out SymbolInfo);
                    return SymbolInfo;
                }
        }
       
       /// <summary>
       /// Native code writes to FilePath, and nothing is returned. A failure is seen only as the
       /// exception raised from a negative result code.
       /// </summary>
       public void ExportTmc(TcTmcExportFlags Flags, string FilePath) {
                int hr;

                using (StringWrapper str_FilePath = new StringWrapper(FilePath))
                {
                    hr = Native.ITcModule_ExportTmc(GetHandle(), Flags, str_FilePath.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                }
        }
       
       /// <summary>
       /// The incoming ref values are wrapped but the native call overwrites them through out, so
       /// only the returned strings reach the caller.
       /// </summary>
       public void ExportTmcStr(TcTmcExportFlags Flags, ref string psModule, ref string psDTs, ref string psTTs) {
                int hr;

                using (StringWrapper str_psModule = new StringWrapper(psModule))
                using (StringWrapper str_psDTs = new StringWrapper(psDTs))
                using (StringWrapper str_psTTs = new StringWrapper(psTTs))
                {
                    hr = Native.ITcModule_ExportTmcStr(GetHandle(), Flags, out str_psModule.m_str, out str_psDTs.m_str, out str_psTTs.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    // All three ref arguments are assigned only after the call succeeds; on
                    // failure they keep their old values.
                    psModule = str_psModule.ToString();
                    psDTs = str_psDTs.ToString();
                    psTTs = str_psTTs.ToString();
                }
        }
       
       /// <summary>
       /// The XML text is received through out into a StringWrapper and copied to a managed string
       /// before the wrapper is disposed.
       /// </summary>
       public string ToXmlString() {
                int hr;

                using (StringWrapper bstrXml = new StringWrapper())
                {
                    hr = Native.ITcModule_ToXmlString(GetHandle(), out bstrXml.m_str);
                    if (hr < 0) NativeException.Throw(hr);
                    return bstrXml.ToString();
                }
        }
       
       /// <summary>
       /// Takes no arguments and returns nothing. Nothing is cached on the managed side, so later
       /// reads go to native code again after this call.
       /// </summary>
       public void UpdateTypesAndTypeRefs() {
                int hr;

                hr = Native.ITcModule_UpdateTypesAndTypeRefs(GetHandle());
                if (hr < 0) NativeException.Throw(hr);
        }
       
       /// <summary>
       /// Defaults to preferring append placement when no mode is given.
       /// </summary>
       public Int32 GetUnusedPid(TcPidPlacingMode placingMode = TcPidPlacingMode.TC_PID_PLACING_PREFERAPPEND) {
                // pid is filled by the native call and returned only when hr is not negative.
                // Passing no argument uses the default placement mode declared above.
                int hr;
                Int32 pid;

                hr = Native.ITcModule_GetUnusedPid(GetHandle(), placingMode, out pid);
                if (hr < 0) NativeException.Throw(hr);
                return pid;
        }
       
       /// <summary>
       /// byteSize is passed with the placement mode so the native side can find a free area number
       /// that fits; the result is returned as a signed number.
       /// </summary>
       public Int32 GetUnusedDataAreaNo(UInt32 byteSize, TcPidPlacingMode placingMode = TcPidPlacingMode.TC_PID_PLACING_PREFERAPPEND) {
                // The local named pid holds the data area number, not a parameter id. It is filled
                // by the native call and returned unchanged.
                int hr;
                Int32 pid;

                hr = Native.ITcModule_GetUnusedDataAreaNo(GetHandle(), byteSize, placingMode, out pid);
                if (hr < 0) NativeException.Throw(hr);
                return pid;
        }
       
       /// <summary>
       /// Real-time instantiable flag, exposed as a bool with both a getter and a setter, each
       /// making its own native call.
       /// </summary>
       public bool RealTimeInstantiable {
        get {
                bool RealTimeInstantiable;
                int hr;
                
                hr = Native.ITcModule_get_RealTimeInstantiable(GetHandle(), out RealTimeInstantiable);
                if (hr < 0) NativeException.Throw(hr);
                return RealTimeInstantiable;
        }
        set {
                int hr;

                hr = Native.ITcModule_put_RealTimeInstantiable(GetHandle(), value);
                if (hr < 0) NativeException.Throw(hr);
        }}
       
       #endregion
    }
}
