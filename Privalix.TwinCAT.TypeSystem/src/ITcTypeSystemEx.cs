/*
 * Declares the extended type-system contract. One object holds a set of types for a TcTarget and
 * answers lookups by Guid, name, property, category and namespace. It keeps reserved names and
 * name checks beside that store. It loads or exports the set as XML, TMC text or binary symbol
 * info, and hands out helpers through TypeFactory and CreateModuleClassManager.
 */
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	[Guid("9fd01f8b-84b9-cc5c-08ca-4d57232630ad")]
	public interface ITcTypeSystemEx : IDynamicCastable, System.IDisposable
	{
		TcTarget Target
		{
			get;
		}

		System.Guid Id
		{
			get;
		}

		string Name
		{
			get;
		}

		ITcTypeFactory TypeFactory
		{
			get;
		}

		uint TypeCount
		{
			get;
		}

		ITcTypeCollection Types
		{
			get;
		}

		uint NameSpaceCount
		{
			get;
		}

		string[] NameSpaces
		{
			get;
		}

		IUnknown LegacyTypeSystem
		{
			get;
		}

		ITcType LookupTcBaseType(TcBaseTypeTag Tag);

		string[] GetReservedNames();

		void AddReservedName(string Name);

		void RemoveReservedName(string Name);

		bool IsNameValid(string Name);

		bool IsNameReserved(string Name);

		ITcType LookupTypeByGuid(System.Guid TypeId);

		ITcTypeCollection LookupTypesByGuid(string[] TypeIds);

		/// <summary>
		/// Only the Guid lookup returns a single ITcType; the name, property and category lookups
		/// return collections, so callers must handle several matches or none.
		/// </summary>
		ITcTypeCollection LookupTypesByName(string TypeName);

		ITcTypeCollection LookupTypesByProperty(string PropertyName);

		ITcTypeCollection LookupTypesByCategory(string Category);

		bool ContainsTypeId(System.Guid TypeId);

		bool ContainsTypeName(string TypeName);

		void AddType(ITcType pType);

		void AddTypes(ITcTypeCollection pTypes);

		void AddTypeSystem(ITcTypeSystemEx pTypeSys);

		void RemoveType(System.Guid TypeId);

		void RemoveTypes(string Name);

		void RemoveAll();

		uint GetTypeCount(string NameSpace);

		ITcTypeCollection LookupNameSpace(string NameSpace);

		void RemoveNameSpace(string NameSpace);

		/// <summary>
		/// Recursive defaults to true, and an optional-parameter default is compiled into each
		/// caller, so changing it needs calling code rebuilt.
		/// </summary>
		ITcGuidCollection GetReferencingTypes(System.Guid TypeId, bool Recursive = true);

		ITcGuidCollection GetHidingTypes(System.Guid TypeId);

		ITcType FindBestRelatedType(System.Guid TypeId);

		ITcModuleClassManager CreateModuleClassManager();

		bool CompareTypes(System.Guid TypeIdLhs, System.Guid TypeIdRhs);

		/// <summary>
		/// This method and LoadTypesFromAdsSymbolInfo both take a TcSymbolHdrVer, whose values are
		/// 2 and 3.
		/// </summary>
		byte[] GenerateAdsSymbolInfo(ITcGuidCollection pGuids, TcSymbolHdrVer Version);

		int LoadTypesFromXmlFile(string Path);

		int LoadTypesFromAdsSymbolInfo(byte[] pStream, TcSymbolHdrVer Version);

		ITcAdsSymbolInfoGen CreateAdsSymbolInfoGen();

		string ToXmlString();

		int LoadTypesFromXmlString(string DTsNodeStr, string TTsNodeStr);

		/// <summary>
		/// Both strings are ref parameters, so callers must pass assigned variables; their names
		/// match the two arguments of LoadTypesFromXmlString.
		/// </summary>
		void ExportTmcStr(TcTmcExportFlags Flags, ref string pDTsNodeStr, ref string pTTsNodeStr);

		void ExportTmc(TcTmcExportFlags Flags, string Vendor, string Path);

		void AddRemoveReferencedLibrary(string sLibraryId, bool bTmc, bool bRemove);

		void ClearReferencedLibraryCache();
	}
}
