/*
 * Reads a native property item. It exposes the name, type reference, array dimensions, bit size
 * for a chosen target and getter and setter code offsets. It also exposes unit and comment texts,
 * its own property collection, XML text, a hide-subitems switch and an XML rendering. Each member
 * calls one Native export with GetHandle() and throws through Marshal.ThrowExceptionForHR when the
 * HRESULT is nonzero. Strings come back by callback into a captured local and scalars by out
 * parameter. Object members come back as new wrappers built from a temporary SharedHandle's Ptr,
 * or as null.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Native interface encapsulation class for ITcPropertyItem
    /// </summary>
    public class TcPropertyItem : HandleOwner, ITcPropertyItem
    {
        /// <summary>
        /// Constructor for class ITcPropertyItem.
        /// </summary>
        internal TcPropertyItem(IntPtr h) : base(h) { }

        /// <inheritdoc />
        public string Name
        {
            get
            {
                // Starts as "" so the getter never returns null when the callback does not fire.
                // Each invocation overwrites the previous value.
                string __pName__ = "";
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pName__ = Str;
                    return 0;
                };
                int hr = Native.ITcPropertyItem_get_Name(GetHandle(), Callback, IntPtr.Zero);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pName__;
            }
        }

        /// <inheritdoc />
        public ITcTypeRef TypeRef
        {
            get
            {
                using (SharedHandle __pTypeRef__ = new SharedHandle())
                {
                    // The using block disposes the SharedHandle after TcTypeRef has been built
                    // from its Ptr. A handle that tests false yields null.
                    int hr = Native.ITcPropertyItem_get_TypeRef(GetHandle(), out __pTypeRef__.Ptr);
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
                    int hr = Native.ITcPropertyItem_get_ArrayInfos(GetHandle(), out __pArrayInfos__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pArrayInfos__ ? new TcArrayInfoCollection(__pArrayInfos__.Ptr) : null;
                }
            }
        }

        /// <inheritdoc />
        public long GetBitSize(TcTarget Target)
        {
            // Unlike the GetBitSize and GetRetBitSize methods on sub-items, parameters and
            // methods, Target has no default here, so every caller must name a target. The size
            // comes back as a long.
            int hr = Native.ITcPropertyItem_GetBitSize(GetHandle(), Target, out long __pBitSize__);
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);
            return __pBitSize__;
        }

        /// <inheritdoc />
        public uint GetCodeOffs
        {
            get
            {
                // GetCodeOffs and SetCodeOffs are read by separate exports into uint out
                // parameters. This wrapper does not interpret the offsets.
                int hr = Native.ITcPropertyItem_get_GetCodeOffs(GetHandle(), out uint __pOffs__);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pOffs__;
            }
        }

        /// <inheritdoc />
        public uint SetCodeOffs
        {
            get
            {
                int hr = Native.ITcPropertyItem_get_SetCodeOffs(GetHandle(), out uint __pOffs__);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pOffs__;
            }
        }

        /// <inheritdoc />
        public ITcLangTxt Unit
        {
            get
            {
                using (SharedHandle __pUnit__ = new SharedHandle())
                {
                    // Unit is a TcLangTxt, not a plain string. It is null when the returned handle
                    // tests false.
                    int hr = Native.ITcPropertyItem_get_Unit(GetHandle(), out __pUnit__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pUnit__ ? new TcLangTxt(__pUnit__.Ptr) : null;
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
                    int hr = Native.ITcPropertyItem_get_Comment(GetHandle(), out __pComment__.Ptr);
                    if (hr != 0)
                        Marshal.ThrowExceptionForHR(hr);
                    return __pComment__ ? new TcLangTxt(__pComment__.Ptr) : null;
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
                    // Returns a new TcPropertyCollection of the item's own properties on every
                    // read, or null when the handle tests false.
                    int hr = Native.ITcPropertyItem_get_Properties(GetHandle(), out __pProperties__.Ptr);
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
                // Xml uses ITcPropertyItem_get_Xml, which is distinct from the ToXmlString export
                // below. Both keep the last string the callback received.
                string __pXml__ = "";
                Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
                {
                    __pXml__ = Str;
                    return 0;
                };
                int hr = Native.ITcPropertyItem_get_Xml(GetHandle(), Callback, IntPtr.Zero);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pXml__;
            }
        }

        /// <inheritdoc />
        public bool HideSubItems
        {
            get
            {
                // The bool comes straight from the out parameter. A positive success code such as
                // 1 does not make ThrowExceptionForHR throw, so the value is still returned.
                int hr = Native.ITcPropertyItem_get_HideSubItems(GetHandle(), out bool __pHide__);
                if (hr != 0)
                    Marshal.ThrowExceptionForHR(hr);
                return __pHide__;
            }
        }

        /// <inheritdoc />
        public string ToXmlString()
        {
            // Returns "" if the callback never delivers a string. Ctx is unused.
            string __pStr__ = "";
            Native.GetStringCallback Callback = (IntPtr Ctx, string Str) =>
            {
                __pStr__ = Str;
                return 0;
            };
            int hr = Native.ITcPropertyItem_ToXmlString(GetHandle(), Callback, IntPtr.Zero);
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);
            return __pStr__;
        }

    }

}
