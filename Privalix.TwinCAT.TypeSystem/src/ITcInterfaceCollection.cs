using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcInterfaceCollection
	/// </summary>
    [Guid("e82b8cf2-b8b1-5b8f-ad1a-09e48d06315b")]
	public interface ITcInterfaceCollection : IEnumerable<ITcInterface>, IEnumerable, IDynamicCastable, IDisposable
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
        ITcInterface this[int Index] { get; } // indexed property syntax
		/// <summary>
        /// Returns a new TcInterfaceCollection containing the range of items between the two indices
        /// </summary>
        ITcInterfaceCollection GetItemRange(int lBound, int uBound);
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
        void RemoveItem(ITcInterface pItem);
		/// <summary>
		/// Returns true if this collection is locked and can be changed
		/// </summary>
		bool IsLocked { get; }
		/// <summary>
		/// Create 'TwinCAT V3' styled XML representation of the whole collection
		/// </summary>
		string ToXmlString();

		/// <summary>
		/// Creates an interface from a type reference and a set of context IDs, matching TypeRef
		/// and ContextIds of ITcInterface. No Iid is passed, and ITcInterface exposes Iid
		/// read-only, so it cannot be set afterwards.
		/// </summary>
		ITcInterface CreateItem(ITcTypeRef pTypeRef, uint[] pCtxIds);
    }
}
