using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcDataAreaCollection
	/// </summary>
    [Guid("57b499df-4a3c-7b1e-bcbb-d0cfe3dc62ec")]
	public interface ITcDataAreaCollection : IEnumerable<ITcDataArea>, IEnumerable, IDynamicCastable, IDisposable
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
		ITcDataArea this[int Index] { get; } // indexed property syntax

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns a new TcDataAreaCollection containing the range of items between the two indices
		/// </summary>
		ITcDataAreaCollection GetItemRange(int lBound, int uBound);
        /// <summary>
        /// Returns an ordinary array
        /// </summary>
        new object[] ToArray();
		/// <summary>
		/// Removes all items in the range between the two indices
		/// </summary>
		void RemoveItemRange(int lBound, int uBound);
		/// <summary>
		/// Removes all items in the collection
		/// </summary>
		void RemoveAll();
		/// <summary>
		/// Removes an item from the collection. A COM exception will occur, if pItem does not belong to the collection.
		/// </summary>
		void RemoveItem(ITcDataArea pItem);
		/// <summary>
		/// Returns true if this collection is locked and can be changed
		/// </summary>
		bool IsLocked { get; }

		/// <summary>
		/// Creates a new element inside of the collection
		/// </summary>
		ITcDataArea CreateItem(string Name, uint No, uint CtxId, ITcPropertyCollection pProps, ITcType pType);
    }
}
