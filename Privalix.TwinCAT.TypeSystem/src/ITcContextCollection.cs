using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcContextCollection
	/// </summary>
    [Guid("481c1f7e-66bb-a3ba-770e-56fc635922ee")]
	public interface ITcContextCollection : IEnumerable<ITcContext>, IEnumerable, IDynamicCastable, IDisposable
	{
		// ---- Properties ----
		/// <summary>
		/// Returns the number of items in the collection
		/// </summary>
		int Size { get; }
		/* indexed property syntax */
		ITcContext this[int Index] { get; } // indexed property syntax

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns a new TcContextCollection containing the range of items between the two indices
		/// </summary>
		ITcContextCollection GetItemRange(int lBound, int uBound);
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
		void RemoveItem(ITcContext pItem);
		/// <summary>
		/// Returns true if this collection is locked and can be changed
		/// </summary>
		bool IsLocked { get; }
		/// <summary>
		/// Create 'TwinCAT V3' styled XML representation
		/// </summary>
		string ToXmlString();

		/// <summary>
		/// Lookup a member by ID
		/// </summary>
		ITcContext LookupItemById(uint CtxId);

		/// <summary>
		/// Add a context. Last added context will become the topmost context in the collection
		/// </summary>
		ITcContext CreateItem(uint CtxId, string Name, ushort AdsPort, TcCtxManualConfig Config, uint Priority, uint CycleTime, uint SortOrder);
    }
}
