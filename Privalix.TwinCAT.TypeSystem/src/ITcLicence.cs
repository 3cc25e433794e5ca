using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcLicence
	/// </summary>
    [Guid("c5a11418-1184-06b0-1ed3-9c1c1a099099")]
	public interface ITcLicence : IDynamicCastable, IDisposable
	{
		// ---- Interface-Properties ----
		/// <summary>
		/// A license depends on a limitation
		/// </summary>
		uint NumInstances { get; set; }
		/// <summary>
		/// GUID of license
		/// </summary>
		Guid LicenceId { get; set; }
		/// <summary>
		/// Order number of the license
		/// </summary>
		string OrderNo { get; set; }
		/// <summary>
		/// Name in user interface
		/// </summary>
		string DisplayName { get; set; }
		/// <summary>
		/// Long description
		/// </summary>
		ITcLangTxt Comment { get; set; }
		/// <summary>
		/// PNG image data 
		/// </summary>
		byte[] ImageData { get; set; }
		/// <summary>
		/// Sorting number related to this file
		/// </summary>
		string SortOrder { get; set; }
		/// <summary>
		/// Disable license self generation
		/// </summary>
		bool NoSelfGeneration { get; set; }
		/// <summary>
		/// Bit field for matching with TwinCAT system restriction
		/// </summary>
		uint Restriction { get; set; }
		/// <summary>
		/// Returns the number of license infos of the given category
		/// </summary>
		uint GetNumLicenceInfos(TcLicenceCategory Cat);
		/// <summary>
		/// Removes the license info at Index within the given category, counted as in
		/// GetNumLicenceInfos
		/// </summary>
		void RemoveLicenceInfo(TcLicenceCategory Cat, uint Index);
		/// <summary>
		/// Removes all license infos of the given category or all license infos if Cat is 0
		/// </summary>
		void RemoveAllLicenceInfos(TcLicenceCategory Cat);
		/// <summary>
		/// Create XML representation of this license
		/// </summary>
		string ToXmlString();
    }
}
