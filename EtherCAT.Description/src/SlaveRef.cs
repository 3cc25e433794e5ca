/*
 * Represents a reference to a slave device type, read from one XML element whose tag name the
 * caller supplies, together with a list of such references. The product code and revision come
 * from hex attributes. When the product code is missing or zero, the ProductCode getter derives
 * both values from the ProductRevision attribute text through ProductInfoConverter. Equality, the
 * == operators and the hash all depend on that derived pair, so two references match when code and
 * revision agree, whatever their device names.
 */
using System.Xml;
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

using System.Security;
using System.Security.Permissions;

using System.Collections;
using System.Collections.Generic;

using System.Text;


using System.Runtime.CompilerServices;

using TwinCAT;
using TwinCAT.Ads;
using TwinCAT.Utilities;
using TwinCAT.Utilities.DataTypes;
using TwinCAT.Utilities.Interfaces;
using TwinCAT.Utilities.Xml;
using Privalix;

namespace EtherCAT.Description
{
    /// <summary>
    /// Provides a slave type reference.
    /// </summary>
    public class EcSlaveRef
    {
        #region Fields

        // attributes
        private const string XML_PRODUCTCODE_ATTRIBUTE = "ProductCode";
        private const string XML_REVISIONNO_ATTRIBUTE = "RevisionNo";
        private const string XML_PRODUCTREVISION_ATTRIBUTE = "ProductRevision";

        // values
        protected int _productCode;
        /// <summary>
        /// revCode holds the RevisionNo attribute value until createProductCode replaces it, so
        /// RevisionCode can change after the first ProductCode read.
        /// </summary>
        protected int revCode = 0;
        protected string fullProductName;

        // sub elements
        protected string deviceName;

        #endregion Fields


        #region Constructor

        protected EcSlaveRef()
        { }

        /// <summary>
        /// The element text becomes the device name. ReadElementString requires a text-only element
        /// and leaves the reader past the end tag.
        /// </summary>
        internal EcSlaveRef(string root, XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != root)
                throw new System.Xml.XmlException();

            // read attributes
            string productCodeAttributeValue = reader.GetAttribute(XML_PRODUCTCODE_ATTRIBUTE);
            string revisionNoAttributeValue = reader.GetAttribute(XML_REVISIONNO_ATTRIBUTE);
            string fullNameAttributeValue = reader.GetAttribute(XML_PRODUCTREVISION_ATTRIBUTE);

            // Attributes are parsed with XmlUtil.ReadHexIntValue; an absent attribute leaves the
            // value at 0.
            if (productCodeAttributeValue != null)
                _productCode = XmlUtil.ReadHexIntValue(productCodeAttributeValue);
            if (revisionNoAttributeValue != null)
                revCode = XmlUtil.ReadHexIntValue(revisionNoAttributeValue);
            if (fullNameAttributeValue != null)
                fullProductName = fullNameAttributeValue;

            // read value
            deviceName = reader.ReadElementString();
            reader.MoveToContent();
        }
            #endregion Constructor


        /// <summary />
        public int ProductCode
        {
            get
            {
                // Zero also means "not yet known", so a reference whose conversion also yields 0
                // is converted again on every read.
                if (_productCode == 0)
                {
                    createProductCode();
                }
                return _productCode;
            }
        }

        private void createProductCode()
        {
            // Conversion runs only when the ProductRevision text is non-empty, and it overwrites
            // both code and revision from the same ProductInfo.
            if (_productCode == 0 && fullProductName != null && fullProductName != string.Empty)
            {
                ProductInfo info = ProductInfoConverter.Convert(fullProductName);

                _productCode = info.ProductCode;
                revCode = info.RevisionCode;
            }
        }

        /// <summary />
        public int RevisionCode
        {
            get { return revCode; }
        }

        /// <summary />
        public string Name
        {
            get { return deviceName; }
        }


        #region Object Equals Support

        /// <summary>
        /// Equality and the hash read ProductCode first, so the code is rebuilt from the full
        /// product name before comparing.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (this.GetType() != obj.GetType()) return false;

            EcSlaveRef other = (EcSlaveRef)obj;

            if (this.ProductCode != other.ProductCode) return false;
            if (this.revCode != other.revCode) return false;

            return true;
        }

        /// <summary>
        /// A null left operand equals only a null right operand; otherwise Equals decides, which
        /// returns false for a null or differently typed right operand.
        /// </summary>
        public static bool operator ==(EcSlaveRef o1, EcSlaveRef o2)
        {
            if (object.Equals(o1, null))
                return object.Equals(o2, null);

            return o1.Equals(o2);
        }

        public static bool operator !=(EcSlaveRef o1, EcSlaveRef o2)
        {
            return !(o1 == o2);
        }

        /// <summary>
        /// The hash starts at 10 and multiplies by 91 per step: ProductCode 1 and revision 2 give
        /// 91*(91*10+1)+2 = 82903. Large values wrap in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 10;
            hash = 91 * hash + this.ProductCode;
            hash = 91 * hash + this.revCode;

            return hash;
        }

        #endregion
    }

    /// <summary />
    public class EcSlaveRefCollection : ICollection<EcSlaveRef>
    {
        #region Members

        /// <summary>
        /// The list keeps duplicates and insertion order; Contains and Remove match with the
        /// overridden Equals, so any reference with the same code and revision counts.
        /// </summary>
        public void Add(EcSlaveRef item)
        {
            _list.Add(item);
        }

        public void Clear()
        {
            _list.Clear();
        }

        public bool Contains(EcSlaveRef item)
        {
            return _list.Contains(item);
        }

        public void CopyTo(EcSlaveRef[] array, int arrayIndex)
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

        public bool Remove(EcSlaveRef item)
        {
            return _list.Remove(item);
        }

        #endregion Members

        #region Enumerator

        public IEnumerator<EcSlaveRef> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion Enumerator

        private List<EcSlaveRef> _list = new List<EcSlaveRef>();
    }
}
