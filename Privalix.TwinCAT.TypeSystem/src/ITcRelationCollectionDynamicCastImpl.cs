/*
 * Implements ITcRelationCollection for HandleOwner-based objects by delegation. When such an
 * object is cast to the interface, the runtime uses these bodies, and each one obtains the
 * ITcRelationCollection from GetQueryInterface and invokes the same member with the same
 * arguments. Results, including new collections from GetItemRange and Clone, are returned as the
 * target produced them, without being wrapped here.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    [System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    internal interface ITcRelationCollectionDynamicCastImpl : ITcRelationCollection, IEnumerable<ITcRelation>, IEnumerable, IDynamicCastable, IDisposable
    {
        int ITcRelationCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcRelationCollection>().Size;

        ITcRelation ITcRelationCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcRelationCollection>()[Index];

        ITcRelationCollection ITcRelationCollection.GetItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcRelationCollection>().GetItemRange(lBound, uBound);

        object[] ITcRelationCollection.ToArray()
            => ((HandleOwner)this).GetQueryInterface<ITcRelationCollection>().ToArray();

        void ITcRelationCollection.AddItem(ITcRelation pItem)
            => ((HandleOwner)this).GetQueryInterface<ITcRelationCollection>().AddItem(pItem);

        void ITcRelationCollection.RemoveItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcRelationCollection>().RemoveItemRange(lBound, uBound);

        void ITcRelationCollection.RemoveAll()
            => ((HandleOwner)this).GetQueryInterface<ITcRelationCollection>().RemoveAll();

        ITcRelationCollection ITcRelationCollection.Clone()
            => ((HandleOwner)this).GetQueryInterface<ITcRelationCollection>().Clone();

        void ITcRelationCollection.RemoveItem(ITcRelation pItem)
           => ((HandleOwner)this).GetQueryInterface<ITcRelationCollection>().RemoveItem(pItem);

        void ITcRelationCollection.SetItem(int Index, ITcRelation pType)
            => ((HandleOwner)this).GetQueryInterface<ITcRelationCollection>().SetItem(Index, pType);

        /// <summary>
        /// The XML text is produced wholly by the target; this member only relays the string.
        /// </summary>
        string ITcRelationCollection.ToXmlString()
            => ((HandleOwner)this).GetQueryInterface<ITcRelationCollection>().ToXmlString();

        /// <summary>
        /// pNames and pMappedNames are both string arrays passed side by side, so their order in
        /// this call must match the target's signature; how entries in the two arrays correspond is
        /// up to the target.
        /// </summary>
        ITcRelation ITcRelationCollection.CreateItem(
            Guid TypeId,
            string TypeName,
            string[] pNames,
            string[] pMappedNames,
            uint Priority,
            TcRelationFlags Flags,
            ITcRelationMapEntryCollection pMap
        ) => ((HandleOwner)this).GetQueryInterface<ITcRelationCollection>().CreateItem(TypeId, TypeName, pNames, pMappedNames, Priority, Flags, pMap);

        /// <summary>
        /// Unlike the other collections' name lookups, this one is keyed by a Guid; the result for
        /// an unknown Id comes from the target unchanged.
        /// </summary>
        ITcRelation ITcRelationCollection.LookupItem(Guid Id)
            => ((HandleOwner)this).GetQueryInterface<ITcRelationCollection>().LookupItem(Id);

        ITcRelation ITcRelationCollection.CreateItemFromXmlString(string pStr)
            => ((HandleOwner)this).GetQueryInterface<ITcRelationCollection>().CreateItemFromXmlString(pStr);
    }

}
