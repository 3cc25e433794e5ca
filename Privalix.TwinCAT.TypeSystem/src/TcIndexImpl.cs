/*
 * Wraps a native index object behind ITcIndex. Each member passes the handle kept by HandleOwner
 * to a Native function, throws through NativeException on a negative status, and otherwise returns
 * the out value. Indices reads or writes the whole vector at once, GetIndexAt and SetIndexAt work
 * on the single position chosen by Dim, and Clone yields a separate wrapper.
 */
using System;
namespace Privalix.TwinCAT.TypeSystem
{
	internal class TcIndexImpl : HandleOwner,ITcIndex,IDynamicCastable
	{
		internal TcIndexImpl(IntPtr h) : base(h){}
		

		public Int32 Dimension
		{
			get
			{
				Int32 _dimension;
				int hr = Native.ITcIndex_get_Dimension(GetHandle(), out _dimension);
				if(hr < 0) NativeException.Throw(hr);
				return _dimension;
			}
		} // Int32 Dimension ( get )

		public Int64[] Indices
		{
			get
			{
				// ToArray fills the managed Int64[] before the ArrayWrapper holding m_psa is
				// disposed at the end of this block.
				using(var _indices = new ArrayWrapper())
				{
					int hr = Native.ITcIndex_get_Indices(GetHandle(), out _indices.m_psa);
					if(hr < 0) NativeException.Throw(hr);
					Int64[] result;
					_indices.ToArray(out result);
					return result;
				}
			}
			set
			{
				// The element count goes beside the array, and value.Length is read first, so
				// value must not be null.
				int hr = Native.ITcIndex_put_Indices(GetHandle(),value, value.Length);
				if(hr < 0) NativeException.Throw(hr);
			}
		} // Int64 [] Indices ( get , put )

		public Int64 GetIndexAt(Int32 Dim)
		{
			Int64 _Index;
			int hr = Native.ITcIndex_GetIndexAt(GetHandle(), Dim, out _Index);
			if(hr < 0) NativeException.Throw(hr);
			return _Index;
		} // Int64 GetIndexAt (  Int32 Dim )

		public void SetIndexAt(Int32 Dim, Int64 Idx)
		{
			int hr = Native.ITcIndex_SetIndexAt(GetHandle(), Dim, Idx);
			if(hr < 0) NativeException.Throw(hr);
		} // void SetIndexAt (  Int32 Dim,  Int64 Idx )

		public ITcIndex Clone()
		{
			using(var _Result = new SharedHandle())
			{
				int hr = Native.ITcIndex_Clone(GetHandle(), out _Result.Ptr);
				if(hr < 0) NativeException.Throw(hr);
				// A handle that tests false yields null instead of a TcIndexImpl around an empty
				// pointer.
				return (bool)_Result ? new TcIndexImpl(_Result.Ptr) : null;
			}
		} // ITcIndex Clone (  )
	
	} // class TcIndexImpl
} // namespace Privalix.TwinCAT.TypeSystem
