/*
 * Lets a HandleOwner-based object answer a runtime cast to ITcMethodCollection by forwarding each
 * member to the collection that GetQueryInterface returns for it. The flow is the same for every
 * member: cast `this` to HandleOwner, resolve the interface, call the same member with the same
 * arguments, and return its result. The resolution is repeated on every call and no result is
 * stored, so this type holds no state and sets no call order.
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
    /// Because the attribute lets the runtime return this interface for a dynamic cast, the members
    /// run with `this` bound to the cast object. The HandleOwner cast therefore throws
    /// InvalidCastException for any object of another type.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcMethodCollectionDynamicCastImpl : ITcMethodCollection, IEnumerable<ITcMethod>, IEnumerable, IDynamicCastable, IDisposable
    {
        int ITcMethodCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcMethodCollection>().Size;
        ITcMethod ITcMethodCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcMethodCollection>()[Index];
        /// <summary>
        /// lBound and uBound are passed along exactly, and the resolved collection alone decides
        /// whether the range is inclusive and what happens if lBound exceeds uBound.
        /// </summary>
        ITcMethodCollection ITcMethodCollection.GetItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcMethodCollection>().GetItemRange(lBound, uBound);
        object[] ITcMethodCollection.ToArray() => ((HandleOwner)this).GetQueryInterface<ITcMethodCollection>().ToArray();
        void ITcMethodCollection.AddItem(ITcMethod pItem) => ((HandleOwner)this).GetQueryInterface<ITcMethodCollection>().AddItem(pItem);
        void ITcMethodCollection.RemoveItemRange(int lBound, int uBound) => ((HandleOwner)this).GetQueryInterface<ITcMethodCollection>().RemoveItemRange(lBound, uBound);
        void ITcMethodCollection.RemoveAll() => ((HandleOwner)this).GetQueryInterface<ITcMethodCollection>().RemoveAll();
        ITcMethodCollection ITcMethodCollection.Clone() => ((HandleOwner)this).GetQueryInterface<ITcMethodCollection>().Clone();
        void ITcMethodCollection.RemoveItem(ITcMethod pItem) => ((HandleOwner)this).GetQueryInterface<ITcMethodCollection>().RemoveItem(pItem);
        void ITcMethodCollection.SetItem(int Index, ITcMethod pType) => ((HandleOwner)this).GetQueryInterface<ITcMethodCollection>().SetItem(Index, pType);
        string ITcMethodCollection.ToXmlString() => ((HandleOwner)this).GetQueryInterface<ITcMethodCollection>().ToXmlString();

        ITcMethod ITcMethodCollection.LookupItem(string Name) => ((HandleOwner)this).GetQueryInterface<ITcMethodCollection>().LookupItem(Name);
        /// <summary>
        /// All eleven arguments are forwarded in declaration order. This includes both return bit
        /// sizes, RetBitSizeX86 and RetBitSizeX64, and the VTableIndex, so the callee receives the
        /// caller's argument list with no reordering.
        /// </summary>
        ITcMethod ITcMethodCollection.CreateItem(string Name, TcMethodFlags Flags, ITcTypeRef pRetType, ITcArrayInfoCollection pRetArrayInfo, long RetBitSizeX86, long RetBitSizeX64, ITcMethodParamCollection pParam, ITcMethodParamCollection pLocals, int VTableIndex, ITcPropertyCollection pProps, ITcLangTxt pComment) => ((HandleOwner)this).GetQueryInterface<ITcMethodCollection>().CreateItem(Name, Flags, pRetType, pRetArrayInfo, RetBitSizeX86, RetBitSizeX64, pParam, pLocals, VTableIndex, pProps, pComment);
        /// <summary>
        /// The XML string is handed over unparsed, and this layer reports no errors of its own.
        /// </summary>
        ITcMethod ITcMethodCollection.CreateItemFromXmlString(string pStr) => ((HandleOwner)this).GetQueryInterface<ITcMethodCollection>().CreateItemFromXmlString(pStr);
    }
}
