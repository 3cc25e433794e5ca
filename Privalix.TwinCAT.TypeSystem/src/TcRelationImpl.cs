/*
 * Reads the properties of one native relation object through its handle, one native call per
 * getter and with no caching, so each read reflects the native state at that moment. Every getter
 * follows the same path: call the native function with GetHandle(), pass a negative result code to
 * NativeException.Throw, then convert the out value. Strings come back through StringWrapper,
 * arrays through ArrayWrapper and the relation map through SharedHandle, each living only inside
 * its using block. No state is kept beyond the inherited handle, and no call order is required.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Wraps a relation to another type, identified by both the GUID and the name of the related
    /// type.
    /// </summary>
    internal class TcRelationImpl : HandleOwner, ITcRelation
    {
        /// <summary>
        /// The handle comes from the native layer and is held by HandleOwner; every getter below
        /// reads through it.
        /// </summary>
        internal TcRelationImpl(IntPtr h) : base(h) { } 
        public Guid RelatedTypeId { 
            get
            {
                Guid RelatedTypeId;
                {
                    // The GUID is written straight into the local through the out parameter; zero
                    // and positive codes count as success.
                    int hr = Native.ITcRelation_get_RelatedTypeId(GetHandle(), out RelatedTypeId);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
                return RelatedTypeId;
            }
            }
        public string RelatedTypeName { 
            get
            {
                using (StringWrapper RelatedTypeName = new StringWrapper())
                {
                    // The native call fills the wrapper's string field, which is turned into
                    // managed text before the using block disposes the wrapper.
                    int hr = Native.ITcRelation_get_RelatedTypeName(GetHandle(), out RelatedTypeName.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return RelatedTypeName.ToString();
                }
            }
            }
        public uint Priority { 
            get
            {
                uint Priority;
                {
                    // The priority is returned as the native side reports it, with no range check
                    // or default applied here.
                    int hr = Native.ITcRelation_get_Priority(GetHandle(), out Priority);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
                return Priority;
            }
            }
        public Privalix.TwinCAT.TypeSystem.TcRelationFlags Flags { 
            get
            {
                TcRelationFlags flags;
                {
                    // The native call writes the enum value directly, so a value outside the
                    // declared members reaches the caller unchanged.
                    int hr = Native.ITcRelation_get_Flags(GetHandle(), out flags);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
                return flags;
            }
            }
        /// <summary>
        /// Names and MappedNames are read by separate native calls; nothing here checks that their
        /// lengths match.
        /// </summary>
        public string[] Names { 
            get
            {
                using (ArrayWrapper Names = new ArrayWrapper())
                {
                    // The native side fills the wrapper's array field, and ToStringArray converts
                    // it before the wrapper is disposed.
                    int hr = Native.ITcRelation_get_Names(GetHandle(), out Names.m_psa);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Names.ToStringArray();
                }
            }
            }
        public string[] MappedNames { 
            get
            {
                using (ArrayWrapper MappedNames = new ArrayWrapper())
                {
                    int hr = Native.ITcRelation_get_MappedNames(GetHandle(), out MappedNames.m_psa);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return MappedNames.ToStringArray();
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcRelationMapEntryCollection RelationMap { 
            get
            {
                using (SharedHandle RelationMap = new SharedHandle())
                {
                    // The bool conversion of this SharedHandle, checked on the following lines,
                    // decides whether a collection wrapper is built from the pointer.
                    int hr = Native.ITcRelation_get_RelationMap(GetHandle(), out RelationMap.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // When there is no map, the result is null rather than an empty collection.
                    return RelationMap ? new TcRelationMapEntryCollection(RelationMap.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcRelationMapEntryCollection)null;
                }
            }
            }
        
        /// <summary>
        /// Exports the Relation as an xml string
        ///         </summary>
        /// <remarks>
        /// 
        ///         This schema of this xml string is not public!
        ///         Thus parsing the xml string is not recommend. Please use the
        ///         interface functions instead. 
        ///        
        ///         </remarks>
        public string ToXmlString()
        {
            {
                using (StringWrapper __result = new StringWrapper())
                {
                    // The XML text is produced entirely by the native side; this method only
                    // returns it as a managed string.
                    int hr = Native.ITcRelation_ToXmlString(GetHandle(),out __result.m_str);

                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return __result.ToString();
                }
            }
        }
    }
}
