using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Interface ITcLangTxt.
    /// Implements the <see cref="Privalix.TwinCAT.TypeSystem.HandleOwner" />
    /// Implements the <see cref="Privalix.TwinCAT.TypeSystem.ITcLangTxt" />
    /// </summary>
    /// <seealso cref="Privalix.TwinCAT.TypeSystem.HandleOwner" />
    /// <seealso cref="Privalix.TwinCAT.TypeSystem.ITcLangTxt" />
    public class TcLangTxt : HandleOwner, ITcLangTxt
    {
        /// <summary>
        /// A multi-language text owned through its native handle.
        /// </summary>
        internal TcLangTxt(IntPtr h) : base(h) { }

        /// <summary>
        /// Gets the default language text.
        /// </summary>
        /// <value>A <see cref="System.String" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public string Text
        {
            get
            {
                var __pText__ = "";
                // Keeps only the last string passed to the callback. If the native side never
                // calls it, "" is returned.
                Native.GetStringCallback __pTextDelegate__ = (IntPtr Ctx, string Str) => { __pText__ = Str; return 0; };
                var hr = Native.ITcLangTxt_get_Text(GetHandle(), __pTextDelegate__, IntPtr.Zero);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pText__;
            }
        }

        /// <summary>
        /// Gets the translated text array of language id specific text strings.
        /// </summary>
        /// <value>A <see cref="System.String" /> array representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public string[] Translations
        {
            get
            {
                // A default GCHandle is created first so finally can always call Free, even when
                // Alloc was never reached.
                GCHandle Ctx0 = new GCHandle();
                try
                {
                    var __pTrans__ = new List<string>();
                    // The list is reached through a GCHandle, not by capture, so the callback
                    // finds it via the context pointer passed to native code.
                    Ctx0 = GCHandle.Alloc(__pTrans__);
                    // Called once for each translation; the order of the array follows the order
                    // of the calls.
                    Native.GetStringCallback __pTransDelegate__ = (IntPtr Ctx, string Str) => { ((List<string>)GCHandle.FromIntPtr(Ctx).Target).Add(Str); return 0; };
                    var hr = Native.ITcLangTxt_get_Translations(GetHandle(), __pTransDelegate__, GCHandle.ToIntPtr(Ctx0));
                    if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                    return __pTrans__.ToArray();
                }
                finally { Ctx0.Free(); }
            }
        }

        /// <summary>
        /// Gets a copy of the language IDs for which the multi language text (including the default language) is available. The first LCid
        /// <para> is always the one of the first translation which is always the language text the object exposes via get_Text().</para>
        /// </summary>
        /// <value>A <see cref="System.UInt32" /> array representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public uint[] TranslationsLcIds
        {
            get
            {
                // Starts as Zero so that FreeHGlobal in finally has nothing to release if the
                // first call throws.
                IntPtr __ppLcIds__ = IntPtr.Zero;
                try
                {
                    var LcIdSz1 = 0;
                    // First call with a null buffer queries only the count, which is written to
                    // LcIdSz1.
                    var hr = Native.ITcLangTxt_get_TranslationsLcIds(GetHandle(), __ppLcIds__, ref LcIdSz1);
                    if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                    // The buffer is sized as count times 4 bytes; for 3 ids that is 12 bytes.
                    __ppLcIds__ = Marshal.AllocHGlobal(LcIdSz1 * Marshal.SizeOf<int>(default));
                    // The second call fills the buffer. LcIdSz1 is passed by ref again, so the
                    // count may be updated.
                    var hr2 = Native.ITcLangTxt_get_TranslationsLcIds(GetHandle(), __ppLcIds__, ref LcIdSz1);
                    if (hr2 != 0) { Marshal.ThrowExceptionForHR(hr2); }
                    // The array size comes from the count returned by the second call.
                    var __pLcIds__ = new uint[LcIdSz1];
                    var Length0 = LcIdSz1 * Marshal.SizeOf<uint>(default);
                    var Buffer0 = new byte[Length0];
                    // Copies native memory into a managed byte array, then reinterprets the bytes
                    // as uint. This keeps the values bit for bit, so ids with the high bit set are
                    // preserved.
                    Marshal.Copy(__ppLcIds__, Buffer0, 0, Length0);
                    Buffer.BlockCopy(Buffer0, 0, __pLcIds__, 0, Length0);
                    return __pLcIds__;
                }
                finally { Marshal.FreeHGlobal(__ppLcIds__); }
            }
        }

        /// <summary>
        /// Gets "true" if the text may be subject to translation.
        /// </summary>
        /// <value>A <see cref="System.Boolean" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public bool MayBeTranslated
        {
            get
            {
                var hr = Native.ITcLangTxt_get_MayBeTranslated(GetHandle(), out var __pMayBeTrans__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pMayBeTrans__;
            }
        }

        /// <summary>
        /// Gets the Id which contains the text to be used to read the language specific translations. An id has prefix RES: or EXT: etc. and
        /// <para> encodes the reference to the language specific translations.</para>
        /// </summary>
        /// <value>A <see cref="System.String" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public string TextId
        {
            get
            {
                var __pId__ = "";
                Native.GetStringCallback __pIdDelegate__ = (IntPtr Ctx, string Str) => { __pId__ = Str; return 0; };
                var hr = Native.ITcLangTxt_get_TextId(GetHandle(), __pIdDelegate__, IntPtr.Zero);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pId__;
            }
        }

        /// <summary>
        /// Gets the specified translation of the text.
        /// </summary>
        /// <param name="LcId">[in] Language id.</param>
        /// <returns>A <see cref="System.String" /> representing the method result.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_LCID_NOT_FOUND</para>
        /// </exception>
        public string GetTranslation(uint LcId)
        {
            // Same single-string callback pattern; an unknown LcId throws TE_E_LCID_NOT_FOUND
            // instead of returning "".
            var __pT__ = "";
            Native.GetStringCallback __pTDelegate__ = (IntPtr Ctx, string Str) => { __pT__ = Str; return 0; };
            var hr = Native.ITcLangTxt_GetTranslation(GetHandle(), LcId, __pTDelegate__, IntPtr.Zero);
            if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
            return __pT__;
        }

        /// <summary>
        /// Returns an XML string containing the original representation of the object&#39;s data.
        /// </summary>
        /// <returns>A <see cref="System.String" /> representing the method result.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_UNSPECIFIED_LANGTEXT</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// <para>TE_E_SERIALIZATION_OUT_OF_MEMORY</para>
        /// </exception>
        public string ToXmlString()
        {
            var __pStr__ = "";
            Native.GetStringCallback __pStrDelegate__ = (IntPtr Ctx, string Str) => { __pStr__ = Str; return 0; };
            var hr = Native.ITcLangTxt_ToXmlString(GetHandle(), __pStrDelegate__, IntPtr.Zero);
            if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
            return __pStr__;
        }
    }
}
