using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcInterfacePtrCollection
	/// </summary>
    [Guid("88981695-8c70-a285-5c08-60b20b8db853")]
	public interface ITcInterfacePtrCollection : IEnumerable<ITcInterfacePointer>, IEnumerable, IDynamicCastable, IDisposable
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
        ITcInterfacePointer this[int Index] { get; } // indexed property syntax
		/// <summary>
        /// Returns a new TcInterfacePtrCollection containing the range of items between the two indices
        /// </summary>
        ITcInterfacePtrCollection GetItemRange(int lBound, int uBound);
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
        void RemoveItem(ITcInterfacePointer pItem);
		/// <summary>
		/// Returns true if locked, else returns false
		/// </summary>
		bool IsLocked { get; }

        /// <summary>
        /// Searches for an item by its name
        /// </summary>
        ITcInterfacePointer LookupItemByName(string Name);
        /// <summary>
        /// Searches for an item by its Ptcid
        /// </summary>
        ITcInterfacePointer LookupItemByPid(uint Pid);
        /// <summary>
        /// Adds an interface pointer to the end of the collection
        /// </summary>
        ITcInterfacePointer CreateItem(string Name, ITcTypeRef pTypeRef, uint Ptcid, uint CtxId, uint Otcid);
    }
}
