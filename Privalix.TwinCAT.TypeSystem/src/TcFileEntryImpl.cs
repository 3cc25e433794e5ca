/*
 * Wraps a native file-entry description behind ITcFileEntry. Each property, the paired source and
 * target accessors, and the XML export go to a Native function on the handle held by HandleOwner.
 * Every call checks its integer result and passes a negative value to NativeException.Throw.
 * Strings use a StringWrapper inside a using block. The source and target travel as a pair through
 * a single native call in each direction, with two nested wrappers, so neither wrapper outlives
 * the call and both are disposed if Throw raises.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
#pragma warning disable 1591

    internal class TcFileEntryImpl : HandleOwner, ITcFileEntry,  IDisposable
    {
        /// <summary>
        /// The constructor is internal, so instances come from code in this assembly that already
        /// holds a native handle h.
        /// </summary>
        internal TcFileEntryImpl(IntPtr h)
            : base(h)
        {
        }

        public string TargetPlatform { 
            get {
                using (StringWrapper x = new StringWrapper())
                {
                    // The native getter writes into m_str, which ToString converts before the
                    // wrapper is disposed.
                    int hr = Native.ITcFileEntry_get_TargetPlatform(GetHandle(), out x.m_str);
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
                    // A null value is given to the StringWrapper constructor unchanged. The
                    // wrapper lives until the native put call has returned.
                    int hr = Native.ITcFileEntry_put_TargetPlatform(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        public bool RenameDestination { 
            get {
                bool x;
                // The flag is read through an out bool with no managed conversion.
                int hr = Native.ITcFileEntry_get_RenameDestination(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcFileEntry_put_RenameDestination(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public TcFileEntryEventFlags EventFlags { 
            get {
                TcFileEntryEventFlags x;
                // EventFlags and EntryType are read and written directly as their managed enum
                // types. The out parameter receives the native value with no managed validation,
                // so a value outside the named members is passed through as it is.
                int hr = Native.ITcFileEntry_get_EventFlags(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcFileEntry_put_EventFlags(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public TcFileEntryType EntryType { 
            get {
                TcFileEntryType x;
                int hr = Native.ITcFileEntry_get_EntryType(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcFileEntry_put_EntryType(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        /// <summary>
        /// The first native out string is the source and the second is the target. Because the
        /// method's result slot holds the target, the source has to come back through the out
        /// parameter pSource.
        /// </summary>
        public string GetSourceAndTarget(out string pSource)
        {
            using (StringWrapper x = new StringWrapper())
            {
                using (StringWrapper y = new StringWrapper())
                {
                    int hr = Native.ITcFileEntry_GetSourceAndTarget(GetHandle(), out x.m_str, out y.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    // pSource is assigned only after hr has passed the check. If Throw raises, the
                    // caller gets the exception and no value.
                    pSource = x.ToString();
                    return y.ToString();
                }
            }
        }
        /// <summary>
        /// Source and target are sent in one native call, each wrapped only for the length of that
        /// call. The argument order matches the out order of GetSourceAndTarget: source first, then
        /// target.
        /// </summary>
        public void SetSourceAndTarget(string Source, string Target)
        {
            using (StringWrapper xSource = new StringWrapper(Source))
            {
                using (StringWrapper xTarget = new StringWrapper(Target))
                {
                    int hr = Native.ITcFileEntry_SetSourceAndTarget(GetHandle(), xSource.m_str, xTarget.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        public string Execute { 
            get {
                using (StringWrapper x = new StringWrapper())
                {
                    // Execute follows the same wrapped get and put string round trip as
                    // TargetPlatform.
                    int hr = Native.ITcFileEntry_get_Execute(GetHandle(), out x.m_str);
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
                    int hr = Native.ITcFileEntry_put_Execute(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        public string Project { 
            get {
                using (StringWrapper x = new StringWrapper())
                {
                    // Project uses the same string handling, including passing a null value to
                    // StringWrapper unchanged on set.
                    int hr = Native.ITcFileEntry_get_Project(GetHandle(), out x.m_str);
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
                    int hr = Native.ITcFileEntry_put_Project(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        /// <summary>
        /// This property is read-only: the wrapper exposes no setter for the lock state.
        /// </summary>
        public bool IsLocked { 
            get {
                bool x;
                int hr = Native.ITcFileEntry_get_IsLocked(GetHandle(), out x);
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
                // Exports through its own native call and converts the result through the wrapper
                // before it is disposed.
                int hr = Native.ITcFileEntry_ToXmlString(GetHandle(), out x.m_str);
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
