/*
 * Managed facade for a native type description. TcTypeDescImpl maps every ITcTypeDesc member onto
 * one Native function that takes the handle kept by HandleOwner, and TcTmlTypeDescImpl adds
 * LibraryFolder and Licenses over the same handle. Scalars come back through out parameters,
 * strings through StringWrapper, arrays through ArrayWrapper, and nested objects through
 * SharedHandle. A nested object is wrapped in the matching Impl or collection class, or returned
 * as null when its handle tests false. Object setters pass the argument's handle via GetHandlePtr,
 * or IntPtr.Zero for null. Every native call is followed by a check that throws through
 * NativeException when the status is negative.
 */
using System;
using System.Linq;

namespace Privalix.TwinCAT.TypeSystem
{
	internal class TcTypeDescImpl : HandleOwner,ITcTypeDesc,IDynamicCastable
	{
		
		/// <summary>
		/// HandleOwner keeps the raw handle h. Every member below reads it back with GetHandle()
		/// and hands it to a Native function, and no member here checks it for zero first.
		/// </summary>
		internal TcTypeDescImpl(IntPtr h) : base(h){}
		
		public Guid Guid
		{
			get
			{
				Guid _guid;
				// A negative status throws before _guid is returned, so callers never see the
				// unset out value; zero or a positive status such as 1 both pass the check.
				int hr = Native.ITcTypeDesc_get_Guid(GetHandle(), out _guid);
				if(hr < 0) NativeException.Throw(hr);
				return _guid;
			}
		} // Guid Guid ( get )

		public String Name
		{
			get
			{
				using(var _Name = new StringWrapper())
				{
					int hr = Native.ITcTypeDesc_get_Name(GetHandle(), out _Name.m_str);
					if(hr < 0) NativeException.Throw(hr);
					return _Name.ToString();
				}
			}
			set
			{
				// StringWrapper(value) builds the native form of the new name in m_str. The using
				// block keeps it alive for the whole put_Name call and releases it once the status
				// has been checked or the exception has left the block.
				using(var _Name = new StringWrapper(value))
				{
					int hr = Native.ITcTypeDesc_put_Name(GetHandle(), _Name.m_str);
					if(hr < 0) NativeException.Throw(hr);
				}
			}
		} // String Name ( get , put )

		public String NameSpace
		{
			get
			{
				using(var _NameSpace = new StringWrapper())
				{
					int hr = Native.ITcTypeDesc_get_NameSpace(GetHandle(), out _NameSpace.m_str);
					if(hr < 0) NativeException.Throw(hr);
					return _NameSpace.ToString();
				}
			}
			set
			{
				using(var _NameSpace = new StringWrapper(value))
				{
					int hr = Native.ITcTypeDesc_put_NameSpace(GetHandle(), _NameSpace.m_str);
					if(hr < 0) NativeException.Throw(hr);
				}
			}
		} // String NameSpace ( get , put )

		public ITcLangTxt DisplayName
		{
			get
			{
				// SharedHandle receives whatever pointer get_DisplayName writes to Ptr. The
				// SharedHandle itself is disposed when the block ends, after the result object has
				// been built from that pointer.
				using(var _DisplayName = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_DisplayName(GetHandle(), out _DisplayName.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					// Casting the SharedHandle to bool tells whether an object came back, so an
					// absent result yields null rather than a TcLangTxtImpl around an empty
					// pointer. Each read builds a new wrapper, so two reads never return the same
					// managed object.
					return (bool)_DisplayName ? new TcLangTxtImpl(_DisplayName.Ptr) : null;
				}
			}
			set
			{
				// A null value is sent as IntPtr.Zero instead of raising here; otherwise
				// GetHandlePtr supplies the handle held by the object passed in.
				int hr = Native.ITcTypeDesc_put_DisplayName(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcLangTxt DisplayName ( get , put )

		public ITcLangTxt Comment
		{
			get
			{
				using(var _Comment = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_Comment(GetHandle(), out _Comment.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					// Comment and Unit use the same TcLangTxtImpl wrapper as DisplayName, so these
					// three text properties share one managed type.
					return (bool)_Comment ? new TcLangTxtImpl(_Comment.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_Comment(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcLangTxt Comment ( get , put )

		public ITcTypeRef BaseTypeRef
		{
			get
			{
				using(var _BaseTypeRef = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_BaseTypeRef(GetHandle(), out _BaseTypeRef.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					// BaseTypeRef and ExtendsType both come back as TcTypeRefImpl, yet they are
					// separate native properties read by separate calls.
					return (bool)_BaseTypeRef ? new TcTypeRefImpl(_BaseTypeRef.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_BaseTypeRef(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcTypeRef BaseTypeRef ( get , put )

		public ITcArrayInfoCollection ArrayInfos
		{
			get
			{
				using(var _ArrayInfos = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_ArrayInfos(GetHandle(), out _ArrayInfos.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					// Collections are wrapped directly in their collection class, here
					// TcArrayInfoCollection, and follow the same null rule as single objects.
					return (bool)_ArrayInfos ? new TcArrayInfoCollection(_ArrayInfos.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_ArrayInfos(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcArrayInfoCollection ArrayInfos ( get , put )

		public ITcEnumInfoCollection EnumInfos
		{
			get
			{
				using(var _EnumInfos = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_EnumInfos(GetHandle(), out _EnumInfos.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					return (bool)_EnumInfos ? new TcEnumInfoCollection(_EnumInfos.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_EnumInfos(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcEnumInfoCollection EnumInfos ( get , put )

		public ITcLangTxt Unit
		{
			get
			{
				using(var _Unit = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_Unit(GetHandle(), out _Unit.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					return (bool)_Unit ? new TcLangTxtImpl(_Unit.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_Unit(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcLangTxt Unit ( get , put )

		public ITcPropertyItemCollection PropertyItems
		{
			get
			{
				using(var PropertyItems = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_PropertyItems(GetHandle(), out PropertyItems.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					// The local here has the same name as the property, PropertyItems. Inside this
					// block that name means the SharedHandle, so this line reads its Ptr and does
					// not call the getter recursively.
					return (bool)PropertyItems ? new TcPropertyItemCollection(PropertyItems.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_PropertyItems(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcPropertyItemCollection PropertyItems ( get , put )

		public ITcSubItemCollection SubItems
		{
			get
			{
				using(var _SubItems = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_SubItems(GetHandle(), out _SubItems.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					return (bool)_SubItems ? new TcSubItemCollection(_SubItems.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_SubItems(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcSubItemCollection SubItems ( get , put )

		public ITcMethodCollection Methods
		{
			get
			{
				using(var _Methods = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_Methods(GetHandle(), out _Methods.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					// Methods can be set, while AllMethods further down is read-only; both are
					// wrapped as TcMethodCollection but come from separate native getters.
					return (bool)_Methods ? new TcMethodCollection(_Methods.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_Methods(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcMethodCollection Methods ( get , put )

		public ITcDefault Default
		{
			get
			{
				using(var _Default = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_Default(GetHandle(), out _Default.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					return (bool)_Default ? new TcDefaultImpl(_Default.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_Default(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcDefault Default ( get , put )

		/// <summary>
		/// Implements returns a collection of type references, while ImplementedInterfaceCount near
		/// the end gets a count through its own native call; this class does not tie the two
		/// together.
		/// </summary>
		public ITcTypeRefCollection Implements
		{
			get
			{
				using(var _Implements = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_Implements(GetHandle(), out _Implements.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					return (bool)_Implements ? new TcTypeRefCollection(_Implements.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_Implements(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcTypeRefCollection Implements ( get , put )

		public ITcTypeRef ExtendsType
		{
			get
			{
				using(var _ExtendsType = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_ExtendsType(GetHandle(), out _ExtendsType.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					return (bool)_ExtendsType ? new TcTypeRefImpl(_ExtendsType.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_ExtendsType(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcTypeRef ExtendsType ( get , put )

		public String[] Actions
		{
			get
			{
				using(var _Actions = new ArrayWrapper())
				{
					int hr = Native.ITcTypeDesc_get_Actions(GetHandle(), out _Actions.m_psa);
					if(hr < 0) NativeException.Throw(hr);
					// ToStringArray turns the native array held in m_psa into a managed String[]
					// before the ArrayWrapper is disposed at the end of the block.
					return _Actions.ToStringArray();
				}
			}
			set
			{
				// StringWrapperCollection builds one native string per element of value, and the
				// using block keeps them all until put_Actions has returned.
				using(var _Actions = new StringWrapperCollection(value))
				{
					// The cast to IntPtr[] yields the string pointers and Count gives their
					// number; for example, three actions go across as a three-element pointer
					// array and 3.
					int hr = Native.ITcTypeDesc_put_Actions(GetHandle(), (IntPtr[])_Actions, _Actions.Count);
					if(hr < 0) NativeException.Throw(hr);
				}
			}
		} // String[] Actions ( get , put )

		public ITcFormatCollection Formats
		{
			get
			{
				using(var _Formats = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_Formats(GetHandle(), out _Formats.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					return (bool)_Formats ? new TcFormatCollection(_Formats.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_Formats(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcFormatCollection Formats ( get , put )

		public ITcPropertyCollection Properties
		{
			get
			{
				using(var _Properties = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_Properties(GetHandle(), out _Properties.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					return (bool)_Properties ? new TcPropertyCollection(_Properties.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_Properties(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcPropertyCollection Properties ( get , put )
	
		/// <summary>
		/// Hides holds a collection of Guid values, while Hide further down takes an ITcType handle
		/// instead of a Guid.
		/// </summary>
		public ITcGuidCollection Hides
		{
			get
			{
				using(var _Hides = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_Hides(GetHandle(), out _Hides.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					return (bool)_Hides ? new TcGuidCollection(_Hides.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_Hides(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcGuidCollection Hides ( get , put )

		public ITcRelationCollection Relations
		{
			get
			{
				using(var _Relations = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_Relations(GetHandle(), out _Relations.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					return (bool)_Relations ? new TcRelationCollection(_Relations.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_Relations(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcRelationCollection Relations ( get , put )

		/// <summary>
		/// Xml is read and written through its own get_Xml and put_Xml calls, which are separate
		/// from ToXmlString and ImportFromXmlString below; this class does not route one through
		/// the other.
		/// </summary>
		public String Xml
		{
			get
			{
				using(var _Xml = new StringWrapper())
				{
					int hr = Native.ITcTypeDesc_get_Xml(GetHandle(), out _Xml.m_str);
					if(hr < 0) NativeException.Throw(hr);
					return _Xml.ToString();
				}
			}
			set
			{
				using(var _Xml = new StringWrapper(value))
				{
					int hr = Native.ITcTypeDesc_put_Xml(GetHandle(), _Xml.m_str);
					if(hr < 0) NativeException.Throw(hr);
				}
			}
		} // String Xml ( get , put )

		public ITcMethod FunctionPtr
		{
			get
			{
				using(var _FunctionPtr = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_FunctionPtr(GetHandle(), out _FunctionPtr.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					// The result is typed as ITcMethod and wrapped in TcMethodImpl, the same
					// wrapper class used for single methods.
					return (bool)_FunctionPtr ? new TcMethodImpl(_FunctionPtr.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_FunctionPtr(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcMethod FunctionPtr ( get , put )

		/// <summary>
		/// TcTypeFlags is filled directly as an out parameter, and the setter passes the enum value
		/// unchanged, so flag combinations travel as whatever bits the value holds.
		/// </summary>
		public TcTypeFlags TypeFlags
		{
			get
			{
				TcTypeFlags _TypeFlags;
				int hr = Native.ITcTypeDesc_get_TypeFlags(GetHandle(), out _TypeFlags);
				if(hr < 0) NativeException.Throw(hr);
				return _TypeFlags;
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_TypeFlags(GetHandle(), value);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // TcTypeFlags TypeFlags ( get , put )

		public ITcEventInfoCollection EventIds
		{
			get
			{
				using(var _EventIds = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_EventIds(GetHandle(), out _EventIds.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					return (bool)_EventIds ? new TcEventInfoCollection(_EventIds.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_EventIds(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcEventInfoCollection EventIds ( get , put )

		public ITcTypeSystemEx TypeSystem
		{
			get
			{
				using(var _Result = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_TypeSystem(GetHandle(), out _Result.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					// TypeSystem is read-only and creates a new TcTypeSystem wrapper on each read
					// around the pointer the native call reports.
					return (bool)_Result ? new TcTypeSystem(_Result.Ptr) : null;
				}
			}
		} // ITcTypeSystemEx TypeSystem ( get )

		public ITcNamedConstantCollection NamedConstants
		{
			get
			{
				using(var _NamedConstants = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_NamedConstants(GetHandle(), out _NamedConstants.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					return (bool)_NamedConstants ? new TcNamedConstantCollection(_NamedConstants.Ptr) : null;
				}
			}
			set
			{
				int hr = Native.ITcTypeDesc_put_NamedConstants(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcNamedConstantCollection NamedConstants ( get , put )
	
		/// <summary>
		/// TypeCategory has no setter here; it comes back as the TcTypeCategory enum straight from
		/// the out parameter.
		/// </summary>
		public TcTypeCategory TypeCategory
		{
			get
			{
				TcTypeCategory _TypeCategory;
				int hr = Native.ITcTypeDesc_get_TypeCategory(GetHandle(), out _TypeCategory);
				if(hr < 0) NativeException.Throw(hr);
				return _TypeCategory;
			}
		} // TcTypeCategory TypeCategory ( get )

		/// <summary>
		/// LegacyTypeDesc is exposed only as IUnknown through UnknownImpl, so any narrower cast is
		/// left to the caller.
		/// </summary>
		public IUnknown LegacyTypeDesc
		{
			get
			{
				using(var _LegacyTypeDesc = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_LegacyTypeDesc(GetHandle(), out _LegacyTypeDesc.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					return (bool)_LegacyTypeDesc ? new UnknownImpl(_LegacyTypeDesc.Ptr) : null;
				}
			}			
		} // IUnknown LegacyTypeDesc ( get )
	
		public void ImportFromXmlString(String String)
		{
			// The XML text is converted to a native string that stays alive until the import call
			// returns.
			using(var _String = new StringWrapper(String))
			{
				int hr = Native.ITcTypeDesc_ImportFromXmlString(GetHandle(), _String.m_str);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // void ImportFromXmlString (  String )

		public void ImportFromBinaryBuffer(Byte[] pBuffer)
		{
			// A null buffer is sent with length 0 instead of failing on Length; for a 16-byte
			// array the call receives that array and 16.
			int _pBufferLength = pBuffer == null ? 0 : pBuffer.Length;
			int hr = Native.ITcTypeDesc_ImportFromBinaryBuffer(GetHandle(), pBuffer, _pBufferLength);
			if(hr < 0) NativeException.Throw(hr);
		} // void ImportFromBinaryBuffer (  Byte[] pBuffer )

		/// <summary>
		/// Bytes defaults to 8, so Pack() sends 8 and Pack(4) sends 4; no range check is made on
		/// the value here.
		/// </summary>
		public void Pack(UInt32 Bytes = 8)
		{
			int hr = Native.ITcTypeDesc_Pack(GetHandle(), Bytes);
			if(hr < 0) NativeException.Throw(hr);
		} // void Pack (  UInt32 Bytes = 8 )

		public void Align()
		{
			int hr = Native.ITcTypeDesc_Align(GetHandle());
			if(hr < 0) NativeException.Throw(hr);
		} // void Align (  )

		public ITcType CreateType()
		{
			using(var _Result = new SharedHandle())
			{
				int hr = Native.ITcTypeDesc_CreateType(GetHandle(), out _Result.Ptr);
				if(hr < 0) NativeException.Throw(hr);
				// CreateType wraps its result as TcTypeImpl, a class separate from this
				// description, or returns null when the handle tests false.
				return (bool)_Result ? new TcTypeImpl(_Result.Ptr) : null;
			}
		} // ITcType CreateType (  )

		public String ToXmlString()
		{
			using(var _Result = new StringWrapper())
			{
				int hr = Native.ITcTypeDesc_ToXmlString(GetHandle(), out _Result.m_str);
				if(hr < 0) NativeException.Throw(hr);
				return _Result.ToString();
			}
		} // String ToXmlString (  )

		/// <summary>
		/// Target defaults to TC_TARGET_32 for GetBitSize, GetCName, GetIecDeclaration and
		/// GetAlignmentReq, while the matching setters require it. A getter called without a target
		/// therefore reads the TC_TARGET_32 value, even when a setter was last called with another
		/// target.
		/// </summary>
		public Int64 GetBitSize(TcTarget Target = TcTarget.TC_TARGET_32)
		{
			Int64 _Result;
			int hr = Native.ITcTypeDesc_GetBitSize(GetHandle(), Target, out _Result);
			if(hr < 0) NativeException.Throw(hr);
			return _Result;
		} // Int64 GetBitSize (  TcTarget Target = TcTarget.TC_TARGET_32 )

		public void SetBitSize(TcTarget Target, Int64 BitSize)
		{
			int hr = Native.ITcTypeDesc_SetBitSize(GetHandle(), Target, BitSize);
			if(hr < 0) NativeException.Throw(hr);
		} // void SetBitSize (  TcTarget Target,  Int64 BitSize )

		public String GetCName(TcTarget Target = TcTarget.TC_TARGET_32)
		{
			using(var _Result = new StringWrapper())
			{
				int hr = Native.ITcTypeDesc_GetCName(GetHandle(), Target, out _Result.m_str);
				if(hr < 0) NativeException.Throw(hr);
				return _Result.ToString();
			}
		} // String GetCName (  TcTarget Target = TcTarget.TC_TARGET_32 )

		public void SetCName(TcTarget Target, String CName)
		{
			using(var _CName = new StringWrapper(CName))
			{
				int hr = Native.ITcTypeDesc_SetCName(GetHandle(), Target, _CName.m_str);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // void SetCName (  TcTarget Target,  String CName )

		public String GetIecDeclaration(TcTarget Target = TcTarget.TC_TARGET_32)
		{
			using(var _Result = new StringWrapper())
			{
				int hr = Native.ITcTypeDesc_GetIecDeclaration(GetHandle(), Target, out _Result.m_str);
				if(hr < 0) NativeException.Throw(hr);
				return _Result.ToString();
			}
		} // String GetIecDeclaration (  TcTarget Target = TcTarget.TC_TARGET_32 )

		public void SetIecDeclaration(TcTarget Target, String IecDecl)
		{
			using(var _IecDecl = new StringWrapper(IecDecl))
			{
				int hr = Native.ITcTypeDesc_SetIecDeclaration(GetHandle(), Target, _IecDecl.m_str);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // void SetIecDeclaration (  TcTarget Target,  String IecDecl )

		public void Hide(ITcType pType)
		{
			// A null pType is sent as IntPtr.Zero rather than rejected here, following the same
			// rule as the object setters above.
			int hr = Native.ITcTypeDesc_Hide(GetHandle(), pType != null ? GetHandlePtr(pType) : IntPtr.Zero);
			if(hr < 0) NativeException.Throw(hr);
		} // void Hide (  ITcType pType )

		/// <summary>
		/// ForceGuid passes a Guid by value, while SetGuidFromHash takes no input and leaves the
		/// choice of value to the native call.
		/// </summary>
		public void ForceGuid(Guid Id)
		{
			int hr = Native.ITcTypeDesc_ForceGuid(GetHandle(), Id);
			if(hr < 0) NativeException.Throw(hr);
		} // void ForceGuid (  Guid Id )

		public void SetGuidFromHash()
		{
			int hr = Native.ITcTypeDesc_SetGuidFromHash(GetHandle());
			if(hr < 0) NativeException.Throw(hr);
		} // void SetGuidFromHash (  )

		public ITcMethodCollection AllMethods
		{
			get
			{
				using(var _AllMethods = new SharedHandle())
				{
					int hr = Native.ITcTypeDesc_get_AllMethods(GetHandle(), out _AllMethods.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					return (bool)_AllMethods ? new TcMethodCollection(_AllMethods.Ptr) : null;
				}
			}
		} // ITcMethodCollection AllMethods ( get )

		public String RemovableEnumPrefix
		{
			get
			{
				using(var _RemovableEnumPrefix = new StringWrapper())
				{
					int hr = Native.ITcTypeDesc_get_RemovableEnumPrefix(GetHandle(), out _RemovableEnumPrefix.m_str);
					if(hr < 0) NativeException.Throw(hr);
					return _RemovableEnumPrefix.ToString();
				}
			}
			set
			{
				using(var _RemovableEnumPrefix = new StringWrapper(value))
				{
					int hr = Native.ITcTypeDesc_put_RemovableEnumPrefix(GetHandle(), _RemovableEnumPrefix.m_str);
					if(hr < 0) NativeException.Throw(hr);
				}
			}
		} // String RemovableEnumPrefix ( get , put )

		/// <summary>
		/// The method is declared as uint but filled through a UInt32 local; both names denote the
		/// same type, so no conversion occurs.
		/// </summary>
		public uint GetAlignmentReq(TcTarget Target = TcTarget.TC_TARGET_32)
		{
			UInt32 _Result;
			int hr = Native.ITcTypeDesc_GetAlignmentReq(GetHandle(), Target, out _Result);
			if(hr < 0) NativeException.Throw(hr);
			return _Result;
		} // UInt32 GetAlignmentReq (  TcTarget Target = TcTarget.TC_TARGET_32 )

		public string CreateCDeclaration(bool createInclusionGuard)
		{
			using(var _result = new StringWrapper())
			{
				// createInclusionGuard is passed through as a bool. The C text is produced
				// entirely by the native call, and this code only converts it to a managed string.
				int hr = Native.ITcTypeDesc_CreateCDeclaration(this.GetHandle(), createInclusionGuard, out _result.m_str);
				if(hr < 0) NativeException.Throw(hr);
				return _result.ToString();
			}
		} // String CreateCDeclaration (  Boolean createInclusionGuard )

		public string CreateIecDeclaration(bool bUseNamespaceForMembers)
		{
			using(var _result = new StringWrapper())
			{
				// bUseNamespaceForMembers goes through unchanged; as with the C variant, only the
				// string conversion happens in managed code.
				int hr = Native.ITcTypeDesc_CreateIecDeclaration(this.GetHandle(), bUseNamespaceForMembers, out _result.m_str);
				if(hr < 0) NativeException.Throw(hr);
				return _result.ToString();
			}
		} // String CreateIecDeclaration (  Boolean bUseNamespaceForMembers )
	
		public String CTypeName
		{
			get
			{
				using(var _Result = new StringWrapper())
				{
					int hr = Native.ITcTypeDesc_get_CTypeName(GetHandle(), out _Result.m_str);
					if(hr < 0) NativeException.Throw(hr);
					return _Result.ToString();
				}
			}
		} // String CTypeName ( get )

		public String CDeclarationsOfMethods
		{
			get
			{
				using(var _Result = new StringWrapper())
				{
					int hr = Native.ITcTypeDesc_get_CDeclarationsOfMethods(GetHandle(), out _Result.m_str);
					if(hr < 0) NativeException.Throw(hr);
					return _Result.ToString();
				}
			}
		} // String CDeclarationsOfMethods ( get )

		public String CDeclarationsOfDataFields
		{
			get
			{
				using(var _Result = new StringWrapper())
				{
					int hr = Native.ITcTypeDesc_get_CDeclarationsOfDataFields(GetHandle(), out _Result.m_str);
					if(hr < 0) NativeException.Throw(hr);
					return _Result.ToString();
				}
			}
		} // String CDeclarationsOfDataFields ( get )

		public string CreateCSignatureOfMethod(uint MethodIdx, bool IgnoreParamNames, string Owner)
		{
			// The two using statements share one block. _Result is disposed first and _Owner last,
			// both only after the native call has returned, so the owner string stays valid
			// throughout.
			using(var _Owner = new StringWrapper(Owner))
			using(var _Result = new StringWrapper())
			{
				// MethodIdx is passed without a bounds check here; a failure status from the
				// native call becomes a NativeException on the next line.
				int hr = Native.ITcTypeDesc_CreateCSignatureOfMethod(GetHandle(), MethodIdx, IgnoreParamNames, _Owner.m_str, out _Result.m_str);
				if(hr < 0) NativeException.Throw(hr);
				return _Result.ToString();
			}
		}

		public string CreateCDeclarationOfMethod(uint MethodIdx)
		{
			using(var _Result = new StringWrapper())
			{
				int hr = Native.ITcTypeDesc_CreateCDeclarationOfMethod(GetHandle(), MethodIdx, out _Result.m_str);
				if(hr < 0) NativeException.Throw(hr);
				return _Result.ToString();
			}
		}

		public string CreateCDefinitionOfMethod(uint MethodIdx, string Owner, string CustomImpl)
		{
			// Owner, CustomImpl and the result each get their own StringWrapper, and all three are
			// released in reverse order once the definition text has been converted.
			using(var _Owner = new StringWrapper(Owner))
			using(var _CustomImpl = new StringWrapper(CustomImpl))
			using(var _Result = new StringWrapper())
			{
				int hr = Native.ITcTypeDesc_CreateCDefinitionOfMethod(GetHandle(), MethodIdx, _Owner.m_str, _CustomImpl.m_str, out _Result.m_str);
				if(hr < 0) NativeException.Throw(hr);
				return _Result.ToString();
			}
		}

		/// <summary>
		/// MethodCount comes from its own native getter and is not derived from the Methods or
		/// AllMethods collections in this class.
		/// </summary>
		public uint MethodCount
		{
			get
			{
				UInt32 _MethodCount;
				int hr = Native.ITcTypeDesc_get_MethodCount(GetHandle(), out _MethodCount);
				if(hr < 0) NativeException.Throw(hr);
		
				return _MethodCount;
			}
		} // UInt32 MethodCount ( get )

		public uint ImplementedInterfaceCount
		{
			get
			{
				UInt32 _ImplementedInterfaceCount;
				int hr = Native.ITcTypeDesc_get_ImplementedInterfaceCount(GetHandle(), out _ImplementedInterfaceCount);
				if(hr < 0) NativeException.Throw(hr);
		
				return _ImplementedInterfaceCount;
			}
		} // UInt32 ImplementedInterfaceCount ( get )
	} // class TcTypeDescImpl
	
	
	internal class TcTmlTypeDescImpl : TcTypeDescImpl,ITcTmlTypeDesc
	{
		/// <summary>
		/// TcTmlTypeDescImpl hands the same handle to TcTypeDescImpl, so the inherited ITcTypeDesc_
		/// calls and the ITcTmlTypeDesc_ calls below all use one handle.
		/// </summary>
		internal TcTmlTypeDescImpl(IntPtr h) : base(h){}
		
		public String LibraryFolder
		{
			get
			{
				using(var _LibraryFolder = new StringWrapper())
				{
					// LibraryFolder follows the same string pattern as Name, but through the
					// ITcTmlTypeDesc_ entry points.
					int hr = Native.ITcTmlTypeDesc_get_LibraryFolder(GetHandle(), out _LibraryFolder.m_str);
					if(hr < 0) NativeException.Throw(hr);
					return _LibraryFolder.ToString();
				}
			}
			set
			{
				using(var _LibraryFolder = new StringWrapper(value))
				{
					int hr = Native.ITcTmlTypeDesc_put_LibraryFolder(GetHandle(), _LibraryFolder.m_str);
					if(hr < 0) NativeException.Throw(hr);
				}
			}
		} // String LibraryFolder ( get , put )
	
		public ITcTmlLicenceCollection Licenses
		{
			get
			{
				using(var _Licenses = new SharedHandle())
				{
					int hr = Native.ITcTmlTypeDesc_get_Licenses(GetHandle(), out _Licenses.Ptr);
					if(hr < 0) NativeException.Throw(hr);
					// Licenses is wrapped as TcTmlLicenceCollectionImpl, or returned as null when
					// the handle tests false.
					return (bool)_Licenses ? new TcTmlLicenceCollectionImpl(_Licenses.Ptr) : null;
				}
			}
			set
			{
				// As in the base class setters, a null collection is sent as IntPtr.Zero.
				int hr = Native.ITcTmlTypeDesc_put_Licenses(GetHandle(), value != null ? GetHandlePtr(value) : IntPtr.Zero);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // ITcTmlLicenceCollection Licenses ( get , put )
	
	} // class TcTmlTypeDescImpl
	
} // namespace Privalix.TwinCAT.TypeSystem
