namespace Privalix.TwinCAT.TypeSystem {
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Implementation of the global type system in TwinCAT. Every ITcTypeSystem object creates an independent light weighted type system. Every ITcType retrieved from an independent type system has no relations to any other existing type system. Generic use of this interface will create a TwinCAT 3.1 conform global type system instance, which may only differ in terms of reserved names from TwinCAT 3.1 built-ins. This interface can be used to e.g. create an isolated view on the global type system in terms of an import/export use cases.</para>
	/// <para>To use this interface ITcSysManager::BrowseableComObj(T) is required in order to gain access via ITcTypeSystem::GetObjectById.</para>
	/// <para>This class implements the ITcTypeSystem interface.</para>
	/// <para>The object supports reconstruction in order to restore it in a stateful context (C++ only as for now).</para>
	/// </summary>
	public class TcTypeSystem : HandleOwner, ITcTypeSystemEx, ITcTypeSystemEvents {
		/// <summary>
		/// Created on first use so a type system whose events are never subscribed never builds a
		/// native event sink; the getter below owns that creation.
		/// </summary>
		private ITcTypeSystemEventsEventHandler _ITcTypeSystemEventsHandlerObj;
		private ITcTypeSystemEventsEventHandler _ITcTypeSystemEventsHandler {
			get {
				if( this._ITcTypeSystemEventsHandlerObj == null ) {
					// The sink is bound to this object's native handle, so it must only be created
					// while that handle is still valid.
					this._ITcTypeSystemEventsHandlerObj = new ITcTypeSystemEventsEventHandler( this.GetHandle() );
				}
				return this._ITcTypeSystemEventsHandlerObj;
			}
			set {
				this._ITcTypeSystemEventsHandlerObj = value;
			}
		}

		internal TcTypeSystem( System.IntPtr h ) : base( h ) {}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				// Going through the property rather than the field means disposing a type system
				// whose events were never used still creates a sink just to dispose it. Releasing
				// it before the base call keeps the sink from outliving the handle it was built
				// on.
				this._ITcTypeSystemEventsHandler.Dispose();
			}
			// The base release runs on both the disposing and the finalizer path; only managed
			// event state is skipped when called from the finalizer.
			base.Dispose( disposing );
		}
		/// <summary>
		/// <para>Occurs on log reception.</para>
		/// </summary>
		public event ITcTypeSystemEvents_OnReportLogEventHandler OnReportLog {
			add {
				// All three events share one sink, so adding any handler creates it and the
				// handlers are routed by delegate type.
				this._ITcTypeSystemEventsHandler.Add( value );
			}
			remove {
				this._ITcTypeSystemEventsHandler.Remove( value );
			}
		}
		/// <summary>
		/// <para>Occurs when a type has been added.</para>
		/// </summary>
		public event ITcTypeSystemEvents_OnTypeAddedEventHandler OnTypeAdded {
			add {
				this._ITcTypeSystemEventsHandler.Add( value );
			}
			remove {
				this._ITcTypeSystemEventsHandler.Remove( value );
			}
		}
		/// <summary>
		/// <para>Occurs when a type has been removed.</para>
		/// </summary>
		public event ITcTypeSystemEvents_OnTypeRemovedEventHandler OnTypeRemoved {
			add {
				this._ITcTypeSystemEventsHandler.Add( value );
			}
			remove {
				this._ITcTypeSystemEventsHandler.Remove( value );
			}
		}
		/// <summary>
		/// <para>Queries the target platform setting.</para>
		/// </summary>
		public TcTarget Target {
			get {
				TcTarget r;
				// Every native call returns an HRESULT; any negative value is a failure and is
				// turned into an exception before the out value is used.
				var hr = Native.ITcTypeSystemEx_get_Target( this.GetHandle(), out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>The type system's unique GUID. A TwinCAT compliant GUID in order to replace a TwinCAT 3.1 type system. New type system instances created with the factory have such a GUID assigned by default.</para>
		/// </summary>
		public System.Guid Id {
			get {
				System.Guid r;
				var hr = Native.ITcTypeSystemEx_get_Id( this.GetHandle(), out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>The type system's name. PLC entities consume the name as project name. Default name is 'Untitled1' for a newly created type system if no individual name has been assigned.</para>
		/// </summary>
		public string Name {
			get {
				// The wrapper owns the native string returned through the out field and frees it
				// when the using block ends, after the text has been copied by ToString.
				using( var str_r = new StringWrapper() ) {
					var hr = Native.ITcTypeSystemEx_get_Name( this.GetHandle(), out str_r.m_str );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return str_r.ToString();
				}
			}
		}
		/// <summary>
		/// <para>Queries the type system's ITcTypeFactory. Valid only for the native type system. Only this TwinCAT type system instance is able to report a TypeFactory.</para>
		/// </summary>
		public ITcTypeFactory TypeFactory {
			get {
				// The shared handle receives the native pointer; the wrapper object created below
				// takes its own share, so disposing the holder at the end of the block does not
				// release the returned object.
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcTypeSystemEx_get_TypeFactory( this.GetHandle(), out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					// A successful call can still return no object; the handle then tests false
					// and null is returned instead of a wrapper over a zero pointer.
					return ptr_r ? new TcTypeFactoryImpl( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Gets the number of types.</para>
		/// </summary>
		public uint TypeCount {
			get {
				uint r;
				var hr = Native.ITcTypeSystemEx_get_TypeCount( this.GetHandle(), out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>Queries the types. Each call requests the collection, which has smart pointer semantics.</para>
		/// </summary>
		public ITcTypeCollection Types {
			get {
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcTypeSystemEx_get_Types( this.GetHandle(), out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					// A new collection wrapper is built on every read, so callers that read this
					// property repeatedly get distinct objects.
					return ptr_r ? new TcTypeCollection( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Gets the number of namespaces. This is the count of TypeSystem namespaces consisting at least one type. In contrast Types.Count() returns the number of types stored within the scope of a single namespace.</para>
		/// </summary>
		public uint NameSpaceCount {
			get {
				uint r;
				var hr = Native.ITcTypeSystemEx_get_NameSpaceCount( this.GetHandle(), out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>Queries the type system's namespaces.</para>
		/// </summary>
		public string[] NameSpaces {
			get {
				// The array wrapper owns the native array and frees it on leaving the block, so
				// the strings are copied out first.
				using( var psa_r = new ArrayWrapper() ) {
					var hr = Native.ITcTypeSystemEx_get_NameSpaces( this.GetHandle(), out psa_r.m_psa );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					// An empty native array gives an empty managed array; with the default of no
					// reserved names GetReservedNames returns that rather than null.
					return psa_r.ToStringArray();
				}
			}
		}
		/// <summary>
		/// <para>Queries the legacy type system.</para>
		/// </summary>
		public IUnknown LegacyTypeSystem {
			get {
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcTypeSystemEx_get_LegacyTypeSystem( this.GetHandle(), out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return ptr_r ? new UnknownImpl( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Retrieves a base type for a given tag. Does not support imports and may return null or empty if the tag is not supported or not available in the current type system.</para>
		/// </summary>
		public ITcType LookupTcBaseType( TcBaseTypeTag Tag ) {
			using( var ptr_r = new SharedHandle() ) {
				var hr = Native.ITcTypeSystemEx_LookupTcBaseType( this.GetHandle(), Tag, out ptr_r.Ptr );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				// Null is returned when the native side reports success but has no type for the
				// tag.
				return ptr_r ? new TcTypeImpl( ptr_r.Ptr ) : null;
			}
		}
		/// <summary>
		/// <para>Returns the reserved type system names. Default is empty.</para>
		/// </summary>
		public string[] GetReservedNames() {
			using( var psa_r = new ArrayWrapper() ) {
				var hr = Native.ITcTypeSystemEx_GetReservedNames( this.GetHandle(), out psa_r.m_psa );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return psa_r.ToStringArray();
			}
		}
		/// <summary>
		/// <para>Inserts a reserved name. Case insensitive. At least one character (alpha) required.</para>
		/// </summary>
		/// <param name="Name"><para>Name</para></param>
		public void AddReservedName( string Name ) {
			// The managed name is converted to a native string that lives only for this call; the
			// native side must copy it if it keeps the name.
			using( var str_Name = new StringWrapper( Name ) ) {
				var hr = Native.ITcTypeSystemEx_AddReservedName( this.GetHandle(), str_Name.m_str );
				if( hr < 0 ) { NativeException.Throw( hr ); }
			}
		}
		/// <summary>
		/// <para>Removes a reserved name.</para>
		/// </summary>
		/// <param name="Name"><para>Name</para></param>
		public void RemoveReservedName( string Name ) {
			using( var str_Name = new StringWrapper( Name ) ) {
				var hr = Native.ITcTypeSystemEx_RemoveReservedName( this.GetHandle(), str_Name.m_str );
				if( hr < 0 ) { NativeException.Throw( hr ); }
			}
		}
		/// <summary>
		/// <para>Validates a name. The check validates the name as well as sub-names if a a namespace is graven with a TC qualifier.</para>
		/// </summary>
		/// <param name="Name"><para>Name</para></param>
		public bool IsNameValid( string Name ) {
			using( var str_Name = new StringWrapper( Name ) ) {
				bool r;
				var hr = Native.ITcTypeSystemEx_IsNameValid( this.GetHandle(), str_Name.m_str, out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>Validates a name for reserved names.</para>
		/// </summary>
		/// <param name="Name"><para>Name</para></param>
		public bool IsNameReserved( string Name ) {
			using( var str_Name = new StringWrapper( Name ) ) {
				bool r;
				var hr = Native.ITcTypeSystemEx_IsNameReserved( this.GetHandle(), str_Name.m_str, out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>Queries a type by its identifier. Type imports are supported.</para>
		/// </summary>
		/// <param name="TypeId"><para>Type identifier</para></param>
		public ITcType LookupTypeByGuid( System.Guid TypeId ) {
			using( var ptr_r = new SharedHandle() ) {
				var hr = Native.ITcTypeSystemEx_LookupTypeByGuid( this.GetHandle(), TypeId, out ptr_r.Ptr );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return ptr_r ? new TcTypeImpl( ptr_r.Ptr ) : null;
			}
		}
		/// <summary>
		/// <para>Queries types by a list of identifiers. Returns a list of all types with an identifier matching one of the input values.</para>
		/// <para>Type imports are supported for each identifier.</para>
		/// </summary>
		/// <param name="TypeIds"><para>Array of type identifiers</para></param>
		public ITcTypeCollection LookupTypesByGuid( string[] TypeIds ) {
			// Each identifier string is converted to a native string for the duration of the call;
			// the collection keeps them alive until the inner call returns. A null array is passed
			// through to the native side as the wrapper makes it.
			using( var psa_TypeIds = new StringWrapperCollection( TypeIds ) ) {
				using( var ptr_r = new SharedHandle() ) {
					// The element count comes from the wrapper, so the pointer array and the count
					// passed with it always agree.
					var hr = Native.ITcTypeSystemEx_LookupTypesByGuid( this.GetHandle(), (IntPtr[]) psa_TypeIds, psa_TypeIds.Count, out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return ptr_r ? new TcTypeCollection( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Queries types by a type name. Returns a list of types matching the provided name.</para>
		/// </summary>
		/// <param name="TypeName"><para>Name of the type to be checked. Supports null terminated input str. Must contain only printable characters.</para></param>
		public ITcTypeCollection LookupTypesByName( string TypeName ) {
			using( var str_TypeName = new StringWrapper( TypeName ) ) {
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcTypeSystemEx_LookupTypesByName( this.GetHandle(), str_TypeName.m_str, out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return ptr_r ? new TcTypeCollection( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Queries types by a property name. Returns a list of types with a property matching the provided name.</para>
		/// </summary>
		/// <param name="PropertyName"><para>Name of the property</para></param>
		public ITcTypeCollection LookupTypesByProperty( string PropertyName ) {
			using( var str_PropertyName = new StringWrapper( PropertyName ) ) {
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcTypeSystemEx_LookupTypesByProperty( this.GetHandle(), str_PropertyName.m_str, out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return ptr_r ? new TcTypeCollection( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Queries types by a category. Returns a list of types with a category matching the provided name.</para>
		/// </summary>
		/// <param name="Category"><para>Name of the category</para></param>
		public ITcTypeCollection LookupTypesByCategory( string Category ) {
			using( var str_Category = new StringWrapper( Category ) ) {
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcTypeSystemEx_LookupTypesByCategory( this.GetHandle(), str_Category.m_str, out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return ptr_r ? new TcTypeCollection( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Validates a type identifier.</para>
		/// </summary>
		/// <param name="TypeId"><para>Identifier to be checked</para></param>
		public bool ContainsTypeId( System.Guid TypeId ) {
			bool r;
			var hr = Native.ITcTypeSystemEx_ContainsTypeId( this.GetHandle(), TypeId, out r );
			if( hr < 0 ) { NativeException.Throw( hr ); }
			return r;
		}
		/// <summary>
		/// <para>Validates a type name. Type imports are supported.</para>
		/// </summary>
		/// <param name="TypeName"><para>Name of the type to be checked. Supports null terminated input str. Must contain only printable characters.</para></param>
		public bool ContainsTypeName( string TypeName ) {
			using( var str_TypeName = new StringWrapper( TypeName ) ) {
				bool r;
				var hr = Native.ITcTypeSystemEx_ContainsTypeName( this.GetHandle(), str_TypeName.m_str, out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>Inserts a type to the type system. Checks the current state of the type whether it can be added. The type is validated, i.e. references are checked if available and size calculation expects all information to be available (p.e. constants). 
		/// Adding a type asserts: valid name format, reserved name collisions, name collision given id, reference resolution / creates warning in case of issues. 
		/// Warnings cause a TypeAdded notification regardless.
		/// Does not validate the consistency of derived types.</para>
		/// </summary>
		/// <param name="pType"><para>Type to be added</para></param>
		public void AddType( ITcType pType ) {
			// A null type is passed as a zero pointer and left to the native side to reject; no
			// managed check is made here.
			var hr = Native.ITcTypeSystemEx_AddType( this.GetHandle(), pType != null ? HandleOwner.GetHandlePtr( pType ) : IntPtr.Zero );
			if( hr < 0 ) { NativeException.Throw( hr ); }
		}
		/// <summary>
		/// <para>Inserts a type collection to the type system. Checks the eligibility to add/import the types. The types are validated, i.e. namespaces are checked, references are checked if available and size calculation expects all information to be available (p.e. constants). 
		/// Adding a type collection asserts: valid name format, reserved name collisions, name collision given id, reference resolution / creates warning in case of issues.
		/// Only fatal issues cause the call to fail.</para>
		/// </summary>
		/// <param name="pTypes"><para>A collection of types to be added</para></param>
		public void AddTypes( ITcTypeCollection pTypes ) {
			// A null collection is likewise sent as a zero pointer.
			var hr = Native.ITcTypeSystemEx_AddTypes( this.GetHandle(), pTypes != null ? HandleOwner.GetHandlePtr( pTypes ) : IntPtr.Zero );
			if( hr < 0 ) { NativeException.Throw( hr ); }
		}
		/// <summary>
		/// <para>Inserts the present type into the type system. If existent the additional reference (file) path is added to the type located in the receiving type system.
		/// This method can be used to incorporate/embed a type system into another one by adding the internal GetTypeCollection and register this calling type system as reference at the already contained type sharing the same target path.</para>
		/// </summary>
		/// <param name="pTypeSys"><para>Type system whose types are to be added.</para></param>
		public void AddTypeSystem( ITcTypeSystemEx pTypeSys ) {
			// The other type system is passed by its raw handle, so it must stay undisposed for
			// the duration of the call.
			var hr = Native.ITcTypeSystemEx_AddTypeSystem( this.GetHandle(), pTypeSys != null ? HandleOwner.GetHandlePtr( pTypeSys ) : IntPtr.Zero );
			if( hr < 0 ) { NativeException.Throw( hr ); }
		}
		/// <summary>
		/// <para>Remove a type.</para>
		/// </summary>
		/// <param name="TypeId"><para>Id of the type to be removed</para></param>
		public void RemoveType( System.Guid TypeId ) {
			var hr = Native.ITcTypeSystemEx_RemoveType( this.GetHandle(), TypeId );
			if( hr < 0 ) { NativeException.Throw( hr ); }
		}
		/// <summary>
		/// <para>Removes types based on the input name. Types can be identified by a name hierarchy ('.' separator) and a possible "*" wildcard for the last hierarchy mask (e.g. 'ST_Motion*' or 'MC.MCCore*'). Unqualified type names are not supported yet.</para>
		/// <para>The method call does only remove types which are currently not referenced by other types registered in the current type system. 
		/// This means directly referenced types such as structure members of the removed type and indirectly referenced types such as derived types lead to a removal failure.</para>
		/// <para>Providing the type system's namespaces name lists all registered types of the current cycle any type reference of another type system is ignored. Note that the operation succeeds in any case e.g. in  case of the current TwinCAT root built-in type system.</para>
		/// </summary>
		/// <param name="Name"><para>Full qualified, wildcard expression suppored value describing a type of set or namespace hierarachy</para></param>
		public void RemoveTypes( string Name ) {
			using( var str_Name = new StringWrapper( Name ) ) {
				// Wildcards and the '.' hierarchy in the name are interpreted natively; the string
				// is handed over unchanged.
				var hr = Native.ITcTypeSystemEx_RemoveTypes( this.GetHandle(), str_Name.m_str );
				if( hr < 0 ) { NativeException.Throw( hr ); }
			}
		}
		/// <summary>
		/// <para>Removes all types from the type system. Types which are currently referenced by other type systems remain.</para>
		/// </summary>
		public void RemoveAll() {
			var hr = Native.ITcTypeSystemEx_RemoveAll( this.GetHandle() );
			if( hr < 0 ) { NativeException.Throw( hr ); }
		}
		/// <summary>
		/// <para>Gets the number or all types for a particular type system namespace. Supports wildcards.</para>
		/// </summary>
		/// <param name="NameSpace"><para>Type system namespace, including nested childs</para></param>
		public uint GetTypeCount( string NameSpace ) {
			using( var str_NameSpace = new StringWrapper( NameSpace ) ) {
				uint r;
				var hr = Native.ITcTypeSystemEx_GetTypeCount( this.GetHandle(), str_NameSpace.m_str, out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>Lookup all types corresponding to a namespace (hierarchy). Type can be identified by a name hierarchy ('.' separator) and an optional "*" wildcard. It is strongly recommended to avoid wildcards if a collection is being modified (e.g. to add/remove types). This causes problems when iterating, because the colletion has to recollect types with every step rather than if using a fixed hierarchy. Please note that wildcards are also supported by the LookupTypesByName method (e.g. 'ST_Motion*').</para>
		/// </summary>
		/// <param name="NameSpace"><para>Full or partial qualified namespace. Wildcards are supported to specify a subset of all matching types.</para></param>
		public ITcTypeCollection LookupNameSpace( string NameSpace ) {
			using( var str_NameSpace = new StringWrapper( NameSpace ) ) {
				using( var ptr_r = new SharedHandle() ) {
					var hr = Native.ITcTypeSystemEx_LookupNameSpace( this.GetHandle(), str_NameSpace.m_str, out ptr_r.Ptr );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return ptr_r ? new TcTypeCollection( ptr_r.Ptr ) : null;
				}
			}
		}
		/// <summary>
		/// <para>Removes a namespace. Removes type namespaces identified by a name hierarchy ('.' separator) and a possible "*" wildcard.</para>
		/// <para>The method call does only remove types which are currently not referenced by other types registered in the current type system. 
		/// This means directly referenced types such as structure members of the removed type and indirectly referenced types such as derived types lead to a removal failure. Note that the operation succeeds in any case e.g. in  case of the current TwinCAT root built-in type system.</para>
		/// </summary>
		/// <param name="NameSpace"><para>Full or partial qualified namespace. Wildcards are supported for the last namespace hierarcy. ('.' separator), i.e. removes all types directly and indirectly embedded into the previous namespace indicated with '*'.</para></param>
		public void RemoveNameSpace( string NameSpace ) {
			using( var str_NameSpace = new StringWrapper( NameSpace ) ) {
				var hr = Native.ITcTypeSystemEx_RemoveNameSpace( this.GetHandle(), str_NameSpace.m_str );
				if( hr < 0 ) { NativeException.Throw( hr ); }
			}
		}
		/// <summary>
		/// <para>Gets the types that reference the type identified by an input id. Optionally this list can consist of indirect references (recursive).</para>
		/// </summary>
		/// <param name="TypeId"><para>Type id</para></param>
		/// <param name="Recursive"><para>Determines wether the returned globally unique ids of referencing types might also refer to indirect types.</para></param>
		public ITcGuidCollection GetReferencingTypes( System.Guid TypeId, bool Recursive = true ) {
			using( var ptr_r = new SharedHandle() ) {
				// Recursive defaults to true, so omitting it also returns indirectly referencing
				// types.
				var hr = Native.ITcTypeSystemEx_GetReferencingTypes( this.GetHandle(), TypeId, Recursive, out ptr_r.Ptr );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return ptr_r ? new TcGuidCollection( ptr_r.Ptr ) : null;
			}
		}
		/// <summary>
		/// <para>Gets the list of types that hide the definition identified by the TypeId. Returns an empty collection if the type is not hiding any definition of an inherited type.</para>
		/// </summary>
		/// <param name="TypeId"><para>Type Id</para></param>
		public ITcGuidCollection GetHidingTypes( System.Guid TypeId ) {
			using( var ptr_r = new SharedHandle() ) {
				var hr = Native.ITcTypeSystemEx_GetHidingTypes( this.GetHandle(), TypeId, out ptr_r.Ptr );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return ptr_r ? new TcGuidCollection( ptr_r.Ptr ) : null;
			}
		}
		/// <summary>
		/// <para>Searches the type system for a related/derived type. The method searches through the full inheritence tree, by first checking derived classes and interface implemenations. This method therefore only can accept one T_ARRAY base element. Only related and derived types are returned. This method can be used to evaluate interface implementations.</para>
		/// </summary>
		/// <param name="TypeId"><para>Type id to be used as the base type to test for</para></param>
		public ITcType FindBestRelatedType( System.Guid TypeId ) {
			using( var ptr_r = new SharedHandle() ) {
				var hr = Native.ITcTypeSystemEx_FindBestRelatedType( this.GetHandle(), TypeId, out ptr_r.Ptr );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return ptr_r ? new TcTypeImpl( ptr_r.Ptr ) : null;
			}
		}
		/// <summary>
		/// <para>Creates a module manager instance which combines individual modules to meet the boundary conditions for loading a PLC project, the PLC task or something similar.</para>
		/// </summary>
		public ITcModuleClassManager CreateModuleClassManager() {
			using( var ptr_r = new SharedHandle() ) {
				var hr = Native.ITcTypeSystemEx_CreateModuleClassManager( this.GetHandle(), out ptr_r.Ptr );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return ptr_r ? new TcModuleManager( ptr_r.Ptr ) : null;
			}
		}
		/// <summary>
		/// <para>Compares two types. Initially built for a test case comparing the reconstructed types with legacy measurements types.</para>
		/// <para>Only checks identify, name, size, alignment, offset, offsetaoi, subtype flags and attributes of the present and deeply nested types and private members being part of these types. The comparison ignores type references as well as target, category, properties, comments and any other string based information of type, member and attribute. Same is true for any count of arrays or declared array bounds.</para>
		/// <para>Omits failed comparing types. Stops on first mismatch and returns false if nested comparison fails.</para>
		/// <para>Does not compare sizeof, bitsize and bitoffset of derived types. Thise values are not known at type system level in the first place.</para>
		/// <para>Skips explicitly hidden members.</para>
		/// </summary>
		/// <param name="TypeIdLhs"><para>Left type id</para></param>
		/// <param name="TypeIdRhs"><para>Right type id</para></param>
		public bool CompareTypes( System.Guid TypeIdLhs, System.Guid TypeIdRhs ) {
			bool r;
			var hr = Native.ITcTypeSystemEx_CompareTypes( this.GetHandle(), TypeIdLhs, TypeIdRhs, out r );
			if( hr < 0 ) { NativeException.Throw( hr ); }
			return r;
		}
		/// <summary>
		/// <para>Create type infos.</para>
		/// </summary>
		public byte[] GenerateAdsSymbolInfo( ITcGuidCollection pGuids, TcSymbolHdrVer Version ) {
			using( var psa_r = new ArrayWrapper() ) {
				// A null id collection is sent as a zero pointer; what that selects is decided
				// natively.
				var hr = Native.ITcTypeSystemEx_GenerateAdsSymbolInfo( this.GetHandle(), pGuids != null ? HandleOwner.GetHandlePtr( pGuids ) : IntPtr.Zero, Version, out psa_r.m_psa );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				byte[] r;
				// The bytes are copied out of the native array before the wrapper frees it at the
				// end of the block.
				psa_r.ToArray( out r );
				return r;
			}
		}
		/// <summary>
		/// <para>Loads types from file.</para>
		/// </summary>
		public int LoadTypesFromXmlFile( string Path ) {
			using( var str_Path = new StringWrapper( Path ) ) {
				int r;
				var hr = Native.ITcTypeSystemEx_LoadTypesFromXmlFile( this.GetHandle(), str_Path.m_str, out r );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return r;
			}
		}
		/// <summary>
		/// <para>Loads types from an ADS symbol info stream.</para>
		/// </summary>
		public int LoadTypesFromAdsSymbolInfo( byte[] pStream, TcSymbolHdrVer Version ) {
			// A null stream is sent with a length of zero, so the pointer and length passed to the
			// native call always match.
			var stSize_pStream = ( pStream == null ? 0 : pStream.Length );
			int r;
			// The returned int is passed through unchanged from the native loader.
			var hr = Native.ITcTypeSystemEx_LoadTypesFromAdsSymbolInfo( this.GetHandle(), pStream, stSize_pStream, Version, out r );
			if( hr < 0 ) { NativeException.Throw( hr ); }
			return r;
		}
		/// <summary>
		/// <para>Creates a local ITcAdsSymbolInfoGen instance.</para>
		/// </summary>
		public ITcAdsSymbolInfoGen CreateAdsSymbolInfoGen() {
			using( var ptr_r = new SharedHandle() ) {
				var hr = Native.ITcTypeSystemEx_CreateAdsSymbolInfoGen( this.GetHandle(), out ptr_r.Ptr );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return ptr_r ? new TcAdsSymbolInfoGenImpl( ptr_r.Ptr ) : null;
			}
		}
		/// <summary>
		/// <para>Exports the type system to an XML string.</para>
		/// </summary>
		public string ToXmlString() {
			using( var str_r = new StringWrapper() ) {
				var hr = Native.ITcTypeSystemEx_ToXmlString( this.GetHandle(), out str_r.m_str );
				if( hr < 0 ) { NativeException.Throw( hr ); }
				return str_r.ToString();
			}
		}
		/// <summary>
		/// <para>Loads types from XML to the type system.</para>
		/// </summary>
		public int LoadTypesFromXmlString( string DTsNodeStr, string TTsNodeStr ) {
			using( var str_DTsNodeStr = new StringWrapper( DTsNodeStr ) ) {
				using( var str_TTsNodeStr = new StringWrapper( TTsNodeStr ) ) {
					int r;
					// Both XML strings are converted and kept alive together for the one call;
					// either may be null as the wrapper converts it.
					var hr = Native.ITcTypeSystemEx_LoadTypesFromXmlString( this.GetHandle(), str_DTsNodeStr.m_str, str_TTsNodeStr.m_str, out r );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					return r;
				}
			}
		}
		/// <summary>
		/// <para>Exports TMC resource to XML strings.</para>
		/// <para>Please note: DependentTypeSystem nodes will be included in the cached TMC cached. This has been introduced with 3.1.5.3 lib 3.3.2.1. Please note that the cache can be cleared using ClearReferencedLibraryCache. Libraries which are included twice will be overwritten by the latest reference.</para>
		/// </summary>
		public void ExportTmcStr( TcTmcExportFlags Flags, ref string pDTsNodeStr, ref string pTTsNodeStr ) {
			// The wrappers are initialised from the incoming ref values, but the native call fills
			// both out fields, so the values passed in are replaced, not read.
			using( var str_pDTsNodeStr = new StringWrapper( pDTsNodeStr ) ) {
				using( var str_pTTsNodeStr = new StringWrapper( pTTsNodeStr ) ) {
					var hr = Native.ITcTypeSystemEx_ExportTmcStr( this.GetHandle(), Flags, out str_pDTsNodeStr.m_str, out str_pTTsNodeStr.m_str );
					if( hr < 0 ) { NativeException.Throw( hr ); }
					// Both ref parameters are only updated after a successful call; on failure the
					// exception leaves the caller's strings unchanged.
					pDTsNodeStr = str_pDTsNodeStr.ToString();
					pTTsNodeStr = str_pTTsNodeStr.ToString();
				}
			}
		}
		/// <summary>
		/// <para>Exports a TMC file. Automatically creates the required vendor and namespace nodes if missing.</para>
		/// <para>Please note: DependentTypeSystem nodes will be included in the cached TMC as well. This has been introduced with 3.1.5.3 lib 3.3.2.1. Please note that the cache can be cleared using ClearReferencedLibraryCache. Libraries which are included twice will be overwritten by the latest reference.</para>
		/// </summary>
		public void ExportTmc( TcTmcExportFlags Flags, string Vendor, string Path ) {
			using( var str_Vendor = new StringWrapper( Vendor ) ) {
				using( var str_Path = new StringWrapper( Path ) ) {
					var hr = Native.ITcTypeSystemEx_ExportTmc( this.GetHandle(), Flags, str_Vendor.m_str, str_Path.m_str );
					if( hr < 0 ) { NativeException.Throw( hr ); }
				}
			}
		}
		/// <summary>
		/// <para>Helper method to support ADS library creation in TMC format (not using TypeSystem serialization).</para>
		/// </summary>
		public void AddRemoveReferencedLibrary( string sLibraryId, bool bTmc, bool bRemove ) {
			using( var str_sLibraryId = new StringWrapper( sLibraryId ) ) {
				// One native entry point both adds and removes; bRemove selects the direction and
				// bTmc is passed through unchanged.
				var hr = Native.ITcTypeSystemEx_AddRemoveReferencedLibrary( this.GetHandle(), str_sLibraryId.m_str, bTmc, bRemove );
				if( hr < 0 ) { NativeException.Throw( hr ); }
			}
		}
		/// <summary>
		/// <para>Resets the TMC library cache.</para>
		/// </summary>
		public void ClearReferencedLibraryCache() {
			var hr = Native.ITcTypeSystemEx_ClearReferencedLibraryCache( this.GetHandle() );
			if( hr < 0 ) { NativeException.Throw( hr ); }
		}
	}
}
