/*
 * Implements ITcPouInfoCollection for a dynamically cast object by resolving the target through
 * GetQueryInterface<ITcPouInfoCollection>() on its HandleOwner in each member. Arguments and
 * results are relayed unchanged. Indexing, range and add or remove calls keep no state here, so
 * bounds checks and ordering rules belong to the target.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Marks this interface as the implementation the runtime supplies for a dynamic cast to
    /// ITcPouInfoCollection. Unlike the single-item wrappers, it does not inherit IDisposable.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcPouInfoCollectionDynamicCastImpl
        : ITcPouInfoCollection
    {
        // ITcPouInfoCollection Interface implementation
        #region ITcPouInfoCollection

        int ITcPouInfoCollection.Size
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>().Size; }
        }

        ITcPouInfo ITcPouInfoCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>()[Index];
            }
        }

        /// <summary>
        /// lBound and uBound go through untouched, so the target decides whether uBound is
        /// inclusive and how out-of-range bounds fail.
        /// </summary>
        ITcPouInfoCollection ITcPouInfoCollection.GetItemRange(int lBound,
            int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>()
                .GetItemRange(lBound, uBound);
        }

        object[] ITcPouInfoCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>().ToArray();
        }

        void ITcPouInfoCollection.AddItem(ITcPouInfo pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>().AddItem(pItem);
        }

        void ITcPouInfoCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>()
                .RemoveItemRange(lBound, uBound);
        }

        void ITcPouInfoCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>().RemoveAll();
        }

        ITcPouInfoCollection ITcPouInfoCollection.Clone()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>().Clone();
        }

        void ITcPouInfoCollection.RemoveItem(ITcPouInfo pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>().RemoveItem(pItem);
        }

        /// <summary>
        /// SetItem takes a position and RemoveItem takes an item object, and neither is checked
        /// here before the target sees it.
        /// </summary>
        void ITcPouInfoCollection.SetItem(int Index, ITcPouInfo pType)
        {
            ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>().SetItem(Index, pType);
        }

        /// <summary>
        /// CreateItem passes the name, folder, type reference and property collection in that order
        /// and returns the new ITcPouInfo from the target. Whether the item is also added to this
        /// collection is not decided in this wrapper.
        /// </summary>
        ITcPouInfo ITcPouInfoCollection.CreateItem(string Name, string Folder,
            ITcTypeRef pRef, ITcPropertyCollection pProps)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcPouInfoCollection>(
                ).CreateItem(Name, Folder, pRef, pProps);
        }

        #endregion ITcPouInfoCollection
    }
}
