/*
 * Provides ITcValueCollection through a runtime interface cast by forwarding every member to the
 * collection that a HandleOwner returns from GetQueryInterface. Each call resolves the interface
 * again, passes the unchanged arguments, and returns the result as received, with no state kept
 * here.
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
    /// `this` is the cast object, so every member throws InvalidCastException for any object that
    /// is not a HandleOwner. Enumeration and disposal get no bodies in this interface.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcValueCollectionDynamicCastImpl : ITcValueCollection, IEnumerable<ITcValue>, IEnumerable, IDynamicCastable, IDisposable
    {
        int ITcValueCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcValueCollection>().Size;
        /// <summary>
        /// The index is forwarded unchanged, and the resolved collection handles any out-of-range
        /// value.
        /// </summary>
        ITcValue ITcValueCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcValueCollection>()[Index];
        ITcValueCollection ITcValueCollection.GetItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcValueCollection>().GetItemRange(lBound, uBound);
        object[] ITcValueCollection.ToArray() => ((HandleOwner)this).GetQueryInterface<ITcValueCollection>().ToArray();
        void ITcValueCollection.AddItem(ITcValue pItem) => ((HandleOwner)this).GetQueryInterface<ITcValueCollection>().AddItem(pItem);
        void ITcValueCollection.RemoveItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcValueCollection>().RemoveItemRange(lBound, uBound);
        void ITcValueCollection.RemoveAll() => ((HandleOwner)this).GetQueryInterface<ITcValueCollection>().RemoveAll();
        ITcValueCollection ITcValueCollection.Clone() => ((HandleOwner)this).GetQueryInterface<ITcValueCollection>().Clone();
        void ITcValueCollection.RemoveItem(ITcValue pItem) => ((HandleOwner)this).GetQueryInterface<ITcValueCollection>().RemoveItem(pItem);
        void ITcValueCollection.SetItem(int Index, ITcValue pType) => ((HandleOwner)this).GetQueryInterface<ITcValueCollection>().SetItem(Index, pType);

        /// <summary>
        /// The type, the target and the pData array reference are forwarded together. This layer
        /// does not compare the array length with the type.
        /// </summary>
        ITcValue ITcValueCollection.CreateItem(ITcType pType, TcTarget Target, byte[] pData) => ((HandleOwner)this).GetQueryInterface<ITcValueCollection>().CreateItem(pType, Target, pData);
    }
}
