/*
 * Wraps a native module-instance handle and forwards each property and method to a matching native
 * function, throwing for any failing HRESULT via Marshal.ThrowExceptionForHR. Single strings come
 * back through a callback that writes into a captured local. The folder list comes back through a
 * callback that finds its List via a GCHandle passed as context, and object results come back as
 * new wrappers around a handle received in a SharedHandle. Variable-length byte results use a
 * two-call pattern: a size query with a zero pointer, unmanaged allocation, a fill call, then a
 * copy into a managed array before the memory is freed.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using Privalix.TwinCAT.TypeSystem.Interop;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
		using static Privalix.TwinCAT.TypeSystem.TcTypeSystem;

    public class TcModuleInst : TcModule, ITcModuleInst
    {
        internal TcModuleInst(IntPtr h) : base(h)
        {
        }

        public string InstanceName

				{
            get
            {
                string __pName__ = "";
                // Native code delivers the instance name by invoking this delegate. The lambda
                // keeps the last string it receives, and the empty initial value is returned if it
                // is never called.
                Native.GetStringCallback __pNameCB__ = new Native.GetStringCallback((Ctx, Str) => { __pName__ = Str; return 0; });
                int __result__ = Native.ITcModuleInst_get_InstanceName(GetHandle(), __pNameCB__, IntPtr.Zero);Marshal.ThrowExceptionForHR(__result__);
                return __pName__;
            }
            set
            {
                // Unlike the Tmi import and export methods below, the value is passed on without a
                // null-to-empty substitution.
                int __result__ = Native.ITcModuleInst_put_InstanceName(GetHandle(), value);Marshal.ThrowExceptionForHR(__result__);
                
            }
        }

        public uint Otcid
				{
            get
            {
                uint __pOtcId__;
                int __result__ = Native.ITcModuleInst_get_Otcid(GetHandle(), out __pOtcId__);Marshal.ThrowExceptionForHR(__result__);
                return __pOtcId__;
            }
            set
            {
                int __result__ = Native.ITcModuleInst_put_Otcid(GetHandle(), value);Marshal.ThrowExceptionForHR(__result__);
                
            }
        }

        public uint ParentOtcid
				{
            get
            {
                uint __pParentOtcId__;
                int __result__ = Native.ITcModuleInst_get_ParentOtcid(GetHandle(), out __pParentOtcId__);Marshal.ThrowExceptionForHR(__result__);
                return __pParentOtcId__;
            }
            set
            {
                int __result__ = Native.ITcModuleInst_put_ParentOtcid(GetHandle(), value);Marshal.ThrowExceptionForHR(__result__);
                
            }
        }

        public ITcSymbolLinkCollection DataAreaSymbolLinks
				{
            get
            {
                using (SharedHandle __pLinkCollection__ = new SharedHandle())
                {
                    int __result__ = Native.ITcModuleInst_get_DataAreaSymbolLinks(GetHandle(), out __pLinkCollection__.Ptr);Marshal.ThrowExceptionForHR(__result__);
                    return __pLinkCollection__ ? new TcSymbolLinkCollection(__pLinkCollection__.Ptr) : null;
                }
            }
        }

        public ITcPouInfoCollection PlcLibraryPous
				{
            get
            {
                using (SharedHandle __pPous__ = new SharedHandle())
                {
                    int __result__ = Native.ITcModuleInst_get_PlcLibraryPous(GetHandle(), out __pPous__.Ptr);Marshal.ThrowExceptionForHR(__result__);
                    return __pPous__ ? new TcPouInfoCollection(__pPous__.Ptr) : null;
                }
            }
        }

        public string[] PlcLibraryFolders
				{
            get
            {
                // Declared outside the try so the finally block can reach it and free it.
                GCHandle __pFoldersCh__ = new GCHandle();
                try
                {
                    List<string> __pFolderList__ = new List<string>();
                    // The list is held in a GCHandle and passed as the context pointer. The
                    // callback recovers it with GCHandle.FromIntPtr, so it needs no captured
                    // variable, and each folder string the native side reports is appended in the
                    // order the callbacks arrive.
                    __pFoldersCh__ = GCHandle.Alloc(__pFolderList__);
                    Native.GetStringCallback __pFoldersCB__ = new Native.GetStringCallback((Ctx, Str) => { ((List<string>)GCHandle.FromIntPtr(Ctx).Target).Add(Str); return 0; });
                    int __result__ = Native.ITcModuleInst_get_PlcLibraryFolders(GetHandle(), __pFoldersCB__, GCHandle.ToIntPtr(__pFoldersCh__));Marshal.ThrowExceptionForHR(__result__);
                    // ToArray copies the collected strings, so the array stays valid after the
                    // handle is freed. If the callback is never invoked, the result is an empty
                    // array.
                    return __pFolderList__.ToArray();
                }
                finally
                {
                    // Releases the handle that kept the list reachable through the context
                    // pointer; this runs on success and when ThrowExceptionForHR throws.
                    __pFoldersCh__.Free();
                }
            }
            set
            {
                // The array and its element count go to native code together. value.Length is read
                // directly, so the setter requires a non-null array.
                int __result__ = Native.ITcModuleInst_put_PlcLibraryFolders(GetHandle(), value, value.Length);Marshal.ThrowExceptionForHR(__result__);
                
            }
        }

        public void ImportTmi(string Path)
        {
            // A null path is sent as an empty string.
            int __result__ = Native.ITcModuleInst_ImportTmi(GetHandle(), Path ?? "");Marshal.ThrowExceptionForHR(__result__);
        }

        public void ExportTmi(TcTmcExportFlags Flags, string Path, string VendorName, byte[] VendorImage)
        {
            // A null vendor image is passed with a length of 0, so the pointer and count handed to
            // native code agree.
            int __cbVendorImage__ = (VendorImage != null) ? VendorImage.Length : 0;
            int __result__ = Native.ITcModuleInst_ExportTmi(GetHandle(), Flags, Path ?? "", VendorName ?? "", VendorImage, __cbVendorImage__);Marshal.ThrowExceptionForHR(__result__);
        }

        public byte[] GetParameterData(uint Pid)
        {
            // Starts as zero so the first native call acts as a size query. If that call throws,
            // the finally block frees a zero pointer, which Marshal.FreeHGlobal ignores.
            IntPtr __pData__ = IntPtr.Zero;
            try
            {
                int __cbType__ = 0;
                // First pass: with a zero buffer the native function writes the required byte
                // count into __cbType__, for example 12 for a 12-byte parameter.
                int __result__ = Native.ITcModuleInst_GetParameterData(GetHandle(), Pid, __pData__, ref __cbType__);Marshal.ThrowExceptionForHR(__result__);
                __pData__ = Marshal.AllocHGlobal(__cbType__ * Marshal.SizeOf<int>());
                // Second pass: the same Pid with the allocated buffer. The native function fills
                // it and sets __cbType__, which then decides how many bytes are copied out.
                int __result2__ = Native.ITcModuleInst_GetParameterData(GetHandle(), Pid, __pData__, ref __cbType__);Marshal.ThrowExceptionForHR(__result2__);
                byte[] __byte__ = new byte[__cbType__];
                // Copies exactly __cbType__ bytes into the managed array, which is all the caller
                // keeps once the unmanaged buffer is freed.
                Marshal.Copy(__pData__, __byte__, 0, __cbType__);
                return __byte__;
            }
            finally
            {
                Marshal.FreeHGlobal(__pData__);
            }
        }

        public void SetParameterData(uint Pid, byte[] pData)
        {
            // A null array is sent with a length of 0.
            int __cbData__ = (pData != null) ? pData.Length : 0;
            int __result__ = Native.ITcModuleInst_SetParameterData(GetHandle(), Pid, pData, __cbData__);Marshal.ThrowExceptionForHR(__result__);
        }

        public uint GetParameterDWORD(uint Pid)
        {
            uint __pDWord__;
            int __result__ = Native.ITcModuleInst_GetParameterDWORD(GetHandle(), Pid, out __pDWord__);Marshal.ThrowExceptionForHR(__result__);
            return __pDWord__;
        }

        public void SetParameterDWORD(uint Pid, uint Data)
        {
            int __result__ = Native.ITcModuleInst_SetParameterDWORD(GetHandle(), Pid, Data);Marshal.ThrowExceptionForHR(__result__);
        }

        public ITcType GetTypeOfParameter(uint Pid)
        {
            using (SharedHandle __pType__ = new SharedHandle())
            {
                int __result__ = Native.ITcModuleInst_GetTypeOfParameter(GetHandle(), Pid, out __pType__.Ptr);Marshal.ThrowExceptionForHR(__result__);
                // Returns a new TcType wrapper on the received handle, or null when the
                // SharedHandle tests false.
                return __pType__ ? new TcType(__pType__.Ptr) : null;
            }            
        }

        public void PutPort(uint CtxId, ushort Port)
        {
            int __result__ = Native.ITcModuleInst_PutPort(GetHandle(), CtxId, Port);Marshal.ThrowExceptionForHR(__result__);
        }

        public ushort GetPort(uint CtxId)
        {
            ushort __pPort__;
            int __result__ = Native.ITcModuleInst_GetPort(GetHandle(), CtxId, out __pPort__);Marshal.ThrowExceptionForHR(__result__);
            return __pPort__;
        }

        public ITcGuidCollection ReferencedTypesOfPort(ushort Port)
        {
            using (SharedHandle __pGuidCollection__ = new SharedHandle())
            {
                int __result__ = Native.ITcModuleInst_ReferencedTypesOfPort(GetHandle(), Port, out __pGuidCollection__.Ptr);Marshal.ThrowExceptionForHR(__result__);
                return __pGuidCollection__ ? new TcGuidCollection(__pGuidCollection__.Ptr) : null;
            }
        }

        public byte[] SymbolInfoOfPort(ushort Port, TcSymbolHdrVer Version, TcSymbolInfoContent Content)
        {
            IntPtr __pPortInfo__ = IntPtr.Zero;
            try
            {
                int __cbType__ = 0;
                // Same two-call size query as GetParameterData. Port, Version and Content are
                // passed identically on both calls, so the fill call is made for the same request
                // whose size the first call reported.
                int __result__ = Native.ITcModuleInst_SymbolInfoOfPort(GetHandle(), Port, Version, Content, __pPortInfo__, ref __cbType__);Marshal.ThrowExceptionForHR(__result__);
                __pPortInfo__ = Marshal.AllocHGlobal(__cbType__ * Marshal.SizeOf<int>());
                int __result2__ = Native.ITcModuleInst_SymbolInfoOfPort(GetHandle(), Port, Version, Content, __pPortInfo__, ref __cbType__);Marshal.ThrowExceptionForHR(__result2__);
                byte[] __byte__ = new byte[__cbType__];
                Marshal.Copy(__pPortInfo__, __byte__, 0, __cbType__);
                return __byte__;
            }
            finally
            {
                Marshal.FreeHGlobal(__pPortInfo__);
            }
        }

        public byte[] GetDataPtrData(uint Pid)
        {
            IntPtr __pData__ = IntPtr.Zero;
            try
            {
                int __cbData__ = 0;
                // Size query for the data-pointer data of Pid, followed by the allocation, fill
                // call and copy exactly as in GetParameterData.
                int __result__ = Native.ITcModuleInst_GetDataPtrData(GetHandle(), Pid, __pData__, ref __cbData__);Marshal.ThrowExceptionForHR(__result__);
                __pData__ = Marshal.AllocHGlobal(__cbData__ * Marshal.SizeOf<int>());
                int __result2__ = Native.ITcModuleInst_GetDataPtrData(GetHandle(), Pid, __pData__, ref __cbData__);Marshal.ThrowExceptionForHR(__result2__);
                byte[] __byte__ = new byte[__cbData__];
                Marshal.Copy(__pData__, __byte__, 0, __cbData__);
                return __byte__;
            }
            finally
            {
                Marshal.FreeHGlobal(__pData__);
            }
        }

        public void SetDataPtrData(uint Pid, byte[] pData)
        {
            // As in SetParameterData, a null array goes out with a length of 0.
            int __cbData__ = (pData != null) ? pData.Length : 0;
            int __result__ = Native.ITcModuleInst_SetDataPtrData(GetHandle(), Pid, pData, __cbData__);Marshal.ThrowExceptionForHR(__result__);
        }

        public uint GetItfPtrData(uint Pid)
        {
            uint __pOtcId__;
            int __result__ = Native.ITcModuleInst_GetItfPtrData(GetHandle(), Pid, out __pOtcId__);Marshal.ThrowExceptionForHR(__result__);
            return __pOtcId__;
        }

        public void SetItfPtrData(uint Pid, uint Otcid)
        {
            int __result__ = Native.ITcModuleInst_SetItfPtrData(GetHandle(), Pid, Otcid);Marshal.ThrowExceptionForHR(__result__);

        }

        public void ImportTmiStr(string sModule, string sDTs, string sTTs)
        {
            // Each of the three strings is sent as an empty string when null.
            int __result__ = Native.ITcModuleInst_ImportTmiStr(GetHandle(), sModule ?? "", sDTs ?? "", sTTs ?? "");Marshal.ThrowExceptionForHR(__result__);

        }

        public void ExportTmiStr(TcTmcExportFlags Flags, out string psModule, out string psDTs, out string psTTs)
        {
            // Each output has its own local and callback, so the three strings delivered by one
            // native call cannot overwrite one another. All three callbacks get a zero context
            // because they capture their locals instead.
            string __psModule__ = "";
            Native.GetStringCallback __psModuleCB__ = new Native.GetStringCallback((Ctx, Str) => { __psModule__ = Str; return 0; });
            string __psDTs__ = "";
            Native.GetStringCallback __psDTsCB__ = new Native.GetStringCallback((Ctx, Str) => { __psDTs__ = Str; return 0; });
            string __psTTs__ = "";
            Native.GetStringCallback __psTTsCB__ = new Native.GetStringCallback((Ctx, Str) => { __psTTs__ = Str; return 0; });
            int __result__ = Native.ITcModuleInst_ExportTmiStr(GetHandle(), Flags, __psModuleCB__, IntPtr.Zero, __psDTsCB__, IntPtr.Zero, __psTTsCB__, IntPtr.Zero);Marshal.ThrowExceptionForHR(__result__);
            // The out parameters are assigned only after the HRESULT check passes. An output whose
            // callback was never invoked comes back as the empty string.
            psModule = __psModule__;            
            psDTs = __psDTs__;            
            psTTs = __psTTs__;            
        }

        public byte[] CreateInitStream()
        {
            IntPtr __pInitStream__ = IntPtr.Zero;
            try
            {
                int __cbType__ = 0;
                // Size query for the init stream, then allocation, fill call and copy as in
                // GetParameterData; only the handle and buffer are passed.
                int __result__ = Native.ITcModuleInst_CreateInitStream(GetHandle(), __pInitStream__, ref __cbType__);Marshal.ThrowExceptionForHR(__result__);
                __pInitStream__ = Marshal.AllocHGlobal(__cbType__ * Marshal.SizeOf<int>());
                int __result2__ = Native.ITcModuleInst_CreateInitStream(GetHandle(), __pInitStream__, ref __cbType__);Marshal.ThrowExceptionForHR(__result2__);
                byte[] __byte__ = new byte[__cbType__];
                Marshal.Copy(__pInitStream__, __byte__, 0, __cbType__);
                return __byte__;
            }
            finally
            {
                Marshal.FreeHGlobal(__pInitStream__);
            }
        }
    }
}
