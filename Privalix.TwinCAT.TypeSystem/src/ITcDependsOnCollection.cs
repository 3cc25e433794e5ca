using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcDependsOnCollection
	/// </summary>
    [Guid("b2a3e7f3-afa0-0b92-0f10-b15a30d1c608")]
	public interface ITcDependsOnCollection : IEnumerable<ITcDependsOn>, IEnumerable, IDynamicCastable, IDisposable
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
		ITcDependsOn this[int Index] { get; } // indexed property syntax

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns a new TcDependsOnCollection containing the range of items between the two indices
		/// </summary>
		ITcDependsOnCollection GetItemRange(int lBound, int uBound);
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
		void RemoveItem(ITcDependsOn pItem);
		/// <summary>
		/// Returns true if this collection is locked and can be changed
		/// </summary>
		bool IsLocked { get; }
		/// <summary>
		/// Create 'TwinCAT V3' styled XML representation of the whole collection
		/// </summary>
		string ToXmlString();

		/// <summary>
		/// Creates a dependency from the values ITcDependsOn exposes as Clsid, ClassFactory, LibId
		/// and IsRealTimeInstantiable. This interface has no AddItem, so this is the only way it
		/// offers to add an item.
		/// </summary>
		ITcDependsOn CreateItem(Guid Clsid, string ClassFactory, string LibId, bool RealtimeInstantiable);
    }
}
