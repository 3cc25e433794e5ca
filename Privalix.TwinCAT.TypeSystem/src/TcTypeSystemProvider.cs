#nullable enable
using System;
namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary class="wrapper">
	/// The ITcTypeSystemProvider interface enables a component to access the TwinCAT type system. The functionality for the software component ‘Type System Provider’ is implemented in TcTypeSystemProvider.dll. PRIVALIX recommends that this DLL be used for key parts of the type system. Other TwinCAT components also access the Type System Provider.
	/// 
	/// </summary>
	public class TcTypeSystemProvider : HandleOwner , ITcTypeSystemProvider
	{
		public TcTypeSystemProvider() : base(Native.CLSID_TcTypeSystemProvider)
		{
		}
		internal TcTypeSystemProvider(IntPtr h) : base(h)
		{
		}
		/// <summary class="factory">
		/// The CreateIndex method creates an instance of TcIndex using its default interface
		/// ITcIndex.
		/// </summary>
		/// <param name="Dim">The Dim (Dimension) parameter indicates the number of dimensions that will be used for the array concerned; in other words, the number of elements that will be used in the Indices array. Dimension here means the number of index specifications (indexes) that are supplied per element.</param>
		/// <param name="Indices">The Indices array provides the array indexes: The first entry in the array (i.e. Indices[0]) represents the index of the element in the first dimension. Indices[1] gives the index in the second dimension, etc.</param>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcIndex? CreateIndex(int Dim, Int64[]? Indices)
		{
			// A null Indices array is passed on with a count of 0, so the native side sees an
			// empty index list; Dim is forwarded unchanged and is not checked here against the
			// array length, so a Dim of 2 with three indices reaches the native call as is.
			var __Indices_count = (Indices?.Length) ?? (0);
			// The out handle is declared with using so it is released when the method exits,
			// including when NativeException.Throw leaves the method; the returned wrapper is
			// built from the same pointer before that release runs.
			using var result = new SharedHandle();
			int hr;
			{
				// Only a negative native result counts as failure; zero and positive results,
				// including non-error status codes, fall through and the handle is used.
				hr = Native.ITcTypeSystemProvider_CreateIndex(GetHandle(), Dim, Indices, __Indices_count, out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			// A successful call can still leave the handle empty, and in that case the method
			// returns null rather than throwing, so callers must check the result.
			return (bool)result ? new TcIndexImpl(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateIndexRange method creates an instance of TcIndexRange.
		/// </summary>
		/// <param name="Dim">The Dim (dimension) parameter indicates the array dimension and should not be confused with the length of the Indices array.</param>
		/// <param name="lBound">The lBound array provides the arrays with the lower range boundaries of all dimensions of an array.</param>
		/// <param name="uBound">The uBound array contains the upper boundaries of all dimensions of an array.</param>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcIndexRange? CreateIndexRange(int Dim, Int64[]? lBound, Int64[]? uBound)
		{
			// Each bound array gets its own count, with 0 for null, so lBound and uBound may
			// differ in length; no check here makes them match each other or Dim, and any mismatch
			// is left to the native side.
			var __lBound_count = (lBound?.Length) ?? (0);
			var __uBound_count = (uBound?.Length) ?? (0);
			// Disposed on every exit path, like the handles in the other factory methods.
			using var result = new SharedHandle();
			int hr;
			{
				// Dim is passed separately from both counts because the dimension is not derived
				// from either array length.
				hr = Native.ITcTypeSystemProvider_CreateIndexRange(GetHandle(), Dim, lBound, __lBound_count, uBound, __uBound_count, out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			// An empty handle on success gives null instead of an exception.
			return (bool)result ? new TcIndexRangeImpl(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateLangTxt method creates an instance of TcLangTxt.
		/// </summary>
		/// <param name="Text">The text portion of the language object</param>
		/// <param name="TextId">The alphanumeric ID of the text.</param>
		/// <param name="pTTs">A language context is assigned to the texts of LangTxt. Each language context is defined by a pair &lt;TranslationType TT; LocaleID LcId&gt;.
		/// The TranslationType provides information about the type of translation in the Text parameter (for example, whether the text is encoded in UTF-8). The differentiation of translation types is necessary because the translation type plays a crucial role for the correct interpretation of the translation.
		/// StandardASCII, Columnname, UTF8, Help, HelpID, HelpPath, DisplayName for variables, TitleName</param>
		/// <param name="pLcIds">LangTxt contains all language contexts for the texts that are defined in the type system.</param>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcLangTxt? CreateLangTxt(string? Text, string? TextId, string?[]? pTTs, UInt32[]? pLcIds)
		{
			// A null pLcIds array goes through as a count of 0; the translation types carry their
			// own Count from the collection wrapper, so the two lists are not checked against each
			// other here.
			var __pLcIds_count = (pLcIds?.Length) ?? (0);
			// The string wrappers must outlive the native call because it reads their m_str
			// pointers; the using block keeps them alive until after the returned wrapper is
			// built.
			using (var textStr = new StringWrapper(Text))
			using (var textIdStr = new StringWrapper(TextId))
			using (var pTTsStrs = new StringWrapperCollection(pTTs))
			using (var result = new SharedHandle())
			{
				int hr;
				{
					// The string collection is cast to an IntPtr array for the call, and its Count
					// is passed alongside it.
					hr = Native.ITcTypeSystemProvider_CreateLangTxt(GetHandle(), textStr.m_str, textIdStr.m_str, (IntPtr[])pTTsStrs, pTTsStrs.Count, pLcIds, __pLcIds_count, out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
				}
				// Built inside the using block so the handle is still valid when the wrapper takes
				// its pointer.
				return (bool)result ? new TcLangTxtImpl(result.Ptr) : null; // wrapper return value
			}
		}
		/// <summary class="factory">
		/// The CreateBuffer method creates an instance of TcBuffer.
		/// </summary>
		/// <param name="Mode">Specifies whether read access, write access or both is desired.</param>
		/// <param name="ByteSize">Size of buffer</param>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcBuffer? CreateBuffer(TcValueAccessMode Mode, Int64 ByteSize)
		{
			// ByteSize is forwarded unchecked, so zero or negative sizes are left to the native
			// side to accept or reject.
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateBuffer(GetHandle(), Mode, ByteSize, out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcBuffer(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateNvp method creates an instance of TcNvp.
		/// </summary>
		/// <param name="Name">Name part of the key-value pair (NVP).</param>
		/// <param name="Value">Value is also a COM parameter, which means that it must not contain any structures. In this case, too, the structures must be transferred in ValueEx. Structures is to be understood as a generic term, which also includes all package instances (TwinCAT SPs). In such cases Value - or more precisely TcAny.vt - must assume the value VT_EMPTY.</param>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcNvp? CreateNvp(string? Name, object? Value)
		{
			// Value is marshalled through a VariantWrapper whose memory is freed when the block
			// ends, after the native call has returned.
			using (var nameStr = new StringWrapper(Name))
			using (var valueVariant = new VariantWrapper(Value))
			using (var result = new SharedHandle())
			{
				int hr;
				{
					// The native call receives the variant by pointer, not by value.
					hr = Native.ITcTypeSystemProvider_CreateNvp(GetHandle(), nameStr.m_str, valueVariant.Pointer, out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
				}
				return (bool)result ? new TcNvpImpl(result.Ptr) : null; // wrapper return value
			}
		}
		/// <summary class="factory">
		/// The CreateTypeSystem method creates an instance of a TypeSystem object.
		/// </summary>
		/// <param name="Target">The Target (platform on which the Type System is running) for which the TypeSystem is to be created (AMD64, ARM, ...).</param>
		/// <param name="Name">The user-defined name for the Type System. (optional; for debugging purposes)</param>
		/// <returns>A reference to the TypeSystem, which uses the provided Target and Name (optional).</returns>
		public ITcTypeSystemEx? CreateTypeSystem(TcTarget Target, string? Name)
		{
			// Name may be null; it is still wrapped and passed.
			using (var nameStr = new StringWrapper(Name))
			using (var result = new SharedHandle())
			{
				int hr;
				{
					hr = Native.ITcTypeSystemProvider_CreateTypeSystem(GetHandle(), Target, nameStr.m_str, out result.Ptr);
					if (hr < 0)
					{
						NativeException.Throw(hr);
					}
				}
				// The result is wrapped as TcTypeSystem, which exposes the ITcTypeSystemEx
				// interface.
				return (bool)result ? new TcTypeSystem(result.Ptr) : null; // wrapper return value
			}
		}
		/// <summary class="factory">
		/// The CreateNvpCollection method creates an instance of TcNvpCollection using its default interface
		/// ITcNvpCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcNvpCollection? CreateNvpCollection()
		{
			// This collection factory and the ones after it share one pattern: a native call with
			// only an out handle, an exception on a negative result, and null for an empty handle
			// on success.
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateNvpCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcNvpCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateArrayInfoCollection method creates an instance of TcArrayInfoCollection using its default interface
		/// ITcArrayInfoCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcArrayInfoCollection? CreateArrayInfoCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateArrayInfoCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcArrayInfoCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateEnumInfoCollection method creates an instance of TcEnumInfoCollection using its default interface
		/// ITcEnumInfoCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcEnumInfoCollection? CreateEnumInfoCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateEnumInfoCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcEnumInfoCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreatePropertyCollection method creates an instance of TcPropertyCollection using its default interface
		/// ITcPropertyCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcPropertyCollection? CreatePropertyCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreatePropertyCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcPropertyCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateNamedConstantCollection method creates an instance of TcNamedConstantCollection using its default interface
		/// ITcNamedConstantCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcNamedConstantCollection? CreateNamedConstantCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateNamedConstantCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcNamedConstantCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateValueCollection method creates an instance of TcValueCollection using its default interface
		/// ITcValueCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcValueCollection? CreateValueCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateValueCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcValueCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateSymbolCollection method creates an instance of TcSymbolCollection using its default interface
		/// ITcSymbolCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcSymbolCollection? CreateSymbolCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateSymbolCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcSymbolCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateMethodCollection method creates an instance of TcMethodCollection using its default interface
		/// ITcMethodCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcMethodCollection? CreateMethodCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateMethodCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcMethodCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateMethodParamCollection method creates an instance of TcMethodParamCollection using its default interface
		/// ITcMethodParamCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcMethodParamCollection? CreateMethodParamCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateMethodParamCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcMethodParamCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateSubItemCollection method creates an instance of TcSubItemCollection using its default interface
		/// ITcSubItemCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcSubItemCollection? CreateSubItemCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateSubItemCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcSubItemCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreatePropertyItemCollection method creates an instance of TcPropertyItemCollection using its default interface
		/// ITcPropertyItemCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcPropertyItemCollection? CreatePropertyItemCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreatePropertyItemCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcPropertyItemCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateRelationCollection method creates an instance of TcRelationCollection using its default interface
		/// ITcRelationCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcRelationCollection? CreateRelationCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateRelationCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcRelationCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateRelationMapEntryCollection method creates an instance of TcRelationMapEntryCollection using its default interface
		/// ITcRelationMapEntryCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcRelationMapEntryCollection? CreateRelationMapEntryCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateRelationMapEntryCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcRelationMapEntryCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateTypeCollection method creates an instance of TcTypeCollection using its default interface
		/// ITcTypeCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcTypeCollection? CreateTypeCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateTypeCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcTypeCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateTypeRefCollection method creates an instance of TcTypeRefCollection using its default interface
		/// ITcTypeRefCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcTypeRefCollection? CreateTypeRefCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateTypeRefCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcTypeRefCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateFormatCollection method creates an instance of TcFormatCollection using its default interface
		/// ITcFormatCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcFormatCollection? CreateFormatCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateFormatCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcFormatCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateDefaultCollection method creates an instance of TcDefaultCollection using its default interface
		/// ITcDefaultCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcDefaultCollection? CreateDefaultCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateDefaultCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcDefaultCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateCauseRemedyCollection method creates an instance of TcCauseRemedyCollection using its default interface
		/// ITcCauseRemedyCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcCauseRemedyCollection? CreateCauseRemedyCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateCauseRemedyCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcCauseRemedyCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateEventInfoCollection method creates an instance of TcEventInfoCollection using its default interface
		/// ITcEventInfoCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcEventInfoCollection? CreateEventInfoCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateEventInfoCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcEventInfoCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateTypeSystemCollection method creates an instance of TcTypeSystemCollection using its default interface
		/// ITcTypeSystemCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcTypeSystemCollection? CreateTypeSystemCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateTypeSystemCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcTypeSystemCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateGuidCollection method creates an instance of TcGuidCollection.
		/// </summary>
		public ITcGuidCollection? CreateGuidCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateGuidCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcGuidCollection(result.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateStringCollection method creates an instance of TcStringCollection.
		/// </summary>
		public ITcStringCollection? CreateStringCollection()
		{
			using var result = new SharedHandle();
			int hr;
			{
				hr = Native.ITcTypeSystemProvider_CreateStringCollection(GetHandle(), out result.Ptr);
				if (hr < 0)
				{
					NativeException.Throw(hr);
				}
			}
			return (bool)result ? new TcStringCollection(result.Ptr) : null; // wrapper return value
		}
	}
}
