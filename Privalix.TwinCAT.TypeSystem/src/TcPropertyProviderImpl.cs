#nullable enable
using System;
namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary class="wrapper">
	/// The ITcPropertyProvider interface enables a client to access an instance of TcNvpCollection (=Property(nvp))
	/// via keys.
	/// 
	/// </summary>
	internal class TcPropertyProviderImpl : HandleOwner , ITcPropertyProvider
	{
		internal TcPropertyProviderImpl(IntPtr h) : base(h)
		{
		}
		public ITcNvp? LookupProperty(string? Key)
		{
			using var keyStr = new StringWrapper(Key);
			using var result = new SharedHandle();
			int hr;
			{
				// A key that is not found may still count as success and leave the handle empty,
				// which leads to a null return below rather than an exception.
				hr = Native.ITcPropertyProvider_LookupProperty(GetHandle(), keyStr.m_str, out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcNvpImpl(result.Ptr) : null; // wrapper return value
		}
	}
}
