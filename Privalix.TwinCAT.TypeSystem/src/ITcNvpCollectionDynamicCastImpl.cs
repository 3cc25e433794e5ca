/*
 * Makes ITcNvpCollection reachable through a runtime interface cast on a HandleOwner-based object
 * by forwarding each member to the collection that GetQueryInterface returns. Each call resolves
 * the collection again, calls the same member with the same arguments, and returns its result.
 * Besides the usual list operations, the members include value-based adding, merging from another
 * collection, and lookups that return an item, a raw value or a string value by name. This layer
 * keeps no state.
 */
using Privalix.TwinCAT.TypeSystem.Foundation;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// `this` is the object that was cast, so the HandleOwner cast in every member throws
    /// InvalidCastException for any other type. Enumeration and disposal get no bodies here.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcNvpCollectionDynamicCastImpl : ITcNvpCollection, IEnumerable<ITcNvp>, IEnumerable, IDynamicCastable, IDisposable
    {
        int ITcNvpCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>().Size;
        ITcNvp ITcNvpCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>()[Index];
        ITcNvpCollection ITcNvpCollection.GetItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>().GetItemRange(lBound, uBound);
        object[] ITcNvpCollection.ToArray() => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>().ToArray();
        void ITcNvpCollection.AddItem(ITcNvp pItem) => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>().AddItem(pItem);
        void ITcNvpCollection.RemoveItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>().RemoveItemRange(lBound, uBound);
        void ITcNvpCollection.RemoveAll() => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>().RemoveAll();
        ITcNvpCollection ITcNvpCollection.Clone() => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>().Clone();
        void ITcNvpCollection.RemoveItem(ITcNvp pItem) => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>().RemoveItem(pItem);
        void ITcNvpCollection.SetItem(int Index, ITcNvp pType) => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>().SetItem(Index, pType);
        /// <summary>
        /// The Copy flag and the object Value are forwarded as received, and this layer does not
        /// look at them.
        /// </summary>
        ITcNvp ITcNvpCollection.CreateItem(string Name, object Value, bool Copy) => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>().CreateItem(Name, Value, Copy);
        /// <summary>
        /// Both AddItem and AddItemByVal end at the resolved collection, and this layer treats them
        /// the same way. Any difference between them comes from the resolved collection.
        /// </summary>
        void ITcNvpCollection.AddItemByVal(ITcNvp pNvp) => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>().AddItemByVal(pNvp);
        ITcNvp ITcNvpCollection.LookupItemByName(string Name) => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>().LookupItemByName(Name);
        /// <summary>
        /// Import passes the source collection together with the Override and byValue flags in
        /// their declared order. How duplicate names are merged is decided by the resolved
        /// collection.
        /// </summary>
        void ITcNvpCollection.Import(ITcNvpCollection pSrc, bool Override, bool byValue) => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>().Import(pSrc, Override, byValue);
        /// <summary>
        /// The value is returned as a plain object with no conversion. The string form comes only
        /// from LookupStrValueByName below.
        /// </summary>
        object ITcNvpCollection.LookupValueByName(string Name) => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>().LookupValueByName(Name);
        string ITcNvpCollection.LookupStrValueByName(string Name) => ((HandleOwner)this).GetQueryInterface<ITcNvpCollection>().LookupStrValueByName(Name);
    }
}
