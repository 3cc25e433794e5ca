/*
 * Wraps a native interface description: its GUID, a type reference, a list of context ids, an XML
 * form that can be read and written, a code-generation switch, a lock flag, a derivation test
 * against another GUID and an XML export. Each getter and setter makes one Native call on the
 * handle. Strings come back through a callback, object results come back as a pointer that is
 * wrapped only when one was returned, and the context ids use a size-then-fill pair of calls. Any
 * nonzero return code goes to Marshal.ThrowExceptionForHR.
 */
using System;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem
{
    public class TcInterface : HandleOwner, ITcInterface {
        internal TcInterface(IntPtr h) : base(h) { }
        public Guid Iid {
            get {
                Guid Iid;
                Int32 res = Native.ITcInterface_get_Iid(GetHandle(), out Iid);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return Iid;
            }
        }
        public ITcTypeRef TypeRef {
            get {
                using (SharedHandle __pVal__ = new SharedHandle()) {
                    Int32 res = Native.ITcInterface_get_TypeRef(GetHandle(), out __pVal__.Ptr);
                    if (res != 0) Marshal.ThrowExceptionForHR(res);
                    // When the SharedHandle converts to false, the getter returns null instead of
                    // a TcTypeRef.
                    return (bool)__pVal__ ? new TcTypeRef(__pVal__.Ptr) : null;
                }
            }
            set {
                // The assigned value must be a HandleOwner; null is sent as IntPtr.Zero.
                Int32 res = Native.ITcInterface_put_TypeRef(GetHandle(), (value != null ? ((HandleOwner)value).GetHandle() : IntPtr.Zero));
                if (res != 0) Marshal.ThrowExceptionForHR(res);
            }
        }
        public UInt32[] ContextIds {
            get {
                IntPtr pPtcIds__Ptr = IntPtr.Zero;
                try {
                    Int32 NCtxIds = 0;
                    // The first call, with a null buffer, is read only for the count it leaves in
                    // NCtxIds.
                    Int32 res = Native.ITcInterface_get_ContextIds(GetHandle(), pPtcIds__Ptr, ref NCtxIds);
                    if (res != 0) Marshal.ThrowExceptionForHR(res);
                    // Sized with Int32, which has the same four-byte width as the UInt32 elements
                    // copied out, so 5 ids take 20 bytes.
                    pPtcIds__Ptr = Marshal.AllocHGlobal(NCtxIds * Marshal.SizeOf<Int32>());
                    res = Native.ITcInterface_get_ContextIds(GetHandle(), pPtcIds__Ptr, ref NCtxIds);
                    if (res != 0) Marshal.ThrowExceptionForHR(res);
                    UInt32[] pPtcIds__ = new UInt32[NCtxIds];
                    int byteLen = NCtxIds * Marshal.SizeOf<UInt32>();
                    byte[] bytes = new byte[byteLen];
                    Marshal.Copy(pPtcIds__Ptr, bytes, 0, byteLen);
                    // Reinterprets the copied bytes as UInt32 values; a count of zero yields an
                    // empty array.
                    System.Buffer.BlockCopy(bytes, 0, pPtcIds__, 0, byteLen);
                    return pPtcIds__;
                }
                finally {
                    Marshal.FreeHGlobal(pPtcIds__Ptr);
                }
            }
            set {
                // The array and its Length go to native code in one call; value.Length is
                // evaluated before the call, so assigning null throws NullReferenceException.
                Int32 res = Native.ITcInterface_put_ContextIds(GetHandle(), value, value.Length);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
            }
        }
        public String Xml {
            get {
                string __pXml__ = "";
                // The XML text arrives through this callback; if native code never calls it, the
                // empty string is returned.
                Native.GetStringCallback __cb_pXml__ = (_ctx, str) => { __pXml__ = str; return 0; };
                Int32 res = Native.ITcInterface_get_Xml(GetHandle(), __cb_pXml__, IntPtr.Zero);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return __pXml__;
            }
            set {
                Int32 res = Native.ITcInterface_put_Xml(GetHandle(), value);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
            }
        }
        public bool DisableCodeGen {
            get {
                bool __pCodeGen__;
                Int32 res = Native.ITcInterface_get_DisableCodeGen(GetHandle(), out __pCodeGen__);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return __pCodeGen__;
            }
            set {
                Int32 res = Native.ITcInterface_put_DisableCodeGen(GetHandle(), value);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
            }
        }
        public bool IsLocked {
            get {
                bool IsLocked;
                Int32 res = Native.ITcInterface_get_IsLocked(GetHandle(), out IsLocked);
                if (res != 0) Marshal.ThrowExceptionForHR(res);
                return IsLocked;
            }
        }
        /// <summary>
        /// The native answer for the given GUID arrives in the out flag.
        /// </summary>
        public bool DerivesFromInterface(Guid Iid) {
            bool bDerives;
            Int32 res = Native.ITcInterface_DerivesFromInterface(GetHandle(), Iid, out bDerives);
            if (res != 0) Marshal.ThrowExceptionForHR(res);
            return bDerives;
        }
        public String ToXmlString() {
            string __pStr__ = "";
            Native.GetStringCallback __cb_pStr__ = (_ctx, str) => { __pStr__ = str; return 0; };
            Int32 res = Native.ITcInterface_ToXmlString(GetHandle(), __cb_pStr__, IntPtr.Zero);
            if (res != 0) Marshal.ThrowExceptionForHR(res);
            return __pStr__;
        }
    }
}
