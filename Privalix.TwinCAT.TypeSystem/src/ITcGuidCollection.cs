using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcGuidCollection
	/// </summary>
    [Guid("a4b1e363-28fd-4c96-2e60-c57c397d61db")]
	public interface ITcGuidCollection : IDynamicCastable, IDisposable
	{
		// ---- Properties ----
		/// <summary>
		/// Returns the number of items in the collection
		/// </summary>
		int Size { get; }
		/* indexed property syntax */
		Guid this[int Index] { get; } // indexed property syntax

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns a new TcGuidCollection containing the range of items between the two indices
		/// </summary>
		ITcGuidCollection GetItemRange(int lBound, int uBound);
        /// <summary>
        /// Returns an ordinary array
        /// </summary>
        new string[] ToStringArray();
		/// <summary>
		/// Adds an item to the (end of the) collection
		/// </summary>
		void AddItem(Guid Item);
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
		ITcGuidCollection Clone();
		/// <summary>
		/// Removes an item from the collection. A COM exception will occur, if pItem does not belong to the collection.
		/// </summary>
		void RemoveItem(Guid Item);
		/// <summary>
		/// Part of comparison and lookup feature of external code generator
		/// </summary>
		Guid LookupItem(Guid Id);
		/// <summary>
		/// Replaces the item indexed by Index with the pType parameter
		/// </summary>
		void SetItem(int Index, Guid Id);
    }
}
