/*
 * Exposes one native event-info object, reached through the handle kept by HandleOwner, as the
 * managed ITcEventInfo interface. Every property and ToXmlString take the same path: pass
 * GetHandle() to a matching Native function, treat a negative HRESULT as failure and hand it to
 * NativeException.Throw, then convert the out value. Strings come back through a StringWrapper,
 * and nested objects come back through a SharedHandle wrapped in TcLangTxtImpl,
 * TcCauseRemedyCollection or TcPropertyCollection. Nothing is cached, so each read makes a fresh
 * native call and, for object results, builds a new wrapper instance.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Holds no state of its own beyond the native handle given to the base class.
    /// </summary>
    internal class TcEventInfoImpl : HandleOwner, ITcEventInfo
    {
        /// <summary>
        /// The pointer goes to HandleOwner unchanged, and every member later reads it back through
        /// GetHandle().
        /// </summary>
        internal TcEventInfoImpl(IntPtr h) : base(h) { }
        public Privalix.TwinCAT.TypeSystem.TcTypeSysEventSeverity Severity { 
            get
            {
                // A plain value result needs no wrapper to release afterwards, so this getter has
                // no using block, unlike the string and object getters.
                TcTypeSysEventSeverity severity;
                {
                    int hr = Native.ITcEventInfo_get_Severity(GetHandle(), out severity);
                    // Any negative code counts as failure, while zero and positive success codes
                    // fall through, so the out value is returned for every non-negative result.
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
                return severity;
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt Comment { 
            get
            {
                // The SharedHandle lives only for this getter, and its raw pointer is passed to
                // TcLangTxtImpl before the using block disposes the SharedHandle.
                using (SharedHandle Comment = new SharedHandle())
                {
                    int hr = Native.ITcEventInfo_get_Comment(GetHandle(), out Comment.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // Testing the SharedHandle itself as a condition picks between a new wrapper
                    // and null, so a caller gets null and not a wrapper whenever the handle
                    // evaluates false.
                    return Comment ? new TcLangTxtImpl(Comment.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcLangTxt)null;
                }
            }
            }
        public string Name { 
            get
            {
                // The native string arrives in the wrapper's m_str field, and ToString produces
                // the returned value before the using block disposes the wrapper.
                using (StringWrapper Name = new StringWrapper())
                {
                    int hr = Native.ITcEventInfo_get_Name(GetHandle(), out Name.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Name.ToString();
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt DisplayName { 
            get
            {
                using (SharedHandle DisplayName = new SharedHandle())
                {
                    // Follows the same null-or-wrapper rule as Comment.
                    int hr = Native.ITcEventInfo_get_DisplayName(GetHandle(), out DisplayName.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return DisplayName ? new TcLangTxtImpl(DisplayName.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcLangTxt)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt DescUrl { 
            get
            {
                using (SharedHandle DescUrl = new SharedHandle())
                {
                    // Returned as language text rather than as a plain string, so it follows the
                    // same null-or-wrapper rule as Comment.
                    int hr = Native.ITcEventInfo_get_DescUrl(GetHandle(), out DescUrl.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return DescUrl ? new TcLangTxtImpl(DescUrl.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcLangTxt)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt DescText { 
            get
            {
                using (SharedHandle DescText = new SharedHandle())
                {
                    int hr = Native.ITcEventInfo_get_DescText(GetHandle(), out DescText.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return DescText ? new TcLangTxtImpl(DescText.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcLangTxt)null;
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcCauseRemedyCollection CauseRemedys { 
            get
            {
                using (SharedHandle CauseRemedys = new SharedHandle())
                {
                    // Same null-or-wrapper rule as above, but the pointer becomes a collection
                    // wrapper.
                    int hr = Native.ITcEventInfo_get_CauseRemedys(GetHandle(), out CauseRemedys.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return CauseRemedys ? new TcCauseRemedyCollection(CauseRemedys.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcCauseRemedyCollection)null;
                }
            }
            }
        public string Xml { 
            get
            {
                using (StringWrapper Xml = new StringWrapper())
                {
                    // The Xml property and ToXmlString call two separate native entry points, and
                    // nothing here ties their outputs together.
                    int hr = Native.ITcEventInfo_get_Xml(GetHandle(), out Xml.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Xml.ToString();
                }
            }
            }
        public Privalix.TwinCAT.TypeSystem.ITcPropertyCollection Properties { 
            get
            {
                using (SharedHandle Properties = new SharedHandle())
                {
                    int hr = Native.ITcEventInfo_get_Properties(GetHandle(), out Properties.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return Properties ? new TcPropertyCollection(Properties.Ptr) : (Privalix.TwinCAT.TypeSystem.ITcPropertyCollection)null;
                }
            }
            }
        public uint Id { 
            get
            {
                uint id;
                {
                    // Numeric form of the identifier; IdString below fetches a separate string
                    // form from its own native call.
                    int hr = Native.ITcEventInfo_get_Id(GetHandle(), out id);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
                return id;
            }
            }
        public string IdString { 
            get
            {
                using (StringWrapper IdString = new StringWrapper())
                {
                    int hr = Native.ITcEventInfo_get_IdString(GetHandle(), out IdString.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return IdString.ToString();
                }
            }
            }
        
        /// <summary>
        /// Exports the Event infos as an xml string
        ///         </summary>
        /// <remarks>
        /// 
        ///         This schema of this xml string is not public!
        ///         Thus parsing the xml string is not recommend. Please use the
        ///         interface functions instead. 
        ///        
        ///         </remarks>
        public string ToXmlString()
        {
            {
                using (StringWrapper __result = new StringWrapper())
                {
                    int hr = Native.ITcEventInfo_ToXmlString(GetHandle(),out __result.m_str);

                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return __result.ToString();
                }
            }
        }
    }
}
