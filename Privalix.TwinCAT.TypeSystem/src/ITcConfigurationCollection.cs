using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcConfigurationCollection
	/// </summary>
    [Guid("5987dc19-7ada-2170-c8b7-2050c50e3db3")]
	public interface ITcConfigurationCollection : IEnumerable<ITcConfiguration>, IEnumerable, IDynamicCastable, IDisposable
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
		ITcConfiguration this[int Index] { get; } // indexed property syntax

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns a new TcConfigurationCollection containing the range of items between the two indices
		/// </summary>
		ITcConfigurationCollection GetItemRange(int lBound, int uBound);
        /// <summary>
        /// Returns an ordinary array
        /// </summary>
        new object[] ToArray();
		/// <summary>
		/// Adds an item to the (end of the) collection
		/// </summary>
		void AddItem(ITcConfiguration pItem);
		/// <summary>
		/// Removes all items in the range between the two indices
		/// </summary>
		void RemoveItemRange(int lBound, int uBound);
		/// <summary>
		/// Removes all items in the collection
		/// </summary>
		void RemoveAll();
		/// <summary>
		/// Creates a copy of the collection
		/// </summary>
		ITcConfigurationCollection Clone();
		/// <summary>
		/// Removes an item from the collection. A COM exception will occur, if pItem does not belong to the collection.
		/// </summary>
		void RemoveItem(ITcConfiguration pItem);
		/// <summary>
		/// Replaces the item indexed by Index with the pType parameter
		/// </summary>
		void SetItem(int Index, ITcConfiguration pType);
		/// <summary>
		/// Create 'TwinCAT V3' styled XML representation
		/// </summary>
		string ToXmlString();

		/// <summary>
		/// Create a new configuration item inside the collection. Last added item will become the new topmost item in the collection
		/// </summary>
		ITcConfiguration CreateItem(string Name, string Group, Guid Guid);
    }
}
