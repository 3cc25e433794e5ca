using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcDefault
	/// </summary>
    [Guid("c7e5b832-8276-f004-e774-dbd18fde72da")]
	public interface ITcDefault : IDynamicCastable, IDisposable
	{
		// ---- Properties ----
		/// <summary>
		/// Returns the type of the default value
		/// </summary>
		TcDefaultValueType ValueType { get; }
		/// <summary>
		/// Returns the name of of the default value. Can be empty.
		/// </summary>
		string Name { get; }
		/// <summary>
		/// Returns the data of the default value
		/// </summary>
		string Data { get; }

		/// <summary>
		/// Returns the minimum for numeric values. Returns an empty string for non numeric values.
		/// </summary>
		string Min { get; }
		/// <summary>
		/// Returns the maximum for numeric values. Returns an empty string for non numeric values.
		/// </summary>
		string Max { get; }
        /// <summary>
		/// Gets the categories
		/// </summary>
		string[] Category { get; }

		/// <summary>
		/// Returns the subitems.
		/// </summary>
		ITcDefaultCollection SubItems { get; }

		// ---- Interface-Methods ----
		/// <summary>
		/// Creates a XML representation of itself
		/// </summary>
		string ToXmlString();
    }
}
