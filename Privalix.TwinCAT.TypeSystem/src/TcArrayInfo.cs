using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Interface ITcArrayInfo.
    /// Implements the <see cref="Privalix.TwinCAT.TypeSystem.HandleOwner" />
    /// Implements the <see cref="Privalix.TwinCAT.TypeSystem.ITcArrayInfo" />
    /// </summary>
    /// <seealso cref="Privalix.TwinCAT.TypeSystem.HandleOwner" />
    /// <seealso cref="Privalix.TwinCAT.TypeSystem.ITcArrayInfo" />
    public class TcArrayInfo : HandleOwner, ITcArrayInfo
    {
        /// <summary>
        /// A single array dimension. For dynamic arrays, both bounds report -1 and Elements reports
        /// 0.
        /// </summary>
        internal TcArrayInfo(IntPtr h) : base(h) { }

        /// <summary>
        /// Gets the lower bound of an array (&#39;-1&#39; is returned for dynamic arrays).
        /// </summary>
        /// <value>A <see cref="System.Int32" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public int LowerBound
        {
            get
            {
                var hr = Native.ITcArrayInfo_get_LowerBound(GetHandle(), out var __pLowerBound__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pLowerBound__;
            }
        }

        /// <summary>
        /// Gets the number of array elements (&#39;0&#39; is returned for dynamic arrays).
        /// </summary>
        /// <value>A <see cref="System.UInt32" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public uint Elements
        {
            get
            {
                // For a fixed dimension this is normally UpperBound - LowerBound + 1; for example,
                // bounds 1..10 give 10. It is read from native code rather than computed here.
                var hr = Native.ITcArrayInfo_get_Elements(GetHandle(), out var __pElems__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pElems__;
            }
        }

        /// <summary>
        /// Gets the upper bound of an array (&#39;-1&#39; is returned for dynamic arrays).
        /// </summary>
        /// <value>A <see cref="System.Int32" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public int UpperBound
        {
            get
            {
                var hr = Native.ITcArrayInfo_get_UpperBound(GetHandle(), out var __pUpperBound__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pUpperBound__;
            }
        }

        /// <summary>
        /// Gets the 1-based index (level) of a meta-dimension defining the array&#39;s address.
        /// </summary>
        /// <value>A <see cref="System.UInt32" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public uint PtrToLevel
        {
            get
            {
                var hr = Native.ITcArrayInfo_get_PtrToLevel(GetHandle(), out var __pPtrToLevel__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pPtrToLevel__;
            }
        }

        /// <summary>
        /// Gets the &quot;ptr to&quot; attribute of an array (of pointers).
        /// </summary>
        /// <value>A <see cref="System.Boolean" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public bool IsPtrTo
        {
            get
            {
                var hr = Native.ITcArrayInfo_get_IsPtrTo(GetHandle(), out var __pPtrTo__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pPtrTo__;
            }
        }

        /// <summary>
        /// Gets the &quot;ref to&quot; attribute of an array (of references).
        /// </summary>
        /// <value>A <see cref="System.Boolean" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public bool IsRefTo
        {
            get
            {
                var hr = Native.ITcArrayInfo_get_IsRefTo(GetHandle(), out var __pRefTo__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pRefTo__;
            }
        }

        /// <summary>
        /// Gets the "ptr ref to" attribute of an array (of pointer references).
        /// </summary>
        /// <value>A <see cref="System.Boolean" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public bool IsPtrRefTo
        {
            get
            {
                var hr = Native.ITcArrayInfo_get_IsPtrRefTo(GetHandle(), out var __pPtrRefTo__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pPtrRefTo__;
            }
        }

        /// <summary>
        /// Gets the 1-based level of this array&#39;s meta-dimension.
        /// </summary>
        /// <value>A <see cref="System.UInt32" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public uint Level
        {
            get
            {
                var hr = Native.ITcArrayInfo_get_Level(GetHandle(), out var __pLvl__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pLvl__;
            }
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
            var hr = Native.ITcArrayInfo_ToXmlString(GetHandle(), __pStrDelegate__, IntPtr.Zero);
            if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
            return __pStr__;
        }
    }
}
