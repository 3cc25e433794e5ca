/*
 * Routes every ITcSubItemCollection member of a HandleOwner-based object to the
 * ITcSubItemCollection returned by GetQueryInterface, which lets casts to that interface succeed
 * without a direct implementation. The three creation members, CreateItem, CreateArrayItem and
 * CreateEnumItem, share one long leading parameter list and differ in one extra info collection,
 * and each forwards to the target member of the same name. Everything else, from Size to
 * LookupItem, is a one-line relay, so any rule about indexes, names or duplicates lives in the
 * target.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{

    [System.Runtime.InteropServices.DynamicInterfaceCastableImplementation]
    internal interface ITcSubItemCollectionDynamicCastImpl : ITcSubItemCollection, IEnumerable<ITcSubItem>, IEnumerable, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// Every member begins with this same cast; it succeeds only when the object behind this
        /// derives from HandleOwner, otherwise InvalidCastException is thrown before any target
        /// call.
        /// </summary>
        int ITcSubItemCollection.Size => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>().Size;

        ITcSubItem ITcSubItemCollection.this[int Index] => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>()[Index];

        ITcSubItemCollection ITcSubItemCollection.GetItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>().GetItemRange(lBound, uBound);

        object[] ITcSubItemCollection.ToArray()
            => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>().ToArray();

        void ITcSubItemCollection.AddItem(ITcSubItem pItem)
            => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>().AddItem(pItem);

        void ITcSubItemCollection.RemoveItemRange(int lBound, int uBound)
            => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>().RemoveItemRange(lBound, uBound);

        void ITcSubItemCollection.RemoveAll()
            => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>().RemoveAll();

        ITcSubItemCollection ITcSubItemCollection.Clone()
            => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>().Clone();

        void ITcSubItemCollection.RemoveItem(ITcSubItem pItem)
           => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>().RemoveItem(pItem);

        void ITcSubItemCollection.SetItem(int Index, ITcSubItem pType)
            => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>().SetItem(Index, pType);

        string ITcSubItemCollection.ToXmlString()
            => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>().ToXmlString();

        /// <summary>
        /// Name is passed on as given; case handling and the result for a missing name are the
        /// target's behavior.
        /// </summary>
        ITcSubItem ITcSubItemCollection.LookupItem(string Name)
            => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>().LookupItem(Name);

        /// <summary>
        /// Four long values, the x86 and x64 bit sizes followed by the x86 and x64 bit offsets, sit
        /// next to each other, so any reorder compiles yet mixes size with offset or one platform
        /// with the other; the three ITcLangTxt arguments pDisplay, pComment and pUnit carry the
        /// same risk.
        /// </summary>
        ITcSubItem ITcSubItemCollection.CreateItem(
            string Name,
            ITcTypeSystemEx pTypeSystem,
            ITcTypeRef pTypeRef,
            long BitSizeX86,
            long BitSizeX64,
            long BitOffSetX86,
            long BitOffSetX64,
            TcSubItemFlags Flags,
            ITcPropertyCollection pProperties,
            ITcLangTxt pDisplay,
            ITcLangTxt pComment,
            ITcLangTxt pUnit,
            ITcDefault pDefault,
            string Xml
        ) => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>().CreateItem(Name, pTypeSystem, pTypeRef, BitSizeX86, BitSizeX64, BitOffSetX86, BitOffSetX64, Flags, pProperties, pDisplay, pComment, pUnit, pDefault, Xml);

        ITcSubItem ITcSubItemCollection.CreateItemFromXmlString(string pStr)
            => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>().CreateItemFromXmlString(pStr);


        /// <summary>
        /// Takes the CreateItem argument list plus pInfos, an ITcArrayInfoCollection placed after
        /// Flags, and keeps it in that position when calling CreateArrayItem on the target.
        /// </summary>
        ITcSubItem ITcSubItemCollection.CreateArrayItem(
            string Name,
            ITcTypeSystemEx pTypeSystem,
            ITcTypeRef pTypeRef,
            long BitSizeX86,
            long BitSizeX64,
            long BitOffSetX86,
            long BitOffSetX64,
            TcSubItemFlags Flags,
            ITcArrayInfoCollection pInfos,
            ITcPropertyCollection pProperties,
            ITcLangTxt pDisplay,
            ITcLangTxt pComment,
            ITcLangTxt pUnit,
            ITcDefault pDefault,
            string Xml
        ) => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>().CreateArrayItem(Name, pTypeSystem, pTypeRef, BitSizeX86, BitSizeX64, BitOffSetX86, BitOffSetX64, Flags, pInfos, pProperties, pDisplay, pComment, pUnit, pDefault, Xml);

        /// <summary>
        /// Matches CreateArrayItem except that the pInfos slot holds an ITcEnumInfoCollection and
        /// the target's CreateEnumItem is called instead.
        /// </summary>
        ITcSubItem ITcSubItemCollection.CreateEnumItem(
            string Name,
            ITcTypeSystemEx pTypeSystem,
            ITcTypeRef pTypeRef,
            long BitSizeX86,
            long BitSizeX64,
            long BitOffSetX86,
            long BitOffSetX64,
            TcSubItemFlags Flags,
            ITcEnumInfoCollection pInfos,
            ITcPropertyCollection pProperties,
            ITcLangTxt pDisplay,
            ITcLangTxt pComment,
            ITcLangTxt pUnit,
            ITcDefault pDefault,
            string Xml
        ) => ((HandleOwner)this).GetQueryInterface<ITcSubItemCollection>().CreateEnumItem(Name, pTypeSystem, pTypeRef, BitSizeX86, BitSizeX64, BitOffSetX86, BitOffSetX64, Flags, pInfos, pProperties, pDisplay, pComment, pUnit, pDefault, Xml);

    }
}
