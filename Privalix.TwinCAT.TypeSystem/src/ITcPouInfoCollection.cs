namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The collection interface of POU infos.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("899fad20-0997-4355-1491-1fe9ce4fb0b6")]
    public interface ITcPouInfoCollection : System.Collections.Generic.IEnumerable<ITcPouInfo>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Size is the item count, so valid indexes for the indexer and SetItem run from 0 to Size
        /// minus one.
        /// </summary>
        int Size { get; }

        ITcPouInfo this[int Index] { get; }

        /// <summary>
        /// GetItemRange and RemoveItemRange take an lBound and a uBound that must lie within the
        /// current item count.
        /// </summary>
        ITcPouInfoCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        void AddItem(ITcPouInfo pItem);

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        /// <summary>
        /// Clone returns a separate collection, so membership changes on the copy leave this one
        /// unchanged.
        /// </summary>
        ITcPouInfoCollection Clone();

        void RemoveItem(ITcPouInfo pItem);

        /// <summary>
        /// SetItem replaces the entry at Index; the parameter is named pType even though it takes a
        /// POU info.
        /// </summary>
        void SetItem(int Index, ITcPouInfo pType);

        // <summary>
        // Creates a new item, adds it to the collection and returns it
        // </summary>
        // <param name="Name">The item's name</param>
        // <param name="Folder">The item's folder</param>
        // <param name="pRef">The item's type reference</param>
        // <param name="pProps">The item's properties or null</param>
        ITcPouInfo CreateItem(System.String Name, System.String Folder, ITcTypeRef pRef, ITcPropertyCollection pProps);
    }
}
