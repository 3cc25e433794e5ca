/*
 * Forwards every ITcMethodParamCollection member of a HandleOwner-based object to the
 * ITcMethodParamCollection that GetQueryInterface returns for it, so the object can be cast to
 * that interface without implementing it directly. Each member repeats the same two steps, cast
 * then fetch, and passes its arguments on in declared order. Reads such as Size and the indexer,
 * as well as edits such as AddItem or RemoveAll, all act on the target, and this layer holds no
 * copy of its contents.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{

    [System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    internal interface ITcMethodParamCollectionDynamicCastImpl : ITcMethodParamCollection, IEnumerable<ITcMethodParam>, IEnumerable, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// Size is not cached: each read casts this again, calls GetQueryInterface and reads the
        /// target's Size, so the value reflects the target at that moment.
        /// </summary>
        int ITcMethodParamCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcMethodParamCollection>().Size;

        ITcMethodParam ITcMethodParamCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcMethodParamCollection>()[Index];

        ITcMethodParamCollection ITcMethodParamCollection.GetItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcMethodParamCollection>().GetItemRange(lBound, uBound);

        object[] ITcMethodParamCollection.ToArray()
            => ((HandleOwner)this).GetQueryInterface<ITcMethodParamCollection>().ToArray();

        void ITcMethodParamCollection.AddItem(ITcMethodParam pItem)
            => ((HandleOwner)this).GetQueryInterface<ITcMethodParamCollection>().AddItem(pItem);

        void ITcMethodParamCollection.RemoveItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcMethodParamCollection>().RemoveItemRange(lBound, uBound);

        void ITcMethodParamCollection.RemoveAll()
            => ((HandleOwner)this).GetQueryInterface<ITcMethodParamCollection>().RemoveAll();

        ITcMethodParamCollection ITcMethodParamCollection.Clone()
            => ((HandleOwner)this).GetQueryInterface<ITcMethodParamCollection>().Clone();

        void ITcMethodParamCollection.RemoveItem(ITcMethodParam pItem)
           => ((HandleOwner)this).GetQueryInterface<ITcMethodParamCollection>().RemoveItem(pItem);

        void ITcMethodParamCollection.SetItem(int Index, ITcMethodParam pType)
            => ((HandleOwner)this).GetQueryInterface<ITcMethodParamCollection>().SetItem(Index, pType);

        string ITcMethodParamCollection.ToXmlString()
            => ((HandleOwner)this).GetQueryInterface<ITcMethodParamCollection>().ToXmlString();

        ITcMethodParam ITcMethodParamCollection.LookupItem(string Name)
            => ((HandleOwner)this).GetQueryInterface<ITcMethodParamCollection>().LookupItem(Name);

        /// <summary>
        /// Eleven arguments are forwarded by position; BitSizeX86 and BitSizeX64 are both long, so
        /// exchanging them here would compile cleanly yet give each platform the other's size.
        /// </summary>
        ITcMethodParam ITcMethodParamCollection.CreateItem(
            string Name,
            ITcTypeRef pTypeRef,
            TcMethodParamFlags Flags,
            uint Optional,
            long BitSizeX86,
            long BitSizeX64,
            ITcArrayInfoCollection pInfo,
            ITcDefault pDefault,
            ITcPropertyCollection pProps,
            ITcLangTxt pComment,
            string RpcLengthIs
        ) => ((HandleOwner)this).GetQueryInterface<ITcMethodParamCollection>().CreateItem(Name, pTypeRef, Flags, Optional, BitSizeX86, BitSizeX64, pInfo, pDefault, pProps, pComment, RpcLengthIs);

        /// <summary>
        /// Parsing of XmlString happens in the target; a malformed string fails there, and nothing
        /// here catches the exception.
        /// </summary>
        ITcMethodParam ITcMethodParamCollection.CreateItemFromXmlString(string XmlString)
           => ((HandleOwner)this).GetQueryInterface<ITcMethodParamCollection>().CreateItemFromXmlString(XmlString);
    }
}
