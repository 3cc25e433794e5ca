/*
 * Wraps a native data-pointer value handle so its name, target pointer, element count and
 * per-index data can be read, and per-index data written. Each member passes the handle held by
 * the base class to a matching native function and turns a failing HRESULT into an exception
 * through Marshal.ThrowExceptionForHR. As a result, no value is returned after a failed call.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using Privalix.TwinCAT.TypeSystem.Interop;
    using System;
    using System.Runtime.InteropServices;
    using static Privalix.TwinCAT.TypeSystem.TcTypeSystem;

    public class TcDataPtrValue : TcTypedBuffer, ITcDataPtrValue
    {
        internal TcDataPtrValue(IntPtr h) : base(h)
        {
        }

        public string Name
				{
            get
            {
                string __pName__ = "";
                // The native call hands the string back through this callback rather than as a
                // return value. The lambda stores it in the captured local, so if the callback is
                // never invoked the getter returns the empty string.
                Native.GetStringCallback __pNameCB__ = new Native.GetStringCallback((Ctx, Str) => { __pName__ = Str; return 0; });
                int __result__ = Native.ITcDataPtrValue_get_Name(GetHandle(), __pNameCB__, IntPtr.Zero);Marshal.ThrowExceptionForHR(__result__);
                return __pName__;
            }
        }

        public ITcDataPointer DataPtr
				{
            get
            {
                using (SharedHandle __pDataPtr__ = new SharedHandle())
                {
                    int __result__ = Native.ITcDataPtrValue_get_DataPtr(GetHandle(), out __pDataPtr__.Ptr);Marshal.ThrowExceptionForHR(__result__);
                    return __pDataPtr__ ? new TcDataPointer(__pDataPtr__.Ptr) : null;
                }
            }
        }

        public uint NumElements
				{
            get
            {
                uint __pNumElements__;
                int __result__ = Native.ITcDataPtrValue_get_NumElements(GetHandle(), out __pNumElements__);Marshal.ThrowExceptionForHR(__result__);
                return __pNumElements__;
            }
        }

        public TcDataPtrData GetData(uint Idx)
        {
            TcDataPtrData __pData__;
            int __result__ = Native.ITcDataPtrValue_GetData(GetHandle(), Idx, out __pData__);Marshal.ThrowExceptionForHR(__result__);
            return __pData__;
        }

        public void SetData(uint Idx, TcDataPtrData Data)
        {
            int __result__ = Native.ITcDataPtrValue_SetData(GetHandle(), Idx, Data);Marshal.ThrowExceptionForHR(__result__);
            
        }
    }
}
