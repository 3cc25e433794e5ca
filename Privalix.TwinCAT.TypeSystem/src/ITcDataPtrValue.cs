using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcDataPtrValue
	/// </summary>
    [Guid("bd990de0-7237-9837-75d8-48569dfdee30")]
	public interface ITcDataPtrValue : ITcTypedBuffer, ITcBuffer, IDynamicCastable, IDisposable
	{
		/// <summary>
        /// Returns the name of this object
        /// </summary>
		string Name { get; }

		/// <summary>
		/// The data pointer this value belongs to. Read-only here, unlike the element data, which
		/// GetData and SetData access by index.
		/// </summary>
		ITcDataPointer DataPtr { get; }
        /// <summary>
        /// Get the value of PDV
        /// </summary>
        uint NumElements { get; }

		/// <summary>
        /// Gets the data value of an element
        /// </summary>
		TcDataPtrData GetData(uint Idx);
		/// <summary>
        /// Sets the data value of an element
        /// </summary>
		void SetData(uint Idx, TcDataPtrData Data);
    }
}
