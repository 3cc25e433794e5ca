using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcEventMessageCollection
	/// </summary>
    [Guid("b6a161bc-932a-3ac8-31fd-fed0a8855cb3")]
	public interface ITcEventMessageCollection : IEnumerable<ITcEventMessage>, IEnumerable, IDynamicCastable, IDisposable
	{
		// ---- Properties ----
		/// <summary>
		/// Returns the number of items in the collection
		/// </summary>
		int Size { get; }
		/* indexed property syntax */
		ITcEventMessage this[int Index] { get; } // indexed property syntax

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns a new TcEventMessageCollection containing the range of items between the two indices
		/// </summary>
		ITcEventMessageCollection GetItemRange(int lBound, int uBound);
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
		void RemoveItem(ITcEventMessage pItem);
		/// <summary>
        /// Returns true if locked, else returns false
        /// </summary>
		bool IsLocked { get; }
		/// <summary>
		/// Create an event message
		/// </summary>
		ITcEventMessage CreateItem(uint Id, ITcLangTxt pMsg, string[] pFormats);
    }
}
