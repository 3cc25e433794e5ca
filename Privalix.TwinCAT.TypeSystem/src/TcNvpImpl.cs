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
				using var result = new StringWrapper();
				int hr;
				{
					// The native call fills the wrapper's string, and the wrapper frees it when
					// disposed after ToString has copied the text.
					hr = Native.ITcNvp_get_Name(GetHandle(), out result.m_str);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
				}
				return result.ToString(); // getter return value
			}
		}
		/// <summary class="property getter">
		/// Value contains the COM VARIANT assigned with the property.
		/// </summary>
		public object? Value
		{
			get
			{
				using var result = new VariantWrapper();
				int hr;
				{
					// The native call writes into the wrapper's variant, which is converted to a
					// managed object before the wrapper is disposed.
					hr = Native.ITcNvp_get_Value(GetHandle(), result.Pointer);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
				}
				return result.ToObject(); // getter return value
			}
			/// <summary class="property setter">
			/// Value contains the COM VARIANT assigned with the property.
			/// </summary>
			set
			{
				using var valueVariant = new VariantWrapper(value);
				int hr;
				{
					// The value is converted to a variant first; the native side reads it through
					// the pointer during the call.
					hr = Native.ITcNvp_put_Value(GetHandle(), valueVariant.Pointer);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
				}
			}
		}
		public ITcNvp? Clone()
		{
			using var result = new SharedHandle();
			int hr;
			{
				// Clone returns a new native object in its own wrapper, so changes to the clone's
				// Value do not go through this instance's handle.
				hr = Native.ITcNvp_Clone(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcNvpImpl(result.Ptr) : null; // wrapper return value
		}
	}
}
