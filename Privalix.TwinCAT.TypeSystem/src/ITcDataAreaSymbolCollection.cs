using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcDataAreaSymbolCollection
	/// </summary>
    [Guid("f78242d7-cd7c-44cf-72f2-0cdbd56bdbc2")]
	public interface ITcDataAreaSymbolCollection : IEnumerable<ITcDataAreaSymbol>, IEnumerable, IDynamicCastable, IDisposable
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
		ITcDataAreaSymbol this[int Index] { get; } // indexed property syntax

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns a new TcDataAreaSymbolCollection containing the range of items between the two indices
		/// </summary>
		ITcDataAreaSymbolCollection GetItemRange(int lBound, int uBound);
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
		void RemoveItem(ITcDataAreaSymbol pItem);
        /// <summary>
        /// Returns true if this collection is locked and can be changed
        /// </summary>
		bool IsLocked { get; }

		/// <summary>
		/// Creates a new element inside of the collection
		/// </summary>
		ITcDataAreaSymbol CreateItem(string Name, ITcTypeRef pRef, uint Ptcid, TcDataAreaSymbolFlags Flags, long BitOffsX86, long BitOffsX64, ITcPropertyCollection pProps);
    }
}
