/*
 * Wraps six native object handles (module class, configuration, licence info, licence, TML
 * licence, group info) in managed classes that derive from HandleOwner and receive their pointer
 * through an internal constructor. Every member calls a static native function imported through
 * Native, passing GetHandle() first, and hands any nonzero HRESULT to Marshal.ThrowExceptionForHR.
 * Scalars and Guids return through out parameters, strings through a GetStringCallback that fills
 * a captured local, child objects as a SharedHandle pointer wrapped in a new object or turned into
 * null, and byte arrays through a size-then-fill pair of calls. No state is shared between
 * instances.
 */
using System;
using System.Runtime.InteropServices;
using static Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    ///  <para>ITcModuleClass [private] : [French.IDL]::{9d47b5c1-ac35-452a-8ed1-898c78da47ee}</para>
    /// </summary>
    /// <remarks>
    /// <para>Inheritance: <see cref="HandleOwner"/></para>
    /// </remarks>
    public class TcModuleClass : HandleOwner, Privalix.TwinCAT.TypeSystem.ITcModuleClass
    {
        /// <summary>
        /// The constructor is internal, so outside code never builds this wrapper itself; getters
        /// in this assembly create one from a pointer returned by a native call, and the pointer is
        /// handed straight to HandleOwner, which GetHandle() later reads.
        /// </summary>
        internal TcModuleClass(IntPtr h) : base(h)
        {
        }

        /// <summary>
        ///  <para>bool IsLocked</para>
        /// </summary>
        /// <remarks>
        /// <para>WHEN the TMI File is imported the Module/Device is locked for further changes.</para>
        /// </remarks>
        /// <value>
        /// <para>TRUE, if Module/Device is locked, else FALSE</para>
        /// </value>
        public bool IsLocked
        {
            get
            {
                // The native getter writes the flag into the out variable, and the flag is
                // returned only after the HRESULT has been checked.
                int hresult = ITcModuleClass_get_IsLocked(GetHandle(), out bool pLock);
                // Any nonzero code enters this branch, but ThrowExceptionForHR throws only for
                // failure codes, which are negative; a success code such as 1 falls through, and
                // the value already written to pLock is returned as if the call had returned 0.
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pLock;
            }
            set
            {
                // The new flag goes to the native object unchanged; when the native side rejects
                // it, the failure HRESULT becomes an exception and nothing is cached on the
                // managed side.
                int hresult = ITcModuleClass_put_IsLocked(GetHandle(), value);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>Guid Hash</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcModuleClass.Hash"></see>: GUID of the Module/Device.</para>
        /// </remarks>
        public Guid Hash
        {
            get
            {
                // The Guid is a value type filled through the out parameter, so the caller always
                // gets a copy and never a reference into native memory.
                int hresult = ITcModuleClass_get_Hash(GetHandle(), out Guid pHash);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pHash;
            }
            set
            {
                // The Guid is passed by value, and a failure from the native side surfaces as an
                // exception raised by the check below.
                int hresult = ITcModuleClass_put_Hash(GetHandle(), value);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>string GeneratedBy</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcModuleClass.GeneratedBy"></see>: </para>
        /// </remarks>
        public string GeneratedBy
        {
            get
            {
                // The empty string is the default result: if the native getter returns success
                // without ever invoking the callback, the property yields "" rather than null.
                string __pStr__ = "";
                // The native getter does not return the text directly; it calls this delegate with
                // the string, and the lambda copies it into the captured local that the property
                // returns afterwards.
                GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
                {
                    // If the native side invokes the callback more than once, each call overwrites
                    // the local, so only the last string delivered is returned.
                    __pStr__ = Str;
                    // The lambda always reports 0 to the native caller, whatever text it receives.
                    return 0;
                });

                // IntPtr.Zero is passed as the context argument because the lambda ignores Ctx and
                // reaches its local through the closure instead.
                int hresult = ITcModuleClass_get_GeneratedBy(GetHandle(), GetStringCallback, IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                // The text read from the callback is returned only after the HRESULT check, so a
                // failing call throws instead of returning a partly filled value.
                return __pStr__;
            }
            set
            {
                // The string setter passes the managed string directly, with no null-to-empty
                // conversion such as ExportTmc performs.
                int hresult = ITcModuleClass_put_GeneratedBy(GetHandle(), value);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>ITcVendor Vendor</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcModuleClass.Vendor"></see>: Vendor object which defnies the vendor of this Module/Device</para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcVendor Vendor
        {
            get
            {
                // The SharedHandle is disposed when the using block ends, which happens after the
                // new TcVendor has been constructed from its Ptr, since the return expression runs
                // inside the block.
                using (SharedHandle ppVendor = new SharedHandle())
                {
                    // Ptr is passed as an out argument, which C# allows only for a variable or a
                    // field, so Ptr is a field that the native call writes the vendor pointer
                    // into.
                    int hresult = ITcModuleClass_get_Vendor(GetHandle(), out ppVendor.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // The SharedHandle is evaluated as a condition; when it tests false the getter
                    // returns null instead of a wrapper, so callers of Vendor must handle a null
                    // result.
                    return (ppVendor) ? new TcVendor(ppVendor.Ptr) : null;
                }
            }
        }

        /// <summary>
        ///  <para>ITcGuidCollection TypeGuids</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcModuleClass.TypeGuids"></see>: Identifier collection for the Module/Device type</para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcGuidCollection TypeGuids
        {
            get
            {
                // Same pointer-out pattern as Vendor: the collection pointer is received into a
                // SharedHandle that lives only for the duration of this getter.
                using (SharedHandle ppCol = new SharedHandle())
                {
                    // On failure ThrowExceptionForHR throws inside the using block, so the
                    // SharedHandle is still disposed and no TcGuidCollection is built.
                    int hresult = ITcModuleClass_get_TypeGuids(GetHandle(), out ppCol.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // Each read creates a new TcGuidCollection around the returned pointer, so two
                    // reads of TypeGuids give two distinct wrapper objects and reference equality
                    // between them says nothing.
                    return (ppCol) ? new TcGuidCollection(ppCol.Ptr) : null;
                }
            }
            set
            {
                // The value is cast to HandleOwner to reach its native handle, so an
                // ITcGuidCollection implemented by any class not derived from HandleOwner throws
                // InvalidCastException here; null is sent as IntPtr.Zero.
                int hresult = ITcModuleClass_put_TypeGuids(GetHandle(), value != null ? ((HandleOwner)value).GetHandle() : IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>ITcLicenceCollection Licences</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcModuleClass.Licences"></see>: Licences</para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcLicenceCollection Licences
        {
            get
            {
                using (SharedHandle ppCol = new SharedHandle())
                {
                    // The licence collection is read-only on this class: only a getter exists, and
                    // no put function is called for it.
                    int hresult = ITcModuleClass_get_Licences(GetHandle(), out ppCol.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // A SharedHandle that tests false yields null, otherwise a fresh
                    // TcLicenceCollection wraps the pointer.
                    return (ppCol) ? new TcLicenceCollection(ppCol.Ptr) : null;
                }
            }
        }

        /// <summary>
        ///  <para>ITcGroupCollection Groups</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcModuleClass.Groups"></see>: Group object collection</para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcGroupCollection Groups
        {
            get
            {
                using (SharedHandle ppCol = new SharedHandle())
                {
                    // The groups pointer comes back through the out field, and its validity is
                    // judged only by the SharedHandle test below, not by the HRESULT alone.
                    int hresult = ITcModuleClass_get_Groups(GetHandle(), out ppCol.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // Returns null when the handle tests false, so an empty result and a missing
                    // collection are told apart only by the caller checking for null.
                    return (ppCol) ? new TcGroupCollection(ppCol.Ptr) : null;
                }
            }
        }

        /// <summary>
        ///  <para>ITcGuidCollection ModuleGuids</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcModuleClass.ModuleGuids"></see>: Module static dependencies. This is a logical relationship between modules e.g. to establish a link between base IO module and IO task module.</para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcGuidCollection ModuleGuids
        {
            get
            {
                using (SharedHandle ppCol = new SharedHandle())
                {
                    // ModuleGuids uses the same ITcGuidCollection type as TypeGuids but a separate
                    // native getter, so the two properties reach different collections.
                    int hresult = ITcModuleClass_get_ModuleGuids(GetHandle(), out ppCol.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // A new TcGuidCollection is created per read, so changes made through one
                    // returned wrapper are seen through another only if both wrap the same native
                    // object.
                    return (ppCol) ? new TcGuidCollection(ppCol.Ptr) : null;
                }
            }
            set
            {
                // Passing null clears the collection reference on the native side by sending
                // IntPtr.Zero; a non-null value must derive from HandleOwner or the cast throws.
                int hresult = ITcModuleClass_put_ModuleGuids(GetHandle(), value != null ? ((HandleOwner)value).GetHandle() : IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>ITcConfigurationCollection Configurations</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcModuleClass.Configurations"></see>: Configurations</para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcConfigurationCollection Configurations
        {
            get
            {
                using (SharedHandle ppCol = new SharedHandle())
                {
                    // Configurations comes back as a collection pointer, and each element type in
                    // it is the TcConfiguration wrapper declared further down.
                    int hresult = ITcModuleClass_get_Configurations(GetHandle(), out ppCol.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // When the native call succeeds but the handle tests false, the property
                    // yields null instead of throwing.
                    return (ppCol) ? new TcConfigurationCollection(ppCol.Ptr) : null;
                }
            }
        }

        /// <summary>
        ///  <para>ITcTypeSystemEx TypeSystem</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcModuleClass.TypeSystem"></see>: Access to the embedded TypeSystem. Adding Types or Enums from an external type library to the module class is supported. Another manipulation of the embedded type system ist not supported.</para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcTypeSystemEx TypeSystem
        {
            get
            {
                using (SharedHandle ppTypeSystem = new SharedHandle())
                {
                    // The embedded type system is reached through the same pointer-out call, and
                    // the result is typed as the extended interface ITcTypeSystemEx.
                    int hresult = ITcModuleClass_get_TypeSystem(GetHandle(), out ppTypeSystem.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // A new TcTypeSystemEx wraps the pointer on every read; no wrapper is cached
                    // in this object.
                    return (ppTypeSystem) ? new TcTypeSystemEx(ppTypeSystem.Ptr) : null;
                }
            }
        }

        /// <summary>
        ///  <para>ITcModuleClassManager ModuleManager</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcModuleClass.ModuleManager"></see>: Backreference to the Module manager</para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcModuleClassManager ModuleManager
        {
            get
            {
                using (SharedHandle ppManager = new SharedHandle())
                {
                    // Reading the module manager through this getter creates a fresh
                    // TcModuleClassManager wrapper each time rather than handing back whichever
                    // object produced this module class.
                    int hresult = ITcModuleClass_get_ModuleManager(GetHandle(), out ppManager.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // The back-reference can be null when the handle tests false, so code walking
                    // from a module class to its manager must check the result.
                    return (ppManager) ? new TcModuleClassManager(ppManager.Ptr) : null;
                }
            }
        }

        /// <summary>
        ///  <para>string Comment</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcModuleClass.Comment"></see>: As known from the TMC Editor</para>
        /// </remarks>
        public string Comment
        {
            get
            {
                // Starts empty so that a successful call with no callback leaves Comment as ""
                // rather than null.
                string __pComment__ = "";
                // The callback captures the local and stores the delivered comment; it always
                // answers 0 to the native caller.
                GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
                {
                    __pComment__ = Str;
                    return 0;
                });

                // No context value is needed because the lambda reaches its local through the
                // closure, so IntPtr.Zero is passed.
                int hresult = ITcModuleClass_get_Comment(GetHandle(), GetStringCallback, IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                // The comment is returned only after a failing HRESULT has had the chance to
                // throw.
                return __pComment__;
            }
            set
            {
                // The comment string is forwarded as given; failure from the native setter
                // surfaces as an exception.
                int hresult = ITcModuleClass_put_Comment(GetHandle(), value);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>string ToXmlString()</para>
        /// </summary>
        /// <remarks>
        /// <para>This method generates an Xml string of a type's content. This Xml string can be parsed at client side.</para>
        /// </remarks>
        /// <returns>
        /// <para>Xml string representing the complete type</para>
        /// </returns>
        public string ToXmlString()
        {
            // ToXmlString uses the callback pattern too, so the XML text is produced entirely on
            // the native side and only copied here.
            string __pStr__ = "";
            // The delegate runs during the native call and overwrites the local with the text it
            // receives; a second invocation would replace the first.
            GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
            {
                __pStr__ = Str;
                return 0;
            });

            // The context argument is IntPtr.Zero because the lambda does not read Ctx.
            int hresult = ITcModuleClass_ToXmlString(GetHandle(), GetStringCallback, IntPtr.Zero);
            if (hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);

            }
            // If the native side reported success without calling back, the result is the empty
            // string, not null.
            return __pStr__;
        }

        /// <summary>
        ///  <para>void ExportTmc(Privalix.TwinCAT.TypeSystem.TcTmcExportFlags Flags, string FilePath)</para>
        /// </summary>
        /// <remarks>
        /// <para>This method export the Module/Device description in an TMC file</para>
        /// </remarks>
        /// <param name="Flags">[In] <para><see cref="Privalix.TwinCAT.TypeSystem.TcTmcExportFlags"></see></para></param>
        /// <param name="FilePath">[In, <see langword="nullable"/>] <para>Full filename</para></param>
        public void ExportTmc(Privalix.TwinCAT.TypeSystem.TcTmcExportFlags Flags, string FilePath)
        {
            // A null FilePath is turned into "" before the call, so the native export always
            // receives a string; the flags are passed through unchanged.
            int hresult = ITcModuleClass_ExportTmc(GetHandle(), Flags, FilePath == null ? "" : FilePath);
            if (hresult != 0)
            {
                // An export that fails on the native side, for example because the path cannot be
                // written, is reported only through this exception, since the method returns
                // nothing.
                Marshal.ThrowExceptionForHR(hresult);

            }
        }

        /// <summary>
        ///  <para>string LibName</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcModuleClass.LibName"></see>: Library name</para>
        /// </remarks>
        public string LibName
        {
            get
            {
                // LibName defaults to "" when the callback is never invoked during a successful
                // call.
                string __pName__ = "";
                GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
                {
                    __pName__ = Str;
                    return 0;
                });

                // The library name arrives through the callback, and the context pointer is
                // unused, so IntPtr.Zero is passed.
                int hresult = ITcModuleClass_get_LibName(GetHandle(), GetStringCallback, IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return __pName__;
            }
            set
            {
                // The library name is handed to the native setter unchanged.
                int hresult = ITcModuleClass_put_LibName(GetHandle(), value);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>string LibVersion</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcModuleClass.LibVersion"></see>: Library version</para>
        /// </remarks>
        public string LibVersion
        {
            get
            {
                // LibVersion follows the same callback pattern; the version stays a string and no
                // parsing of it happens here.
                string __pVer__ = "";
                GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
                {
                    __pVer__ = Str;
                    return 0;
                });

                // The version text is copied into the captured local by the callback during this
                // call.
                int hresult = ITcModuleClass_get_LibVersion(GetHandle(), GetStringCallback, IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return __pVer__;
            }
            set
            {
                // Any string is forwarded; whether its format is accepted is decided on the native
                // side, and rejection comes back as an exception.
                int hresult = ITcModuleClass_put_LibVersion(GetHandle(), value);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>ITcFileEntryCollection LibFileDeps</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcModuleClass.LibFileDeps"></see>: Compiled library file dependencies</para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcFileEntryCollection LibFileDeps
        {
            get
            {
                // The file dependency collection is read-only here, with no setter calling a put
                // function.
                using (SharedHandle ppCol = new SharedHandle())
                {
                    int hresult = ITcModuleClass_get_LibFileDeps(GetHandle(), out ppCol.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // A new TcFileEntryCollection wraps the pointer, or null is returned when the
                    // SharedHandle tests false.
                    return (ppCol) ? new TcFileEntryCollection(ppCol.Ptr) : null;
                }
            }
        }

        /// <summary>
        ///  <para>ITcDependsOnCollection LibClassDeps</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcModuleClass.LibClassDeps"></see>: PLC library class dependencies</para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcDependsOnCollection LibClassDeps
        {
            get
            {
                // Class dependencies are read through their own native getter and typed as
                // ITcDependsOnCollection.
                using (SharedHandle ppCol = new SharedHandle())
                {
                    int hresult = ITcModuleClass_get_LibClassDeps(GetHandle(), out ppCol.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // Each read returns a new TcDependsOnCollection wrapper, or null when the
                    // handle tests false.
                    return (ppCol) ? new TcDependsOnCollection(ppCol.Ptr) : null;
                }
            }
        }
    }

    /// <summary>
    ///  <para>ITcConfiguration [private] : [French.IDL]::{68a702a6-202b-4f28-80c1-cc044fc1e7a2}</para>
    /// </summary>
    /// <remarks>
    /// <para>Inheritance: <see cref="HandleOwner"/></para>
    /// </remarks>
    public class TcConfiguration : HandleOwner, Privalix.TwinCAT.TypeSystem.ITcConfiguration
    {
        /// <summary>
        /// Internal like the other wrappers; a TcConfiguration is created here from a pointer, for
        /// instance by code that reads the Configurations collection.
        /// </summary>
        internal TcConfiguration(IntPtr h) : base(h)
        {
        }

        /// <summary>
        ///  <para>Privalix.TwinCAT.TypeSystem.ITcLangTxt Name</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="Privalix.TwinCAT.TypeSystem.TcConfiguration.Name"></see>: </para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt Name
        {
            get
            {
                using (SharedHandle ppName = new SharedHandle())
                {
                    // The name is a language-text object rather than a plain string, so it comes
                    // back as a pointer and is wrapped in TcLangTxt.
                    int hresult = ITcConfiguration_get_Name(GetHandle(), out ppName.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // A TcLangTxt is built only when the handle tests true; otherwise Name is
                    // null.
                    return (ppName) ? new TcLangTxt(ppName.Ptr) : null;
                }
            }
            set
            {
                // Setting Name to null sends IntPtr.Zero; any other value must derive from
                // HandleOwner, or the cast throws InvalidCastException before the native call.
                int hresult = ITcConfiguration_put_Name(GetHandle(), value != null ? ((HandleOwner)value).GetHandle() : IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>string Group</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcConfiguration.Group"></see>: </para>
        /// </remarks>
        public string Group
        {
            get
            {
                // Group is a plain string here, read through the callback, unlike Name, which is a
                // language-text object.
                string __pGrp__ = "";
                GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
                {
                    __pGrp__ = Str;
                    return 0;
                });

                // The group text is delivered to the lambda during this call, with IntPtr.Zero as
                // the unused context.
                int hresult = ITcConfiguration_get_Group(GetHandle(), GetStringCallback, IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return __pGrp__;
            }
            set
            {
                // The group string is forwarded unchanged to the native setter.
                int hresult = ITcConfiguration_put_Group(GetHandle(), value);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>Guid Id</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcConfiguration.Id"></see>: </para>
        /// </remarks>
        public Guid Id
        {
            get
            {
                // The identifier is copied out as a Guid value.
                int hresult = ITcConfiguration_get_Id(GetHandle(), out Guid pId);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pId;
            }
            set
            {
                // The Guid is passed by value to the native setter, and failure becomes an
                // exception.
                int hresult = ITcConfiguration_put_Id(GetHandle(), value);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>byte[] ImageData</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcConfiguration.ImageData"></see>: Optional image data e.g. JPG, GIF or BMP. If no image exist this property returns NULL.</para>
        /// </remarks>
        public System.Byte[] ImageData
        {
            get
            {
                // Starting at IntPtr.Zero lets the finally block free the pointer unconditionally,
                // because FreeHGlobal does nothing for IntPtr.Zero when an exception is thrown
                // before any allocation.
                IntPtr ppImage = IntPtr.Zero;
                try
                {
                    // pLength goes in as 0 and comes back from the first call holding the image
                    // length reported by the native side.
                    int pLength = 0;

                    // First pass: a zero buffer pointer is sent only to learn the length through
                    // the ref parameter; no data is copied yet.
                    int __hresult__ = ITcConfiguration_get_ImageData(GetHandle(), ppImage, ref pLength);
                    if (__hresult__ != 0)
                    {
                        Marshal.ThrowExceptionForHR(__hresult__);

                    }

                    // Allocates pLength times the size of an int, four bytes, so a reported length
                    // of 100 reserves 400 bytes, of which only the first 100 are later copied out.
                    ppImage = Marshal.AllocHGlobal(pLength * Marshal.SizeOf<int>(0));

                    // Second pass: the same call now gets the allocated buffer, fills it and may
                    // update pLength, which then sets the size of the returned array.
                    int hresult = ITcConfiguration_get_ImageData(GetHandle(), ppImage, ref pLength);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // With a length of 0 the result is an empty array, not null, since a
                    // zero-length array is created and nothing is copied.
                    var __output__ = new System.Byte[pLength];
                    // Copies exactly pLength bytes from unmanaged memory into the managed array.
                    Marshal.Copy(ppImage, __output__, 0, pLength);
                    return __output__;
                }
                finally
                {
                    // Runs on success and on every exception path, so the unmanaged buffer is
                    // released whether the first call, the second call or the copy fails.
                    Marshal.FreeHGlobal(ppImage);
                }

            }
            set
            {
                // A null value throws NullReferenceException from value.Length before the native
                // call; the array and its full length are sent in one call.
                int hresult = ITcConfiguration_put_ImageData(GetHandle(), value, value.Length);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>ITcStringCollection ModuleConfigurations</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcConfiguration.ModuleConfigurations"></see>: </para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcStringCollection ModuleConfigurations
        {
            get
            {
                using (SharedHandle ppCol = new SharedHandle())
                {
                    // The module configurations come back as a string collection pointer.
                    int hresult = ITcConfiguration_get_ModuleConfigurations(GetHandle(), out ppCol.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // Returns null when the SharedHandle tests false, otherwise a new
                    // TcStringCollection around the pointer.
                    return (ppCol) ? new TcStringCollection(ppCol.Ptr) : null;
                }
            }
        }

        /// <summary>
        ///  <para>Privalix.TwinCAT.TypeSystem.ITcPropertyCollection Properties</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="Privalix.TwinCAT.TypeSystem.TcConfiguration.Properties"></see>: 2nd level extension property collection</para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcPropertyCollection Properties
        {
            get
            {
                using (SharedHandle ppCol = new SharedHandle())
                {
                    // The extension property collection pointer is received through the out field
                    // and checked below.
                    int hresult = ITcConfiguration_get_Properties(GetHandle(), out ppCol.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // A new TcPropertyCollection wrapper is built on each read, or null is
                    // returned.
                    return (ppCol) ? new TcPropertyCollection(ppCol.Ptr) : null;
                }
            }
        }

        /// <summary>
        ///  <para>string ToXmlString()</para>
        /// </summary>
        /// <remarks>
        /// <para>This method generates an Xml string of a type's content. This Xml string can be parsed at client side.</para>
        /// </remarks>
        /// <returns>
        /// <para>Xml string representing the complete type</para>
        /// </returns>
        public string ToXmlString()
        {
            // The XML text is built on the native side and arrives through the callback, which
            // stores it here.
            string __pStr__ = "";
            GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
            {
                __pStr__ = Str;
                return 0;
            });

            // IntPtr.Zero is the context because the closure, not Ctx, carries the target local.
            int hresult = ITcConfiguration_ToXmlString(GetHandle(), GetStringCallback, IntPtr.Zero);
            if (hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);

            }
            // An empty string is returned when the call succeeds without invoking the callback.
            return __pStr__;
        }
    }

    /// <summary>
    ///  <para>ITcLicenceInfo [private] : [French.IDL]::{add90f84-0171-4b37-a995-94804af29f28}</para>
    /// </summary>
    /// <remarks>
    /// <para>Inheritance: <see cref="HandleOwner"/></para>
    /// </remarks>
    public class TcLicenceInfo : HandleOwner, Privalix.TwinCAT.TypeSystem.ITcLicenceInfo
    {
        /// <summary>
        /// All properties of TcLicenceInfo have getters only, so this wrapper reads a licence
        /// description but never changes it.
        /// </summary>
        internal TcLicenceInfo(IntPtr h) : base(h)
        {
        }

        /// <summary>
        ///  <para>uint NumInstances</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicenceInfo.NumInstances"></see>: </para>
        /// </remarks>
        public uint NumInstances
        {
            get
            {
                // The instance count is read as an unsigned 32-bit value through the out
                // parameter.
                int hresult = ITcLicenceInfo_get_NumInstances(GetHandle(), out uint pVal);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pVal;
            }
        }

        /// <summary>
        ///  <para>Guid LicenceId</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicenceInfo.LicenceId"></see>: </para>
        /// </remarks>
        public Guid LicenceId
        {
            get
            {
                // The licence Guid is copied out by value.
                int hresult = ITcLicenceInfo_get_LicenceId(GetHandle(), out Guid pId);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pId;
            }
        }

        /// <summary>
        ///  <para>string OrderNo</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicenceInfo.OrderNo"></see>: </para>
        /// </remarks>
        public string OrderNo
        {
            get
            {
                // OrderNo falls back to "" if no callback arrives during a successful call.
                string __pNo__ = "";
                GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
                {
                    __pNo__ = Str;
                    return 0;
                });

                // The order number is delivered through the callback with an unused zero context.
                int hresult = ITcLicenceInfo_get_OrderNo(GetHandle(), GetStringCallback, IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return __pNo__;
            }
        }

        /// <summary>
        ///  <para>string DisplayName</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicenceInfo.DisplayName"></see>: </para>
        /// </remarks>
        public string DisplayName
        {
            get
            {
                // DisplayName is read through the same callback pattern and defaults to "".
                string __pName__ = "";
                GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
                {
                    __pName__ = Str;
                    return 0;
                });

                // The lambda stores whatever display name the native getter hands it.
                int hresult = ITcLicenceInfo_get_DisplayName(GetHandle(), GetStringCallback, IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return __pName__;
            }
        }

        /// <summary>
        ///  <para>Privalix.TwinCAT.TypeSystem.ITcLangTxt Comment</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="Privalix.TwinCAT.TypeSystem.TcLicenceInfo.Comment"></see>: </para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt Comment
        {
            get
            {
                // The comment is a language-text object, so it comes back as a pointer rather than
                // through a string callback.
                using (SharedHandle ppComment = new SharedHandle())
                {
                    int hresult = ITcLicenceInfo_get_Comment(GetHandle(), out ppComment.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // A TcLangTxt wraps the pointer, or null is returned when the handle tests
                    // false.
                    return (ppComment) ? new TcLangTxt(ppComment.Ptr) : null;
                }
            }
        }

        /// <summary>
        ///  <para>byte[] ImageData</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicenceInfo.ImageData"></see>: </para>
        /// </remarks>
        public System.Byte[] ImageData
        {
            get
            {
                // Initialised to IntPtr.Zero so that freeing it in finally is harmless if the size
                // query throws.
                IntPtr ppImage = IntPtr.Zero;
                try
                {
                    int pLength = 0;

                    // The size query sends a zero buffer and reads the length back through
                    // pLength.
                    int __hresult__ = ITcLicenceInfo_get_ImageData(GetHandle(), ppImage, ref pLength);
                    if (__hresult__ != 0)
                    {
                        Marshal.ThrowExceptionForHR(__hresult__);

                    }

                    // Reserves four bytes per reported unit, for example 50 units give 200 bytes,
                    // while only pLength bytes are copied later.
                    ppImage = Marshal.AllocHGlobal(pLength * Marshal.SizeOf<int>(0));

                    // The fill call uses the buffer just allocated, and the pLength it leaves
                    // behind sizes the returned array.
                    int hresult = ITcLicenceInfo_get_ImageData(GetHandle(), ppImage, ref pLength);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    var __output__ = new System.Byte[pLength];
                    // Copies pLength bytes; a length of 0 gives an empty array.
                    Marshal.Copy(ppImage, __output__, 0, pLength);
                    return __output__;
                }
                finally
                {
                    // The buffer is released on every path out of the try block.
                    Marshal.FreeHGlobal(ppImage);
                }

            }
        }

        /// <summary>
        ///  <para>string SortOrder</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicenceInfo.SortOrder"></see>: </para>
        /// </remarks>
        public string SortOrder
        {
            get
            {
                // SortOrder is a string on this wrapper and defaults to "" when no callback
                // arrives.
                string __pOrder__ = "";
                GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
                {
                    __pOrder__ = Str;
                    return 0;
                });

                // The sort order text reaches the lambda during this call.
                int hresult = ITcLicenceInfo_get_SortOrder(GetHandle(), GetStringCallback, IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return __pOrder__;
            }
        }

        /// <summary>
        ///  <para>bool NoSelfGeneration</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicenceInfo.NoSelfGeneration"></see>: If set TRUE this licence is internal only and not suitable for self generation meaning this licences cannot be added to created devices.</para>
        /// </remarks>
        public bool NoSelfGeneration
        {
            get
            {
                // The flag is written through the out parameter and returned after the HRESULT
                // check.
                int hresult = ITcLicenceInfo_get_NoSelfGeneration(GetHandle(), out bool pFlag);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pFlag;
            }
        }

        /// <summary>
        ///  <para>uint Restriction</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicenceInfo.Restriction"></see>: </para>
        /// </remarks>
        public uint Restriction
        {
            get
            {
                // Restriction is returned as a raw unsigned value; no interpretation of it is done
                // here.
                int hresult = ITcLicenceInfo_get_Restriction(GetHandle(), out uint pVal);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pVal;
            }
        }

        /// <summary>
        ///  <para>uint GetNumLicenceInfos(Privalix.TwinCAT.TypeSystem.TcLicenceCategory Cat)</para>
        /// </summary>
        /// <param name="Cat">[In] <para><see cref="Privalix.TwinCAT.TypeSystem.TcLicenceCategory"></see></para></param>
        /// <returns>
        /// <para><see cref="uint"></see></para>
        /// </returns>
        public uint GetNumLicenceInfos(Privalix.TwinCAT.TypeSystem.TcLicenceCategory Cat)
        {
            // The category is passed through, and the native side writes the count for that
            // category into pNum.
            int hresult = ITcLicenceInfo_GetNumLicenceInfos(GetHandle(), Cat, out uint pNum);
            if (hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);

            }
            // The count is returned only if the HRESULT check did not throw.
            return pNum;
        }
    }

    /// <summary>
    ///  <para>ITcLicence [private] : [French.IDL]::{e3652cd0-ab3b-4284-8c8f-0ca0e8e13e30}</para>
    /// </summary>
    /// <remarks>
    /// <para>Inheritance: <see cref="HandleOwner"/></para>
    /// </remarks>
    public class TcLicence : HandleOwner, Privalix.TwinCAT.TypeSystem.ITcLicence
    {
        /// <summary>
        /// TcLicence mirrors TcLicenceInfo but adds setters and removal methods, so it is the
        /// wrapper through which a licence entry is changed.
        /// </summary>
        internal TcLicence(IntPtr h) : base(h)
        {
        }

        /// <summary>
        ///  <para>uint NumInstances</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicence.NumInstances"></see>: </para>
        /// </remarks>
        public uint NumInstances
        {
            get
            {
                // The instance count is read through the out parameter.
                int hresult = ITcLicence_get_NumInstances(GetHandle(), out uint pVal);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pVal;
            }
            set
            {
                // The new count is passed as an unsigned value, so negative numbers cannot reach
                // the native side from here.
                int hresult = ITcLicence_put_NumInstances(GetHandle(), value);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>Guid LicenceId</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicence.LicenceId"></see>: </para>
        /// </remarks>
        public Guid LicenceId
        {
            get
            {
                // The licence Guid is copied out by value.
                int hresult = ITcLicence_get_LicenceId(GetHandle(), out Guid pId);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pId;
            }
            set
            {
                // The Guid is sent by value, and a rejected value surfaces as an exception.
                int hresult = ITcLicence_put_LicenceId(GetHandle(), value);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>string OrderNo</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicence.OrderNo"></see>: </para>
        /// </remarks>
        public string OrderNo
        {
            get
            {
                // OrderNo starts empty so a successful call with no callback yields "".
                string __pNo__ = "";
                GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
                {
                    __pNo__ = Str;
                    return 0;
                });

                // The native getter delivers the order number through the callback, with
                // IntPtr.Zero as the unused context.
                int hresult = ITcLicence_get_OrderNo(GetHandle(), GetStringCallback, IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return __pNo__;
            }
            set
            {
                // The order number string is forwarded unchanged.
                int hresult = ITcLicence_put_OrderNo(GetHandle(), value);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>string DisplayName</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicence.DisplayName"></see>: </para>
        /// </remarks>
        public string DisplayName
        {
            get
            {
                // DisplayName falls back to "" when the callback never runs.
                string __pName__ = "";
                GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
                {
                    __pName__ = Str;
                    return 0;
                });

                // The display name arrives through the lambda during this call.
                int hresult = ITcLicence_get_DisplayName(GetHandle(), GetStringCallback, IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return __pName__;
            }
            set
            {
                // The display name is sent as given to the native setter.
                int hresult = ITcLicence_put_DisplayName(GetHandle(), value);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>Privalix.TwinCAT.TypeSystem.ITcLangTxt Comment</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="Privalix.TwinCAT.TypeSystem.TcLicence.Comment"></see>: </para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt Comment
        {
            get
            {
                using (SharedHandle ppComment = new SharedHandle())
                {
                    // The comment pointer is received into the SharedHandle's Ptr field.
                    int hresult = ITcLicence_get_Comment(GetHandle(), out ppComment.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // Returns a new TcLangTxt, or null when the handle tests false.
                    return (ppComment) ? new TcLangTxt(ppComment.Ptr) : null;
                }
            }
            set
            {
                // Null clears the comment by passing IntPtr.Zero; any non-null value must derive
                // from HandleOwner to supply its handle.
                int hresult = ITcLicence_put_Comment(GetHandle(), value != null ? ((HandleOwner)value).GetHandle() : IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>byte[] ImageData</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicence.ImageData"></see>: </para>
        /// </remarks>
        public System.Byte[] ImageData
        {
            get
            {
                // Starting at IntPtr.Zero keeps the finally block valid even when no buffer was
                // ever allocated.
                IntPtr ppImage = IntPtr.Zero;
                try
                {
                    int pLength = 0;

                    // First call: zero buffer, so only the length comes back in pLength.
                    int __hresult__ = ITcLicence_get_ImageData(GetHandle(), ppImage, ref pLength);
                    if (__hresult__ != 0)
                    {
                        Marshal.ThrowExceptionForHR(__hresult__);

                    }

                    // Allocation is pLength times four bytes, so a length of 10 reserves 40 bytes,
                    // more than the 10 that are copied.
                    ppImage = Marshal.AllocHGlobal(pLength * Marshal.SizeOf<int>(0));

                    // Second call fills the buffer and may rewrite pLength, which then decides the
                    // array size.
                    int hresult = ITcLicence_get_ImageData(GetHandle(), ppImage, ref pLength);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    var __output__ = new System.Byte[pLength];
                    // Exactly pLength bytes are copied, and a length of 0 returns an empty array.
                    Marshal.Copy(ppImage, __output__, 0, pLength);
                    return __output__;
                }
                finally
                {
                    // Frees the unmanaged buffer on success and on every exception path.
                    Marshal.FreeHGlobal(ppImage);
                }

            }
            set
            {
                // value.Length is evaluated before the call, so a null array throws
                // NullReferenceException and nothing reaches the native side.
                int hresult = ITcLicence_put_ImageData(GetHandle(), value, value.Length);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>string SortOrder</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicence.SortOrder"></see>: </para>
        /// </remarks>
        public string SortOrder
        {
            get
            {
                // SortOrder is a string here and defaults to "".
                string __pOrder__ = "";
                GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
                {
                    __pOrder__ = Str;
                    return 0;
                });

                // The sort order text is handed to the lambda during the call.
                int hresult = ITcLicence_get_SortOrder(GetHandle(), GetStringCallback, IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return __pOrder__;
            }
            set
            {
                // The sort order string is forwarded unchanged.
                int hresult = ITcLicence_put_SortOrder(GetHandle(), value);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>bool NoSelfGeneration</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicence.NoSelfGeneration"></see>: If set TRUE this licence is internal only and not suitable for self generation meaning this licences cannot be added to created devices.</para>
        /// </remarks>
        public bool NoSelfGeneration
        {
            get
            {
                // The flag comes back through the out parameter.
                int hresult = ITcLicence_get_NoSelfGeneration(GetHandle(), out bool pFlag);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pFlag;
            }
            set
            {
                // The flag is sent as given, and a rejection becomes an exception.
                int hresult = ITcLicence_put_NoSelfGeneration(GetHandle(), value);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>uint Restriction</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcLicence.Restriction"></see>: </para>
        /// </remarks>
        public uint Restriction
        {
            get
            {
                // The restriction value is read as an unsigned integer and returned unchanged.
                int hresult = ITcLicence_get_Restriction(GetHandle(), out uint pVal);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pVal;
            }
            set
            {
                // The value is sent unchanged; its meaning and accepted range are decided on the
                // native side.
                int hresult = ITcLicence_put_Restriction(GetHandle(), value);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
            }
        }

        /// <summary>
        ///  <para>uint GetNumLicenceInfos(Privalix.TwinCAT.TypeSystem.TcLicenceCategory Cat)</para>
        /// </summary>
        /// <param name="Cat">[In] <para><see cref="Privalix.TwinCAT.TypeSystem.TcLicenceCategory"></see></para></param>
        /// <returns>
        /// <para><see cref="uint"></see></para>
        /// </returns>
        public uint GetNumLicenceInfos(Privalix.TwinCAT.TypeSystem.TcLicenceCategory Cat)
        {
            // The category selects which count the native side writes into pNum.
            int hresult = ITcLicence_GetNumLicenceInfos(GetHandle(), Cat, out uint pNum);
            if (hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);

            }
            return pNum;
        }

        /// <summary>
        ///  <para>void RemoveLicenceInfo(Privalix.TwinCAT.TypeSystem.TcLicenceCategory Cat, uint Index)</para>
        /// </summary>
        /// <param name="Cat">[In] <para><see cref="Privalix.TwinCAT.TypeSystem.TcLicenceCategory"></see></para></param>
        /// <param name="Index">[In] <para><see cref="uint"></see></para></param>
        public void RemoveLicenceInfo(Privalix.TwinCAT.TypeSystem.TcLicenceCategory Cat, uint Index)
        {
            // Category and index go to the native side unchanged; this method does no range check
            // against GetNumLicenceInfos, so an unknown index is reported only through the
            // returned HRESULT.
            int hresult = ITcLicence_RemoveLicenceInfo(GetHandle(), Cat, Index);
            if (hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);

            }
        }

        /// <summary>
        ///  <para>void RemoveAllLicenceInfos(Privalix.TwinCAT.TypeSystem.TcLicenceCategory Cat)</para>
        /// </summary>
        /// <param name="Cat">[In] <para><see cref="Privalix.TwinCAT.TypeSystem.TcLicenceCategory"></see></para></param>
        public void RemoveAllLicenceInfos(Privalix.TwinCAT.TypeSystem.TcLicenceCategory Cat)
        {
            // Removes the entries of one category in a single native call rather than calling
            // RemoveLicenceInfo repeatedly.
            int hresult = ITcLicence_RemoveAllLicenceInfos(GetHandle(), Cat);
            if (hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);

            }
        }

        /// <summary>
        ///  <para>string ToXmlString()</para>
        /// </summary>
        /// <remarks>
        /// <para>This method generates an Xml string of a type's content. This Xml string can be parsed at client side.</para>
        /// </remarks>
        /// <returns>
        /// <para>Xml string representing the complete type</para>
        /// </returns>
        public string ToXmlString()
        {
            // The licence XML is produced natively and delivered through the callback into this
            // local.
            string __pStr__ = "";
            GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
            {
                __pStr__ = Str;
                return 0;
            });

            // The context argument is unused by the lambda, so IntPtr.Zero is passed.
            int hresult = ITcLicence_ToXmlString(GetHandle(), GetStringCallback, IntPtr.Zero);
            if (hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);

            }
            // Returns "" when the call succeeds without a callback.
            return __pStr__;
        }
    }

    /// <summary>
    ///  <para>ITcTmlLicence [private] : [French.IDL]::{651a39fd-edfd-4a3b-8eab-853635c3c943}</para>
    /// </summary>
    /// <remarks>
    /// <para>Inheritance: <see cref="HandleOwner"/></para>
    /// </remarks>
    public class TcTmlLicence : HandleOwner, Privalix.TwinCAT.TypeSystem.ITcTmlLicence
    {
        /// <summary>
        /// Every member of TcTmlLicence is read-only: there are getters and ToXmlString, but no
        /// setters.
        /// </summary>
        internal TcTmlLicence(IntPtr h) : base(h)
        {
        }

        /// <summary>
        ///  <para>Guid LicenceId</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcTmlLicence.LicenceId"></see>: </para>
        /// </remarks>
        public Guid LicenceId
        {
            get
            {
                // The licence Guid is copied out by value.
                int hresult = ITcTmlLicence_get_LicenceId(GetHandle(), out Guid pVal);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pVal;
            }
        }

        /// <summary>
        ///  <para>Guid OemId</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcTmlLicence.OemId"></see>: </para>
        /// </remarks>
        public Guid OemId
        {
            get
            {
                // The OEM Guid comes back through its own out parameter, separate from LicenceId.
                int hresult = ITcTmlLicence_get_OemId(GetHandle(), out Guid pVal);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pVal;
            }
        }

        /// <summary>
        ///  <para>bool NoTrialLicense</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcTmlLicence.NoTrialLicense"></see>: </para>
        /// </remarks>
        public bool NoTrialLicense
        {
            get
            {
                // The flag is returned after the HRESULT check.
                int hresult = ITcTmlLicence_get_NoTrialLicense(GetHandle(), out bool pVal);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pVal;
            }
        }

        /// <summary>
        ///  <para>Privalix.TwinCAT.TypeSystem.ITcLangTxt Comment</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="Privalix.TwinCAT.TypeSystem.TcTmlLicence.Comment"></see>: </para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcLangTxt Comment
        {
            get
            {
                using (SharedHandle ppComment = new SharedHandle())
                {
                    // The comment comes back as a language-text pointer held by the SharedHandle.
                    int hresult = ITcTmlLicence_get_Comment(GetHandle(), out ppComment.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // Returns a new TcLangTxt, or null when the handle tests false.
                    return (ppComment) ? new TcLangTxt(ppComment.Ptr) : null;
                }
            }
        }

        /// <summary>
        ///  <para>string ToXmlString()</para>
        /// </summary>
        /// <remarks>
        /// <para> This method generates an Xml string of a type's content. This Xml string can be parsed at client side.</para>
        /// </remarks>
        /// <returns>
        /// <para>Xml string representing the complete type</para>
        /// </returns>
        public string ToXmlString()
        {
            // Defaults to "" so that a successful call with no callback yields an empty string.
            string __pXml__ = "";
            GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
            {
                __pXml__ = Str;
                return 0;
            });

            // The XML arrives through the lambda, and the context stays IntPtr.Zero.
            int hresult = ITcTmlLicence_ToXmlString(GetHandle(), GetStringCallback, IntPtr.Zero);
            if (hresult != 0)
            {
                Marshal.ThrowExceptionForHR(hresult);

            }
            return __pXml__;
        }
    }

    /// <summary>
    ///  <para>ITcGroupInfo [private] : [French.IDL]::{e5a14f73-6992-4063-bdf0-6b6fd1b52b94}</para>
    /// </summary>
    /// <remarks>
    /// <para>Inheritance: <see cref="HandleOwner"/></para>
    /// </remarks>
    public class TcGroupInfo : HandleOwner, Privalix.TwinCAT.TypeSystem.ITcGroupInfo
    {
        /// <summary>
        /// TcGroupInfo is read-only; its image data is fetched by a method with a parameter rather
        /// than by a property.
        /// </summary>
        internal TcGroupInfo(IntPtr h) : base(h)
        {
        }

        /// <summary>
        ///  <para>string Name</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcGroupInfo.Name"></see>: Name of the Group</para>
        /// </remarks>
        public string Name
        {
            get
            {
                // The group name defaults to "" when no callback arrives.
                string __pName__ = "";
                GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
                {
                    __pName__ = Str;
                    return 0;
                });

                // The name is delivered through the callback during this call.
                int hresult = ITcGroupInfo_get_Name(GetHandle(), GetStringCallback, IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return __pName__;
            }
        }

        /// <summary>
        ///  <para>string DisplayName</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcGroupInfo.DisplayName"></see>: Name to present to the groups user</para>
        /// </remarks>
        public string DisplayName
        {
            get
            {
                // DisplayName is read separately from Name through its own native getter.
                string __pName__ = "";
                GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
                {
                    __pName__ = Str;
                    return 0;
                });

                // The display name reaches the lambda with an unused zero context.
                int hresult = ITcGroupInfo_get_DisplayName(GetHandle(), GetStringCallback, IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return __pName__;
            }
        }

        /// <summary>
        ///  <para>bool IsDefault</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcGroupInfo.IsDefault"></see>: indicating whether the Module/Device should be shown within this group or only the child groups</para>
        /// </remarks>
        public bool IsDefault
        {
            get
            {
                // The flag is written through the out parameter.
                int hresult = ITcGroupInfo_get_IsDefault(GetHandle(), out bool pIsDefault);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pIsDefault;
            }
        }

        /// <summary>
        ///  <para>uint SortOrder</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcGroupInfo.SortOrder"></see>: </para>
        /// </remarks>
        public uint SortOrder
        {
            get
            {
                // Unlike the licence wrappers, SortOrder here is an unsigned integer read through
                // an out parameter, not a string.
                int hresult = ITcGroupInfo_get_SortOrder(GetHandle(), out uint pSortOrder);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return pSortOrder;
            }
        }

        /// <summary>
        ///  <para>string ParentGroup</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcGroupInfo.ParentGroup"></see>: optional name of the parent Group</para>
        /// </remarks>
        public string ParentGroup
        {
            get
            {
                // ParentGroup yields "" when no parent text is delivered during a successful call.
                string __pName__ = "";
                GetStringCallback GetStringCallback = new GetStringCallback((Ctx, Str) =>
                {
                    __pName__ = Str;
                    return 0;
                });

                // The parent group name reaches the lambda during this call.
                int hresult = ITcGroupInfo_get_ParentGroup(GetHandle(), GetStringCallback, IntPtr.Zero);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                return __pName__;
            }
        }

        /// <summary>
        ///  <para>Privalix.TwinCAT.TypeSystem.ITcVendorInfo VendorInfo</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="Privalix.TwinCAT.TypeSystem.TcGroupInfo.VendorInfo"></see>: Backreference to the Info object</para>
        /// </remarks>
        public Privalix.TwinCAT.TypeSystem.ITcVendorInfo VendorInfo
        {
            get
            {
                using (SharedHandle ppInfo = new SharedHandle())
                {
                    // The back-reference pointer is received into the SharedHandle.
                    int hresult = ITcGroupInfo_get_VendorInfo(GetHandle(), out ppInfo.Ptr);
                    if (hresult != 0)
                    {
                        Marshal.ThrowExceptionForHR(hresult);

                    }
                    // A new TcVendorInfo is built on each read, or null is returned when the
                    // handle tests false.
                    return (ppInfo) ? new TcVendorInfo(ppInfo.Ptr) : null;
                }
            }
        }

        /// <summary>
        ///  <para>byte[] GetImageData(bool x14)</para>
        /// </summary>
        /// <remarks>
        /// <para><see cref="TcGroupInfo.GetImageData"></see>: Optional image data e.g. JPG, GIF or BMP</para>
        /// </remarks>
        /// <param name="x14">[In] <para><see cref="bool"></see></para></param>
        /// <returns>
        /// <para><see cref="byte[]"></see></para>
        /// </returns>
        public System.Byte[] GetImageData(bool x14)
        {
            // Kept at IntPtr.Zero until allocation so the finally block can free it on every path.
            IntPtr ppImage = IntPtr.Zero;
            try
            {
                int pLength = 0;

                // The size query passes x14 as well, so the reported length matches the same
                // selection used by the fill call below.
                int __hresult__ = ITcGroupInfo_GetImageData(GetHandle(), x14, ppImage, ref pLength);
                if (__hresult__ != 0)
                {
                    Marshal.ThrowExceptionForHR(__hresult__);

                }

                // Reserves four bytes per reported unit; a length of 64 gives 256 bytes, while
                // only 64 bytes are copied out.
                ppImage = Marshal.AllocHGlobal(pLength * Marshal.SizeOf<int>(0));

                // The fill call repeats x14 with the allocated buffer and may update pLength.
                int hresult = ITcGroupInfo_GetImageData(GetHandle(), x14, ppImage, ref pLength);
                if (hresult != 0)
                {
                    Marshal.ThrowExceptionForHR(hresult);

                }
                var __output__ = new System.Byte[pLength];
                // Copies pLength bytes into the new array, giving an empty array when the length
                // is 0.
                Marshal.Copy(ppImage, __output__, 0, pLength);
                return __output__;
            }
            finally
            {
                // Releases the unmanaged buffer whether the method returns or throws.
                Marshal.FreeHGlobal(ppImage);
            }

        }
    }
}
