/*
 * Wraps native TwinCAT type-system objects as managed classes that each hold a native handle: data
 * areas, vendor info, vendors, interface pointers, data pointers and array data pointers. Every
 * property and method passes GetHandle() and its arguments to a matching Native entry point and
 * hands the returned status to GetError. None of these classes declares fields, so each read goes
 * back to the native object. Strings come back through a callback that stores the text in a local.
 * Arrays come back through a size query followed by a fill into unmanaged memory, and child
 * objects through a SharedHandle that is either wrapped in a new managed object or turned into
 * null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Represents a TwinCAT data area
	/// </summary>
	public class TcDataArea : TcAdsSymbol, ITcDataArea
	{
		/// <summary>
		/// The handle goes to the base class, and every member below reads it back through
		/// GetHandle() rather than keeping its own copy.
		/// </summary>
		internal TcDataArea(IntPtr h) : base(h) { }
		/// <inheritdoc />
		public Boolean DisableCodeGen
		{
			// Each scalar property has the same shape: the getter passes an out variable to the
			// native getter, checks the status with GetError, then returns the value; the setter
			// forwards the value unchanged.
			get { GetError(Native.ITcDataArea_get_DisableCodeGen(GetHandle(), out var ret)); return ret; }
			set { GetError(Native.ITcDataArea_put_DisableCodeGen(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public UInt32 AreaNo
		{
			get { GetError(Native.ITcDataArea_get_AreaNo(GetHandle(), out var ret)); return ret; }
			set { GetError(Native.ITcDataArea_put_AreaNo(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public TcDataAreaType AreaType
		{
			get { GetError(Native.ITcDataArea_get_AreaType(GetHandle(), out var ret)); return ret; }
			set { GetError(Native.ITcDataArea_put_AreaType(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public TcDataAreaFlags Flags
		{
			get { GetError(Native.ITcDataArea_get_Flags(GetHandle(), out var ret)); return ret; }
			set { GetError(Native.ITcDataArea_put_Flags(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public Int32 AlignmentBits
		{
			get { GetError(Native.ITcDataArea_get_AlignmentBits(GetHandle(), out var ret)); return ret; }
			set { GetError(Native.ITcDataArea_put_AlignmentBits(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public UInt32 Span
		{
			get { GetError(Native.ITcDataArea_get_Span(GetHandle(), out var ret)); return ret; }
			set { GetError(Native.ITcDataArea_put_Span(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public UInt32 ContextId
		{
			get { GetError(Native.ITcDataArea_get_ContextId(GetHandle(), out var ret)); return ret; }
			set { GetError(Native.ITcDataArea_put_ContextId(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public UInt32 GetByteSize(TcTarget Target)
		{
			// Unlike the properties, the byte size is asked for a given Target, and the native
			// call returns it through the out parameter.
			GetError(Native.ITcDataArea_GetByteSize(GetHandle(), Target, out var ret));
			return ret;
		}

		/// <inheritdoc/>
		public UInt32[] Exclude
		{
			get
			{
				// Starts at zero so the finally block can run even if an exception is thrown
				// before allocation; FreeHGlobal does nothing for IntPtr.Zero.
				IntPtr ptr = IntPtr.Zero;
				try
				{
					Int32 pcExclude = 0;
					// With ptr still zero, this first call only fills pcExclude with the element
					// count that sizes the buffer.
					GetError(Native.ITcDataArea_get_Exclude(GetHandle(), ptr, ref pcExclude));
					// Four bytes per element, matching the UInt32 elements copied out below; for a
					// count of 3 this allocates 12 bytes.
					ptr = Marshal.AllocHGlobal(pcExclude * Marshal.SizeOf<Int32>());

					// The second call fills the buffer, and because pcExclude is passed by ref
					// again, the count used afterwards is whatever this call leaves.
					GetError(Native.ITcDataArea_get_Exclude(GetHandle(), ptr, ref pcExclude));

					var __pExclude__ = new UInt32[pcExclude];
					int elCount = pcExclude;
					int bytes = elCount * Marshal.SizeOf<UInt32>();
					// The data is copied twice, first from unmanaged memory into bytes with
					// Marshal.Copy, which has no UInt32[] overload, then into the UInt32 array
					// with Buffer.BlockCopy. For 3 elements, 12 bytes pass through this buffer
					// into three entries.
					byte[] buffer = new byte[bytes];
					Marshal.Copy(ptr, buffer, 0, bytes);
					Buffer.BlockCopy(buffer, 0, __pExclude__, 0, bytes);
					return __pExclude__;
				}
				finally
				{
					// Runs on both return and exception, releasing whatever buffer was allocated.
					Marshal.FreeHGlobal(ptr);
				}
			}
			set
			{
				// The array and its length go to native code together; a null value throws
				// NullReferenceException at value.Length before any native call.
				GetError(Native.ITcDataArea_put_Exclude(GetHandle(), value, value.Length));
			}
		}
		/// <inheritdoc />
		public ITcDataAreaSymbolCollection Symbols
		{
			get
			{
				// The handle is disposed when the getter exits, after the wrapper has been built
				// from its Ptr; a handle that tests false yields null instead of a wrapper.
				using var handle = new SharedHandle();
				GetError(Native.ITcDataArea_get_Symbols(GetHandle(), out handle.Ptr));
				return handle ? new TcDataAreaSymbolCollection(handle.Ptr) : null;
			}
		}


		/// <inheritdoc />
		public String Xml
		{
			get
			{
				// Stays empty if the native side never invokes the callback.
				string __pXml__ = "";

				// The callback writes the received string into the captured local and returns 0;
				// if it is called more than once, the last string wins. It ignores its context
				// argument, matching the IntPtr.Zero passed below.
				Native.GetStringCallback __pXmlCallback__ = (ctx, str) => {
					__pXml__ = str;
					return 0;
				};

				// The delegate is held in a local for the whole native call, so it stays reachable
				// while native code may call it.
				GetError(Native.ITcDataArea_get_Xml(GetHandle(), __pXmlCallback__, IntPtr.Zero));

				return __pXml__;
			}
			// Unlike SetShortName, a null value is passed on as is.
			set { GetError(Native.ITcDataArea_put_Xml(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public String CreateDataTypeAttr
		{
			get
			{
				string __pName__ = "";

				// Same callback pattern as Xml: the result is the last string delivered, or empty
				// if none arrives.
				Native.GetStringCallback __pNameCallback__ = (ctx, str) => {
					__pName__ = str;
					return 0;
				};

				GetError(Native.ITcDataArea_get_CreateDataTypeAttr(GetHandle(), __pNameCallback__, IntPtr.Zero));

				return __pName__;
			}
			set { GetError(Native.ITcDataArea_put_CreateDataTypeAttr(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public Boolean IsLocked
		{
			get { GetError(Native.ITcDataArea_get_IsLocked(GetHandle(), out var ret)); return ret; }
		}

		/// <inheritdoc />
		public ITcModulePropertyCollection DataAreaProperties
		{
			get
			{
				using var handle = new SharedHandle();
				GetError(Native.ITcDataArea_get_DataAreaProperties(GetHandle(), out handle.Ptr));
				// Same SharedHandle pattern as Symbols: null when the handle tests false,
				// otherwise a new wrapper on each read.
				return handle ? new TcModulePropertyCollection(handle.Ptr) : null;
			}
		}

		/// <inheritdoc />
		public void SetShortName(String Name)
		{
			// A null Name is sent as an empty string, so this native call never receives null.
			GetError(Native.ITcDataArea_SetShortName(GetHandle(), Name ?? ""));
		}

		/// <inheritdoc />
		public void UpdateSymbolBitOffsets()
		{
			// Only the returned status is checked; any change lands on the native object and shows
			// up in later property reads.
			GetError(Native.ITcDataArea_UpdateSymbolBitOffsets(GetHandle()));
		}

		/// <inheritdoc />
		public void UpdateDataType()
		{
			GetError(Native.ITcDataArea_UpdateDataType(GetHandle()));
		}
	}

	/// <summary>
	/// Represents a TwinCAT Vendor Info object
	/// </summary>
	public class TcVendorInfo : HandleOwner, ITcVendorInfo
	{
		/// <summary>
		/// Derives directly from HandleOwner rather than TcAdsSymbol, so it carries none of the
		/// symbol members of the data area.
		/// </summary>
		internal TcVendorInfo(IntPtr h) : base(h) { }
		/// <inheritdoc />
		public String Name
		{
			get
			{
				string __pName__ = "";

				Native.GetStringCallback __pNameCallback__ = (ctx, str) => {
					__pName__ = str;
					return 0;
				};

				GetError(Native.ITcVendorInfo_get_Name(GetHandle(), __pNameCallback__, IntPtr.Zero));

				return __pName__;
			}
		}

		/// <inheritdoc />
		public Byte[] GetImageData(Boolean x14)
		{
			IntPtr ptr = IntPtr.Zero;
			try
			{
				Int32 pcSize = 0;
				// Size query then fill, as in TcDataArea.Exclude, with x14 passed unchanged to
				// both calls.
				GetError(Native.ITcVendorInfo_GetImageData(GetHandle(), x14, ptr, ref pcSize));
				ptr = Marshal.AllocHGlobal(pcSize * Marshal.SizeOf<Int32>());

				GetError(Native.ITcVendorInfo_GetImageData(GetHandle(), x14, ptr, ref pcSize));

				// Bytes copy straight into the result array without an intermediate buffer; the
				// length is pcSize as left by the second call.
				var ppData = new Byte[pcSize];
				int elCount = pcSize;
				int bytes = elCount * Marshal.SizeOf<Byte>();
				Marshal.Copy(ptr, ppData, 0, bytes);
				return ppData;
			}
			finally
			{
				Marshal.FreeHGlobal(ptr);
			}
		}
	}

	/// <summary>
	/// Represents a TwinCAT vendor object
	/// </summary>
	public class TcVendor : HandleOwner, ITcVendor
	{
		internal TcVendor(IntPtr h) : base(h) { }
		/// <inheritdoc />
		public String Name
		{
			get
			{
				string __pName__ = "";

				Native.GetStringCallback __pNameCallback__ = (ctx, str) => {
					__pName__ = str;
					return 0;
				};

				GetError(Native.ITcVendor_get_Name(GetHandle(), __pNameCallback__, IntPtr.Zero));

				return __pName__;
			}
			// Unlike TcVendorInfo, the name can also be written here.
			set { GetError(Native.ITcVendor_put_Name(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public Byte[] GetImageData(Boolean x14)
		{
			IntPtr ptr = IntPtr.Zero;
			try
			{
				Int32 pcSize = 0;
				// Same two-call pattern as TcVendorInfo.GetImageData: first ask for pcSize, then
				// allocate and fill.
				GetError(Native.ITcVendor_GetImageData(GetHandle(), x14, ptr, ref pcSize));
				ptr = Marshal.AllocHGlobal(pcSize * Marshal.SizeOf<Int32>());

				GetError(Native.ITcVendor_GetImageData(GetHandle(), x14, ptr, ref pcSize));

				var ppData = new Byte[pcSize];
				int elCount = pcSize;
				int bytes = elCount * Marshal.SizeOf<Byte>();
				Marshal.Copy(ptr, ppData, 0, bytes);
				return ppData;
			}
			finally
			{
				Marshal.FreeHGlobal(ptr);
			}
		}

		/// <inheritdoc />
		public void SetImageData(Boolean x14, Byte[] pData)
		{
			// A null pData is sent with length 0, unlike the array setters, which read
			// value.Length directly and throw on null.
			var pcSize = pData == null ? 0 : pData.Length;
			GetError(Native.ITcVendor_SetImageData(GetHandle(), x14, pData, pcSize));
		}

		/// <inheritdoc />
		public String ToXmlString()
		{
			// Same callback pattern as the Xml getters; returns empty if no string is delivered.
			string __pStr__ = "";

			Native.GetStringCallback __pStrCallback__ = (ctx, str) => {
				__pStr__ = str;
				return 0;
			};

			GetError(Native.ITcVendor_ToXmlString(GetHandle(), __pStrCallback__, IntPtr.Zero));

			return __pStr__;
		}
	}

	/// <summary>
	/// Represents a TwinCAT interface pointer
	/// </summary>
	public class TcInterfacePointer : TcAdsSymbol, ITcInterfacePointer
	{
		internal TcInterfacePointer(IntPtr h) : base(h) { }
		/// <inheritdoc />
		public Boolean DisableCodeGen
		{
			get { GetError(Native.ITcInterfacePointer_get_DisableCodeGen(GetHandle(), out var ret)); return ret; }
			set { GetError(Native.ITcInterfacePointer_put_DisableCodeGen(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public UInt32 Ptcid
		{
			get { GetError(Native.ITcInterfacePointer_get_Ptcid(GetHandle(), out var ret)); return ret; }
			set { GetError(Native.ITcInterfacePointer_put_Ptcid(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public Guid Iid
		{
			get { GetError(Native.ITcInterfacePointer_get_Iid(GetHandle(), out var ret)); return ret; }
			set { GetError(Native.ITcInterfacePointer_put_Iid(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public ITcTypeRef TypeRef
		{
			get
			{
				using var handle = new SharedHandle();
				GetError(Native.ITcInterfacePointer_get_TypeRef(GetHandle(), out handle.Ptr));
				return handle ? new TcTypeRef(handle.Ptr) : null;
			}
			// A non-null value must derive from HandleOwner or the cast throws
			// InvalidCastException; null is sent as IntPtr.Zero.
			set { GetError(Native.ITcInterfacePointer_put_TypeRef(GetHandle(), value != null ? ((HandleOwner)value).GetHandle() : IntPtr.Zero)); }
		}

		/// <inheritdoc/>
		public UInt32[] ContextIds
		{
			get
			{
				IntPtr ptr = IntPtr.Zero;
				try
				{
					Int32 pcContextIds = 0;
					// Same size-query-then-fill sequence as TcDataArea.Exclude, with pcContextIds
					// carrying the count between the calls.
					GetError(Native.ITcInterfacePointer_get_ContextIds(GetHandle(), ptr, ref pcContextIds));
					ptr = Marshal.AllocHGlobal(pcContextIds * Marshal.SizeOf<Int32>());

					GetError(Native.ITcInterfacePointer_get_ContextIds(GetHandle(), ptr, ref pcContextIds));

					var __pContextIds__ = new UInt32[pcContextIds];
					int elCount = pcContextIds;
					int bytes = elCount * Marshal.SizeOf<UInt32>();
					byte[] buffer = new byte[bytes];
					Marshal.Copy(ptr, buffer, 0, bytes);
					Buffer.BlockCopy(buffer, 0, __pContextIds__, 0, bytes);
					return __pContextIds__;
				}
				finally
				{
					Marshal.FreeHGlobal(ptr);
				}
			}
			set
			{
				// A null array throws NullReferenceException at value.Length before the native
				// call.
				GetError(Native.ITcInterfacePointer_put_ContextIds(GetHandle(), value, value.Length));
			}
		}


		/// <inheritdoc />
		public UInt32 GetDefault(out Boolean pIsParent)
		{
			// The native call fills both outputs: pIsParent goes straight into the caller's out
			// parameter and the UInt32 is returned.
			GetError(Native.ITcInterfacePointer_GetDefault(GetHandle(), out pIsParent, out var ret));
			return ret;
		}

		/// <inheritdoc />
		public void SetDefault(Boolean IsParent, UInt32 Otcid)
		{
			// Takes the same pair that GetDefault returns, so a value read there can be written
			// back here.
			GetError(Native.ITcInterfacePointer_SetDefault(GetHandle(), IsParent, Otcid));
		}

		/// <inheritdoc />
		public Boolean IsLocked
		{
			get { GetError(Native.ITcInterfacePointer_get_IsLocked(GetHandle(), out var ret)); return ret; }
		}


		/// <inheritdoc />
		public void SetShortName(String Name)
		{
			GetError(Native.ITcInterfacePointer_SetShortName(GetHandle(), Name ?? ""));
		}
	}

	/// <summary>
	/// Represents a TwinCAT data pointer
	/// </summary>
	public class TcDataPointer : TcAdsSymbol, ITcDataPointer
	{
		internal TcDataPointer(IntPtr h) : base(h) { }
		/// <inheritdoc />
		public Boolean DisableCodeGen
		{
			get { GetError(Native.ITcDataPointer_get_DisableCodeGen(GetHandle(), out var ret)); return ret; }
			set { GetError(Native.ITcDataPointer_put_DisableCodeGen(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public UInt32 Ptcid
		{
			get { GetError(Native.ITcDataPointer_get_Ptcid(GetHandle(), out var ret)); return ret; }
			set { GetError(Native.ITcDataPointer_put_Ptcid(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public ITcTypeRef TypeRef
		{
			get
			{
				using var handle = new SharedHandle();
				GetError(Native.ITcDataPointer_get_TypeRef(GetHandle(), out handle.Ptr));
				return handle ? new TcTypeRef(handle.Ptr) : null;
			}
			// Same cast rule as the interface pointer's TypeRef setter: null becomes IntPtr.Zero,
			// and other values must derive from HandleOwner.
			set { GetError(Native.ITcDataPointer_put_TypeRef(GetHandle(), value != null ? ((HandleOwner)value).GetHandle() : IntPtr.Zero)); }
		}

		/// <inheritdoc />
		public ITcArrayInfoCollection ArrayInfos
		{
			get
			{
				using var handle = new SharedHandle();
				GetError(Native.ITcDataPointer_get_ArrayInfos(GetHandle(), out handle.Ptr));
				return handle ? new TcArrayInfoCollection(handle.Ptr) : null;
			}
			// The collection must derive from HandleOwner; its handle, not a copy of its items, is
			// what the native side receives.
			set { GetError(Native.ITcDataPointer_put_ArrayInfos(GetHandle(), value != null ? ((HandleOwner)value).GetHandle() : IntPtr.Zero)); }
		}

		/// <inheritdoc/>
		public UInt32[] ContextIds
		{
			get
			{
				IntPtr ptr = IntPtr.Zero;
				try
				{
					Int32 pcContextIds = 0;
					GetError(Native.ITcDataPointer_get_ContextIds(GetHandle(), ptr, ref pcContextIds));
					ptr = Marshal.AllocHGlobal(pcContextIds * Marshal.SizeOf<Int32>());

					GetError(Native.ITcDataPointer_get_ContextIds(GetHandle(), ptr, ref pcContextIds));

					var __pContextIds__ = new UInt32[pcContextIds];
					int elCount = pcContextIds;
					int bytes = elCount * Marshal.SizeOf<UInt32>();
					byte[] buffer = new byte[bytes];
					Marshal.Copy(ptr, buffer, 0, bytes);
					Buffer.BlockCopy(buffer, 0, __pContextIds__, 0, bytes);
					return __pContextIds__;
				}
				finally
				{
					Marshal.FreeHGlobal(ptr);
				}
			}
			set
			{
				GetError(Native.ITcDataPointer_put_ContextIds(GetHandle(), value, value.Length));
			}
		}


		/// <inheritdoc />
		public UInt32 NumDefaults
		{
			// Read-only count of defaults; Idx in the methods below is not checked on the managed
			// side, so range errors surface only through the native status.
			get { GetError(Native.ITcDataPointer_get_NumDefaults(GetHandle(), out var ret)); return ret; }
		}


		/// <inheritdoc />
		public TcDataPtrData GetDefault(UInt32 Idx)
		{
			// Idx is passed unchecked, and the default comes back through the out parameter.
			GetError(Native.ITcDataPointer_GetDefault(GetHandle(), Idx, out TcDataPtrData _Def));
			return _Def;
		}

		/// <inheritdoc />
		public void AddDefault(TcDataPtrData Def)
		{
			GetError(Native.ITcDataPointer_AddDefault(GetHandle(), Def));
		}

		/// <inheritdoc />
		public void SetDefault(UInt32 Idx, TcDataPtrData Def)
		{
			GetError(Native.ITcDataPointer_SetDefault(GetHandle(), Idx, Def));
		}

		/// <inheritdoc />
		public void RemoveDefault(UInt32 Idx)
		{
			// Only the status is checked, so reread NumDefaults afterwards rather than relying on
			// an earlier count.
			GetError(Native.ITcDataPointer_RemoveDefault(GetHandle(), Idx));
		}

		/// <inheritdoc />
		public void ClearDefaults()
		{
			GetError(Native.ITcDataPointer_ClearDefaults(GetHandle()));
		}

		/// <inheritdoc />
		public String Xml
		{
			get
			{
				string __pStr__ = "";

				Native.GetStringCallback __pStrCallback__ = (ctx, str) => {
					__pStr__ = str;
					return 0;
				};

				GetError(Native.ITcDataPointer_get_Xml(GetHandle(), __pStrCallback__, IntPtr.Zero));

				return __pStr__;
			}
			set { GetError(Native.ITcDataPointer_put_Xml(GetHandle(), value)); }
		}

		/// <inheritdoc />
		public Boolean IsLocked
		{
			get { GetError(Native.ITcDataPointer_get_IsLocked(GetHandle(), out var ret)); return ret; }
		}


		/// <inheritdoc />
		public void SetShortName(String Name)
		{
			GetError(Native.ITcDataPointer_SetShortName(GetHandle(), Name ?? ""));
		}
	}

	/// <summary>
	/// Represents a TwinCAT array data pointer
	/// </summary>
	public class TcArrayDataPointer : TcDataPointer, ITcArrayDataPointer
	{
		/// <summary>
		/// Shares its handle with the TcDataPointer base, so the data pointer members and the
		/// dimension members below act on the same native object.
		/// </summary>
		internal TcArrayDataPointer(IntPtr h) : base(h) { }
		/// <inheritdoc />
		public Int32 ElmCount
		{
			// Read-only; the dimension list changes only through AddDim, SetDim and RemoveDim.
			get { GetError(Native.ITcArrayDataPointer_get_ElmCount(GetHandle(), out var ret)); return ret; }
		}

		/// <inheritdoc />
		public Int32 DimCount
		{
			get { GetError(Native.ITcArrayDataPointer_get_DimCount(GetHandle(), out var ret)); return ret; }
		}


		/// <inheritdoc />
		public TcDimData GetDim(Int32 Index)
		{
			// Index is passed unchecked, so out-of-range values are reported only through the
			// native status handed to GetError.
			GetError(Native.ITcArrayDataPointer_GetDim(GetHandle(), Index, out TcDimData _DimData));
			return _DimData;
		}

		/// <inheritdoc />
		public void SetDim(Int32 Index, TcDimData DimData)
		{
			GetError(Native.ITcArrayDataPointer_SetDim(GetHandle(), Index, DimData));
		}

		/// <inheritdoc />
		public void AddDim(TcDimData DimData)
		{
			GetError(Native.ITcArrayDataPointer_AddDim(GetHandle(), DimData));
		}

		/// <inheritdoc />
		public void RemoveDim(Int32 Index)
		{
			// Only the status is checked; reread DimCount and ElmCount afterwards instead of
			// keeping earlier values.
			GetError(Native.ITcArrayDataPointer_RemoveDim(GetHandle(), Index));
		}
	}

}

#pragma warning restore
