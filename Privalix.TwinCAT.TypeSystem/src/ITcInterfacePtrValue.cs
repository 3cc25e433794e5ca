using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcInterfacePtrValue
	/// </summary>
    [Guid("0725f127-b454-8068-5a0f-9665556c97d8")]
	public interface ITcInterfacePtrValue : ITcTypedBuffer, ITcBuffer, IDynamicCastable, IDisposable
	{
		/// <summary>
		/// Returns the name of this object. Read-only, unlike UlongData.
		/// </summary>
		string Name { get; }

		/// <summary>
        /// OTCID readonly
        /// </summary>
		ITcInterfacePointer InterfacePtr { get; }
        /// <summary>
        /// Get the value of 'This' pointer (read/write)
        /// </summary>
		uint UlongData { get; set; }
    }
}
