namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface to a method description.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("d9c71487-fa70-9059-530a-9829e9737ddd")]
    public interface ITcMethod : IDynamicCastable, System.IDisposable
    {
        string Name { get; }

        ITcLangTxt Comment { get; }

        /// <summary>
        /// RetTypeRef, RetArrayInfos and GetRetBitSize together describe the return value;
        /// CreateItem lets the return type and its array infos be null.
        /// </summary>
        ITcTypeRef RetTypeRef { get; }

        ITcArrayInfoCollection RetArrayInfos { get; }

        ITcMethodParamCollection Parameters { get; }

        ITcMethodParamCollection LocalParameters { get; }

        ITcPropertyCollection Properties { get; }

        /// <summary>
        /// VTableIndex is the method's slot in the v-table; CreateItem stores -1 when no position
        /// is given.
        /// </summary>
        int VTableIndex { get; }

        string IecDeclaration { get; }

        /// <summary>
        /// Flags holds TcMethodFlags, which default to TC_METHOD_FLAG_UNDEFINED when the method is
        /// created without flags.
        /// </summary>
        TcMethodFlags Flags { get; }

        // <summary>
        // Gets the bit size of the return value
        // </summary>
        // <param name="Target">The target platform for which the bit size should be gotten</param>
        System.UInt32 GetRetBitSize(TcTarget Target = TcTarget.TC_TARGET_32);

        // <summary>
        // Gets the xml representation of the item
        // </summary>
        System.String ToXmlString();
    }
}
