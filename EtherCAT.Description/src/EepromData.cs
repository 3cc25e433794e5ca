/*
 * Builds an in-memory view of an EEPROM description from an XmlReader that sits on its Eeprom
 * element. The EepromData constructor walks the child elements and keeps binary blocks, a byte
 * size, vendor-specific markup and a list of categories. It hands each Category element to the
 * EepromCategory constructor, which reads that element completely. Both constructors use the same
 * loop: throw at end of input, return after reading their own end tag, handle known child elements
 * and skip the rest. The caller must therefore place the reader on the start tag first, and finds
 * it past the end tag afterwards.
 */
using System.Xml;
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

using System.Security;
using System.Security.Permissions;


using System.Text;


using System.Runtime.CompilerServices;
using System.Security.Principal;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
    /// <summary />
    public class EepromData
    {
        #region Fields

        internal const string XML_ROOT = "Eeprom";
        private const string XML_ASSIGNTOPDI_ATTRIBUTE = "AssignToPdi";
        private const string XML_DATA = "Data";
        private const string XML_BYTESIZE = "ByteSize";
        private const string XML_CONFIGDATA = "ConfigData";
        private const string XML_BOOTSTRAP = "BootStrap";
        private const string XML_VENDORSPECIFIC = "VendorSpecific";

        /// <summary>
        /// Fields keep their defaults (false, null, 0) when the matching attribute or element is
        /// absent, and a repeated element overwrites the earlier value.
        /// </summary>
        private bool _assignToPdi = false;
        private byte[]? _data;
        private string? _vendorSpecific;
        private int _byteSize = 0;
        private byte[]? _configData;
        private byte[]? _bootStrap;

        /// <summary>
        /// Holds one entry per Category child, in document order; it is created empty and never
        /// replaced, so Categories is never null.
        /// </summary>
        private EepromCategoryCollection _categories = new EepromCategoryCollection();

        #endregion Fields


        #region Constructor

        /// <summary>
        /// Precondition: the reader sits on the Eeprom start tag, otherwise XmlException is thrown.
        /// The attribute is read before ReadStartElement because attributes are no longer reachable
        /// once the reader moves into the content.
        /// </summary>
        internal EepromData(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new System.Xml.XmlException();

            // read attributes
            string assignToPdiAttributeValue = reader.GetAttribute(XML_ASSIGNTOPDI_ATTRIBUTE)!;

            // XmlConvert.ToBoolean accepts true, false, 1 or 0 and throws FormatException for
            // anything else, so a malformed attribute stops parsing.
            if (assignToPdiAttributeValue != null)
                this._assignToPdi = System.Xml.XmlConvert.ToBoolean(assignToPdiAttributeValue);

            // read element content
            reader.ReadStartElement();
            reader.MoveToContent();

            // Each branch below must move the reader forward; a branch that left it in place would
            // make the loop repeat forever on the same node.
            while (true)
            {
                // Reaching end of input before the closing Eeprom tag means the document is
                // truncated.
                if (reader.EOF)
                    throw new System.Xml.XmlException();

                // exit here?
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_ROOT)
                {
                    // Reads the end tag and skips trailing whitespace so the caller resumes on the
                    // next content node.
                    reader.ReadEndElement();
                    reader.MoveToContent();
                    return;
                }

                // analyze node
                if (reader.NodeType == XmlNodeType.Element)
                {

                    // raw data?
                    if (reader.Name == XML_DATA)
                    {
                        this._data = TwinCAT.Utilities.Xml.XmlUtil.ReadElementContentAsBinHex(reader);
                    }
                        // byte size
                    else if (reader.Name == XML_BYTESIZE)
                    {
                        // XmlConvert.ToInt32 parses independently of culture, so "2048" gives 2048
                        // in any locale; non-numeric text throws FormatException.
                        this._byteSize = System.Xml.XmlConvert.ToInt32(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                        // config data
                    else if (reader.Name == XML_CONFIGDATA)
                    {
                        this._configData = TwinCAT.Utilities.Xml.XmlUtil.ReadElementContentAsBinHex(reader);
                    }
                        // bootstrap data
                    else if (reader.Name == XML_BOOTSTRAP)
                    {
                        this._bootStrap = TwinCAT.Utilities.Xml.XmlUtil.ReadElementContentAsBinHex(reader);
                        reader.MoveToContent();
                    }
                        // category
                    else if (reader.Name == EepromCategory.XML_ROOT)
                    {
                        // EepromCategory reads the whole Category element itself, so no extra
                        // reader step is needed here.
                        this._categories.Add(new EepromCategory(reader));
                    }
                        // vendor specific
                    else if (reader.Name == XML_VENDORSPECIFIC)
                    {
                        // ReadInnerXml keeps the child markup as a raw string without interpreting
                        // it.
                        this._vendorSpecific = reader.ReadInnerXml();
                        reader.MoveToContent();
                    }
                    else
                    {
                        // Unknown elements are skipped together with their children.
                        reader.Skip();
                        reader.MoveToContent();
                    }
                }
                else
                {
                    // Non-element nodes between children, such as text or comments, are stepped
                    // over one at a time.
                    reader.Read();
                    reader.MoveToContent();
                }
            } // while
        }
        #endregion Constructor

        /// <summary />
        public bool AssignToPdi
        {
            get { return _assignToPdi; }
        }

        /// <summary />
        public byte[]? Data
        {
            get { return _data; }
        }

        /// <summary />
        public string? VendorSpecificXml
        {
            get { return _vendorSpecific; }
        }

        /// <summary />
        public int ByteSize
        {
            get { return _byteSize; }
        }

        /// <summary />
        public byte[]? ConfigData
        {
            get { return _configData; }
        }

        /// <summary />
        public byte[]? BootStrap
        {
            get { return _bootStrap; }
        }

        /// <summary />
        public EepromCategoryCollection Categories
        {
            get { return _categories; }
        }
    }

    /// <summary />
    public class EepromCategory
    {
        #region Fields

        internal const string XML_ROOT = "Category";
        private const string XML_CATNO = "CatNo";
        private const string XML_DATA = "Data";
        private const string XML_DATASTRING = "DataString";
        private const string XML_DATAUINT = "DataUINT";
        private const string XML_DATAUDINT = "DataUDINT";

        /// <summary>
        /// _type records how _data was produced. With several data elements in one category, the
        /// last one wins for both; with none, both keep their default values.
        /// </summary>
        private EepromCatNo _catNo;
        private byte[] _data;
        private EepromCategoryType _type;

        #endregion Fields


        #region Constructor

        /// <summary>
        /// Same reader contract as EepromData: start on the Category start tag, end past its end
        /// tag.
        /// </summary>
        internal EepromCategory(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new System.Xml.XmlException();

            // read element content
            reader.ReadStartElement();
            reader.MoveToContent();

            while (true)
            {
                if (reader.EOF)
                    throw new System.Xml.XmlException();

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
                    // category number?
                    if (reader.Name == XML_CATNO)
                    {
                        // The text is parsed as a decimal ushort and cast to the enum, so "41"
                        // becomes value 41 whether or not the enum names it; values above 65535
                        // throw OverflowException.
                        this._catNo = (EepromCatNo)ushort.Parse(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                        // binhex data?
                    else if (reader.Name == XML_DATA)
                    {
                        this._data = TwinCAT.Utilities.Xml.XmlUtil.ReadElementContentAsBinHex(reader);
                        reader.MoveToContent();
                        this._type = EepromCategoryType.Data;
                    }
                        // string data?
                    else if (reader.Name == XML_DATASTRING)
                    {
                        string str = reader.ReadElementString();
                        reader.MoveToContent();
                        this._type = EepromCategoryType.String;
                        // Encoding.Default depends on the runtime, so text outside ASCII can give
                        // different bytes on different platforms.
                        this._data = System.Text.Encoding.Default.GetBytes(str);
                    }
                        // udint data?
                    else if (reader.Name == XML_DATAUDINT)
                    {
                        uint value = uint.Parse(reader.ReadElementString());
                        this._type = EepromCategoryType.UDINT;
                        // BitConverter uses the machine byte order: "258" yields the four bytes 02
                        // 01 00 00 on a little-endian machine.
                        this._data = BitConverter.GetBytes(value);
                    }
                        // uint data?
                    else if (reader.Name == XML_DATAUINT)
                    {
                        ushort value = ushort.Parse(reader.ReadElementString());
                        this._type = EepromCategoryType.UINT;
                        // UINT gives two bytes: "258" becomes 02 01 on a little-endian machine,
                        // and values above 65535 throw OverflowException.
                        this._data = BitConverter.GetBytes(value);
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
            } // while
        }
        #endregion Constructor

        /// <summary />
        public EepromCatNo CatNo
        {
            get { return _catNo; }
        }

        /// <summary />
        public byte[] Data
        {
            get { return _data; }
        }

        /// <summary />
        public EepromCategoryType Type
        {
            get { return _type; }
        }
    }
}
