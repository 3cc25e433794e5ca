using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// Interface ITcTypeFactory.
    /// Implements the <see cref="Privalix.TwinCAT.TypeSystem.HandleOwner" />
    /// Implements the <see cref="Privalix.TwinCAT.TypeSystem.ITcTypeFactory" />
    /// </summary>
    /// <seealso cref="Privalix.TwinCAT.TypeSystem.HandleOwner" />
    /// <seealso cref="Privalix.TwinCAT.TypeSystem.ITcTypeFactory" />
    public class TcTypeFactory : HandleOwner, ITcTypeFactory
    {
        /// <summary>
        /// The handle is taken over by HandleOwner; only this assembly constructs factories, always
        /// from a handle returned by a native call.
        /// </summary>
        internal TcTypeFactory(IntPtr h) : base(h) { }

        /// <summary>
        /// Gets the <see cref="Privalix.TwinCAT.TypeSystem.TcTypeFactory.TypeSystem" /> interface.
        /// </summary>
        /// <value>A <see cref="Privalix.TwinCAT.TypeSystem.ITcTypeSystemEx" /> representing the interface.</value>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown.</exception>
        public ITcTypeSystemEx TypeSystem
        {
            get
            {
                // SharedHandle is disposed on every path, including when ThrowExceptionForHR
                // throws, so a handle the native side wrote before failing is not kept by a
                // wrapper.
                using (var Handle0 = new SharedHandle())
                {
                    // The native call writes straight into the SharedHandle field through the out
                    // parameter, so no wrapper exists until the HRESULT has been checked.
                    var hr = Native.ITcTypeFactory_get_TypeSystem(GetHandle(), out Handle0.Ptr);
                    // Any nonzero HRESULT throws, including positive success codes, so callers
                    // never see a partly filled result.
                    if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                    // A handle that tests false after a successful call yields null rather than a
                    // wrapper around an empty pointer, so callers must handle a null type system.
                    return Handle0 ? new TcTypeSystemEx(Handle0.Ptr) : null;
                }
            }
        }

        /// <summary>
        /// Creates a type from its type description
        /// </summary>
        /// <param name="pTypeDescr">[in] Describes the type and all it's attributes and properties.</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcType" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_UNKNOWN_TYPECATEGORY</para>
        /// <para>TE_E_UNKNOWN_BASE_TYPEREF</para>
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_INVALID_BASETYPE_FOR_CATEGORY</para>
        /// <para>TE_E_INVALID_NAME</para>
        /// <para>TE_E_INVALID_SIZE</para>
        /// <para>TE_E_INVALID_FLAGS</para>
        /// <para>TE_E_INVALID_ENUMINFO</para>
        /// <para>TE_E_INVALID_ARRAYINFO</para>
        /// <para>TE_E_INVALID_VERSION</para>
        /// <para>TE_E_INVALID_SPECIALTYPE</para>
        /// <para>TE_E_HIDE_GUID_NOT_BY_REFERENCE</para>
        /// <para>TE_E_INVALID_DATATYPE_DEFINITION</para>
        /// <para>TE_E_NESTING_DEPTH_EXCEEDED</para>
        /// <para>TE_E_MEMBERSHARE_VIOLATION</para>
        /// <para>TE_E_MISSING_INITIALIZER</para>
        /// <para>TE_E_INITIALIZER_MISMATCH</para>
        /// <para>TE_E_INVALID_INITIALIZATION</para>
        /// <para>TE_E_INVALID_DATA_ADDRESS</para>
        /// <para>TE_E_PACKED_DATATYPE_MMISMATCH</para>
        /// <para>TE_E_PARENT_NOT_COMPATIBLE</para>
        /// <para>TE_E_DIMENSION_MISMATCH</para>
        /// <para>TE_E_PARENT_MM_VIOLATION</para>
        /// <para>TE_E_BASETYPE_MISMATCH</para>
        /// <para>TE_E_FORBIDDEN_GUID_REDEFINITION</para>
        /// <para>TE_E_INVALID_INTERFACE</para>
        /// </exception>
        public ITcType CreateTypeFromDesc(ITcTypeDesc pTypeDescr)
        {
            // Every creation method below follows the same order: call native into a SharedHandle,
            // throw on a nonzero HRESULT, then wrap the handle or return null.
            using (var Handle0 = new SharedHandle())
            {
                // A null description is passed as IntPtr.Zero and left for the native side to
                // reject. The cast to HandleOwner means any ITcTypeDesc not derived from
                // HandleOwner throws InvalidCastException before the native call.
                var hr = Native.ITcTypeFactory_CreateTypeFromDesc(GetHandle(), pTypeDescr != null ? ((HandleOwner)pTypeDescr).GetHandle() : IntPtr.Zero, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcType(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates a type from an XML string
        /// </summary>
        /// <param name="String">[in] XML string describing the type</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcType" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_UNSPECIFIED_TYPE</para>
        /// <para>TE_E_TYPEREF_NOT_FOUND</para>
        /// <para>TE_E_SPECIALTYPEREF_NOT_FOUND</para>
        /// <para>TE_E_UNSUPPORTED_BASETYPE</para>
        /// <para>TE_E_UNSPECIFIED_BASETYPE</para>
        /// <para>TE_E_UNSPECIFIED_NAME</para>
        /// <para>TE_E_UNSPECIFIED_SIZE</para>
        /// <para>TE_E_UNSPECIFIED_ENUMINFO</para>
        /// <para>TE_E_SERIALIZATION</para>
        /// <para>TE_E_UNKNOWN_ATTRIBUTE</para>
        /// <para>TE_E_UNKNOWN_ELEMENT</para>
        /// <para>TE_E_UNKNOWN_VERSION</para>
        /// <para>TE_E_INVALID_TYPECLASSGUID</para>
        /// <para>TE_E_UNKNOWN_VALUE</para>
        /// <para>TE_E_UNKNOWN_DATATYPE_FLAGS</para>
        /// <para>TE_E_INVALID_ARRAYDEFINITION</para>
        /// <para>TE_E_MISSING_MEMBERNAME</para>
        /// <para>TE_E_UNSPECIFIED_SUBITEMTYPE</para>
        /// <para>TE_E_UNSPECIFIED_DEFAULTVALUE</para>
        /// <para>TE_E_UNSPECIFIED_ARRAYINFO</para>
        /// <para>TE_E_UNSPECIFIED_ARRAYELEMENTS</para>
        /// <para>TE_E_UNSPECIFIED_LOWERARRAYBOUND</para>
        /// <para>TE_E_UNSPECIFIED_UPPERARRAYBOUND</para>
        /// <para>TE_E_UNSPECIFIED_PROPERTYNAME</para>
        /// <para>TE_E_UNSPECIFIED_PROPERTYVALUE</para>
        /// <para>TE_E_UNSPECIFIED_HIDEGUID</para>
        /// <para>TE_E_UNSPECIFIED_ENUMVALUE</para>
        /// <para>TE_E_INVALID_ENUMDEFINITION</para>
        /// <para>TE_E_TYPEDEFINITION_NOT_CLOSED</para>
        /// <para>TE_E_SERIALIZATION_OUT_OF_MEMORY</para>
        /// </exception>
        public ITcType CreateTypeFromXmlString(string String)
        {
            using (var Handle0 = new SharedHandle())
            {
                // A null string is sent as an empty string, so the native parser reports the error
                // as an HRESULT instead of the marshaller receiving null.
                var hr = Native.ITcTypeFactory_CreateTypeFromXmlString(GetHandle(), String ?? "", out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcType(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates a type from a serialized type buffer
        /// </summary>
        /// <param name="pBuffer">[in] Serialized type buffer</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcType" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_UNSPECIFIED_TYPE</para>
        /// <para>TE_E_TYPEREF_NOT_FOUND</para>
        /// <para>TE_E_SPECIALTYPEREF_NOT_FOUND</para>
        /// <para>TE_E_UNSUPPORTED_BASETYPE</para>
        /// <para>TE_E_UNSPECIFIED_BASETYPE</para>
        /// <para>TE_E_UNSPECIFIED_NAME</para>
        /// <para>TE_E_UNSPECIFIED_SIZE</para>
        /// <para>TE_E_UNSPECIFIED_ENUMINFO</para>
        /// <para>TE_E_SERIALIZATION</para>
        /// <para>TE_E_UNKNOWN_ATTRIBUTE</para>
        /// <para>TE_E_UNKNOWN_ELEMENT</para>
        /// <para>TE_E_UNKNOWN_VERSION</para>
        /// <para>TE_E_INVALID_TYPECLASSGUID</para>
        /// <para>TE_E_UNKNOWN_VALUE</para>
        /// <para>TE_E_UNKNOWN_DATATYPE_FLAGS</para>
        /// <para>TE_E_INVALID_ARRAYDEFINITION</para>
        /// <para>TE_E_MISSING_MEMBERNAME</para>
        /// <para>TE_E_UNSPECIFIED_SUBITEMTYPE</para>
        /// <para>TE_E_UNSPECIFIED_DEFAULTVALUE</para>
        /// <para>TE_E_UNSPECIFIED_ARRAYINFO</para>
        /// <para>TE_E_UNSPECIFIED_ARRAYELEMENTS</para>
        /// <para>TE_E_UNSPECIFIED_LOWERARRAYBOUND</para>
        /// <para>TE_E_UNSPECIFIED_UPPERARRAYBOUND</para>
        /// <para>TE_E_UNSPECIFIED_PROPERTYNAME</para>
        /// <para>TE_E_UNSPECIFIED_PROPERTYVALUE</para>
        /// <para>TE_E_UNSPECIFIED_HIDEGUID</para>
        /// <para>TE_E_UNSPECIFIED_ENUMVALUE</para>
        /// <para>TE_E_INVALID_ENUMDEFINITION</para>
        /// <para>TE_E_TYPEDEFINITION_NOT_CLOSED</para>
        /// <para>TE_E_SERIALIZATION_OUT_OF_MEMORY</para>
        /// </exception>
        public ITcType CreateTypeFromBinaryBuffer(byte[] pBuffer)
        {
            // A null buffer is passed with length 0, so the native side sees an empty input rather
            // than a stale length. For a 16-byte array the length passed is 16.
            var Length0 = (pBuffer == null) ? 0 : pBuffer.Length;
            using (var Handle0 = new SharedHandle())
            {
                // The byte array is marshalled for the duration of the call only; the native side
                // must not keep a pointer into it.
                var hr = Native.ITcTypeFactory_CreateTypeFromBinaryBuffer(GetHandle(), pBuffer, Length0, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcType(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates an opaque type using the factory&#39;s pre-configured type system
        /// </summary>
        /// <param name="Name">[in] Name of the type</param>
        /// <param name="BitSizeX86">[in] Bit size of the type in a 32-bit environment</param>
        /// <param name="BitSizeX64">[in] Bit size of the type in a 64-bit environment</param>
        /// <param name="pProps">[in] Properties of the type</param>
        /// <param name="pHides">[in] Hide guids of the type</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcType" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_INVALID_NAME</para>
        /// <para>TE_E_INVALID_SIZE</para>
        /// <para>TE_E_INVALID_INTERFACE</para>
        /// <para>TE_E_UNDEFINED_GUID</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// <para>TE_E_INVALID_DATAREF</para>
        /// </exception>
        public ITcType CreateOpaqueType(string Name, long BitSizeX86, long BitSizeX64, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (var Handle0 = new SharedHandle())
            {
                // Name is sent as an empty string when null. Optional collections left null go
                // across as IntPtr.Zero, meaning no properties or hide guids.
                var hr = Native.ITcTypeFactory_CreateOpaqueType(GetHandle(), Name ?? "", BitSizeX86, BitSizeX64, pProps != null ? ((HandleOwner)pProps).GetHandle() : IntPtr.Zero, pHides != null ? ((HandleOwner)pHides).GetHandle() : IntPtr.Zero, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcType(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates an atomic type using the factory&#39;s pre-configured type system
        /// </summary>
        /// <param name="Name">[in] Name of the type</param>
        /// <param name="BitSizeX86">[in] Bit size of the type in a 32-bit environment</param>
        /// <param name="BitSizeX64">[in] Bit size of the type in a 64-bit environment</param>
        /// <param name="Flags">[in] Type flags</param>
        /// <param name="pProps">[in] Properties of the type</param>
        /// <param name="pHides">[in] Hide guids of the type</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcType" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_INVALID_NAME</para>
        /// <para>TE_E_INVALID_SIZE</para>
        /// <para>TE_E_INVALID_FLAGS</para>
        /// <para>TE_E_INVALID_INTERFACE</para>
        /// <para>TE_E_UNDEFINED_GUID</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// <para>TE_E_INVALID_DATAREF</para>
        /// </exception>
        public ITcType CreateAtomicType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (var Handle0 = new SharedHandle())
            {
                // Same argument rules as CreateOpaqueType; Flags is passed through unchanged.
                var hr = Native.ITcTypeFactory_CreateAtomicType(GetHandle(), Name ?? "", BitSizeX86, BitSizeX64, Flags, pProps != null ? ((HandleOwner)pProps).GetHandle() : IntPtr.Zero, pHides != null ? ((HandleOwner)pHides).GetHandle() : IntPtr.Zero, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcType(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates an enum type using the factory&#39;s pre-configured type system
        /// </summary>
        /// <param name="Name">[in] Name of the type</param>
        /// <param name="BitSizeX86">[in] Bit size of the type in a 32-bit environment</param>
        /// <param name="BitSizeX64">[in] Bit size of the type in a 64-bit environment</param>
        /// <param name="Flags">[in] Type flags</param>
        /// <param name="pBaseType">[in] Type reference of the enum&#39;s base type</param>
        /// <param name="pEnumInfos">[in] The enum&#39;s member values</param>
        /// <param name="pProps">[in] Properties of the type</param>
        /// <param name="pHides">[in] Hide guids of the type</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcType" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_INVALID_NAME</para>
        /// <para>TE_E_INVALID_SIZE</para>
        /// <para>TE_E_INVALID_FLAGS</para>
        /// <para>TE_E_INVALID_INTERFACE</para>
        /// <para>TE_E_UNDEFINED_GUID</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// <para>TE_E_INVALID_DATAREF</para>
        /// </exception>
        public ITcType CreateEnumType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcTypeRef pBaseType, ITcEnumInfoCollection pEnumInfos, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (var Handle0 = new SharedHandle())
            {
                // Base type and enum infos are required by the type but are not checked here; null
                // values go across as IntPtr.Zero and any rejection comes back as an HRESULT.
                var hr = Native.ITcTypeFactory_CreateEnumType(GetHandle(), Name ?? "", BitSizeX86, BitSizeX64, Flags, pBaseType != null ? ((HandleOwner)pBaseType).GetHandle() : IntPtr.Zero, pEnumInfos != null ? ((HandleOwner)pEnumInfos).GetHandle() : IntPtr.Zero, pProps != null ? ((HandleOwner)pProps).GetHandle() : IntPtr.Zero, pHides != null ? ((HandleOwner)pHides).GetHandle() : IntPtr.Zero, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcType(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates an alias type using the factory&#39;s pre-configured type system
        /// </summary>
        /// <param name="Name">[in] Name of the type</param>
        /// <param name="BitSizeX86">[in] Bit size of the type in a 32-bit environment</param>
        /// <param name="BitSizeX64">[in] Bit size of the type in a 64-bit environment</param>
        /// <param name="Flags">[in] Type flags</param>
        /// <param name="pBaseType">[in] Reference of the aliased base type</param>
        /// <param name="pProps">[in] Properties of the type</param>
        /// <param name="pHides">[in] Hide guids of the type</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcType" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_INVALID_NAME</para>
        /// <para>TE_E_INVALID_SIZE</para>
        /// <para>TE_E_INVALID_FLAGS</para>
        /// <para>TE_E_INVALID_INTERFACE</para>
        /// <para>TE_E_UNDEFINED_GUID</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// <para>TE_E_INVALID_DATAREF</para>
        /// </exception>
        public ITcType CreateAliasType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcTypeRef pBaseType, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (var Handle0 = new SharedHandle())
            {
                // Null base type is passed as IntPtr.Zero, and its validation is left to the
                // native side.
                var hr = Native.ITcTypeFactory_CreateAliasType(GetHandle(), Name ?? "", BitSizeX86, BitSizeX64, Flags, pBaseType != null ? ((HandleOwner)pBaseType).GetHandle() : IntPtr.Zero, pProps != null ? ((HandleOwner)pProps).GetHandle() : IntPtr.Zero, pHides != null ? ((HandleOwner)pHides).GetHandle() : IntPtr.Zero, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcType(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates an array type based on a reference to a base type and a collection of array dimensions
        /// </summary>
        /// <param name="pBaseType">[in] The base type of the array</param>
        /// <param name="pArrayInfos">[in] The collection of array dimensions</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcType" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_INVALID_NAME</para>
        /// <para>TE_E_INVALID_SIZE</para>
        /// <para>TE_E_INVALID_FLAGS</para>
        /// <para>TE_E_INVALID_INTERFACE</para>
        /// <para>TE_E_UNDEFINED_GUID</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// <para>TE_E_INVALID_DATAREF</para>
        /// </exception>
        public ITcType CreateArrayType(ITcTypeRef pBaseType, ITcArrayInfoCollection pArrayInfos)
        {
            using (var Handle0 = new SharedHandle())
            {
                // This overload takes no name, size or flags; the native side derives them from
                // the base type and the dimensions.
                var hr = Native.ITcTypeFactory_CreateArrayType(GetHandle(), pBaseType != null ? ((HandleOwner)pBaseType).GetHandle() : IntPtr.Zero, pArrayInfos != null ? ((HandleOwner)pArrayInfos).GetHandle() : IntPtr.Zero, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcType(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates an array type based on a reference to a base type and a collection of array dimensions
        /// </summary>
        /// <param name="Name">[in] Name of the type</param>
        /// <param name="BitSizeX86">[in] Bit size of the type in a 32-bit environment</param>
        /// <param name="BitSizeX64">[in] Bit size of the type in a 64-bit environment</param>
        /// <param name="Flags">[in] Type flags</param>
        /// <param name="pBaseType">[in] The base type of the array</param>
        /// <param name="pArrayInfos">[in] The collection of array dimensions</param>
        /// <param name="pProps">[in] Properties of the type</param>
        /// <param name="pHides">[in] Hide guids of the type</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcType" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_INVALID_NAME</para>
        /// <para>TE_E_INVALID_SIZE</para>
        /// <para>TE_E_INVALID_FLAGS</para>
        /// <para>TE_E_INVALID_INTERFACE</para>
        /// <para>TE_E_UNDEFINED_GUID</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// <para>TE_E_INVALID_DATAREF</para>
        /// </exception>
        public ITcType CreateCustomArrayType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcTypeRef pBaseType, ITcArrayInfoCollection pArrayInfos, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (var Handle0 = new SharedHandle())
            {
                // Unlike CreateArrayType, name, sizes and flags come from the caller.
                var hr = Native.ITcTypeFactory_CreateCustomArrayType(GetHandle(), Name ?? "", BitSizeX86, BitSizeX64, Flags, pBaseType != null ? ((HandleOwner)pBaseType).GetHandle() : IntPtr.Zero, pArrayInfos != null ? ((HandleOwner)pArrayInfos).GetHandle() : IntPtr.Zero, pProps != null ? ((HandleOwner)pProps).GetHandle() : IntPtr.Zero, pHides != null ? ((HandleOwner)pHides).GetHandle() : IntPtr.Zero, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcType(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates a struct type using the factory&#39;s pre-configured type system
        /// </summary>
        /// <param name="Name">[in] Name of the type</param>
        /// <param name="BitSizeX86">[in] Bit size of the type in a 32-bit environment</param>
        /// <param name="BitSizeX64">[in] Bit size of the type in a 64-bit environment</param>
        /// <param name="Flags">[in] Type flags</param>
        /// <param name="pSubItemInfos">[in] Subitems of the struct type</param>
        /// <param name="pProps">[in] Properties of the type</param>
        /// <param name="pHides">[in] Hide guids of the type</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcType" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_INVALID_NAME</para>
        /// <para>TE_E_INVALID_SIZE</para>
        /// <para>TE_E_INVALID_FLAGS</para>
        /// <para>TE_E_INVALID_INTERFACE</para>
        /// <para>TE_E_UNDEFINED_GUID</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// <para>TE_E_INVALID_DATAREF</para>
        /// </exception>
        public ITcType CreateStructType(string Name, long BitSizeX86, long BitSizeX64, TcTypeFlags Flags, ITcSubItemCollection pSubItemInfos, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (var Handle0 = new SharedHandle())
            {
                // The caller supplies both bit sizes explicitly, and they are not checked against
                // the subitems here.
                var hr = Native.ITcTypeFactory_CreateStructType(GetHandle(), Name ?? "", BitSizeX86, BitSizeX64, Flags, pSubItemInfos != null ? ((HandleOwner)pSubItemInfos).GetHandle() : IntPtr.Zero, pProps != null ? ((HandleOwner)pProps).GetHandle() : IntPtr.Zero, pHides != null ? ((HandleOwner)pHides).GetHandle() : IntPtr.Zero, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcType(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates an aligned struct type using the factory&#39;s pre-configured type system
        /// </summary>
        /// <param name="Name">[in] Name of the type</param>
        /// <param name="Flags">[in] Type flags</param>
        /// <param name="pSubItemInfos">[in] Subitems of the struct type</param>
        /// <param name="pProps">[in] Properties of the type</param>
        /// <param name="pHides">[in] Hide guids of the type</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcType" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_INVALID_NAME</para>
        /// <para>TE_E_INVALID_SIZE</para>
        /// <para>TE_E_INVALID_FLAGS</para>
        /// <para>TE_E_INVALID_INTERFACE</para>
        /// <para>TE_E_UNDEFINED_GUID</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// <para>TE_E_INVALID_DATAREF</para>
        /// </exception>
        public ITcType CreateAlignedStructType(string Name, TcTypeFlags Flags, ITcSubItemCollection pSubItemInfos, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (var Handle0 = new SharedHandle())
            {
                // No sizes are passed; the native side derives them from the subitems.
                var hr = Native.ITcTypeFactory_CreateAlignedStructType(GetHandle(), Name ?? "", Flags, pSubItemInfos != null ? ((HandleOwner)pSubItemInfos).GetHandle() : IntPtr.Zero, pProps != null ? ((HandleOwner)pProps).GetHandle() : IntPtr.Zero, pHides != null ? ((HandleOwner)pHides).GetHandle() : IntPtr.Zero, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcType(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates a packed struct type using the factory&#39;s pre-configured type system
        /// </summary>
        /// <param name="Name">[in] Name of the type</param>
        /// <param name="PackMode">[in] Pack mode (1, 2, 4, or 8)</param>
        /// <param name="Flags">[in] Type flags</param>
        /// <param name="pSubItemInfos">[in] Subitems of the struct type</param>
        /// <param name="pProps">[in] Properties of the type</param>
        /// <param name="pHides">[in] Hide guids of the type</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcType" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_INVALID_NAME</para>
        /// <para>TE_E_INVALID_SIZE</para>
        /// <para>TE_E_INVALID_FLAGS</para>
        /// <para>TE_E_INVALID_INTERFACE</para>
        /// <para>TE_E_UNDEFINED_GUID</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// <para>TE_E_INVALID_DATAREF</para>
        /// </exception>
        public ITcType CreatePackedStructType(string Name, uint PackMode = 8, TcTypeFlags Flags = TcTypeFlags.TC_TYPE_FLAG_UNDEFINED, ITcSubItemCollection pSubItemInfos = null, ITcPropertyCollection pProps = null, ITcGuidCollection pHides = null)
        {
            using (var Handle0 = new SharedHandle())
            {
                // PackMode is passed through unchecked; the defaults make every argument except
                // Name optional, so a call with only a name creates a struct with no subitems,
                // which may still be rejected natively.
                var hr = Native.ITcTypeFactory_CreatePackedStructType(GetHandle(), Name ?? "", PackMode, Flags, pSubItemInfos != null ? ((HandleOwner)pSubItemInfos).GetHandle() : IntPtr.Zero, pProps != null ? ((HandleOwner)pProps).GetHandle() : IntPtr.Zero, pHides != null ? ((HandleOwner)pHides).GetHandle() : IntPtr.Zero, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcType(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates an empty type description
        /// </summary>
        /// <param name="Cat">[in] Type category</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcTypeDesc" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_UNSPECIFIED_TYPECATEGORY</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// </exception>
        public ITcTypeDesc CreateTypeDesc(TcTypeCategory Cat)
        {
            using (var Handle0 = new SharedHandle())
            {
                // Returns an empty description to be filled and then passed to CreateTypeFromDesc.
                var hr = Native.ITcTypeFactory_CreateTypeDesc(GetHandle(), Cat, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcTypeDesc(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Deserializes type information from ADS symbol information
        /// </summary>
        /// <param name="pStream">[in] A pointer to memory containing ADS symbol information</param>
        /// <param name="Version">[in] The version of the ADS symbol information</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcTypeCollection" /> representing the created types.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_UNSPECIFIED_TYPE</para>
        /// <para>TE_E_TYPEREF_NOT_FOUND</para>
        /// <para>TE_E_SPECIALTYPEREF_NOT_FOUND</para>
        /// <para>TE_E_UNSUPPORTED_BASETYPE</para>
        /// <para>TE_E_UNSPECIFIED_BASETYPE</para>
        /// <para>TE_E_UNSPECIFIED_NAME</para>
        /// <para>TE_E_UNSPECIFIED_SIZE</para>
        /// <para>TE_E_UNSPECIFIED_ENUMINFO</para>
        /// <para>TE_E_SERIALIZATION</para>
        /// <para>TE_E_UNKNOWN_ATTRIBUTE</para>
        /// <para>TE_E_UNKNOWN_ELEMENT</para>
        /// <para>TE_E_UNKNOWN_VERSION</para>
        /// <para>TE_E_INVALID_TYPECLASSGUID</para>
        /// <para>TE_E_UNKNOWN_VALUE</para>
        /// <para>TE_E_UNKNOWN_DATATYPE_FLAGS</para>
        /// <para>TE_E_INVALID_ARRAYDEFINITION</para>
        /// <para>TE_E_MISSING_MEMBERNAME</para>
        /// <para>TE_E_UNSPECIFIED_SUBITEMTYPE</para>
        /// <para>TE_E_UNSPECIFIED_DEFAULTVALUE</para>
        /// <para>TE_E_UNSPECIFIED_ARRAYINFO</para>
        /// <para>TE_E_UNSPECIFIED_ARRAYELEMENTS</para>
        /// <para>TE_E_UNSPECIFIED_LOWERARRAYBOUND</para>
        /// <para>TE_E_UNSPECIFIED_UPPERARRAYBOUND</para>
        /// <para>TE_E_UNSPECIFIED_PROPERTYNAME</para>
        /// <para>TE_E_UNSPECIFIED_PROPERTYVALUE</para>
        /// <para>TE_E_UNSPECIFIED_HIDEGUID</para>
        /// <para>TE_E_UNSPECIFIED_ENUMVALUE</para>
        /// <para>TE_E_INVALID_ENUMDEFINITION</para>
        /// <para>TE_E_TYPEDEFINITION_NOT_CLOSED</para>
        /// <para>TE_E_SERIALIZATION_OUT_OF_MEMORY</para>
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_DUPLICATE_NAME</para>
        /// <para>TE_E_INVALID_NAME</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// </exception>
        public ITcTypeCollection CreateTypesFromAdsSymbolInfo(byte[] pStream, TcSymbolHdrVer Version)
        {
            // The whole array is treated as symbol data: length 0 for null, otherwise its full
            // length, with no offset.
            var Length0 = (pStream == null) ? 0 : pStream.Length;
            using (var Handle0 = new SharedHandle())
            {
                // A single call may produce many types, so the result is wrapped as a collection.
                var hr = Native.ITcTypeFactory_CreateTypesFromAdsSymbolInfo(GetHandle(), pStream, Length0, Version, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcTypeCollection(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates a string type using the factory&#39;s pre-configured type system
        /// </summary>
        /// <param name="nCharacters">[in] The maximum number of characters the string type is capable of holding. Is expected to be 80, 255, or 511.</param>
        /// <param name="CharByteSize">[in] The size of a character in bytes. Default: 1</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcType" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_INVALID_SIZE</para>
        /// <para>TE_E_INVALID_INTERFACE</para>
        /// <para>TE_E_UNDEFINED_GUID</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// <para>TE_E_INVALID_DATAREF</para>
        /// </exception>
        public ITcType CreateStringType(long nCharacters, long CharByteSize = 1)
        {
            using (var Handle0 = new SharedHandle())
            {
                // Both counts go through unchanged. With the defaults, an 80-character string has
                // CharByteSize 1.
                var hr = Native.ITcTypeFactory_CreateStringType(GetHandle(), nCharacters, CharByteSize, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcType(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates a pointer type using the factory&#39;s pre-configured type system
        /// </summary>
        /// <param name="Lvl">[in] Pointer depth</param>
        /// <param name="Flags">[in] Const state</param>
        /// <param name="pRefType">[in] The underlying base type the pointer points to</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcType" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_INVALID_INTERFACE</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// </exception>
        public ITcType CreatePointerType(int Lvl, TcConstFlags Flags, ITcTypeRef pRefType)
        {
            using (var Handle0 = new SharedHandle())
            {
                // Lvl is the pointer depth; for a pointer to a pointer it is 2. A null target type
                // is passed as IntPtr.Zero.
                var hr = Native.ITcTypeFactory_CreatePointerType(GetHandle(), Lvl, Flags, pRefType != null ? ((HandleOwner)pRefType).GetHandle() : IntPtr.Zero, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcType(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates a reference type using the factory&#39;s pre-configured type system
        /// </summary>
        /// <param name="IsConst">[in] If true, the reference type is const</param>
        /// <param name="pRefType">[in] The underlying base type the reference points to</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcType" /> representing the created type.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_INVALID_INTERFACE</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// </exception>
        public ITcType CreateReferenceType(bool IsConst, ITcTypeRef pRefType)
        {
            using (var Handle0 = new SharedHandle())
            {
                // The const state is a plain bool here, while pointers take TcConstFlags.
                var hr = Native.ITcTypeFactory_CreateReferenceType(GetHandle(), IsConst, pRefType != null ? ((HandleOwner)pRefType).GetHandle() : IntPtr.Zero, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcType(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates a type reference from a type name
        /// </summary>
        /// <param name="name">[in] Type name (may be fully qualified with namespaces)</param>
        /// <param name="IsReference">[in] If true, the type is a reference type</param>
        /// <param name="PtrDepth">[in] Pointer depth</param>
        /// <param name="Flags">[in] Const info</param>
        /// <param name="pProps">[in] Any custom properties of the type</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcTypeRef" /> representing the created type reference.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_REFTYPENOTFOUND</para>
        /// <para>TE_E_INVALID_NAME</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// <para>TE_E_INVALID_TYPEREFDEFINITION</para>
        /// </exception>
        public ITcTypeRef CreateTypeRefByName(string name, bool IsReference = false, int PtrDepth = 0, TcConstFlags Flags = TcConstFlags.TC_CONST_FLAG_UNDEFINED, ITcPropertyCollection pProps = null)
        {
            using (var Handle0 = new SharedHandle())
            {
                // A null name becomes an empty string. The defaults describe a plain value
                // reference: not a reference, depth 0, no const flags.
                var hr = Native.ITcTypeFactory_CreateTypeRefByName(GetHandle(), name ?? "", IsReference, PtrDepth, Flags, pProps != null ? ((HandleOwner)pProps).GetHandle() : IntPtr.Zero, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcTypeRef(Handle0.Ptr) : null;
            }
        }

        /// <summary>
        /// Creates a type reference from a guid
        /// </summary>
        /// <param name="guid">[in] GUID of a type</param>
        /// <param name="IsReference">[in] If true, the type is a reference type</param>
        /// <param name="PointerDepth">[in] Pointer depth</param>
        /// <param name="Flags">[in] Const info</param>
        /// <param name="pProps">[in] Any custom properties of the type</param>
        /// <returns>A <see cref="Privalix.TwinCAT.TypeSystem.ITcTypeRef" /> representing the created type reference.</returns>
        /// <exception cref="System.Runtime.InteropServices.ExternalException"> may be thrown with the following HRESULTS:
        /// <para>TE_E_INVALID_ARGS</para>
        /// <para>TE_E_REFTYPENOTFOUND</para>
        /// <para>TE_E_INVALID_NAME</para>
        /// <para>TE_E_UNEXPECTED_ERROR</para>
        /// <para>TE_E_INVALID_TYPEREFDEFINITION</para>
        /// </exception>
        public ITcTypeRef CreateTypeRefByGuid(Guid guid, bool IsReference = false, int PointerDepth = 0, TcConstFlags Flags = TcConstFlags.TC_CONST_FLAG_UNDEFINED, ITcPropertyCollection pProps = null)
        {
            using (var Handle0 = new SharedHandle())
            {
                // Guid is a value type and cannot be null, so only the optional properties may be
                // left empty.
                var hr = Native.ITcTypeFactory_CreateTypeRefByGuid(GetHandle(), guid, IsReference, PointerDepth, Flags, pProps != null ? ((HandleOwner)pProps).GetHandle() : IntPtr.Zero, out Handle0.Ptr);
                if (hr != 0) { Marshal.ThrowExceptionForHR(hr); }
                return Handle0 ? new TcTypeRef(Handle0.Ptr) : null;
            }
        }
    }
}
