using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


#pragma warning disable 1591

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// This is the dynamic-cast implementation for ITcGuidCollection. Like the other adapters, it
    /// works only when the object is a HandleOwner.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcGuidCollectionDynamicCastImpl : ITcGuidCollection, IDynamicCastable, IDisposable
    {
        int ITcGuidCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcGuidCollection>().Size;

        /// <summary>
        /// The index goes to the callee unchanged. Its base and its behaviour for an out-of-range
        /// index are not decided here.
        /// </summary>
        Guid ITcGuidCollection.this[int Index] => ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>()[Index];

        /// <summary>
        /// Both bounds are passed unchanged. Whether uBound is inclusive is up to the callee.
        /// </summary>
        ITcGuidCollection ITcGuidCollection.GetItemRange(int lBound, int uBound)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().GetItemRange(lBound, uBound);
        }

        string[] ITcGuidCollection.ToStringArray()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().ToStringArray();
        }

        /// <summary>
        /// Duplicates are not filtered here. The callee decides whether an existing Guid is added
        /// again.
        /// </summary>
        void ITcGuidCollection.AddItem(Guid Item)
        {
            ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().AddItem(Item);
        }

        void ITcGuidCollection.RemoveItemRange(int lBound, int uBound)
        {
            ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().RemoveItemRange(lBound, uBound);
        }

        void ITcGuidCollection.RemoveAll()
        {
            ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().RemoveAll();
        }

        ITcGuidCollection ITcGuidCollection.Clone()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().Clone();
        }

        void ITcGuidCollection.RemoveItem(Guid Item)
        {
            ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().RemoveItem(Item);
        }

        Guid ITcGuidCollection.LookupItem(Guid Id)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().LookupItem(Id);
        }

        void ITcGuidCollection.SetItem(int Index, Guid Id)
        {
            ((HandleOwner) this).GetQueryInterface<ITcGuidCollection>().SetItem(Index, Id);
        }
    }
}
