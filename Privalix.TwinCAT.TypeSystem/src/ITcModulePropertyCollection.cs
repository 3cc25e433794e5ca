namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The collection interface of module properties.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("f80ec57b-eb70-98b1-fd77-7801b23b08a2")]
    public interface ITcModulePropertyCollection : System.Collections.Generic.IEnumerable<ITcModuleProperty>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Size is the item count, so valid indexes for the indexer run from 0 to Size minus one.
        /// </summary>
        int Size { get; }

        ITcModuleProperty this[int Index] { get; }

        /// <summary>
        /// GetItemRange and RemoveItemRange take an lBound and a uBound that must lie within the
        /// current item count.
        /// </summary>
        ITcModulePropertyCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        /// <summary>
        /// Items can be removed here but there is no AddItem; new items only come from CreateItem
        /// or CreateItemFromXmlString.
        /// </summary>
        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        void RemoveItem(ITcModuleProperty pItem);

        /// <summary>
        /// IsLocked is read-only on this collection.
        /// </summary>
        bool IsLocked { get; }

        // <summary>
        // Gets the xml representation of the item.
        // </summary>
        System.String ToXmlString();

        // <summary>
        // Creates a new module property item and adds it to the collection
        // </summary>
        // <param name="Name">The property's name</param>
        // <param name="Value">The peoperty's value</param>
        // <param name="pDescription">The property's description or null</param>
        ITcModuleProperty CreateItem(System.String Name, System.String Value, ITcLangTxt pDescription = null);

        // <summary>
        // Creates a new module property item from the xml string str and adds it to the collection.
        // </summary>
        // <param name="pStr">The xml string.</param>
        ITcModuleProperty CreateItemFromXmlString(System.String pStr);

        // <summary>
        // Looks up for a property named name and returns it.
        // It returns null for a non-existent item.
        // </summary>
        // <param name="Name">The property's name</param>
        // <param name="IgnoreCase">If true the lookup will be done ignoring case differences</param>
        ITcModuleProperty LookupItemByName(string name, bool IgnoreCase = true);
    }
}
