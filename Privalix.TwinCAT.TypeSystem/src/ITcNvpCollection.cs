namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The collection interface of name-value-pair items.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("bb93e1ec-884b-21ac-1be2-4c67c836d45b")]
    public interface ITcNvpCollection : System.Collections.Generic.IEnumerable<ITcNvp>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Size is the item count, so valid indexes for the indexer and SetItem run from 0 to Size
        /// minus one.
        /// </summary>
        int Size { get; }

        ITcNvp this[int Index] { get; }

        /// <summary>
        /// GetItemRange and RemoveItemRange take an lBound and a uBound that must lie within the
        /// current item count.
        /// </summary>
        ITcNvpCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        /// <summary>
        /// AddItem adds the given item, while AddItemByVal adds the item or a clone of it.
        /// </summary>
        void AddItem(ITcNvp pItem);

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        /// <summary>
        /// Clone returns a separate collection, so membership changes on the copy leave this one
        /// unchanged.
        /// </summary>
        ITcNvpCollection Clone();

        void RemoveItem(ITcNvp pItem);

        /// <summary>
        /// SetItem replaces the entry at Index; the parameter is named pType even though it takes a
        /// name-value pair.
        /// </summary>
        void SetItem(int Index, ITcNvp pType);

        // <summary>
        // Creates a new item, adds it to the collection and returns it
        // </summary>
        // <param name="Name">The item's name</param>
        // <param name="Value">The item's value</param>
        // <param name="Copy">True to copy the value item by item or false for byte copy</param>
        ITcNvp CreateItem(System.String Name, object Value, System.Boolean Copy);

        // <summary>
        // Adds an item res. its clone to the collection
        // </summary>
        // <param name="pNvp">The item to be added</param>
        void AddItemByVal(ITcNvp pNvp);

        // <summary>
        // Looks up an item by its name.
        // </summary>
        // <param name="Name">The item's name</param>
        ITcNvp LookupItemByName(System.String Name);

        // <summary>
        // Imports the items from pSrc to the collection.
        // </summary>
        // <param name="pSrc">The source collection</param>
        // <param name="Override">True to override existing values or False not to replace existing values</param>
        // <param name="byValue">True to import by value or false to import by reference</param>
        void Import(ITcNvpCollection pSrc, System.Boolean Override = false, System.Boolean byValue = false);

        // <summary>
        // Gets value by name. It is a quick replacement of LookupItem(bstrName)->Value.
        // </summary>
        // <param name="Name">The value's name</param>
        System.Object LookupValueByName(System.String Name);

        // <summary>
        // Gets the string value by lookup name.
        // </summary>
        // <param name="Name">The value's name</param>
        System.String LookupStrValueByName(System.String Name);
    }
}
