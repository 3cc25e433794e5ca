/*
 * Declares an enumerable, indexed collection of symbols. It has members for ranges and removal,
 * lookup by name or by a uint pid, and creation of symbols either from an ITcType or from a raw
 * byte stream.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [Guid("b70824e7-c18a-ba0d-bf6a-89672367cba1")]
    public interface ITcSymbolCollection : System.Collections.Generic.IEnumerable<ITcSymbol>, System.Collections.IEnumerable, IDynamicCastable, IDisposable
    {

        int Size { get; }

        ITcSymbol this[int Index] { get; }

        ITcSymbolCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        void AddItem(ITcSymbol pItem);

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        ITcSymbolCollection Clone();

        void RemoveItem(ITcSymbol pItem);

        void SetItem(int Index, ITcSymbol pType);

        ITcSymbol CreateItem(string Name, ITcType pType, TcTarget Target = TcTarget.TC_TARGET_32, ITcLangTxt pComment = null, ITcPropertyCollection pProps = null);

        /// <summary>
        /// shortName defaults to true, which corresponds to ITcSymbol having separate Name and
        /// ShortName properties. Pass false explicitly when the other form is meant.
        /// </summary>
        ITcSymbol LookupItem(string Name, bool shortName = true);

        ITcSymbol LookupItemByPid(uint pid);

        ITcSymbol LookupItemByPidAndSize(uint pid, int cbLength, TcTarget Target);

        /// <summary>
        /// Returns nothing, so its effect can only be observed through this collection or other
        /// state. The byte stream is paired with a TcSymbolHdrVer, as in ITcType.GetAdsSymbolInfo
        /// and ITcTypeFactory.CreateTypesFromAdsSymbolInfo.
        /// </summary>
        void AddItemsFromSymbolInfo(ITcTypeSystemEx pTypeSys, TcSymbolHdrVer Version, TcSymbolLoaderMode Mode, byte[] pAdsStream);
    }
}
