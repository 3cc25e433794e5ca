/*
 * Wraps native module-library, TML-description and module-class-manager objects in managed classes
 * that derive from HandleOwner and forward each member to a matching Native function, passing
 * GetHandle() as the first argument. Every call returns an HRESULT, which is handed to
 * Marshal.ThrowExceptionForHR when it is non-zero. Interface results come back through a
 * SharedHandle's Ptr and are wrapped in a new managed object, or null when the handle tests false.
 * Strings come back through a GetStringCallback, and string lists through the same callback plus a
 * GCHandle that carries the target list as context. Managed objects going the other way are passed
 * by casting them to HandleOwner and sending their handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Each property read or method call makes a fresh native call, so nothing is cached here and
    /// two reads of the same property give two separate wrapper objects for interface-typed
    /// results.
    /// </summary>
    public class TcModuleLib : HandleOwner, ITcModuleLib, IDynamicCastable
    {
        /// <summary>
        /// Only code in this assembly can build one; within these classes TcTmlDesc.Library and
        /// TcModuleClassManager.LoadModuleLibFromTml do so from a pointer that native code handed
        /// back.
        /// </summary>
        internal TcModuleLib(IntPtr h) : base(h) { }

        public ITcGroupInfo GroupInfo
        {
            get
            {
                // The native getter writes the interface pointer straight into the SharedHandle's
                // Ptr field through the out argument, and the using block disposes that
                // SharedHandle on every exit, including the exception path.
                using (var ppIGroupInfo = new SharedHandle())
                {
                    var result = Native.ITcModuleLib_get_GroupInfo(
                        GetHandle(),
                        out ppIGroupInfo.Ptr);
                    // Marshal.ThrowExceptionForHR throws only for failure codes, so a non-zero
                    // success code such as 1 falls through and the getter carries on as if it had
                    // succeeded.
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    // SharedHandle's bool conversion picks between wrapping Ptr in a new
                    // TcGroupInfo and returning null, so callers must allow for null even after a
                    // successful call; the wrapper is built before the using block disposes the
                    // SharedHandle.
                    return ppIGroupInfo ? new TcGroupInfo(ppIGroupInfo.Ptr) : null;
                }
            }
        }
        public string Name
        {
            get
            {
                // The native side delivers the string by calling the callback rather than by
                // filling a buffer; the lambda captures this local and overwrites it, so if the
                // callback runs more than once the last string wins, and if it never runs the
                // initial value is returned.
                string __pName__ = "";
                var __pName__Callback = new Native.GetStringCallback((Ctx, Str) =>
                {
                    __pName__ = Str;
                    return 0;
                });
                // The context argument is IntPtr.Zero because the lambda reaches its target
                // through the closure and ignores Ctx; the delegate stays reachable as a call
                // argument for the duration of the call.
                var result = Native.ITcModuleLib_get_Name(
                    GetHandle(), __pName__Callback, IntPtr.Zero);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return __pName__;
            }
            set
            {
                var result = Native.ITcModuleLib_put_Name(
                    GetHandle(), value);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

            }
        }
        public bool Released
        {
            get
            {
                // The flag comes back through a plain out parameter, so no SharedHandle or
                // callback is needed for value-type results such as this bool and the Guids below.
                var result = Native.ITcModuleLib_get_Released(
                    GetHandle(), out bool pVal);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return pVal;
            }
            set
            {
                var result = Native.ITcModuleLib_put_Released(
                    GetHandle(), value);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

            }
        }
        public string DefaultNameSpace
        {
            get
            {
                // Uses the same capture-and-overwrite callback pattern as Name; only the native
                // entry point differs.
                string __pNameSpace__ = "";
                var __pNameSpace__Callback = new Native.GetStringCallback((Ctx, Str) =>
                {
                    __pNameSpace__ = Str;
                    return 0;
                });
                var result = Native.ITcModuleLib_get_DefaultNameSpace(
                    GetHandle(), __pNameSpace__Callback, IntPtr.Zero);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return __pNameSpace__;
            }
            set
            {
                var result = Native.ITcModuleLib_put_DefaultNameSpace(
                    GetHandle(), value);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

            }
        }
        public string Placeholder
        {
            get
            {
                // Uses the same single-string callback pattern; the setter below passes the value
                // through unchanged, without the null-to-empty substitution that the method
                // parameters further down use.
                string __pPlaceholder__ = "";
                var __pPlaceholder__Callback = new Native.GetStringCallback((Ctx, Str) =>
                {
                    __pPlaceholder__ = Str;
                    return 0;
                });
                var result = Native.ITcModuleLib_get_Placeholder(
                    GetHandle(), __pPlaceholder__Callback, IntPtr.Zero);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return __pPlaceholder__;
            }
            set
            {
                var result = Native.ITcModuleLib_put_Placeholder(
                    GetHandle(), value);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

            }
        }
        public string Version
        {
            get
            {
                // Uses the same single-string callback pattern; the text is passed to and from
                // native code as a string and not parsed on the managed side.
                string __pVersion__ = "";
                var __pVersion__Callback = new Native.GetStringCallback((Ctx, Str) =>
                {
                    __pVersion__ = Str;
                    return 0;
                });
                var result = Native.ITcModuleLib_get_Version(
                    GetHandle(), __pVersion__Callback, IntPtr.Zero);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return __pVersion__;
            }
            set
            {
                var result = Native.ITcModuleLib_put_Version(
                    GetHandle(), value);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

            }
        }
        /// <summary>
        /// Reads the image with two native calls: the first passes a zero buffer to learn the
        /// length, the second fills a buffer of that length.
        /// </summary>
        public byte[] ImageData
        {
            get
            {
                // Starts at IntPtr.Zero so the finally block can free it even when the first call
                // throws, because Marshal.FreeHGlobal does nothing for IntPtr.Zero.
                var pData = IntPtr.Zero;
                try
                {
                    int cnt = 0;
                    // This size query passes cnt by reference starting at 0 and expects native
                    // code to write the needed byte count back into it.
                    var result = Native.ITcModuleLib_get_ImageData(
                        GetHandle(), pData, ref cnt);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    // The allocation is cnt multiplied by Marshal.SizeOf<int>, which is 4, so for
                    // cnt = 10 it reserves 40 bytes while only 10 are copied out below; cnt = 0
                    // gives a zero-byte allocation and an empty array.
                    pData = Marshal.AllocHGlobal(cnt * Marshal.SizeOf<int>(0));
                    // The second call passes the same cnt by reference, so if native code lowers
                    // it the copy below uses the smaller value.
                    result = Native.ITcModuleLib_get_ImageData(
                        GetHandle(), pData, ref cnt);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    // The array is sized from cnt as it stands after the second call, and
                    // Marshal.Copy copies exactly that many bytes from the unmanaged buffer.
                    var lResult = new byte[cnt];
                    Marshal.Copy(pData, lResult, 0, cnt);
                    return lResult;
                }
                finally
                {
                    // Runs on both the normal return and the throw paths, so the unmanaged buffer
                    // never outlives the getter.
                    Marshal.FreeHGlobal(pData);
                }
            }
            set
            {
                // The array and its Length go to native code together; a null value throws
                // NullReferenceException when Length is read, before any native call is made.
                var result = Native.ITcModuleLib_put_ImageData(
                    GetHandle(), value, value.Length);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

            }
        }
        public ITcLangTxt Description
        {
            get
            {
                using (var ppIDesc = new SharedHandle())
                {
                    var result = Native.ITcModuleLib_get_Description(
                        GetHandle(),
                        out ppIDesc.Ptr);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    return ppIDesc ? new TcLangTxt(ppIDesc.Ptr) : null;
                }
            }
            set
            {
                // A null description is sent as IntPtr.Zero, while a non-null one must derive from
                // HandleOwner or the cast throws InvalidCastException; only the handle is passed,
                // not a copy of the object.
                var result = Native.ITcModuleLib_put_Description(
                    GetHandle(), value != null ? ((HandleOwner)value).GetHandle() : IntPtr.Zero);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

            }
        }
        public ITcTypeCollection POUs
        {
            get
            {
                using (var ppIPOUs = new SharedHandle())
                {
                    // POUs, DUTs and GVLs each come from a separate native getter but are wrapped
                    // in the same TcTypeCollection class, so the managed type alone does not show
                    // which kind of entries a collection holds.
                    var result = Native.ITcModuleLib_get_POUs(
                        GetHandle(),
                        out ppIPOUs.Ptr);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    return ppIPOUs ? new TcTypeCollection(ppIPOUs.Ptr) : null;
                }
            }
        }
        public ITcTypeCollection DUTs
        {
            get
            {
                using (var ppIDTs = new SharedHandle())
                {
                    var result = Native.ITcModuleLib_get_DUTs(
                        GetHandle(),
                        out ppIDTs.Ptr);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    return ppIDTs ? new TcTypeCollection(ppIDTs.Ptr) : null;
                }
            }
        }
        public ITcTypeCollection GVLs
        {
            get
            {
                using (var ppIGVLs = new SharedHandle())
                {
                    var result = Native.ITcModuleLib_get_GVLs(
                        GetHandle(),
                        out ppIGVLs.Ptr);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    return ppIGVLs ? new TcTypeCollection(ppIGVLs.Ptr) : null;
                }
            }
        }
        public ITcPropertyCollection Properties
        {
            get
            {
                using (var ppIList = new SharedHandle())
                {
                    // Mirrors Description: the getter wraps the returned pointer and the setter
                    // sends a HandleOwner handle or IntPtr.Zero for null.
                    var result = Native.ITcModuleLib_get_Properties(
                        GetHandle(),
                        out ppIList.Ptr);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    return ppIList ? new TcPropertyCollection(ppIList.Ptr) : null;
                }
            }
            set
            {
                var result = Native.ITcModuleLib_put_Properties(
                    GetHandle(), value != null ? ((HandleOwner)value).GetHandle() : IntPtr.Zero);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

            }
        }
        /// <summary>
        /// Collects a variable number of strings: native code calls the callback once per id, and
        /// each call appends to one list that is reached through a GCHandle passed as the context
        /// pointer.
        /// </summary>
        public string[] DependsOnLibIds
        {
            get
            {
                // Declared outside the try block so the finally block can reach it.
                var dt = new GCHandle();
                try
                {
                    var pStrs = new List<string>();
                    // A normal (unpinned) GCHandle lets the list be turned into an IntPtr and back
                    // inside the callback without giving native code any managed memory.
                    dt = GCHandle.Alloc(pStrs);
                    // Unlike the single-string getters, this lambda reads Ctx and recovers the
                    // list with GCHandle.FromIntPtr, so it works only while the handle allocated
                    // above is still live.
                    var pStrsCallback = new Native.GetStringCallback((Ctx, Str) =>
                    {
                        ((List<string>)GCHandle.FromIntPtr(Ctx).Target).Add(Str);
                        return 0;
                    });
                    // The handle is converted with GCHandle.ToIntPtr for each call and passed as
                    // the context that comes back to the callback as Ctx.
                    var result = Native.ITcModuleLib_get_DependsOnLibIds(
                        GetHandle(),
                        pStrsCallback, GCHandle.ToIntPtr(dt));
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    // The array keeps the order in which native code delivered the strings; no
                    // sorting or de-duplication happens here.
                    return pStrs.ToArray();
                }
                finally
                {
                    // Releases the GCHandle so the list can be collected; this runs even when
                    // ThrowExceptionForHR throws.
                    dt.Free();
                }
            }
            set
            {
                // The array and its length go to native code together; a null array throws
                // NullReferenceException at value.Length before the call.
                var result = Native.ITcModuleLib_put_DependsOnLibIds(
                    GetHandle(), value, value.Length);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

            }
        }
        /// <summary>
        /// Read-only: there is no setter, so the declaration text can only be fetched here, through
        /// the same single-string callback pattern.
        /// </summary>
        public string IecDeclaration
        {
            get
            {
                string __pDecl__ = "";
                var __pDecl__Callback = new Native.GetStringCallback((Ctx, Str) =>
                {
                    __pDecl__ = Str;
                    return 0;
                });
                var result = Native.ITcModuleLib_get_IecDeclaration(
                    GetHandle(), __pDecl__Callback, IntPtr.Zero);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return __pDecl__;
            }
        }
        public Guid LibraryId
        {
            get
            {
                // The Guid is returned by value through the out parameter, so no handle or
                // callback is involved.
                var result = Native.ITcModuleLib_get_LibraryId(
                    GetHandle(), out Guid pID);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return pID;
            }
        }
        /// <summary>
        /// Converts a Guid by passing it to native code and returning what comes back in the out
        /// parameter; the managed side neither checks nor caches the mapping.
        /// </summary>
        public Guid LibraryPouId(Guid OrgPouId)
        {
            var result = Native.ITcModuleLib_LibraryPouId(
                GetHandle(), OrgPouId, out Guid pOutput);
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

            return pOutput;
        }
        /// <summary>
        /// Goes the other way from LibraryPouId through a separate native entry point; the managed
        /// code does not guarantee that the two calls are inverses.
        /// </summary>
        public Guid OriginalPouId(Guid LibPouId)
        {
            var result = Native.ITcModuleLib_OriginalPouId(
                GetHandle(), LibPouId, out Guid pOutput);
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

            return pOutput;
        }
        /// <summary>
        /// Returns two results from one native call: a Guid collection through the out parameter
        /// and a string array built by the callback, combining the SharedHandle and GCHandle
        /// patterns.
        /// </summary>
        public string[] GetGroupInfos(out ITcGuidCollection ppIds)
        {
            using (var ppIds__Shared = new SharedHandle())
            {

                // Declared before the try block so the finally block can free it even if
                // allocation or the native call throws.
                var dt__pStrs = new GCHandle();
                try
                {
                    var pStrs = new List<string>();
                    dt__pStrs = GCHandle.Alloc(pStrs);
                    var pStrsCallback = new Native.GetStringCallback((Ctx, Str) =>
                    {
                        ((List<string>)GCHandle.FromIntPtr(Ctx).Target).Add(Str);
                        return 0;
                    });
                    // The Guid collection pointer is written straight into the SharedHandle's Ptr,
                    // and the string callback receives the list's GCHandle as its context.
                    var result = Native.ITcModuleLib_GetGroupInfos(
                        GetHandle(), out ppIds__Shared.Ptr, pStrsCallback,
                        GCHandle.ToIntPtr(dt__pStrs));
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    // The out parameter is assigned only after the HRESULT check, so when the call
                    // fails an exception leaves this method before ppIds is set.
                    ppIds = ppIds__Shared ? new TcGuidCollection(ppIds__Shared.Ptr) : null;
                    // The array follows the order in which the callback received the strings; this
                    // code does not match it against the order of the returned Guid collection.
                    return pStrs.ToArray();
                }
                finally
                {
                    dt__pStrs.Free();
                }
            }
        }
        /// <summary>
        /// Sends a Guid collection and a string array in one call; either may be null, in which
        /// case IntPtr.Zero or the array with a count of 0 is passed.
        /// </summary>
        public void SetGroupInfos(ITcGuidCollection pIds, string[] pNames)
        {
            // A null pNames gives a count of 0 instead of the NullReferenceException that the
            // other array setters hit on Length.
            var pNames__count = pNames == null ? 0 : pNames.Length;

            var result = Native.ITcModuleLib_SetGroupInfos(
                GetHandle(), pIds != null ? ((HandleOwner)pIds).GetHandle() : IntPtr.Zero, pNames, pNames__count);
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

        }
        public ITcTypeSystemEx TypeSystem
        {
            get
            {
                // Wraps the returned pointer in TcTypeSystemEx, the same wrapper type that
                // TcModuleClassManager.TypeSystem returns.
                using (var ppITypeSystem = new SharedHandle())
                {
                    var result = Native.ITcModuleLib_get_TypeSystem(
                        GetHandle(),
                        out ppITypeSystem.Ptr);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    return ppITypeSystem ? new TcTypeSystemEx(ppITypeSystem.Ptr) : null;
                }
            }
        }
        public bool IsLocked
        {
            get
            {
                // Mirrors Released: a bool read through an out parameter and written by value.
                var result = Native.ITcModuleLib_get_IsLocked(
                    GetHandle(), out bool pVal);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return pVal;
            }
            set
            {
                var result = Native.ITcModuleLib_put_IsLocked(
                    GetHandle(), value);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

            }
        }
        /// <summary>
        /// Returns a new TcTmlType for the id, or null when SharedHandle's bool conversion reports
        /// no pointer even though the HRESULT was a success.
        /// </summary>
        public ITcTmlType Lookup(Guid Id)
        {
            using (var ppITmlType = new SharedHandle())
            {
                var result = Native.ITcModuleLib_Lookup(
                    GetHandle(), Id,
                    out ppITmlType.Ptr);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return ppITmlType ? new TcTmlType(ppITmlType.Ptr) : null;
            }
        }
        /// <summary>
        /// Passes only the Guid, and any failure HRESULT surfaces as an exception.
        /// </summary>
        public void Remove(Guid Id)
        {
            var result = Native.ITcModuleLib_Remove(
                GetHandle(), Id);
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

        }
        /// <summary>
        /// A null IecFolder is passed as an empty string and a null pDesc as IntPtr.Zero; as with
        /// Lookup, the result may be null after a successful call.
        /// </summary>
        public ITcTmlType CreateGvl(ITcTypeDesc pDesc, string IecFolder = null)
        {
            using (var ppType = new SharedHandle())
            {
                var result = Native.ITcModuleLib_CreateGvl(
                    GetHandle(), pDesc != null ? ((HandleOwner)pDesc).GetHandle() : IntPtr.Zero, IecFolder == null ? "" : IecFolder,
                    out ppType.Ptr);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return ppType ? new TcTmlType(ppType.Ptr) : null;
            }
        }
        /// <summary>
        /// Like CreateGvl, but it also takes an optional licence collection, which is sent as
        /// IntPtr.Zero when it is null.
        /// </summary>
        public ITcTmlType CreatePou(ITcTypeDesc pDesc, string IecFolder = null, ITcTmlLicenceCollection pLics = null)
        {
            using (var ppType = new SharedHandle())
            {
                var result = Native.ITcModuleLib_CreatePou(
                    GetHandle(), pDesc != null ? ((HandleOwner)pDesc).GetHandle() : IntPtr.Zero, IecFolder == null ? "" : IecFolder, pLics != null ? ((HandleOwner)pLics).GetHandle() : IntPtr.Zero,
                    out ppType.Ptr);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return ppType ? new TcTmlType(ppType.Ptr) : null;
            }
        }
        /// <summary>
        /// Follows the same argument handling as CreateGvl and differs only in the native entry
        /// point.
        /// </summary>
        public ITcTmlType CreateDut(ITcTypeDesc pDesc, string IecFolder = null)
        {
            using (var ppType = new SharedHandle())
            {
                var result = Native.ITcModuleLib_CreateDut(
                    GetHandle(), pDesc != null ? ((HandleOwner)pDesc).GetHandle() : IntPtr.Zero, IecFolder == null ? "" : IecFolder,
                    out ppType.Ptr);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return ppType ? new TcTmlType(ppType.Ptr) : null;
            }
        }
    }
    /// <summary>
    /// Wraps a TML description object; its Library property returns a TcModuleLib, which connects
    /// this class to the module-library wrapper above.
    /// </summary>
    public class TcTmlDesc : HandleOwner, ITcTmlDesc, IDynamicCastable
    {
        internal TcTmlDesc(IntPtr h) : base(h) { }

        public ITcVendor Vendor
        {
            get
            {
                using (var ppIVendor = new SharedHandle())
                {
                    // Each of the three getters in this class wraps the returned pointer in a new
                    // managed object, or returns null when the SharedHandle tests false.
                    var result = Native.ITcTmlDesc_get_Vendor(
                        GetHandle(),
                        out ppIVendor.Ptr);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    return ppIVendor ? new TcVendor(ppIVendor.Ptr) : null;
                }
            }
        }
        public ITcLicenceCollection Licenses
        {
            get
            {
                using (var ppILics = new SharedHandle())
                {
                    var result = Native.ITcTmlDesc_get_Licenses(
                        GetHandle(),
                        out ppILics.Ptr);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    return ppILics ? new TcLicenceCollection(ppILics.Ptr) : null;
                }
            }
        }
        public ITcModuleLib Library
        {
            get
            {
                using (var ppILib = new SharedHandle())
                {
                    var result = Native.ITcTmlDesc_get_Library(
                        GetHandle(),
                        out ppILib.Ptr);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    return ppILib ? new TcModuleLib(ppILib.Ptr) : null;
                }
            }
        }
        /// <summary>
        /// Fetches three strings in one native call by giving each its own capturing callback with
        /// a zero context, so the callbacks never need Ctx to tell which output they feed.
        /// </summary>
        public void ExportTmlStr(out string pDTs, out string pLics, out string pLib)
        {
            string __pDTs__ = "";
            var __pDTs__Callback = new Native.GetStringCallback((Ctx, Str) =>
            {
                __pDTs__ = Str;
                return 0;
            });
            string __pLics__ = "";
            var __pLics__Callback = new Native.GetStringCallback((Ctx, Str) =>
            {
                __pLics__ = Str;
                return 0;
            });
            string __pLib__ = "";
            var __pLib__Callback = new Native.GetStringCallback((Ctx, Str) =>
            {
                __pLib__ = Str;
                return 0;
            });
            // Native code invokes each callback separately; an output whose callback never runs
            // keeps its initial value.
            var result = Native.ITcTmlDesc_ExportTmlStr(
                GetHandle(), __pDTs__Callback, IntPtr.Zero, __pLics__Callback, IntPtr.Zero, __pLib__Callback, IntPtr.Zero);
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

            // The out parameters are assigned only after the HRESULT check, so a failed export
            // throws before any of them is set.
            pDTs = __pDTs__;
            pLics = __pLics__;
            pLib = __pLib__;
        }
        /// <summary>
        /// Sends a file path as a string; a null Path becomes an empty string, and how such a path
        /// is treated is left to native code.
        /// </summary>
        public void ExportTml(string Path)
        {
            var result = Native.ITcTmlDesc_ExportTml(
                GetHandle(), Path == null ? "" : Path);
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

        }
        /// <summary>
        /// Mirrors ExportTml, with the same null-to-empty handling of Path.
        /// </summary>
        public void ImportTml(string Path)
        {
            var result = Native.ITcTmlDesc_ImportTml(
                GetHandle(), Path == null ? "" : Path);
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

        }
        /// <summary>
        /// Uses the same single-string callback pattern as the TcModuleLib string getters.
        /// </summary>
        public string ToXmlString()
        {
            string __pXmlStr__ = "";
            var __pXmlStr__Callback = new Native.GetStringCallback((Ctx, Str) =>
            {
                __pXmlStr__ = Str;
                return 0;
            });
            var result = Native.ITcTmlDesc_ToXmlString(
                GetHandle(), __pXmlStr__Callback, IntPtr.Zero);
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

            return __pXmlStr__;
        }
    }
    /// <summary>
    /// Each method forwards an event notification to a native event-sink object, so calling one
    /// here calls into native code instead of raising a managed event.
    /// </summary>
    public class TcModuleClassManagerEvents : HandleOwner, ITcModuleClassManagerEvents, IDynamicCastable
    {
        internal TcModuleClassManagerEvents(IntPtr h) : base(h) { }

        /// <summary>
        /// A null manager becomes IntPtr.Zero and a null Message an empty string; MsgCtrlMask is
        /// passed through unchanged.
        /// </summary>
        public void OnReportLog(ITcModuleClassManager pMgr, uint MsgCtrlMask, string Message)
        {
            var result = Native.ITcModuleClassManagerEvents_OnReportLog(
                GetHandle(), pMgr != null ? ((HandleOwner)pMgr).GetHandle() : IntPtr.Zero, MsgCtrlMask, Message == null ? "" : Message);
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

        }
        public void OnModuleAdded(ITcModuleClassManager pMgr, ITcModule pType)
        {
            // Both object arguments are sent as their HandleOwner handles, or as IntPtr.Zero when
            // they are null.
            var result = Native.ITcModuleClassManagerEvents_OnModuleAdded(
                GetHandle(), pMgr != null ? ((HandleOwner)pMgr).GetHandle() : IntPtr.Zero, pType != null ? ((HandleOwner)pType).GetHandle() : IntPtr.Zero);
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

        }
        public void OnModuleInstanceAdded(ITcModuleClassManager pMgr, ITcModuleInst pType)
        {
            var result = Native.ITcModuleClassManagerEvents_OnModuleInstanceAdded(
                GetHandle(), pMgr != null ? ((HandleOwner)pMgr).GetHandle() : IntPtr.Zero, pType != null ? ((HandleOwner)pType).GetHandle() : IntPtr.Zero);
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

        }
        public void OnModuleRemoved(ITcModuleClassManager pMgr, string Id)
        {
            // The removed module is identified by a string id, not by a handle, and a null id is
            // sent as an empty string.
            var result = Native.ITcModuleClassManagerEvents_OnModuleRemoved(
                GetHandle(), pMgr != null ? ((HandleOwner)pMgr).GetHandle() : IntPtr.Zero, Id == null ? "" : Id);
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

        }
        public void OnModuleInstanceRemoved(ITcModuleClassManager pMgr, string Id)
        {
            // Mirrors OnModuleRemoved for instances, with the same null-to-empty id handling.
            var result = Native.ITcModuleClassManagerEvents_OnModuleInstanceRemoved(
                GetHandle(), pMgr != null ? ((HandleOwner)pMgr).GetHandle() : IntPtr.Zero, Id == null ? "" : Id);
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

        }
    }
    /// <summary>
    /// Acts as the entry point for this group of wrappers: its getters return collections and the
    /// type system, and its methods load or create modules, instances, libraries and TML
    /// descriptions, each as a new wrapper object.
    /// </summary>
    public class TcModuleClassManager : HandleOwner, ITcModuleClassManager, IDynamicCastable
    {
        internal TcModuleClassManager(IntPtr h) : base(h) { }

        public ITcTypeSystemEx TypeSystem
        {
            get
            {
                using (var ppITypeSystem = new SharedHandle())
                {
                    var result = Native.ITcModuleClassManager_get_TypeSystem(
                        GetHandle(),
                        out ppITypeSystem.Ptr);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    return ppITypeSystem ? new TcTypeSystemEx(ppITypeSystem.Ptr) : null;
                }
            }
        }
        public ITcVendorInfoCollection VendorInfos
        {
            get
            {
                using (var ppIReprInfos = new SharedHandle())
                {
                    // The five collection getters here follow one pattern: a native getter fills a
                    // SharedHandle, and the result is wrapped or null.
                    var result = Native.ITcModuleClassManager_get_VendorInfos(
                        GetHandle(),
                        out ppIReprInfos.Ptr);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    return ppIReprInfos ? new TcVendorInfoCollection(ppIReprInfos.Ptr) : null;
                }
            }
        }
        public ITcGroupInfoCollection GroupInfos
        {
            get
            {
                using (var ppIGroups = new SharedHandle())
                {
                    var result = Native.ITcModuleClassManager_get_GroupInfos(
                        GetHandle(),
                        out ppIGroups.Ptr);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    return ppIGroups ? new TcGroupInfoCollection(ppIGroups.Ptr) : null;
                }
            }
        }
        public ITcLicenceInfoCollection LicenceInfos
        {
            get
            {
                using (var ppILicences = new SharedHandle())
                {
                    var result = Native.ITcModuleClassManager_get_LicenceInfos(
                        GetHandle(),
                        out ppILicences.Ptr);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    return ppILicences ? new TcLicenceInfoCollection(ppILicences.Ptr) : null;
                }
            }
        }
        public ITcModuleInfoCollection ModuleInfos
        {
            get
            {
                using (var ppIReprList = new SharedHandle())
                {
                    var result = Native.ITcModuleClassManager_get_ModuleInfos(
                        GetHandle(),
                        out ppIReprList.Ptr);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    return ppIReprList ? new TcModuleInfoCollection(ppIReprList.Ptr) : null;
                }
            }
        }
        public ITcModuleLibCollection Libraries
        {
            get
            {
                using (var ppIModLibs = new SharedHandle())
                {
                    var result = Native.ITcModuleClassManager_get_Libraries(
                        GetHandle(),
                        out ppIModLibs.Ptr);
                    if (result != 0)
                        Marshal.ThrowExceptionForHR(result);

                    return ppIModLibs ? new TcModuleLibCollection(ppIModLibs.Ptr) : null;
                }
            }
        }
        /// <summary>
        /// Passes the file path as a string, with null sent as empty; nothing is returned, so any
        /// imported module class has to be found through the other members.
        /// </summary>
        public void ImportModuleClassFromTmcFile(string Path)
        {
            var result = Native.ITcModuleClassManager_ImportModuleClassFromTmcFile(
                GetHandle(), Path == null ? "" : Path);
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

        }
        public ITcModule LoadModule(ITcModuleInfo pInfo, bool ReadOnly)
        {
            using (var ppModule = new SharedHandle())
            {
                // A null pInfo is sent as IntPtr.Zero, and ReadOnly is passed through as a bool;
                // the result may be null even when the call succeeds.
                var result = Native.ITcModuleClassManager_LoadModule(
                    GetHandle(), pInfo != null ? ((HandleOwner)pInfo).GetHandle() : IntPtr.Zero, ReadOnly,
                    out ppModule.Ptr);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return ppModule ? new TcModule(ppModule.Ptr) : null;
            }
        }
        public ITcModuleInst LoadModuleInstance(ITcModuleInfo pInfo, uint ObjectId, string InstanceName, bool ReadOnly)
        {
            using (var ppModuleInst = new SharedHandle())
            {
                // A null InstanceName becomes an empty string, and the ObjectId is passed through
                // unchanged.
                var result = Native.ITcModuleClassManager_LoadModuleInstance(
                    GetHandle(), pInfo != null ? ((HandleOwner)pInfo).GetHandle() : IntPtr.Zero, ObjectId, InstanceName == null ? "" : InstanceName, ReadOnly,
                    out ppModuleInst.Ptr);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return ppModuleInst ? new TcModuleInst(ppModuleInst.Ptr) : null;
            }
        }
        public ITcModuleInst LoadModuleInstanceFromTmiFile(string FilePath)
        {
            using (var ppModuleInst = new SharedHandle())
            {
                // A null path becomes an empty string; the returned instance is wrapped like the
                // other loaders' results.
                var result = Native.ITcModuleClassManager_LoadModuleInstanceFromTmiFile(
                    GetHandle(), FilePath == null ? "" : FilePath,
                    out ppModuleInst.Ptr);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return ppModuleInst ? new TcModuleInst(ppModuleInst.Ptr) : null;
            }
        }
        public void ReLoadTmcDescs(string moduleFolderInfoXmlPath, string tc3InstallDir)
        {
            // Each of the two paths is substituted with an empty string when null; the call
            // returns nothing beyond its HRESULT.
            var result = Native.ITcModuleClassManager_ReLoadTmcDescs(
                GetHandle(), moduleFolderInfoXmlPath == null ? "" : moduleFolderInfoXmlPath, tc3InstallDir == null ? "" : tc3InstallDir);
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

        }
        public ITcModuleLib LoadModuleLibFromTml(string LibraryId)
        {
            using (var ppMod = new SharedHandle())
            {
                // The library id goes over as a string, with null sent as empty, and the result is
                // wrapped in the same TcModuleLib class as the rest of this file.
                var result = Native.ITcModuleClassManager_LoadModuleLibFromTml(
                    GetHandle(), LibraryId == null ? "" : LibraryId,
                    out ppMod.Ptr);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return ppMod ? new TcModuleLib(ppMod.Ptr) : null;
            }
        }
        public ITcModuleInst LoadModuleInstanceFromTmi(string ModNodeStr, string DTsNodeStr, string TTsNodeStr)
        {
            using (var ppModuleInst = new SharedHandle())
            {
                // Takes three strings instead of a path, and each null is replaced by an empty
                // string before the call.
                var result = Native.ITcModuleClassManager_LoadModuleInstanceFromTmi(
                    GetHandle(), ModNodeStr == null ? "" : ModNodeStr, DTsNodeStr == null ? "" : DTsNodeStr, TTsNodeStr == null ? "" : TTsNodeStr,
                    out ppModuleInst.Ptr);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return ppModuleInst ? new TcModuleInst(ppModuleInst.Ptr) : null;
            }
        }
        public ITcModule CreateModule()
        {
            using (var ppModule = new SharedHandle())
            {
                // CreateModule, CreateModuleClass and CreateModuleInstance take no arguments
                // besides the handle and differ only in the native entry point and the wrapper
                // type they return.
                var result = Native.ITcModuleClassManager_CreateModule(
                    GetHandle(),
                    out ppModule.Ptr);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return ppModule ? new TcModule(ppModule.Ptr) : null;
            }
        }
        public ITcModuleClass CreateModuleClass()
        {
            using (var ppModClass = new SharedHandle())
            {
                var result = Native.ITcModuleClassManager_CreateModuleClass(
                    GetHandle(),
                    out ppModClass.Ptr);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return ppModClass ? new TcModuleClass(ppModClass.Ptr) : null;
            }
        }
        public ITcModuleInst CreateModuleInstance()
        {
            using (var ppModuleInst = new SharedHandle())
            {
                var result = Native.ITcModuleClassManager_CreateModuleInstance(
                    GetHandle(),
                    out ppModuleInst.Ptr);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return ppModuleInst ? new TcModuleInst(ppModuleInst.Ptr) : null;
            }
        }
        public void UnloadUnusedModules()
        {
            // Takes no arguments and returns nothing beyond the HRESULT.
            var result = Native.ITcModuleClassManager_UnloadUnusedModules(
                GetHandle());
            if (result != 0)
                Marshal.ThrowExceptionForHR(result);

        }
        public ITcTmlDesc CreateTmlDesc()
        {
            using (var ppTmlDesc = new SharedHandle())
            {
                // Returns a new TcTmlDesc, whose Library, ExportTml and ImportTml members then act
                // on the native description it wraps.
                var result = Native.ITcModuleClassManager_CreateTmlDesc(
                    GetHandle(),
                    out ppTmlDesc.Ptr);
                if (result != 0)
                    Marshal.ThrowExceptionForHR(result);

                return ppTmlDesc ? new TcTmlDesc(ppTmlDesc.Ptr) : null;
            }
        }
    }
    /// <summary>
    /// Declares no members of its own; it holds a handle, its constructor is internal, and anything
    /// more comes from HandleOwner and the interfaces it implements.
    /// </summary>
    public class TcModuleClassManagerEx : HandleOwner, ITcModuleClassManagerEx, IDynamicCastable
    {
        internal TcModuleClassManagerEx(IntPtr h) : base(h) { }

    }
}
