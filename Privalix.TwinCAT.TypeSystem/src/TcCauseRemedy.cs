/*
 * Wraps a native cause-and-remedy entry reached through the inherited handle, exposing an index
 * string and two language-text objects. Each getter passes GetHandle() to one Native export and
 * throws through Marshal.ThrowExceptionForHR on a nonzero HRESULT. It then builds its result from
 * what that export hands back.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Native interface encapsulation class for ITcCauseRemedy
    /// </summary>
    public class TcCauseRemedy : HandleOwner, ITcCauseRemedy
    {
        /// <summary>
        /// Constructor for class ITcCauseRemedy.
        /// </summary>
        internal TcCauseRemedy(IntPtr h) : base(h) { }

        /// <inheritdoc />
        public string Idx
        {
            get
            {
                // The string arrives through the callback, not as a return value. If the callback
                // never fires, the getter returns this empty string. A second invocation would
                // overwrite the first.
                string __pIdx__ = "";
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pIdx__ = Str;
                    return 0;
                };
                // Ctx is IntPtr.Zero because the lambda writes to the captured local and never
                // reads the context pointer.
                int hr = Native.ITcCauseRemedy_get_Idx(GetHandle(), Callback, IntPtr.Zero);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pIdx__;
            }
        }

        /// <inheritdoc />
        public ITcLangTxt Cause
        {
            get
            {
                // The using block disposes the temporary SharedHandle after the TcLangTxt has been
                // built from its Ptr. When the handle tests false, the getter returns null
                // instead.
                using (SharedHandle __pCause__ = new SharedHandle())
                {
                    int hr = Native.ITcCauseRemedy_get_Cause(GetHandle(), out __pCause__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pCause__ ? new TcLangTxt(__pCause__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcLangTxt Remedy
        {
            get
            {
                using (SharedHandle __pRemedy__ = new SharedHandle())
                {
                    int hr = Native.ITcCauseRemedy_get_Remedy(GetHandle(), out __pRemedy__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pRemedy__ ? new TcLangTxt(__pRemedy__.Ptr) : null;
                }
            }
        }

    }

}
