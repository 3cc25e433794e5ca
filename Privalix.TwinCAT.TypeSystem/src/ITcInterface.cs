using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcInterface
	/// </summary>
    [Guid("6768e3d1-1b33-23f6-4e99-3f480b23290c")]
	public interface ITcInterface : IDynamicCastable, IDisposable
	{
		// ---- Interface-Properties ----
		/// <summary>
		/// Derived interface ID
		/// </summary>
		Guid Iid { get; }
		/// <summary>
		/// Reference to the interface type. ITcInterfaceCollection.CreateItem takes this reference
		/// as its first argument.
		/// </summary>
		ITcTypeRef TypeRef { get; set; }
		/// <summary>
		/// Access to context specific properties
		/// </summary>
		uint[] ContextIds { get; set; }
		/// <summary>
		/// XML output of properties
		/// </summary>
		string Xml { get; set; }
		/// <summary>
        /// Enable/disable code generation for this interface
        /// </summary>
		bool DisableCodeGen { get; set; }
		/// <summary>
		/// Returns true if locked, else returns false
		/// </summary>
		bool IsLocked { get; }

		// ---- Interface-Methods ----
		/// <summary>
		/// Test if this interface is derived from the given interface
		/// </summary>
		bool DerivesFromInterface(Guid Iid);
		/// <summary>
		/// Returns XML represetation of this object
		/// </summary>
		string ToXmlString();
    }
}
