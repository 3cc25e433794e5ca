#nullable enable
using System;
namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary class="wrapper">
	/// The ITcNvp interface enables access to the name - value pairs (keys). A NVP consists of a name (Name) and an associated value (Value). The names are unique ANSI strings. If a NVP is created, its name cannot be modified. The Value object represents a container, that may contain data of all common data types.
	/// 
	/// </summary>
	internal class TcNvpImpl : HandleOwner , ITcNvp
	{
		internal TcNvpImpl(IntPtr h) : base(h)
		{
		}
		/// <summary class="property getter">
		/// The Name property returns the name of the NVP.
		/// </summary>
		public string Name
		{
			get
			{
				using var __p0 = new StringWrapper();
				int __ret;
				{
					// The native call fills the wrapper's string, and the wrapper frees it when
					// disposed after ToString has copied the text.
					__ret = Native.ITcNvp_get_Name(GetHandle(), out __p0.m_str);
					if (__ret < 0)
					{
						NativeException.Throw(__ret);
					}
				}
				return __p0.ToString(); // getter return value
			}
		}
		/// <summary class="property getter">
		/// Value contains the COM VARIANT assigned with the property.
		/// </summary>
		public object? Value
		{
			get
			{
				using var __p1 = new VariantWrapper();
				int __ret;
				{
					// The native call writes into the wrapper's variant, which is converted to a
					// managed object before the wrapper is disposed.
					__ret = Native.ITcNvp_get_Value(GetHandle(), __p1.Pointer);
					if (__ret < 0)
					{
						NativeException.Throw(__ret);
					}
				}
				return __p1.ToObject(); // getter return value
			}
			/// <summary class="property setter">
			/// Value contains the COM VARIANT assigned with the property.
			/// </summary>
			set
			{
				using var __p2 = new VariantWrapper(value);
				int __ret;
				{
					// The value is converted to a variant first; the native side reads it through
					// the pointer during the call.
					__ret = Native.ITcNvp_put_Value(GetHandle(), __p2.Pointer);
					if (__ret < 0)
					{
						NativeException.Throw(__ret);
					}
				}
			}
		}
		public ITcNvp? Clone()
		{
			using var __p3 = new SharedHandle();
			int __ret;
			{
				// Clone returns a new native object in its own wrapper, so changes to the clone's
				// Value do not go through this instance's handle.
				__ret = Native.ITcNvp_Clone(GetHandle(), out __p3.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p3 ? new TcNvpImpl(__p3.Ptr) : null; // wrapper return value
		}
	}
}
