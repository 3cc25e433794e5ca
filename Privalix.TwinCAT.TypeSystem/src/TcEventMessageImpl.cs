/*
 * Wraps a native event message behind ITcEventMessage. Each property and the XML export are
 * forwarded to a Native function on the handle held by HandleOwner, and a negative result goes to
 * NativeException.Throw. The message text comes back as a new TcLangTxtImpl, or null. The
 * parameter formats cross the boundary as a whole array: the getter goes through ArrayWrapper and
 * the setter through StringWrapperCollection.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
#pragma warning disable 1591

    internal class TcEventMessageImpl : HandleOwner, ITcEventMessage,  IDisposable
    {
        internal TcEventMessageImpl(IntPtr h)
            : base(h)
        {
        }

        public uint Id { 
            get {
                uint x;
                int hr = Native.ITcEventMessage_get_Id(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcEventMessage_put_Id(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public ITcLangTxt Message { 
            get {
                using (SharedHandle x = new SharedHandle())
                {
                    int hr = Native.ITcEventMessage_get_Message(GetHandle(), out x.Ptr);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // Each read creates a new TcLangTxtImpl around the returned handle, or returns
                    // null when the handle converts to false.
                    return (bool)x ? new TcLangTxtImpl(x.Ptr) : null;
                }
            }
            set {
                // A null message is forwarded as IntPtr.Zero instead of being rejected in managed
                // code.
                int hr = Native.ITcEventMessage_put_Message(GetHandle(), (value == null) ? IntPtr.Zero : GetHandlePtr(value));
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public string[] ParaFormats { 
            get {
                using (ArrayWrapper x = new ArrayWrapper())
                {
                    // The native call fills m_psa. ToStringArray turns it into a managed string
                    // array before the wrapper is disposed.
                    int hr = Native.ITcEventMessage_get_ParaFormats(GetHandle(), out x.m_psa);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToStringArray();
                }
            }
            set {
                // All the strings are wrapped together. The cast to IntPtr[] supplies their
                // pointers and Count supplies how many there are, and both stay valid until the
                // collection is disposed after the native call.
                using (StringWrapperCollection x = new StringWrapperCollection(value))
                {
                    int hr = Native.ITcEventMessage_put_ParaFormats(GetHandle(), (IntPtr[])x, x.Count);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        /// <summary>
        /// Read-only: no setter exists for the lock state.
        /// </summary>
        public bool IsLocked { 
            get {
                bool x;
                int hr = Native.ITcEventMessage_get_IsLocked(GetHandle(), out x);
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
                // Exports through its own native call; the result is converted by the
                // StringWrapper before disposal.
                int hr = Native.ITcEventMessage_ToXmlString(GetHandle(), out x.m_str);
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
