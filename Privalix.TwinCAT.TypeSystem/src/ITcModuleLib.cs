namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface to a module library. Not a direct module.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("02800191-0dab-b605-0aed-7f385b487ae5")]
    public interface ITcModuleLib : IDynamicCastable, System.IDisposable
    {
        // <summary>
        // Represents the library's module group info item.
        // </summary>
        ITcGroupInfo GroupInfo { get; }

        // <summary>
        // Represents the library's module group name.
        // </summary>
        string Name { get; set; }

        // <summary>
        // Represents the library's released flag.
        // </summary>
        bool Released { get; set; }

        // <summary>
        // Represents the library's default name space.
        // </summary>
        string DefaultNameSpace { get; set; }

        // <summary>
        // Represents the library's placeholder.
        // </summary>
        string Placeholder { get; set; }

        // <summary>
        // Represents the library's version.
        // </summary>
        string Version { get; set; }

        // <summary>
        // Represents the image data.
        // </summary>
        byte[] ImageData { get; set; }

        // <summary>
        // Represents the library's comments.
        // </summary>
        ITcLangTxt Description { get; set; }

        // <summary>
        // Represents the list of POUs.
        // </summary>
        ITcTypeCollection POUs { get; }

        // <summary>
        // Represents the list of DUTs.
        // </summary>
        ITcTypeCollection DUTs { get; }

        // <summary>
        // Represents the list of GVLs.
        // </summary>
        ITcTypeCollection GVLs { get; }

        // <summary>
        // Represents the library's property collection.
        // </summary>
        ITcPropertyCollection Properties { get; set; }

        // <summary>
        // Represents the library's dependency library lit.
        // </summary>
        string[] DependsOnLibIds { get; set; }

        // <summary>
        // Gets the library item as plain text FB declaration string
        // </summary>
        string IecDeclaration { get; }

        // <summary>
        // The library identifier POU ID
        // </summary>
        System.Guid LibraryId { get; }

        // <summary>
        // Gets the library POU id for a given source POU id.
        // </summary>
        // <param name="OrgPouId">The source POU TMC id.</param>
        System.Guid LibraryPouId(System.Guid OrgPouId);

        // <summary>
        // Gets the source POU id for a given library POU id.
        // </summary>
        // <param name="LibPouId">The library POU TMC id.</param>
        System.Guid OriginalPouId(System.Guid LibPouId);

        // <summary>
        // Returns the library group infos.
        // </summary>
        string[] GetGroupInfos(out ITcGuidCollection ppIds);

        // <summary>
        // Returns the library group infos
        // </summary>
        /// <param name="pIds">The collection of referenced module group IDs</param>
        /// <param name="pNames">The collection of referenced module group names (corresponding indexes to pIds)</param>
        void SetGroupInfos(ITcGuidCollection pIds, string[] pNames);

        // <summary>
        // Gets the type system.
        // </summary>
        ITcTypeSystemEx TypeSystem { get; }

        // <summary>
        // Represents the library's locked flag.
        // </summary>
        bool IsLocked { get; set; }

        // <summary>
        // Looks up a type with the TMC id Id.
        // </summary>
        // <param name="Id">The GUID id.</param>
        ITcTmlType Lookup(System.Guid Id);

        // <summary>
        // Removes a type with the GUID id.
        // </summary>
        // <param name="Id">The GUID id.</param>
        void Remove(System.Guid Id);

        // <summary>
        // Creates a new GVL item and adds it to the library.
        // </summary>
        // <param name="pDesc">The GVL description.</param>
        // <param name="IecFolder">The IEC folder path.</param>
        ITcTmlType CreateGvl(ITcTypeDesc pDesc, string IecFolder = null);

        // <summary>
        // Creates a new POU item and adds it to the library.
        // </summary>
        // <param name="pDesc">The POU description.</param>
        // <param name="IecFolder">The IEC folder path.</param>
        // <param name="pLics">The list of used module licences.</param>
        ITcTmlType CreatePou(ITcTypeDesc pDesc, string IecFolder = null, ITcTmlLicenceCollection pLics = null);

        // <summary>
        // Creates a new DUT item and adds it to the library.
        // </summary>
        // <param name="pDesc">The DUT description.</param>
        // <param name="IecFolder">The IEC folder path.</param>
        ITcTmlType CreateDut(ITcTypeDesc pDesc, string IecFolder = null);
    }
}
