/*
 * Relays ITcRelationMapEntryCollection calls made on a HandleOwner-based object to the
 * ITcRelationMapEntryCollection that GetQueryInterface yields for it. Every member casts this,
 * fetches the target and calls it with the original arguments, so the target alone decides
 * validity, ordering and failure. The interface offers no name lookup; entries are reached by
 * index, by range or through the enumerable interfaces it inherits.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    [System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    internal interface ITcRelationMapEntryCollectionDynamicCastImpl : ITcRelationMapEntryCollection, IEnumerable<ITcRelationMapEntry>, IEnumerable, IDynamicCastable, IDisposable
    {
        int ITcRelationMapEntryCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntryCollection>().Size;

        ITcRelationMapEntry ITcRelationMapEntryCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntryCollection>()[Index];

        /// <summary>
        /// The returned range is the target's own ITcRelationMapEntryCollection result, handed back
        /// without being wrapped or copied here.
        /// </summary>
        ITcRelationMapEntryCollection ITcRelationMapEntryCollection.GetItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntryCollection>().GetItemRange(lBound, uBound);

        object[] ITcRelationMapEntryCollection.ToArray()
            => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntryCollection>().ToArray();

        void ITcRelationMapEntryCollection.AddItem(ITcRelationMapEntry pItem)
            => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntryCollection>().AddItem(pItem);

        void ITcRelationMapEntryCollection.RemoveItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntryCollection>().RemoveItemRange(lBound, uBound);

        void ITcRelationMapEntryCollection.RemoveAll()
            => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntryCollection>().RemoveAll();

        ITcRelationMapEntryCollection ITcRelationMapEntryCollection.Clone()
            => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntryCollection>().Clone();

        void ITcRelationMapEntryCollection.RemoveItem(ITcRelationMapEntry pItem)
           => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntryCollection>().RemoveItem(pItem);

        /// <summary>
        /// Index and pType go through unchanged; bounds on Index are enforced only by the target.
        /// </summary>
        void ITcRelationMapEntryCollection.SetItem(int Index, ITcRelationMapEntry pType)
            => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntryCollection>().SetItem(Index, pType);

        string ITcRelationMapEntryCollection.ToXmlString()
            => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntryCollection>().ToXmlString();

        /// <summary>
        /// All four arguments are uint, so the compiler cannot catch a reordering; BitSize,
        /// BitOffsOwn, BitOffsType and Lvl must stay in the target's declared order or sizes,
        /// offsets and level get swapped silently.
        /// </summary>
        ITcRelationMapEntry ITcRelationMapEntryCollection.CreateItem(
            uint BitSize,
            uint BitOffsOwn,
            uint BitOffsType,
            uint Lvl
        ) => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntryCollection>().CreateItem(BitSize, BitOffsOwn, BitOffsType, Lvl);

        ITcRelationMapEntry ITcRelationMapEntryCollection.CreateItemFromXmlString(string pStr)
            => ((HandleOwner)this).GetQueryInterface<ITcRelationMapEntryCollection>().CreateItemFromXmlString(pStr);
    }

}
