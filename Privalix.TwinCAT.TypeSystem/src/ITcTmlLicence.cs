/*
 * Declares a licence record with a licence Guid and an OEM Guid, a NoTrialLicense flag, a
 * language-text comment and XML output.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("68820a39-c827-cc95-72a5-99080311227b")]
    public interface ITcTmlLicence : IDynamicCastable, IDisposable
    {

        Guid LicenceId { get; }

        Guid OemId { get; }

        bool NoTrialLicense { get; }

        ITcLangTxt Comment { get; }

        string ToXmlString();
    }
}
