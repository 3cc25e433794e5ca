/*
 * Declares an enumerable, indexed list of ITcTypeSystemEx items, with members for ranges, adding,
 * removal, cloning and replacement, but no lookup or factory methods.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [Guid("950a84aa-0c20-9b28-d899-90db4331a90a")]
    public interface ITcTypeSystemCollection : System.Collections.Generic.IEnumerable<ITcTypeSystemEx>, System.Collections.IEnumerable, IDynamicCastable, IDisposable
    {

        int Size { get; }

        ITcTypeSystemEx this[int Index] { get; }

        ITcTypeSystemCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        void AddItem(ITcTypeSystemEx pItem);

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        ITcTypeSystemCollection Clone();

        void RemoveItem(ITcTypeSystemEx pItem);

        void SetItem(int Index, ITcTypeSystemEx pType);
    }
}
