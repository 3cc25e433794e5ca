/*
 * Wraps a native POU info handle, giving read and write access to its name, folder and type
 * reference and read access to its properties and lock state. Getters pull values through string
 * callbacks, out parameters or a SharedHandle, and setters push them back. Each accessor is one
 * native call checked with Marshal.ThrowExceptionForHR.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using Privalix.TwinCAT.TypeSystem.Interop;
    using System;
    using System.Runtime.InteropServices;
    using static Privalix.TwinCAT.TypeSystem.TcTypeSystem;

    public class TcPouInfo : HandleOwner, ITcPouInfo
    {
        internal TcPouInfo(IntPtr h) : base(h)
        {
        }

        public string Name

				{
            get
            {
                string __pName__ = "";
                Native.GetStringCallback __pNameCB__ = new Native.GetStringCallback((Ctx, Str) => { __pName__ = Str; return 0; });
                int __result__ = Native.ITcPouInfo_get_Name(GetHandle(), __pNameCB__, IntPtr.Zero);Marshal.ThrowExceptionForHR(__result__);
                return __pName__;
            }
            set
            {
                int __result__ = Native.ITcPouInfo_put_Name(GetHandle(), value);Marshal.ThrowExceptionForHR(__result__);
                
            }
        }

        public string Folder

				{
            get
            {
                // Same callback pattern as Name, applied to the folder string: whatever the
                // callback last delivers is returned, or the empty string if it never runs.
                string __pName__ = "";
                Native.GetStringCallback __pNameCB__ = new Native.GetStringCallback((Ctx, Str) => { __pName__ = Str; return 0; });
                int __result__ = Native.ITcPouInfo_get_Folder(GetHandle(), __pNameCB__, IntPtr.Zero);Marshal.ThrowExceptionForHR(__result__);
                return __pName__;
            }
            set
            {
                int __result__ = Native.ITcPouInfo_put_Folder(GetHandle(), value);Marshal.ThrowExceptionForHR(__result__);
                
            }
        }

        public ITcTypeRef TypeRef

				{
            get
            {
                using (SharedHandle __pTypeRef__ = new SharedHandle())
                {
                    int __result__ = Native.ITcPouInfo_get_TypeRef(GetHandle(), out __pTypeRef__.Ptr);Marshal.ThrowExceptionForHR(__result__);
                    return __pTypeRef__ ? new TcTypeRef(__pTypeRef__.Ptr) : null;
                }
            }
            set
            {
                // A null type reference is sent as a zero handle. Any other value is cast to
                // HandleOwner to reach its native handle, so an ITcTypeRef implementation not
                // derived from HandleOwner throws InvalidCastException.
                int __result__ = Native.ITcPouInfo_put_TypeRef(GetHandle(), value != null ? ((HandleOwner)value).GetHandle() : IntPtr.Zero);Marshal.ThrowExceptionForHR(__result__);
                
            }
        }

        public ITcPropertyCollection Properties

				{
            get
            {
                using (SharedHandle __pProperties__ = new SharedHandle())
                {
                    int __result__ = Native.ITcPouInfo_get_Properties(GetHandle(), out __pProperties__.Ptr);Marshal.ThrowExceptionForHR(__result__);
                    // A new TcPropertyCollection wraps each returned handle, so every read builds
                    // a fresh wrapper; null comes back when the SharedHandle tests false.
                    return __pProperties__ ? new TcPropertyCollection(__pProperties__.Ptr) : null;
                }
            }
        }

        public bool IsLocked
				{
            get
            {
                bool __pIsLocked__;
                int __result__ = Native.ITcPouInfo_get_IsLocked(GetHandle(), out __pIsLocked__);Marshal.ThrowExceptionForHR(__result__);
                return __pIsLocked__;
            }
        }
    }
}
