/*
 * Declares a COM-identified, disposable list of licence descriptions. Items are read by integer
 * index or by Guid, and edited by adding, replacing or removing them singly or by index range.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The collection interface of module licence descriptions.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("f1c3ccf3-b7a9-7951-f606-3dd4b1739dcb")]
    public interface ITcLicenceInfoCollection : System.Collections.Generic.IEnumerable<ITcLicenceInfo>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
    {
        int Size { get; }

        ITcLicenceInfo this[int Index] { get; }

        ITcLicenceInfoCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        void AddItem(ITcLicenceInfo pItem);

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        ITcLicenceInfoCollection Clone();

        void RemoveItem(ITcLicenceInfo pItem);

        void SetItem(int Index, ITcLicenceInfo pType);

        /// <summary>
        /// Finds an item by its Guid rather than by its position, unlike the indexer.
        /// </summary>
        ITcLicenceInfo LookupItem(System.Guid Id);
    }
}
