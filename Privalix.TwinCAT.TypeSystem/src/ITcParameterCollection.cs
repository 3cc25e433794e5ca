namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The collection interface of parameter descriptions.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("c6150e19-8122-face-4d93-035a43aad8b6")]
    public interface ITcParameterCollection : System.Collections.Generic.IEnumerable<ITcParameter>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Size is the item count, so valid indexes for the indexer run from 0 to Size minus one.
        /// </summary>
        int Size { get; }

        ITcParameter this[int Index] { get; }

        /// <summary>
        /// GetItemRange and RemoveItemRange take an lBound and a uBound that must lie within the
        /// current item count.
        /// </summary>
        ITcParameterCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        /// <summary>
        /// There is no AddItem; new parameters only come from CreateItem, which adds them as it
        /// builds them.
        /// </summary>
        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        void RemoveItem(ITcParameter pItem);

        /// <summary>
        /// IsLocked is read-only on this collection.
        /// </summary>
        bool IsLocked { get; }

        // <summary>
        // Looks up for a paramater named Name and returns it.
        // It returns null for a non-existent item
        // </summary>
        // <param name="Name">The parameter's name</param>
        ITcParameter LookupItemByName(System.String Name);

        // <summary>
        // Looks up for a paramater with pid Pid and returns it.
        // It returns null for a non-existent item
        // </summary>
        // <param name="Pid">The parameter's pid</param>
        ITcParameter LookupItemByPid(System.UInt32 Pid);

        // <summary>
        // Creates a new parameter item, adds it to the collection, and returns it.
        // </summary>
        // <param name="Name">The parameter's name</param>
        // <param name="pTypeRef">The parameter's type reference</param>
        // <param name="Ptcid">The parameter's TCID, tcidParameter, used for tagging</param>
        // <param name="CtxId">The parameter's context identifier. Should be the same as its modules instance</param>
        // <param name="Flags">The parameter's flags</param>
        // <param name="pProps">The parameter's properties or null</param>
        ITcParameter CreateItem(System.String Name, ITcTypeRef pTypeRef, System.UInt32 Ptcid, System.UInt32 CtxId, TcParamFlags Flags, ITcPropertyCollection pProps);
    }
}
