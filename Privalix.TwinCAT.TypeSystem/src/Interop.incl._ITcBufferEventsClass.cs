/*
 * Calls OnValueChanged on the native object behind the handle, sending the sender's handle, or
 * IntPtr.Zero for null, and throws on a failure code.
 */
using System;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem
{
    public class _ITcBufferEventsClass : HandleOwner, _ITcBufferEvents {
        internal _ITcBufferEventsClass(IntPtr h) : base(h) { }
        public void OnValueChanged(ITcBuffer sender) {
            Int32 _res_ = Native._ITcBufferEvents_OnValueChanged(GetHandle(), (sender != null ? ((HandleOwner)sender).GetHandle() : IntPtr.Zero));
            if (_res_ != 0) Marshal.ThrowExceptionForHR(_res_);
        }
    }
}
