/*
 * Supplies the ITcModuleLibCollection members for an object that the runtime casts to that
 * interface through its dynamic-cast support. Each member casts the object to HandleOwner, asks
 * GetQueryInterface<ITcModuleLibCollection>() for the target, and relays the call and its result
 * unchanged. No state is kept here, and the target is fetched again on every call.
 */
using System;
using System.Runtime.InteropServices;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// The runtime uses this interface's default members when it resolves a dynamic cast to
    /// ITcModuleLibCollection. Inside them this is the original object, which each member casts to
    /// HandleOwner, so any other object type throws InvalidCastException.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcModuleLibCollectionDynamicCastImpl
        : ITcModuleLibCollection
    {
        // ITcModuleLibCollection Interface implementation
        #region ITcModuleLibCollection

        int ITcModuleLibCollection.Size
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>()
                    .Size; }
        }

        ITcModuleLib ITcModuleLibCollection.this[int Index]
        {
            get
            {
                return ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>()
                    [Index];
            }
        }

        /// <summary>
        /// Key checks and the result for a missing key are left to the target, because nothing here
        /// inspects or catches them.
        /// </summary>
        ITcModuleLib ITcModuleLibCollection.LookupItem(string Key)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>()
                .LookupItem(Key);
        }

        object[] ITcModuleLibCollection.Keys
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>()
                    .Keys; }
        }

        object[] ITcModuleLibCollection.Values
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>()
                    .Values; }
        }

        void ITcModuleLibCollection.InsertItem(string Key,
            ITcModuleLib pItem)
        {
            ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>()
                .InsertItem(Key, pItem);
        }

        void ITcModuleLibCollection.RemoveItem(string Key)
        {
            ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>().RemoveItem(Key);
        }

        void ITcModuleLibCollection.RemoveAll()
        {
            ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>().RemoveAll();
        }

        ITcModuleLibCollection ITcModuleLibCollection.Clone()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcModuleLibCollection>().Clone();
        }

        #endregion ITcModuleLibCollection
    }
}
