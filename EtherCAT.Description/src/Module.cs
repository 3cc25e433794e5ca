/*
 * Creates a shared trace source at warning level over the core logger factory; TraceMethod routes
 * each method trace to it.
 */
using Microsoft.Extensions.Logging;
using TwinCAT.Core;
using TwinCAT.Tracing;

namespace EtherCAT.Description
{
	/// <summary>
	/// TraceSource
	/// </summary>
	internal static class Module
	{
		internal static TcTraceSource2 Trace = new TcTraceSource2("EcDescriptionsTraceSource", TraceSourceIds.Tc2_EcDescriptions, LogLevel.Warning, CoreModule.LoggerFactory);

		/// <summary>
		/// Runs once, on first use of Module, logging the application start.
		/// </summary>
		static Module()
		{
			Trace.TraceApplicationStart();
		}
	}

	internal class TraceMethod : MethodTrace2
	{
		internal TraceMethod(string? message = null, params object[] args)
			: base(Module.Trace, message, args)
		{ }
	}
}
