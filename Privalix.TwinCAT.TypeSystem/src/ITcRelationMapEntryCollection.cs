/*
 * Declares an indexed, enumerable collection of relation map entries. It has members for item
 * ranges, removal, cloning and XML output, and two factories: one builds an entry from bit values,
 * the other from a string.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [Guid("0e456c8e-2993-0e1d-32d7-6a0b377d7bf5")]
    public interface ITcRelationMapEntryCollection : System.Collections.Generic.IEnumerable<ITcRelationMapEntry>, System.Collections.IEnumerable, IDynamicCastable, IDisposable
    {

        int Size { get; }

        ITcRelationMapEntry this[int Index] { get; }

        ITcRelationMapEntryCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        void AddItem(ITcRelationMapEntry pItem);

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        ITcRelationMapEntryCollection Clone();

        void RemoveItem(ITcRelationMapEntry pItem);

        void SetItem(int Index, ITcRelationMapEntry pType);

        string ToXmlString();

        /// <summary>
        /// BitSize is the only required argument, and the other three default to 0. Their names
        /// match the entry's uint properties, but their order differs from the order in which those
        /// properties are declared, so named arguments avoid mix-ups.
        /// </summary>
        ITcRelationMapEntry CreateItem(uint BitSize, uint BitOffsOwn = 0, uint BitOffsType = 0, uint Lvl = 0);

        ITcRelationMapEntry CreateItemFromXmlString(string pStr);
    }
}
