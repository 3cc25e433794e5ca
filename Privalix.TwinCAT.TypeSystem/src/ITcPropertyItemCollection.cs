namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The collection interface of property item descriptions.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("4a5ecee4-8621-b44d-cfe0-822025234b14")]
    public interface ITcPropertyItemCollection : System.Collections.Generic.IEnumerable<ITcPropertyItem>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Size is the item count, so valid indexes for the indexer and SetItem run from 0 to Size
        /// minus one.
        /// </summary>
        int Size { get; }

        ITcPropertyItem this[int Index] { get; }

        /// <summary>
        /// GetItemRange and RemoveItemRange take an lBound and a uBound that must lie within the
        /// current item count.
        /// </summary>
        ITcPropertyItemCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        /// <summary>
        /// AddItem appends an existing property item, while CreateItem builds a new one from its
        /// parts and adds it.
        /// </summary>
        void AddItem(ITcPropertyItem pItem);

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        /// <summary>
        /// Clone returns a separate collection, so membership changes on the copy leave this one
        /// unchanged.
        /// </summary>
        ITcPropertyItemCollection Clone();

        void RemoveItem(ITcPropertyItem pItem);

        /// <summary>
        /// SetItem replaces the entry at Index; the parameter is named pType even though it takes a
        /// property item.
        /// </summary>
        void SetItem(int Index, ITcPropertyItem pType);

        // <summary>
        // Gets the xml representation of the item
        // </summary>
        System.String ToXmlString();

        // <summary>
        // Looks up for a property named name and returns it.
        // It returns null for a non-existent item
        // </summary>
        // <param name="Name">The property's name</param>
        ITcPropertyItem LookupItem(System.String Name);

        // <summary>
        // Creates a new item, adds it to the collection and returns it
        // </summary>
        // <param name="Name">The property's name</param>
        // <param name="pTypeRef">The property's type reference</param>
        // <param name="BitSizeX86">The property's bit size for X86 target or 0</param>
        // <param name="BitSizeX64">The property's bit size for X64 target or 0</param>
        // <param name="GetCodeOffs">The property's get method code offset</param>
        // <param name="SetCodeOffs">The property's set method code offset</param>
        // <param name="pArrays">The property's array infos or null</param>
        // <param name="pProps">The property's properties or null</param>
        // <param name="HideSubItems">True to hide sub items</param>
        // <param name="pComment">The property's comment or null</param>
        // <param name="pUnit">The property's unit or null</param>
        // <param name="Xml">The property's xml string or null</param>
        ITcPropertyItem CreateItem(System.String Name, ITcTypeRef pTypeRef, System.Int64 BitSizeX86 = 0, System.Int64 BitSizeX64 = 0, System.UInt32 GetCodeOffs = 0, System.UInt32 SetCodeOffs = 0, ITcArrayInfoCollection pArrays = null, ITcPropertyCollection pProps = null, bool HideSubItems = false, ITcLangTxt pComment = null, ITcLangTxt pUnit = null, string Xml = null);

        // <summary>
        // Creates a new property item from the xml string str and adds it to the collection
        // </summary>
        // <param name="pStr">The xml string</param>
        ITcPropertyItem CreateItemFromXmlString(System.String pStr);
    }
}
