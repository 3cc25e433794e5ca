using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcDataPtrCollection
	/// </summary>
    [Guid("64cf20d2-9434-26c7-42f2-e85c28127391")]
	public interface ITcDataPtrCollection : IEnumerable<ITcDataPointer>, IEnumerable, IDynamicCastable, IDisposable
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
		ITcDataPointer this[int Index] { get; } // indexed property syntax

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns a new TcDataPtrCollection containing the range of items between the two indices
		/// </summary>
		ITcDataPtrCollection GetItemRange(int lBound, int uBound);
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
		void RemoveItem(ITcDataPointer pItem);
		/// <summary>
		/// Returns true if this collection is locked and can be changed
		/// </summary>
		bool IsLocked { get; }

		/// <summary>
		/// Searches for an item by its name
		/// </summary>
		ITcDataPointer LookupItemByName(string Name);
		/// <summary>
		/// Searches for an item by its Ptcid
		/// </summary>
		ITcDataPointer LookupItemByPid(uint Pid);
		/// <summary>
		/// Creates a new element inside of the collection
		/// </summary>
		ITcDataPointer CreateItem(string Name, ITcTypeRef pTypeRef, uint Ptcid, ITcArrayInfo pInfo, uint CtxId, TcDataPtrData Default);
    }
}
