namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The collection interface of module infos
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("d07cde6e-c62b-2a1a-d270-48654d733d6d")]
    public interface ITcModuleInfoCollection : System.Collections.Generic.IEnumerable<ITcModuleInfo>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Size is the item count, so valid indexes for the indexer run from 0 to Size minus one.
        /// </summary>
        int Size { get; }

        ITcModuleInfo this[int Index] { get; }

        /// <summary>
        /// LookupItem takes a GUID key, which here is a Guid, unlike LookupItemByName.
        /// </summary>
        ITcModuleInfo LookupItem(System.Guid Key);

        /// <summary>
        /// Keys and Values return object arrays.
        /// </summary>
        object[] Keys { get; }

        object[] Values { get; }

        // <summary>
        // Looks up an item by a given module name.
        // </summary>
        // <param name="Name">The module name.</param>
        ITcModuleInfo LookupItemByName(System.String Name);

        // <summary>
        // Looks up an item by a given CLSID in a FB module.
        // </summary>
        // <param name="Id">The CLSID.</param>
        ITcModuleInfo LookupItemByClassId(System.Guid Id);

        // <summary>
        // Looks up an item by a given GUID.
        // </summary>
        // <param name="Id">The GUID.</param>
        ITcModuleInfo LookupItemByGuid(System.Guid Id);
    }
}
