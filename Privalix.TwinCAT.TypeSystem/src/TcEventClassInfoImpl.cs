/*
 * Wraps a native event-class description behind ITcEventClassInfo and forwards each property, and
 * the XML export, to a Native function on the handle held by HandleOwner. Object-valued properties
 * come back as new TcLangTxtImpl or TcTypeRefImpl wrappers, or as null. Setters send a null value
 * as IntPtr.Zero. A negative result from any native call goes to NativeException.Throw.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
#pragma warning disable 1591

    internal class TcEventClassInfoImpl : HandleOwner, ITcEventClassInfo,  IDisposable
    {
        internal TcEventClassInfoImpl(IntPtr h)
            : base(h)
        {
        }

        public ITcLangTxt Comment { 
            get {
                using (SharedHandle x = new SharedHandle())
                {
                    int hr = Native.ITcEventClassInfo_get_Comment(GetHandle(), out x.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // Each read wraps the returned handle in a new TcLangTxtImpl, so two reads
                    // give two distinct wrapper objects. A handle that converts to false gives
                    // null.
                    return (bool)x ? new TcLangTxtImpl(x.Ptr) : null;
                }
            }
            set {
                // A null value is not rejected in managed code; it is forwarded to the native call
                // as IntPtr.Zero.
                int hr = Native.ITcEventClassInfo_put_Comment(GetHandle(), (value == null) ? IntPtr.Zero : GetHandlePtr(value));
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public ITcTypeRef TypeRef { 
            get {
                using (SharedHandle x = new SharedHandle())
                {
                    int hr = Native.ITcEventClassInfo_get_TypeRef(GetHandle(), out x.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // Same rule as Comment: every read produces a fresh TcTypeRefImpl, or null
                    // when the handle converts to false.
                    return (bool)x ? new TcTypeRefImpl(x.Ptr) : null;
                }
            }
            set {
                // As with Comment, a null type reference reaches native code as IntPtr.Zero.
                int hr = Native.ITcEventClassInfo_put_TypeRef(GetHandle(), (value == null) ? IntPtr.Zero : GetHandlePtr(value));
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public string Xml { 
            get {
                using (StringWrapper x = new StringWrapper())
                {
                    // Xml is a settable property backed by its own get and put native calls,
                    // separate from the ToXmlString export below.
                    int hr = Native.ITcEventClassInfo_get_Xml(GetHandle(), out x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToString();
                }
            }
            set {
                using (StringWrapper x = new StringWrapper(value))
                {
                    int hr = Native.ITcEventClassInfo_put_Xml(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        /// <summary>
        /// This lock flag is read-only; the wrapper has no setter for it.
        /// </summary>
        public bool IsLocked { 
            get {
                bool x;
                int hr = Native.ITcEventClassInfo_get_IsLocked(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
        public string ToXmlString()
        {
            using (StringWrapper x = new StringWrapper())
            {
                // Exports through a native call separate from the Xml getter and returns the
                // string converted by the wrapper.
                int hr = Native.ITcEventClassInfo_ToXmlString(GetHandle(), out x.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x.ToString();
            }
        }
    }
#pragma warning restore 1591
}
