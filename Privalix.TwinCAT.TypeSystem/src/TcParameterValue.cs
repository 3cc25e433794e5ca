/*
 * Wraps a native parameter-value handle, reading its name through a string callback and its
 * parameter as a new TcParameter wrapper. The parameter is null when the returned SharedHandle
 * tests false, and failing HRESULTs are thrown as exceptions.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using Privalix.TwinCAT.TypeSystem.Interop;
    using System;
    using System.Runtime.InteropServices;
		using static Privalix.TwinCAT.TypeSystem.TcTypeSystem;

    public class TcParameterValue : TcTypedBuffer, ITcParameterValue
    {
        internal TcParameterValue(IntPtr h) : base(h)
        {
        }

        public string Name
				{
            get
            {
                string __pName__ = "";
                // The lambda captures the local, so the last string the native side reports is
                // returned, or the empty string if none is reported.
                Native.GetStringCallback __pNameCB__ = new Native.GetStringCallback((Ctx, Str) => { __pName__ = Str; return 0; });
                int __result__ = Native.ITcParameterValue_get_Name(GetHandle(), __pNameCB__, IntPtr.Zero);Marshal.ThrowExceptionForHR(__result__);
                return __pName__;
            }
        }

        public ITcParameter Parameter
				{
            get
            {
                using (SharedHandle __pParameter__ = new SharedHandle())
                {
                    int __result__ = Native.ITcParameterValue_get_Parameter(GetHandle(), out __pParameter__.Ptr);Marshal.ThrowExceptionForHR(__result__);
                    return __pParameter__ ? new TcParameter(__pParameter__.Ptr) : null;
                }
            }
        }
    }
}
