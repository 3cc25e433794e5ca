using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcEnumInfoCollection
	/// </summary>
    [Guid("5a4b0fb0-7bac-582b-c647-28a8648543c8")]
	public interface ITcEnumInfoCollection : IEnumerable<ITcEnumInfo>, IEnumerable, IDynamicCastable, IDisposable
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
		ITcEnumInfo this[int Index] { get; } // indexed property syntax

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns a new TcEnumInfoCollection containing the range of items between the two indices
		/// </summary>
		ITcEnumInfoCollection GetItemRange(int lBound, int uBound);
        /// <summary>
        /// Returns an ordinary array
        /// </summary>
        new object[] ToArray();
		/// <summary>
		/// Adds an item to the (end of the) collection
		/// </summary>
		void AddItem(ITcEnumInfo pItem);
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
		ITcEnumInfoCollection Clone();
		/// <summary>
		/// Removes an item from the collection. A COM exception will occur, if pItem does not belong to the collection.
		/// </summary>
		void RemoveItem(ITcEnumInfo pItem);
		/// <summary>
		/// Replaces the item indexed by Index with the pType parameter
		/// </summary>
		void SetItem(int Index, ITcEnumInfo pType);
		/// <summary>
		/// Create 'TwinCAT V3' styled XML representation
		/// </summary>
		string ToXmlString();

		/// <summary>
		/// Returns the item with the given name
		/// </summary>
		ITcEnumInfo LookupItem(string Name);
		/// <summary>
		/// Creates an element and appends it to the end of the collection
		/// </summary>
		ITcEnumInfo CreateItem(ITcLangTxt pText, uint Value = 0, ITcLangTxt pComment = null);
		/// <summary>
		/// Creates an element from XML and appends it to the end of the collection
		/// </summary>
		ITcEnumInfo CreateItemFromXmlString(string pStr);
		/// <summary>
		/// Creates an element and appends it to the end of the collection
		/// </summary>
		ITcEnumInfo CreateItemEx(ITcLangTxt pText, long Value = 0, bool signedValue = false, ITcLangTxt pComment = null);
    }
}
