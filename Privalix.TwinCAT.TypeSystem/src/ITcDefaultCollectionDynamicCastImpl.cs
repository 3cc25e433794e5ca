/*
 * Supplies the bodies the runtime uses when an object is cast to ITcDefaultCollection without
 * implementing it itself; the DynamicInterfaceCastableImplementation attribute on the interface
 * below marks it for that role. Every member casts this to HandleOwner, asks it for an
 * ITcDefaultCollection through GetQueryInterface, and forwards the call with its arguments
 * unchanged, returning whatever comes back. No state is kept here and nothing is cached, so each
 * call fetches the target afresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    [System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    internal interface ITcDefaultCollectionDynamicCastImpl : ITcDefaultCollection, IEnumerable<ITcDefault>, IEnumerable, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// In a dynamic-cast implementation, this is the underlying object, so the cast works only
        /// when that object derives from HandleOwner; for any other object every member here throws
        /// InvalidCastException before reaching the target.
        /// </summary>
        int ITcDefaultCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcDefaultCollection>().Size;

        ITcDefault ITcDefaultCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcDefaultCollection>()[Index];

        ITcDefaultCollection ITcDefaultCollection.GetItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcDefaultCollection>().GetItemRange(lBound, uBound);

        object[] ITcDefaultCollection.ToArray()
            => ((HandleOwner)this).GetQueryInterface<ITcDefaultCollection>().ToArray();

        void ITcDefaultCollection.AddItem(ITcDefault pItem)
            => ((HandleOwner)this).GetQueryInterface<ITcDefaultCollection>().AddItem(pItem);

        void ITcDefaultCollection.RemoveItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcDefaultCollection>().RemoveItemRange(lBound, uBound);

        void ITcDefaultCollection.RemoveAll()
            => ((HandleOwner)this).GetQueryInterface<ITcDefaultCollection>().RemoveAll();

        ITcDefaultCollection ITcDefaultCollection.Clone()
            => ((HandleOwner)this).GetQueryInterface<ITcDefaultCollection>().Clone();

        void ITcDefaultCollection.RemoveItem(ITcDefault pItem)
           => ((HandleOwner)this).GetQueryInterface<ITcDefaultCollection>().RemoveItem(pItem);

        void ITcDefaultCollection.SetItem(int Index, ITcDefault pType)
            => ((HandleOwner)this).GetQueryInterface<ITcDefaultCollection>().SetItem(Index, pType);
        string ITcDefaultCollection.ToXmlString()
          => ((HandleOwner)this).GetQueryInterface<ITcDefaultCollection>().ToXmlString();

        /// <summary>
        /// Type, Data and Name reach the target in the same order; no check that Data fits Type
        /// happens at this layer, so a mismatch fails, if at all, inside the target.
        /// </summary>
        ITcDefault ITcDefaultCollection.CreateItem(
            TcDefaultValueType Type,
            object Data,
            string Name
        ) => ((HandleOwner)this).GetQueryInterface<ITcDefaultCollection>().CreateItem(Type, Data, Name);

        ITcDefault ITcDefaultCollection.CreateStdItem(
            string Value,
            string Min,
            string Max,
            string Name
        ) => ((HandleOwner)this).GetQueryInterface<ITcDefaultCollection>().CreateStdItem(Value, Min, Max, Name);

        ITcDefault ITcDefaultCollection.CreateItemFromXmlString(string pStr)
            => ((HandleOwner)this).GetQueryInterface<ITcDefaultCollection>().CreateItemFromXmlString(pStr);
    }
}
