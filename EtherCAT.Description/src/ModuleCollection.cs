using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Diagnostics.CodeAnalysis;

using TwinCAT;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
	/// <summary>
	/// A collection of IO modules
	/// </summary>
	public class ModuleCollection : ICollection<EcModule>
	{
		#region XML-DEFINITIONS
		internal const string XML_ROOT = "Modules";
		#endregion

		#region CONSTRUCTION
		private List<EcModule> _list = new List<EcModule>();
		/// <summary>
		/// Modules are unique by ModuleIdent. Several modules may share a type name, which is why
		/// names are held in a multi-dictionary.
		/// </summary>
		private Dictionary<int, EcModule> _identDict = new Dictionary<int, EcModule>();
		private MultiDictionary<string, EcModule> _dict = new MultiDictionary<string, EcModule>();

		/// <summary>
		/// Constructs the instance
		/// </summary>
		public ModuleCollection()
		{
		}

		/// <summary>
		/// Deserializes the xml description contents
		/// </summary>
		internal ModuleCollection(XmlReader reader, EcDescription document)
		{
			if ((reader.NodeType != XmlNodeType.Element) || (reader.Name != XML_ROOT))
				throw new XmlException();
			
			bool empty = reader.IsEmptyElement;
			reader.ReadStartElement();
			reader.MoveToContent();
			if(empty==true) return;

			while (true)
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
					if(reader.Name == EcModule.XML_ROOT)
					{
						// Within one file, a module whose ident is already present is logged and
						// dropped, so the first one wins.
						EcModule module = new EcModule(reader, document);
						if(Contains(module) == false)
						{
							Add(module);
						}
						else
						{
							string err = string.Format(CultureInfo.CurrentCulture, "EcDevice '{0}' already contained in Modules!", module.ToString());
							Module.Trace.TraceError(err);
						}
					}
					else
					{
						reader.Skip();
						reader.MoveToContent();
					}
				}
				else
				{
					reader.Read();
					reader.MoveToContent();
				}
			}
		}
				#endregion

		#region ICollection Members
		/// <summary>
		/// Adds an item
		/// </summary>
		/// <param name="item"></param>
		public void Add(EcModule item)
		{
			// Modules without ModuleType cannot be keyed, so they are rejected.
			if(item.Type == null) 
				throw new ArgumentOutOfRangeException("item");

			_dict.Add(item.Type.Name, item);
			// Dictionary.Add throws ArgumentException on a duplicate ident. Callers check Contains
			// first.
			_identDict.Add(item.Type.ModuleIdent, item);
			_list.Add(item);
		}
			
		/// <summary>
		/// Clears the collection
		/// </summary>
		public void Clear()
		{
			_dict.Clear();;
			_identDict.Clear();
			_list.Clear();
		}
			
		/// <summary>
		/// Gets whether the module exists in the collection (by module ident)
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
		public bool Contains(EcModule item)
		{ 
			if(item.Type == null) return false;
			// Contains matches by ModuleIdent only. The type name is not compared.
			return _identDict.ContainsKey(item.Type.ModuleIdent);	 
		}

		/// <summary>
		/// Tries to retrieve the module
		/// </summary>
		/// <param name="uniqueID">The module name</param>
		/// <param name="module">The device to be returned</param>
		/// <returns>true in case of success otherwise false</returns>
		public bool TryGetModule(string uniqueID, [NotNullWhen(true)] out EcModule? module)
		{
			// When several modules share a name, the first one enumerated is returned.
			var list = _dict.Lookup(uniqueID);
			if (list != null && list.Count() > 0)
			{
				IEnumerator<EcModule> enumerator = list.GetEnumerator();
				enumerator.MoveNext();
				module = enumerator.Current;
				return true;
			}
			module = null;
			return false;
		}

		/// <summary>
		/// Tries to retrieve the module
		/// </summary>
		/// <param name="uniqueID">The module name</param>
		/// <returns>The module or null</returns>
		public EcModule? Lookup(string uniqueID)
		{
			EcModule? ret = null;
			TryGetModule(uniqueID, out ret);
			return ret;
		}

		/// <summary>
		/// Tries to retrieve the module
		/// </summary>
		/// <param name="ident">The module ident</param>
		/// <param name="module">The device to be returned</param>
		/// <returns>true in case of success otherwise false</returns>
		public bool TryGetModule(int ident, [NotNullWhen(true)] out EcModule? module)
		{
			return _identDict.TryGetValue(ident, out module);
		}
		
		/// <summary>
		/// Tries to retrieve the module
		/// </summary>
		/// <param name="ident">The module ident</param>
		/// <returns>The module or null</returns>
		public EcModule? Lookup(int ident)
		{
			EcModule? ret = null;
			TryGetModule(ident, out ret);
			return ret;
		}
		
		/// <summary>
		/// Copies items in this collection to another array
		/// </summary>
		/// <param name="array"></param>
		/// <param name="arrayIndex"></param>
		public void CopyTo(EcModule[] array, int arrayIndex)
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
		public bool Remove(EcModule item)
		{
			if(item.Type != null)
			{
				_identDict.Remove(item.Type.ModuleIdent);
				_dict.Remove(item.Type.Name);
			}
			return _list.Remove(item);
		}
				#endregion

		#region IEnumerable<EcModule> Members
		/// <summary>
		/// Gets a general purpose enumerator
		/// </summary>
		public IEnumerator<EcModule> GetEnumerator()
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
