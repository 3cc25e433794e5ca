/*
 * Declares a string-keyed set of module libraries that supports insertion under a key, removal by
 * key and cloning.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The collection interface of module libraries.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("7b61de14-f00a-6463-4e0a-475cbde8d2c3")]
    public interface ITcModuleLibCollection : System.Collections.Generic.IEnumerable<ITcModuleLib>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
    {
        int Size { get; }

        ITcModuleLib this[int Index] { get; }

        ITcModuleLib LookupItem(string Key);

        /// <summary>
        /// Keys and Values come back as untyped object arrays, so callers must cast each element.
        /// </summary>
        object[] Keys { get; }

        object[] Values { get; }

        void InsertItem(string Key, ITcModuleLib pItem);

        void RemoveItem(string Key);

        void RemoveAll();

        ITcModuleLibCollection Clone();
    }
}
