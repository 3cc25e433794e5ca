/*
 * Declares three events whose handlers receive a TcSymbol first: one with a log message and uint
 * mask, and one each for a buffer being attached or detached.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    public delegate void ITcSymbolEvents_OnReportLogEventHandler(TcSymbol pTypeSys, uint MsgCtrlMask, string Message);

    /// <summary>
    /// The Id and ITcTypedBuffer arguments have the same types as the parameters of
    /// ITcSymbol.AttachBuffer, so a handler can relate a notice to the Id slot it concerns.
    /// </summary>
    public delegate void ITcSymbolEvents_OnBufferAttachedEventHandler(TcSymbol pTypeSys, int Id, ITcTypedBuffer pBuffer);

    public delegate void ITcSymbolEvents_OnBufferDetachedEventHandler(TcSymbol pTypeSys, int Id, ITcTypedBuffer pBuffer);

    [Guid("77126e2e-7d66-28d1-21e8-e5b2bc4dde53")]
    public interface ITcSymbolEvents
    {

        event ITcSymbolEvents_OnReportLogEventHandler OnReportLog;

        event ITcSymbolEvents_OnBufferAttachedEventHandler OnBufferAttached;

        event ITcSymbolEvents_OnBufferDetachedEventHandler OnBufferDetached;
    }
}
