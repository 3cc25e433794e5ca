using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcGroupInfoCollection
	/// </summary>
    [Guid("6815d596-d09c-4093-ea56-77f2cbc6ed9b")]
	public interface ITcGroupInfoCollection : IEnumerable<ITcGroupInfo>, IEnumerable, IDynamicCastable, IDisposable
	{
		// ---- Properties ----
		/// <summary>
		/// Returns the number of items in the collection
		/// </summary>
		int Size { get; }
		/* indexed property syntax */
		/// <summary>
        /// Returns the item indexed by Index
        /// </summary>
		ITcGroupInfo this[int Index] { get; } // indexed property syntax

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns a new TcGroupInfoCollection containing the range of items between the two indices
		/// </summary>
		ITcGroupInfoCollection GetItemRange(int lBound, int uBound);
        /// <summary>
        /// Returns an ordinary array
        /// </summary>
        new object[] ToArray();
		/// <summary>
		/// Returns the first item matching the given category name
		/// </summary>
		ITcGroupInfo LookupItem(string Name);
    }
}
