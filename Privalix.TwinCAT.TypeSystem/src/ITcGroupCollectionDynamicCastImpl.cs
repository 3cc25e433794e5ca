using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Forwarding implementation for ITcGroupCollection; like the others it requires the object to
    /// be a HandleOwner.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcGroupCollectionDynamicCastImpl : ITcGroupCollection
    {
        // ITcGroupCollection Interface implementation
        #region ITcGroupCollection

        int ITcGroupCollection.Size
        {
            // Unlike the other adapters, this interface lists only ITcGroupCollection as a base.
            // The HandleOwner cast is still required and throws InvalidCastException for any other
            // object.
            get { return ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>()
                    .Size; }
        }

        /// <summary>
        /// No range check on the managed side. Index reaches the forwarded indexer as given.
        /// </summary>
        ITcGroup ITcGroupCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>()
                    [Index];
            }
        }

        /// <summary>
        /// lBound and uBound are not checked or reordered here. Whether uBound is inclusive is not
        /// decided in this code.
        /// </summary>
        ITcGroupCollection ITcGroupCollection.GetItemRange(int lBound,
            int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>()
                .GetItemRange(lBound, uBound);
        }

        object[] ITcGroupCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>().ToArray();
        }

        void ITcGroupCollection.AddItem(ITcGroup pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>().AddItem(pItem);
        }

        /// <summary>
        /// Same unchecked bounds as GetItemRange. An empty or reversed range is passed through as
        /// is.
        /// </summary>
        void ITcGroupCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>()
                .RemoveItemRange(lBound, uBound);
        }

        void ITcGroupCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>().RemoveAll();
        }

        /// <summary>
        /// The clone is whatever the forwarded call returns. No wrapper is added around it here.
        /// </summary>
        ITcGroupCollection ITcGroupCollection.Clone()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>().Clone();
        }

        void ITcGroupCollection.RemoveItem(ITcGroup pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>().RemoveItem(pItem);
        }

        /// <summary>
        /// Index is forwarded unchecked, as in the indexer.
        /// </summary>
        void ITcGroupCollection.SetItem(int Index, ITcGroup pType)
        {
            ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>().SetItem(Index, pType);
        }

        /// <summary>
        /// Name is forwarded as is, including null or an empty string.
        /// </summary>
        ITcGroup ITcGroupCollection.LookupItem(string Name)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>().LookupItem(Name);
        }

        /// <summary>
        /// SortOrder is unsigned, so negative orderings cannot be passed; Parent is a name string,
        /// not a group object.
        /// </summary>
        ITcGroup ITcGroupCollection.CreateItem(string Name, string Display,
            bool IsDefault, uint SortOrder, string Parent)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcGroupCollection>(
                ).CreateItem(Name, Display, IsDefault, SortOrder, Parent);
        }

        #endregion ITcGroupCollection
    }
}
