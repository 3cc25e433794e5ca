/*
 * Supplies the ITcLangTxt members for an object that is cast to that interface at run time. Each
 * member casts the object to HandleOwner, takes an ITcLangTxt from GetQueryInterface, and forwards
 * to it unchanged. Text, translations and their locale ids come from separate calls.
 */
#pragma warning disable 1591

namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Runtime.InteropServices;

    [DynamicInterfaceCastableImplementation]
    internal interface ITcLangTxtDynamicCastImpl : ITcLangTxt, IDynamicCastable, IDisposable
    {
        string ITcLangTxt.Text
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcLangTxt>().Text; }
        }

        /// <summary>
        /// Translations and TranslationsLcIds are fetched in two independent calls and may each be
        /// null; any pairing of one array's entries with the other's is left to the target.
        /// </summary>
        string[]? ITcLangTxt.Translations
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcLangTxt>().Translations; }
        }

        uint[]? ITcLangTxt.TranslationsLcIds
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcLangTxt>().TranslationsLcIds; }
        }

        bool ITcLangTxt.MayBeTranslated
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcLangTxt>().MayBeTranslated; }
        }

        string ITcLangTxt.TextId
        {
            get { return ((HandleOwner)this).GetQueryInterface<ITcLangTxt>().TextId; }
        }

        /// <summary>
        /// LcId is forwarded unchanged; what comes back for a locale that has no translation is
        /// decided by the target.
        /// </summary>
        string ITcLangTxt.GetTranslation(uint LcId)
        {
            return ((HandleOwner)this).GetQueryInterface<ITcLangTxt>().GetTranslation(LcId);
        }

        string? ITcLangTxt.ToXmlString()
        {
            return ((HandleOwner)this).GetQueryInterface<ITcLangTxt>().ToXmlString();
        }
    }
}
