using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcIndex
	/// </summary>
    [Guid("f4738df3-cacc-355d-0bb5-e3ccc9c1e44b")]
	public interface ITcIndex : IDynamicCastable, IDisposable
	{
		// ---- Interface-Properties ----
		/// <summary>
		/// The dimension
		/// </summary>
		int Dimension { get; }
		/// <summary>
		/// Array of indices (one for each dimension)
		/// </summary>
		long[] Indices { get; set; }

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns the index at the given dimension
		/// </summary>
		long GetIndexAt(int Dim);
		/// <summary>
		/// Sets an index for given dimension
		/// </summary>
		void SetIndexAt(int Dim, long Idx);
		/// <summary>
		/// Clones itself
		/// </summary>
		ITcIndex Clone();
    }
}
