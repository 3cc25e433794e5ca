/*
 * Wraps a native module object reached through a handle: every property accessor and method
 * forwards to a matching native export, passing GetHandle() and turning any failure HRESULT into
 * an exception through Marshal.ThrowExceptionForHR. Results come back in four ways: scalars and
 * Guids through out parameters; single strings through a callback delegate that stores the string
 * it is handed; string lists through a callback that appends to a List reached through a GCHandle
 * passed as context; and nested objects through a SharedHandle whose pointer is wrapped in a new
 * collection or text object, or becomes null. Byte buffers use a two-call pattern. A first call
 * with a zero pointer learns the count, then the code allocates unmanaged memory, a second call
 * fills it, the bytes are copied into a managed array, and the memory is freed in a finally block.
 * The class keeps no managed state of its own, so each read asks the native side again and each
 * object getter builds a fresh wrapper.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using static Privalix.TwinCAT.TypeSystem.Native;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    /// The setters that take ITc* objects cast them back to HandleOwner to get their native handle.
    /// They therefore accept only values whose runtime type derives from HandleOwner, as the
    /// wrapper classes built in this file do.
    /// </summary>
    public class TcModule
        : HandleOwner
        , ITcModule
    {
        /// <summary>
        /// Hands the raw native pointer to HandleOwner, which supplies it later through GetHandle.
        /// Because the constructor is internal, only code in this assembly can create a TcModule.
        /// </summary>
        internal TcModule(IntPtr h) : base(h) { }

        /// <summary>
        ///  Returns if module is read only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                // No initial value is needed because the out argument assigns it. If the call
                // fails, the exception below keeps the unset value from reaching the caller.
                bool value;
                int hr = Native.ITcModule_get_IsReadOnly(GetHandle(),
                                                         out value);
                // Zero is S_OK. ThrowExceptionForHR throws only for failure codes (negative
                // HRESULTs), so a positive non-zero code such as S_FALSE falls through, and
                // whatever the out parameter holds is returned. The same holds for every hr check
                // in this class.
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( value ); // release is possible after Get call
            }
        }

        /// <summary>
        ///  Gets and sets if module is locked.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                // Uses the same boolean out-parameter pattern as IsReadOnly, on a separate native
                // getter.
                bool value;
                int hr = Native.ITcModule_get_IsLocked(GetHandle(),
                                                       out value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( value ); // release is possible after Get call
            }
            set
            {
                // The bool is passed by value. The native side decides whether the lock takes
                // effect, and a rejected change shows up here only as a thrown failure HRESULT.
                int hr = Native.ITcModule_put_IsLocked(GetHandle(),
                                                       value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  The module name.
        /// </summary>
        public string Name
        {
            get
            {
                // Starts empty, so if the native call succeeds without invoking the callback, the
                // getter returns an empty string rather than null.
                string Name__ = "";
                // The lambda captures Name__ by closure, so the context argument is not used and
                // IntPtr.Zero is passed for it below. If the callback runs more than once, the
                // last string delivered wins. The callback always returns 0 to the native caller.
                var NameCallback__ = new Native.GetStringCallback((Ctx, Str) =>
                {
                    Name__ = Str;
                    return 0;
                });
                // Name__ is read right after this call returns, so the code relies on the callback
                // having run during the call. The delegate is an argument, so the marshaler keeps
                // it alive for exactly that span.
                int hr = Native.ITcModule_get_Name(GetHandle(),
                                                   NameCallback__,
                                                   IntPtr.Zero);

                // On failure the exception discards any string the callback may already have
                // stored.
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( Name__ ); // release is possible after Get call
            }
            set
            {
                int hr = Native.ITcModule_put_Name(GetHandle(),
                                                   value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  Gets the display name if any.
        /// </summary>
        public ITcLangTxt DisplayName
        {
            get
            {
                // Declared outside the using block so the wrapper outlives disposal of the handle
                // holder.
                ITcLangTxt value;
                // The holder's Ptr is passed by reference as the out argument, so the native call
                // writes directly into it; being used with out, Ptr has to be a field. Disposal
                // runs when the block ends, on both the success and the throwing path.
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModule_get_DisplayName(GetHandle(),
                                                              out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    // The holder's explicit bool conversion picks the result: when it is false the
                    // getter yields null instead of a TcLangTxt. Callers must be ready for a null
                    // display name.
                    value = (bool)_valueHandle ? new TcLangTxt(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
            set
            {
                // A null value is sent as IntPtr.Zero. Any other value is cast to HandleOwner for
                // its handle, so an ITcLangTxt implementation not derived from HandleOwner throws
                // InvalidCastException before the native call is made.
                int hr = Native.ITcModule_put_DisplayName(GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle());
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  GUID: ModuleGUID.
        /// </summary>
        public Guid Guid
        {
            get
            {
                // Guid is a 16-byte value type, so the out parameter fills it directly, with no
                // callback or buffer.
                Guid value;
                int hr = Native.ITcModule_get_Guid(GetHandle(),
                                                   out value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( value ); // release is possible after Get call
            }
            set
            {
                // The Guid is copied into the call by value; the module's identifier changes only
                // if the native side accepts it.
                int hr = Native.ITcModule_put_Guid(GetHandle(),
                                                   value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  [obsoleted] CLSID: ModuleCLSID.
        /// </summary>
        public Guid Clsid
        {
            get
            {
                Guid value;
                // Uses the same out-parameter pattern as Guid but on its own native entry point,
                // so Clsid and Guid are read and written independently of each other.
                int hr = Native.ITcModule_get_Clsid(GetHandle(),
                                                    out value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( value ); // release is possible after Get call
            }
            set
            {
                int hr = Native.ITcModule_put_Clsid(GetHandle(),
                                                    value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  Gets is used to build the UI tree and to sort the module entries, example: Core.Management.
        /// </summary>
        public string Group
        {
            get
            {
                // Uses the same single-string callback pattern as Name; an empty string is
                // returned if no string is delivered.
                string Group__ = "";
                var GroupCallback__ = new Native.GetStringCallback((Ctx, Str) =>
                {
                    Group__ = Str;
                    return 0;
                });
                int hr = Native.ITcModule_get_Group(GetHandle(),
                                                    GroupCallback__,
                                                    IntPtr.Zero);

                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( Group__ ); // release is possible after Get call
            }
            set
            {
                int hr = Native.ITcModule_put_Group(GetHandle(),
                                                    value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  Interpreted as a .png-file.
        /// </summary>
        public byte[] ImageData
        {
            get
            {
                // Stays zero until the buffer is allocated, so if the first call throws, the
                // finally block is handed zero rather than an unassigned pointer.
                var pVal = IntPtr.Zero;
                try
                {
                    // A zero count together with a zero pointer forms the size query. The first
                    // call is expected to write the needed count into cnt through the ref
                    // parameter.
                    Int32 cnt = 0; // until we know better
                    // This first call only asks for the size; no data is copied yet.
                    int hr = Native.ITcModule_get_ImageData(GetHandle(),
                                                      pVal,
                                                      ref cnt);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }

                    // Allocates cnt times the size of Int32, which is four bytes per count. For
                    // example, a reported count of 1000 gives a 4000-byte block. The second call
                    // receives this block together with the same cnt by reference.
                    pVal = Marshal.AllocHGlobal(cnt * Marshal.SizeOf<Int32>());
                    // Make the real call
                    hr = Native.ITcModule_get_ImageData(GetHandle(),
                                                        pVal,
                                                        ref cnt);
                    // The second call may update cnt again. The array and the copy below use
                    // whatever value it leaves, not the value from the first call.
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }

                    // The array length is cnt as left by the second call. With the earlier example
                    // and cnt still 1000, this is a 1000-byte array.
                    var data = new byte[ cnt ] ;
                    // Copies exactly cnt bytes from the start of the unmanaged block; any further
                    // bytes of the block are not read.
                    Marshal.Copy(pVal, data, 0, cnt);
                    return data;
                }
                finally
                {
                 // Runs after the copy on the success path and also on the throwing paths. The
                 // returned array was filled before this point and does not depend on the freed
                 // memory.
                 Marshal.FreeHGlobal( pVal );
                }
            }
            set
            {
                // The managed array and its length travel in one call. A null value throws
                // NullReferenceException when value.Length is evaluated, before the native
                // function runs.
                int hr = Native.ITcModule_put_ImageData(GetHandle(),
                                                        value,
                                                        value.Length);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  Returns whether the module template info is marked as hidden.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                // Uses the same boolean out-parameter pattern as IsReadOnly.
                bool value;
                int hr = Native.ITcModule_get_IsHidden(GetHandle(),
                                                       out value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( value ); // release is possible after Get call
            }
            set
            {
                // The bool is forwarded unchanged; the hidden flag read back later is whatever the
                // native side stored.
                int hr = Native.ITcModule_put_IsHidden(GetHandle(),
                                                       value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  The value 'TC_SM' indicates that the module can be used to standard classes, otherwise the Tc2 module class is stored here. Example: Slave uses 'TC_SM/PDO', ST_SM_* implies subtypes of TC_SM_*, *+Ex implies Tc2 counterparts (e.g. TC_SM_CYCLES+Ex which can be found as *-NonConf or *-AutoDetectNonConf in the GUI), .Struct or '.Prop' shall be used for GUI monitoring.
        /// </summary>
        public string TcSmClass
        {
            get
            {
                // Uses the same single-string callback pattern as Name, with its own captured
                // local.
                string TcSmClass__ = "";
                var TcSmClassCallback__ = new Native.GetStringCallback((Ctx, Str) =>
                {
                    TcSmClass__ = Str;
                    return 0;
                });
                int hr = Native.ITcModule_get_TcSmClass(GetHandle(),
                                                        TcSmClassCallback__,
                                                        IntPtr.Zero);

                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( TcSmClass__ ); // release is possible after Get call
            }
            set
            {
                // The managed string is forwarded as is, with no checking on this side.
                int hr = Native.ITcModule_put_TcSmClass(GetHandle(),
                                                        value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  Required for Tc2 object module (ICoreClassFactory::CreateObject()) or optional for moduleClass=TC_SM - e.g an OCF class factory array entry.
        /// </summary>
        public string ClassFactory
        {
            get
            {
                // Uses the same single-string callback pattern as Name; an empty string is
                // returned if the callback never fires.
                string ClassFactory__ = "";
                var ClassFactoryCallback__ = new Native.GetStringCallback((Ctx, Str) =>
                {
                    ClassFactory__ = Str;
                    return 0;
                });
                int hr = Native.ITcModule_get_ClassFactory(GetHandle(),
                                                           ClassFactoryCallback__,
                                                           IntPtr.Zero);

                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( ClassFactory__ ); // release is possible after Get call
            }
            set
            {
                // The class factory string is passed straight through. Whether it is valid is
                // decided natively and reported only through the HRESULT.
                int hr = Native.ITcModule_put_ClassFactory(GetHandle(),
                                                           value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  Allowed GUIs for extension/reuse of this module (empty is wildcard).
        /// </summary>
        public ITcGuidCollection TabExtensions
        {
            get
            {
                // Builds a new TcGuidCollection wrapper on each read, so two reads give different
                // wrapper objects. Compare contents, not references. Null is returned when the
                // holder converts to false.
                ITcGuidCollection value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModule_get_TabExtensions(GetHandle(),
                                                                out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    value = (bool)_valueHandle ? new TcGuidCollection(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
            set
            {
                // Follows the same rule as the DisplayName setter: null becomes IntPtr.Zero, and
                // any other value must derive from HandleOwner.
                int hr = Native.ITcModule_put_TabExtensions(GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle());
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  license: the returned strings shall be used to check module requirements to the target,.
        /// </summary>
        public ITcGuidCollection LicenseIds
        {
            get
            {
                // Uses the same SharedHandle pattern as TabExtensions, through a different native
                // getter, so the two GUID collections are separate objects.
                ITcGuidCollection value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModule_get_LicenseIds(GetHandle(),
                                                             out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    value = (bool)_valueHandle ? new TcGuidCollection(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
            set
            {
                // Sends either IntPtr.Zero for null or the collection's own handle. An
                // ITcGuidCollection that does not derive from HandleOwner throws
                // InvalidCastException.
                int hr = Native.ITcModule_put_LicenseIds(GetHandle(), value == null ? IntPtr.Zero : ((HandleOwner)value).GetHandle());
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  Contexts.
        /// </summary>
        public ITcContextCollection Contexts
        {
            get
            {
                // The property has no setter, so changes, if any, go through the returned
                // collection wrapper. The getter returns null when the holder converts to false.
                ITcContextCollection value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModule_get_Contexts(GetHandle(),
                                                           out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    value = (bool)_valueHandle ? new TcContextCollection(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
        }

        /// <summary>
        ///  Gets/Sets the categories the module is part of.
        /// </summary>
        public string[] Categories
        {
            get
            {
                // A default GCHandle is not allocated. It is declared before the try so that the
                // finally block can reach it.
                GCHandle callbackHandle__ = new GCHandle();
        		try
        		{
        			// Collects the strings in the order the native side delivers them; duplicates
        			// are kept.
        			var list__ = new List<string>();
        			// The handle keeps list__ reachable and gives it an IntPtr identity that can
        			// pass through native code as the context argument.
        			callbackHandle__ = GCHandle.Alloc( list__); 
        			// Unlike the single-string getters, this callback does not capture the list.
        			// It recovers the list from Ctx through GCHandle.FromIntPtr and appends one
        			// string per call. For example, three calls delivering "A", "B" and "A"
        			// produce a three-element array in that order.
        			var HandleIndividualStringCallback__ = new Native.GetStringCallback((Ctx, Str) =>
        			{
        				((List<string>)GCHandle.FromIntPtr(Ctx).Target).Add(Str);
        				return 0;
        			});
                    // The context passed here is the callback's only link to list__. Passing
                    // IntPtr.Zero instead would make FromIntPtr fail inside the callback.
                    int hr = Native.ITcModule_get_Categories(GetHandle(),
        															HandleIndividualStringCallback__,
        															GCHandle.ToIntPtr(callbackHandle__));

                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }

                    // ToArray copies the list, so the result stays valid after the handle is
                    // freed. If the callback never fires, the result is an empty array, not null.
                    return( list__.ToArray() ); // release is possible after Get call
        	    }
        		finally
        		{
        			// Frees the handle on both success and exception, so the list is not kept
        			// reachable past this getter.
        			callbackHandle__.Free();
        		}
            }
            set
            {
                // The whole array and its count go in one call. A null value throws
                // NullReferenceException on value.Length before the native side is reached.
                int hr = Native.ITcModule_put_Categories(GetHandle(),
                                                         value,
                                                         value.Length);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  Gets the categories the child nodes are part of.
        /// </summary>
        public string[] ChildCategories
        {
            get
            {
                // Uses the same GCHandle setup as the Categories getter, with its own list and
                // handle for this read.
                GCHandle callbackHandle__ = new GCHandle();
        		try
        		{
        			var list__ = new List<string>();
        			callbackHandle__ = GCHandle.Alloc( list__); 
        			var HandleIndividualStringCallback__ = new Native.GetStringCallback((Ctx, Str) =>
        			{
        				((List<string>)GCHandle.FromIntPtr(Ctx).Target).Add(Str);
        				return 0;
        			});
                    // Passes the handle of this read's list as context, so the strings land only
                    // in this list.
                    int hr = Native.ITcModule_get_ChildCategories(GetHandle(),
        															HandleIndividualStringCallback__,
        															GCHandle.ToIntPtr(callbackHandle__));

                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }

                    return( list__.ToArray() ); // release is possible after Get call
        	    }
        		finally
        		{
        			callbackHandle__.Free();
        		}
            }
            set
            {
                // Works like the Categories setter: array and length together, and null is
                // rejected by the Length access.
                int hr = Native.ITcModule_put_ChildCategories(GetHandle(),
                                                              value,
                                                              value.Length);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  Object incl. ObjectType.Minor.Abstract fields, \see ADSTYPE_OBJECT.
        /// </summary>
        public ITcInterfaceCollection Interfaces
        {
            get
            {
                // Read-only. Returns a new TcInterfaceCollection wrapper, or null when the holder
                // converts to false.
                ITcInterfaceCollection value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModule_get_Interfaces(GetHandle(),
                                                             out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    value = (bool)_valueHandle ? new TcInterfaceCollection(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
        }

        /// <summary>
        ///  The TMC Libraries' parameters;.
        /// </summary>
        public ITcParameterCollection Parameters
        {
            get
            {
                // Read-only. Uses the SharedHandle pattern and returns a new TcParameterCollection
                // wrapper or null.
                ITcParameterCollection value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModule_get_Parameters(GetHandle(),
                                                             out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    value = (bool)_valueHandle ? new TcParameterCollection(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
        }

        /// <summary>
        ///  The data/process image may be split into up to 8 areas, e.g. input, output, inout; .
        /// </summary>
        public ITcDataAreaCollection DataAreas
        {
            get
            {
                // Read-only. Returns a new TcDataAreaCollection wrapper or null, using the same
                // SharedHandle pattern as the other collection getters.
                ITcDataAreaCollection value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModule_get_DataAreas(GetHandle(),
                                                            out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    value = (bool)_valueHandle ? new TcDataAreaCollection(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
        }

        /// <summary>
        /// Read-only view of the module's interface pointer collection. It returns null when the
        /// holder converts to false, and otherwise a new TcInterfacePtrCollection wrapper on each
        /// read.
        /// </summary>
        public ITcInterfacePtrCollection InterfacePointers
        {
            get
            {
                ITcInterfacePtrCollection value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModule_get_InterfacePointers(GetHandle(),
                                                                    out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    value = (bool)_valueHandle ? new TcInterfacePtrCollection(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
        }

        /// <summary>
        /// Read-only view of the module's data pointer collection. It follows the same SharedHandle
        /// pattern as InterfacePointers and yields null or a fresh TcDataPtrCollection wrapper.
        /// </summary>
        public ITcDataPtrCollection DataPointers
        {
            get
            {
                ITcDataPtrCollection value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModule_get_DataPointers(GetHandle(),
                                                               out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    value = (bool)_valueHandle ? new TcDataPtrCollection(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
        }

        /// <summary>
        ///  Single or multiple files.
        /// </summary>
        public ITcFileEntryCollection FileDependencies
        {
            get
            {
                // Read-only. A new TcFileEntryCollection wrapper is built per read, or null is
                // returned.
                ITcFileEntryCollection value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModule_get_FileDependencies(GetHandle(),
                                                                   out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    value = (bool)_valueHandle ? new TcFileEntryCollection(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
        }

        /// <summary>
        /// Read-only view of class dependencies. It returns null or a fresh TcDependsOnCollection
        /// wrapper, built from the pointer the native getter writes into the holder.
        /// </summary>
        public ITcDependsOnCollection ClassDependencies
        {
            get
            {
                ITcDependsOnCollection value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModule_get_ClassDependencies(GetHandle(),
                                                                    out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    value = (bool)_valueHandle ? new TcDependsOnCollection(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
        }

        /// <summary>
        ///  All messages tied to the event message class ('AdsMsgClass') of the module.
        /// </summary>
        public ITcEventMessageCollection EventMessages
        {
            get
            {
                // Read-only. Returns a new TcEventMessageCollection wrapper or null, using the
                // same SharedHandle pattern.
                ITcEventMessageCollection value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModule_get_EventMessages(GetHandle(),
                                                                out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    value = (bool)_valueHandle ? new TcEventMessageCollection(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
        }

        /// <summary>
        ///  All event-class/-group informations, i.e. message-class/-range informations with start PID, message count and optional class/group display names.
        /// </summary>
        public ITcEventClassInfoCollection EventClasses
        {
            get
            {
                // Read-only. Returns a new TcEventClassInfoCollection wrapper or null.
                ITcEventClassInfoCollection value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModule_get_EventClasses(GetHandle(),
                                                               out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    value = (bool)_valueHandle ? new TcEventClassInfoCollection(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
        }

        /// <summary>
        ///  General informations describing the module or the referenced type.
        /// </summary>
        public ITcModulePropertyCollection Properties
        {
            get
            {
                // The wrapper type here is TcModulePropertyCollection. The getter returns a new
                // wrapper or null.
                ITcModulePropertyCollection value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModule_get_Properties(GetHandle(),
                                                             out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    value = (bool)_valueHandle ? new TcModulePropertyCollection(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
        }

        /// <summary>
        ///  XML-Representation of the module instance. set callableStrategy_[=0] and *[=1-13] for backward compatiblity.
        /// </summary>
        public string Xml
        {
            get
            {
                // The whole XML text arrives as one callback string. An empty string is returned
                // if the native side succeeds without delivering one.
                string Xml__ = "";
                var XmlCallback__ = new Native.GetStringCallback((Ctx, Str) =>
                {
                    Xml__ = Str;
                    return 0;
                });
                int hr = Native.ITcModule_get_Xml(GetHandle(),
                                                  XmlCallback__,
                                                  IntPtr.Zero);

                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( Xml__ ); // release is possible after Get call
            }
            set
            {
                // The managed string is forwarded unchanged. Any parse or validation failure comes
                // back only as a failure HRESULT, which becomes an exception here.
                int hr = Native.ITcModule_put_Xml(GetHandle(),
                                                  value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  Gets and sets whether this module is selected in the target system.
        /// </summary>
        public bool IsSelect
        {
            get
            {
                // Uses the same boolean out-parameter pattern as IsReadOnly.
                bool value;
                int hr = Native.ITcModule_get_IsSelect(GetHandle(),
                                                       out value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( value ); // release is possible after Get call
            }
            set
            {
                // Forwards the selection flag by value; the getter later reports what the native
                // side holds.
                int hr = Native.ITcModule_put_IsSelect(GetHandle(),
                                                       value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }

        /// <summary>
        ///  (option-) = NULL_ByteArray, [EP_BEFOREINIT] from TmcUpdateOptions [EP_AFTERINIT] from TmcUpdateOptions [EP_PREOP] from TmcUpdateOptions [EP_BEFORESTART] from TmcUpdateOptions [EP_AFTERSTART] from TmcUpdateOptions [EP_CYCLICCALL] from TmcUpdateOptions [EP_BEFORESTOP] from TmcUpdateOptions [EP_AFTERSTOP] from TmcUpdateOptions.
        /// </summary>
        public string InitSequence
        {
            get
            {
                // Getter only. Uses the single-string callback pattern, and returns an empty
                // string if no string is delivered.
                string InitSequence__ = "";
                var InitSequenceCallback__ = new Native.GetStringCallback((Ctx, Str) =>
                {
                    InitSequence__ = Str;
                    return 0;
                });
                int hr = Native.ITcModule_get_InitSequence(GetHandle(),
                                                           InitSequenceCallback__,
                                                           IntPtr.Zero);

                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( InitSequence__ ); // release is possible after Get call
            }
        }

        /// <summary>
        /// Read-only view of the module's symbol collection. It returns null when the holder
        /// converts to false, and otherwise a new TcSymbolCollection wrapper built from the native
        /// pointer.
        /// </summary>
        public ITcSymbolCollection Symbols
        {
            get
            {
                ITcSymbolCollection value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModule_get_Symbols(GetHandle(),
                                                          out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    value = (bool)_valueHandle ? new TcSymbolCollection(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
        }

        /// <summary>
        ///  References Types of the resulting type of corresponding ITcModuleInfo, no ordering implied.
        /// </summary>
        public ITcGuidCollection ReferencedTypes()
        {
            // This is a method rather than a property, but it uses the same SharedHandle pattern,
            // so callers must handle a null result.
            ITcGuidCollection value;
            using (var _valueHandle = new SharedHandle())
            {
                int hr = Native.ITcModule_ReferencedTypes(GetHandle(),
                                                          out _valueHandle.Ptr);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
                // The holder's bool conversion decides between a new TcGuidCollection wrapper and
                // null.
                value = (bool)_valueHandle ? new TcGuidCollection(_valueHandle.Ptr) : null;
            }

            return value;
        }

        /// <summary>
        ///  False if CtxID is not supported by module The variant shall be called before instance is converted to a type.
        /// </summary>
        public ITcGuidCollection ReferencedTypesOfCtx( uint CtxId )
        {
            // Same as ReferencedTypes, with the context id added as an input.
            ITcGuidCollection value;
            using (var _valueHandle = new SharedHandle())
            {
                // CtxId is forwarded unchanged. A failure HRESULT raises an exception, but a
                // non-failure code such as S_FALSE still reaches the bool check below and may give
                // null.
                int hr = Native.ITcModule_ReferencedTypesOfCtx(GetHandle(),
                                                                CtxId,
                                                                out _valueHandle.Ptr);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
                value = (bool)_valueHandle ? new TcGuidCollection(_valueHandle.Ptr) : null;
            }

            return value;
        }

        /// <summary>
        ///  Returns AMSADR struct and RPC/FPCName from an ADS capable module using context #0 The resulting pointer is the same or a #0 context restricted subset of ITcModuleInfo.SymbolInfo() This enables and .../Default for HEADER/PLAINTXT selection.
        /// </summary>
        public byte[] SymbolInfo( uint ObjectId, string InstanceName, TcSymbolHdrVer Version, TcSymbolInfoContent Content )
        {
            // Stays zero until allocation, so a throw from the first call leaves only zero for the
            // finally block.
            var pBuf = IntPtr.Zero;
            try
            {
                // A zero count with a zero buffer turns the first call into a size query that
                // reports the needed count through nBuf.
                Int32 nBuf = 0; // until we know better
                // InstanceName ?? "" sends an empty name instead of null. The same expression is
                // used in both calls, so the size query and the fill see identical arguments.
                int hr = Native.ITcModule_SymbolInfo(GetHandle(),
                                                     ObjectId,
                                                     InstanceName ?? "",
                                                     Version,
                                                     Content,
                                                     pBuf,
                                                     ref nBuf);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                // Allocates nBuf times four bytes; for example, a reported nBuf of 64 gives a
                // 256-byte block. The second call fills it and may rewrite nBuf.
                pBuf = Marshal.AllocHGlobal(nBuf * Marshal.SizeOf<Int32>());
                // Make the real call
                hr = Native.ITcModule_SymbolInfo(GetHandle(),
                                           ObjectId,
                                           InstanceName ?? "",
                                           Version,
                                           Content,
                                           pBuf,
                                           ref nBuf);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                // The array has nBuf elements as left by the second call, and exactly that many
                // bytes are copied from the block.
                var data = new byte[ nBuf ] ;
                Marshal.Copy(pBuf, data, 0, nBuf);
                return data;
            }
            finally
            {
                 // Frees the unmanaged block on every path, after the managed copy has been made
                 // on success.
                 Marshal.FreeHGlobal( pBuf );
            }
        }

        /// <summary>
        ///  Returns AMSADR struct and RPC/FPCName from an ADS capable module using the designated context The variant shall be called after instance conversion via ITcModuleInstance_to_ModuleType( SymbolContextPurpose::eSymbolInfo, ZERO, &Buffer ) to assure version consistency! helpers: TmcIoId_to_ObjectId, TmcPlcId_to_ObjectId and TmcCtxSymbolId_to_ObjectId/TmcSymbolId_to_ObjectId TmcPlcOidIo_to_ObjectId are only given for backwards compatibility .
        /// </summary>
        public byte[] SymbolInfoOfCtx( uint ObjectId, uint CtxId, string InstanceName, TcSymbolHdrVer Version, TcSymbolInfoContent Content )
        {
            // Kept at zero until the block exists, for the same reason as in SymbolInfo.
            var pBuf = IntPtr.Zero;
            try
            {
                Int32 nBuf = 0; // until we know better
                // Same as SymbolInfo, with CtxId between ObjectId and the name. The null-to-empty
                // substitution for InstanceName is repeated in both calls so the query and fill
                // match.
                int hr = Native.ITcModule_SymbolInfoOfCtx(GetHandle(),
                                                    ObjectId,
                                                    CtxId,
                                                    InstanceName ?? "",
                                                    Version,
                                                    Content,
                                                    pBuf,
                                                    ref nBuf);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                // Uses the same four-bytes-per-count allocation as SymbolInfo; an nBuf of 64 again
                // gives 256 bytes.
                pBuf = Marshal.AllocHGlobal(nBuf * Marshal.SizeOf<Int32>());
                // Make the real call
                hr = Native.ITcModule_SymbolInfoOfCtx(GetHandle(),
                                                        ObjectId,
                                                        CtxId,
                                                        InstanceName ?? "",
                                                        Version,
                                                        Content,
                                                        pBuf,
                                                        ref nBuf);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                var data = new byte[ nBuf ] ;
                Marshal.Copy(pBuf, data, 0, nBuf);
                return data;
            }
            finally
            {
                 Marshal.FreeHGlobal( pBuf );
            }
        }

        /// <summary>
        /// Exports the module to the file at FilePath through native code; a null path is sent as
        /// an empty string. The method returns nothing, so failure shows only as an exception.
        /// </summary>
        public void ExportTmc( TcTmcExportFlags Flags, string FilePath )
        {
            // Flags is forwarded unchanged; how it shapes the export is decided natively.
            int hr = Native.ITcModule_ExportTmc(GetHandle(),
                                    Flags,
                                    FilePath ?? "");
            if (hr != 0)
            {
                Marshal.ThrowExceptionForHR(hr);
            }
        }

        /// <summary>
        ///  Writes (e.g. after manual modifications) the current module to the three returned strings for *.TMC/*.TMM/*.TMT.
        /// </summary>
        public void ExportTmcStr( TcTmcExportFlags Flags, out string psModule, out string psDTs, out string psTTs )
        {
            // Three separate delegates each capture their own local and route one of the three
            // output strings. All three context arguments are IntPtr.Zero because the closures
            // already carry the targets.
            string psModule__ = "";
            var psModuleCallback__ = new Native.GetStringCallback((Ctx, Str) =>
            {
                psModule__ = Str;
                return 0;
            });
            string psDTs__ = "";
            var psDTsCallback__ = new Native.GetStringCallback((Ctx, Str) =>
            {
                psDTs__ = Str;
                return 0;
            });
            string psTTs__ = "";
            var psTTsCallback__ = new Native.GetStringCallback((Ctx, Str) =>
            {
                psTTs__ = Str;
                return 0;
            });
            // All three callbacks are arguments of this single call, so the marshaler keeps them
            // alive while it runs. The locals are read only after it returns.
            int hr = Native.ITcModule_ExportTmcStr(GetHandle(),
                                    Flags,
                                    psModuleCallback__,
                                    IntPtr.Zero,
                                    psDTsCallback__,
                                    IntPtr.Zero,
                                    psTTsCallback__,
                                    IntPtr.Zero);
            if (hr != 0)
            {
                Marshal.ThrowExceptionForHR(hr);
            }

            // The out parameters are assigned only after the HRESULT check, so on failure the
            // exception propagates before any is set. A string whose callback never fired comes
            // out empty, not null.
            psModule = psModule__;
            psDTs = psDTs__;
            psTTs = psTTs__;
        }

        /// <summary>
        /// Uses the same single-string callback pattern as the Xml getter but a separate native
        /// entry point. It returns an empty string if nothing is delivered.
        /// </summary>
        public string ToXmlString()
        {
            string pStr__ = "";
            var pStrCallback__ = new Native.GetStringCallback((Ctx, Str) =>
            {
                pStr__ = Str;
                return 0;
            });
            // Context is IntPtr.Zero because pStr__ is captured by the closure.
            int hr = Native.ITcModule_ToXmlString(GetHandle(),
                                                  pStrCallback__,
                                                  IntPtr.Zero);

            if (hr != 0)
            {
                Marshal.ThrowExceptionForHR(hr);
            }

            return( pStr__ ); // release is possible after Get call
        }

        /// <summary>
        ///  User action after PID/DARL/DSNL modification (the update option IDs of DataXXXs shall be updated, as well).
        /// </summary>
        public void UpdateTypesAndTypeRefs()
        {
            // Takes only the handle. The outcome is just the HRESULT, turned into an exception on
            // failure.
            int hr = Native.ITcModule_UpdateTypesAndTypeRefs(GetHandle());
            if (hr != 0)
            {
                Marshal.ThrowExceptionForHR(hr);
            }
        }

        /// <summary>
        /// Returns an unused Pid value obtained from the native side. placingMode defaults to
        /// TC_PID_PLACING_PREFERAPPEND and is forwarded unchanged. The number is returned only
        /// after the HRESULT check, so a failure never yields a value.
        /// </summary>
        public int GetUnusedPid( TcPidPlacingMode placingMode = TcPidPlacingMode.TC_PID_PLACING_PREFERAPPEND )
        {
            int value;
            int hr = Native.ITcModule_GetUnusedPid(GetHandle(),
                                                   placingMode,
                                                   out value);
            if (hr != 0)
            {
                Marshal.ThrowExceptionForHR(hr);
            }

            return value;
        }

        /// <summary>
        /// byteSize and placingMode are forwarded unchanged, and placingMode has the same default
        /// as in GetUnusedPid. The returned number reaches the caller only when hr is not a failure
        /// code.
        /// </summary>
        public int GetUnusedDataAreaNo( uint byteSize, TcPidPlacingMode placingMode = TcPidPlacingMode.TC_PID_PLACING_PREFERAPPEND )
        {
            int value;
            int hr = Native.ITcModule_GetUnusedDataAreaNo(GetHandle(),
                                                          byteSize,
                                                          placingMode,
                                                          out value);
            if (hr != 0)
            {
                Marshal.ThrowExceptionForHR(hr);
            }

            return value;
        }

        /// <summary>
        ///  If FALSE a group index is used to match with associated runtime option.
        /// </summary>
        public bool RealTimeInstantiable
        {
            get
            {
                // Uses the same boolean out-parameter pattern as IsReadOnly.
                bool value;
                int hr = Native.ITcModule_get_RealTimeInstantiable(GetHandle(),
                                                                   out value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( value ); // release is possible after Get call
            }
            set
            {
                // The flag is passed by value; native rejection surfaces only as a failure HRESULT
                // turned into an exception.
                int hr = Native.ITcModule_put_RealTimeInstantiable(GetHandle(),
                                                                   value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
            }
        }
    };

}
