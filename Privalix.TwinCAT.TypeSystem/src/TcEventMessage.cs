/*
 * Wraps a native event message holding a numeric id, a localized text object, a list of parameter
 * format strings, a read-only lock flag and an XML export. Object values go through a SharedHandle
 * and a fresh TcLangTxt wrapper, and single strings through a capture callback. The format list
 * goes through a callback that appends each delivered string to a List reached via a GCHandle. As
 * elsewhere, each access calls native code anew and passes any non-zero result to
 * Marshal.ThrowExceptionForHR.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcEventMessage : HandleOwner, ITcEventMessage
    {


        internal TcEventMessage(nint h) :

            base(h)

        {
        }


        public uint Id
        {
            get
            {

                uint ulEventId;
                int _res = Native.ITcEventMessage_get_Id(GetHandle(), out ulEventId);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return ulEventId;
            }

            set
            {

                int _res = Native.ITcEventMessage_put_Id(GetHandle(), value);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public ITcLangTxt Message
        {
            get
            {

                using (SharedHandle pPtr = new SharedHandle())
                {
                    int _res = Native.ITcEventMessage_get_Message(GetHandle(), out pPtr.Ptr);
                    if (_res != 0)
                    {
                        Marshal.ThrowExceptionForHR(_res);
                    }

                    // Each read returns a new TcLangTxt wrapper, or null when the handle's bool
                    // conversion is false.
                    return (bool)pPtr ? new TcLangTxt(pPtr.Ptr) : null;
                }
            }

            set
            {

                // The cast to HandleOwner requires a library-built wrapper; null is passed on as
                // IntPtr.Zero.
                int _res = Native.ITcEventMessage_put_Message(GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle());
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public string[] ParaFormats
        {
            get
            {

                // It is declared before the try block so the finally block can reach it.
                GCHandle _lsHandle = new GCHandle();

                try
                {
                    IList<string> ls = new List<string>();
                    // A GCHandle lets the list travel through native code as an IntPtr. The
                    // callback turns that IntPtr back into the list with GCHandle.FromIntPtr.
                    _lsHandle = GCHandle.Alloc(ls);
                    // Unlike the single-string callbacks, this one uses its context argument
                    // instead of a captured local, and it appends rather than overwrites. Each
                    // delivered string therefore becomes one element, in delivery order. For
                    // example, callbacks with "a", "b" and "c" give {"a", "b", "c"}.
                    Native.GetStringCallback _ls = (_c, _s) => { ((IList<string>)GCHandle.FromIntPtr(_c).Target).Add(_s); return 0; };
                    int _res = Native.ITcEventMessage_get_ParaFormats(GetHandle(), _ls, GCHandle.ToIntPtr(_lsHandle));
                    if (_res != 0)
                    {
                        Marshal.ThrowExceptionForHR(_res);
                    }

                    // ToArray runs before the finally block frees the handle, so the returned
                    // array does not depend on it.
                    return ls.ToArray();
                }

                finally
                {

                    // Free runs even when ThrowExceptionForHR throws, so the GCHandle never
                    // outlives this getter.
                    _lsHandle.Free();
                }
            }

            set
            {

                // The array and its element count are passed together, so the native side knows
                // how many strings to read.
                int _res = Native.ITcEventMessage_put_ParaFormats(GetHandle(), value, value.Length);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public bool IsLocked
        {
            get
            {

                bool tcVtBool;
                int _res = Native.ITcEventMessage_get_IsLocked(GetHandle(), out tcVtBool);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return tcVtBool;
            }


        }

        public string ToXmlString()
        {

            string bstrStr = "";
            Native.GetStringCallback _cb = (_c, _s) => { bstrStr = _s; return 0; };
            int _res = Native.ITcEventMessage_ToXmlString(GetHandle(), _cb, IntPtr.Zero);
            if (_res != 0)
            {
                Marshal.ThrowExceptionForHR(_res);
            }

            return bstrStr;
        }

    }

}
