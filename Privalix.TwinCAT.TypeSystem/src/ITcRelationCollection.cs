namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The collection interface of relation descriptions.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("d49aa226-a1e6-90bc-f3aa-2efea0423989")]
    public interface ITcRelationCollection : System.Collections.Generic.IEnumerable<ITcRelation>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Size is the item count, so valid indexes for the indexer and SetItem run from 0 to Size
        /// minus one.
        /// </summary>
        int Size { get; }

        ITcRelation this[int Index] { get; }

        /// <summary>
        /// GetItemRange and RemoveItemRange take an lBound and a uBound that must lie within the
        /// current item count.
        /// </summary>
        ITcRelationCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        /// <summary>
        /// AddItem appends an existing relation, while CreateItem builds a new one from its parts
        /// and adds it.
        /// </summary>
        void AddItem(ITcRelation pItem);

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        /// <summary>
        /// Clone returns a separate collection, so membership changes on the copy leave this one
        /// unchanged.
        /// </summary>
        ITcRelationCollection Clone();

        void RemoveItem(ITcRelation pItem);

        /// <summary>
        /// SetItem replaces the entry at Index; the parameter is named pType even though it takes a
        /// relation.
        /// </summary>
        void SetItem(int Index, ITcRelation pType);

        // <summary>
        // Gets the xml representation of the item
        // </summary>
        System.String ToXmlString();

        // <summary>
        // Creates a new item, adds it to the collection and returns it
        // </summary>
        // <param name="TypeId">The related type's id</param>
        // <param name="TypeName">The related type's name</param>
        // <param name="pNames">The TMSP_RELATION_NAME or null</param>
        // <param name="pMappedNames">The TSMP_RELATION_MAPPEDNAME or null</param>
        // <param name="Priority">The TMSP_RELATION_PRIORITY</param>
        // <param name="Flags">The TMSP_RELATION_FLAGS</param>
        // <param name="pMap">The TMSP_RELATION_MAP or null</param>
        ITcRelation CreateItem(System.Guid TypeId, System.String TypeName, string[] pNames, string[] pMappedNames, System.UInt32 Priority = 0, TcRelationFlags Flags = TcRelationFlags.TC_RELATION_FLAG_UNDEFINED, ITcRelationMapEntryCollection pMap = null);

        // <summary>
        // Looks up for a relation with TypeId name and returns it.
        // It returns null for a non-existent item
        // </summary>
        // <param name="Id">The item's type id</param>
        ITcRelation LookupItem(System.Guid Id);

        // <summary>
        // Creates a new item from the xml string str and adds it to the collection.
        // </summary>
        // <param name="pStr">The xml string</param>
        ITcRelation CreateItemFromXmlString(System.String pStr);
    }
}
