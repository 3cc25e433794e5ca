using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Interface ITcEnumInfoValue.
    /// Implements the <see cref="Privalix.TwinCAT.TypeSystem.HandleOwner" />
    /// Implements the <see cref="Privalix.TwinCAT.TypeSystem.ITcEnumInfoValue" />
    /// </summary>
    /// <seealso cref="Privalix.TwinCAT.TypeSystem.HandleOwner" />
    /// <seealso cref="Privalix.TwinCAT.TypeSystem.ITcEnumInfoValue" />
    public class TcEnumInfoValue : HandleOwner, ITcEnumInfoValue
    {
        /// <summary>
        /// Holds the enumerator value with its signedness; read IsSigned first to know whether
        /// SignedValue or UnsignedValue is meaningful.
        /// </summary>
        internal TcEnumInfoValue(IntPtr h) : base(h) { }

        /// <summary>
        /// Gets a value indicating whether the value is signed or unsigned.
        /// </summary>
        /// <value><c>true</c> if this instance is signed; otherwise, <c>false</c>.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public bool IsSigned
        {
            get
            {
                var hr = Native.ITcEnumInfoValue_get_IsSigned(GetHandle(), out var __pIsSigned__);
                if (hr != (int)HRESULT.S_OK) { Marshal.ThrowExceptionForHR(hr); }
                return __pIsSigned__;
            }
        }

        /// <summary>
        /// Gets a copy of the value for signed enumerators.
        /// </summary>
        /// <value>A <see cref="System.Int64" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public long SignedValue
        {
            get
            {
                // Widened to 64 bits, so base types of any size fit.
                var hr = Native.ITcEnumInfoValue_get_SignedValue(GetHandle(), out var __pVal__);
                if (hr != (int)HRESULT.S_OK) { Marshal.ThrowExceptionForHR(hr); }
                return __pVal__;
            }
        }

        /// <summary>
        /// Gets a copy of the value for unsigned enumerators.
        /// </summary>
        /// <value>A <see cref="System.UInt64" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public ulong UnsignedValue
        {
            get
            {
                // The unsigned counterpart of SignedValue, also 64 bits wide.
                var hr = Native.ITcEnumInfoValue_get_UnsignedValue(GetHandle(), out var __pVal__);
                if (hr != (int)HRESULT.S_OK) { Marshal.ThrowExceptionForHR(hr); }
                return __pVal__;
            }
        }
    }
}
