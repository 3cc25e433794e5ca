using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcLicenceCollection
	/// </summary>
    [Guid("8c999a35-7d05-c8a1-9f7b-266acf5223f3")]
	public interface ITcLicenceCollection : IEnumerable<ITcLicence>, IEnumerable, IDynamicCastable, IDisposable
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
		ITcLicence this[int Index] { get; } // indexed property syntax

		// ---- Interface-Methods ----

		ITcLicenceCollection GetItemRange(int lBound, int uBound);
        /// <summary>
        /// Returns an ordinary array
        /// </summary>
        new object[] ToArray();
		/// <summary>
		/// Adds an item to the (end of the) collection
		/// </summary>
		void AddItem(ITcLicence pItem);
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
		ITcLicenceCollection Clone();
		/// <summary>
		/// Removes an item from the collection. A COM exception will occur, if pItem does not belong to the collection.
		/// </summary>
		void RemoveItem(ITcLicence pItem);
		/// <summary>
		/// Replaces the item indexed by Index with the pType parameter
		/// </summary>
		void SetItem(int Index, ITcLicence pType);
		/// <summary>
		/// Returns the license with the given id
		/// </summary>
		ITcLicence LookupItem(Guid Id);

		/// <summary>
		/// Create a new license item
		/// </summary>
		ITcLicence CreateItem(Guid LicenseId, string Display, string OrderNo, string SortOrder, uint Restriction);
    }
}
