/*
 * Exposes a native named constant as ITcNamedConstant through Native calls keyed by the handle
 * from HandleOwner. Text members use a StringWrapper whose m_str the native call fills, and turn
 * it into a managed string before the wrapper is disposed. Numeric members read the constant into
 * an out variable as Int32, Int64 or Double through separate native calls. Every call throws
 * through NativeException on a negative status, so no member returns an unset value.
 */
using System;

namespace Privalix.TwinCAT.TypeSystem
{
	internal class TcNamedConstantImpl : HandleOwner,ITcNamedConstant,IDynamicCastable
	{
		internal TcNamedConstantImpl(IntPtr h) : base(h){}
		
		public String Name
		{
			get
			{
				// The return sits inside the using block because ToString must run before the
				// wrapper is freed at the block's end.
				using(var _str = new StringWrapper())
				{
					int hr = Native.ITcNamedConstant_get_Name(GetHandle(), out _str.m_str);
					if(hr < 0) NativeException.Throw(hr);
					return _str.ToString();
				}
			}			
		} // String Name ( get )
	
		public String Value
		{
			get
			{
				using(var _str = new StringWrapper())
				{
					int hr = Native.ITcNamedConstant_get_Value(GetHandle(), out _str.m_str);
					if(hr < 0) NativeException.Throw(hr);
					return _str.ToString();
				}
			}			
		} // String Value ( get )
	
		public bool IsReplaceView
		{
			get
			{
				bool _IsReplaceView;
				int hr = Native.ITcNamedConstant_get_IsReplaceView(GetHandle(), out _IsReplaceView);
				if(hr < 0) NativeException.Throw(hr);
				return _IsReplaceView;
			}
		} // bool IsReplaceView ( get )
	
		public Int32 GetLongValue()
		{
			Int32 _Result;
			int hr = Native.ITcNamedConstant_GetLongValue(GetHandle(), out _Result);
			if(hr < 0) NativeException.Throw(hr);
			return _Result;
		} // Int32 GetLongValue (  )

		public Int64 GetLongLongValue()
		{
			Int64 _Result;
			int hr = Native.ITcNamedConstant_GetLongLongValue(GetHandle(), out _Result);
			if(hr < 0) NativeException.Throw(hr);
			return _Result;
		} // Int64 GetLongLongValue (  )

		public Double GetDoubleValue()
		{
			Double _Result;
			int hr = Native.ITcNamedConstant_GetDoubleValue(GetHandle(), out _Result);
			if(hr < 0) NativeException.Throw(hr);
			return _Result;
		} // Double GetDoubleValue (  )
	
		public String ToXmlString()
		{
			using(var _Result = new StringWrapper())
			{
				int hr = Native.ITcNamedConstant_ToXmlString(GetHandle(), out _Result.m_str);
				if(hr < 0) NativeException.Throw(hr);
				return _Result.ToString();
			}
		} // String ToXmlString (  )
	
	} // class TcNamedConstantImpl

} // namespace Privalix.TwinCAT.TypeSystem
