/*
 * Extends TcType with two getters for a native TML type. LibraryFolder receives its text through a
 * callback, and Licenses wraps the returned collection handle or yields null when there is none.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcTmlType : TcType, ITcTmlType
    {
        internal TcTmlType(IntPtr h) : base(h) { }

        public string LibraryFolder
        {
            get
            {
                string __pStr__ = "";
                // The lambda keeps only the last string it receives and ignores Ctx, since
                // IntPtr.Zero is passed. If the native side never calls it, the getter returns "".
                var success = Native.ITcTmlType_get_LibraryFolder(GetHandle(), (Ctx, Str) => { __pStr__ = Str; return 0; }, IntPtr.Zero);
                if (success != 0)
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
                return __pStr__;
            }
        }

        public ITcTmlLicenceCollection Licenses
        {
            get
            {
                using SharedHandle __ret__ = new SharedHandle();
                var success = Native.ITcTmlType_get_Licenses(GetHandle(), out __ret__.Ptr);
                if (success != 0)
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
                return ((bool)__ret__ ? new TcTmlLicenceCollection(__ret__.Ptr) : null);
            }
        }
    }
}
