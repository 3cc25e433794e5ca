/*
 * Supplies the dynamic-cast implementation of ITcModuleCollection. Each member casts the receiver
 * to HandleOwner, gets an ITcModuleCollection from GetQueryInterface, and forwards the call.
 * Reading, range selection and removal all run in the queried collection, with bounds and item
 * matching decided there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModuleCollectionDynamicCastImpl : ITcModuleCollection, IEnumerable<ITcModule>, IEnumerable, IDynamicCastable, System.IDisposable
	{
		int ITcModuleCollection.Size { get => ((HandleOwner)this).GetQueryInterface<ITcModuleCollection>().Size; }
		TwinCAT.TypeSystem.ITcModule ITcModuleCollection.this[int Index] { get => ((HandleOwner)this).GetQueryInterface<ITcModuleCollection>()[Index]; }
		/// <summary>
		/// lBound and uBound are forwarded unchanged, as they are for RemoveItemRange below.
		/// </summary>
		TwinCAT.TypeSystem.ITcModuleCollection ITcModuleCollection.GetItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcModuleCollection>().GetItemRange(lBound,uBound);
		object[] ITcModuleCollection.ToArray() => ((HandleOwner)this).GetQueryInterface<ITcModuleCollection>().ToArray();
		void ITcModuleCollection.RemoveItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcModuleCollection>().RemoveItemRange(lBound,uBound);
		void ITcModuleCollection.RemoveAll() => ((HandleOwner)this).GetQueryInterface<ITcModuleCollection>().RemoveAll();
		void ITcModuleCollection.RemoveItem(ITcModule pItem) => ((HandleOwner)this).GetQueryInterface<ITcModuleCollection>().RemoveItem(pItem);
		/// <summary>
		/// IsLocked belongs to the collection itself rather than to an item, and it is read-only
		/// here.
		/// </summary>
		bool ITcModuleCollection.IsLocked
		{
			get => ((HandleOwner)this).GetQueryInterface<ITcModuleCollection>().IsLocked;
		}
	}
}
