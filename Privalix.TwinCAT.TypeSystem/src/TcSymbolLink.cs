/*
 * Wraps a native symbol-link handle with read and write access to its name, link name and
 * TcSymbolLinkData value and read access to its lock flag. Each accessor is one native call on the
 * base-class handle whose failing HRESULT is thrown as an exception.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using Privalix.TwinCAT.TypeSystem.Interop;
    using System;
    using System.Runtime.InteropServices;
    using static Privalix.TwinCAT.TypeSystem.TcTypeSystem;

    public class TcSymbolLink : HandleOwner, ITcSymbolLink
    {
        internal TcSymbolLink(IntPtr h) : base(h)
        {
        }

        public string Name

				{
            get
            {
                string __pName__ = "";
                // The native getter reports the string through this callback, which overwrites the
                // captured local. The empty initial value is returned if the callback never runs.
                Native.GetStringCallback __pNameCB__ = new Native.GetStringCallback((Ctx, Str) => { __pName__ = Str; return 0; });
                int __result__ = Native.ITcSymbolLink_get_Name(GetHandle(), __pNameCB__, IntPtr.Zero);Marshal.ThrowExceptionForHR(__result__);
                return __pName__;
            }
            set
            {
                int __result__ = Native.ITcSymbolLink_put_Name(GetHandle(), value);Marshal.ThrowExceptionForHR(__result__);
                
            }
        }

        public string LinkName

				{
            get
            {
                string __pName__ = "";
                Native.GetStringCallback __pNameCB__ = new Native.GetStringCallback((Ctx, Str) => { __pName__ = Str; return 0; });
                int __result__ = Native.ITcSymbolLink_get_LinkName(GetHandle(), __pNameCB__, IntPtr.Zero);Marshal.ThrowExceptionForHR(__result__);
                return __pName__;
            }
            set
            {
                int __result__ = Native.ITcSymbolLink_put_LinkName(GetHandle(), value);Marshal.ThrowExceptionForHR(__result__);
                
            }
        }

        public TcSymbolLinkData Data

				{
            get
            {
                TcSymbolLinkData __pData__;
                int __result__ = Native.ITcSymbolLink_get_Data(GetHandle(), out __pData__);Marshal.ThrowExceptionForHR(__result__);
                return __pData__;
            }
            set
            {
                // The setter sends the whole TcSymbolLinkData in one call, while Name and LinkName
                // are set separately through their own native functions.
                int __result__ = Native.ITcSymbolLink_put_Data(GetHandle(), value);Marshal.ThrowExceptionForHR(__result__);
                
            }
        }

        public bool IsLocked
				{
            get
            {
                bool __pIsLocked__;
                int __result__ = Native.ITcSymbolLink_get_IsLocked(GetHandle(), out __pIsLocked__);Marshal.ThrowExceptionForHR(__result__);
                return __pIsLocked__;
            }
        }
    }
}
