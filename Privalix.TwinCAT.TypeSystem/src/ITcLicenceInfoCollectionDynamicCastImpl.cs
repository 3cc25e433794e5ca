/*
 * Supplies the dynamic-cast implementation of ITcLicenceInfoCollection. Every member casts the
 * receiver to HandleOwner, obtains an ITcLicenceInfoCollection through GetQueryInterface, and
 * forwards arguments and results unchanged. Adding, replacing, range removal, cloning and lookup
 * by Guid all run in the queried collection. This layer does no checking and keeps no state.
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
    internal interface ITcLicenceInfoCollectionDynamicCastImpl : ITcLicenceInfoCollection, IEnumerable<ITcLicenceInfo>, IEnumerable, IDynamicCastable, System.IDisposable
	{
		/// <summary>
		/// Size is fetched on each read rather than kept here.
		/// </summary>
		int ITcLicenceInfoCollection.Size { get => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfoCollection>().Size; }
		/// <summary>
		/// Index is passed unchanged, and bounds checking is left to the queried collection.
		/// </summary>
		TwinCAT.TypeSystem.ITcLicenceInfo ITcLicenceInfoCollection.this[int Index] { get => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfoCollection>()[Index]; }
		/// <summary>
		/// lBound and uBound are forwarded as given, and the sub-collection returned is the queried
		/// collection's result.
		/// </summary>
		TwinCAT.TypeSystem.ITcLicenceInfoCollection ITcLicenceInfoCollection.GetItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfoCollection>().GetItemRange(lBound,uBound);
		object[] ITcLicenceInfoCollection.ToArray() => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfoCollection>().ToArray();
		void ITcLicenceInfoCollection.AddItem(ITcLicenceInfo pItem) => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfoCollection>().AddItem(pItem);
		/// <summary>
		/// Uses the same lBound and uBound pair as GetItemRange, both forwarded unchanged.
		/// </summary>
		void ITcLicenceInfoCollection.RemoveItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfoCollection>().RemoveItemRange(lBound,uBound);
		void ITcLicenceInfoCollection.RemoveAll() => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfoCollection>().RemoveAll();
		TwinCAT.TypeSystem.ITcLicenceInfoCollection ITcLicenceInfoCollection.Clone() => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfoCollection>().Clone();
		void ITcLicenceInfoCollection.RemoveItem(ITcLicenceInfo pItem) => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfoCollection>().RemoveItem(pItem);
		/// <summary>
		/// Replaces the entry at Index through the queried collection, with pType as the item to
		/// store.
		/// </summary>
		void ITcLicenceInfoCollection.SetItem(int Index, ITcLicenceInfo pType) => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfoCollection>().SetItem(Index,pType);
		/// <summary>
		/// The Guid is passed as is, and the result is whatever the queried collection's lookup
		/// returns.
		/// </summary>
		TwinCAT.TypeSystem.ITcLicenceInfo ITcLicenceInfoCollection.LookupItem(System.Guid Id) => ((HandleOwner)this).GetQueryInterface<ITcLicenceInfoCollection>().LookupItem(Id);
	}
}
