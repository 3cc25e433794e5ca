/*
 * Gives ITcPropertyCollection default bodies so that a HandleOwner can be treated as that
 * collection through a runtime interface cast. Unlike the index-based collections, it is keyed by
 * strings: items are inserted, looked up and removed by key, and keys and values are read as
 * object arrays. Each member resolves the real collection through GetQueryInterface and forwards
 * the unchanged arguments, with nothing kept between calls.
 */
using Privalix.TwinCAT.TypeSystem.Foundation;
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Because the runtime uses this type as the implementation, `this` is the cast object, and a
    /// non-HandleOwner makes every member throw InvalidCastException.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcPropertyCollectionDynamicCastImpl : ITcPropertyCollection, IEnumerable<ITcProperty>, IEnumerable, IDynamicCastable, IDisposable
    {
        int ITcPropertyCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcPropertyCollection>().Size;
        ITcProperty ITcPropertyCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcPropertyCollection>()[Index];
        /// <summary>
        /// The key is forwarded as given, and this layer does not handle a missing key in any
        /// special way.
        /// </summary>
        ITcProperty ITcPropertyCollection.LookupItem(string Key) => ((HandleOwner)this).GetQueryInterface<ITcPropertyCollection>().LookupItem(Key);
        /// <summary>
        /// Keys and Values each trigger their own GetQueryInterface call. Reading both therefore
        /// resolves the collection twice, and the two arrays come from separate calls.
        /// </summary>
        object[] ITcPropertyCollection.Keys => ((HandleOwner)this).GetQueryInterface<ITcPropertyCollection>().Keys;
        object[] ITcPropertyCollection.Values => ((HandleOwner)this).GetQueryInterface<ITcPropertyCollection>().Values;
        /// <summary>
        /// InsertItem forwards the key and the item together, and the resolved collection decides
        /// what an existing key does.
        /// </summary>
        void ITcPropertyCollection.InsertItem(string Key, ITcProperty pItem) => ((HandleOwner)this).GetQueryInterface<ITcPropertyCollection>().InsertItem(Key, pItem);
        void ITcPropertyCollection.RemoveItem(string Key) => ((HandleOwner)this).GetQueryInterface<ITcPropertyCollection>().RemoveItem(Key);
        void ITcPropertyCollection.RemoveAll() => ((HandleOwner)this).GetQueryInterface<ITcPropertyCollection>().RemoveAll();
        ITcPropertyCollection ITcPropertyCollection.Clone() => ((HandleOwner)this).GetQueryInterface<ITcPropertyCollection>().Clone();
        string ITcPropertyCollection.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcPropertyCollection>().ToXmlString();

        ITcProperty ITcPropertyCollection.CreateItem(string Name, string Value, ITcLangTxt pDescription) => ((HandleOwner)this).GetQueryInterface<ITcPropertyCollection>().CreateItem(Name, Value, pDescription);
        ITcProperty ITcPropertyCollection.CreateItemFromXmlString(string pStr) => ((HandleOwner)this).GetQueryInterface<ITcPropertyCollection>().CreateItemFromXmlString(pStr);
        /// <summary>
        /// The ignoreCase flag is passed through untouched, so case matching is performed only by
        /// the resolved collection.
        /// </summary>
        ITcProperty ITcPropertyCollection.LookupItemByName(string name, bool ignoreCase) => ((HandleOwner)this).GetQueryInterface<ITcPropertyCollection>().LookupItemByName(name, ignoreCase);
        /// <summary>
        /// The source collection and both flags are forwarded in order: Override first, then
        /// ByValue.
        /// </summary>
        void ITcPropertyCollection.Import(ITcPropertyCollection pSrc, bool Override, bool ByValue) => ((HandleOwner)this).GetQueryInterface<ITcPropertyCollection>().Import(pSrc, Override, ByValue);
    }
}
