/*
 * Forwards symbol events to the native object behind the handle: a log report with a mask and a
 * message, and the attaching or detaching of a typed buffer under an id. Object arguments are sent
 * as their HandleOwner handles, or as IntPtr.Zero for null, and a failure code becomes an
 * exception.
 */
using System;
using System.Runtime.InteropServices;
namespace Privalix.TwinCAT.TypeSystem
{
    public class TcSymbolEvents : HandleOwner, ITcSymbolEvents {
        internal TcSymbolEvents(IntPtr h) : base(h) { }
        public void OnReportLog(ITcSymbol pTypeSys, UInt32 MsgCtrlMask, string Message) {
            // A null message is sent as an empty string; MsgCtrlMask is passed through unchanged.
            Int32 _res_ = Native.ITcSymbolEvents_OnReportLog(GetHandle(), (pTypeSys != null ? ((HandleOwner)pTypeSys).GetHandle() : IntPtr.Zero), MsgCtrlMask, Message ?? "");
            if (_res_ != 0) Marshal.ThrowExceptionForHR(_res_);
        }
        public void OnBufferAttached(ITcSymbol pTypeSys, Int32 Id, ITcTypedBuffer pBuffer) {
            Int32 _res_ = Native.ITcSymbolEvents_OnBufferAttached(GetHandle(), (pTypeSys != null ? ((HandleOwner)pTypeSys).GetHandle() : IntPtr.Zero), Id, (pBuffer != null ? ((HandleOwner)pBuffer).GetHandle() : IntPtr.Zero));
            if (_res_ != 0) Marshal.ThrowExceptionForHR(_res_);
        }
        public void OnBufferDetached(ITcSymbol pTypeSys, Int32 Id, ITcTypedBuffer pBuffer) {
            Int32 _res_ = Native.ITcSymbolEvents_OnBufferDetached(GetHandle(), (pTypeSys != null ? ((HandleOwner)pTypeSys).GetHandle() : IntPtr.Zero), Id, (pBuffer != null ? ((HandleOwner)pBuffer).GetHandle() : IntPtr.Zero));
            if (_res_ != 0) Marshal.ThrowExceptionForHR(_res_);
        }
    }
}
