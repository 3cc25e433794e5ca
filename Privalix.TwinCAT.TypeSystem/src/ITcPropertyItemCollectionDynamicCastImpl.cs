/*
 * Gives objects derived from HandleOwner an ITcPropertyItemCollection face at cast time. The
 * DynamicInterfaceCastableImplementation attribute lets the runtime use these default bodies, and
 * each one fetches the real ITcPropertyItemCollection with GetQueryInterface and delegates the
 * same member to it. Indexing, range removal, lookup and creation all run in the target, so their
 * bounds, null and duplicate rules are the target's, not this layer's.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    [System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    internal interface ITcPropertyItemCollectionDynamicCastImpl : ITcPropertyItemCollection, IEnumerable<ITcPropertyItem>, IEnumerable, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// The cast to HandleOwner is the one hard requirement of every member here; an object of
        /// any other class throws InvalidCastException on first use of this interface.
        /// </summary>
        int ITcPropertyItemCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcPropertyItemCollection>().Size;

        ITcPropertyItem ITcPropertyItemCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcPropertyItemCollection>()[Index];

        ITcPropertyItemCollection ITcPropertyItemCollection.GetItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcPropertyItemCollection>().GetItemRange(lBound, uBound);

        object[] ITcPropertyItemCollection.ToArray()
            => ((HandleOwner)this).GetQueryInterface<ITcPropertyItemCollection>().ToArray();

        void ITcPropertyItemCollection.AddItem(ITcPropertyItem pItem)
            => ((HandleOwner)this).GetQueryInterface<ITcPropertyItemCollection>().AddItem(pItem);

        /// <summary>
        /// Removal bounds are passed on untouched; an empty or reversed range is handled, or
        /// rejected, by the target.
        /// </summary>
        void ITcPropertyItemCollection.RemoveItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcPropertyItemCollection>().RemoveItemRange(lBound, uBound);

        void ITcPropertyItemCollection.RemoveAll()
            => ((HandleOwner)this).GetQueryInterface<ITcPropertyItemCollection>().RemoveAll();

        ITcPropertyItemCollection ITcPropertyItemCollection.Clone()
            => ((HandleOwner)this).GetQueryInterface<ITcPropertyItemCollection>().Clone();

        void ITcPropertyItemCollection.RemoveItem(ITcPropertyItem pItem)
           => ((HandleOwner)this).GetQueryInterface<ITcPropertyItemCollection>().RemoveItem(pItem);

        void ITcPropertyItemCollection.SetItem(int Index, ITcPropertyItem pType)
            => ((HandleOwner)this).GetQueryInterface<ITcPropertyItemCollection>().SetItem(Index, pType);

        string ITcPropertyItemCollection.ToXmlString()
            => ((HandleOwner)this).GetQueryInterface<ITcPropertyItemCollection>().ToXmlString();

        ITcPropertyItem ITcPropertyItemCollection.LookupItem(string Name)
            => ((HandleOwner)this).GetQueryInterface<ITcPropertyItemCollection>().LookupItem(Name);

        /// <summary>
        /// Twelve arguments are forwarded in order; the long bit sizes, the uint get and set code
        /// offsets, and the two ITcLangTxt values pComment and pUnit each come in same-typed pairs,
        /// so a swap within a pair compiles but puts values in each other's slots.
        /// </summary>
        ITcPropertyItem ITcPropertyItemCollection.CreateItem(
            string Name,
            ITcTypeRef pTypeRef,
            long BitSizeX86,
            long BitSizeX64,
            uint GetCodeOffs,
            uint SetCodeOffs,
            ITcArrayInfoCollection pArrays,
            ITcPropertyCollection pProps,
            bool HideSubItems,
            ITcLangTxt pComment,
            ITcLangTxt pUnit,
            string Xml
        ) => ((HandleOwner)this).GetQueryInterface<ITcPropertyItemCollection>().CreateItem(Name, pTypeRef, BitSizeX86, BitSizeX64, GetCodeOffs, SetCodeOffs, pArrays, pProps, HideSubItems, pComment, pUnit, Xml);

        ITcPropertyItem ITcPropertyItemCollection.CreateItemFromXmlString(string pStr)
            => ((HandleOwner)this).GetQueryInterface<ITcPropertyItemCollection>().CreateItemFromXmlString(pStr);
    }
}
