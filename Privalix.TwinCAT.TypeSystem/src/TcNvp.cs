/*
 * Wraps a native name-value pair handle: each property passes the handle to a Native function,
 * turns a nonzero HRESULT into an exception, and returns the result. String results arrive through
 * a callback that stores them in a local, so a getter returns the last string the callback
 * received, or an empty string if it never ran.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcNvp : HandleOwner, ITcNvp
    {
        internal TcNvp(IntPtr h) : base(h) { }
        public string Name
        {
            get
            {
                string __pName__ = "";
                // The lambda captures the local, so the value set inside it can be read after the
                // native call returns; its return value of 0 goes back to the native caller.
                Native.GetStringCallback _Str_cb = (IntPtr Ctx, string Str) =>
                {
                    __pName__ = (Str);

                    return 0;
                };
                var hr = Native.ITcNvp_get_Name(GetHandle(), _Str_cb, System.IntPtr.Zero);
                if (hr != 0) Marshal.ThrowExceptionForHR(hr);
                return __pName__;
            }
        }
        public string ValueStr
        {
            get
            {
                string __pVal__ = "";
                Native.GetStringCallback _Str_cb = (IntPtr Ctx, string Str) =>
                {
                    __pVal__ = (Str);

                    return 0;
                };
                var hr = Native.ITcNvp_get_ValueStr(GetHandle(), _Str_cb, System.IntPtr.Zero);
                if (hr != 0) Marshal.ThrowExceptionForHR(hr);
                return __pVal__;
            }
            set
            {

                var hr = Native.ITcNvp_put_ValueStr(GetHandle(), value);
                if (hr != 0) Marshal.ThrowExceptionForHR(hr);
            }
        }
        public Primitive Value
        {
            get
            {

                var hr = Native.ITcNvp_get_Value(GetHandle(), out Primitive pVal);
                if (hr != 0) Marshal.ThrowExceptionForHR(hr);
                return (pVal);
            }
            set
            {

                var hr = Native.ITcNvp_put_Value(GetHandle(), value);
                if (hr != 0) Marshal.ThrowExceptionForHR(hr);
            }
        }
        public ITcNvp Clone()
        {
            using var __handle__ = new SharedHandle();

            var hr = Native.ITcNvp_Clone(GetHandle(), out __handle__.Ptr);
            if (hr != 0) Marshal.ThrowExceptionForHR(hr);
            // When the SharedHandle converts to false, null is returned instead of a new wrapper.
            return (bool)__handle__ ? new TcNvp(__handle__.Ptr) : null;
        }
	}
}
