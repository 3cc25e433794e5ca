/*
 * Acts as the factory for type-system objects. It builds a new ITcTypeSystemEx for a chosen
 * TcTarget, small value objects such as indexes, index ranges, language texts, buffers and
 * name-value pairs, and empty instances of each typed collection interface.
 */
using System;
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	[Guid("f40096df-e244-2d6f-7349-07fa600aab73")]
	public interface ITcTypeSystemProvider : IDynamicCastable, System.IDisposable
	{
		ITcIndex CreateIndex(int Dim, long[] Indices);

		/// <summary>
		/// Lower and upper bounds arrive as two separate long arrays next to the dimension count.
		/// </summary>
		ITcIndexRange CreateIndexRange(int Dim, long[] lBound, long[] uBound);

		ITcLangTxt CreateLangTxt(string Text, string TextId, string[] pTTs, uint[] pLcIds);

		/// <summary>
		/// Access rights come from TcValueAccessMode, where READ_WRITE is READ and WRITE combined
		/// (0x1 | 0x2 = 0x3).
		/// </summary>
		ITcBuffer CreateBuffer(TcValueAccessMode Mode, long ByteSize);

		ITcNvp CreateNvp(string Name, object Value);

		ITcTypeSystemEx CreateTypeSystem(TcTarget Target, string Name);

		/// <summary>
		/// Every creator from here on takes no arguments and returns a collection of the named
		/// interface.
		/// </summary>
		ITcNvpCollection CreateNvpCollection();

		ITcArrayInfoCollection CreateArrayInfoCollection();

		ITcEnumInfoCollection CreateEnumInfoCollection();

		ITcPropertyCollection CreatePropertyCollection();

		ITcNamedConstantCollection CreateNamedConstantCollection();

		ITcValueCollection CreateValueCollection();

		ITcSymbolCollection CreateSymbolCollection();

		ITcMethodCollection CreateMethodCollection();

		ITcMethodParamCollection CreateMethodParamCollection();

		ITcSubItemCollection CreateSubItemCollection();

		ITcPropertyItemCollection CreatePropertyItemCollection();

		ITcRelationCollection CreateRelationCollection();

		ITcRelationMapEntryCollection CreateRelationMapEntryCollection();

		ITcTypeCollection CreateTypeCollection();

		ITcTypeRefCollection CreateTypeRefCollection();

		ITcFormatCollection CreateFormatCollection();

		ITcDefaultCollection CreateDefaultCollection();

		ITcCauseRemedyCollection CreateCauseRemedyCollection();

		ITcEventInfoCollection CreateEventInfoCollection();

		ITcTypeSystemCollection CreateTypeSystemCollection();

		ITcGuidCollection CreateGuidCollection();

		ITcStringCollection CreateStringCollection();
	}
}
