using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcDefaultIec
	/// </summary>
    [Guid("b53b46fb-688a-57f3-2262-071fa45a96f9")]
	public interface ITcDefaultIec : IDynamicCastable, IDisposable
	{
		// ---- Interface-Methods ----
		/// <summary>
		/// Returns an IEC declaration
		/// </summary>
		string IecDeclaration(bool UseShortNames);
    }
}
