/*
 * Holds an index-addressed, enumerable list of ITcCauseRemedy entries. It supports range slicing,
 * cloning, single, range and full removal, and replacing an item at an index. CreateItem builds a
 * new entry from an index string and two ITcLangTxt texts.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using Privalix.TwinCAT.TypeSystem;
using Native = Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    [Guid("8bf6a10d-d747-0ffa-67fd-6a0ca29f174e")]
    public interface ITcCauseRemedyCollection : IEnumerable<ITcCauseRemedy>, IEnumerable, IDynamicCastable, IDisposable
    {
        int Size { get; }
        ITcCauseRemedy this[int Index] { get; }

        ITcCauseRemedyCollection GetItemRange(int lBound, int uBound);
        /// <summary>
        /// The result is object[], so each element has to be cast back to ITcCauseRemedy.
        /// </summary>
        object[] ToArray();
        void AddItem(ITcCauseRemedy pItem);
        void RemoveItemRange(int lBound, int uBound);
        void RemoveAll();
        ITcCauseRemedyCollection Clone();
        void RemoveItem(ITcCauseRemedy pItem);
        void SetItem(int Index, ITcCauseRemedy pType);

        ITcCauseRemedy CreateItem(string Idx, ITcLangTxt pCause, ITcLangTxt pRemedy);
    }
}
