/*
 * Exposes a native event description. It carries a severity, a numeric and a string id, a plain
 * name and several multilingual texts (comment, display name, description URL and description
 * text). It also holds a cause/remedy collection, a property collection and two XML outputs. Every
 * member calls one Native export with GetHandle() and throws through Marshal.ThrowExceptionForHR
 * on a nonzero HRESULT. Value types arrive through out parameters, strings through a callback that
 * stores into a captured local, and object members through a temporary SharedHandle whose Ptr
 * seeds a new wrapper. Each access builds a fresh wrapper, so repeated reads return distinct
 * objects.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Native interface encapsulation class for ITcEventInfo
    /// </summary>
    public class TcEventInfo : HandleOwner, ITcEventInfo
    {
        /// <summary>
        /// Constructor for class ITcEventInfo.
        /// </summary>
        internal TcEventInfo(IntPtr h) : base(h) { }

        /// <inheritdoc />
        public TcTypeSysEventSeverity Severity
        {
            get
            {
                // Positive success codes pass the hr != 0 test, but ThrowExceptionForHR does not
                // throw for them, so the severity that was read is returned.
                int hr = Native.ITcEventInfo_get_Severity(GetHandle(), out TcTypeSysEventSeverity __pSeverity__);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pSeverity__;
            }
        }

        /// <inheritdoc />
        public ITcLangTxt Comment
        {
            get
            {
                // The SharedHandle is disposed when the using block ends, after TcLangTxt has been
                // built from its Ptr. When the handle tests false the getter yields null, so a
                // missing comment reaches the caller as null.
                using (SharedHandle __pComment__ = new SharedHandle())
                {
                    int hr = Native.ITcEventInfo_get_Comment(GetHandle(), out __pComment__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pComment__ ? new TcLangTxt(__pComment__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public string Name
        {
            get
            {
                // Initialised to "" so the getter returns an empty string, not null, if the
                // callback never fires. Later invocations overwrite earlier ones.
                string __pName__ = "";
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pName__ = Str;
                    return 0;
                };
                int hr = Native.ITcEventInfo_get_Name(GetHandle(), Callback, IntPtr.Zero);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pName__;
            }
        }

        /// <inheritdoc />
        public ITcLangTxt DisplayName
        {
            get
            {
                using (SharedHandle __pDisplayName__ = new SharedHandle())
                {
                    // DisplayName, DescUrl and DescText each use their own export but follow the
                    // same path as Comment. Any of them may come back null.
                    int hr = Native.ITcEventInfo_get_DisplayName(GetHandle(), out __pDisplayName__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pDisplayName__ ? new TcLangTxt(__pDisplayName__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcLangTxt DescUrl
        {
            get
            {
                using (SharedHandle __pDescUrl__ = new SharedHandle())
                {
                    int hr = Native.ITcEventInfo_get_DescUrl(GetHandle(), out __pDescUrl__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pDescUrl__ ? new TcLangTxt(__pDescUrl__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcLangTxt DescText
        {
            get
            {
                using (SharedHandle __pDescText__ = new SharedHandle())
                {
                    int hr = Native.ITcEventInfo_get_DescText(GetHandle(), out __pDescText__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pDescText__ ? new TcLangTxt(__pDescText__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcCauseRemedyCollection CauseRemedys
        {
            get
            {
                // Builds a TcCauseRemedyCollection, whose entries are TcCauseRemedy-style items,
                // rather than a single entry. The result is null when the returned handle tests
                // false.
                using (SharedHandle __pCauseRemedys__ = new SharedHandle())
                {
                    int hr = Native.ITcEventInfo_get_CauseRemedys(GetHandle(), out __pCauseRemedys__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pCauseRemedys__ ? new TcCauseRemedyCollection(__pCauseRemedys__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public string Xml
        {
            get
            {
                // Xml reads through ITcEventInfo_get_Xml, while ToXmlString calls the separate
                // ITcEventInfo_ToXmlString export. The two are not derived from each other here.
                string __pXml__ = "";
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pXml__ = Str;
                    return 0;
                };
                int hr = Native.ITcEventInfo_get_Xml(GetHandle(), Callback, IntPtr.Zero);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pXml__;
            }
        }

        /// <inheritdoc />
        public ITcPropertyCollection Properties
        {
            get
            {
                using (SharedHandle __pProperties__ = new SharedHandle())
                {
                    int hr = Native.ITcEventInfo_get_Properties(GetHandle(), out __pProperties__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pProperties__ ? new TcPropertyCollection(__pProperties__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public uint Id
        {
            get
            {
                // The numeric id is returned as a uint from the out parameter. IdString is fetched
                // by its own export, so this wrapper never converts between the two.
                int hr = Native.ITcEventInfo_get_Id(GetHandle(), out uint __pId__);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pId__;
            }
        }

        /// <inheritdoc />
        public string IdString
        {
            get
            {
                string __pIdStr__ = "";
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pIdStr__ = Str;
                    return 0;
                };
                int hr = Native.ITcEventInfo_get_IdString(GetHandle(), Callback, IntPtr.Zero);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pIdStr__;
            }
        }

        /// <inheritdoc />
        public string ToXmlString()
        {
            // Ctx is IntPtr.Zero because the lambda writes to the captured local instead of
            // looking up state through the context pointer. The last delivered string wins.
            string __pStr__ = "";
            Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
            {
                __pStr__ = Str;
                return 0;
            };
            int hr = Native.ITcEventInfo_ToXmlString(GetHandle(), Callback, IntPtr.Zero);
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);
            return __pStr__;
        }

    }

}
