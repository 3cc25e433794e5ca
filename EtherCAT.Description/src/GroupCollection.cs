using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Diagnostics.CodeAnalysis;

using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
	/// <summary>
	/// A collection of EcGroup objects
	/// </summary>
	public class GroupCollection : ICollection<EcGroup>
	{
		#region XML-DEFINITIONS
		internal const string XML_ROOT = "Groups";
		private const string XML_SORTORDER_ATTRIBUTE = "SortOrder";
		private const string XML_PARENTGROUP_ATTRIBUTE = "ParentGroup";
		#endregion

		#region CONSTRUCTION
		/// <summary>
		/// The list keeps document order for enumeration. The dictionary gives lookup by Type, and
		/// Add keeps both in step.
		/// </summary>
		private List<EcGroup> _list = new List<EcGroup>();
		private Dictionary<string, EcGroup> _dict = new Dictionary<string, EcGroup>();

		/// <summary>
		/// Constructs the instance
		/// </summary>
		public GroupCollection()
		{
		}

		/// <summary>
		/// Deserializes the xml description contents
		/// </summary>
		internal GroupCollection(XmlReader reader, EcDescription document)
		{
			if ((reader.NodeType != XmlNodeType.Element) || (reader.Name != XML_ROOT))
				throw new XmlException();
			
			bool empty = reader.IsEmptyElement;
			reader.ReadStartElement();
			reader.MoveToContent();
			if(empty==true) return;

			while(true)
			{
				if(reader.EOF == true)
					throw new XmlException();

				if(reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_ROOT)
				{
					reader.ReadEndElement();
					reader.MoveToContent();
					break;
				}

				if(reader.NodeType == XmlNodeType.Element)
				{
					if(reader.Name == EcGroup.XML_ROOT)
					{
						// Duplicate group types within one Groups element make Add throw, so the
						// whole file fails to load.
						EcGroup grp = new EcGroup(reader, document);
						Add(grp);
					}
					else
						reader.Skip();
				}
				else
					reader.Read();
			}
		}
				#endregion

		#region ICollection Members
		/// <summary>
		/// Adds an item
		/// </summary>
		/// <param name="item"></param>
		public void Add(EcGroup item)
		{
			// A group without Type cannot be keyed, so it is rejected.
			if(item.Type == null) 
				throw new ArgumentOutOfRangeException("item");

			// Dictionary.Add throws ArgumentException on a duplicate Type before the list is
			// touched, so the list and the dictionary stay the same size.
			_dict.Add(item.Type, item);
			_list.Add(item);
		}
			

		/// <summary>
		/// Clears the collection
		/// </summary>
		public void Clear()
		{
			_dict.Clear();;
			_list.Clear();
		}
			
		/// <summary>
		/// Gets whether the group exists in the collection (by type)
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
		public bool Contains(EcGroup item)
		{
			// Contains compares by Type only, matching EcGroup.Equals.
			if(item.Type == null) return false;
			return _dict.ContainsKey(item.Type);
		}

		/// <summary>
		/// Copies items in this collection to another array
		/// </summary>
		/// <param name="array"></param>
		/// <param name="arrayIndex"></param>
		public void CopyTo(EcGroup[] array, int arrayIndex)
		{
			_list.CopyTo(array, arrayIndex);
		}
			
		/// <summary>
		/// Gets the number of items in this collection
		/// </summary>
		public int Count { get { return _list.Count; } }
			
		/// <summary>
		/// Gets whether this collection is read-only
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
		public bool IsReadOnly { get { return true; } }
			
		/// <summary>
		/// Removes the specified item
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool Remove(EcGroup item)
		{
			// The dictionary entry is keyed by Type. The list removal uses Equals, which also
			// compares Type.
			if(item.Type != null)
				_dict.Remove(item.Type);
			return _list.Remove(item);
		}
				#endregion

		#region PUBLIC-AUXILIARIES
		/// <summary>
		/// Tries to retrieve the group identified by name.
		/// </summary>
		/// <param name="uniqueName">The group type</param>
		/// <param name="group">The group to be returned</param>
		/// <returns>true in case of success otherwise false</returns>
		public bool TryGetGroup(string uniqueName, [NotNullWhen(true)] out EcGroup? group)
		{
			// Dictionary.TryGetValue throws ArgumentNullException for a null name.
			return _dict.TryGetValue(uniqueName, out group);
		}

		/// <summary>
		/// Tries to retrieve the group identified by name.
		/// </summary>
		/// <param name="uniqueName">The group type</param>
		/// <returns>The group requested or null</returns>
		public EcGroup? Lookup(string uniqueName)
		{
			EcGroup? ret = null;
			TryGetGroup(uniqueName, out ret);
			return ret;
		}
		#endregion

		#region IEnumerable<EcGroup> Members
		/// <summary>
		/// Gets a general purpose enumerator
		/// </summary>
		public IEnumerator<EcGroup> GetEnumerator()
		{
			return _list.GetEnumerator();
		}
				#endregion

		#region IEnumerable Members
		IEnumerator IEnumerable.GetEnumerator()
		{
			return _list.GetEnumerator();
		}
				#endregion
	}
}
