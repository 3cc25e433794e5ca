/*
 * Wraps a native language-dependent text. It provides a default text, a text id, a translatable
 * flag, the list of translations with their locale ids, and lookup of one translation by locale
 * id. Each member makes a single Native call on the handle from GetHandle() and routes a negative
 * HRESULT to NativeException.Throw. String results are copied out of a StringWrapper, and array
 * results out of an ArrayWrapper, before those wrappers are disposed.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;

    internal class TcLangTxtImpl : HandleOwner, ITcLangTxt, IDynamicCastable, IDisposable
    {
        internal TcLangTxtImpl(IntPtr h)
            : base(h)
        {
        }

        public string Text
        {
            get
            {
                using (StringWrapper ret = new StringWrapper())
                {
                    int hr = Native.ITcLangTxt_get_Text(GetHandle(), out ret.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret.ToString();
                }
            }
        }

        public string[] Translations
        {
            get
            {
                // The native call fills result.m_psa, and ToStringArray turns it into a managed
                // string[] while the wrapper is still alive.
                using (ArrayWrapper result = new ArrayWrapper())
                {
                    int hr = Native.ITcLangTxt_get_Translations(GetHandle(), out result.m_psa);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return result.ToStringArray();
                }
            }
        }

        public uint[] TranslationsLcIds
        {
            get
            {
                // The locale ids come from a different native call than Translations. Any pairing
                // between the two arrays by position is up to the native side; this getter does
                // not compare their lengths.
                using (ArrayWrapper LCIDs = new ArrayWrapper())
                {
                    int hr = Native.ITcLangTxt_get_TranslationsLcIds(GetHandle(), out LCIDs.m_psa);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // ToArray copies the native array into a new uint[] through its out parameter
                    // before the wrapper is disposed.
                    LCIDs.ToArray(out uint[] ret);
                    return ret;
                }
            }
        }

        public bool MayBeTranslated
        {
            get
            {
                int hr = Native.ITcLangTxt_get_MayBeTranslated(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public string TextId
        {
            get
            {
                using (StringWrapper ret = new StringWrapper())
                {
                    int hr = Native.ITcLangTxt_get_TextId(GetHandle(), out ret.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret.ToString();
                }
            }
        }

        public string GetTranslation(uint LcId)
        {
            using (StringWrapper ret = new StringWrapper())
            {
                // LcId is passed as given. What comes back for a locale with no translation is
                // decided by native code, either as a failure HRESULT or as a string.
                int hr = Native.ITcLangTxt_GetTranslation(GetHandle(), LcId, out ret.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret.ToString();
            }
        }

        public string ToXmlString()
        {
            using (StringWrapper String = new StringWrapper())
            {
                int hr = Native.ITcLangTxt_ToXmlString(GetHandle(), out String.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return String.ToString();
            }
        }
    }
}
