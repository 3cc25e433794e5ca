using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Interface ITcEnumInfo.
    /// Implements the <see cref="Privalix.TwinCAT.TypeSystem.HandleOwner" />
    /// Implements the <see cref="Privalix.TwinCAT.TypeSystem.ITcEnumInfo" />
    /// </summary>
    /// <seealso cref="Privalix.TwinCAT.TypeSystem.HandleOwner" />
    /// <seealso cref="Privalix.TwinCAT.TypeSystem.ITcEnumInfo" />
    public class TcEnumInfo : HandleOwner, ITcEnumInfo
    {
        /// <summary>
        /// One enumerator of an enum type, with its text, comment and raw value.
        /// </summary>
        internal TcEnumInfo(IntPtr h) : base(h) { }

        /// <summary>
        /// Gets the language text of the enum info.
        /// </summary>
        /// <value>A <see cref="Privalix.TwinCAT.TypeSystem.ITcLangTxt" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public ITcLangTxt Text
        {
            get
            {
                using (var Handle0 = new SharedHandle())
                {
                    var hr = Native.ITcEnumInfo_get_Text(GetHandle(), out Handle0.Ptr);
                    if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                    return Handle0 ? new TcLangTxt(Handle0.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// Gets the language comment of the enum info.
        /// </summary>
        /// <value>A <see cref="Privalix.TwinCAT.TypeSystem.ITcLangTxt" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public ITcLangTxt Comment
        {
            get
            {
                using (var Handle0 = new SharedHandle())
                {
                    var hr = Native.ITcEnumInfo_get_Comment(GetHandle(), out Handle0.Ptr);
                    if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                    return Handle0 ? new TcLangTxt(Handle0.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// Gets the raw value of the enumerator.
        /// </summary>
        /// <value>A <see cref="System.UInt32" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public uint Value
        {
            get
            {
                // Returned as uint; signed or 64-bit values are exposed through TcEnumInfoValue.
                var hr = Native.ITcEnumInfo_get_Value(GetHandle(), out var __pVal__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pVal__;
            }
        }

        /// <summary>
        /// Gets the number of hex digits if value has a hex representation.
        /// </summary>
        /// <value>A <see cref="System.UInt32" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public uint HexDigitCount
        {
            get
            {
                var hr = Native.ITcEnumInfo_get_HexDigitCount(GetHandle(), out var __pHexDigitCount__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pHexDigitCount__;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is default value.
        /// </summary>
        /// <value><c>true</c> if this instance is default value; otherwise, <c>false</c>.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public bool IsDefaultValue
        {
            get
            {
                var hr = Native.ITcEnumInfo_get_IsDefaultValue(GetHandle(), out var __pIsDefaultValue__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pIsDefaultValue__;
            }
        }

        /// <summary>
        /// Gets the value as text
        /// </summary>
        /// <param name="Mode">[in] 0 .. name (if available), 1 .. hex (if available else decimal or binary), 2.. binary (if available), 4.. decimal (if available)</param>
        /// <returns>A <see cref="System.String" /> representing the method result.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_INVALID_INTERFACE</para>
        /// </exception>
        public string GetValueText(TcEnumInfoValTxt Mode)
        {
            var __pTxt__ = "";
            Native.GetStringCallback __pTxtDelegate__ = (IntPtr Ctx, string Str) => { __pTxt__ = Str; return 0; };
            // The format depends on Mode: name, hex, binary or decimal. A format that is not
            // available falls back as documented above.
            var hr = Native.ITcEnumInfo_GetValueText(GetHandle(), Mode, __pTxtDelegate__, IntPtr.Zero);
            if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
            return __pTxt__;
        }

        /// <summary>
        /// Returns an XML string containing the original representation of the object&#39;s data.
        /// </summary>
        /// <returns>A <see cref="System.String" /> representing the method result.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// <para>TE_E_SERIALIZATION_OUT_OF_MEMORY</para>
        /// </exception>
        public string ToXmlString()
        {
            var __pStr__ = "";
            Native.GetStringCallback __pStrDelegate__ = (IntPtr Ctx, string Str) => { __pStr__ = Str; return 0; };
            var hr = Native.ITcEnumInfo_ToXmlString(GetHandle(), __pStrDelegate__, IntPtr.Zero);
            if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
            return __pStr__;
        }
    }
}
