/*
 * Lets an object be cast at runtime to ITcSymbolCollection by forwarding every member to the
 * collection its HandleOwner returns from GetQueryInterface. Each call casts the receiving object,
 * resolves the interface, and calls the same member with the same arguments. Besides the list
 * operations, the members cover lookup by name, by pid, and by pid with length and target, and
 * bulk loading of symbols from a byte stream. No state is held here, and each call resolves the
 * collection anew.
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
    /// The attribute lets the runtime return this interface for a dynamic cast, so `this` is the
    /// cast object. A non-HandleOwner throws InvalidCastException in every member, and enumeration
    /// and disposal are not given bodies here.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcSymbolCollectionDynamicCastImpl : ITcSymbolCollection, IEnumerable<ITcSymbol>, IEnumerable, IDynamicCastable, IDisposable
    {
        int ITcSymbolCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcSymbolCollection>().Size;
        ITcSymbol ITcSymbolCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcSymbolCollection>()[Index];
        /// <summary>
        /// The two bounds are forwarded unchanged, for example GetItemRange(0, 3) reaches the
        /// resolved collection as (0, 3).
        /// </summary>
        ITcSymbolCollection ITcSymbolCollection.GetItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcSymbolCollection>().GetItemRange(lBound, uBound);
        object[] ITcSymbolCollection.ToArray() => ((HandleOwner)this).GetQueryInterface<ITcSymbolCollection>().ToArray();
        void ITcSymbolCollection.AddItem(ITcSymbol pItem) => ((HandleOwner)this).GetQueryInterface<ITcSymbolCollection>().AddItem(pItem);
        void ITcSymbolCollection.RemoveItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcSymbolCollection>().RemoveItemRange(lBound, uBound);
        void ITcSymbolCollection.RemoveAll() => ((HandleOwner)this).GetQueryInterface<ITcSymbolCollection>().RemoveAll();
        ITcSymbolCollection ITcSymbolCollection.Clone() => ((HandleOwner)this).GetQueryInterface<ITcSymbolCollection>().Clone();
        void ITcSymbolCollection.RemoveItem(ITcSymbol pItem) => ((HandleOwner)this).GetQueryInterface<ITcSymbolCollection>().RemoveItem(pItem);
        void ITcSymbolCollection.SetItem(int Index, ITcSymbol pType) => ((HandleOwner)this).GetQueryInterface<ITcSymbolCollection>().SetItem(Index, pType);

        ITcSymbol ITcSymbolCollection.CreateItem(string Name, ITcType pType, TcTarget Target, ITcLangTxt pComment, ITcPropertyCollection pProps) => ((HandleOwner)this).GetQueryInterface<ITcSymbolCollection>().CreateItem(Name, pType, Target, pComment, pProps);
        /// <summary>
        /// The shortName flag goes along with the name, so whether a short or full name is matched
        /// is decided by the resolved collection.
        /// </summary>
        ITcSymbol ITcSymbolCollection.LookupItem(string Name, bool shortName) => ((HandleOwner)this).GetQueryInterface<ITcSymbolCollection>().LookupItem(Name, shortName);
        ITcSymbol ITcSymbolCollection.LookupItemByPid(uint pid) => ((HandleOwner)this).GetQueryInterface<ITcSymbolCollection>().LookupItemByPid(pid);
        /// <summary>
        /// The pid, the byte length cbLength and the target are forwarded together, and no length
        /// check happens here.
        /// </summary>
        ITcSymbol ITcSymbolCollection.LookupItemByPidAndSize(uint pid, int cbLength, TcTarget Target) => ((HandleOwner)this).GetQueryInterface<ITcSymbolCollection>().LookupItemByPidAndSize(pid, cbLength, Target);
        /// <summary>
        /// The pAdsStream array reference, the type system, the version and the loader mode are
        /// handed over in their declared order. This layer reads none of the bytes.
        /// </summary>
        void ITcSymbolCollection.AddItemsFromSymbolInfo(ITcTypeSystemEx pTypeSys, TcSymbolHdrVer Version, TcSymbolLoaderMode Mode, byte[] pAdsStream) => ((HandleOwner)this).GetQueryInterface<ITcSymbolCollection>().AddItemsFromSymbolInfo(pTypeSys, Version, Mode, pAdsStream);
    }
}
