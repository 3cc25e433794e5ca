#nullable enable
using System;
namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary class="wrapper">
	/// The ITcReportLogListener interface is to be used for the notifications of the ITcReportLog interface.
	/// 
	/// </summary>
	internal class TcReportLogListenerImpl : HandleOwner , ITcReportLogListener
	{
		internal TcReportLogListenerImpl(IntPtr h) : base(h)
		{
		}
		/// <summary>
		/// This method is called for each output of a log and must be routed to ITcReportLog.ReportLog.
		/// 
		/// <see cref="ITcReportLog.ReportLog"/>
		/// </summary>
		/// <param name="sender">The created object which was called ReportLog of ITcReportLog and its output should be logged.</param>
		/// <param name="MsgCtrlMask">The MessageControlMask contains the masks which is handed over with ReportLog as well. The MessageControlMask is required for the specification of the message type and controls the settings for the output. If the method is called, the MessageControlMask describes the masks of this iteration of output.</param>
		/// <param name="Message">The output message, which is described with MessageControlMask, an object of type ITcReportLog made on the interface	ITcReportLogListener. All these output messages must be included in all saved TcReportLogListener.</param>
		public void OnReportLog(IUnknown? sender, UInt32 MsgCtrlMask, string? Message)
		{
			// The message wrapper is disposed after the native call, so the native side may not
			// keep its string pointer beyond the call.
			using var messageStr = new StringWrapper(Message);
			int hr;
			{
				// A null sender is passed as a zero pointer, so the native side receives no sender
				// object.
				hr = Native.ITcReportLogListener_OnReportLog(GetHandle(), (sender is not null) ? HandleOwner.GetHandlePtr(sender) : IntPtr.Zero, MsgCtrlMask, messageStr.m_str);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
		}
	}
}
