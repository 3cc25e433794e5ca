/*
 * Represents one SubItem element read from EtherCAT XML and extends Member with fields only it
 * reads. The base constructor receives the reader and the element name. This readCustomXml
 * override claims SubIdx, DisplayName, Comment, BitSize, Flags and the default, minimum and
 * maximum value elements, and returns true for each. Any other node goes to base.readCustomXml.
 * Values are exposed through read-only properties, except DisplayName, which callers can replace.
 */
using System;
using System.Xml;
using TwinCAT.Core;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
    using TwinCAT.Utilities.DataTypes;

    #region SubItem
    /// <summary>
    /// Represents subitems reading in from EtherCAT XML
    /// </summary>
    public class SubItem : Member
    {
        public const string XML_ROOT = "SubItem";
        private const string XML_SUBINDEX = "SubIdx";
        private const string XML_BITSIZE = "BitSize";
        private const string XML_DISPLAYNAME = "DisplayName";

        private ObjectFlags _flags;
        /// <summary>
        /// Stays -1 until a SubIdx element is read.
        /// </summary>
        private int _subIndex = -1;
        private Label _displayName = Label.Empty;
        /// <summary>
        /// Collects the default string, default data, minimum, maximum and default value from
        /// separate child elements into one object.
        /// </summary>
        private ObjectInfoType _defaultValue = new ObjectInfoType();
        private Label _localizedComment = Label.Empty;

        /// <summary>
        /// Initializes new instance
        /// </summary>
        /// <param name="reader"></param>
        public SubItem(XmlReader reader, Namespace ns) : base(reader, XML_ROOT, ns) { }

        protected override bool readCustomXml(XmlReader reader)
        {
            bool result = false;
            // Non-element nodes fall straight through to the base implementation.
            if (reader.NodeType == XmlNodeType.Element)
            {
                if (reader.Name == XML_SUBINDEX)
                {
                    // int.Parse expects plain decimal text; anything else throws FormatException.
                    this._subIndex = int.Parse(reader.ReadElementString());
                    reader.MoveToContent();
                    result = true;
                }
                else if (reader.Name == XML_DISPLAYNAME)
                {
                    this._displayName = new Label(XML_DISPLAYNAME, reader);
                    result = true;
                }
                else if (reader.Name == "Comment")
                {
                    this._localizedComment = new Label("Comment", reader);
                    // commentStr, inherited from Member, takes the label's FallbackText, so code
                    // that reads the plain comment still gets text.
                    this.commentStr = this._localizedComment.FallbackText;
                    result = true;
                }
                else if (reader.Name == XML_BITSIZE)
                {
                    int bitSize = int.Parse(reader.ReadElementString());
                    // BitSize applies only while the type info has no size (-1), so an existing
                    // size wins. For example, a type info already at 16 ignores
                    // <BitSize>8</BitSize>.
                    if (this.typeInfo.BitSize == -1)
                        this.typeInfo.SetBitSize(bitSize);

                    reader.MoveToContent();
                    result = true;
                }
                else if (reader.Name == "DefaultString")
                {
                    if (this._defaultValue == null)
                        this._defaultValue = new ObjectInfoType();
                    this._defaultValue.SetDefaultString(reader.ReadElementString());
                    reader.MoveToContent();
                    result = true;
                }
                else if (reader.Name == "DefaultData")
                {
                    if (this._defaultValue == null)
                        this._defaultValue = new ObjectInfoType();
                    // DefaultData is read as binhex bytes through XmlUtil, not as element text.
                    this._defaultValue.SetDefaultData(XmlUtil.ReadElementContentAsBinHex(reader));
                    result = true;
                }
                else if (reader.Name == "MinValue")
                {
                    if (this._defaultValue == null)
                        this._defaultValue = new ObjectInfoType();
                    // MinValue, MaxValue and DefaultValue texts are all converted by
                    // XmlUtil.ReadHexIntValue before they are stored.
                    this._defaultValue.SetMinValue(XmlUtil.ReadHexIntValue(reader.ReadElementString()));
                    reader.MoveToContent();
                    result = true;
                }
                else if (reader.Name == "MaxValue")
                {
                    if (this._defaultValue == null)
                        this._defaultValue = new ObjectInfoType();
                    this._defaultValue.SetMaxValue(XmlUtil.ReadHexIntValue(reader.ReadElementString()));
                    reader.MoveToContent();
                    result = true;
                }
                else if (reader.Name == "DefaultValue")
                {
                    if (this._defaultValue == null)
                        this._defaultValue = new ObjectInfoType();
                    this._defaultValue.SetDefaultValue(XmlUtil.ReadHexIntValue(reader.ReadElementString()));
                    reader.MoveToContent();
                    result = true;
                }
                else if (reader.Name == "Flags")
                {
                    // ObjectFlags is given the reader to read the Flags element itself.
                    this._flags = new ObjectFlags(reader);
                    result = true;
                }
            }
            // result is true only when a branch above consumed an element; otherwise the base
            // decides, and its return value is passed back unchanged.
            if (!result)
                return base.readCustomXml(reader);

            return result;
        }

        public int SubIndex
        {
            get { return _subIndex; }
        }

        public Label DisplayName
        {
            get { return _displayName; }

            // DisplayName is the only property here that can be replaced after parsing.
            set
            {
                _displayName = value;
            }
        }

        public ObjectFlags Flags
        {
            get { return _flags; }
        }

        public ObjectInfoType DefaultValue
        {
            get { return _defaultValue; }
        }

        public Label LocalizedComment
        {
            get { return _localizedComment; }
        }

    }
    #endregion
}
