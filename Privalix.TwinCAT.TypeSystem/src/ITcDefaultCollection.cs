using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcDefaultCollection
	/// </summary>
    [Guid("c6ad08aa-390f-72ed-fe17-63fdbb74d91f")]
	public interface ITcDefaultCollection : IEnumerable<ITcDefault>, IEnumerable, IDynamicCastable, IDisposable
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
		ITcDefault this[int Index] { get; } // indexed property syntax

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns a new TcDefaultCollection containing the range of items between the two indices
		/// </summary>
		ITcDefaultCollection GetItemRange(int lBound, int uBound);
        /// <summary>
        /// Returns an ordinary array
        /// </summary>
        new object[] ToArray();
		/// <summary>
		/// Adds an item to the (end of the) collection
		/// </summary>
		void AddItem(ITcDefault pItem);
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
		ITcDefaultCollection Clone();
		/// <summary>
		/// Removes an item from the collection. A COM exception will occur, if pItem does not belong to the collection.
		/// </summary>
		void RemoveItem(ITcDefault pItem);
		/// <summary>
		/// Replaces the item indexed by Index with the pType parameter
		/// </summary>
		void SetItem(int Index, ITcDefault pType);
		/// <summary>
		/// Create 'TwinCAT V3' styled XML representation
		/// </summary>
		string ToXmlString();

		/// <summary>
		/// Creates an element and appends it to the end of the collection
		/// </summary>
		ITcDefault CreateItem(TcDefaultValueType Type, object Data, string Name);
				/// <summary>
		/// Creates an element and appends it to the end of the collection
		/// </summary>
		ITcDefault CreateStdItem(string Value, string Min, string Max, string Name);
		/// <summary>
		/// Creates an element from XML and appends it to the end of the collection
		/// </summary>
		ITcDefault CreateItemFromXmlString(string pStr);
    }
}
