using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcInterfacePointer
	/// </summary>
    [Guid("6b9bb356-aa82-5d48-9cff-ce29189cfb8b")]
	public interface ITcInterfacePointer : ITcAdsSymbol, ITcSymbol, IDynamicCastable, IDisposable
	{
		// ---- Interface-Properties ----
		/// <summary>
		/// Suppress external code generation for this data area
		/// </summary>
		bool DisableCodeGen { get; set; }
		/// <summary>
		/// Dynamic and context dependent properties 
		/// </summary>
		uint Ptcid { get; set; }
		/// <summary>
		/// ID of the interface this pointer refers to
		/// </summary>
		Guid Iid { get; set; }
		/// <summary>
		/// Reference to the interface type
		/// </summary>
		ITcTypeRef TypeRef { get; set; }
		/// <summary>
		/// The IDs of the contexts this interface pointer is assigned to
		/// </summary>
		uint[] ContextIds { get; set; }
		/// <summary>
		/// Returns true, if parent object is default. Returns OTCID of default otherwise.
		/// </summary>
		uint GetDefault(out bool pIsParent);
		/// <summary>
		/// SetDefault(TRUE, 0) sets parent to default. SetDefault(FALSE, OTCID) sets another object as default.
		/// </summary>
		void SetDefault(bool IsParent, uint Otcid);
		/// <summary>
		/// Returns true if locked, else returns false
		/// </summary>
		bool IsLocked { get; }

		// ---- Interface-Methods ----
		/// <summary>
		/// Sets the short name
		/// </summary>
		void SetShortName(string Name);
    }
}
