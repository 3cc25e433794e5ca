/*
 * Declares an enumerable collection of types keyed by Guid, with an indexer, Keys and Values
 * arrays, insertion and removal by key, cloning and XML output.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [Guid("27ae6c94-4dab-6fa8-c5de-cbacdd632a64")]
    public interface ITcTypeCollection : System.Collections.Generic.IEnumerable<ITcType>, System.Collections.IEnumerable, IDynamicCastable, IDisposable
    {

        int Size { get; }

        ITcType this[int Index] { get; }

        ITcType LookupItem(Guid Key);

        object[] Keys { get; }

        object[] Values { get; }

        void InsertItem(Guid Key, ITcType pItem);

        void RemoveItem(Guid Key);

        void RemoveAll();

        ITcTypeCollection Clone();

        string ToXmlString();

        /// <summary>
        /// Lookup by name returns a collection rather than a single type, unlike LookupItem, which
        /// takes a Guid and returns one ITcType.
        /// </summary>
        ITcTypeCollection LookupItemByName(string Name);
    }
}
