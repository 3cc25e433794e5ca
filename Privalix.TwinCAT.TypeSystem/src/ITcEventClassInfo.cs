using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcEventClassInfo
	/// </summary>
    [Guid("94ac29e7-af44-4ce0-3b5c-a785fbbe86af")]
	public interface ITcEventClassInfo : IDynamicCastable, IDisposable
	{
		/// <summary>
		/// Changes the comment
		/// </summary>
		ITcLangTxt Comment {get; set;}
		/// <summary>
        /// Get the reference to the event class
        /// </summary>
		ITcTypeRef TypeRef {get; set;}
		/// <summary>
		/// XML output of properties. Settable, unlike ToXmlString, which creates the XML
		/// representation of the whole object.
		/// </summary>
		string Xml {get; set;}
		/// <summary>
        /// Returns true if locked, else returns false
        /// </summary>
		bool IsLocked { get; }
		/// <summary>
        /// Create XML string representation
        /// </summary>
		string ToXmlString();
    }
}
