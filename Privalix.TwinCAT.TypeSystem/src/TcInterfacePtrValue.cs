/*
 * Wraps a native interface-pointer value handle, exposing its name, the interface pointer object
 * it refers to and a readable and writable uint. Each is fetched or set through one native call
 * whose failing HRESULT is thrown as an exception.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using Privalix.TwinCAT.TypeSystem.Interop;
    using System;
    using System.Runtime.InteropServices;
    using static Privalix.TwinCAT.TypeSystem.TcTypeSystem;

    public class TcInterfacePtrValue : TcTypedBuffer, ITcInterfacePtrValue
    {
        internal TcInterfacePtrValue(IntPtr h) : base(h)
        {
        }

        public string Name
				{
            get
            {
                string __pName__ = "";
                Native.GetStringCallback __pNameCB__ = new Native.GetStringCallback((Ctx, Str) => { __pName__ = Str; return 0; });
                int __result__ = Native.ITcInterfacePtrValue_get_Name(GetHandle(), __pNameCB__, IntPtr.Zero);Marshal.ThrowExceptionForHR(__result__);
                return __pName__;
            }
        }

        public ITcInterfacePointer InterfacePtr
				{
            get
            {
                using (SharedHandle __pInterfacePtr__ = new SharedHandle())
                {
                    int __result__ = Native.ITcInterfacePtrValue_get_InterfacePtr(GetHandle(), out __pInterfacePtr__.Ptr);Marshal.ThrowExceptionForHR(__result__);
                    // The SharedHandle receives the handle written by the native call. A
                    // TcInterfacePointer is built around it when the SharedHandle tests true,
                    // otherwise null is returned, and the using block disposes the SharedHandle
                    // either way.
                    return __pInterfacePtr__ ? new TcInterfacePointer(__pInterfacePtr__.Ptr) : null;
                }
            }
        }

        public uint UlongData
				{
            get
            {
                uint __pUlongData__;
                int __result__ = Native.ITcInterfacePtrValue_get_UlongData(GetHandle(), out __pUlongData__);Marshal.ThrowExceptionForHR(__result__);
                return __pUlongData__;
            }
            set
            {
                int __result__ = Native.ITcInterfacePtrValue_put_UlongData(GetHandle(), value);Marshal.ThrowExceptionForHR(__result__);
                
            }
        }
    }
}
