/*
 * Parses EtherCAT vendor descriptions from XML and keeps them in a collection indexed by vendor
 * id. The EcVendor constructor reads one Vendor element and fills a unique name, the hex id,
 * labels for name, comment and URL, a description URI and raw vendor-specific markup. When no
 * unique name is given, it falls back to a fixed name for id 2 or to the name label text. Vendors
 * compare and hash by id alone, and VendorCollection relies on that. The collection holds a list
 * for order and a dictionary for lookup by id, and Add, Remove and Clear change both together.
 */
using System.Xml;
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

using System.Security;
using System.Security.Permissions;

using System.Collections;
using System.Collections.Generic;



using System.Runtime.CompilerServices;
using System.Globalization;

using TwinCAT.Utilities.Interfaces;
using TwinCAT.Utilities.Xml;
using System.CodeDom;

namespace EtherCAT.Description
{
    /// <summary>
    /// Describes an EtherCAT vendor
    /// </summary>
    public class EcVendor
    {
        #region Fields

        internal const string XML_ROOT = "Vendor";

        private const string XML_UNIQUENAME_ATTRIBUTE = "UniqueName";

        private const string XML_ID = "Id";
        private const string XML_NAME = "Name";
        private const string XML_COMMENT = "Comment";
        private const string XML_URL = "URL";
        private const string XML_DESCRIPTIONURL = "DescriptionURL";
        private const string XML_VENDORSPECIFIC = "VendorSpecific";


        private string _uniqueName;
        private int _id;
        private Label _name;
        private Label _comment;
        private Label? _url;
        private Uri? _descriptionURL;
        private string? _vendorSpecificXml;

        #endregion Fields


        #region Constructor

        public EcVendor(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new System.Xml.XmlException();

            // The attribute may be missing, which leaves the field null until the Id or Name child
            // fills it below.
            this._uniqueName = reader.GetAttribute(XML_UNIQUENAME_ATTRIBUTE)!;

            // empty element?
            bool isEmpty = reader.IsEmptyElement;

            reader.ReadStartElement();
            reader.MoveToContent();

            // empty?
            if (isEmpty)
                return;

            // read childs
            while (true)
            {
                // Input that ends before the closing Vendor tag is reported as malformed XML.
                if (reader.EOF)
                    throw new XmlException();

                // exit here?
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_ROOT)
                {
                    reader.ReadEndElement();
                    reader.MoveToContent();
                    return;
                }

                // analyze node
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // id node?
                    if (reader.Name == XML_ID)
                    {
                        string id = reader.ReadElementString();
                        // The id text is parsed with XmlUtil.ReadHexIntValue; a repeated Id
                        // element overwrites the earlier one.
                        this._id = TwinCAT.Utilities.Xml.XmlUtil.ReadHexIntValue(id);

                        //auto-fill known name for vendor id 2
                        if (this._uniqueName == null || this._uniqueName == string.Empty)
                        {
                            if (this._id == 2)
                            {
                                this._uniqueName = "Example Industrial Systems Ltd";
                            }
                        }

                        reader.MoveToContent();
                    }
                    // name node?
                    else if (reader.Name == XML_NAME)
                    {
                        // The Label is built from the Name element; its Text becomes the unique
                        // name when neither the attribute nor the Id fallback has set one.
                        this._name = new Label(XML_NAME, reader);
                        if (this._uniqueName == null || this._uniqueName == string.Empty)
                        {
                            this._uniqueName = this._name.Text;
                        }
                    }
                    // comment node?
                    else if (reader.Name == XML_COMMENT)
                    {
                        this._comment = new Label(XML_COMMENT, reader);
                    }
                    // url node?
                    else if (reader.Name == XML_URL)
                    {
                        this._url = new Label(XML_URL, reader);
                    }
                    // description url node?
                    else if (reader.Name == XML_DESCRIPTIONURL)
                    {
                        // new Uri throws UriFormatException for text that is not an absolute URI,
                        // which stops parsing of this vendor.
                        this._descriptionURL = new Uri(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_VENDORSPECIFIC)
                    {
                        // ReadInnerXml stores the children as raw markup and leaves the reader
                        // after the end tag.
                        this._vendorSpecificXml = reader.ReadInnerXml();
                        reader.MoveToContent();
                    }
                    else
                    {
                        // Unknown children are skipped together with their subtree.
                        reader.Skip();
                    }
                }
                else
                {
                    reader.Read();
                    reader.MoveToContent();
                }
            } // while
        }
        #endregion Constructor

        /// <summary>
        /// The unique ID
        /// </summary>
        public string UniqueID { get { return this._uniqueName; } }

        /// <summary>
        /// The vendor ID
        /// </summary>
        public int ID { get { return this._id; } }

        /// <summary>
        /// The vendor name
        /// </summary>
        public Label Name { get { return this._name; } }

        /// <summary>
        /// The vendor comment or description
        /// </summary>
        public Label Comment { get { return this._comment; } }

        /// <summary>
        /// The vendor URL
        /// </summary>
        public Label? Url { get { return this._url; } }

        /// <summary>
        /// The vendor description file
        /// </summary>
        public Uri? DescriptionUrl { get { return this._descriptionURL; } }

        public string? VendorSpecificXml
        {
            get { return this._vendorSpecificXml; }
        }

        #region Object Equals Support

        /// <summary/>
        public override bool Equals(object obj)
        {
            // Only the id is compared, so two vendors with different names but the same id are
            // equal; an instance of a derived type never equals a base instance.
            if (obj == null) return false;
            if (this.GetType() != obj.GetType()) return false;

            EcVendor other = (EcVendor)obj;

            if (this.ID != other.ID) return false;

            return true;
        }

        /// <summary/>
        public static bool operator ==(EcVendor? o1, EcVendor? o2)
        {
            // Returns true when both operands are null and false when only the left one is;
            // otherwise Equals handles a null right operand.
            if (object.Equals(o1, null))
            {
                if (object.Equals(o2, null))
                    return true;
                else
                    return false;
            }
            return o1.Equals(o2);
        }

        /// <summary/>
        public static bool operator !=(EcVendor o1, EcVendor o2)
        {
            return !(o1 == o2);
        }

        /// <summary/>
        public override int GetHashCode()
        {
            // Id 2 hashes to 91*10+2 = 912. This stays consistent with Equals because both use the
            // id only.
            int hash = 10;
            hash = 91 * hash + this.ID;
            return hash;
        }

        #endregion

        /// <summary />
        public override string ToString()
        {
            // For unique name "Xyz" and id 2 this yields "Xyz (2)"; a null unique name shows as
            // empty text.
            return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", UniqueID, ID.ToString());
        }
    }

    /// <summary>
    /// Contains a collection of EtherCAT vendors
    /// </summary>
    public class VendorCollection : ICollection<EcVendor>
    {
        /// <summary>
        /// _list keeps insertion order for enumeration and copying, and _idDict gives lookup by id;
        /// both must change together so that Count, Contains and lookups agree.
        /// </summary>
        private List<EcVendor> _list = new List<EcVendor>();
        private Dictionary<int, EcVendor> _idDict = new Dictionary<int, EcVendor>();

        public VendorCollection()
        {
        }

        public void Add(EcVendor item)
        {
            // Dictionary.Add throws ArgumentException for an id that is already present, and it
            // runs before the list add, so a duplicate leaves both unchanged.
            _idDict.Add(item.ID, item);
            _list.Add(item);

        }

        public void Clear()
        {
            _idDict.Clear();
            _list.Clear();
        }


        public bool TryGetVendor(int vendorId, [NotNullWhen(true)] out EcVendor? vendor)
        {
            return _idDict.TryGetValue(vendorId, out vendor);
        }

        public EcVendor? Lookup(int vendorId)
        {
            // Returns null for an unknown id instead of throwing.
            EcVendor? lookup = null;
            TryGetVendor(vendorId, out lookup);
            return lookup;
        }

        public bool Contains(EcVendor item)
        {
            // Membership is decided by id only, so a different vendor object whose id is stored
            // counts as contained.
            if (_idDict.ContainsKey(item.ID))
                return true;
            else
                return false;
        }

        public void CopyTo(EcVendor[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool Remove(EcVendor item)
        {
            // The dictionary entry for the id is removed first; List.Remove then removes the first
            // vendor that Equals matches, which is also by id.
            _idDict.Remove(item.ID);
            return _list.Remove(item);
        }


        public IEnumerator<EcVendor> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }
}
