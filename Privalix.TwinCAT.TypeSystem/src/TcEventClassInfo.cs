/*
 * Wraps a native event-class description, exposing a localized comment and a type reference as
 * wrapper objects, plus an XML string, a read-only lock flag and an XML export. Object-valued
 * getters receive a raw pointer into a SharedHandle and wrap it in a new TcLangTxt or TcTypeRef.
 * They return null when the handle's explicit bool conversion is false. Setters do the reverse,
 * unwrapping the argument to its native handle or passing IntPtr.Zero for null. Every read builds
 * a new wrapper, so two reads of Comment give distinct C# objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    public class TcEventClassInfo : HandleOwner, ITcEventClassInfo
    {


        internal TcEventClassInfo(nint h) :

            base(h)

        {
        }


        public ITcLangTxt Comment
        {
            get
            {

                // The using block disposes the SharedHandle when the getter exits, including when
                // ThrowExceptionForHR throws. The TcLangTxt wrapper is built from pPtr.Ptr before
                // that disposal.
                using (SharedHandle pPtr = new SharedHandle())
                {
                    int _res = Native.ITcEventClassInfo_get_Comment(GetHandle(), out pPtr.Ptr);
                    if (_res != 0)
                    {
                        Marshal.ThrowExceptionForHR(_res);
                    }

                    return (bool)pPtr ? new TcLangTxt(pPtr.Ptr) : null;
                }
            }

            set
            {

                // Casting to HandleOwner means a value that implements ITcLangTxt without deriving
                // from HandleOwner throws InvalidCastException. A null value is sent as
                // IntPtr.Zero.
                int _res = Native.ITcEventClassInfo_put_Comment(GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle());
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public ITcTypeRef TypeRef
        {
            get
            {

                using (SharedHandle pPtr = new SharedHandle())
                {
                    int _res = Native.ITcEventClassInfo_get_TypeRef(GetHandle(), out pPtr.Ptr);
                    if (_res != 0)
                    {
                        Marshal.ThrowExceptionForHR(_res);
                    }

                    // A false bool conversion of the handle yields null instead of a TcTypeRef
                    // wrapper.
                    return (bool)pPtr ? new TcTypeRef(pPtr.Ptr) : null;
                }
            }

            set
            {

                // The same unwrapping rule as Comment applies: null becomes IntPtr.Zero, and any
                // non-HandleOwner implementation fails the cast.
                int _res = Native.ITcEventClassInfo_put_TypeRef(GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle());
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }
                return;

            }
        }

        public string Xml
        {
            get
            {

                string sPtr = "";
                Native.GetStringCallback _cb = (_c, _s) => { sPtr = _s; return 0; };
                // The Xml getter uses the capture-callback pattern and returns an empty string if
                // the native side never delivers text.
                int _res = Native.ITcEventClassInfo_get_Xml(GetHandle(), _cb, IntPtr.Zero);
                if (_res != 0)
                {
                    Marshal.ThrowExceptionForHR(_res);
                }

                return sPtr;
            }

            set
            {

                int _res = Native.ITcEventClassInfo_put_Xml(GetHandle(), value);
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
                // IsLocked has a getter only, so the lock state cannot be changed through this
                // wrapper.
                int _res = Native.ITcEventClassInfo_get_IsLocked(GetHandle(), out tcVtBool);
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
            int _res = Native.ITcEventClassInfo_ToXmlString(GetHandle(), _cb, IntPtr.Zero);
            if (_res != 0)
            {
                Marshal.ThrowExceptionForHR(_res);
            }

            return bstrStr;
        }

    }

}
