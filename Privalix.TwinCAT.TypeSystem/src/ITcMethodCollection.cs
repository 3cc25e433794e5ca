namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The collection interface of method descriptions.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("73988dc5-0c47-585a-36cc-0edcc4edefa5")]
    public interface ITcMethodCollection : System.Collections.Generic.IEnumerable<ITcMethod>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Size is the item count, so valid indexes for the indexer and SetItem run from 0 to Size
        /// minus one.
        /// </summary>
        int Size { get; }

        ITcMethod this[int Index] { get; }

        /// <summary>
        /// GetItemRange and RemoveItemRange take an lBound and a uBound that must lie within the
        /// current item count.
        /// </summary>
        ITcMethodCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        /// <summary>
        /// AddItem appends an existing method, while CreateItem and CreateItemFromXmlString build a
        /// new method and add it in the same call.
        /// </summary>
        void AddItem(ITcMethod pItem);

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        /// <summary>
        /// Clone returns a separate collection, so adding or removing items on the copy leaves this
        /// collection's membership unchanged.
        /// </summary>
        ITcMethodCollection Clone();

        void RemoveItem(ITcMethod pItem);

        /// <summary>
        /// SetItem replaces the entry at Index; the parameter is named pType even though it takes a
        /// method.
        /// </summary>
        void SetItem(int Index, ITcMethod pType);

        // <summary>
        // Gets the xml representation of the item
        // </summary>
        System.String ToXmlString();

        // <summary>
        // Looks up for a method named bstrName
        // </summary>
        // <param name="Name">The method's name</param>
        ITcMethod LookupItem(System.String Name);

        // <summary>
        // Creates a new method item, adds it to the collection,and returns it.
        // </summary>
        // <param name="Name">The method's name</param>
        // <param name="Flags">The method's flags</param>
        // <param name="pRetType">The return type or null</param>
        // <param name="pRetArrayInfo">The return type array infos or null</param>
        // <param name="RetBitSizeX86">The return type bit size for X86 target or 0</param>
        // <param name="RetBitSizeX64">The return type bit size for X64 target or 0</param>
        // <param name="pParam">The method's parameters or null</param>
        // <param name="pLocals">The method's local variables or null</param>
        // <param name="VTableIndex">The methods position in the v-table or -1</param>
        // <param name="pProps">The method's properties or null</param>
        // <param name="pComment">The method's comments or null</param>
        ITcMethod CreateItem(System.String Name, TcMethodFlags Flags = TcMethodFlags.TC_METHOD_FLAG_UNDEFINED, ITcTypeRef pRetType = null, ITcArrayInfoCollection pRetArrayInfo = null, System.Int64 RetBitSizeX86 = 0, System.Int64 RetBitSizeX64 = 0, ITcMethodParamCollection pParam = null, ITcMethodParamCollection pLocals = null, System.Int32 VTableIndex = -1, ITcPropertyCollection pProps = null, ITcLangTxt pComment = null);

        // <summary>
        // Creates a new method item from the xml string str and adds it to the collection
        // </summary>
        // <param name="pStr">The xml string</param>
        ITcMethod CreateItemFromXmlString(System.String pStr);
    }
}
