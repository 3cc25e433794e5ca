/*
 * Supplies the dynamic-cast implementation of ITcTmlLicenceCollection. Each member casts the
 * receiver to HandleOwner, fetches an ITcTmlLicenceCollection through GetQueryInterface, and
 * forwards arguments and results unchanged. Indexing, range operations, lookup by Guid, item
 * creation and XML output all run in the queried collection. This interface adds no checks or
 * state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Privalix.TwinCAT.TypeSystem
{
    [DynamicInterfaceCastableImplementation]
    internal interface ITcTmlLicenceCollectionDynamicCastImpl : ITcTmlLicenceCollection, IEnumerable<ITcTmlLicence>, IEnumerable, IDynamicCastable, System.IDisposable
    {
        int ITcTmlLicenceCollection.Size
        {
            // Size is fetched on each read rather than kept here.
            get=> ((HandleOwner)this).GetQueryInterface<ITcTmlLicenceCollection>().Size;
        }
        TwinCAT.TypeSystem.ITcTmlLicence ITcTmlLicenceCollection.this[int Index]
        {
            get=> ((HandleOwner)this).GetQueryInterface<ITcTmlLicenceCollection>()[Index];
        }
        /// <summary>
        /// lBound and uBound are forwarded unchanged, and RemoveItemRange below uses the same pair.
        /// </summary>
        TwinCAT.TypeSystem.ITcTmlLicenceCollection ITcTmlLicenceCollection.GetItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcTmlLicenceCollection>().GetItemRange(lBound,uBound);
        object[] ITcTmlLicenceCollection.ToArray() => ((HandleOwner)this).GetQueryInterface<ITcTmlLicenceCollection>().ToArray();
        void ITcTmlLicenceCollection.AddItem(ITcTmlLicence pItem) => ((HandleOwner)this).GetQueryInterface<ITcTmlLicenceCollection>().AddItem(pItem);
        void ITcTmlLicenceCollection.RemoveItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcTmlLicenceCollection>().RemoveItemRange(lBound,uBound);
        void ITcTmlLicenceCollection.RemoveAll() => ((HandleOwner)this).GetQueryInterface<ITcTmlLicenceCollection>().RemoveAll();
        TwinCAT.TypeSystem.ITcTmlLicenceCollection ITcTmlLicenceCollection.Clone() => ((HandleOwner)this).GetQueryInterface<ITcTmlLicenceCollection>().Clone();
        void ITcTmlLicenceCollection.RemoveItem(ITcTmlLicence pItem) => ((HandleOwner)this).GetQueryInterface<ITcTmlLicenceCollection>().RemoveItem(pItem);
        /// <summary>
        /// Index and pType pass straight through; any range check happens in the queried
        /// collection.
        /// </summary>
        void ITcTmlLicenceCollection.SetItem(int Index, ITcTmlLicence pType) => ((HandleOwner)this).GetQueryInterface<ITcTmlLicenceCollection>().SetItem(Index,pType);
        TwinCAT.TypeSystem.ITcTmlLicence ITcTmlLicenceCollection.LookupItem(System.Guid Id) => ((HandleOwner)this).GetQueryInterface<ITcTmlLicenceCollection>().LookupItem(Id);
        /// <summary>
        /// LicenseId, OemId, NoTrial and Comment are forwarded positionally in that order, so the
        /// argument list must stay aligned with the queried method's parameters.
        /// </summary>
        TwinCAT.TypeSystem.ITcTmlLicence ITcTmlLicenceCollection.CreateItem(Guid LicenseId, Guid OemId, bool NoTrial, string Comment) => ((HandleOwner)this).GetQueryInterface<ITcTmlLicenceCollection>().CreateItem(LicenseId,OemId,NoTrial,Comment);
        /// <summary>
        /// Unlike the ITcLicenceCollection wrapper, this collection also exposes ToXmlString,
        /// forwarded like the rest.
        /// </summary>
        string ITcTmlLicenceCollection.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcTmlLicenceCollection>().ToXmlString();
    }
}
