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
			using var __p1 = new SharedHandle();
			int __ret;
			{
				// Only a negative native result counts as failure; zero and positive results,
				// including non-error status codes, fall through and the handle is used.
				__ret = Native.ITcTypeSystemProvider_CreateIndex(GetHandle(), Dim, Indices, __Indices_count, out __p1.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			// A successful call can still leave the handle empty, and in that case the method
			// returns null rather than throwing, so callers must check the result.
			return (bool)__p1 ? new TcIndexImpl(__p1.Ptr) : null; // wrapper return value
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
			using var __p2 = new SharedHandle();
			int __ret;
			{
				// Dim is passed separately from both counts because the dimension is not derived
				// from either array length.
				__ret = Native.ITcTypeSystemProvider_CreateIndexRange(GetHandle(), Dim, lBound, __lBound_count, uBound, __uBound_count, out __p2.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			// An empty handle on success gives null instead of an exception.
			return (bool)__p2 ? new TcIndexRangeImpl(__p2.Ptr) : null; // wrapper return value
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
			using (var __p3 = new StringWrapper(Text))
			using (var __p4 = new StringWrapper(TextId))
			using (var __p5 = new StringWrapperCollection(pTTs))
			using (var __p6 = new SharedHandle())
			{
				int __ret;
				{
					// The string collection is cast to an IntPtr array for the call, and its Count
					// is passed alongside it.
					__ret = Native.ITcTypeSystemProvider_CreateLangTxt(GetHandle(), __p3.m_str, __p4.m_str, (IntPtr[])__p5, __p5.Count, pLcIds, __pLcIds_count, out __p6.Ptr);
					if (__ret < 0)
					{
						NativeException.Throw(__ret);
					}
				}
				// Built inside the using block so the handle is still valid when the wrapper takes
				// its pointer.
				return (bool)__p6 ? new TcLangTxtImpl(__p6.Ptr) : null; // wrapper return value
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
			using var __p7 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateBuffer(GetHandle(), Mode, ByteSize, out __p7.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p7 ? new TcBuffer(__p7.Ptr) : null; // wrapper return value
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
			using (var __p8 = new StringWrapper(Name))
			using (var __p9 = new VariantWrapper(Value))
			using (var __p10 = new SharedHandle())
			{
				int __ret;
				{
					// The native call receives the variant by pointer, not by value.
					__ret = Native.ITcTypeSystemProvider_CreateNvp(GetHandle(), __p8.m_str, __p9.Pointer, out __p10.Ptr);
					if (__ret < 0)
					{
						NativeException.Throw(__ret);
					}
				}
				return (bool)__p10 ? new TcNvpImpl(__p10.Ptr) : null; // wrapper return value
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
			using (var __p11 = new StringWrapper(Name))
			using (var __p12 = new SharedHandle())
			{
				int __ret;
				{
					__ret = Native.ITcTypeSystemProvider_CreateTypeSystem(GetHandle(), Target, __p11.m_str, out __p12.Ptr);
					if (__ret < 0)
					{
						NativeException.Throw(__ret);
					}
				}
				// The result is wrapped as TcTypeSystem, which exposes the ITcTypeSystemEx
				// interface.
				return (bool)__p12 ? new TcTypeSystem(__p12.Ptr) : null; // wrapper return value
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
			using var __p13 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateNvpCollection(GetHandle(), out __p13.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p13 ? new TcNvpCollection(__p13.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateArrayInfoCollection method creates an instance of TcArrayInfoCollection using its default interface
		/// ITcArrayInfoCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcArrayInfoCollection? CreateArrayInfoCollection()
		{
			using var __p14 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateArrayInfoCollection(GetHandle(), out __p14.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p14 ? new TcArrayInfoCollection(__p14.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateEnumInfoCollection method creates an instance of TcEnumInfoCollection using its default interface
		/// ITcEnumInfoCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcEnumInfoCollection? CreateEnumInfoCollection()
		{
			using var __p15 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateEnumInfoCollection(GetHandle(), out __p15.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p15 ? new TcEnumInfoCollection(__p15.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreatePropertyCollection method creates an instance of TcPropertyCollection using its default interface
		/// ITcPropertyCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcPropertyCollection? CreatePropertyCollection()
		{
			using var __p16 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreatePropertyCollection(GetHandle(), out __p16.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p16 ? new TcPropertyCollection(__p16.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateNamedConstantCollection method creates an instance of TcNamedConstantCollection using its default interface
		/// ITcNamedConstantCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcNamedConstantCollection? CreateNamedConstantCollection()
		{
			using var __p17 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateNamedConstantCollection(GetHandle(), out __p17.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p17 ? new TcNamedConstantCollection(__p17.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateValueCollection method creates an instance of TcValueCollection using its default interface
		/// ITcValueCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcValueCollection? CreateValueCollection()
		{
			using var __p18 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateValueCollection(GetHandle(), out __p18.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p18 ? new TcValueCollection(__p18.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateSymbolCollection method creates an instance of TcSymbolCollection using its default interface
		/// ITcSymbolCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcSymbolCollection? CreateSymbolCollection()
		{
			using var __p19 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateSymbolCollection(GetHandle(), out __p19.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p19 ? new TcSymbolCollection(__p19.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateMethodCollection method creates an instance of TcMethodCollection using its default interface
		/// ITcMethodCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcMethodCollection? CreateMethodCollection()
		{
			using var __p20 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateMethodCollection(GetHandle(), out __p20.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p20 ? new TcMethodCollection(__p20.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateMethodParamCollection method creates an instance of TcMethodParamCollection using its default interface
		/// ITcMethodParamCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcMethodParamCollection? CreateMethodParamCollection()
		{
			using var __p21 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateMethodParamCollection(GetHandle(), out __p21.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p21 ? new TcMethodParamCollection(__p21.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateSubItemCollection method creates an instance of TcSubItemCollection using its default interface
		/// ITcSubItemCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcSubItemCollection? CreateSubItemCollection()
		{
			using var __p22 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateSubItemCollection(GetHandle(), out __p22.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p22 ? new TcSubItemCollection(__p22.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreatePropertyItemCollection method creates an instance of TcPropertyItemCollection using its default interface
		/// ITcPropertyItemCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcPropertyItemCollection? CreatePropertyItemCollection()
		{
			using var __p23 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreatePropertyItemCollection(GetHandle(), out __p23.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p23 ? new TcPropertyItemCollection(__p23.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateRelationCollection method creates an instance of TcRelationCollection using its default interface
		/// ITcRelationCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcRelationCollection? CreateRelationCollection()
		{
			using var __p24 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateRelationCollection(GetHandle(), out __p24.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p24 ? new TcRelationCollection(__p24.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateRelationMapEntryCollection method creates an instance of TcRelationMapEntryCollection using its default interface
		/// ITcRelationMapEntryCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcRelationMapEntryCollection? CreateRelationMapEntryCollection()
		{
			using var __p25 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateRelationMapEntryCollection(GetHandle(), out __p25.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p25 ? new TcRelationMapEntryCollection(__p25.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateTypeCollection method creates an instance of TcTypeCollection using its default interface
		/// ITcTypeCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcTypeCollection? CreateTypeCollection()
		{
			using var __p26 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateTypeCollection(GetHandle(), out __p26.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p26 ? new TcTypeCollection(__p26.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateTypeRefCollection method creates an instance of TcTypeRefCollection using its default interface
		/// ITcTypeRefCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcTypeRefCollection? CreateTypeRefCollection()
		{
			using var __p27 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateTypeRefCollection(GetHandle(), out __p27.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p27 ? new TcTypeRefCollection(__p27.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateFormatCollection method creates an instance of TcFormatCollection using its default interface
		/// ITcFormatCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcFormatCollection? CreateFormatCollection()
		{
			using var __p28 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateFormatCollection(GetHandle(), out __p28.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p28 ? new TcFormatCollection(__p28.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateDefaultCollection method creates an instance of TcDefaultCollection using its default interface
		/// ITcDefaultCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcDefaultCollection? CreateDefaultCollection()
		{
			using var __p29 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateDefaultCollection(GetHandle(), out __p29.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p29 ? new TcDefaultCollection(__p29.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateCauseRemedyCollection method creates an instance of TcCauseRemedyCollection using its default interface
		/// ITcCauseRemedyCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcCauseRemedyCollection? CreateCauseRemedyCollection()
		{
			using var __p30 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateCauseRemedyCollection(GetHandle(), out __p30.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p30 ? new TcCauseRemedyCollection(__p30.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateEventInfoCollection method creates an instance of TcEventInfoCollection using its default interface
		/// ITcEventInfoCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcEventInfoCollection? CreateEventInfoCollection()
		{
			using var __p31 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateEventInfoCollection(GetHandle(), out __p31.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p31 ? new TcEventInfoCollection(__p31.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateTypeSystemCollection method creates an instance of TcTypeSystemCollection using its default interface
		/// ITcTypeSystemCollection.
		/// </summary>
		/// <returns>Interface pointer belongs to created instance</returns>
		public ITcTypeSystemCollection? CreateTypeSystemCollection()
		{
			using var __p32 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateTypeSystemCollection(GetHandle(), out __p32.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p32 ? new TcTypeSystemCollection(__p32.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateGuidCollection method creates an instance of TcGuidCollection.
		/// </summary>
		public ITcGuidCollection? CreateGuidCollection()
		{
			using var __p33 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateGuidCollection(GetHandle(), out __p33.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p33 ? new TcGuidCollection(__p33.Ptr) : null; // wrapper return value
		}
		/// <summary class="factory">
		/// The CreateStringCollection method creates an instance of TcStringCollection.
		/// </summary>
		public ITcStringCollection? CreateStringCollection()
		{
			using var __p34 = new SharedHandle();
			int __ret;
			{
				__ret = Native.ITcTypeSystemProvider_CreateStringCollection(GetHandle(), out __p34.Ptr);
				if (__ret < 0)
				{
					NativeException.Throw(__ret);
				}
			}
			return (bool)__p34 ? new TcStringCollection(__p34.Ptr) : null; // wrapper return value
		}
	}
}
