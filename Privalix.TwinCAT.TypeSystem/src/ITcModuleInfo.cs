namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface to a module info.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("af1cb53a-9f39-d185-6291-754a2ae8d671")]
    public interface ITcModuleInfo : IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// These members have getters only, so module infos cannot be changed through this
        /// interface.
        /// </summary>
        string Name { get; }

        ITcLangTxt DisplayName { get; }

        System.Guid Guid { get; }

        System.Guid Clsid { get; }

        /// <summary>
        /// ConfigId is a third GUID, separate from Guid and Clsid, and the collection has no lookup
        /// by it.
        /// </summary>
        System.Guid ConfigId { get; }

        ITcGroupInfo GroupInfo { get; }

        // <summary>
        // Gets the raw image data of an image defined by the given index in the image collection.
        // </summary>
        // <param name="x14">Whether to GetImageRawData14 or GetImageRawData20.</param>
        System.Byte[] GetImageData(bool x14);

        /// <summary>
        /// Path is read-only and points to the source the module description comes from.
        /// </summary>
        string Path { get; }

        ITcPropertyCollection Properties { get; }

        bool IsHidden { get; }

        string TcSmClass { get; }

        string ClassFactory { get; }

        /// <summary>
        /// ClassFactoryVersion gives a single version; OtherClassFactoryVersions lists further ones
        /// as an array.
        /// </summary>
        string ClassFactoryVersion { get; }

        string[] OtherClassFactoryVersions { get; }
    }
}
