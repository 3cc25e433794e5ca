/*
 * Declares an indexed list of strings with members for ranges, removal, cloning, lookup and
 * replacement. It does not list IEnumerable among its bases, so callers walk it by index up to
 * Size or through ToStringArray.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("b38f77d7-93c0-0b0c-97f5-c5a9f532599a")]
    public interface ITcStringCollection : IDynamicCastable, IDisposable
    {

        int Size { get; }

        string this[int Index] { get; }

        ITcStringCollection GetItemRange(int lBound, int uBound);

        string[] ToStringArray();

        void AddItem(string Item);

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        ITcStringCollection Clone();

        void RemoveItem(string Item);

        string LookupItem(string ItemStr);

        void SetItem(int Index, string ItemStr);
    }
}
