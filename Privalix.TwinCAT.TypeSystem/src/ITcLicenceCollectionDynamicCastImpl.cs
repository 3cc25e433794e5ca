/*
 * Supplies the dynamic-cast implementation of ITcLicenceCollection. Every member casts the
 * receiver to HandleOwner, fetches an ITcLicenceCollection through GetQueryInterface, and forwards
 * arguments and results unchanged. Indexing, range reads and removals, lookup by Guid and item
 * creation all run in the queried collection, and this interface does no bounds checks of its own.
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
    internal interface ITcLicenceCollectionDynamicCastImpl : ITcLicenceCollection, IEnumerable<ITcLicence>, IEnumerable, IDynamicCastable, System.IDisposable
    {
        int ITcLicenceCollection.Size
        {
            // Size is fetched from the queried collection on each read rather than kept here.
            get=> ((HandleOwner)this).GetQueryInterface<ITcLicenceCollection>().Size;
        }
        TwinCAT.TypeSystem.ITcLicence ITcLicenceCollection.this[int Index]
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcLicenceCollection>()[Index];
        }
        /// <summary>
        /// lBound and uBound pass straight through. Whether the range is inclusive and how
        /// out-of-range bounds are treated is decided by the queried collection.
        /// </summary>
        TwinCAT.TypeSystem.ITcLicenceCollection ITcLicenceCollection.GetItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcLicenceCollection>().GetItemRange(lBound,uBound);
        /// <summary>
        /// The array is typed object[], so elements come back untyped.
        /// </summary>
        object[] ITcLicenceCollection.ToArray() => ((HandleOwner)this).GetQueryInterface<ITcLicenceCollection>().ToArray();
        void ITcLicenceCollection.AddItem(ITcLicence pItem) => ((HandleOwner)this).GetQueryInterface<ITcLicenceCollection>().AddItem(pItem);
        void ITcLicenceCollection.RemoveItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcLicenceCollection>().RemoveItemRange(lBound,uBound);
        void ITcLicenceCollection.RemoveAll() => ((HandleOwner)this).GetQueryInterface<ITcLicenceCollection>().RemoveAll();
        TwinCAT.TypeSystem.ITcLicenceCollection ITcLicenceCollection.Clone() => ((HandleOwner)this).GetQueryInterface<ITcLicenceCollection>().Clone();
        void ITcLicenceCollection.RemoveItem(ITcLicence pItem) => ((HandleOwner)this).GetQueryInterface<ITcLicenceCollection>().RemoveItem(pItem);
        /// <summary>
        /// SetItem forwards Index and pType unchanged; index validation happens, if at all, in the
        /// queried collection.
        /// </summary>
        void ITcLicenceCollection.SetItem(int Index, ITcLicence pType) => ((HandleOwner)this).GetQueryInterface<ITcLicenceCollection>().SetItem(Index,pType);
        TwinCAT.TypeSystem.ITcLicence ITcLicenceCollection.LookupItem(System.Guid Id) => ((HandleOwner)this).GetQueryInterface<ITcLicenceCollection>().LookupItem(Id);
        /// <summary>
        /// All five arguments are forwarded positionally in declaration order, so reordering the
        /// parameters here would shift values into the wrong slots.
        /// </summary>
        TwinCAT.TypeSystem.ITcLicence ITcLicenceCollection.CreateItem(Guid LicenseId, string Display, string OrderNo, string SortOrder, uint Restriction) => ((HandleOwner)this).GetQueryInterface<ITcLicenceCollection>().CreateItem(LicenseId,Display,OrderNo,SortOrder,Restriction);
    }
}
