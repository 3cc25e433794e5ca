using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcFileEntry
	/// </summary>
    [Guid("85bac0ea-e760-ebff-ac0e-f79270374e4f")]
	public interface ITcFileEntry : IDynamicCastable, IDisposable
	{
		// ---- Interface-Properties ----
		/// <summary>
		/// A manufacturer specific string, in which hardware targets a file can be installed and how. Expore '*' to install file on all possible targets.
		/// </summary>
		string TargetPlatform { get; set; }
		/// <summary>
		/// Defines target file name when installing it to destination
		/// </summary>
		bool RenameDestination { get; set; }
		/// <summary>
		/// Event flags
		/// </summary>
		TcFileEntryEventFlags EventFlags { get; set; }
		/// <summary>
		/// Type of intallation
		/// </summary>
		TcFileEntryType EntryType { get; set; }
		/// <summary>
		/// Leave blank for project directory
		/// </summary>
		string GetSourceAndTarget(out string pSource);

		// ---- Interface-Methods ----
		/// <summary>
		/// Sets the file names
		/// </summary>
		void SetSourceAndTarget(string Source, string Target);
		/// <summary>
        /// Path to an executable, if type of installation is _Execute_
        /// </summary>
		string Execute { get; set; }
		/// <summary>
        /// Returns the project file to execute, if type of instllation is _Execute_
        /// </summary>
		string Project { get; set; }
		/// <summary>
        /// Returns true if locked, else returns false
        /// </summary>
		bool IsLocked { get; }
		/// <summary>
        /// Returns a XML string representation
        /// </summary>
		string ToXmlString();
    }
}
