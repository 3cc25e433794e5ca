/*
 * Wraps a native dependency-description object behind the ITcDependsOn interface. Each property
 * read or write, and the XML export, goes to a matching Native function with GetHandle() as its
 * first argument. The integer result is checked after every call: any negative value is handed to
 * NativeException.Throw, and otherwise the value from the out parameter is returned. Strings cross
 * the boundary through a StringWrapper inside a using block, so the wrapper is disposed on every
 * exit path, including an exception raised by Throw.
 */
namespace Privalix.TwinCAT.TypeSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
#pragma warning disable 1591

    internal class TcDependsOnImpl : HandleOwner, ITcDependsOn,  IDisposable
    {
        /// <summary>
        /// The constructor is internal, so instances are created only within this assembly, from a
        /// native handle h already held by the caller; base(h) gives that handle to HandleOwner.
        /// </summary>
        internal TcDependsOnImpl(IntPtr h)
            : base(h)
        {
        }

        public Guid Clsid { 
            get {
                Guid x;
                // Only a negative hr counts as failure, so a non-negative code other than zero
                // still returns whatever the native side wrote into x.
                int hr = Native.ITcDependsOn_get_Clsid(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcDependsOn_put_Clsid(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        public string ClassFactory { 
            get {
                using (StringWrapper x = new StringWrapper())
                {
                    // The native call writes straight into the wrapper's m_str field. ToString
                    // builds the managed string before the using block disposes the wrapper.
                    int hr = Native.ITcDependsOn_get_ClassFactory(GetHandle(), out x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                    return x.ToString();
                }
            }
            set {
                // The managed value, null included, is given to the StringWrapper constructor as
                // is. The wrapper stays alive until the native put call has returned.
                using (StringWrapper x = new StringWrapper(value))
                {
                    int hr = Native.ITcDependsOn_put_ClassFactory(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        public string LibId { 
            get {
                using (StringWrapper x = new StringWrapper())
                {
                    int hr = Native.ITcDependsOn_get_LibId(GetHandle(), out x.m_str);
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
                    int hr = Native.ITcDependsOn_put_LibId(GetHandle(), x.m_str);
                    if (hr < 0)
                    {
                        NativeException.Throw(hr);
                    }
                }
            }
        }
        public bool IsRealTimeInstantiable { 
            get {
                bool x;
                int hr = Native.ITcDependsOn_get_IsRealTimeInstantiable(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
            set {
                int hr = Native.ITcDependsOn_put_IsRealTimeInstantiable(GetHandle(), value);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
            }
        }
        /// <summary>
        /// Exports through its own native call and converts the result the same way as the string
        /// properties.
        /// </summary>
        public string ToXmlString()
        {
            using (StringWrapper x = new StringWrapper())
            {
                int hr = Native.ITcDependsOn_ToXmlString(GetHandle(), out x.m_str);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x.ToString();
            }
        }
        /// <summary>
        /// This property is read-only: there is no put counterpart, so this wrapper can only query
        /// the lock state.
        /// </summary>
        public bool IsLocked { 
            get {
                bool x;
                int hr = Native.ITcDependsOn_get_IsLocked(GetHandle(), out x);
                if (hr < 0)
                {
                    NativeException.Throw(hr);
                }
                return x;
            }
        }
    }
#pragma warning restore 1591
}
