/*
 * Reads one sub-item of a native structured type. It exposes the name and display name, type
 * reference, array and enum information, comment, unit, default value, properties, XML text and
 * flags, plus bit size and bit offset for a target. Each member passes GetHandle() to one Native
 * export and converts a nonzero HRESULT into an exception with Marshal.ThrowExceptionForHR.
 * Strings are captured through a callback and scalars through out parameters. Object members are
 * wrapped from a temporary SharedHandle's Ptr or returned as null. Nothing is cached, so every
 * read returns a freshly built value.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Native interface encapsulation class for ITcSubItem
    /// </summary>
    public class TcSubItem : HandleOwner, ITcSubItem
    {
        /// <summary>
        /// Constructor for class ITcSubItem.
        /// </summary>
        internal TcSubItem(IntPtr h) : base(h) { }

        /// <inheritdoc />
        public string Name
        {
            get
            {
                // Starts empty so the getter returns "" if the callback never fires. Later
                // invocations overwrite earlier ones, and Ctx, passed as IntPtr.Zero, is ignored.
                string __pName__ = "";
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pName__ = Str;
                    return 0;
                };
                int hr = Native.ITcSubItem_get_Name(GetHandle(), Callback, IntPtr.Zero);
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
                // DisplayName is a TcLangTxt wrapper fetched by its own export, separate from the
                // plain Name string. It is null when the handle tests false.
                using (SharedHandle __pDisplayName__ = new SharedHandle())
                {
                    int hr = Native.ITcSubItem_get_DisplayName(GetHandle(), out __pDisplayName__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pDisplayName__ ? new TcLangTxt(__pDisplayName__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcTypeRef TypeRef
        {
            get
            {
                using (SharedHandle __pTypeRef__ = new SharedHandle())
                {
                    // The TcTypeRef is built from the Ptr before the using block disposes the
                    // SharedHandle. It is null when the handle tests false.
                    int hr = Native.ITcSubItem_get_TypeRef(GetHandle(), out __pTypeRef__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pTypeRef__ ? new TcTypeRef(__pTypeRef__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcArrayInfoCollection ArrayInfos
        {
            get
            {
                using (SharedHandle __pArrayInfos__ = new SharedHandle())
                {
                    // Array dimensions come back as a TcArrayInfoCollection, or null when the
                    // handle tests false.
                    int hr = Native.ITcSubItem_get_ArrayInfos(GetHandle(), out __pArrayInfos__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pArrayInfos__ ? new TcArrayInfoCollection(__pArrayInfos__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcEnumInfoCollection EnumInfos
        {
            get
            {
                using (SharedHandle __pEnumInfos__ = new SharedHandle())
                {
                    // EnumInfos yields a TcEnumInfoCollection, or null when the handle tests
                    // false. Like the other object getters, it disposes the temporary handle after
                    // construction.
                    int hr = Native.ITcSubItem_get_EnumInfos(GetHandle(), out __pEnumInfos__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pEnumInfos__ ? new TcEnumInfoCollection(__pEnumInfos__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcLangTxt Comment
        {
            get
            {
                using (SharedHandle __pComment__ = new SharedHandle())
                {
                    int hr = Native.ITcSubItem_get_Comment(GetHandle(), out __pComment__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pComment__ ? new TcLangTxt(__pComment__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcLangTxt Unit
        {
            get
            {
                using (SharedHandle __pUnit__ = new SharedHandle())
                {
                    // Unit, like Comment, is a TcLangTxt rather than a string and may be null.
                    int hr = Native.ITcSubItem_get_Unit(GetHandle(), out __pUnit__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pUnit__ ? new TcLangTxt(__pUnit__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcDefault Default
        {
            get
            {
                using (SharedHandle __pDefault__ = new SharedHandle())
                {
                    // Default wraps the same TcDefault type that method parameters return. It is
                    // null when no handle comes back.
                    int hr = Native.ITcSubItem_get_Default(GetHandle(), out __pDefault__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pDefault__ ? new TcDefault(__pDefault__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public ITcPropertyCollection Properties
        {
            get
            {
                using (SharedHandle __pProperties__ = new SharedHandle())
                {
                    int hr = Native.ITcSubItem_get_Properties(GetHandle(), out __pProperties__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pProperties__ ? new TcPropertyCollection(__pProperties__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public string Xml
        {
            get
            {
                string __pXml__ = "";
                // Xml comes from ITcSubItem_get_Xml, separate from the ITcSubItem_ToXmlString
                // export used below.
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pXml__ = Str;
                    return 0;
                };
                int hr = Native.ITcSubItem_get_Xml(GetHandle(), Callback, IntPtr.Zero);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pXml__;
            }
        }

        /// <inheritdoc />
        public TcSubItemFlags Flags
        {
            get
            {
                // Flags arrive typed as TcSubItemFlags. A positive success code passes the hr != 0
                // test without ThrowExceptionForHR throwing, so they are still returned.
                int hr = Native.ITcSubItem_get_Flags(GetHandle(), out TcSubItemFlags __pFlags__);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pFlags__;
            }
        }

        /// <inheritdoc />
        public long GetBitSize(TcTarget Target = TcTarget.TC_TARGET_32)
        {
            // If Target is omitted, the size is for TcTarget.TC_TARGET_32. The result is a long
            // from the out parameter.
            int hr = Native.ITcSubItem_GetBitSize(GetHandle(), Target, out long __pBitSize__);
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);
            return __pBitSize__;
        }

        /// <inheritdoc />
        public long GetBitOffSet(TcTarget Target = TcTarget.TC_TARGET_32)
        {
            // Shares the TC_TARGET_32 default with GetBitSize, so calling both without arguments
            // reads both values for that target. Pass the same target to each to keep the pair
            // consistent for another one.
            int hr = Native.ITcSubItem_GetBitOffSet(GetHandle(), Target, out long __pBitOffSet__);
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);
            return __pBitOffSet__;
        }

        /// <inheritdoc />
        public string ToXmlString()
        {
            // Returns the last string the callback delivered, or "" if none arrived.
            string __pStr__ = "";
            Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
            {
                __pStr__ = Str;
                return 0;
            };
            int hr = Native.ITcSubItem_ToXmlString(GetHandle(), Callback, IntPtr.Zero);
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);
            return __pStr__;
        }

    }

}
