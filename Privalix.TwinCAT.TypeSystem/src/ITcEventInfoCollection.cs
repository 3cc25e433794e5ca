using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0465 // introduces a 'Finalize' method

namespace Privalix.TwinCAT.TypeSystem
{
	/// <summary>
	/// Interface for ITcEventInfoCollection
	/// </summary>
    [Guid("4c100976-db73-ce76-d7cb-33387933775a")]
	public interface ITcEventInfoCollection : IEnumerable<ITcEventInfo>, IEnumerable, IDynamicCastable, IDisposable
	{
		// ---- Properties ----
		/// <summary>
		/// Returns the number of items in the collection
		/// </summary>
		int Size { get; }
		/* indexed property syntax */
		ITcEventInfo this[int Index] { get; } // indexed property syntax

		// ---- Interface-Methods ----
		/// <summary>
		/// Returns a new TcEventInfoCollection containing the range of items between the two indices
		/// </summary>
		ITcEventInfoCollection GetItemRange(int lBound, int uBound);
        /// <summary>
        /// Returns an ordinary array
        /// </summary>
        new object[] ToArray();
		/// <summary>
		/// Adds an item to the (end of the) collection
		/// </summary>
		void AddItem(ITcEventInfo pItem);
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
		ITcEventInfoCollection Clone();
		/// <summary>
		/// Removes an item from the collection. A COM exception will occur, if pItem does not belong to the collection.
		/// </summary>
		void RemoveItem(ITcEventInfo pItem);
		/// <summary>
		/// Replaces the item indexed by Index with the pType parameter
		/// </summary>
		void SetItem(int Index, ITcEventInfo pType);
		/// <summary>
		/// Create 'TwinCAT V3' styled XML representation
		/// </summary>
		string ToXmlString();

		/// <summary>
		/// Creates an element and appends it to the end of the collection
		/// </summary>
		ITcEventInfo CreateItem(string Name, uint Id, TcTypeSysEventSeverity S, ITcLangTxt Desc = null, ITcLangTxt Url = null, ITcLangTxt pDisplayName = null, ITcLangTxt pComment = null, ITcCauseRemedyCollection pCRs = null, ITcPropertyCollection pProps = null, string Xml = null);
		/// <summary>
		/// Lookup event by name
		/// </summary>
		ITcEventInfo LookupItem(string Name);
		/// <summary>
		/// Creates an element from XML and appends it to the end of the collection
		/// </summary>
		ITcEventInfo CreateItemFromXmlString(string pStr);
    }
}
