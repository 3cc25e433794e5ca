using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcEnumInfo
	/// </summary>
    [Guid("12dab0d3-2d2b-8863-72b2-c38f78fb73e3")]
	public interface ITcEnumInfo : IDynamicCastable, IDisposable
	{
		// ---- Properties ----
		/// <summary>
		/// Value text
		/// </summary>
		ITcLangTxt Text { get; }
		/// <summary>
		/// Comment
		/// </summary>
		ITcLangTxt Comment { get; }
		/// <summary>
		/// Value
		/// </summary>
		uint Value { get; }
        /// <summary>
        /// Number of hexadecimal digits in the output
        /// </summary>
		uint HexDigitCount { get; }
        /// <summary>
        /// True if this enum entry is the enum's default value
        /// </summary>
		bool IsDefaultValue { get; }
		/// <summary>
		/// Returns the value using specified flags
		/// </summary>
		string GetValueText(TcEnumInfoValTxt Mode);
		/// <summary>
		/// Creates a XML representation of itself
		/// </summary>
		string ToXmlString();
		/// <summary>
		/// IsSigned
		/// </summary>
		bool IsSigned { get; }
		/// <summary>
		/// Value as signed
		/// </summary>
		long SignedValue { get; }
		/// <summary>
		/// Value as unsigned
		/// </summary>
		ulong UnsignedValue { get; }
    }
}
