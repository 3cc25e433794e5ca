/*
 * Lets an object that does not declare ITcArrayInfoCollection still be cast to it at runtime by
 * giving every member a default body. Each body casts the receiving object to HandleOwner, gets an
 * ITcArrayInfoCollection from it through GetQueryInterface, and forwards the call with unchanged
 * arguments, returning the result as received. Nothing is cached, so the lookup runs again on each
 * call.
 */
using Privalix.TwinCAT.TypeSystem.Foundation;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// With this attribute the runtime can use the interface to serve a dynamic cast, and inside
    /// its members `this` is the object being cast, which is why HandleOwner can be the cast
    /// target. Only the ITcArrayInfoCollection members get bodies here; the enumeration and
    /// disposal interfaces in the base list get none.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcArrayInfoCollectionDynamicCastImpl : ITcArrayInfoCollection, IEnumerable<ITcArrayInfo>, IEnumerable, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// A receiving object that is not a HandleOwner makes this cast throw InvalidCastException
        /// before anything is forwarded, and every member below does the same.
        /// </summary>
        int ITcArrayInfoCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcArrayInfoCollection>().Size;
        ITcArrayInfo ITcArrayInfoCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcArrayInfoCollection>()[Index];
        /// <summary>
        /// The bounds pass through as given. GetItemRange(2, 5) asks the resolved collection for
        /// exactly (2, 5), and their order is not checked here.
        /// </summary>
        ITcArrayInfoCollection ITcArrayInfoCollection.GetItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcArrayInfoCollection>().GetItemRange(lBound, uBound);
        object[] ITcArrayInfoCollection.ToArray() => ((HandleOwner)this).GetQueryInterface<ITcArrayInfoCollection>().ToArray();
        void ITcArrayInfoCollection.AddItem(ITcArrayInfo pItem) => ((HandleOwner)this).GetQueryInterface<ITcArrayInfoCollection>().AddItem(pItem);
        void ITcArrayInfoCollection.RemoveItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcArrayInfoCollection>().RemoveItemRange(lBound, uBound);
        void ITcArrayInfoCollection.RemoveAll() => ((HandleOwner)this).GetQueryInterface<ITcArrayInfoCollection>().RemoveAll();
        ITcArrayInfoCollection ITcArrayInfoCollection.Clone() => ((HandleOwner)this).GetQueryInterface<ITcArrayInfoCollection>().Clone();
        void ITcArrayInfoCollection.RemoveItem(ITcArrayInfo pItem) => ((HandleOwner)this).GetQueryInterface<ITcArrayInfoCollection>().RemoveItem(pItem);
        void ITcArrayInfoCollection.SetItem(int Index, ITcArrayInfo pType) => ((HandleOwner)this).GetQueryInterface<ITcArrayInfoCollection>().SetItem(Index, pType);
        string ITcArrayInfoCollection.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcArrayInfoCollection>().ToXmlString();

        long ITcArrayInfoCollection.TotalElementCount => ((HandleOwner)this).GetQueryInterface<ITcArrayInfoCollection>().TotalElementCount;
        /// <summary>
        /// The unsigned Elements, Lvl and PtrTo values and the IsRef flag are forwarded untouched,
        /// with no range check at this level.
        /// </summary>
        ITcArrayInfo ITcArrayInfoCollection.CreateItem(int lBound, uint Elements, uint Lvl, uint PtrTo, bool IsRef) => ((HandleOwner)this).GetQueryInterface<ITcArrayInfoCollection>().CreateItem(lBound, Elements, Lvl, PtrTo, IsRef);
        ITcIndexRange ITcArrayInfoCollection.CreateIndexRange() => ((HandleOwner)this).GetQueryInterface<ITcArrayInfoCollection>().CreateIndexRange();
        ITcArrayInfo ITcArrayInfoCollection.CreateItemFromXmlString(string pStr) => ((HandleOwner)this).GetQueryInterface<ITcArrayInfoCollection>().CreateItemFromXmlString(pStr);
    }
}
