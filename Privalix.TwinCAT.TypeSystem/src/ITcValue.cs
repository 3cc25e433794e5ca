/*
 * Extends a typed buffer into a tree: a value reaches its parent and root, lists its sub-values
 * and finds one by name or ITcIndex. It reads and writes raw bytes or text, and CloneAsRoot
 * returns a value that stands as a root.
 */
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	[Guid("3a346be1-32b3-8e1e-1e2f-cf1b8658b108")]
	public interface ITcValue : ITcTypedBuffer, ITcBuffer, IDynamicCastable, System.IDisposable
	{
		ITcValue RootValue
		{
			get;
		}

		ITcValue ParentValue
		{
			get;
		}

		int NumSubValues
		{
			get;
		}

		ITcValueCollection SubValues
		{
			get;
		}

		bool IsX64
		{
			get;
		}

		ITcValue LookupSubValueByName(string Name);

		ITcValue LookupSubValueByIndex(ITcIndex pIndex);

		byte[] GetValueDataAtIndex(ITcIndex pIndex);

		void SetValueDataAtIndex(ITcIndex pIndex, byte[] pData);

		ITcValue CloneAsRoot();

		string GetValueString(object Format);

		void SetValueString(string valueStr);

		int CompareTo(object vValue2);
	}
}
