namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface to a property item.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("74ee0538-8dd7-f80e-8c14-bc8839d7abc0")]
    public interface ITcPropertyItem : IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// Name, TypeRef and ArrayInfos are read-only; GetBitSize takes a target because the bit
        /// size can differ between X86 and X64.
        /// </summary>
        string Name { get; }

        ITcTypeRef TypeRef { get; }

        ITcArrayInfoCollection ArrayInfos { get; }

        // <summary>
        // Gets the bit size of the type for a given target
        // </summary>
        // <param name="Target">The target</param>
        System.Int64 GetBitSize(TcTarget Target);

        // <summary>
        // Gets the property's get method code offset
        // </summary>
        System.UInt32 GetCodeOffs { get; }

        // <summary>
        // Gets the property's set method code offset
        // </summary>
        System.UInt32 SetCodeOffs { get; }

        /// <summary>
        /// Unit and Comment are language texts and may be null, because CreateItem accepts null for
        /// both.
        /// </summary>
        ITcLangTxt Unit { get; }

        ITcLangTxt Comment { get; }

        ITcPropertyCollection Properties { get; }

        /// <summary>
        /// Xml is the XML string passed to CreateItem and may be null.
        /// </summary>
        string Xml { get; }

        /// <summary>
        /// Flags is the only property item member with a setter.
        /// </summary>
        TcPropertyItemFlags Flags { get; set; }

        // <summary>
        // Gets the xml representation of the item
        // </summary>
        System.String ToXmlString();
    }
}
