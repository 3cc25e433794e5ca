namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The collection interface of named constant descriptions.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("9ab91d42-1837-97d0-1289-aaa2ead22268")]
    public interface ITcNamedConstantCollection : System.Collections.Generic.IEnumerable<ITcNamedConstant>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Size is the item count, so valid indexes for the indexer and SetItem run from 0 to Size
        /// minus one.
        /// </summary>
        int Size { get; }

        ITcNamedConstant this[int Index] { get; }

        /// <summary>
        /// GetItemRange and RemoveItemRange take an lBound and a uBound that must lie within the
        /// current item count.
        /// </summary>
        ITcNamedConstantCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        /// <summary>
        /// AddItem appends an existing constant, while CreateItem builds a new one from a name and
        /// value and adds it.
        /// </summary>
        void AddItem(ITcNamedConstant pItem);

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        /// <summary>
        /// Clone returns a separate collection, so membership changes on the copy leave this one
        /// unchanged.
        /// </summary>
        ITcNamedConstantCollection Clone();

        void RemoveItem(ITcNamedConstant pItem);

        /// <summary>
        /// SetItem replaces the entry at Index; the parameter is named pType even though it takes a
        /// constant.
        /// </summary>
        void SetItem(int Index, ITcNamedConstant pType);

        // <summary>
        // Gets the xml representation of the item
        // </summary>
        System.String ToXmlString();

        // <summary>
        // Creates a new module nvp item, adds it to the collection and returns it.
        // </summary>
        // <param name="Name">The named constant's name</param>
        // <param name="Value">The named constant's value</param>
        // <param name="IsReplaceView">True to view an access to the named constant item as replacement not as item</param>
        ITcNamedConstant CreateItem(System.String Name, System.String Value, System.Boolean IsReplaceView = false);

        // <summary>
        // Creates a new module nvp item from the xml string str and adds it to the collection.
        // </summary>
        // <param name="pStr">The xml string.</param>
        ITcNamedConstant CreateItemFromXmlString(System.String pStr);
    }
}
