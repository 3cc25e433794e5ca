using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcFormat
	/// </summary>
    [Guid("87578cd7-785b-c6ae-763e-0b21a906720a")]
	public interface ITcFormat : IDynamicCastable, IDisposable
	{
		// ---- Properties ----
		/// <summary>
		/// Name of the format
		/// </summary>
		string Name { get; }
		/// <summary>
		/// A preview of how the output of this specifier looks like
		/// </summary>
		string Preview { get; }

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns a printf-format specifier (may differ in C type) depending upon target hardware
		/// </summary>
		string GetPrintf(TcTarget Target);
		/// <summary>
		/// Returns a list of parameter names depending upon target hardware
		/// </summary>
		string[] GetParameters(TcTarget Target);
    }
}
