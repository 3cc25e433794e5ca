using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcGroup
	/// </summary>
    [Guid("7dcbe552-d3dc-2747-c2f8-ce58e18f873e")]
	public interface ITcGroup : IDynamicCastable, IDisposable
	{
		// ---- Interface-Properties ----
		/// <summary>
		/// The group name
		/// </summary>
		string Name { get; set; }
		/// <summary>
		/// Optional string that describes the group
		/// </summary>
		string DisplayName { get; set; }
        /// <summary>
        /// Optional flag set, if item is this group is default item selection
        /// </summary>
		bool IsDefault { get; set; }
        /// <summary>
        /// A 1-based sort order
        /// </summary>
		uint SortOrder { get; set; }
        /// <summary>
        /// Name of the parent group if exists
        /// </summary>
		string ParentGroup { get; set; }
		/// <summary>
		/// Responsible for TwinCAT V3 only. No custom images for TwinCAT V2.
		/// </summary>
		byte[] GetImageData(bool x14);
		/// <summary>
		/// Responsible for TwinCAT V3 only. No custom images for TwinCAT V2.
		/// </summary>
		void SetImageData(bool x14, byte[] pData);
		/// <summary>
		/// Create 'TwinCAT V3' styled XML representation
		/// </summary>
		string ToXmlString();
    }
}
