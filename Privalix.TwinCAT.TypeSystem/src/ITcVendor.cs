/*
 * Holds one vendor's editable name and image bytes; GetImageData and SetImageData select the image
 * with the same bool.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	[Guid("c0ef0df4-f232-b585-88bb-4ac1c3b712d9")]
	public interface ITcVendor : IDynamicCastable, System.IDisposable
	{
		string Name
		{
			get;
			set;
		}

		byte[] GetImageData(bool x14);

		void SetImageData(bool x14, byte[] pData);

		string ToXmlString();
	}
}
