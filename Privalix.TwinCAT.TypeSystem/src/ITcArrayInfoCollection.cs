/*
 * Holds an index-addressed, enumerable list of ITcArrayInfo entries. The list can be sliced
 * between two indexes, cloned, edited by single item, by range or all at once, and written to XML.
 * TotalElementCount is a long, and the factory methods build new entries, index ranges or entries
 * parsed from XML text.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    [Guid("96988a2e-2027-601b-4f97-a599a27d5983")]
    public interface ITcArrayInfoCollection : IEnumerable<ITcArrayInfo>, IEnumerable, IDynamicCastable, IDisposable
    {
        int Size { get; }
        ITcArrayInfo this[int Index] { get; }

        ITcArrayInfoCollection GetItemRange(int lBound, int uBound);
        /// <summary>
        /// The result is object[], so callers must cast each element back to ITcArrayInfo before
        /// using it as one.
        /// </summary>
        object[] ToArray();
        void AddItem(ITcArrayInfo pItem);
        void RemoveItemRange(int lBound, int uBound);
        void RemoveAll();
        ITcArrayInfoCollection Clone();
        void RemoveItem(ITcArrayInfo pItem);
        void SetItem(int Index, ITcArrayInfo pType);
        string ToXmlString();
        long TotalElementCount { get; }

        /// <summary>
        /// Only lBound and Elements are required, so a two-argument call passes level 0, pointer-to
        /// level 0 and IsRef true.
        /// </summary>
        ITcArrayInfo CreateItem(int lBound, uint Elements, uint Lvl = 0, uint PtrTo = 0, bool IsRef = true);
        ITcIndexRange CreateIndexRange();
        ITcArrayInfo CreateItemFromXmlString(string pStr);
    }
}
