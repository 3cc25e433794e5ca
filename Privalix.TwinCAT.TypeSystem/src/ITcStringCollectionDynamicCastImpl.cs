/*
 * Backs ITcStringCollection on a dynamically cast object by sending each member, through its
 * HandleOwner, to the target that GetQueryInterface<ITcStringCollection>() returns. Positional and
 * string-based calls pass their ints and strings exactly as given. ToStringArray returns the array
 * the target produces, with no copy made at this layer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


#pragma warning disable 1591

namespace Privalix.TwinCAT.TypeSystem
{

    [DynamicInterfaceCastableImplementation]
    internal interface ITcStringCollectionDynamicCastImpl : ITcStringCollection, IDynamicCastable, IDisposable
    {
        int ITcStringCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcStringCollection>().Size;

        string ITcStringCollection.this[int Index] => ((HandleOwner) this).GetQueryInterface<ITcStringCollection>()[Index];

        /// <summary>
        /// Returns the collection object the target builds for the range, and the bounds are not
        /// validated here.
        /// </summary>
        ITcStringCollection ITcStringCollection.GetItemRange(int lBound, int uBound)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().GetItemRange(lBound, uBound);
        }

        string[] ITcStringCollection.ToStringArray()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().ToStringArray();
        }

        void ITcStringCollection.AddItem(string Item)
        {
            ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().AddItem(Item);
        }

        void ITcStringCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().RemoveItemRange(lBound, uBound);
        }

        void ITcStringCollection.RemoveAll()
        {
            ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().RemoveAll();
        }

        ITcStringCollection ITcStringCollection.Clone()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().Clone();
        }

        /// <summary>
        /// RemoveItem takes the string itself rather than a position. How duplicates or a missing
        /// string are treated is left to the target.
        /// </summary>
        void ITcStringCollection.RemoveItem(string Item)
        {
            ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().RemoveItem(Item);
        }

        /// <summary>
        /// LookupItem returns a string, not a bool, and what it gives for an absent entry is up to
        /// the target.
        /// </summary>
        string ITcStringCollection.LookupItem(string ItemStr)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().LookupItem(ItemStr);
        }

        void ITcStringCollection.SetItem(int Index, string ItemStr)
        {
            ((HandleOwner) this).GetQueryInterface<ITcStringCollection>().SetItem(Index, ItemStr);
        }
    }
}
