/*
 * Forwards each ITcConfigurationCollection member, including ToXmlString and CreateItem by name,
 * group and Guid, to the interface the native object returns from GetQueryInterface on the
 * HandleOwner behind this. The interface lists no IDynamicCastable or IDisposable base, yet every
 * body still casts this to HandleOwner, so it works only for objects of that class. No state is
 * kept between calls.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// The attribute marks this interface as a source of default bodies for the runtime's dynamic
    /// interface casting.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcConfigurationCollectionDynamicCastImpl
        : ITcConfigurationCollection
    {
        // ITcConfigurationCollection Interface implementation
        #region ITcConfigurationCollection

        int ITcConfigurationCollection.Size
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>()
                    .Size; }
        }

        /// <summary>
        /// Index is forwarded as is; range handling belongs to the native collection.
        /// </summary>
        ITcConfiguration ITcConfigurationCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>()
                    [Index];
            }
        }

        ITcConfigurationCollection ITcConfigurationCollection.GetItemRange(
            int lBound, int uBound)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>(
                    ).GetItemRange(lBound, uBound);
        }

        /// <summary>
        /// Returns the native object[] unchanged, with element types set by the native side.
        /// </summary>
        object[] ITcConfigurationCollection.ToArray()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>()
                .ToArray();
        }

        void ITcConfigurationCollection.AddItem(ITcConfiguration pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>().AddItem(pItem);
        }

        void ITcConfigurationCollection.RemoveItemRange(
            int lBound, int uBound)
        {
            ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>(
                ).RemoveItemRange(lBound, uBound);
        }

        void ITcConfigurationCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>().RemoveAll();
        }

        /// <summary>
        /// Clone returns what the native Clone gives, not a copy made here.
        /// </summary>
        ITcConfigurationCollection ITcConfigurationCollection.Clone()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>().Clone();
        }

        void ITcConfigurationCollection.RemoveItem(ITcConfiguration pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>()
                .RemoveItem(pItem);
        }

        void ITcConfigurationCollection.SetItem(int Index,
            ITcConfiguration pType)
        {
            ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>()
                .SetItem(Index, pType);
        }

        /// <summary>
        /// The XML text comes entirely from the native collection.
        /// </summary>
        string ITcConfigurationCollection.ToXmlString()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>()
                .ToXmlString();
        }

        /// <summary>
        /// Guid is passed through untouched along with Name and Group.
        /// </summary>
        ITcConfiguration ITcConfigurationCollection.CreateItem(string Name,
            string Group, Guid Guid)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcConfigurationCollection>(
                    ).CreateItem(Name, Group, Guid);
        }

        #endregion ITcConfigurationCollection
    }
}
