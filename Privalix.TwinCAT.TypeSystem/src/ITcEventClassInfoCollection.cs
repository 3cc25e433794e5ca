using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcEventClassInfoCollection
	/// </summary>
    [Guid("b41ec7fe-356b-579c-fd79-fdd1c46aee0c")]
	public interface ITcEventClassInfoCollection : IEnumerable<ITcEventClassInfo>, IEnumerable, IDynamicCastable, IDisposable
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
        ITcEventClassInfo this[int Index] { get; } // indexed property syntax
		/// <summary>
		/// Returns a new TcEventClassInfoCollection containing the range of items between the two indices
		/// </summary>
		ITcEventClassInfoCollection GetItemRange(int lBound, int uBound);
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
		void RemoveItem(ITcEventClassInfo pItem);
		/// <summary>
		/// Returns true if this collection is locked and can be changed
		/// </summary>
		bool IsLocked { get; }
		/// <summary>
		/// Create an item
		/// </summary>
		ITcEventClassInfo CreateItem(ITcTypeRef pType, ITcLangTxt pComment);
    }
}
