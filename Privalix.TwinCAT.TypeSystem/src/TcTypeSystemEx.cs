/*
 * Exposes a native type system through one wrapper: lookups and getters return ids, counts,
 * strings or new wrapper objects, while the Add, Remove, Load and Export calls change or serialize
 * the native content. Every member passes GetHandle() to one or two Native entry points and throws
 * through Marshal.ThrowExceptionForHR on a failure HRESULT. Single strings come back through a
 * callback that sets a captured local. String lists are gathered into a List<string> reached
 * through a GCHandle context pointer. Byte buffers use a size-then-fill pair of calls. Returned
 * wrappers are built from a handle only when SharedHandle converts to true; otherwise the member
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcTypeSystemEx : HandleOwner, ITcTypeSystemEx
    {
        internal TcTypeSystemEx(IntPtr h) : base(h) { }

        public TcTarget Target
        {
            get
            {
                var success = Native.ITcTypeSystemEx_get_Target(GetHandle(), out TcTarget __ret__);
                // Marshal.ThrowExceptionForHR throws only for negative HRESULTs. A positive
                // nonzero code such as 1 skips the throw, and the out value is returned as the
                // native side left it.
                if (success != 0)
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
                return (__ret__);
            }
        }

        public Guid Id
        {
            get
            {
                var success = Native.ITcTypeSystemEx_get_Id(GetHandle(), out Guid __ret__);
                if (success != 0)
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
                return (__ret__);
            }
        }

        public string Name
        {
            get
            {
                string __pName__ = "";
                // The lambda stores the string it is handed and returns 0. Ctx is unused because
                // IntPtr.Zero is passed, and the getter returns "" if the callback never runs.
                var success = Native.ITcTypeSystemEx_get_Name(GetHandle(), (Ctx, Str) => { __pName__ = Str; return 0; }, IntPtr.Zero);
                if (success != 0)
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
                return __pName__;
            }
        }

        public ITcTypeFactory TypeFactory
        {
            get
            {
                using SharedHandle __ret__ = new SharedHandle();
                var success = Native.ITcTypeSystemEx_get_TypeFactory(GetHandle(), out __ret__.Ptr);
                if (success != 0)
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
                // A false SharedHandle yields null instead of a wrapper. The using disposes the
                // SharedHandle after the TcTypeFactory has been built from Ptr.
                return ((bool)__ret__ ? new TcTypeFactory(__ret__.Ptr) : null);
            }
        }

        public uint TypeCount
        {
            get
            {
                // This count comes from its own native call, separate from the Types collection.
                var success = Native.ITcTypeSystemEx_get_TypeCount(GetHandle(), out uint __ret__);
                if (success != 0)
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
                return (__ret__);
            }
        }

        public ITcTypeCollection Types
        {
            get
            {
                using SharedHandle __ret__ = new SharedHandle();
                var success = Native.ITcTypeSystemEx_get_Types(GetHandle(), out __ret__.Ptr);
                if (success != 0)
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
                return ((bool)__ret__ ? new TcTypeCollection(__ret__.Ptr) : null);
            }
        }

        public uint NameSpaceCount
        {
            get
            {
                var success = Native.ITcTypeSystemEx_get_NameSpaceCount(GetHandle(), out uint __ret__);
                if (success != 0)
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
                return (__ret__);
            }
        }

        public string[] NameSpaces
        {
            get
            {
                // Declared before the try, so the finally can free it after the list has been
                // collected.
                GCHandle __pthis__ = new GCHandle();
                try
                { 
                    List<string> __that__ = new List<string>();
                    // The handle keeps the list reachable and turns it into an opaque pointer that
                    // the native side hands back as Ctx.
                    __pthis__ = GCHandle.Alloc(__that__);
                    // The callback recovers the list through GCHandle.FromIntPtr and appends each
                    // string in the order the native side reports them. For example, three
                    // callbacks give a three-element array, and none gives an empty array.
                    var success = Native.ITcTypeSystemEx_get_NameSpaces(GetHandle(), (Ctx, Str) => { ((List<string>)GCHandle.FromIntPtr(Ctx).Target).Add(Str); return 0; }, GCHandle.ToIntPtr(__pthis__));
                    if (success != 0)
                        System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
                    return __that__.ToArray();
                }
                finally
                {
                    // Frees the handle on both return and throw, so the list does not stay held by
                    // it.
                    __pthis__.Free();
                }
            }
        }

        public ITcType LookupTcBaseType(TcBaseTypeTag Tag)
        {
            using SharedHandle __ret__ = new SharedHandle();
            // The Tag enum is passed as is, and a false handle gives null instead of a TcType.
            var success = Native.ITcTypeSystemEx_LookupTcBaseType(GetHandle(), Tag, out __ret__.Ptr);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return ((bool)__ret__ ? new TcType(__ret__.Ptr) : null);
        }

        public string[] GetReservedNames()
        {
            GCHandle __pthis__ = new GCHandle();
            try
            { 
                List<string> __that__ = new List<string>();
                __pthis__ = GCHandle.Alloc(__that__);
                // Uses the same GCHandle list pattern as NameSpaces: one Add per callback,
                // returned as an array.
                var success = Native.ITcTypeSystemEx_GetReservedNames(GetHandle(), (Ctx, Str) => { ((List<string>)GCHandle.FromIntPtr(Ctx).Target).Add(Str); return 0; }, GCHandle.ToIntPtr(__pthis__));
                if (success != 0)
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
                return __that__.ToArray();
            }
            finally
            {
                __pthis__.Free();
            }
        }

        public void AddReservedName(string Name)
        {
            // A null Name is sent as "", and so is a null Name in RemoveReservedName, IsNameValid
            // and IsNameReserved.
            var success = Native.ITcTypeSystemEx_AddReservedName(GetHandle(), Name ?? "");
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }

        public void RemoveReservedName(string Name)
        {
            var success = Native.ITcTypeSystemEx_RemoveReservedName(GetHandle(), Name ?? "");
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }

        public bool IsNameValid(string Name)
        {
            // The bool is reported through an out parameter; the HRESULT only decides whether an
            // exception is thrown.
            var success = Native.ITcTypeSystemEx_IsNameValid(GetHandle(), Name ?? "", out bool __ret__);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return (__ret__);
        }

        public bool IsNameReserved(string Name)
        {
            var success = Native.ITcTypeSystemEx_IsNameReserved(GetHandle(), Name ?? "", out bool __ret__);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return (__ret__);
        }

        public ITcType LookupTypeByGuid(Guid TypeId)
        {
            using SharedHandle __ret__ = new SharedHandle();
            // A false handle gives null instead of a TcType.
            var success = Native.ITcTypeSystemEx_LookupTypeByGuid(GetHandle(), TypeId, out __ret__.Ptr);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return ((bool)__ret__ ? new TcType(__ret__.Ptr) : null);
        }

        public ITcTypeCollection LookupTypesByGuid(string[] TypeIds)
        {
            // A null array gives a count of 0, and the null reference itself is passed on. The
            // count always matches the array sent, so three ids give 3.
            int __NumTypeIds__ = (TypeIds?.Length ?? 0);
            using SharedHandle __ret__ = new SharedHandle();
            var success = Native.ITcTypeSystemEx_LookupTypesByGuid(GetHandle(), TypeIds, __NumTypeIds__, out __ret__.Ptr);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return ((bool)__ret__ ? new TcTypeCollection(__ret__.Ptr) : null);
        }

        public ITcTypeCollection LookupTypesByName(string TypeName)
        {
            using SharedHandle __ret__ = new SharedHandle();
            // The result is wrapped as a TcTypeCollection; a false handle gives null.
            var success = Native.ITcTypeSystemEx_LookupTypesByName(GetHandle(), TypeName ?? "", out __ret__.Ptr);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return ((bool)__ret__ ? new TcTypeCollection(__ret__.Ptr) : null);
        }

        public ITcTypeCollection LookupTypesByProperty(string PropertyName)
        {
            using SharedHandle __ret__ = new SharedHandle();
            var success = Native.ITcTypeSystemEx_LookupTypesByProperty(GetHandle(), PropertyName ?? "", out __ret__.Ptr);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return ((bool)__ret__ ? new TcTypeCollection(__ret__.Ptr) : null);
        }

        public ITcTypeCollection LookupTypesByCategory(string Category)
        {
            using SharedHandle __ret__ = new SharedHandle();
            var success = Native.ITcTypeSystemEx_LookupTypesByCategory(GetHandle(), Category ?? "", out __ret__.Ptr);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return ((bool)__ret__ ? new TcTypeCollection(__ret__.Ptr) : null);
        }

        public bool ContainsTypeId(Guid TypeId)
        {
            var success = Native.ITcTypeSystemEx_ContainsTypeId(GetHandle(), TypeId, out bool __ret__);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return (__ret__);
        }

        public bool ContainsTypeName(string TypeName)
        {
            var success = Native.ITcTypeSystemEx_ContainsTypeName(GetHandle(), TypeName ?? "", out bool __ret__);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return (__ret__);
        }

        public void AddType(ITcType pType)
        {
            // pType must be null or derive from HandleOwner; null is sent as IntPtr.Zero.
            var success = Native.ITcTypeSystemEx_AddType(GetHandle(), (pType != null ? ((HandleOwner)pType).GetHandle() : System.IntPtr.Zero));
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }

        public void AddTypes(ITcTypeCollection pTypes)
        {
            // pTypes is cast to HandleOwner for its handle, so it must be null or
            // HandleOwner-derived.
            var success = Native.ITcTypeSystemEx_AddTypes(GetHandle(), (pTypes != null ? ((HandleOwner)pTypes).GetHandle() : System.IntPtr.Zero));
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }

        public void AddTypeSystem(ITcTypeSystemEx pTypeSys)
        {
            // Passes another type system's handle into this one; pTypeSys must be null or
            // HandleOwner-derived.
            var success = Native.ITcTypeSystemEx_AddTypeSystem(GetHandle(), (pTypeSys != null ? ((HandleOwner)pTypeSys).GetHandle() : System.IntPtr.Zero));
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }

        public void RemoveType(Guid TypeId)
        {
            // Removes by Guid. RemoveTypes below takes a name string instead, with null sent as
            // "".
            var success = Native.ITcTypeSystemEx_RemoveType(GetHandle(), TypeId);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }

        public void RemoveTypes(string Name)
        {
            var success = Native.ITcTypeSystemEx_RemoveTypes(GetHandle(), Name ?? "");
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }

        public void RemoveAll()
        {
            // Takes no arguments beyond this object's handle.
            var success = Native.ITcTypeSystemEx_RemoveAll(GetHandle());
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }

        public uint GetTypeCount(string NameSpace)
        {
            // Unlike TypeCount, this count is limited to the given namespace; a null NameSpace is
            // sent as "".
            var success = Native.ITcTypeSystemEx_GetTypeCount(GetHandle(), NameSpace ?? "", out uint __ret__);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return (__ret__);
        }

        public ITcTypeCollection LookupNameSpace(string NameSpace)
        {
            using SharedHandle __ret__ = new SharedHandle();
            // The namespace's types come back as a TcTypeCollection, or null when the handle is
            // false.
            var success = Native.ITcTypeSystemEx_LookupNameSpace(GetHandle(), NameSpace ?? "", out __ret__.Ptr);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return ((bool)__ret__ ? new TcTypeCollection(__ret__.Ptr) : null);
        }

        public void RemoveNameSpace(string NameSpace)
        {
            var success = Native.ITcTypeSystemEx_RemoveNameSpace(GetHandle(), NameSpace ?? "");
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }

        /// <summary>
        /// Recursive defaults to true and is passed straight to the native call; the ids come back
        /// as a TcGuidCollection.
        /// </summary>
        public ITcGuidCollection GetReferencingTypes(Guid TypeId, bool Recursive = true)
        {
            using SharedHandle __ret__ = new SharedHandle();
            var success = Native.ITcTypeSystemEx_GetReferencingTypes(GetHandle(), TypeId, Recursive, out __ret__.Ptr);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return ((bool)__ret__ ? new TcGuidCollection(__ret__.Ptr) : null);
        }

        public ITcGuidCollection GetHidingTypes(Guid TypeId)
        {
            using SharedHandle __ret__ = new SharedHandle();
            var success = Native.ITcTypeSystemEx_GetHidingTypes(GetHandle(), TypeId, out __ret__.Ptr);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return ((bool)__ret__ ? new TcGuidCollection(__ret__.Ptr) : null);
        }

        public ITcType FindBestRelatedType(Guid TypeId)
        {
            using SharedHandle __ret__ = new SharedHandle();
            // Returns a TcType wrapper for the handle the native side picks, or null when the
            // handle is false.
            var success = Native.ITcTypeSystemEx_FindBestRelatedType(GetHandle(), TypeId, out __ret__.Ptr);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return ((bool)__ret__ ? new TcType(__ret__.Ptr) : null);
        }

        public ITcModuleClassManager CreateModuleClassManager()
        {
            using SharedHandle __ret__ = new SharedHandle();
            // Wraps the handle the native call returns in a new TcModuleClassManager, or returns
            // null when there is none.
            var success = Native.ITcTypeSystemEx_CreateModuleClassManager(GetHandle(), out __ret__.Ptr);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return ((bool)__ret__ ? new TcModuleClassManager(__ret__.Ptr) : null);
        }

        public bool CompareTypes(Guid TypeIdLhs, Guid TypeIdRhs)
        {
            // Both Guids are passed in order, and the comparison result comes back through the out
            // bool.
            var success = Native.ITcTypeSystemEx_CompareTypes(GetHandle(), TypeIdLhs, TypeIdRhs, out bool __ret__);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return (__ret__);
        }

        /// <summary>
        /// Uses the same size-then-fill pair as GenerateSymbolInfoOfPort. pGuids is converted to a
        /// handle separately for each call, and a null pGuids is sent as IntPtr.Zero both times.
        /// </summary>
        public byte[] GenerateAdsSymbolInfo(ITcGuidCollection pGuids, TcSymbolHdrVer Version)
        {
            IntPtr __pBuffer__ = System.IntPtr.Zero;
            try
            {
                int __BufferLenResult__ = 0;
                var success = Native.ITcTypeSystemEx_GenerateAdsSymbolInfo(GetHandle(), (pGuids != null ? ((HandleOwner)pGuids).GetHandle() : System.IntPtr.Zero), Version, __pBuffer__, ref __BufferLenResult__);
                if (success != 0)
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
                __pBuffer__ = System.Runtime.InteropServices.Marshal.AllocHGlobal(__BufferLenResult__ * System.Runtime.InteropServices.Marshal.SizeOf<int>());

                success = Native.ITcTypeSystemEx_GenerateAdsSymbolInfo(GetHandle(), (pGuids != null ? ((HandleOwner)pGuids).GetHandle() : System.IntPtr.Zero), Version, __pBuffer__, ref __BufferLenResult__);
                if (success != 0)
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);

                byte[] __arrBuffer__ = new byte[__BufferLenResult__];
                System.Runtime.InteropServices.Marshal.Copy(__pBuffer__, __arrBuffer__, 0, __BufferLenResult__);
                return __arrBuffer__;
            }
            finally
            {
                // Runs on return or throw. If the first call fails, the pointer is still
                // IntPtr.Zero, which FreeHGlobal ignores.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(__pBuffer__);
            }
        }

        public int LoadTypesFromXmlFile(string Path)
        {
            // Returns the int the native call writes back; a null Path is sent as "".
            var success = Native.ITcTypeSystemEx_LoadTypesFromXmlFile(GetHandle(), Path ?? "", out int __ret__);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return (__ret__);
        }

        public int LoadTypesFromAdsSymbolInfo(byte[] pStream, TcSymbolHdrVer Version)
        {
            // A null stream gives a length of 0, with the null array passed on; otherwise the
            // whole array length is sent.
            int __StreamLen__ = (pStream?.Length ?? 0);
            var success = Native.ITcTypeSystemEx_LoadTypesFromAdsSymbolInfo(GetHandle(), pStream, __StreamLen__, Version, out int __ret__);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return (__ret__);
        }

        public ITcAdsSymbolInfoGen CreateAdsSymbolInfoGen()
        {
            using SharedHandle __ret__ = new SharedHandle();
            // Returns a TcAdsSymbolInfoGen bound to the handle the native side hands out, or null
            // when the handle is false.
            var success = Native.ITcTypeSystemEx_CreateAdsSymbolInfoGen(GetHandle(), out __ret__.Ptr);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return ((bool)__ret__ ? new TcAdsSymbolInfoGen(__ret__.Ptr) : null);
        }

        public string ToXmlString()
        {
            string __pStr__ = "";
            // If the callback never runs, the empty string set above is returned.
            var success = Native.ITcTypeSystemEx_ToXmlString(GetHandle(), (Ctx, Str) => { __pStr__ = Str; return 0; }, IntPtr.Zero);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return __pStr__;
        }

        public int LoadTypesFromXmlString(string DTsNodeStr, string TTsNodeStr)
        {
            // Takes the two node strings in the same order that ExportTmcStr returns them, and
            // each null becomes "".
            var success = Native.ITcTypeSystemEx_LoadTypesFromXmlString(GetHandle(), DTsNodeStr ?? "", TTsNodeStr ?? "", out int __ret__);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            return (__ret__);
        }

        public void ExportTmcStr(TcTmcExportFlags Flags, out string pDTsNodeStr, out string pTTsNodeStr)
        {
            string __pDTsNodeStr__ = "";
            string __pTTsNodeStr__ = "";
            // Each callback fills its own local, so the two strings cannot overwrite each other.
            // Both contexts are IntPtr.Zero.
            var success = Native.ITcTypeSystemEx_ExportTmcStr(GetHandle(), Flags, (Ctx, Str) => { __pDTsNodeStr__ = Str; return 0; }, IntPtr.Zero, (Ctx, Str) => { __pTTsNodeStr__ = Str; return 0; }, IntPtr.Zero);
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
            // The out parameters are set only after the HRESULT check has passed.
            pDTsNodeStr = __pDTsNodeStr__;
            pTTsNodeStr = __pTTsNodeStr__;
        }

        public void ExportTmc(TcTmcExportFlags Flags, string Vendor, string Path)
        {
            // Vendor and Path are passed as "" when null, and the native call writes the export
            // itself.
            var success = Native.ITcTypeSystemEx_ExportTmc(GetHandle(), Flags, Vendor ?? "", Path ?? "");
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }
    }
}
