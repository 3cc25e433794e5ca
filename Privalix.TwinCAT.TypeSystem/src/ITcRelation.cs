namespace Privalix.TwinCAT.TypeSystem
{
    // <summary>
    // The interface to a relation description.
    // </summary>
    [System.Runtime.InteropServices.GuidAttribute("185d1f9a-f7b9-0456-f24e-3c92bf5bfaa0")]
    public interface ITcRelation : IDynamicCastable, System.IDisposable
    {
        /// <summary>
        /// RelatedTypeId and RelatedTypeName identify the related type; LookupItem on the
        /// collection matches by the id.
        /// </summary>
        System.Guid RelatedTypeId { get; }

        string RelatedTypeName { get; }

        /// <summary>
        /// Priority is the TMSP_RELATION_PRIORITY value, and CreateItem stores 0 when none is
        /// given.
        /// </summary>
        System.UInt32 Priority { get; }

        TcRelationFlags Flags { get; }

        /// <summary>
        /// Names and MappedNames are parallel string arrays, and either may be null, because
        /// CreateItem accepts null for both.
        /// </summary>
        string[] Names { get; }

        string[] MappedNames { get; }

        /// <summary>
        /// RelationMap is the TMSP_RELATION_MAP and may be null.
        /// </summary>
        ITcRelationMapEntryCollection RelationMap { get; }

        // <summary>
        // Gets the xml representation of the item
        // </summary>
        System.String ToXmlString();
    }
}
