/*
 * Declares an enumerable, indexed list of type references, with members for ranges, removal,
 * cloning and replacement, and creation and lookup by Guid or by name.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [Guid("e7620451-2446-887c-a26c-ab3f97374ac8")]
    public interface ITcTypeRefCollection : System.Collections.Generic.IEnumerable<ITcTypeRef>, System.Collections.IEnumerable, IDynamicCastable, IDisposable
    {

        int Size { get; }

        ITcTypeRef this[int Index] { get; }

        ITcTypeRefCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        void AddItem(ITcTypeRef pItem);

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        ITcTypeRefCollection Clone();

        void RemoveItem(ITcTypeRef pItem);

        void SetItem(int Index, ITcTypeRef pType);

        /// <summary>
        /// TypeId and Name are required. The reference, pointer depth, flag and property arguments
        /// default as in ITcTypeFactory's type-ref creators, but the reference flag here is named
        /// IsRef.
        /// </summary>
        ITcTypeRef CreateItem(Guid TypeId, string Name, bool IsRef = false, int PointerDepth = 0, TcConstFlags Flags = TcConstFlags.TC_CONST_FLAG_UNDEFINED, ITcPropertyCollection pProps = null);

        ITcTypeRef LookupItemByGuid(Guid Id);
        
        /// <summary>
        /// Lookup by name returns a collection, while LookupItemByGuid returns a single reference.
        /// </summary>
        ITcTypeRefCollection LookupItemByName(string Name);
    }
}
