#nullable enable
using System;
namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary class="wrapper">
	/// The ITcReportLog interface offers access to the TwinCAT type system error log. The ReportLog method is provided for submitting enquiries. It is also possible to record listeners, which must be called back by the implementation of ReportLog, using RegisterLogListener. This interface is implemented by a log registration component!
	/// PRIVALIX SWDK recommends that this interface be used for status messages and error messages within the TwinCAT type system!
	/// 
	/// <see cref="ITcReportLogListener"/>
	/// </summary>
	internal class TcReportLogImpl : HandleOwner , ITcReportLog
	{
		internal TcReportLogImpl(IntPtr h) : base(h)
		{
		}
		/// <summary>
		/// Each ITcReportLogListener parameter is otherwise called when ReportLog is executed. Each registered ITcReportLogListener intercepts these messages. Normally the registered ITcReportLogListener is not added to other references. (Normally means that, if it is passed on to other reference, the method must be called in explicit context until further notice.) If, however, one or more ITcReportLogListener instances are not non-explicitly unregistered, then they stand for shutdown of corresponding objects, which are internally registered. The unregistration of the last ITcReportLogListener parameter must be ensured by the objects, which must be unregistered. In the case of transitory objects with lifetime (in components with Report Log outputs) the instances of ITcReportLogListener must be unregistered so that they can be registered again, which is done again in the notification method.
		/// </summary>
		/// <param name="log">Registered Report Log listener</param>
		public void RegisterLogListener(ITcReportLogListener? log)
		{
			// Registration keeps no managed reference to the listener. The caller must keep it
			// alive and unregister it through the same handle, because unregistration uses the
			// pointer from GetHandlePtr to identify it.
			int hr;
			{
				// A null listener is passed as a zero pointer instead of throwing on the managed
				// side; the native side decides whether to accept it.
				hr = Native.ITcReportLog_RegisterLogListener(GetHandle(), (log is not null) ? HandleOwner.GetHandlePtr(log) : IntPtr.Zero);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
		}
		/// <summary class="unregister">
		/// Each ITcReportLogListener parameter can otherwise be called back with ReportLog. Each registered ITcReportLogListener intercepts these messages. Normally the registered ITcReportLogListener is not added to other references. (Normally means that, if it is passed on to other reference, the method must be called in explicit context until further notice.) If, however, one or more ITcReportLogListener instances are not non-explicitly unregistered, then they stand for shutdown of corresponding objects, which are internally registered. The unregistration of the last ITcReportLogListener parameter must be ensured by the objects, which must be unregistered. In the case of transitory objects with lifetime (in components with Report Log outputs) the instances of ITcReportLogListener must be unregistered so that they can be registered again, which is done again in the notification method.
		/// </summary>
		/// <param name="log">Registered Report Log listener</param>
		public void UnregisterLogListener(ITcReportLogListener? log)
		{
			int hr;
			{
				// The pointer must match the one passed at registration, so the same listener
				// wrapper or an equivalent handle has to be used here.
				hr = Native.ITcReportLog_UnregisterLogListener(GetHandle(), (log is not null) ? HandleOwner.GetHandlePtr(log) : IntPtr.Zero);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
		}
	}
}
