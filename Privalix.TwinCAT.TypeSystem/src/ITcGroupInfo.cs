/*
 * Exposes a group's name, display name, default flag, sort order, parent, vendor and image data
 * through getters only, so callers can read a group description through this interface but not
 * change it.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcGroupInfo
	/// </summary>
    [Guid("a21ee4c5-5f24-b821-c12d-ddf9eaebccd0")]
	public interface ITcGroupInfo : IDynamicCastable, IDisposable
	{
		// ---- Properties ----
		string Name { get; }
		string DisplayName { get; }
		bool IsDefault { get; }
		uint SortOrder { get; }
        /// <summary>
        /// Names the parent group, if one exists.
        /// </summary>
        string ParentGroup { get; }
        /// <summary>
        /// Return group vendor
        /// </summary>
        ITcVendorInfo VendorInfo { get; }

		// ---- Interface-Methods ----
		byte[] GetImageData(bool x14);
    }
}
