/*
 * Forwards ValueChanged to the native object behind the handle, passing the sender's handle, or
 * IntPtr.Zero for a null sender; a failure code is thrown as an exception.
 */
using System;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem
{
    public class TcBufferEvents : HandleOwner, ITcBufferEvents {
        internal TcBufferEvents(IntPtr h) : base(h) { }
        public void ValueChanged(ITcBuffer sender) {
            Int32 _res_ = Native.ITcBufferEvents_ValueChanged(GetHandle(), (sender != null ? ((HandleOwner)sender).GetHandle() : IntPtr.Zero));
            if (_res_ != 0) Marshal.ThrowExceptionForHR(_res_);
        }
    }
}
