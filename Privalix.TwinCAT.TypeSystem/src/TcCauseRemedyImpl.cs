/*
 * Wraps a native cause/remedy entry, which has an index string plus two language-text objects, one
 * for the cause and one for the remedy. Each getter calls Native on the handle from GetHandle()
 * and reports a negative HRESULT through NativeException.Throw. Text results come back as new
 * TcLangTxtImpl wrappers, or null when no handle is returned.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;

    internal class TcCauseRemedyImpl : HandleOwner, ITcCauseRemedy, IDynamicCastable, IDisposable
    {
        internal TcCauseRemedyImpl(IntPtr h)
            : base(h)
        {
        }

        public string Idx
        {
            get
            {
                // The index is read as a string, not a number, through a StringWrapper whose m_str
                // the native call fills.
                using (StringWrapper ret = new StringWrapper())
                {
                    int hr = Native.ITcCauseRemedy_get_Idx(GetHandle(), out ret.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret.ToString();
                }
            }
        }

        public ITcLangTxt Cause
        {
            get
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    // A fresh TcLangTxtImpl is built on every read, so repeated reads of Cause
                    // give separate wrapper objects.
                    int hr = Native.ITcCauseRemedy_get_Cause(GetHandle(), out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcLangTxtImpl(ret.Ptr) : (ITcLangTxt)null;
                }
            }
        }

        public ITcLangTxt Remedy
        {
            get
            {
                using (SharedHandle ret = new SharedHandle())
                {
                    // Works the same way as Cause. If the returned handle tests false, Remedy is
                    // null instead of an empty text object.
                    int hr = Native.ITcCauseRemedy_get_Remedy(GetHandle(), out ret.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return ret ? new TcLangTxtImpl(ret.Ptr) : (ITcLangTxt)null;
                }
            }
        }
    }
}
