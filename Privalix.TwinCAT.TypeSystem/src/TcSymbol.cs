namespace Privalix.TwinCAT.TypeSystem {
	using System;
	using System.ComponentModel;

	/// <summary>
	/// <para>Describes the symbol, type and offset of a type element. A symbol type can have sub-symbols.</para>
	/// </summary>
	public class TcSymbol : HandleOwner, ITcSymbol, ITcSymbolEvents {
		/// <summary>
		/// Created on first use, as for the type system, so a symbol whose events are never
		/// subscribed never builds a native event sink.
		/// </summary>
		private ITcSymbolEventsEventHandler _ITcSymbolEventsHandlerObj;
		private ITcSymbolEventsEventHandler _ITcSymbolEventsHandler {
			get {
				if( this._ITcSymbolEventsHandlerObj == null ) {
					// The sink is bound to this symbol's native handle and must be created while
					// that handle is valid.
					this._ITcSymbolEventsHandlerObj = new ITcSymbolEventsEventHandler( this.GetHandle() );
				}
				return this._ITcSymbolEventsHandlerObj;
			}
			set {
				this._ITcSymbolEventsHandlerObj = value;
			}
		}

		internal TcSymbol( System.IntPtr h ) : base( h ) {}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				// Reading through the property creates a sink even when no event was ever used, so
				// it can be disposed before the handle is released.
				this._ITcSymbolEventsHandler.Dispose();
			}
			// The base release runs on both the disposing and the finalizer path.
			base.Dispose( disposing );
		}
		/// <summary>
		/// <para>Occurs on log reception.</para>
		/// </summary>
		public event ITcSymbolEvents_OnReportLogEventHandler OnReportLog {
			add {
				// The log and buffer events share this single sink.
				this._ITcSymbolEventsHandler.Add( value );
			}
			remove {
				this._ITcSymbolEventsHandler.Remove( value );
			}
		}
		/// <summary>
		/// <para>Occurs when the symbol has a buffer attached.</para>
		/// </summary>
		public event ITcSymbolEvents_OnBufferAttachedEventHandler OnBufferAttached {
			add {
				this._ITcSymbolEventsHandler.Add( value );
			}
			remove {
				this._ITcSymbolEventsHandler.Remove( value );
			}
		}
		/// <summary>
		/// <para>Occurs when the buffer has been detached.</para>
		/// </summary>
		public event ITcSymbolEvents_OnBufferDetachedEventHandler OnBufferDetached {
			add {
				this._ITcSymbolEventsHandler.Add( value );
			}
			remove {
				this._ITcSymbolEventsHandler.Remove( value );
			}
		}
		/// <summary>
		/// <para>Returns true if the target platform is 64 bit. Use instead of TcSymbol::targetPlatform.</para>
		/// </summary>
		public bool IsX64 {
			get {
				bool r;
				var hr = Native.ITcSymbol_get_IsX64( this.GetHandle(), out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>Queries the target platform setting.</para>
		/// </summary>
		public TcTarget Target {
			get {
				TcTarget r;
				var hr = Native.ITcSymbol_get_Target( this.GetHandle(), out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>Queries the symbol's type category.</para>
		/// </summary>
		public TcTypeCategory Category {
			get {
				TcTypeCategory r;
				var hr = Native.ITcSymbol_get_Category( this.GetHandle(), out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>Queries the symbol's type name. The default value is 'UNKNOWN'.</para>
		/// </summary>
		public string TypeName {
			get {
				using( var str_r = new StringWrapper() ) {
					var hr = Native.ITcSymbol_get_TypeName( this.GetHandle(), out str_r.m_str );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return str_r.ToString();
				}
			}
		}
		/// <summary>
		/// <para>Queries the relative symbol location in a namespace (hierarchy). Each hierarchy level is separated by a '.'.</para>
		/// </summary>
		public string Name {
			get {
				using( var str_r = new StringWrapper() ) {
					var hr = Native.ITcSymbol_get_Name( this.GetHandle(), out str_r.m_str );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return str_r.ToString();
				}
			}
		}
		/// <summary>
		/// <para>Queries the local symbol name without its current namespace.</para>
		/// </summary>
		public string ShortName {
			get {
				using( var str_r = new StringWrapper() ) {
					var hr = Native.ITcSymbol_get_ShortName( this.GetHandle(), out str_r.m_str );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return str_r.ToString();
				}
			}
		}
		/// <summary>
		/// <para>Queries the symbol's language texts.</para>
		/// </summary>
		public ITcLangTxt DisplayName {
			get {
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcSymbol_get_DisplayName( this.GetHandle(), out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return ptr_r ? new TcLangTxtImpl( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Queries the symbol's comment.</para>
		/// </summary>
		public ITcLangTxt Comment {
			get {
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcSymbol_get_Comment( this.GetHandle(), out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return ptr_r ? new TcLangTxtImpl( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Queries the symbol's referenced type. For array declarations this is the anonymous type being referenced by the array declaration.</para>
		/// </summary>
		public ITcType Type {
			get {
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcSymbol_get_Type( this.GetHandle(), out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return ptr_r ? new TcTypeImpl( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Queries the long bit representation of the symbol's bit size.</para>
		/// </summary>
		public long BitSize {
			get {
				long r;
				var hr = Native.ITcSymbol_get_BitSize( this.GetHandle(), out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>Queries the long bit representation of the symbol's relative offset position.</para>
		/// </summary>
		public long BitOffset {
			get {
				long r;
				var hr = Native.ITcSymbol_get_BitOffset( this.GetHandle(), out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>Queries the symbol's type properties.</para>
		/// </summary>
		public ITcPropertyCollection Properties {
			get {
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcSymbol_get_Properties( this.GetHandle(), out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return ptr_r ? new TcPropertyCollection( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Queries the symbol's address infos. The collection contains at least the abstract online value's name and the according value.</para>
		/// </summary>
		public ITcNvpCollection AddressInfos {
			get {
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcSymbol_get_AddressInfos( this.GetHandle(), out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return ptr_r ? new TcNvpCollection( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Queries the symbol's number of sub symbols. For PDOs and aggregated types, e.g. a strucure element, this member returns their immediate child count.</para>
		/// </summary>
		public int NumSubSymbols {
			get {
				int r;
				var hr = Native.ITcSymbol_get_NumSubSymbols( this.GetHandle(), out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>Queries the symbol. Each call requests the collection, which has smart pointer semantics.</para>
		/// </summary>
		public ITcSymbolCollection SubSymbols {
			get {
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcSymbol_get_SubSymbols( this.GetHandle(), out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return ptr_r ? new TcSymbolCollection( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Queries the direct ancestor symbol owning this sub-symbol.</para>
		/// </summary>
		public ITcSymbol ParentSymbol {
			get {
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcSymbol_get_ParentSymbol( this.GetHandle(), out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					// Parent and root are wrapped as new TcSymbol objects on every read, so
					// reference equality between two reads does not hold; null is returned when
					// the native side reports no parent or root.
					return ptr_r ? new TcSymbol( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Queries the root symbol owning all symbols in a symbol tree. This is the denominated root symbol of a symbol path in a symbol tree. It typically is the starting point of a symbol tree with SubSymbols of arrays or structures. Some trees are expanded if requested such as reference to pointers or memory pool.</para>
		/// </summary>
		public ITcSymbol RootSymbol {
			get {
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcSymbol_get_RootSymbol( this.GetHandle(), out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return ptr_r ? new TcSymbol( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Queries a sub symbol by its name.</para>
		/// </summary>
		/// <param name="Name"><para>Name</para></param>
		public ITcSymbol LookupSubSymbolByName( string Name ) {
			using( var str_Name = new StringWrapper( Name ) ) {
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcSymbol_LookupSubSymbolByName( this.GetHandle(), str_Name.m_str, out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return ptr_r ? new TcSymbol( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Queries a sub symbol at a specified index position.</para>
		/// </summary>
		/// <param name="pIdx"><para>Desired sub symbol index position. null indicates all available children </para></param>
		public ITcSymbol LookupSubSymbolByIndex( ITcIndex pIdx ) {
			using( var ptr_r = new SharedHandle() ) {
				// A null index is sent as a zero pointer, which the parameter text describes as
				// selecting all available children.
				var hr = Native.ITcSymbol_LookupSubSymbolByIndex( this.GetHandle(), pIdx != null ? HandleOwner.GetHandlePtr( pIdx ) : IntPtr.Zero, out ptr_r.Ptr );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return ptr_r ? new TcSymbol( ptr_r.Ptr ) : null;
			}
		}
		/// <summary>
		/// <para>Reads a single value.</para>
		/// </summary>
		/// <param name="Id"><para>Id</para></param>
		public ITcValue GetValue( int Id ) {
			using( var ptr_r = new SharedHandle() ) {
				// The Id selects which value slot of the symbol is read; the same Id is used by
				// the buffer methods below.
				var hr = Native.ITcSymbol_GetValue( this.GetHandle(), Id, out ptr_r.Ptr );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return ptr_r ? new TcValue( ptr_r.Ptr ) : null;
			}
		}
		/// <summary>
		/// <para>Reads the live value in all dimensions.</para>
		/// </summary>
		/// <param name="Id"><para>Id</para></param>
		public ITcValueSet GetValueSet( int Id ) {
			using( var ptr_r = new SharedHandle() ) {
				var hr = Native.ITcSymbol_GetValueSet( this.GetHandle(), Id, out ptr_r.Ptr );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return ptr_r ? new TcValueSet( ptr_r.Ptr ) : null;
			}
		}
		/// <summary>
		/// <para>Reads a 1dim live value.</para>
		/// </summary>
		/// <param name="Id"><para>Id</para></param>
		public ITcValueSet Get1dValueSet( int Id ) {
			using( var ptr_r = new SharedHandle() ) {
				var hr = Native.ITcSymbol_Get1dValueSet( this.GetHandle(), Id, out ptr_r.Ptr );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return ptr_r ? new TcValueSet( ptr_r.Ptr ) : null;
			}
		}
		/// <summary>
		/// <para>Reads a live value within the scope of an optional index range.</para>
		/// </summary>
		/// <param name="Id"><para>Id</para></param>
		/// <param name="pBounds"><para>Dimension index range, pointing at dimensions in top to bottom order</para></param>
		public ITcValueSet GetNdValueSet( int Id, ITcIndexRange pBounds ) {
			using( var ptr_r = new SharedHandle() ) {
				// A null bounds object is sent as a zero pointer, leaving the range unrestricted
				// as the native side defines it.
				var hr = Native.ITcSymbol_GetNdValueSet( this.GetHandle(), Id, pBounds != null ? HandleOwner.GetHandlePtr( pBounds ) : IntPtr.Zero, out ptr_r.Ptr );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return ptr_r ? new TcValueSet( ptr_r.Ptr ) : null;
			}
		}
		/// <summary>
		/// <para>Copy values from one id to another.</para>
		/// </summary>
		/// <param name="SrcId"><para>Source id</para></param>
		/// <param name="DstId"><para>Destination id</para></param>
		public void CopyValues( int SrcId, int DstId ) {
			// Source and destination are both value ids of this same symbol.
			var hr = Native.ITcSymbol_CopyValues( this.GetHandle(), SrcId, DstId );
			if( hr < 0 ) { NativeException.Throw( hr ); }
		}
		/// <summary>
		/// <para>Queries the count of values of an id. For strings this will report the char count, for other values the element count.</para>
		/// </summary>
		/// <param name="Id"><para>Id</para></param>
		public long GetValueCount( int Id ) {
			long r;
			var hr = Native.ITcSymbol_GetValueCount( this.GetHandle(), Id, out r );
			if( hr < 0 ) { NativeException.Throw( hr ); }
			return r;
		}
		/// <summary>
		/// <para>Attaches an external buffer to the symbol.</para>
		/// </summary>
		/// <param name="Id"><para>Id</para></param>
		/// <param name="pBuffer"><para>ITcTypedBuffer instance</para></param>
		public void AttachBuffer( int Id, ITcTypedBuffer pBuffer ) {
			// The buffer is passed by raw handle; a null buffer is sent as a zero pointer.
			var hr = Native.ITcSymbol_AttachBuffer( this.GetHandle(), Id, pBuffer != null ? HandleOwner.GetHandlePtr( pBuffer ) : IntPtr.Zero );
			if( hr < 0 ) { NativeException.Throw( hr ); }
		}
		/// <summary>
		/// <para>Detaches a buffer from the symbol.</para>
		/// </summary>
		/// <param name="Id"><para>Id</para></param>
		public ITcTypedBuffer DetachBuffer( int Id ) {
			using( var ptr_r = new SharedHandle() ) {
				// The detached buffer is handed back under a new wrapper so the caller can keep
				// using it after the symbol lets go of it.
				var hr = Native.ITcSymbol_DetachBuffer( this.GetHandle(), Id, out ptr_r.Ptr );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return ptr_r ? new TcTypedBuffer( ptr_r.Ptr ) : null;
			}
		}
		/// <summary>
		/// <para>Statically validates that a symbol carries an external buffer (so the symbol is only a view on an external buffer) or not. Note that buffer refers to the self (root) buffer whereas sub-symbols are likely to be views on their parent buffer.</para>
		/// <para>Returns true  if the symbol has a buffer attached.</para>
		/// </summary>
		/// <param name="Id"><para>Id</para></param>
		public bool HasBuffer( int Id ) {
			bool r;
			var hr = Native.ITcSymbol_HasBuffer( this.GetHandle(), Id, out r );
			if( hr < 0 ) { NativeException.Throw( hr ); }
			return r;
		}
		/// <summary>
		/// <para>Clones the symbol. Copies the symbol tree.</para>
		/// </summary>
		/// <param name="target"><para>Target platform</para></param>
		public ITcSymbol Clone( TcTarget target ) {
			using( var ptr_r = new SharedHandle() ) {
				// The clone is built for the given target platform, which can differ from this
				// symbol's own Target.
				var hr = Native.ITcSymbol_Clone( this.GetHandle(), target, out ptr_r.Ptr );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return ptr_r ? new TcSymbol( ptr_r.Ptr ) : null;
			}
		}
		/// <summary>
		/// <para>Returns the internal buffer of the symbol. Do not invoke this method on small memory devices. May be ommitted at all on small memory devices. The buffer could contain invalid information or might have been totally optimized away e.g. for symbols only being used / allowed to run in the context of native ADI calls.</para>
		/// </summary>
		/// <param name="Id"><para>Id</para></param>
		public ITcTypedBuffer GetBuffer( int Id ) {
			using( var ptr_r = new SharedHandle() ) {
				var hr = Native.ITcSymbol_GetBuffer( this.GetHandle(), Id, out ptr_r.Ptr );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return ptr_r ? new TcTypedBuffer( ptr_r.Ptr ) : null;
			}
		}
		/// <summary>
		/// <para>Statically validates that a symbol acts as a root / top level symbol, i.e. not being a sub-symbol. It may use own or external memory. (re-introduced).</para>
		/// </summary>
		public bool IsRoot {
			get {
				bool r;
				var hr = Native.ITcSymbol_get_IsRoot( this.GetHandle(), out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>Statically validates that a symbol has a static or virtual layout.</para>
		/// </summary>
		public bool IsVirtual {
			get {
				bool r;
				var hr = Native.ITcSymbol_get_IsVirtual( this.GetHandle(), out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
	}
}
