using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{

	/// <summary>
	/// Enum value that holds either a signed or an unsigned number; IsSigned tells which of the two
	/// getters to read.
	/// </summary>
	[Guid("066bc796-0cbb-a3c8-ad35-cecaf76802cb")]
	public interface ITcEnumInfoValue : IDynamicCastable, IDisposable
	{
		bool IsSigned { get; }
		long SignedValue { get; }
		ulong UnsignedValue { get; }
	}
}
