using System;
using System.Runtime.InteropServices;
using static Privalix.TwinCAT.TypeSystem.Native;
using System.Collections.Generic;

namespace Privalix.TwinCAT.TypeSystem
{
    /// <summary>
    ///  An ITcModule instance describes a parameterized TwinCAT module. ITcModuleTemplateInfo_to_ITcModule().
    /// </summary>
    public class TcModuleInfo
        : HandleOwner
        , ITcModuleInfo
    {
        /// <summary>
        /// Only code in this assembly creates instances. Every member of this wrapper is read-only
        /// and forwards to a Native.ITcModuleInfo_* function.
        /// </summary>
        internal TcModuleInfo(IntPtr h) : base(h) { }

    	/// <summary>
    	///  Unique textual name is used for cross reference between modules by name reference types (RPos etc.).
    	/// </summary>
        public string Name
        {
            get
            {
                string Name__ = "";
                // The last string reported wins, and "" is returned if native succeeds without
                // calling back.
                var NameCallback__ = new Native.GetStringCallback((Ctx, Str) =>
                {
                    Name__ = Str;
                    return 0;
                });
                int hr = Native.ITcModuleInfo_get_Name(GetHandle(),
                                                       NameCallback__,
                                                       IntPtr.Zero);

                // ThrowExceptionForHR throws only for failure codes, so a nonzero success code
                // returns whatever the callback stored.
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( Name__ ); // release is possible after Get call
            }
        }

        /// <summary>
        ///  The user visible name of the module.
        /// </summary>
        public ITcLangTxt DisplayName
        {
            get
            {
                ITcLangTxt value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModuleInfo_get_DisplayName(GetHandle(),
                                                                  out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    // null when the returned handle converts to false, even if hr is 0.
                    value = (bool)_valueHandle ? new TcLangTxt(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
        }

        /// <summary>
        ///  GUID of the TMC file aka library version.
        /// </summary>
        public Guid Guid
        {
            get
            {
                Guid value;
                int hr = Native.ITcModuleInfo_get_Guid(GetHandle(),
                                                       out value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( value ); // release is possible after Get call
            }
        }

        /// <summary>
        ///  CLSID of the module instance aka object factory ID. CLSID_implemented by contained Codul or CLSID_instantiated by FB NS.Clsid vs. Module.CLSID.
        /// </summary>
        public Guid Clsid
        {
            get
            {
                Guid value;
                int hr = Native.ITcModuleInfo_get_Clsid(GetHandle(),
                                                        out value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( value ); // release is possible after Get call
            }
        }

        /// <summary>
        ///  GUID of the Module with Management (CONFIG_MODE) TC_SM_PERSISTENT, TmcGuid_to_ITcModule().
        /// </summary>
        public Guid ConfigId
        {
            get
            {
                Guid value;
                int hr = Native.ITcModuleInfo_get_ConfigId(GetHandle(),
                                                           out value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( value ); // release is possible after Get call
            }
        }

        /// <summary>
        ///  Get refers to a child group (e.g. Management) if a management module template is available for this module info.
        /// </summary>
        public ITcGroupInfo GroupInfo
        {
            get
            {
                ITcGroupInfo value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModuleInfo_get_GroupInfo(GetHandle(),
                                                                out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    // Same null-on-false-handle rule; the using block disposes the SharedHandle on
                    // every path.
                    value = (bool)_valueHandle ? new TcGroupInfo(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
        }

        /// <summary>
        ///  Returns the info images to use with this module info.
        /// </summary>
        public byte[] GetImageData(bool x14)
        {
            // Starts as IntPtr.Zero so FreeHGlobal in finally does nothing if the first call
            // throws.
            var pData = IntPtr.Zero;
            try
            {
                // The first call passes a null buffer and a count of 0 so native reports the
                // needed count. x14 is forwarded unchanged to both calls.
                Int32 nData = 0; // until we know better
                int hr = Native.ITcModuleInfo_GetImageData(GetHandle(),
                                                     x14,
                                                     pData,
                                                     ref nData);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                pData = Marshal.AllocHGlobal(nData * Marshal.SizeOf<Int32>());
                // Make the real call
                hr = Native.ITcModuleInfo_GetImageData(GetHandle(),
                                                 x14,
                                                 pData,
                                                 ref nData);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                // Length and copy count come from nData as left by the second call.
                var data = new byte[ nData ] ;
                Marshal.Copy(pData, data, 0, nData);
                return data;
            }
            finally
            {
                 // Frees the unmanaged buffer on every path, including a throw from either call.
                 Marshal.FreeHGlobal( pData );
            }
        }

        /// <summary>
        ///  The path of the directory holding the TMC Library File.
        /// </summary>
        public string Path
        {
            get
            {
                string Path__ = "";
                var PathCallback__ = new Native.GetStringCallback((Ctx, Str) =>
                {
                    Path__ = Str;
                    return 0;
                });
                int hr = Native.ITcModuleInfo_get_Path(GetHandle(),
                                                       PathCallback__,
                                                       IntPtr.Zero);

                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( Path__ ); // release is possible after Get call
            }
        }

        /// <summary>
        ///  General informations describing the module or the referenced type.
        /// </summary>
        public ITcPropertyCollection Properties
        {
            get
            {
                ITcPropertyCollection value;
                using (var _valueHandle = new SharedHandle())
                {
                    int hr = Native.ITcModuleInfo_get_Properties(GetHandle(),
                                                                 out _valueHandle.Ptr);
                    if (hr != 0)
                    {
                        Marshal.ThrowExceptionForHR(hr);
                    }
                    value = (bool)_valueHandle ? new TcPropertyCollection(_valueHandle.Ptr) : null;
                }

                return value; // release is possible after Get call
            }
        }

        /// <summary>
        ///  Returns whether the module template info is marked as hidden.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                bool value;
                int hr = Native.ITcModuleInfo_get_IsHidden(GetHandle(),
                                                           out value);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( value ); // release is possible after Get call
            }
        }

        /// <summary>
        ///  TC_SM/instantiated OCF-Codul/NS Tc2-class/Least class denominator implied by the OCF factory.
        /// </summary>
        public string TcSmClass
        {
            get
            {
                string TcSmClass__ = "";
                var TcSmClassCallback__ = new Native.GetStringCallback((Ctx, Str) =>
                {
                    TcSmClass__ = Str;
                    return 0;
                });
                int hr = Native.ITcModuleInfo_get_TcSmClass(GetHandle(),
                                                            TcSmClassCallback__,
                                                            IntPtr.Zero);

                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( TcSmClass__ ); // release is possible after Get call
            }
        }

        /// <summary>
        ///  The class factory.
        /// </summary>
        public string ClassFactory
        {
            get
            {
                string ClassFactory__ = "";
                var ClassFactoryCallback__ = new Native.GetStringCallback((Ctx, Str) =>
                {
                    ClassFactory__ = Str;
                    return 0;
                });
                int hr = Native.ITcModuleInfo_get_ClassFactory(GetHandle(),
                                                               ClassFactoryCallback__,
                                                               IntPtr.Zero);

                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( ClassFactory__ ); // release is possible after Get call
            }
        }

        /// <summary>
        ///  The class factory version, i.e. the newer one of the default or the user selected version.
        /// </summary>
        public string ClassFactoryVersion
        {
            get
            {
                string ClassFactoryVersion__ = "";
                var ClassFactoryVersionCallback__ = new Native.GetStringCallback((Ctx, Str) =>
                {
                    ClassFactoryVersion__ = Str;
                    return 0;
                });
                int hr = Native.ITcModuleInfo_get_ClassFactoryVersion(GetHandle(),
                                                                      ClassFactoryVersionCallback__,
                                                                      IntPtr.Zero);

                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return( ClassFactoryVersion__ ); // release is possible after Get call
            }
        }

        /// <summary>
        ///  The other version(s) of the used class factory.
        /// </summary>
        public string[] OtherClassFactoryVersions
        {
            get
            {
                // Declared outside the try so the finally block can reach it.
                GCHandle callbackHandle__ = new GCHandle();
        		try
        		{
        			var list__ = new List<string>();
        			// The handle turns the list into the IntPtr passed as Ctx. Each callback
        			// resolves it and appends one version string, so versions keep native's
        			// delivery order, and no callbacks give an empty array.
        			callbackHandle__ = GCHandle.Alloc( list__); 
        			var HandleIndividualStringCallback__ = new Native.GetStringCallback((Ctx, Str) =>
        			{
        				((List<string>)GCHandle.FromIntPtr(Ctx).Target).Add(Str);
        				return 0;
        			});
                    int hr = Native.ITcModuleInfo_get_OtherClassFactoryVersions(GetHandle(),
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
        			// Freed after native returns; native must not use the Ctx pointer after this
        			// point.
        			callbackHandle__.Free();
        		}
            }
        }
    };

}
