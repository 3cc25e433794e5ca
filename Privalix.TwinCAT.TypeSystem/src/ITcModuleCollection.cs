/*
 * Declares a read-and-remove view of module descriptions. It can be indexed, sliced, copied to an
 * array and emptied, but has no member that adds or replaces items.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The collection interface of module descriptions.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("0741c084-5192-bc00-3340-89a8eb0fdc31")]
    public interface ITcModuleCollection : System.Collections.Generic.IEnumerable<ITcModule>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
    {
        int Size { get; }

        ITcModule this[int Index] { get; }

        ITcModuleCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        void RemoveItem(ITcModule pItem);

        /// <summary>
        /// Read-only here; no member of this interface sets it.
        /// </summary>
        bool IsLocked { get; }
    }
}
