/*
 * Wraps a native dependency record, reached through the HandleOwner handle, exposing a class id, a
 * class-factory string, a library id, a real-time flag, a read-only lock flag and an XML export.
 * Each accessor is a separate native call on GetHandle(). Nothing is cached, and non-zero result
 * codes go to Marshal.ThrowExceptionForHR. Strings arrive through a GetStringCallback that writes
 * into a captured local, so an accessor returns an empty string when the native side never calls
 * it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcDependsOn : HandleOwner, ITcDependsOn
    {


        internal TcDependsOn(nint h) :

            base(h)

        {
        }


        public Guid Clsid
        {
            get
            {

                Guid clsid;
                // Guid is a value type, so it is copied out through the out parameter. A failure
                // code throws before that copy is returned.
                int _res = Native.ITcDependsOn_get_Clsid(GetHandle(), out clsid);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return clsid;
            }

            set
            {

                int _res = Native.ITcDependsOn_put_Clsid(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public string ClassFactory
        {
            get
            {

                string sPtr = "";
                Native.GetStringCallback _cb = (_c, _s) => { sPtr = _s; return 0; };
                // The callback overwrites sPtr on each invocation, so if the native side delivers
                // several strings only the last one is kept.
                int _res = Native.ITcDependsOn_get_ClassFactory(GetHandle(), _cb, IntPtr.Zero);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return sPtr;
            }

            set
            {

                int _res = Native.ITcDependsOn_put_ClassFactory(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public string LibId
        {
            get
            {

                string sPtr = "";
                Native.GetStringCallback _cb = (_c, _s) => { sPtr = _s; return 0; };
                // LibId uses the same capture pattern as ClassFactory; the context argument stays
                // IntPtr.Zero because the lambda writes to its own local.
                int _res = Native.ITcDependsOn_get_LibId(GetHandle(), _cb, IntPtr.Zero);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return sPtr;
            }

            set
            {

                int _res = Native.ITcDependsOn_put_LibId(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public bool IsRealTimeInstantiable
        {
            get
            {

                bool tcVtBool;
                // The flag is read straight into a C# bool through the out parameter, with no
                // conversion step in this wrapper.
                int _res = Native.ITcDependsOn_get_IsRealTimeInstantiable(GetHandle(), out tcVtBool);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return tcVtBool;
            }

            set
            {

                int _res = Native.ITcDependsOn_put_IsRealTimeInstantiable(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public string ToXmlString()
        {

            string bstrStr = "";
            Native.GetStringCallback _cb = (_c, _s) => { bstrStr = _s; return 0; };
            // The XML export is returned through the capture callback, so an export that never
            // invokes the callback yields an empty string.
            int _res = Native.ITcDependsOn_ToXmlString(GetHandle(), _cb, IntPtr.Zero);
            if (_res != 0)
            {
                Marshal.ThrowExceptionForHR(_res);
            }

            return bstrStr;
        }

        public bool IsLocked
        {
            get
            {

                // As on the other wrappers, IsLocked has only a getter, so the lock state is
                // reported but never set through this type.
                bool fTcLocked;
                int _res = Native.ITcDependsOn_get_IsLocked(GetHandle(), out fTcLocked);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return fTcLocked;
            }


        }


    }

}
