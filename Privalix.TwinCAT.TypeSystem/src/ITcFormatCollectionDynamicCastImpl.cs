/*
 * Lets an object that is a HandleOwner answer casts to ITcFormatCollection. The runtime routes
 * such calls to these default interface bodies, and each one gets the ITcFormatCollection view
 * from GetQueryInterface on the same object and calls the matching member there. Arguments and
 * results pass straight through, so index ranges, null handling and failures are decided entirely
 * by that target.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    [System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    internal interface ITcFormatCollectionDynamicCastImpl : ITcFormatCollection, IEnumerable<ITcFormat>, IEnumerable, IDynamicCastable, IDisposable
    {
        int ITcFormatCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcFormatCollection>().Size;

        ITcFormat ITcFormatCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcFormatCollection>()[Index];

        /// <summary>
        /// lBound and uBound go through as given, with no ordering or range check here; what counts
        /// as a valid range is the target's rule.
        /// </summary>
        ITcFormatCollection ITcFormatCollection.GetItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcFormatCollection>().GetItemRange(lBound, uBound);

        object[] ITcFormatCollection.ToArray()
            => ((HandleOwner)this).GetQueryInterface<ITcFormatCollection>().ToArray();

        void ITcFormatCollection.AddItem(ITcFormat pItem)
            => ((HandleOwner)this).GetQueryInterface<ITcFormatCollection>().AddItem(pItem);

        void ITcFormatCollection.RemoveItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcFormatCollection>().RemoveItemRange(lBound, uBound);

        void ITcFormatCollection.RemoveAll()
            => ((HandleOwner)this).GetQueryInterface<ITcFormatCollection>().RemoveAll();

        ITcFormatCollection ITcFormatCollection.Clone()
            => ((HandleOwner)this).GetQueryInterface<ITcFormatCollection>().Clone();

        void ITcFormatCollection.RemoveItem(ITcFormat pItem)
           => ((HandleOwner)this).GetQueryInterface<ITcFormatCollection>().RemoveItem(pItem);

        void ITcFormatCollection.SetItem(int Index, ITcFormat pType)
            => ((HandleOwner)this).GetQueryInterface<ITcFormatCollection>().SetItem(Index, pType);

        /// <summary>
        /// The x86 and x64 printf strings and their parameter arrays travel as two pairs of the
        /// same types, so swapping the pairs in this forwarding call would still compile but would
        /// attach each platform's format to the other.
        /// </summary>
        ITcFormat ITcFormatCollection.CreateItem(
            string Name,
            string Preview,
            string PrintfX86,
            string[] pParamX86,
            string PrintfX64,
            string[] pParamX64
        ) => ((HandleOwner)this).GetQueryInterface<ITcFormatCollection>().CreateItem(Name, Preview, PrintfX86, pParamX86, PrintfX64, pParamX64);

        ITcFormat ITcFormatCollection.LookupItem(string Name)
            => ((HandleOwner)this).GetQueryInterface<ITcFormatCollection>().LookupItem(Name);

        ITcFormat ITcFormatCollection.CreateItemFromXmlString(string pStr)
            => ((HandleOwner)this).GetQueryInterface<ITcFormatCollection>().CreateItemFromXmlString(pStr);
    }
}
