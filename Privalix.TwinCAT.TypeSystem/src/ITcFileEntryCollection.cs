using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcFileEntryCollection
	/// </summary>
    [Guid("e1bce8f5-15fb-8c95-b8e6-a8c188ff5ad8")]
	public interface ITcFileEntryCollection : IEnumerable<ITcFileEntry>, IEnumerable, IDynamicCastable, IDisposable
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
		ITcFileEntry this[int Index] { get; } // indexed property syntax

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns a new TcFileEntryCollection containing the range of items between the two indices
		/// </summary>
		ITcFileEntryCollection GetItemRange(int lBound, int uBound);
		/// <summary>
		/// Removes all items in the range between the two indices
		/// </summary>
		void RemoveItemRange(int lBound, int uBound);
        /// <summary>
        /// Returns an ordinary object[]
        /// </summary>
        new object[] ToArray();
        /// <summary>
        /// Removes all items in the collection
        /// </summary>
        void RemoveAll();
		/// <summary>
		/// Removes an item from the collection. A COM exception will occur, if pItem does not belong to the collection.
		/// </summary>
		void RemoveItem(ITcFileEntry pItem);
		/// <summary>
		/// Returns true if locked, else returns false
		/// </summary>
		bool IsLocked { get; }
		/// <summary>
		/// A valid XML representation of the whole object instance
		/// </summary>
		string ToXmlString();

		/// <summary>
		/// Add an item to the collection.
		/// </summary>
		ITcFileEntry CreateItem(TcFileEntryType Type, TcFileEntryEventFlags Flags);
    }
}
