using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcContext
	/// </summary>
    [Guid("0af1d8d5-09ea-0cf3-951b-c024403484bf")]
	public interface ITcContext : IDynamicCastable, IDisposable
	{
		// ---- Interface-Properties ----
		/// <summary>
		/// The ID of the context. IDs must be unique and the pseudo OS context must always have ID 0.
		/// </summary>
		uint Id { get; set; }
		/// <summary>
		/// The name of the context
		/// </summary>
		string Name { get; set; }
		/// <summary>
		/// The ADS port of the context
		/// </summary>
		ushort AdsPort { get; set; }
		/// <summary>
		/// The cycle time in 100ns units
		/// </summary>
		uint CycleTime { get; set; }
		/// <summary>
		/// Flags
		/// </summary>
		TcContextFlags Flags { get; set; }
		/// <summary>
		/// Manual configuration
		/// </summary>
		TcCtxManualConfig ManualConfig { get; set; }  // TcCtxManualConfig
		/// <summary>
		/// Thread priority
		/// </summary>
		uint Priority { get; set; }
		/// <summary>
		/// The 1-based sort order number of the context inside the configuration collection
		/// </summary>
		uint SortOrder { get; set; }
		/// <summary>
		/// The index of the context
		/// </summary>
		uint Index { get; set; }
		/// <summary>
		/// XML output of properties
		/// </summary>
		string Xml { get; set; }
		/// <summary>
		/// Define Context dependencies
		/// </summary>
		TcContextType DependsOn { get; set; }
		/// <summary>
		/// Internally used
		/// </summary>
		uint Otcid { get; set; }
		/// <summary>
		/// Returns true if this object is locked and can be changed
		/// </summary>
		bool IsLocked { get; }

		// ---- Interface-Methods ----
		/// <summary>
		/// Create 'TwinCAT V3' styled XML representation
		/// </summary>
		string ToXmlString();
    }
}
