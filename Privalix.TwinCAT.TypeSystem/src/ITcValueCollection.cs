/*
 * Declares an indexable, enumerable list of ITcValue with range reads and removals, cloning and
 * replacement by position.
 */
using System.Runtime.InteropServices;

namespace Privalix.TwinCAT.TypeSystem
{
	[Guid("3fac9309-d050-c467-ba7c-9ebf3a5da20e")]
	public interface ITcValueCollection : System.Collections.Generic.IEnumerable<ITcValue>, System.Collections.IEnumerable, IDynamicCastable, System.IDisposable
	{
		int Size
		{
			get;
		}

		ITcValue this[int Index]
		{
			get;
		}

		ITcValueCollection GetItemRange(int lBound, int uBound);

		object[] ToArray();

		void AddItem(ITcValue pItem);

		void RemoveItemRange(int lBound, int uBound);

		void RemoveAll();

		ITcValueCollection Clone();

		void RemoveItem(ITcValue pItem);

		void SetItem(int Index, ITcValue pType);

		/// <summary>
		/// CreateItem builds a value from a type, a target and raw bytes instead of taking an
		/// existing ITcValue.
		/// </summary>
		ITcValue CreateItem(ITcType pType, TcTarget Target, byte[] pData);
	}
}
