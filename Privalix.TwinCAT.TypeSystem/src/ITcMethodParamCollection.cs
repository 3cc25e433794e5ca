namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The collection interface of method param descriptions.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("b218cc8b-4233-176e-f3c8-32e38dc8382c")]
    public interface ITcMethodParamCollection : System.Collections.Generic.IEnumerable<ITcMethodParam>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Size is the item count, so valid indexes for the indexer and SetItem run from 0 to Size
        /// minus one.
        /// </summary>
        int Size { get; }

        ITcMethodParam this[int Index] { get; }

        /// <summary>
        /// GetItemRange and RemoveItemRange take an lBound and a uBound that must lie within the
        /// current item count.
        /// </summary>
        ITcMethodParamCollection GetItemRange(int lBound, int uBound);

        object[] ToArray();

        /// <summary>
        /// AddItem appends an existing parameter, while CreateItem builds a new parameter from its
        /// parts and adds it in the same call.
        /// </summary>
        void AddItem(ITcMethodParam pItem);

        void RemoveItemRange(int lBound, int uBound);

        void RemoveAll();

        /// <summary>
        /// Clone returns a separate collection, so membership changes on the copy leave this
        /// collection unchanged.
        /// </summary>
        ITcMethodParamCollection Clone();

        void RemoveItem(ITcMethodParam pItem);

        /// <summary>
        /// SetItem replaces the entry at Index; the parameter is named pType even though it takes a
        /// method parameter.
        /// </summary>
        void SetItem(int Index, ITcMethodParam pType);

        // <summary>
        // Gets the xml representation of the item
        // </summary>
        System.String ToXmlString();

        // <summary>
        // Looks up for a param named bstrName
        // </summary>
        // <param name="Name">The param's name</param>
        ITcMethodParam LookupItem(System.String Name);

        // <summary>
        // Creates a new param item, adds it to the collection, and returns it
        // </summary>
        // <param name="Name">The parameter's name</param>
        // <param name="pTypeRef">The parameter's type reference</param>
        // <param name="Flags">The paramter's flags</param>
        // <param name="Optional">The optional flag lParam of the TMP_OPTIONAL attribute</param>
        // <param name="BitSizeX86">The parameter's type bit size for X86 target or 0</param>
        // <param name="BitSizeX64">The parameter's type bit size for X64 target or 0</param>
        // <param name="pInfo">The parameter's array infos or null</param>
        // <param name="pDefault">The parameter's default value or null</param>
        // <param name="pProps">The param's properties or null</param>
        // <param name="pComment">The param's comments or null</param>
        // <param name="RpcLengthIs">The parameter's TMP_RPC_LENGTH_IS attribute's argument </param>
        ITcMethodParam CreateItem(System.String Name, ITcTypeRef pTypeRef, TcMethodParamFlags Flags = TcMethodParamFlags.TC_METHODPARAM_FLAG_UNDEFINED, System.UInt32 Optional = 0, System.Int64 BitSizeX86 = 0, System.Int64 BitSizeX64 = 0, ITcArrayInfoCollection pInfo = null, ITcDefault pDefault = null, ITcPropertyCollection pProps = null, ITcLangTxt pComment = null, System.String RpcLengthIs = null);

        // <summary>
        // Creates a new param item from the xml string str and adds it to the collection
        // </summary>
        // <param name="XmlString">The xml string</param>
        ITcMethodParam CreateItemFromXmlString(System.String XmlString);
    }
}
