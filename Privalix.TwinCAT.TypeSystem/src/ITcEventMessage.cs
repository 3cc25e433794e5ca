using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcEventMessage
	/// </summary>
    [Guid("51ca7848-608e-d1ad-53ad-0dd8fb5b152b")]
	public interface ITcEventMessage : IDynamicCastable, IDisposable
	{
		/// <summary>
		/// The event id of the event param. The message gets this combined id plus 1 &lt;&lt; 16
		/// </summary>
		uint Id { get; set; }
		/// <summary>
        /// The language text of this object
        /// </summary>
		ITcLangTxt Message { get; set; }
		/// <summary>
        /// The message parameter formats
        /// </summary>
		string[] ParaFormats { get; set; }
		/// <summary>
        /// Returns true if locked, else returns false
        /// </summary>
		bool IsLocked { get; }
		/// <summary>
        /// Returns the XML representation
        /// </summary>
		string ToXmlString();
    }
}
