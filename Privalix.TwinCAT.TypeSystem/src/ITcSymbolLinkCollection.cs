/*
 * Declares an enumerable, indexed collection of symbol links, with members for ranges and removal
 * and a collection-wide IsLocked flag alongside the per-link one.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [Guid("a3545349-806e-b257-576e-6aece26f58c0")]
    public interface ITcSymbolLinkCollection : System.Collections.Generic.IEnumerable<ITcSymbolLink>, System.Collections.IEnumerable, IDynamicCastable, IDisposable
    {

        int Size { get; }

        ITcSymbolLink this[int Index] { get; }

        ITcSymbolLinkCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        void RemoveItem(ITcSymbolLink pItem);

        bool IsLocked {get;}

        /// <summary>
        /// The collection declares no AddItem, SetItem or Clone, so CreateItem is its only member
        /// that takes new link content.
        /// </summary>
        ITcSymbolLink CreateItem(string Name, string LinkName, TcSymbolLinkData Data);
    }
}
