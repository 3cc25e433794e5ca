/*
 * Wraps one native enumeration entry: its text and comment (as language-text objects), its numeric
 * value in several widths, and formatting helpers. Every member reads from the handle given by
 * GetHandle() through one Native call and sends a negative HRESULT to NativeException.Throw. No
 * value is cached, so each property read crosses into native code again.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;

    internal class TcEnumInfoImpl : HandleOwner, ITcEnumInfo, IDynamicCastable, IDisposable
    {
        internal TcEnumInfoImpl(IntPtr h)
            : base(h)
        {
        }

        public ITcLangTxt Text
        {
            get
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    // Text and Comment each return a new TcLangTxtImpl over the returned handle.
                    // They return null when that handle tests false.
                    int hr = Native.ITcEnumInfo_get_Text(GetHandle(), out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcLangTxtImpl(ret.Ptr) : (ITcLangTxt)null;
                }
            }
        }

        public ITcLangTxt Comment
        {
            get
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    int hr = Native.ITcEnumInfo_get_Comment(GetHandle(), out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcLangTxtImpl(ret.Ptr) : (ITcLangTxt)null;
                }
            }
        }

        public uint Value
        {
            get
            {
                // Value is a 32-bit unsigned read. The 64-bit readings are available separately
                // through SignedValue and UnsignedValue.
                int hr = Native.ITcEnumInfo_get_Value(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public uint HexDigitCount
        {
            get
            {
                // The digit count is stored natively and returned as is. No managed formatting
                // depends on it.
                int hr = Native.ITcEnumInfo_get_HexDigitCount(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public bool IsDefaultValue
        {
            get
            {
                int hr = Native.ITcEnumInfo_get_IsDefaultValue(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public string GetValueText(TcEnumInfoValTxt Mode)
        {
            using (StringWrapper ret = new StringWrapper())
            {
                // Mode is handed straight to native code, which picks the text form. The result is
                // copied out of the wrapper's m_str before disposal.
                int hr = Native.ITcEnumInfo_GetValueText(GetHandle(), Mode, out ret.m_str);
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
                int hr = Native.ITcEnumInfo_ToXmlString(GetHandle(), out String.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return String.ToString();
            }
        }

        public bool IsSigned
        {
            get
            {
                // IsSigned is its own native query. Nothing in this class uses it to choose
                // between SignedValue and UnsignedValue; callers choose.
                int hr = Native.ITcEnumInfo_get_IsSigned(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public long SignedValue
        {
            get
            {
                // The value is read as a 64-bit signed number. UnsignedValue reads the same entry
                // through a separate native function, returning it as a ulong.
                int hr = Native.ITcEnumInfo_get_SignedValue(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }

        public ulong UnsignedValue
        {
            get
            {
                int hr = Native.ITcEnumInfo_get_UnsignedValue(GetHandle(), out var ret);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return ret;
            }
        }
    }
}
