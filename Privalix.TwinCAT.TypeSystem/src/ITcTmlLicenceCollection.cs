/*
 * Declares an enumerable, indexed collection of licences, with members for ranges, removal,
 * cloning and replacement, lookup by Guid, and XML output.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [Guid("a7c29335-abf4-1e0c-653e-857f6c8ec67d")]
    public interface ITcTmlLicenceCollection : System.Collections.Generic.IEnumerable<ITcTmlLicence>, System.Collections.IEnumerable, IDynamicCastable, IDisposable
    {

        int Size { get; }

        ITcTmlLicence this[int Index] { get; }

        ITcTmlLicenceCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        void AddItem(ITcTmlLicence pItem);

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        ITcTmlLicenceCollection Clone();

        void RemoveItem(ITcTmlLicence pItem);

        void SetItem(int Index, ITcTmlLicence pType);

        ITcTmlLicence LookupItem(Guid Id);
        
        /// <summary>
        /// NoTrial defaults to false and Comment to null. Comment is a plain string here, whereas
        /// ITcTmlLicence.Comment is an ITcLangTxt.
        /// </summary>
        ITcTmlLicence CreateItem(Guid LicenseId, Guid OemId, bool NoTrial = false, string Comment = null);
        string ToXmlString();
    }
}
