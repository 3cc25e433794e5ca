/*
 * Gives every ITcEnumInfoCollection member a default body so that the collection can be reached
 * through a dynamic interface cast on an object that does not declare it. Each call turns the
 * receiving object into a HandleOwner, asks it for the real ITcEnumInfoCollection with
 * GetQueryInterface, and passes the call and its arguments straight on. The file keeps no state of
 * its own and adds no validation, so errors from the resolved collection reach the caller
 * unchanged.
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
    /// When the runtime picks this type for a cast, `this` is the cast object, so the HandleOwner
    /// cast in each member fails with InvalidCastException for any other kind of object.
    /// IEnumerable and IDisposable are listed but receive no bodies here.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcEnumInfoCollectionDynamicCastImpl : ITcEnumInfoCollection, IEnumerable<ITcEnumInfo>, IEnumerable, IDynamicCastable, IDisposable
    {
        int ITcEnumInfoCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcEnumInfoCollection>().Size;
        /// <summary>
        /// The index is forwarded as is, so both the range it must fall in and the outcome of an
        /// out-of-range value depend on the resolved collection.
        /// </summary>
        ITcEnumInfo ITcEnumInfoCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcEnumInfoCollection>()[Index];
        ITcEnumInfoCollection ITcEnumInfoCollection.GetItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcEnumInfoCollection>().GetItemRange(lBound, uBound);
        object[] ITcEnumInfoCollection.ToArray() => ((HandleOwner)this).GetQueryInterface<ITcEnumInfoCollection>().ToArray();
        void ITcEnumInfoCollection.AddItem(ITcEnumInfo pItem) => ((HandleOwner)this).GetQueryInterface<ITcEnumInfoCollection>().AddItem(pItem);
        void ITcEnumInfoCollection.RemoveItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcEnumInfoCollection>().RemoveItemRange(lBound, uBound);
        void ITcEnumInfoCollection.RemoveAll() => ((HandleOwner)this).GetQueryInterface<ITcEnumInfoCollection>().RemoveAll();
        ITcEnumInfoCollection ITcEnumInfoCollection.Clone() => ((HandleOwner)this).GetQueryInterface<ITcEnumInfoCollection>().Clone();
        void ITcEnumInfoCollection.RemoveItem(ITcEnumInfo pItem) => ((HandleOwner)this).GetQueryInterface<ITcEnumInfoCollection>().RemoveItem(pItem);
        void ITcEnumInfoCollection.SetItem(int Index, ITcEnumInfo pType) => ((HandleOwner)this).GetQueryInterface<ITcEnumInfoCollection>().SetItem(Index, pType);
        string ITcEnumInfoCollection.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcEnumInfoCollection>().ToXmlString();

        /// <summary>
        /// The name lookup is done entirely by the resolved collection. This layer neither
        /// normalizes the name nor catches a failed lookup.
        /// </summary>
        ITcEnumInfo ITcEnumInfoCollection.LookupItem(string Name) => ((HandleOwner)this).GetQueryInterface<ITcEnumInfoCollection>().LookupItem(Name);
        ITcEnumInfo ITcEnumInfoCollection.CreateItem(ITcLangTxt pText, uint Value, ITcLangTxt pComment) => ((HandleOwner)this).GetQueryInterface<ITcEnumInfoCollection>().CreateItem(pText, Value, pComment);
        ITcEnumInfo ITcEnumInfoCollection.CreateItemFromXmlString(string pStr) => ((HandleOwner)this).GetQueryInterface<ITcEnumInfoCollection>().CreateItemFromXmlString(pStr);
        /// <summary>
        /// CreateItemEx takes the value as a long together with a signedValue flag, while
        /// CreateItem above takes a uint. Both sets of arguments go across unchanged, so for
        /// example -1 with signedValue true arrives as -1.
        /// </summary>
        ITcEnumInfo ITcEnumInfoCollection.CreateItemEx(ITcLangTxt pText, long Value, bool signedValue, ITcLangTxt pComment) => ((HandleOwner)this).GetQueryInterface<ITcEnumInfoCollection>().CreateItemEx(pText, Value, signedValue, pComment);

    }
}
