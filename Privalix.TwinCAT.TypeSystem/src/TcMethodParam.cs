/*
 * Reads one method parameter from a native object. It exposes the name, comment, type reference,
 * array dimensions, default value, properties, flags, an RPC length string, an optional marker, a
 * bit size and an XML rendering. Each member passes GetHandle() to one Native export and throws
 * through Marshal.ThrowExceptionForHR on a nonzero result. Object members wrap the Ptr of a
 * temporary SharedHandle in a new TcLangTxt, TcTypeRef, TcArrayInfoCollection, TcDefault or
 * TcPropertyCollection, or return null when the handle tests false.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Native interface encapsulation class for ITcMethodParam
    /// </summary>
    public class TcMethodParam : HandleOwner, ITcMethodParam
    {
        /// <summary>
        /// Constructor for class ITcMethodParam.
        /// </summary>
        internal TcMethodParam(IntPtr h) : base(h) { }

        /// <inheritdoc />
        public string Name
        {
            get
            {
                // Returns "" if the callback never runs, and later invocations overwrite earlier
                // ones. Ctx is passed as IntPtr.Zero and the lambda ignores it.
                string __pName__ = "";
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pName__ = Str;
                    return 0;
                };
                int hr = Native.ITcMethodParam_get_Name(GetHandle(), Callback, IntPtr.Zero);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pName__;
            }
        }

        /// <inheritdoc />
        public ITcLangTxt Comment
        {
            get
            {
                // The using block disposes the SharedHandle after the TcLangTxt has been built
                // from its Ptr, so the wrapper is created before that disposal.
                using (SharedHandle __pComment__ = new SharedHandle())
                {
                    int hr = Native.ITcMethodParam_get_Comment(GetHandle(), out __pComment__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pComment__ ? new TcLangTxt(__pComment__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcTypeRef TypeRef
        {
            get
            {
                using (SharedHandle __pTypeRef__ = new SharedHandle())
                {
                    int hr = Native.ITcMethodParam_get_TypeRef(GetHandle(), out __pTypeRef__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pTypeRef__ ? new TcTypeRef(__pTypeRef__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcArrayInfoCollection ArrayInfos
        {
            get
            {
                using (SharedHandle __pArrayInfos__ = new SharedHandle())
                {
                    // Array dimensions come back as a collection. A null result means the handle
                    // tested false, not that an error occurred, since errors throw above.
                    int hr = Native.ITcMethodParam_get_ArrayInfos(GetHandle(), out __pArrayInfos__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pArrayInfos__ ? new TcArrayInfoCollection(__pArrayInfos__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcDefault Default
        {
            get
            {
                // Default yields a TcDefault, whose Data, Min, Max and Category getters describe
                // the value. It is null when the handle tests false.
                using (SharedHandle __pDefault__ = new SharedHandle())
                {
                    int hr = Native.ITcMethodParam_get_Default(GetHandle(), out __pDefault__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pDefault__ ? new TcDefault(__pDefault__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcPropertyCollection Properties
        {
            get
            {
                using (SharedHandle __pProperties__ = new SharedHandle())
                {
                    int hr = Native.ITcMethodParam_get_Properties(GetHandle(), out __pProperties__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pProperties__ ? new TcPropertyCollection(__pProperties__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public TcMethodParamFlags Flags
        {
            get
            {
                // Positive success codes pass the hr != 0 test without ThrowExceptionForHR
                // throwing, so the flags read are still returned.
                int hr = Native.ITcMethodParam_get_Flags(GetHandle(), out TcMethodParamFlags __pFlags__);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pFlags__;
            }
        }

        /// <inheritdoc />
        public string RpcLength
        {
            get
            {
                // RpcLength is returned as a string exactly as delivered; it is not converted to a
                // number here.
                string __pStr__ = "";
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pStr__ = Str;
                    return 0;
                };
                int hr = Native.ITcMethodParam_get_RpcLength(GetHandle(), Callback, IntPtr.Zero);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pStr__;
            }
        }

        /// <inheritdoc />
        public uint Optional
        {
            get
            {
                // Optional is a uint taken straight from the out parameter. This wrapper does not
                // map it to a bool.
                int hr = Native.ITcMethodParam_get_Optional(GetHandle(), out uint __pOptional__);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pOptional__;
            }
        }

        /// <inheritdoc />
        public long GetBitSize(TcTarget Target = TcTarget.TC_TARGET_32)
        {
            // Without an argument the size is for TcTarget.TC_TARGET_32. The long result comes
            // back through the out parameter.
            int hr = Native.ITcMethodParam_GetBitSize(GetHandle(), Target, out long __pBitSize__);
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);
            return __pBitSize__;
        }

        /// <inheritdoc />
        public string ToXmlString()
        {
            // Calls ITcMethodParam_ToXmlString and returns the last string the callback received,
            // or "" if none arrived.
            string __pStr__ = "";
            Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
            {
                __pStr__ = Str;
                return 0;
            };
            int hr = Native.ITcMethodParam_ToXmlString(GetHandle(), Callback, IntPtr.Zero);
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);
            return __pStr__;
        }

    }

}
