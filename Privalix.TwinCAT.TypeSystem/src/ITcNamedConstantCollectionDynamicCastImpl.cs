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
    /// Named constant collection adapter. It works only for HandleOwner instances, and each call
    /// re-queries ITcNamedConstantCollection.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcNamedConstantCollectionDynamicCastImpl : ITcNamedConstantCollection, IEnumerable<ITcNamedConstant>, IEnumerable, IDynamicCastable, IDisposable
    {
        int ITcNamedConstantCollection.Size => ((HandleOwner)(object)this).GetQueryInterface<ITcNamedConstantCollection>().Size;
        ITcNamedConstant ITcNamedConstantCollection.this[int Index] => ((HandleOwner)(object)this).GetQueryInterface<ITcNamedConstantCollection>()[Index];
        /// <summary>
        /// The bounds go through in lBound, uBound order without being checked here.
        /// </summary>
        ITcNamedConstantCollection ITcNamedConstantCollection.GetItemRange(int lBound, int uBound) => ((HandleOwner)(object)this).GetQueryInterface<ITcNamedConstantCollection>().GetItemRange(lBound, uBound);
        object[] ITcNamedConstantCollection.ToArray() => ((HandleOwner)(object)this).GetQueryInterface<ITcNamedConstantCollection>().ToArray();
        void ITcNamedConstantCollection.AddItem(ITcNamedConstant pItem) => ((HandleOwner)(object)this).GetQueryInterface<ITcNamedConstantCollection>().AddItem(pItem);
        void ITcNamedConstantCollection.RemoveItemRange(int lBound, int uBound) => ((HandleOwner)(object)this).GetQueryInterface<ITcNamedConstantCollection>().RemoveItemRange(lBound, uBound);
        void ITcNamedConstantCollection.RemoveAll() => ((HandleOwner)(object)this).GetQueryInterface<ITcNamedConstantCollection>().RemoveAll();
        ITcNamedConstantCollection ITcNamedConstantCollection.Clone() => ((HandleOwner)(object)this).GetQueryInterface<ITcNamedConstantCollection>().Clone();
        void ITcNamedConstantCollection.RemoveItem(ITcNamedConstant pItem) => ((HandleOwner)(object)this).GetQueryInterface<ITcNamedConstantCollection>().RemoveItem(pItem);
        void ITcNamedConstantCollection.SetItem(int Index, ITcNamedConstant pType) => ((HandleOwner)(object)this).GetQueryInterface<ITcNamedConstantCollection>().SetItem(Index, pType);
        string ITcNamedConstantCollection.ToXmlString() => ((HandleOwner)(object)this).GetQueryInterface<ITcNamedConstantCollection>().ToXmlString();

        /// <summary>
        /// Value is taken as a string, not a typed value. IsReplaceView is forwarded as given.
        /// </summary>
        ITcNamedConstant ITcNamedConstantCollection.CreateItem(string Name, string Value, bool IsReplaceView) => ((HandleOwner)(object)this).GetQueryInterface<ITcNamedConstantCollection>().CreateItem(Name, Value, IsReplaceView);
        /// <summary>
        /// The XML fragment is parsed entirely by the native collection.
        /// </summary>
        ITcNamedConstant ITcNamedConstantCollection.CreateItemFromXmlString(string pStr) => ((HandleOwner)(object)this).GetQueryInterface<ITcNamedConstantCollection>().CreateItemFromXmlString(pStr);
    }
}
