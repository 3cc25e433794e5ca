/*
 * Describes a native method. It exposes the name, comment, return type reference and return array
 * dimensions, plus parameter and local-variable collections, properties, the vtable index, IEC
 * declaration text, flags, return bit size and an XML rendering. Each member makes one Native call
 * with GetHandle() and turns a nonzero HRESULT into an exception through
 * Marshal.ThrowExceptionForHR. Strings are captured by callback and scalars come from out
 * parameters. Object results are wrapped from a temporary SharedHandle's Ptr, or are null when the
 * handle tests false. Nothing is cached; every read goes back to the native side.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Native interface encapsulation class for ITcMethod
    /// </summary>
    public class TcMethod : HandleOwner, ITcMethod
    {
        /// <summary>
        /// Constructor for class ITcMethod.
        /// </summary>
        internal TcMethod(IntPtr h) : base(h) { }

        /// <inheritdoc />
        public string Name
        {
            get
            {
                // Starts empty so the getter returns "" if the callback never fires. Each
                // invocation overwrites the previous string, and Ctx is unused.
                string __pName__ = "";
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pName__ = Str;
                    return 0;
                };
                int hr = Native.ITcMethod_get_Name(GetHandle(), Callback, IntPtr.Zero);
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
                // The using block disposes the SharedHandle only after TcLangTxt has been
                // constructed from its Ptr.
                using (SharedHandle __pComment__ = new SharedHandle())
                {
                    int hr = Native.ITcMethod_get_Comment(GetHandle(), out __pComment__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pComment__ ? new TcLangTxt(__pComment__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcTypeRef RetTypeRef
        {
            get
            {
                // RetTypeRef returns null when the SharedHandle tests false, so code reading the
                // return type has to check for null first.
                using (SharedHandle __pTypeRef__ = new SharedHandle())
                {
                    int hr = Native.ITcMethod_get_RetTypeRef(GetHandle(), out __pTypeRef__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pTypeRef__ ? new TcTypeRef(__pTypeRef__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcArrayInfoCollection RetArrayInfos
        {
            get
            {
                // Return array dimensions come back as a TcArrayInfoCollection. A null result
                // means the handle tested false.
                using (SharedHandle __pArrayInfos__ = new SharedHandle())
                {
                    int hr = Native.ITcMethod_get_RetArrayInfos(GetHandle(), out __pArrayInfos__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pArrayInfos__ ? new TcArrayInfoCollection(__pArrayInfos__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcMethodParamCollection Parameters
        {
            get
            {
                // Parameters and LocalParameters both produce a TcMethodParamCollection, but from
                // different exports: ITcMethod_get_Parameters and ITcMethod_get_LocalParameters.
                using (SharedHandle __pParameters__ = new SharedHandle())
                {
                    int hr = Native.ITcMethod_get_Parameters(GetHandle(), out __pParameters__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pParameters__ ? new TcMethodParamCollection(__pParameters__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcMethodParamCollection LocalParameters
        {
            get
            {
                using (SharedHandle __pLocalParameters__ = new SharedHandle())
                {
                    int hr = Native.ITcMethod_get_LocalParameters(GetHandle(), out __pLocalParameters__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pLocalParameters__ ? new TcMethodParamCollection(__pLocalParameters__.Ptr) : null;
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
                    int hr = Native.ITcMethod_get_Properties(GetHandle(), out __pProperties__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pProperties__ ? new TcPropertyCollection(__pProperties__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public int VTableIndex
        {
            get
            {
                // The index is returned as a signed int straight from the out parameter. This
                // wrapper does no range check on it.
                int hr = Native.ITcMethod_get_VTableIndex(GetHandle(), out int __pVTableIdx__);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pVTableIdx__;
            }
        }

        /// <inheritdoc />
        public string IecDeclaration
        {
            get
            {
                // The IEC declaration arrives as one string through the callback, like Name. This
                // wrapper does not parse it.
                string __pDecl__ = "";
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pDecl__ = Str;
                    return 0;
                };
                int hr = Native.ITcMethod_get_IecDeclaration(GetHandle(), Callback, IntPtr.Zero);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pDecl__;
            }
        }

        /// <inheritdoc />
        public TcMethodFlags Flags
        {
            get
            {
                // Flags arrive already typed as TcMethodFlags through the out parameter, so no
                // cast happens here. A positive success HRESULT does not throw.
                int hr = Native.ITcMethod_get_Flags(GetHandle(), out TcMethodFlags __pFlags__);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pFlags__;
            }
        }

        /// <inheritdoc />
        public uint GetRetBitSize(TcTarget Target = TcTarget.TC_TARGET_32)
        {
            // If Target is omitted, the size is queried for TcTarget.TC_TARGET_32. The result is a
            // uint, unlike the long sizes returned by GetBitSize on method parameters and
            // sub-items.
            int hr = Native.ITcMethod_GetRetBitSize(GetHandle(), Target, out uint __pBitSize__);
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);
            return __pBitSize__;
        }

        /// <inheritdoc />
        public string ToXmlString()
        {
            // Uses its own export, ITcMethod_ToXmlString, with the same capture pattern. An empty
            // string comes back if no string is delivered.
            string __pStr__ = "";
            Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
            {
                __pStr__ = Str;
                return 0;
            };
            int hr = Native.ITcMethod_ToXmlString(GetHandle(), Callback, IntPtr.Zero);
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);
            return __pStr__;
        }

    }

}
