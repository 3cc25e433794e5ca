/*
 * Adds what a symbol in a data area carries to the ADS symbol wrapper: flags and a Ptcid that can
 * be read and written, a per-target bit offset, a lock state, setters for name, display name,
 * comment and type reference, and a property collection. Each member maps to one Native export on
 * the handle, and a nonzero return code is passed to Marshal.ThrowExceptionForHR. Arguments typed
 * as interfaces are sent as the handle of their HandleOwner object, with null sent as IntPtr.Zero.
 */
using System;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem
{
    public class TcDataAreaSymbol : TcAdsSymbol, ITcDataAreaSymbol {
        internal TcDataAreaSymbol(IntPtr h) : base(h) { }
        public TcDataAreaSymbolFlags Flags {
            get {
                TcDataAreaSymbolFlags __pFlags__;
                Int32 res = Native.ITcDataAreaSymbol_get_Flags(GetHandle(), out __pFlags__);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return __pFlags__;
            }
            set {
                Int32 res = Native.ITcDataAreaSymbol_put_Flags(GetHandle(), value);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
            }
        }
        public UInt32 Ptcid {
            get {
                UInt32 pPtcid;
                Int32 res = Native.ITcDataAreaSymbol_get_Ptcid(GetHandle(), out pPtcid);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return pPtcid;
            }
            set {
                Int32 res = Native.ITcDataAreaSymbol_put_Ptcid(GetHandle(), value);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
            }
        }
        public Int64 GetBitOffSet(TcTarget Target) {
            Int64 bitoffs_;
            Int32 res = Native.ITcDataAreaSymbol_GetBitOffSet(GetHandle(), Target, out bitoffs_);
            if (res != 0) Marshal.ThrowExceptionForHR(res);
            return bitoffs_;
        }
        public bool IsLocked {
            get {
                bool IsLocked;
                Int32 res = Native.ITcDataAreaSymbol_get_IsLocked(GetHandle(), out IsLocked);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return IsLocked;
            }
        }
        public void SetShortName(String Name) {
            // A null name is sent as an empty string rather than as null.
            Int32 res = Native.ITcDataAreaSymbol_SetShortName(GetHandle(), Name ?? "");
            if (res != 0) Marshal.ThrowExceptionForHR(res);
        }
        public void SetDisplayName(ITcLangTxt pDisplay) {
            // The argument must be a HandleOwner, such as a wrapper from this library; any other
            // ITcLangTxt implementation makes the cast throw InvalidCastException.
            Int32 res = Native.ITcDataAreaSymbol_SetDisplayName(GetHandle(), (pDisplay != null ? ((HandleOwner)pDisplay).GetHandle() : IntPtr.Zero));
            if (res != 0) Marshal.ThrowExceptionForHR(res);
        }
        public void SetComment(ITcLangTxt pComment) {
            Int32 res = Native.ITcDataAreaSymbol_SetComment(GetHandle(), (pComment != null ? ((HandleOwner)pComment).GetHandle() : IntPtr.Zero));
            if (res != 0) Marshal.ThrowExceptionForHR(res);
        }
        /// <summary>
        /// Write-only: the type reference can be set here but is not read back through this
        /// wrapper.
        /// </summary>
        public ITcTypeRef TypeRef {
            set {
                Int32 res = Native.ITcDataAreaSymbol_put_TypeRef(GetHandle(), (value != null ? ((HandleOwner)value).GetHandle() : IntPtr.Zero));
                if (res != 0) Marshal.ThrowExceptionForHR(res);
            }
        }
        public ITcModulePropertyCollection DataAreaSymbolProperties {
            get {
                using (SharedHandle __pVal__ = new SharedHandle()) {
                    Int32 res = Native.ITcDataAreaSymbol_get_DataAreaSymbolProperties(GetHandle(), out __pVal__.Ptr);
                    if (res != 0) Marshal.ThrowExceptionForHR(res);
                    // A new TcModulePropertyCollection wraps the returned pointer only when the
                    // SharedHandle converts to true; otherwise the getter returns null.
                    return (bool)__pVal__ ? new TcModulePropertyCollection(__pVal__.Ptr) : null;
                }
            }
        }
    }
}
