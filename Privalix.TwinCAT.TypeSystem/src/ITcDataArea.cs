using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcDataArea
	/// </summary>
    [Guid("cd5ebc5c-ed96-e5e4-057e-b7e8882c97e5")]
	public interface ITcDataArea : ITcAdsSymbol, ITcSymbol, IDynamicCastable, IDisposable
	{
		// ---- Interface-Properties ----
		/// <summary>
		/// Suppress external code generation for this data area
		/// </summary>
		bool DisableCodeGen { get; set; }
		/// <summary>
		/// The data area number
		/// </summary>
		uint AreaNo { get; set; }
		/// <summary>
		/// The data area type
		/// </summary>
		TcDataAreaType AreaType { get; set; }
		/// <summary>
		/// Data area flags
		/// </summary>
		TcDataAreaFlags Flags { get; set; }
		/// <summary>
		/// Descriptive alignment (in bits)
		/// </summary>
		int AlignmentBits { get; set; }
		/// <summary>
		/// The size in bytes the data area covers
		/// </summary>
		uint Span { get; set; }
		/// <summary>
		/// The ID of the context this data area is assigned to
		/// </summary>
		uint ContextId { get; set; }
		/// <summary>
		/// Returns the size in bytes of the symbol area <para/>
        /// Use this instead of getting the type of the member PDO and querying its byte size manually.
		/// This is, because for data areas type system sets internally 'SubItemBits' flag for each member PDO, 
		/// which will create wrong results on estimating bitsize of a structure.
		/// </summary>
		uint GetByteSize(TcTarget Target);
		/// <summary>
		/// List of excluded hardware targets for which this symbol does not exist
		/// </summary>
		uint[] Exclude { get; set; }
		/// <summary>
		/// Returns collection of sub symbols
		/// </summary>
		ITcDataAreaSymbolCollection Symbols { get; }
		/// <summary>
		/// Returns the XML representation of this element
		/// </summary>
		string Xml { get; set; }
		/// <summary>
		/// Custom app parameters for external code generator
		/// </summary>
		string CreateDataTypeAttr { get; set; }
		/// <summary>
		/// Returns true if this object is locked and can be changed
		/// </summary>
		bool IsLocked { get; }
		/// <summary>
		/// Returns the properties of this data area
		/// </summary>
		ITcModulePropertyCollection DataAreaProperties { get; }

		// ---- Interface-Methods ----
		/// <summary>
		/// Updates the shortname
		/// </summary>
		void SetShortName(string Name);
		/// <summary>
		/// Updates bit offsets of members
		/// </summary>
		void UpdateSymbolBitOffsets();
		/// <summary>
		/// Updates the underlying pseudo data type
		/// </summary>
		void UpdateDataType();
    }
}
