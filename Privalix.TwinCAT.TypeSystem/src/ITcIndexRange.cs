using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcIndexRange
	/// </summary>
    [Guid("da2b809a-4226-ccf9-2bfd-2d19a67413bd")]
	public interface ITcIndexRange : IDynamicCastable, IDisposable
	{
		// ---- Properties ----
		/// <summary>
		/// Returns the dimension of the index
		/// </summary>
		int Dimension { get; }
		/// <summary>
		/// Returns the lower boundaries in each dimension
		/// </summary>
		long[] lBound { get; }
		/// <summary>
		/// Returns the upper boundaries in each dimension
		/// </summary>
		long[] uBound { get; }
		/// <summary>
		/// Returns the extent in each dimension, one entry per dimension as in lBound and uBound
		/// </summary>
		long[] Extent { get; }
		/// <summary>
		/// Returns the total number of elements in the range, which the flat indices of GetIndex
		/// and ToFlatIndex address
		/// </summary>
		long ElementCount { get; }

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns true, if all fields of the index are inside of the range
		/// </summary>
		bool CheckBoundsIndex(ITcIndex pIndex);
		/// <summary>
		/// Returns true, if all fields of the range are inside of the range
		/// </summary>
		bool CheckBoundsRange(ITcIndexRange pRange);
		/// <summary>
		/// Implements a clone
		/// </summary>
		ITcIndexRange Clone();
		/// <summary>
		/// Converts a flat index to a multidimensional indexed index
		/// </summary>
		ITcIndex GetIndex(long FlatIdx);
		/// <summary>
		/// Converts a multidimensional index to a flat index
		/// </summary>
		long ToFlatIndex(ITcIndex pIndex);
    }
}
