namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface to a method param description.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("e26e880c-2073-1dc4-5707-4423b6129644")]
    public interface ITcMethodParam : IDynamicCastable, System.IDisposable
    {
        string Name { get; }

        ITcLangTxt Comment { get; }

        /// <summary>
        /// TypeRef, ArrayInfos and GetBitSize describe the parameter's type; GetBitSize takes a
        /// target because the bit size can differ between X86 and X64.
        /// </summary>
        ITcTypeRef TypeRef { get; }

        ITcArrayInfoCollection ArrayInfos { get; }

        ITcDefault Default { get; }

        ITcPropertyCollection Properties { get; }

        TcMethodParamFlags Flags { get; }

        /// <summary>
        /// RpcLength holds the argument of the TMP_RPC_LENGTH_IS attribute given to CreateItem, and
        /// is null when none was given.
        /// </summary>
        string RpcLength { get; }

        /// <summary>
        /// Optional holds the lParam of the TMP_OPTIONAL attribute; CreateItem stores 0 when no
        /// value is passed.
        /// </summary>
        System.UInt32 Optional { get; }

        // <summary>
        // Gets the bit size of the type
        // </summary>
        // <param name="Target">The target platform for which the bit size should be gotten</param>
        System.Int64 GetBitSize(TcTarget Target = TcTarget.TC_TARGET_32);

        // <summary>
        // Gets the xml representation of the item
        // </summary>
        System.String ToXmlString();
    }
}
