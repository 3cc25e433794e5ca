/*
 * Forwards type-system notifications to a native event sink handle. Each method turns null
 * wrappers into IntPtr.Zero and null strings into "", calls the matching Native entry point, and
 * throws on a failure HRESULT.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcTypeSystemEvents : HandleOwner, ITcTypeSystemEvents
    {
        internal TcTypeSystemEvents(IntPtr h) : base(h) { }

        public void OnReportLog(ITcTypeSystemEx pTypeSys, uint MsgCtrlMask, string Message)
        {
            // pTypeSys must be null or derive from HandleOwner, because it is cast to HandleOwner
            // to reach its handle.
            var success = Native.ITcTypeSystemEvents_OnReportLog(GetHandle(), (pTypeSys != null ? ((HandleOwner)pTypeSys).GetHandle() : System.IntPtr.Zero), MsgCtrlMask, Message ?? "");
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }

        public void OnTypeAdded(ITcTypeSystemEx pTypeSys, ITcType pType)
        {
            // Both wrappers are cast to HandleOwner, so each must be null or a HandleOwner-derived
            // object.
            var success = Native.ITcTypeSystemEvents_OnTypeAdded(GetHandle(), (pTypeSys != null ? ((HandleOwner)pTypeSys).GetHandle() : System.IntPtr.Zero), (pType != null ? ((HandleOwner)pType).GetHandle() : System.IntPtr.Zero));
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }

        public void OnTypeRemoved(ITcTypeSystemEx pTypeSys, string Id)
        {
            // The removed type is named only by the Id string; a null Id is sent as "".
            var success = Native.ITcTypeSystemEvents_OnTypeRemoved(GetHandle(), (pTypeSys != null ? ((HandleOwner)pTypeSys).GetHandle() : System.IntPtr.Zero), Id ?? "");
            if (success != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(success);
        }
    }
}
