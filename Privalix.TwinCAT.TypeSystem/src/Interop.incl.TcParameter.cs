/*
 * Wraps a native parameter, a kind of ADS symbol. It carries a group name, flags, a Ptcid, a
 * context id, URL text and a lock state, plus setters for short name, display name, comment and
 * type reference, a property collection, an XML export and a default value. Each member is a
 * single Native call on the handle from GetHandle(). Nothing is cached, so two reads can differ if
 * the native object changes between them. Nonzero return codes go to Marshal.ThrowExceptionForHR,
 * which throws for failure codes and lets positive success codes through.
 */
using System;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem
{
    public class TcParameter : TcAdsSymbol, ITcParameter {
        internal TcParameter(IntPtr h) : base(h) { }
        public String Group {
            get {
                string __pName__ = "";
                // The lambda stores the text it receives in the local; if no callback happens, the
                // getter returns the empty string.
                Native.GetStringCallback __cb_pName__ = (_ctx, str) => { __pName__ = str; return 0; };
                Int32 res = Native.ITcParameter_get_Group(GetHandle(), __cb_pName__, IntPtr.Zero);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return __pName__;
            }
            set {
                // The value is passed to native code as given, without the null-to-empty mapping
                // that SetShortName applies.
                Int32 res = Native.ITcParameter_put_Group(GetHandle(), value);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
            }
        }
        public TcParamFlags Flags {
            get {
                TcParamFlags __pFlags__;
                Int32 res = Native.ITcParameter_get_Flags(GetHandle(), out __pFlags__);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return __pFlags__;
            }
            set {
                Int32 res = Native.ITcParameter_put_Flags(GetHandle(), value);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
            }
        }
        public UInt32 Ptcid {
            get {
                UInt32 pPtcid;
                Int32 res = Native.ITcParameter_get_Ptcid(GetHandle(), out pPtcid);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return pPtcid;
            }
            set {
                Int32 res = Native.ITcParameter_put_Ptcid(GetHandle(), value);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
            }
        }
        public UInt32 ContextId {
            get {
                UInt32 pCtxId;
                Int32 res = Native.ITcParameter_get_ContextId(GetHandle(), out pCtxId);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return pCtxId;
            }
            set {
                Int32 res = Native.ITcParameter_put_ContextId(GetHandle(), value);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
            }
        }
        public ITcLangTxt Url {
            get {
                using (SharedHandle __pVal__ = new SharedHandle()) {
                    Int32 res = Native.ITcParameter_get_Url(GetHandle(), out __pVal__.Ptr);
                    if (res != 0) Marshal.ThrowExceptionForHR(res);
                    // The URL comes back as a handle wrapped in a new TcLangTxt, or as null when
                    // the SharedHandle converts to false.
                    return (bool)__pVal__ ? new TcLangTxt(__pVal__.Ptr) : null;
                }
            }
            set {
                // Setting null sends IntPtr.Zero; any other value must be a HandleOwner, or the
                // cast throws InvalidCastException.
                Int32 res = Native.ITcParameter_put_Url(GetHandle(), (value != null ? ((HandleOwner)value).GetHandle() : IntPtr.Zero));
                if (res != 0) Marshal.ThrowExceptionForHR(res);
            }
        }
        public bool IsLocked {
            get {
                bool IsLocked;
                Int32 res = Native.ITcParameter_get_IsLocked(GetHandle(), out IsLocked);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return IsLocked;
            }
        }
        public void SetShortName(String Name) {
            // A null name is sent as an empty string.
            Int32 res = Native.ITcParameter_SetShortName(GetHandle(), Name ?? "");
            if (res != 0) Marshal.ThrowExceptionForHR(res);
        }
        public void SetDisplayName(ITcLangTxt pDisplay) {
            Int32 res = Native.ITcParameter_SetDisplayName(GetHandle(), (pDisplay != null ? ((HandleOwner)pDisplay).GetHandle() : IntPtr.Zero));
            if (res != 0) Marshal.ThrowExceptionForHR(res);
        }
        public void SetComment(ITcLangTxt pComment) {
            Int32 res = Native.ITcParameter_SetComment(GetHandle(), (pComment != null ? ((HandleOwner)pComment).GetHandle() : IntPtr.Zero));
            if (res != 0) Marshal.ThrowExceptionForHR(res);
        }
        /// <summary>
        /// Write-only; the type reference is not read back through this class.
        /// </summary>
        public ITcTypeRef TypeRef {
            set {
                Int32 res = Native.ITcParameter_put_TypeRef(GetHandle(), (value != null ? ((HandleOwner)value).GetHandle() : IntPtr.Zero));
                if (res != 0) Marshal.ThrowExceptionForHR(res);
            }
        }
        public ITcModulePropertyCollection ParameterProperties {
            get {
                using (SharedHandle __pVal__ = new SharedHandle()) {
                    Int32 res = Native.ITcParameter_get_ParameterProperties(GetHandle(), out __pVal__.Ptr);
                    if (res != 0) Marshal.ThrowExceptionForHR(res);
                    return (bool)__pVal__ ? new TcModulePropertyCollection(__pVal__.Ptr) : null;
                }
            }
        }
        public String ToXmlString() {
            string __pXmlStr__ = "";
            Native.GetStringCallback __cb_pXmlStr__ = (_ctx, str) => { __pXmlStr__ = str; return 0; };
            // Same callback pattern as Group: the XML text lands in the local, which stays empty
            // if nothing is delivered.
            Int32 res = Native.ITcParameter_ToXmlString(GetHandle(), __cb_pXmlStr__, IntPtr.Zero);
            if (res != 0) Marshal.ThrowExceptionForHR(res);
            return __pXmlStr__;
        }
        public ITcDefault ParameterDefault {
            get {
                using (SharedHandle __pVal__ = new SharedHandle()) {
                    Int32 res = Native.ITcParameter_get_ParameterDefault(GetHandle(), out __pVal__.Ptr);
                    if (res != 0) Marshal.ThrowExceptionForHR(res);
                    // Each read builds a new TcDefault wrapper around the returned pointer, or
                    // returns null when the SharedHandle converts to false.
                    return (bool)__pVal__ ? new TcDefault(__pVal__.Ptr) : null;
                }
            }
        }
    }
}
