using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcDataAreaSymbol
	/// </summary>
    [Guid("288d6522-8e83-a74f-c514-608c05c00768")]
	public interface ITcDataAreaSymbol : ITcAdsSymbol, ITcSymbol, IDynamicCastable, IDisposable
	{
		// ---- Interface-Properties ----
		TcDataAreaSymbolFlags Flags { get; set; }
        /// <summary>
        /// Reference to the underlying data type
        /// </summary>
        ITcTypeRef TypeRef { set; }
        /// <summary>
        /// Dynamic and context dependent properties 
        /// </summary>
		uint Ptcid { get; set; }
		/// <summary>
		/// Returns the bit offset the symbol has in the data area
		/// </summary>
		long GetBitOffSet(TcTarget Target);
		/// <summary>
		/// Returns true if this object is locked and can be changed
		/// </summary>
		bool IsLocked { get; }
		/// <summary>
		/// Returns the properties of this data area symbol
		/// </summary>
		ITcModulePropertyCollection DataAreaSymbolProperties { get; }

		// ---- Interface-Methods ----
		/// <summary>
		/// Updates the short name
		/// </summary>
		void SetShortName(string Name);
		/// <summary>
		/// Sets the display name
		/// </summary>
		void SetDisplayName(ITcLangTxt pDisplay);
		/// <summary>
		/// Sets the comment
		/// </summary>
		void SetComment(ITcLangTxt pComment);
    }
}
