using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcLicenceInfo
	/// </summary>
    [Guid("534a4b33-3b7d-6f97-22eb-feca3fdba380")]
	public interface ITcLicenceInfo : IDynamicCastable, IDisposable
	{
		/// <summary>
        /// Numeric A license instances
        /// </summary>
		uint NumInstances { get; }
		/// <summary>
		/// GUID represetation
		/// </summary>
		Guid LicenceId { get; }
		/// <summary>
		/// alphanumeric B license
		/// </summary>
		string OrderNo { get; }
		/// <summary>
		/// Name in user interface
		/// </summary>
		string DisplayName { get; }
		/// <summary>
		/// Long description
		/// </summary>
		ITcLangTxt Comment { get; }
		/// <summary>
		/// License image (PNG 256x256 32bit)
		/// </summary>
		byte[] ImageData { get; }
		/// <summary>
		/// alphanumeric D license
		/// </summary>
		string SortOrder { get; }
		/// <summary>
		/// Disabled self generation
		/// </summary>
		bool NoSelfGeneration { get; }
		/// <summary>
		/// See System Restriction.
		/// </summary>
		uint Restriction { get; }

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns the number of long and shorts long keys
		/// </summary>
		uint GetNumLicenceInfos(TcLicenceCategory Cat);
    }
}
