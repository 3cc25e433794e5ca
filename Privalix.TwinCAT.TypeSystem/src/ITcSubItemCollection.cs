/*
 * Declares an enumerable, indexed collection of sub items, with members for ranges, removal,
 * lookup by name and XML output, and factories for plain, array and enum sub items. The three
 * Create methods share the same leading parameters: Name, the type system, a type reference,
 * separate x86 and x64 bit sizes and offsets, and Flags. After Flags they differ in whether an
 * ITcArrayInfoCollection or an ITcEnumInfoCollection comes next, which matches the ArrayInfos and
 * EnumInfos that ITcSubItem exposes.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [Guid("c2a95c69-89dd-485d-a3a1-3d036384bd9c")]
    public interface ITcSubItemCollection : System.Collections.Generic.IEnumerable<ITcSubItem>, System.Collections.IEnumerable, IDynamicCastable, IDisposable
    {

        int Size { get; }

        ITcSubItem this[int Index] { get; }

        ITcSubItemCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        void AddItem(ITcSubItem pItem);

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        ITcSubItemCollection Clone();

        void RemoveItem(ITcSubItem pItem);

        void SetItem(int Index, ITcSubItem pType);

        string ToXmlString();

        ITcSubItem LookupItem(string Name);

        /// <summary>
        /// Sizes and offsets are passed separately for x86 and x64 and default to 0. C# fixes
        /// optional values at each call site when that site is compiled, so changing a default here
        /// takes effect only after callers are recompiled.
        /// </summary>
        ITcSubItem CreateItem(string Name, ITcTypeSystemEx pTypeSystem, ITcTypeRef pTypeRef, long BitSizeX86 = 0, long BitSizeX64 = 0, long BitOffSetX86 = 0, long BitOffSetX64 = 0, TcSubItemFlags Flags = TcSubItemFlags.TC_SUBITEM_FLAG_UNDEFINED, ITcPropertyCollection pProperties = null, ITcLangTxt pDisplay = null, ITcLangTxt pComment = null, ITcLangTxt pUnit = null, ITcDefault pDefault = null, string Xml = null);

        ITcSubItem CreateItemFromXmlString(string pStr);

        /// <summary>
        /// pInfos sits before pProperties, so every positional argument after Flags shifts by one
        /// compared with CreateItem. Named arguments keep calls correct when switching between
        /// CreateItem, CreateArrayItem and CreateEnumItem.
        /// </summary>
        ITcSubItem CreateArrayItem(string Name, ITcTypeSystemEx pTypeSystem, ITcTypeRef pTypeRef, long BitSizeX86 = 0, long BitSizeX64 = 0, long BitOffSetX86 = 0, long BitOffSetX64 = 0, TcSubItemFlags Flags = TcSubItemFlags.TC_SUBITEM_FLAG_UNDEFINED, ITcArrayInfoCollection pInfos = null, ITcPropertyCollection pProperties = null, ITcLangTxt pDisplay = null, ITcLangTxt pComment = null, ITcLangTxt pUnit = null, ITcDefault pDefault = null, string Xml = null);

        ITcSubItem CreateEnumItem(string Name, ITcTypeSystemEx pTypeSystem, ITcTypeRef pTypeRef, long BitSizeX86 = 0, long BitSizeX64 = 0, long BitOffSetX86 = 0, long BitOffSetX64 = 0, TcSubItemFlags Flags = TcSubItemFlags.TC_SUBITEM_FLAG_UNDEFINED, ITcEnumInfoCollection pInfos = null, ITcPropertyCollection pProperties = null, ITcLangTxt pDisplay = null, ITcLangTxt pComment = null, ITcLangTxt pUnit = null, ITcDefault pDefault = null, string Xml = null);
    }
}
