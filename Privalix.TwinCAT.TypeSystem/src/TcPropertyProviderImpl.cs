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
			using var __p0 = new StringWrapper(Key);
			using var __p1 = new SharedHandle();
			int __ret;
			{
				// A key that is not found may still count as success and leave the handle empty,
				// which leads to a null return below rather than an exception.
				__ret = Native.ITcPropertyProvider_LookupProperty(GetHandle(), __p0.m_str, out __p1.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p1 ? new TcNvpImpl(__p1.Ptr) : null; // wrapper return value
		}
	}
}
