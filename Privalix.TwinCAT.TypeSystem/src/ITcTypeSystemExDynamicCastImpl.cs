/*
 * Lets a native type-system object that is reached through a dynamic cast be used as
 * ITcTypeSystemEx. Every property and method follows the same path: the cast object is treated as
 * a HandleOwner, GetQueryInterface<ITcTypeSystemEx>() fetches that interface from it, and the call
 * is passed through with the same arguments. All lookup, loading, export and validation logic
 * therefore lives behind that interface. No state is kept here, and each member issues its own
 * query, so two property reads mean two queries.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


#pragma warning disable 1591

namespace Privalix.TwinCAT.TypeSystem
{

    /// <summary>
    /// Marked for dynamic interface casting. The HandleOwner cast in every member throws
    /// InvalidCastException if the object behind this does not derive from HandleOwner.
    /// </summary>
    [DynamicInterfaceCastableImplementation]
    internal interface ITcTypeSystemExDynamicCastImpl : ITcTypeSystemEx, IDynamicCastable, IDisposable
    {
        /// <summary>
        /// The read-only properties each re-query and read the value on demand, so no value is held
        /// in this wrapper between reads.
        /// </summary>
        TcTarget ITcTypeSystemEx.Target => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().Target;

        Guid ITcTypeSystemEx.Id => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().Id;

        string ITcTypeSystemEx.Name => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().Name;

        ITcTypeFactory ITcTypeSystemEx.TypeFactory => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().TypeFactory;

        uint ITcTypeSystemEx.TypeCount => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().TypeCount;

        ITcTypeCollection ITcTypeSystemEx.Types => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().Types;

        uint ITcTypeSystemEx.NameSpaceCount => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().NameSpaceCount;

        string[] ITcTypeSystemEx.NameSpaces => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().NameSpaces;

        /// <summary>
        /// The result is typed only as IUnknown; nothing here narrows it to a more specific
        /// interface.
        /// </summary>
        IUnknown ITcTypeSystemEx.LegacyTypeSystem => ((HandleOwner)this).GetQueryInterface<ITcTypeSystemEx>().LegacyTypeSystem;

        /// <summary>
        /// The ITcType that the forwarded call returns for the tag is passed back unchanged,
        /// whatever it is, null included.
        /// </summary>
        ITcType ITcTypeSystemEx.LookupTcBaseType(TcBaseTypeTag Tag)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LookupTcBaseType(Tag);
        }

        string[] ITcTypeSystemEx.GetReservedNames()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().GetReservedNames();
        }

        void ITcTypeSystemEx.AddReservedName(string Name)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().AddReservedName(Name);
        }

        void ITcTypeSystemEx.RemoveReservedName(string Name)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().RemoveReservedName(Name);
        }

        bool ITcTypeSystemEx.IsNameValid(string Name)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().IsNameValid(Name);
        }

        bool ITcTypeSystemEx.IsNameReserved(string Name)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().IsNameReserved(Name);
        }

        ITcType ITcTypeSystemEx.LookupTypeByGuid(Guid TypeId)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LookupTypeByGuid(TypeId);
        }

        /// <summary>
        /// TypeIds is a string array while LookupTypeByGuid takes a Guid. The strings are forwarded
        /// untouched, with no parsing or validation done here.
        /// </summary>
        ITcTypeCollection ITcTypeSystemEx.LookupTypesByGuid(string[] TypeIds)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LookupTypesByGuid(TypeIds);
        }

        ITcTypeCollection ITcTypeSystemEx.LookupTypesByName(string TypeName)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LookupTypesByName(TypeName);
        }

        ITcTypeCollection ITcTypeSystemEx.LookupTypesByProperty(string PropertyName)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LookupTypesByProperty(PropertyName);
        }

        ITcTypeCollection ITcTypeSystemEx.LookupTypesByCategory(string Category)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LookupTypesByCategory(Category);
        }

        bool ITcTypeSystemEx.ContainsTypeId(Guid TypeId)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().ContainsTypeId(TypeId);
        }

        bool ITcTypeSystemEx.ContainsTypeName(string TypeName)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().ContainsTypeName(TypeName);
        }

        /// <summary>
        /// This and the other void add and remove methods pass their argument, null included,
        /// straight through; this wrapper checks nothing.
        /// </summary>
        void ITcTypeSystemEx.AddType(ITcType pType)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().AddType(pType);
        }

        void ITcTypeSystemEx.AddTypes(ITcTypeCollection pTypes)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().AddTypes(pTypes);
        }

        /// <summary>
        /// The other type system is forwarded as the interface reference it was given, not
        /// unwrapped to a handle here.
        /// </summary>
        void ITcTypeSystemEx.AddTypeSystem(ITcTypeSystemEx pTypeSys)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().AddTypeSystem(pTypeSys);
        }

        void ITcTypeSystemEx.RemoveType(Guid TypeId)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().RemoveType(TypeId);
        }

        void ITcTypeSystemEx.RemoveTypes(string Name)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().RemoveTypes(Name);
        }

        void ITcTypeSystemEx.RemoveAll()
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().RemoveAll();
        }

        uint ITcTypeSystemEx.GetTypeCount(string NameSpace)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().GetTypeCount(NameSpace);
        }

        ITcTypeCollection ITcTypeSystemEx.LookupNameSpace(string NameSpace)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LookupNameSpace(NameSpace);
        }

        void ITcTypeSystemEx.RemoveNameSpace(string NameSpace)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().RemoveNameSpace(NameSpace);
        }

        ITcGuidCollection ITcTypeSystemEx.GetReferencingTypes(Guid TypeId, bool Recursive)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().GetReferencingTypes(TypeId, Recursive);
        }

        ITcGuidCollection ITcTypeSystemEx.GetHidingTypes(Guid TypeId)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().GetHidingTypes(TypeId);
        }

        ITcType ITcTypeSystemEx.FindBestRelatedType(Guid TypeId)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().FindBestRelatedType(TypeId);
        }

        ITcModuleClassManager ITcTypeSystemEx.CreateModuleClassManager()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().CreateModuleClassManager();
        }

        bool ITcTypeSystemEx.CompareTypes(Guid TypeIdLhs, Guid TypeIdRhs)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().CompareTypes(TypeIdLhs, TypeIdRhs);
        }

        /// <summary>
        /// The byte array is whatever the forwarded call produces for the given GUIDs and header
        /// version. LoadTypesFromAdsSymbolInfo below takes the same pair of a byte array and a
        /// TcSymbolHdrVer.
        /// </summary>
        byte[] ITcTypeSystemEx.GenerateAdsSymbolInfo(ITcGuidCollection pGuids, TcSymbolHdrVer Version)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().GenerateAdsSymbolInfo(pGuids, Version);
        }

        /// <summary>
        /// The int result of this and the other Load methods is returned unchanged; this wrapper
        /// does not turn it into an exception.
        /// </summary>
        int ITcTypeSystemEx.LoadTypesFromXmlFile(string Path)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LoadTypesFromXmlFile(Path);
        }

        int ITcTypeSystemEx.LoadTypesFromAdsSymbolInfo(byte[] pStream, TcSymbolHdrVer Version)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LoadTypesFromAdsSymbolInfo(pStream, Version);
        }

        ITcAdsSymbolInfoGen ITcTypeSystemEx.CreateAdsSymbolInfoGen()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().CreateAdsSymbolInfoGen();
        }

        string ITcTypeSystemEx.ToXmlString()
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().ToXmlString();
        }

        /// <summary>
        /// The two strings are passed in the same order as the pair that ExportTmcStr writes back
        /// through its ref parameters.
        /// </summary>
        int ITcTypeSystemEx.LoadTypesFromXmlString(string DTsNodeStr, string TTsNodeStr)
        {
            return ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().LoadTypesFromXmlString(DTsNodeStr, TTsNodeStr);
        }

        /// <summary>
        /// Both strings are passed by ref, so whatever the forwarded call writes into them reaches
        /// the caller's variables directly.
        /// </summary>
        void ITcTypeSystemEx.ExportTmcStr(TcTmcExportFlags Flags, ref string pDTsNodeStr, ref string pTTsNodeStr)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().ExportTmcStr(Flags, ref pDTsNodeStr, ref pTTsNodeStr);
        }

        void ITcTypeSystemEx.ExportTmc(TcTmcExportFlags Flags, string Vendor, string Path)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().ExportTmc(Flags, Vendor, Path);
        }

        /// <summary>
        /// Both flags are forwarded as given; this wrapper does not branch on them.
        /// </summary>
        void ITcTypeSystemEx.AddRemoveReferencedLibrary(string sLibraryId, bool bTmc, bool bRemove)
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().AddRemoveReferencedLibrary(sLibraryId, bTmc, bRemove);
        }

        /// <summary>
        /// The clear request is passed straight through; this wrapper holds no cache of its own to
        /// clear.
        /// </summary>
        void ITcTypeSystemEx.ClearReferencedLibraryCache()
        {
            ((HandleOwner) this).GetQueryInterface<ITcTypeSystemEx>().ClearReferencedLibraryCache();
        }
    }
}
