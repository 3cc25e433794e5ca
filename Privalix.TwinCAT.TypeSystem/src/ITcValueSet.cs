/*
 * Describes a multi-dimensional block of typed values with index bounds; ReferenceValue and
 * ReferenceValueSubSet reach single elements or sub-ranges, and Clone returns another ITcValueSet.
 */
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	[Guid("0a5fdad4-3067-ba74-cf76-e8c7a060ab7e")]
	public interface ITcValueSet : ITcTypedBuffer, ITcBuffer, IDynamicCastable, System.IDisposable
	{
		int Dimension
		{
			get;
		}

		ITcIndexRange Bounds
		{
			get;
		}

		bool IsX64
		{
			get;
		}

		ITcValue ReferenceValue(ITcIndex pIdx);

		ITcValueSet ReferenceValueSubSet(ITcIndexRange pRange);

		ITcValueSet Clone();
	}
}
