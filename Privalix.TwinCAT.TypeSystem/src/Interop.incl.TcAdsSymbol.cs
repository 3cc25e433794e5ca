/*
 * Wraps a native ADS symbol handle and exposes its network id (as bytes and as text), port, index
 * group, index offset, ADS name and read-only flag as properties. Every getter makes a Native call
 * with the handle from GetHandle() and passes a nonzero return code to
 * Marshal.ThrowExceptionForHR. That method throws only for failure codes, so a positive nonzero
 * result falls through and the out value is returned. Nothing is cached on the managed side, so
 * each read asks the native object again.
 */
using System;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem
{
    public class TcAdsSymbol : TcSymbol, ITcAdsSymbol {
        /// <summary>
        /// The constructor is internal, so wrappers are created only inside this assembly, around a
        /// handle obtained from native code.
        /// </summary>
        internal TcAdsSymbol(IntPtr h) : base(h) { }
        public Byte[] NetId {
            get {
                IntPtr NetIdPtr = IntPtr.Zero;
                try {
                    Int32 nElm = 0;
                    // The first call passes a null buffer and is read only for the element count
                    // it leaves in nElm.
                    Int32 res = Native.ITcAdsSymbol_get_NetId(GetHandle(), NetIdPtr, ref nElm);
                    if (res != 0) Marshal.ThrowExceptionForHR(res);
                    // Reserves four bytes per reported element: for nElm = 6 that is 24 bytes, of
                    // which the copy below takes the first 6.
                    NetIdPtr = Marshal.AllocHGlobal(nElm * Marshal.SizeOf<Int32>());
                    res = Native.ITcAdsSymbol_get_NetId(GetHandle(), NetIdPtr, ref nElm);
                    if (res != 0) Marshal.ThrowExceptionForHR(res);
                    Byte[] NetId = new Byte[nElm];
                    Marshal.Copy(NetIdPtr, NetId, 0, nElm);
                    return NetId;
                }
                finally {
                    // Runs on success and when a call throws; if the first call failed, the
                    // pointer is still IntPtr.Zero, which FreeHGlobal ignores.
                    Marshal.FreeHGlobal(NetIdPtr);
                }
            }
        }
        public String NetIdStr {
            get {
                string __pNetIdStr__ = "";
                // The native call hands the text back through this callback rather than a return
                // value; if it never calls back, the property yields the empty string set above.
                Native.GetStringCallback __cb_pNetIdStr__ = (_ctx, str) => { __pNetIdStr__ = str; return 0; };
                Int32 res = Native.ITcAdsSymbol_get_NetIdStr(GetHandle(), __cb_pNetIdStr__, IntPtr.Zero);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return __pNetIdStr__;
            }
        }
        public UInt16 Port {
            get {
                UInt16 Port;
                Int32 res = Native.ITcAdsSymbol_get_Port(GetHandle(), out Port);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return Port;
            }
        }
        public UInt32 IndexGroup {
            get {
                UInt32 IndexGroup;
                Int32 res = Native.ITcAdsSymbol_get_IndexGroup(GetHandle(), out IndexGroup);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return IndexGroup;
            }
        }
        public UInt32 IndexOffset {
            get {
                UInt32 IndexOffset;
                Int32 res = Native.ITcAdsSymbol_get_IndexOffset(GetHandle(), out IndexOffset);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return IndexOffset;
            }
        }
        public String AdsSymbolName {
            get {
                string __pName__ = "";
                Native.GetStringCallback __cb_pName__ = (_ctx, str) => { __pName__ = str; return 0; };
                Int32 res = Native.ITcAdsSymbol_get_AdsSymbolName(GetHandle(), __cb_pName__, IntPtr.Zero);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return __pName__;
            }
        }
        public bool IsReadOnly {
            get {
                bool IsReadOnly;
                Int32 res = Native.ITcAdsSymbol_get_IsReadOnly(GetHandle(), out IsReadOnly);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return IsReadOnly;
            }
        }
    }
}
