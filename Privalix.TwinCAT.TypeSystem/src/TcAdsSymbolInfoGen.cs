/*
 * Wraps a native symbol-info generator handle so that managed code can add symbols to it and read
 * back the generated bytes. Each member passes GetHandle() and its converted arguments to a Native
 * entry point. A failure HRESULT becomes an exception through Marshal.ThrowExceptionForHR.
 * TcTypeSystemEx.CreateAdsSymbolInfoGen returns one of these wrappers.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcAdsSymbolInfoGen : HandleOwner, ITcAdsSymbolInfoGen
    {
        internal TcAdsSymbolInfoGen(IntPtr h) : base(h) { }

        public ITcTypeSystemEx TypeSystem
        {
            get
            {
                using SharedHandle __ret__ = new SharedHandle();
                var success = Native.ITcAdsSymbolInfoGen_get_TypeSystem(GetHandle(), out __ret__.Ptr);
                if (success != 0)
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
                // The SharedHandle's bool conversion picks either a new TcTypeSystemEx around Ptr
                // or null. The using disposes the SharedHandle only after this expression has run.
                return ((bool)__ret__ ? new TcTypeSystemEx(__ret__.Ptr) : null);
            }
        }

        public void AddNewSymbol(string Name, Guid TypeId, int Port, long IndexGroup, long IndexOffset, ITcPropertyCollection pProps, string Comment)
        {
            // A null Name or Comment is sent as "", and a null pProps is sent as IntPtr.Zero. A
            // non-null pProps must derive from HandleOwner, or the cast throws
            // InvalidCastException.
            var success = Native.ITcAdsSymbolInfoGen_AddNewSymbol(GetHandle(), Name ?? "", TypeId, Port, IndexGroup, IndexOffset, (pProps != null ? ((HandleOwner)pProps).GetHandle() : System.IntPtr.Zero), Comment ?? "");
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }

        public void AddSymbol(ITcSymbol pSymbol)
        {
            var success = Native.ITcAdsSymbolInfoGen_AddSymbol(GetHandle(), (pSymbol != null ? ((HandleOwner)pSymbol).GetHandle() : System.IntPtr.Zero));
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }

        public void Reset()
        {
            var success = Native.ITcAdsSymbolInfoGen_Reset(GetHandle());
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }

        /// <summary>
        /// This is a two-pass read. The first call sends a zero pointer with length 0, and the
        /// length written back sizes the unmanaged buffer. The second call fills the buffer, and
        /// only the final length is copied, so a reported 120 gives a 120-byte array.
        /// </summary>
        public byte[] GenerateSymbolInfoOfPort(int Port, TcSymbolHdrVer Version, TcSymbolInfoContent Content)
        {
            IntPtr __pBuffer__ = System.IntPtr.Zero;
            try
            {
                int __BufferLenResult__ = 0;
                var success = Native.ITcAdsSymbolInfoGen_GenerateSymbolInfoOfPort(GetHandle(), Port, Version, Content, __pBuffer__, ref __BufferLenResult__);
                if (success != 0)
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
                __pBuffer__ = System.Runtime.InteropServices.Marshal.AllocHGlobal(__BufferLenResult__ * System.Runtime.InteropServices.Marshal.SizeOf<int>());

                success = Native.ITcAdsSymbolInfoGen_GenerateSymbolInfoOfPort(GetHandle(), Port, Version, Content, __pBuffer__, ref __BufferLenResult__);
                if (success != 0)
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);

                byte[] __arrBuffer__ = new byte[__BufferLenResult__];
                System.Runtime.InteropServices.Marshal.Copy(__pBuffer__, __arrBuffer__, 0, __BufferLenResult__);
                return __arrBuffer__;
            }
            finally
            {
                // This runs whether the method returns or throws. If the first call fails, the
                // pointer is still IntPtr.Zero, and FreeHGlobal ignores that.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(__pBuffer__);
            }
        }
    }
}
