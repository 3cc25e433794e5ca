using Privalix.TwinCAT.TypeSystem.Foundation;
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Property collection adapter. Unlike the list collections above, its items are addressed by
    /// string key as well as by index, and it has no range operations.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcPropertyCollectionDynamicCastImpl : ITcPropertyCollection, IEnumerable<ITcProperty>, IEnumerable, IDynamicCastable, IDisposable
    {
        int ITcPropertyCollection.Size => ((HandleOwner)(object)this).GetQueryInterface<ITcPropertyCollection>().Size;
        ITcProperty ITcPropertyCollection.this[int Index] => ((HandleOwner)(object)this).GetQueryInterface<ITcPropertyCollection>()[Index];
        /// <summary>
        /// The key is forwarded unchanged, so matching rules such as case handling come from the
        /// native implementation.
        /// </summary>
        ITcProperty ITcPropertyCollection.LookupItem(string Key) => ((HandleOwner)(object)this).GetQueryInterface<ITcPropertyCollection>().LookupItem(Key);
        /// <summary>
        /// Keys and Values are fetched by separate native calls. They only line up if the
        /// collection does not change between the two reads.
        /// </summary>
        object[] ITcPropertyCollection.Keys => ((HandleOwner)(object)this).GetQueryInterface<ITcPropertyCollection>().Keys;
        object[] ITcPropertyCollection.Values => ((HandleOwner)(object)this).GetQueryInterface<ITcPropertyCollection>().Values;
        void ITcPropertyCollection.InsertItem(string Key, ITcProperty pItem) => ((HandleOwner)(object)this).GetQueryInterface<ITcPropertyCollection>().InsertItem(Key, pItem);
        void ITcPropertyCollection.RemoveItem(string Key) => ((HandleOwner)(object)this).GetQueryInterface<ITcPropertyCollection>().RemoveItem(Key);
        void ITcPropertyCollection.RemoveAll() => ((HandleOwner)(object)this).GetQueryInterface<ITcPropertyCollection>().RemoveAll();
        ITcPropertyCollection ITcPropertyCollection.Clone() => ((HandleOwner)(object)this).GetQueryInterface<ITcPropertyCollection>().Clone();
        string ITcPropertyCollection.ToXmlString() => ((HandleOwner)(object)this).GetQueryInterface<ITcPropertyCollection>().ToXmlString();

        ITcProperty ITcPropertyCollection.CreateItem(string Name, string Value, ITcLangTxt pDescription) => ((HandleOwner)(object)this).GetQueryInterface<ITcPropertyCollection>().CreateItem(Name, Value, pDescription);
        ITcProperty ITcPropertyCollection.CreateItemFromXmlString(string pStr) => ((HandleOwner)(object)this).GetQueryInterface<ITcPropertyCollection>().CreateItemFromXmlString(pStr);
        /// <summary>
        /// Here ignoreCase is explicit, in contrast to LookupItem, which offers no case option.
        /// </summary>
        ITcProperty ITcPropertyCollection.LookupItemByName(string name, bool ignoreCase) => ((HandleOwner)(object)this).GetQueryInterface<ITcPropertyCollection>().LookupItemByName(name, ignoreCase);
        /// <summary>
        /// Override and ByValue are adjacent bools, so their order must match the native signature
        /// exactly.
        /// </summary>
        void ITcPropertyCollection.Import(ITcPropertyCollection pSrc, bool Override, bool ByValue) => ((HandleOwner)(object)this).GetQueryInterface<ITcPropertyCollection>().Import(pSrc, Override, ByValue);
    }
}
