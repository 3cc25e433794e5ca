namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The collection interface of property descriptions.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("55a83918-b4a7-b6c6-088d-077edfbc690a")]
    public interface ITcPropertyCollection : System.Collections.Generic.IEnumerable<ITcProperty>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Size is the item count, so valid indexes for the indexer run from 0 to Size minus one.
        /// </summary>
        int Size { get; }

        ITcProperty this[int Index] { get; }

        /// <summary>
        /// LookupItem takes a string key, while LookupItemByName lets the caller choose whether
        /// case is ignored.
        /// </summary>
        ITcProperty LookupItem(string Key);

        /// <summary>
        /// Keys and Values return object arrays.
        /// </summary>
        object[] Keys { get; }

        object[] Values { get; }

        /// <summary>
        /// InsertItem adds under an explicit key that may differ from the item's own Name.
        /// </summary>
        void InsertItem(string Key, ITcProperty pItem);

        /// <summary>
        /// RemoveItem removes by key.
        /// </summary>
        void RemoveItem(string Key);

        void RemoveAll();

        /// <summary>
        /// Clone returns a separate collection, so membership changes on the copy leave this one
        /// unchanged.
        /// </summary>
        ITcPropertyCollection Clone();

        // <summary>
        // Gets the xml representation of the item
        // </summary>
        System.String ToXmlString();

        // <summary>
        // Creates a new item, adds it to the collection and returns it
        // </summary>
        // <param name="Name">The property's name</param>
        // <param name="Value">The peoperty's value</param>
        // <param name="pDescription">The property's description or null</param>
        ITcProperty CreateItem(System.String Name, System.String Value, ITcLangTxt pDescription = null);

        // <summary>
        // Creates a new item from the xml string pStr and adds it to the collection.
        // </summary>
        // <param name="pStr">The xml string</param>
        ITcProperty CreateItemFromXmlString(System.String pStr);

        // <summary>
        // Looks up for a property named name and returns it.
        // It returns null for a non-existent item
        // </summary>
        // <param name="Name">The property's name</param>
        // <param name="ignoreCase">If true the lookup will be performed ignoring case differences</param>
        ITcProperty LookupItemByName(System.String name, System.Boolean ignoreCase = true);

        // <summary>
        // Imports the items pSrc to the collection.
        // </summary>
        // <param name="pSrc">The source collection</param>
        // <param name="Override">True to override the existing values or False not to replace existing values</param>
        // <param name="ByValue">True to import by value or false to import by reference</param>
        void Import(ITcPropertyCollection pSrc, System.Boolean Override = false, System.Boolean ByValue = false);
    }
}
