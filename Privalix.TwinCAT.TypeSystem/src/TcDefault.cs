/*
 * Reads a default-value description from a native object: a value type, name, data, min and max
 * strings, a list of category strings, a nested collection of sub-defaults and an XML rendering.
 * Every member is read-only and makes one Native call with GetHandle(), turning a nonzero HRESULT
 * into an exception via Marshal.ThrowExceptionForHR. Single strings come back through a callback
 * that overwrites a captured local. Category instead appends every string it receives to a list.
 * Nothing is cached, so each read goes back to the native side.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Native interface encapsulation class for ITcDefault
    /// </summary>
    public class TcDefault : HandleOwner, ITcDefault
    {
        /// <summary>
        /// Constructor for class ITcDefault.
        /// </summary>
        internal TcDefault(IntPtr h) : base(h) { }

        /// <inheritdoc />
        public TcDefaultValueType ValueType
        {
            get
            {
                // The enum value comes straight back through the out parameter. A positive success
                // code such as 1 is nonzero, but ThrowExceptionForHR does not throw for it, so the
                // value is still returned.
                int hr = Native.ITcDefault_get_ValueType(GetHandle(), out TcDefaultValueType __pValueValue__);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pValueValue__;
            }
        }

        /// <inheritdoc />
        public string Name
        {
            get
            {
                // Starts empty so the getter returns "" rather than null if the callback is never
                // invoked. The lambda ignores Ctx, which is passed as IntPtr.Zero.
                string __pName__ = "";
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pName__ = Str;
                    return 0;
                };
                int hr = Native.ITcDefault_get_Name(GetHandle(), Callback, IntPtr.Zero);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pName__;
            }
        }

        /// <inheritdoc />
        public string Data
        {
            get
            {
                string __pData__ = "";
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pData__ = Str;
                    return 0;
                };
                int hr = Native.ITcDefault_get_Data(GetHandle(), Callback, IntPtr.Zero);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pData__;
            }
        }

        /// <inheritdoc />
        public string Min
        {
            get
            {
                string __pMin__ = "";
                // Min and Max come back as strings exactly as delivered. This wrapper does not
                // parse them or compare them with Data.
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pMin__ = Str;
                    return 0;
                };
                int hr = Native.ITcDefault_get_Min(GetHandle(), Callback, IntPtr.Zero);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pMin__;
            }
        }

        /// <inheritdoc />
        public string Max
        {
            get
            {
                string __pMax__ = "";
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pMax__ = Str;
                    return 0;
                };
                int hr = Native.ITcDefault_get_Max(GetHandle(), Callback, IntPtr.Zero);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pMax__;
            }
        }

        /// <inheritdoc />
        public string[] Category
        {
            get
            {
                GCHandle Handle = new GCHandle();
                try
                {
                    List<string> __pCategory__ = new List<string>();
                    // GCHandle.Alloc keeps the list reachable and yields an IntPtr that the native
                    // call receives as Ctx, so the callback can find the list again.
                    Handle = GCHandle.Alloc(__pCategory__);
                    Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                    {
                        // Recovers the list from Ctx rather than from a capture and appends each
                        // delivered string in order. For example, callbacks with "A", "B" and "C"
                        // produce a three-element array in that order. No callbacks produce an
                        // empty array.
                        List<string> TempItem = (List<string>)GCHandle.FromIntPtr(Ctx).Target;
                        TempItem.Add(Str);
                        return 0;
                    };
                    int hr = Native.ITcDefault_get_Category(GetHandle(), Callback, GCHandle.ToIntPtr(Handle));
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pCategory__.ToArray();
                }
                finally
                {
                    // Runs on both the success and the exception path, so the list is not left
                    // held by a GCHandle after the getter returns.
                    Handle.Free();
                }
            }
        }

        /// <inheritdoc />
        public ITcDefaultCollection SubItems
        {
            get
            {
                using (SharedHandle __pSubItems__ = new SharedHandle())
                {
                    int hr = Native.ITcDefault_get_SubItems(GetHandle(), out __pSubItems__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    // The temporary SharedHandle is disposed at the end of the using block, after
                    // TcDefaultCollection has been built from its Ptr. A handle that tests false
                    // gives null.
                    return __pSubItems__ ? new TcDefaultCollection(__pSubItems__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public string ToXmlString()
        {
            // Uses its own export, ITcDefault_ToXmlString, with the same capture pattern. The
            // result is the last string the callback received, or "" if none arrived.
            string __pStr__ = "";
            Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
            {
                __pStr__ = Str;
                return 0;
            };
            int hr = Native.ITcDefault_ToXmlString(GetHandle(), Callback, IntPtr.Zero);
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);
            return __pStr__;
        }

    }

}
