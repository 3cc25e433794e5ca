/*
 * Read-only view of a vendor: a name getter and image bytes chosen by a bool, with no setters.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	[Guid("45ee365d-2292-4595-f9d1-cdb0c948a666")]
	public interface ITcVendorInfo : IDynamicCastable, System.IDisposable
	{
		string Name
		{
			get;
		}

		byte[] GetImageData(bool x14);
	}
}
