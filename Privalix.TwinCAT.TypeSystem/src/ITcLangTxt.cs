using System;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcLangTxt
	/// </summary>
    [Guid("2aa540f8-9adf-a245-1f1e-891027ba03c7")]
	public interface ITcLangTxt : IDynamicCastable, IDisposable
	{
		// ---- Properties ----
		/// <summary>
		/// Returns the text
		/// </summary>
		string Text { get; }
		/// <summary>
		/// Returns array of strings of all translations
		/// </summary>
		string[] Translations { get; }
		/// <summary>
		/// Returns array of LCIDs of all translations
        /// </summary>
		uint[] TranslationsLcIds { get; }
		/// <summary>
		/// Returns true if a translation manager exists
		/// </summary>
		bool MayBeTranslated { get; }
		/// <summary>
		/// Returns the text ID. Read-only; translated texts are read per locale with GetTranslation
		/// or through the Translations and TranslationsLcIds arrays.
		/// </summary>
		string TextId { get; }

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns the translated text for the given locale id
		/// </summary>
		string GetTranslation(uint LcId);
		/// <summary>
		/// Returns a xml string of this object
		/// </summary>
		string ToXmlString();
    }
}
