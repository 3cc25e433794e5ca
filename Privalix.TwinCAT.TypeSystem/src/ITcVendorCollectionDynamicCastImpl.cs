/*
 * Supplies ITcVendorCollection for an object cast to that interface at run time. Each member casts
 * the object to HandleOwner, obtains ITcVendorCollection through GetQueryInterface and forwards
 * the call. Indexing, range, add, remove, lookup and creation semantics therefore all belong to
 * that queried interface. Unlike the type-system collection, no IDisposable or IDynamicCastable
 * base is listed, so only the collection members are provided.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Any object routed here must derive from HandleOwner, or each member throws
    /// InvalidCastException on its cast.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcVendorCollectionDynamicCastImpl
        : ITcVendorCollection
    {
        // ITcVendorCollection Interface implementation
        #region ITcVendorCollection

        int ITcVendorCollection.Size
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>()
                    .Size; }
        }

        ITcVendor ITcVendorCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>()
                    [Index];
            }
        }

        /// <summary>
        /// No range checking is done here; lBound and uBound reach the queried interface as given.
        /// </summary>
        ITcVendorCollection ITcVendorCollection.GetItemRange(int lBound,
            int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>()
                .GetItemRange(lBound, uBound);
        }

        object[] ITcVendorCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().ToArray();
        }

        void ITcVendorCollection.AddItem(ITcVendor pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().AddItem(pItem);
        }

        void ITcVendorCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>()
                .RemoveItemRange(lBound, uBound);
        }

        void ITcVendorCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().RemoveAll();
        }

        ITcVendorCollection ITcVendorCollection.Clone()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().Clone();
        }

        void ITcVendorCollection.RemoveItem(ITcVendor pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().RemoveItem(pItem);
        }

        void ITcVendorCollection.SetItem(int Index, ITcVendor pType)
        {
            ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().SetItem(Index, pType);
        }

        /// <summary>
        /// This and CreateItem below return the queried interface's result unchanged, with no null
        /// or empty-name check here.
        /// </summary>
        ITcVendor ITcVendorCollection.LookupItem(string Name)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().LookupItem(Name);
        }

        ITcVendor ITcVendorCollection.CreateItem(string Name)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcVendorCollection>().CreateItem(Name);
        }

        #endregion ITcVendorCollection
    }
}
