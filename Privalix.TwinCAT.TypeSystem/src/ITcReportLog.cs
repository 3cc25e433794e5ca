/*
 * Declares a log source with which ITcReportLogListener instances are registered and unregistered.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("b271b7f0-d468-bfa0-147e-5903040a67b0")]
    public interface ITcReportLog : IDynamicCastable, IDisposable
    {

        void RegisterLogListener(ITcReportLogListener log);

        void UnregisterLogListener(ITcReportLogListener log);
    }
}
