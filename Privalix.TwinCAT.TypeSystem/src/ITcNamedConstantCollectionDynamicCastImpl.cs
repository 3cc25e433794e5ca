/*
 * Implements ITcNamedConstantCollection for runtime interface casts by delegating every member to
 * the collection that a HandleOwner yields through GetQueryInterface. For each call, the receiving
 * object is cast to HandleOwner, the interface is resolved, and the same member is called with the
 * caller's arguments. Nothing is stored between calls, and no argument is checked or converted.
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
    /// The attribute lets the runtime use this type as the implementation for a dynamic cast, with
    /// `this` being the cast object. Any object that is not a HandleOwner fails in every member
    /// with InvalidCastException. The enumeration and disposal interfaces get no bodies here.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcNamedConstantCollectionDynamicCastImpl : ITcNamedConstantCollection, IEnumerable<ITcNamedConstant>, IEnumerable, IDynamicCastable, IDisposable
    {
        int ITcNamedConstantCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcNamedConstantCollection>().Size;
        /// <summary>
        /// The index goes through unchanged, and the resolved collection alone determines its valid
        /// range.
        /// </summary>
        ITcNamedConstant ITcNamedConstantCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcNamedConstantCollection>()[Index];
        ITcNamedConstantCollection ITcNamedConstantCollection.GetItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcNamedConstantCollection>().GetItemRange(lBound, uBound);
        object[] ITcNamedConstantCollection.ToArray() => ((HandleOwner)this).GetQueryInterface<ITcNamedConstantCollection>().ToArray();
        void ITcNamedConstantCollection.AddItem(ITcNamedConstant pItem) => ((HandleOwner)this).GetQueryInterface<ITcNamedConstantCollection>().AddItem(pItem);
        void ITcNamedConstantCollection.RemoveItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcNamedConstantCollection>().RemoveItemRange(lBound, uBound);
        void ITcNamedConstantCollection.RemoveAll() => ((HandleOwner)this).GetQueryInterface<ITcNamedConstantCollection>().RemoveAll();
        ITcNamedConstantCollection ITcNamedConstantCollection.Clone() => ((HandleOwner)this).GetQueryInterface<ITcNamedConstantCollection>().Clone();
        void ITcNamedConstantCollection.RemoveItem(ITcNamedConstant pItem) => ((HandleOwner)this).GetQueryInterface<ITcNamedConstantCollection>().RemoveItem(pItem);
        /// <summary>
        /// SetItem forwards the index and the replacement item together. What an index outside the
        /// current size does is decided by the resolved collection.
        /// </summary>
        void ITcNamedConstantCollection.SetItem(int Index, ITcNamedConstant pType) => ((HandleOwner)this).GetQueryInterface<ITcNamedConstantCollection>().SetItem(Index, pType);
        string ITcNamedConstantCollection.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcNamedConstantCollection>().ToXmlString();

        /// <summary>
        /// Name, Value and the IsReplaceView flag are all forwarded as received. Value stays a
        /// string at this level, and no parsing of it takes place here.
        /// </summary>
        ITcNamedConstant ITcNamedConstantCollection.CreateItem(string Name, string Value, bool IsReplaceView) => ((HandleOwner)this).GetQueryInterface<ITcNamedConstantCollection>().CreateItem(Name, Value, IsReplaceView);
        /// <summary>
        /// The XML text is handed over unparsed.
        /// </summary>
        ITcNamedConstant ITcNamedConstantCollection.CreateItemFromXmlString(string pStr) => ((HandleOwner)this).GetQueryInterface<ITcNamedConstantCollection>().CreateItemFromXmlString(pStr);
    }
}
