/*
 * Declares the callback that receives a report message with a uint control mask and a sender typed
 * IUnknown.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("0395f470-b5b6-c434-466c-a5a342b94202")]
    public interface ITcReportLogListener : IDynamicCastable, IDisposable
    {

        void OnReportLog(IUnknown sender, uint MsgCtrlMask, string Message);
    }
}
