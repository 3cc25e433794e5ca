using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Interface ITcTypeRef.
    /// Implements the <see cref="Privalix.TwinCAT.TypeSystem.HandleOwner" />
    /// Implements the <see cref="Privalix.TwinCAT.TypeSystem.ITcTypeRef" />
    /// </summary>
    /// <seealso cref="Privalix.TwinCAT.TypeSystem.HandleOwner" />
    /// <seealso cref="Privalix.TwinCAT.TypeSystem.ITcTypeRef" />
    public class TcTypeRef : HandleOwner, ITcTypeRef
    {
        /// <summary>
        /// Wrappers are built only inside this assembly, from native handles returned by the
        /// factory and other getters.
        /// </summary>
        internal TcTypeRef(IntPtr h) : base(h) { }

        /// <summary>
        /// Gets the type reference target&#39;s guid.
        /// </summary>
        /// <value>A <see cref="System.Guid" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public Guid TypeGuid
        {
            get
            {
                // The Guid is returned by value and cannot be null.
                var hr = Native.ITcTypeRef_get_TypeGuid(GetHandle(), out var __pGuid__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pGuid__;
            }
        }

        /// <summary>
        /// Gets a copy of the type reference target&#39;s name.
        /// </summary>
        /// <value>A <see cref="System.String" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public string TypeName
        {
            get
            {
                // Starts as empty, so if the native side returns success without invoking the
                // callback, the getter returns "" rather than null.
                var __pName__ = "";
                // The callback copies the marshalled string during the call; the delegate lives as
                // a local and stays reachable until the native call returns.
                Native.GetStringCallback __pNameDelegate__ = (IntPtr Ctx, string Str) => { __pName__ = Str; return 0; };
                // The context is unused because the lambda captures the local directly.
                var hr = Native.ITcTypeRef_get_TypeName(GetHandle(), __pNameDelegate__, IntPtr.Zero);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pName__;
            }
        }

        /// <summary>
        /// Gets a copy of the type reference target&#39;s namespace.
        /// </summary>
        /// <value>A <see cref="System.String" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public string TypeNameSpace
        {
            get
            {
                // Same callback pattern as TypeName; the result is "" if no namespace is reported.
                var __pNameSpace__ = "";
                Native.GetStringCallback __pNameSpaceDelegate__ = (IntPtr Ctx, string Str) => { __pNameSpace__ = Str; return 0; };
                var hr = Native.ITcTypeRef_get_TypeNameSpace(GetHandle(), __pNameSpaceDelegate__, IntPtr.Zero);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pNameSpace__;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is reference.
        /// </summary>
        /// <value><c>true</c> if this instance is reference; otherwise, <c>false</c>.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public bool IsReference
        {
            get
            {
                var hr = Native.ITcTypeRef_get_IsReference(GetHandle(), out var __pIsRef__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pIsRef__;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is pointer.
        /// </summary>
        /// <value><c>true</c> if this instance is pointer; otherwise, <c>false</c>.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public bool IsPointer
        {
            get
            {
                var hr = Native.ITcTypeRef_get_IsPointer(GetHandle(), out var __pIsPtr__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pIsPtr__;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is const.
        /// </summary>
        /// <value><c>true</c> if this instance is const; otherwise, <c>false</c>.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public bool IsConst
        {
            get
            {
                var hr = Native.ITcTypeRef_get_IsConst(GetHandle(), out var __pIsConst__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pIsConst__;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance refers to const.
        /// </summary>
        /// <value><c>true</c> if this instance is reference to const; otherwise, <c>false</c>.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public bool IsReferenceToConst
        {
            get
            {
                var hr = Native.ITcTypeRef_get_IsReferenceToConst(GetHandle(), out var __pIsConstRef__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pIsConstRef__;
            }
        }

        /// <summary>
        /// Gets the the depth of the pointer.
        /// </summary>
        /// <value>A <see cref="System.Int32" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public int PointerDepth
        {
            get
            {
                // Zero means the reference is not a pointer; the value matches the depth given
                // when the reference was created.
                var hr = Native.ITcTypeRef_get_PointerDepth(GetHandle(), out var __pLvl__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pLvl__;
            }
        }

        /// <summary>
        /// Gets describes the type reference&#39;s const attributes.
        /// </summary>
        /// <value>A <see cref="Privalix.TwinCAT.TypeSystem.TcConstFlags" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public TcConstFlags ConstFlags
        {
            get
            {
                var hr = Native.ITcTypeRef_get_ConstFlags(GetHandle(), out var __pFlags__);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return __pFlags__;
            }
        }

        /// <summary>
        /// Gets a copy of the type reference&#39;s properties.
        /// </summary>
        /// <value>A <see cref="Privalix.TwinCAT.TypeSystem.ITcPropertyCollection" /> representing the property.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public ITcPropertyCollection Properties
        {
            get
            {
                // Each read returns a new wrapper over a fresh handle, so changes to the result
                // need not affect the reference.
                using (var Handle0 = new SharedHandle())
                {
                    var hr = Native.ITcTypeRef_get_Properties(GetHandle(), out Handle0.Ptr);
                    if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                    return Handle0 ? new TcPropertyCollection(Handle0.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// Finds a type reference&#39;s property by name.
        /// </summary>
        /// <param name="Name">[in] Property name.</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcProperty" /> representing the property.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_NOT_FOUND</para>
        /// </exception>
        public ITcProperty LookupProperty(string Name)
        {
            using (var Handle0 = new SharedHandle())
            {
                // A missing name is reported as TE_E_NOT_FOUND through an exception, not a null
                // return.
                var hr = Native.ITcTypeRef_LookupProperty(GetHandle(), Name ?? "", out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcProperty(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Determines the bit size of the type reference based on the specified target (32-bit or 64-bit).
        /// </summary>
        /// <param name="pTypeSys">[in] Reference to the type system the type reference is part from.</param>
        /// <param name="Target">[in] Platform target (32-bit or 64-bit).</param>
        /// <returns>A <see cref="System.Int64" /> representing the method result.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_UNSUPPORTED_BASETYPE</para>
        /// <para>TE_E_SPECIALTYPEREF_NOT_FOUND</para>
        /// <para>TE_E_INVALID_DATAREF</para>
        /// </exception>
        public long GetBitSize(ITcTypeSystemEx pTypeSys, TcTarget Target = TcTarget.TC_TARGET_32)
        {
            // The size depends on the target because pointer-sized members differ; the type system
            // is needed to resolve the referenced type. When no target is given, the 32-bit size
            // is returned.
            var hr = Native.ITcTypeRef_GetBitSize(GetHandle(), pTypeSys != null ? ((HandleOwner)pTypeSys).GetHandle() : IntPtr.Zero, Target, out var __pBitSz__);
            if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
            return __pBitSz__;
        }

        /// <summary>
        /// Determines whether the type reference is a constant pointer at the specified level.
        /// </summary>
        /// <param name="Lvl">[in] Level of the pointer.</param>
        /// <returns><c>true</c> if the specified type reference is pointer; otherwise, <c>false</c>.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// </exception>
        public bool IsConstPointer(int Lvl)
        {
            // Lvl selects the pointer level to test; a level outside the pointer depth is rejected
            // with TE_E_INVALID_ARGS.
            var hr = Native.ITcTypeRef_IsConstPointer(GetHandle(), Lvl, out var __pIsPtr__);
            if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
            return __pIsPtr__;
        }

        /// <summary>
        /// Determines whether the type reference is a pointer to const.
        /// </summary>
        /// <param name="Lvl">[in] Level of the pointer.</param>
        /// <returns><c>true</c> if the specified type reference is pointee; otherwise, <c>false</c>.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// </exception>
        public bool IsPointerToConst(int Lvl)
        {
            var hr = Native.ITcTypeRef_IsPointerToConst(GetHandle(), Lvl, out var __pIsPtrToConst__);
            if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
            return __pIsPtrToConst__;
        }
    }
}
