using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcDependsOn
	/// </summary>
    [Guid("a6dc6fb3-0f15-5a1f-cc83-6c6ab24053f7")]
	public interface ITcDependsOn : IDynamicCastable, IDisposable
	{
		// ---- Interface-Properties ----
		/// <summary>
		/// The CLSID of the server
		/// </summary>
		Guid Clsid { get; set; }
		/// <summary>
		/// Name of class factory
		/// </summary>
		string ClassFactory { get; set; }
		/// <summary>
		/// Library ID of the server, held as a string, unlike Clsid which is a Guid.
		/// </summary>
		string LibId { get; set; }
		/// <summary>
		/// True if the server can be instantiated in real time.
		/// </summary>
		bool IsRealTimeInstantiable { get; set; }
		/// <summary>
		/// Create 'TwinCAT V3' styled XML representation
		/// </summary>
		string ToXmlString();
		/// <summary>
		/// Returns true if this collection is locked and can be changed
		/// </summary>
		bool IsLocked { get; }
    }
}
