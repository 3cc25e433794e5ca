/*
 * Forwards ITcTypeCollection calls on a HandleOwner-based object to the ITcTypeCollection that
 * GetQueryInterface provides. This collection is keyed by Guid, so insertion, lookup and removal
 * take a key rather than an index or range, and each is passed straight to the target.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    [System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    internal interface ITcTypeCollectionDynamicCastImpl : ITcTypeCollection, IEnumerable<ITcType>, IEnumerable, IDynamicCastable, IDisposable
    {
        int ITcTypeCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcTypeCollection>().Size;

        ITcType ITcTypeCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcTypeCollection>()[Index];

        ITcType ITcTypeCollection.LookupItem(Guid Key)
            => ((HandleOwner)this).GetQueryInterface<ITcTypeCollection>().LookupItem(Key);

        /// <summary>
        /// Keys and Values come back as object arrays straight from the target, and each read goes
        /// through GetQueryInterface again.
        /// </summary>
        object[] ITcTypeCollection.Keys => ((HandleOwner)this).GetQueryInterface<ITcTypeCollection>().Keys;

        object[] ITcTypeCollection.Values => ((HandleOwner)this).GetQueryInterface<ITcTypeCollection>().Values;

        void ITcTypeCollection.InsertItem(Guid Key, ITcType pItem)
            => ((HandleOwner)this).GetQueryInterface<ITcTypeCollection>().InsertItem(Key, pItem);

        void ITcTypeCollection.RemoveItem(Guid Key)
            => ((HandleOwner)this).GetQueryInterface<ITcTypeCollection>().RemoveItem(Key);

        void ITcTypeCollection.RemoveAll()
            => ((HandleOwner)this).GetQueryInterface<ITcTypeCollection>().RemoveAll();

        ITcTypeCollection ITcTypeCollection.Clone()
            => ((HandleOwner)this).GetQueryInterface<ITcTypeCollection>().Clone();

        string ITcTypeCollection.ToXmlString()
            => ((HandleOwner)this).GetQueryInterface<ITcTypeCollection>().ToXmlString();

        /// <summary>
        /// A lookup by name returns an ITcTypeCollection rather than a single ITcType, unlike
        /// LookupItem by Guid above.
        /// </summary>
        ITcTypeCollection ITcTypeCollection.LookupItemByName(string Name)
            => ((HandleOwner)this).GetQueryInterface<ITcTypeCollection>().LookupItemByName(Name);
    }
}
