/*
 * Makes a HandleOwner-based object usable as an ITcTypeRefCollection by forwarding each member to
 * the ITcTypeRefCollection fetched through GetQueryInterface. The index and range members behave
 * like the other list-style collections, and there are two lookups, one by Guid and one by name.
 * Arguments pass through unchanged, and this layer neither validates nor stores anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    [System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    internal interface ITcTypeRefCollectionDynamicCastImpl : ITcTypeRefCollection, IEnumerable<ITcTypeRef>, IEnumerable, IDynamicCastable, IDisposable
    {
        int ITcTypeRefCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcTypeRefCollection>().Size;

        ITcTypeRef ITcTypeRefCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcTypeRefCollection>()[Index];

        ITcTypeRefCollection ITcTypeRefCollection.GetItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcTypeRefCollection>().GetItemRange(lBound, uBound);

        object[] ITcTypeRefCollection.ToArray()
            => ((HandleOwner)this).GetQueryInterface<ITcTypeRefCollection>().ToArray();

        void ITcTypeRefCollection.AddItem(ITcTypeRef pItem)
            => ((HandleOwner)this).GetQueryInterface<ITcTypeRefCollection>().AddItem(pItem);

        void ITcTypeRefCollection.RemoveItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcTypeRefCollection>().RemoveItemRange(lBound, uBound);

        void ITcTypeRefCollection.RemoveAll()
            => ((HandleOwner)this).GetQueryInterface<ITcTypeRefCollection>().RemoveAll();

        ITcTypeRefCollection ITcTypeRefCollection.Clone()
            => ((HandleOwner)this).GetQueryInterface<ITcTypeRefCollection>().Clone();

        void ITcTypeRefCollection.RemoveItem(ITcTypeRef pItem)
           => ((HandleOwner)this).GetQueryInterface<ITcTypeRefCollection>().RemoveItem(pItem);

        void ITcTypeRefCollection.SetItem(int Index, ITcTypeRef pType)
            => ((HandleOwner)this).GetQueryInterface<ITcTypeRefCollection>().SetItem(Index, pType);

        /// <summary>
        /// TypeId, Name, IsRef, PointerDepth, Flags and pProps all pass through unchanged; any
        /// consistency check between the Guid and the name, or on PointerDepth, is left to the
        /// target.
        /// </summary>
        ITcTypeRef ITcTypeRefCollection.CreateItem(
            Guid TypeId,
            string Name,
            bool IsRef,
            int PointerDepth,
            TcConstFlags Flags,
            ITcPropertyCollection pProps
        ) => ((HandleOwner)this).GetQueryInterface<ITcTypeRefCollection>().CreateItem(TypeId, Name, IsRef, PointerDepth, Flags, pProps);

        ITcTypeRef ITcTypeRefCollection.LookupItemByGuid(Guid Id)
            => ((HandleOwner)this).GetQueryInterface<ITcTypeRefCollection>().LookupItemByGuid(Id);

        /// <summary>
        /// Where LookupItemByGuid yields a single ITcTypeRef, the name lookup yields a whole
        /// ITcTypeRefCollection, as returned by the target.
        /// </summary>
        ITcTypeRefCollection ITcTypeRefCollection.LookupItemByName(string Name)
            => ((HandleOwner)this).GetQueryInterface<ITcTypeRefCollection>().LookupItemByName(Name);

    }
}
