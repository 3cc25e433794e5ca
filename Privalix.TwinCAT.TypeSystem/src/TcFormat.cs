/*
 * Wraps a native format object behind a handle and exposes its name, preview, printf string and
 * parameter list. Each member passes the handle from GetHandle to a Native function and turns a
 * nonzero result into an exception through Marshal.ThrowExceptionForHR. Single strings come back
 * through a callback that stores what it receives in a captured local. Lists come back through a
 * callback that appends each string to a List reached through a GCHandle passed as the context
 * pointer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcFormat
        : HandleOwner
        , ITcFormat
    {
        internal TcFormat(IntPtr h) : base(h) { }

        public string Name
        {
            get
            {
                // Starts empty, so a successful call that never invokes the callback returns ""
                // rather than null.
                var __pName__ = "";
                var c = new Native.GetStringCallback((Ctx, Str) =>
                {
                    __pName__ = Str;
                    return 0;
                });

                var result = Native.ITcFormat_get_Name(GetHandle(), c, System.IntPtr.Zero);
                // ThrowExceptionForHR throws only for negative failure codes, so a positive
                // success code falls through and the captured string is returned.
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pName__;
            }
        }

        public string Preview
        {
            get
            {
                var __pPreview__ = "";
                var c = new Native.GetStringCallback((Ctx, Str) =>
                {
                    __pPreview__ = Str;
                    return 0;
                });

                var result = Native.ITcFormat_get_Preview(GetHandle(), c, System.IntPtr.Zero);
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return __pPreview__;
            }
        }

        public string GetPrintf(TcTarget Target)
        {
            var __pPrintf__ = "";
            var c = new Native.GetStringCallback((Ctx, Str) =>
            {
                __pPrintf__ = Str;
                return 0;
            });

            var result = Native.ITcFormat_GetPrintf(GetHandle(), Target, c, System.IntPtr.Zero);
            if (result != 0) { Marshal.ThrowExceptionForHR(result); }

            return __pPrintf__;
        }

        public string[] GetParameters(TcTarget Target)
        {
            GCHandle __pParameters__ = default;
            try
            {
                var list = new List<string>();
                // The GCHandle keeps the list alive and gives it an IntPtr that the native side
                // hands back as Ctx on every callback.
                __pParameters__ = GCHandle.Alloc(list);
                // Each invocation looks the list up from Ctx and appends to it, so strings
                // reported as "x" then "y" come back as ["x","y"], in call order.
                var c = new Native.GetStringCallback((Ctx, Str) =>
                {
                    ((List<string>)GCHandle.FromIntPtr(Ctx).Target).Add(Str);
                    return 0;
                });

                var result = Native.ITcFormat_GetParameters(GetHandle(), Target, c, GCHandle.ToIntPtr(__pParameters__));
                if (result != 0) { Marshal.ThrowExceptionForHR(result); }

                return list.ToArray();
            }
            finally
            {
                // Freed in finally so the handle is released even when the native call fails and
                // an exception is thrown.
                __pParameters__.Free();
            }
        }
    }
}
