using System;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

using TwinCAT.Utilities;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
	/// <summary>
	/// Container for a EtherCAT slave group description</summary>
	public class EcGroup
	{
		#region XML-DEFINITIONS
		internal const string XML_ROOT = "Group";
		private const string XML_TYPE = "Type";
		private const string XML_NAME = "Name";
		private const string XML_COMMENT = "Comment";
		private const string XML_VENDORSPECIFIC = "VendorSpecific";
		private const string XML_SORTORDER_ATTRIBUTE = "SortOrder";
		private const string XML_PARENTGROUP_ATTRIBUTE = "ParentGroup";
		#endregion

		#region CONSTRUCTION
		private int _sortOrder = 0;
		private string _parentGroup = null;
		private string _type;
		private Label _name = null;
		private Label _comment = null;
		private string _vendorSpecificXml = null;
		private EcDescription _document;
		private EcVendor _vendor;

		/// <summary>
		/// Deserializes the xml description content
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="document"></param>
		public EcGroup(XmlReader reader, EcDescription document)
		{
			if ((reader.NodeType != XmlNodeType.Element) || (reader.Name != XML_ROOT))
				throw new XmlException();

			this._document = document;
			// The vendor is copied at construction time. If the vendor changes later, SetVendor
			// must be called to update it.
			this._vendor = document.Vendor;

			// Captured before ReadStartElement, which moves the reader past the start tag.
			bool empty = reader.IsEmptyElement;
			string so = reader.GetAttribute(XML_SORTORDER_ATTRIBUTE);
			string pg = reader.GetAttribute(XML_PARENTGROUP_ATTRIBUTE);
			if (so != null)
				this._sortOrder = int.Parse(so);
			if (pg != null)
				this._parentGroup = pg;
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
					if(reader.Name == XML_TYPE)
					{
						// ReadElementString throws if Type contains child elements. Type is the
						// key used for equality and for the group dictionary.
						this._type = reader.ReadElementString();
						reader.MoveToContent();
					}
					else if (reader.Name == XML_NAME)
					{
						// Label reads the element itself. No MoveToContent is added here, unlike
						// the raw-string branches.
						this._name = new Label(XML_NAME, reader);
					}
					else if (reader.Name == XML_COMMENT)
					{
						this._comment = new Label(XML_COMMENT, reader);
					}
					else if (reader.Name == XML_VENDORSPECIFIC)
					{
						this._vendorSpecificXml = reader.ReadInnerXml();
						reader.MoveToContent();
					}
					else
					{
						// Unknown child elements are skipped with their whole subtree.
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

		#region PROPERTIES
		/// <summary>
		/// The order of appearance when sorted by device group in descending sort order.
		/// </summary>
		public int SortOrder { get { return _sortOrder; } }

		/// <summary>
		/// The parent of this Group, can be a Group Type or a Device Group Type. This allows for inheritance by devices.
		/// </summary>
		public string ParentGroup { get { return _parentGroup; } }

		/// <summary>
		/// The unique ID of the Device Group. Each ID can only be used once within the complete set of device description files.
		/// </summary>
		public string Type { get { return this._type; }	}

		/// <summary>
		/// Gets the description of the group  as defined in the xml document
		/// </summary>
		public Label Name { get { return this._name; } }

		/// <summary>
		/// Gets the comment from the xml decription
		/// </summary>
		public Label Comment { get { return this._comment; }	}

		/// <summary>
		/// Gets the vendor specific xml
		/// </summary>
		public string VendorSpecificXml { get { return this._vendorSpecificXml; } }

		/// <summary>
		/// Gets the document the description is contained by
		/// </summary>
		public EcDescription Document { get { return _document; } }

		/// <summary>
		/// Gets the vendor of the slave
		/// </summary>
		public EcVendor Vendor { get { return _vendor; } }
		#endregion

		#region INTERNAL-AUXILIARIES
		internal void SetVendor(EcVendor vendor)
		{
			_vendor = vendor;
		}
		#endregion

		#region IEquatable
		/// <summary>
		/// Determines whether this instance equals obj
		/// </summary>
		/// <param name="obj">The target to compare to</param>
		/// <returns>true when successful, false otherwise</returns>
		public override bool Equals(object? obj)
		{
			if (obj == null) return false;
			if (GetType() != obj.GetType()) return false;

			EcGroup g = (EcGroup)obj;
			return (this.Type == g.Type); 
		} 

		/// <summary>
		/// Determines whether o1 equals o2
		/// </summary>
		/// <param name="o1">The source</param>
		/// <param name="o2">The target</param>
		/// <returns>true when successful, false otherwise</returns>
		public static bool operator == (EcGroup o1, EcGroup o2)
		{
			// Object.Equals is used so that comparing with null does not call this operator again
			// recursively.
			if(Object.Equals(o1, null)) 
			{
				if (Object.Equals(o2, null)) return true;
				return false;
			}
			return o1.Equals(o2);
		}

		/// <summary>
		/// Determines whether o1 differs to o2
		/// </summary>
		/// <param name="o1">The source</param>
		/// <param name="o2">The target</param>
		/// <returns>true when successful, false otherwise</returns>
		public static bool operator != (EcGroup o1, EcGroup o2) 
		{ 
			return !(o1 == o2);
		} 

		/// <summary>
		/// Serves as a hash function for a section object.
		/// </summary>
		/// <returns> A hash code for the current Object.</returns>
		public override int GetHashCode() 
		{ 
			// Only Type feeds the hash, which keeps it consistent with Equals. Example: for a Type
			// hash h, the result is 910 + h, with unchecked wraparound on overflow. Type must not
			// be null.
			int hash = 10;
			hash = 91 * hash + this._type.GetHashCode();
			return hash; 
		}
				#endregion

		#region OVERRIDES
		/// <summary>
		/// Gets a string representation of this instance (the group name).
		/// </summary>
		[DebuggerStepThrough]
		public override string ToString()
		{
			// Either part may be null. The null-conditional operators turn a missing part into an
			// empty slot instead of an exception.
			return string.Format(CultureInfo.CurrentCulture, "{0} (Vendor: {1})", this.Type?.ToString(), Vendor?.ToString());
		}
				#endregion
	}
}
