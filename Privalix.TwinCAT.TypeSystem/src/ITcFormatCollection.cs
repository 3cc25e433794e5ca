using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcFormatCollection
	/// </summary>
    [Guid("a5d2a0f8-7642-9b20-6fd7-6b5d8772f7c6")]
	public interface ITcFormatCollection : IEnumerable<ITcFormat>, IEnumerable, IDynamicCastable, IDisposable
	{
		// ---- Properties ----
		/// <summary>
		/// Returns the number of items in the collection
		/// </summary>
		int Size { get; }
		/* indexed property syntax */
		/// <summary>
		/// Returns the item indexed by Index
		/// </summary>
		ITcFormat this[int Index] { get; } // indexed property syntax

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns a new TcFormatCollection containing the range of items between the two indices
		/// </summary>
		ITcFormatCollection GetItemRange(int lBound, int uBound);
        /// <summary>
        /// Returns an ordinary array
        /// </summary>
        new object[] ToArray();
		/// <summary>
		/// Adds an item to the (end of the) collection
		/// </summary>
		void AddItem(ITcFormat pItem);
		/// <summary>
		/// Removes all items in the range between the two indices
		/// </summary>
		void RemoveItemRange(int lBound, int uBound);
		/// <summary>
		/// Removes all items in the collection
		/// </summary>
		void RemoveAll();
		/// <summary>
		/// Creates a copy of the collection
		/// </summary>
		ITcFormatCollection Clone();
		/// <summary>
		/// Removes an item from the collection. A COM exception will occur, if pItem does not belong to the collection.
		/// </summary>
		void RemoveItem(ITcFormat pItem);
		/// <summary>
		/// Replaces the item indexed by Index with the pType parameter
		/// </summary>
		void SetItem(int Index, ITcFormat pType);

		/// <summary>
		/// Adds a new item containing platform specific printf specifiers and associated parameters of the format
		/// </summary>
		ITcFormat CreateItem(string Name, string Preview, string PrintfX86, string[] pParamX86, string PrintfX64, string[] pParamX64);
		/// <summary>
		/// Lookup a formatter by name
		/// </summary>
		ITcFormat LookupItem(string Name);
		/// <summary>
		/// Creates a format from XML and adds it to the collection. Unlike CreateItem, the printf
		/// specifiers and parameter lists for x86 and x64 come from the XML, not from separate
		/// arguments, so the XML must carry all of them.
		/// </summary>
		ITcFormat CreateItemFromXmlString(string pStr);
    }
}
