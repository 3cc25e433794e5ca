/*
 * Serves ITcSymbolLinkCollection on a dynamically cast object by casting it to HandleOwner and
 * sending each member to the target that GetQueryInterface<ITcSymbolLinkCollection>() returns,
 * with results unchanged. Unlike the POU-info collection wrapper, this one has no AddItem or
 * SetItem, so new links come only through CreateItem. IsLocked is read-only here.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{

    [DynamicInterfaceCastableImplementation]
    internal interface ITcSymbolLinkCollectionDynamicCastImpl
        : ITcSymbolLinkCollection
    {
        // ITcSymbolLinkCollection Interface implementation
        #region ITcSymbolLinkCollection

        int ITcSymbolLinkCollection.Size
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>()
                    .Size; }
        }

        ITcSymbolLink ITcSymbolLinkCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>()
                    [Index];
            }
        }

        /// <summary>
        /// Both bounds go to the target unchecked, and the target builds the returned collection.
        /// </summary>
        ITcSymbolLinkCollection ITcSymbolLinkCollection.GetItemRange(
            int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>(
                    ).GetItemRange(lBound, uBound);
        }

        object[] ITcSymbolLinkCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>()
                .ToArray();
        }

        void ITcSymbolLinkCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>(
                ).RemoveItemRange(lBound, uBound);
        }

        void ITcSymbolLinkCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>().RemoveAll();
        }

        /// <summary>
        /// Removal by item, by range or all at once runs entirely at the target. IsLocked is only
        /// reported by this wrapper and never consulted before these calls.
        /// </summary>
        void ITcSymbolLinkCollection.RemoveItem(ITcSymbolLink pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>().RemoveItem(pItem);
        }

        bool ITcSymbolLinkCollection.IsLocked
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>()
                    .IsLocked; }
        }

        /// <summary>
        /// CreateItem hands the name, link name and TcSymbolLinkData value to the target in that
        /// order and returns the link it makes.
        /// </summary>
        ITcSymbolLink ITcSymbolLinkCollection.CreateItem(string Name,
            string LinkName, TcSymbolLinkData Data)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcSymbolLinkCollection>(
                ).CreateItem(Name, LinkName, Data);
        }

        #endregion ITcSymbolLinkCollection
    }
}
