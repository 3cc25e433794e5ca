/*
 * Read-only wrapper over a native relation map entry. Each property fetches one UInt32 through
 * Native using the handle from HandleOwner: the two bit offsets, the bit size or the level.
 * ToXmlString returns the text the native side produces. A negative status from any call is raised
 * through NativeException before the out value is used.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
	internal class TcRelationMapEntryImpl : HandleOwner,ITcRelationMapEntry,IDynamicCastable
	{
		internal TcRelationMapEntryImpl(IntPtr h) : base(h){}
		
		public UInt32 BitOffsOwn
		{
			get
			{
				UInt32 _bitOffsOwn;
				// _bitOffsOwn is returned only after the status check, so a failed call never
				// surfaces its unset value.
				int hr = Native.ITcRelationMapEntry_get_BitOffsOwn(GetHandle(), out _bitOffsOwn);
				if(hr < 0) NativeException.Throw(hr);
				return _bitOffsOwn;
			}
		} // UInt32 BitOffsOwn ( get )

		public UInt32 BitOffsType
		{
			get
			{
				UInt32 _BitOffsType;
				int hr = Native.ITcRelationMapEntry_get_BitOffsType(GetHandle(), out _BitOffsType);
				if(hr < 0) NativeException.Throw(hr);
				return _BitOffsType;
			}
		} // UInt32 BitOffsType ( get )

		public UInt32 BitSize
		{
			get
			{
				UInt32 _BitSize;
				int hr = Native.ITcRelationMapEntry_get_BitSize(GetHandle(), out _BitSize);
				if(hr < 0) NativeException.Throw(hr);
				return _BitSize;
			}
		} // UInt32 BitSize ( get )

		public UInt32 Level
		{
			get
			{
				UInt32 _Level;
				int hr = Native.ITcRelationMapEntry_get_Level(GetHandle(), out _Level);
				if(hr < 0) NativeException.Throw(hr);
				return _Level;
			}
		} // UInt32 Level ( get )
	
		public String ToXmlString()
		{
			using(var _Result = new StringWrapper())
			{
				int hr = Native.ITcRelationMapEntry_ToXmlString(GetHandle(), out _Result.m_str);
				if(hr < 0) NativeException.Throw(hr);
				return _Result.ToString();
			}
		} // String ToXmlString (  )
	
	} // class TcRelationMapEntryImpl
} // namespace Privalix.TwinCAT.TypeSystem
