using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcDataPointer
	/// </summary>
    [Guid("707064e7-3f14-0043-36f8-a1a70dd3faaf")]
	public interface ITcDataPointer : ITcAdsSymbol, ITcSymbol, IDynamicCastable, IDisposable
	{
		/// <summary>
		/// Suppress external code generation for this data pointer
		/// </summary>
		bool DisableCodeGen { get; set; }
		/// <summary>
        /// Dynamic and context dependent properties 
        /// </summary>
		uint Ptcid { get; set; }
		/// <summary>
		/// The reference to the base type
		/// </summary>
		ITcTypeRef TypeRef { get; set; }
		/// <summary>
        /// The multidimensional array description
        /// </summary>
		ITcArrayInfoCollection ArrayInfos { get; set; }
		/// <summary>
		/// The ID of the contexts this data pointer is assigned to. Last ID is 0.
		/// </summary>
		uint[] ContextIds { get; set; }
		/// <summary>
		/// The sum of defaults values of all dimensions
		/// </summary>
		uint NumDefaults { get; }
		/// <summary>
		/// Gets a default at index
		/// </summary>
		TcDataPtrData GetDefault(uint Idx);
		/// <summary>
		/// Adds another default
		/// </summary>
		void AddDefault(TcDataPtrData Def);
		/// <summary>
		/// Sets a default at index
		/// </summary>
		void SetDefault(uint Idx, TcDataPtrData Def);
		/// <summary>
		/// Removes a default at index
		/// </summary>
		void RemoveDefault(uint Idx);
		/// <summary>
		/// Removes all defaults
		/// </summary>
		void ClearDefaults();
		/// <summary>
        /// The XML representation of this object
        /// </summary>
		string Xml { get; set; }
		/// <summary>
        /// Returns true if locked, else returns false
        /// </summary>
		bool IsLocked { get; }

		// ---- Interface-Methods ----
		/// <summary>
		/// Changes the short name
		/// </summary>
		void SetShortName(string Name);
    }
}
