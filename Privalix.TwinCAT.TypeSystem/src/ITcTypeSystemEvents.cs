/*
 * Declares three events whose handlers receive the TcTypeSystem first: one with a log message and
 * uint mask, one with an added ITcType, and one with a removal identified by a string.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    public delegate void ITcTypeSystemEvents_OnReportLogEventHandler(Privalix.TwinCAT.TypeSystem.TcTypeSystem pTypeSys, uint MsgCtrlMask, string Message);

    public delegate void ITcTypeSystemEvents_OnTypeAddedEventHandler(Privalix.TwinCAT.TypeSystem.TcTypeSystem pTypeSys, ITcType pType);

    /// <summary>
    /// Removal passes a string Id rather than the ITcType, so a handler that needs details of the
    /// type must keep them from the matching OnTypeAdded call.
    /// </summary>
    public delegate void ITcTypeSystemEvents_OnTypeRemovedEventHandler(Privalix.TwinCAT.TypeSystem.TcTypeSystem pTypeSys, string Id);

    [Guid("5d2ec5bb-339b-24b9-2806-5bdd9a6ac76b")]
    public interface ITcTypeSystemEvents
    {

        event ITcTypeSystemEvents_OnReportLogEventHandler OnReportLog;

        event ITcTypeSystemEvents_OnTypeAddedEventHandler OnTypeAdded;

        event ITcTypeSystemEvents_OnTypeRemovedEventHandler OnTypeRemoved;
    }
}
