using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcEventInfo
	/// </summary>
    [Guid("cef6a077-2296-22b5-ff97-a0becf94d9c7")]
	public interface ITcEventInfo : IDynamicCastable, IDisposable
	{
		// ---- Properties ----
		/// <summary>
		/// Explains the reason for the event
		/// </summary>
		TcTypeSysEventSeverity Severity { get; }
		/// <summary>
		/// This comment will be added to a generated source file of external code generator
		/// </summary>
		ITcLangTxt Comment { get; }
		/// <summary>
		/// Event Name
		/// </summary>
		string Name { get; }
		/// <summary>
		/// Display name in application annotations
		/// </summary>
		ITcLangTxt DisplayName { get; }
		/// <summary>
		/// URL to a detailed description; Must be a relative path
		/// </summary>
		ITcLangTxt DescUrl { get; }
		/// <summary>
		/// Describes the event
		/// </summary>
		ITcLangTxt DescText { get; }

		/// <summary>
		/// Describes reasons and handling.
		/// </summary>
		ITcCauseRemedyCollection CauseRemedys { get; }
		/// <summary>
		/// XML output of properties. Will be removed during import to system.
		/// </summary>
		string Xml { get; }
		/// <summary>
		/// Returns the collection of properties.
		/// </summary>
		ITcPropertyCollection Properties { get; }
		/// <summary>
		/// Returns the event ID
		/// </summary>
		uint Id { get; }
		/// <summary>
		/// Returns the string representation of the ID (e.g. hexadecimal representation for SAF events)
		/// </summary>
		string IdString { get; }

		// ---- Interface-Methods ----
		/// <summary>
		/// Create 'TwinCAT V3' styled XML representation
		/// </summary>
		string ToXmlString();
    }
}
