using System;
using System.Globalization;
using System.Xml;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
    /// <summary>
    /// Class representing the object data of a device object that is part of an EtherCAT Device Description File.
    /// </summary>
    public class EcObject
    {
        #region Xml constants
        /// <summary>
        /// Constant for the xml tag of the root element.
        /// </summary>
        internal const string XML_ROOT = "Object";
        /// <summary>
        /// The xml tag for the object index
        /// </summary>
        private const string XML_INDEX = "Index";
        /// <summary>
        /// The xml tag for the object name
        /// </summary>
        private const string XML_NAME = "Name";
        /// <summary>
        /// The xml tag for the object comment
        /// </summary>
        private const string XML_COMMENT = "Comment";
        /// <summary>
        /// The xml tag for the data type of the object
        /// </summary>
        private const string XML_TYPE = "Type";
        /// <summary>
        /// The xml tag for the bit size of the object
        /// </summary>
        private const string XML_BITSIZE = "BitSize";
        /// <summary>
        /// The xml tag for the object array info
        /// </summary>
        private const string XML_PROPERTIES = "Properties";
        /// <summary>
        /// The xml tag for xml data
        /// </summary>
        private const string XML_XML = "XML";
        /// <summary>
        /// dependOnSlot attribute
        /// </summary>
        private const string XML_DEPENDONSLOT_ATTRIBUTE = "DependOnSlot";

        /// <summary>
        /// dependOnSlotGroup attribute
        /// </summary>
        private const string XML_DEPENDONSLOTGROUP_ATTRIBUTE = "DependOnSlotGroup";

        /// <summary>
        /// overwrittenByModule type attribute
        /// </summary>
        private const string XML_OVERWRITTENBYMODULE_ATTRIBUTE = "OverwrittenByModule";
        #endregion

        #region Private Members
        /// <summary>
        /// the index of the object
        /// </summary>
        private int _index;
        /// <summary>
        /// is the object bound to a slot?
        /// </summary>
        private bool _dependOnSlot;
        /// <summary>
        /// is the object bound to a slot group?
        /// </summary>
        private bool _dependOnSlotGroup;
        /// <summary>
        /// is the object overwritten by another module?
        /// </summary>
        private bool _overwrittenByModule;
        /// <summary>
        /// name of the object
        /// </summary>
        private Label _name = Label.Empty;
        /// <summary>
        /// comment of the object
        /// </summary>
        private Label _comment = Label.Empty;
        /// <summary>
        /// the data type of the object
        /// </summary>
        private string _type = string.Empty;
        /// <summary>
        /// the bit size of the object
        /// </summary>
        private int _bitSize;
        /// <summary>
        /// the descriptive information of the object
        /// </summary>
        private ObjectInfoType _info = new ObjectInfoType();
        /// <summary>
        /// object attributes (flags)
        /// </summary>
        private ObjectFlags? _flags;
        #endregion

        /// <summary>
        /// Constructs the object based on the xml data.
        /// </summary>
        /// <param name="reader"></param>
        internal EcObject(XmlReader reader)
        {
            // The reader must sit on the Object start tag; the constructor leaves it on the next
            // content node after the end tag.
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new XmlException();

            // An empty Object element has no children and no end tag, so it is left at once;
            // otherwise the loop expects a matching end tag.
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            reader.MoveToContent();
            if (isEmpty)
                return;

            // start to read child elements
            while (true)
            {
                if (reader.EOF)
                    throw new XmlException();
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_ROOT)
                {
                    reader.ReadEndElement();
                    reader.MoveToContent();
                    break;
                }
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == XML_INDEX)
                    {
                        // Attributes have to be taken before ReadElementString moves the reader
                        // off the Index element.
                        var sDependOnSlot = reader.GetAttribute(XML_DEPENDONSLOT_ATTRIBUTE);
                        var sDependOnSlotGroup = reader.GetAttribute(XML_DEPENDONSLOTGROUP_ATTRIBUTE);
                        var sOverwrittenByModule = reader.GetAttribute(XML_OVERWRITTENBYMODULE_ATTRIBUTE);

                        // Index is parsed as hex text, so a value written as #x1018 yields 4120.
                        _index = XmlUtil.ReadHexIntValue(reader.ReadElementString());

                        // Absent attributes leave the flags false; only present ones are parsed.
                        if (sDependOnSlot != null)
                            _dependOnSlot = XmlUtil.ReadBoolean(sDependOnSlot);
                        if (sDependOnSlotGroup != null)
                            _dependOnSlotGroup = XmlUtil.ReadBoolean(sDependOnSlotGroup);
                        if (sOverwrittenByModule != null)
                            _overwrittenByModule = XmlUtil.ReadBoolean(sOverwrittenByModule);

                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_NAME) { _name = new Label(XML_NAME, reader); }
                    else if (reader.Name == XML_COMMENT) { _comment = new Label(XML_COMMENT, reader); }
                    else if (reader.Name == XML_TYPE) { _type = reader.ReadElementString(); reader.MoveToContent(); }
                    else if (reader.Name == XML_BITSIZE) { _bitSize = int.Parse(reader.ReadElementString()); reader.MoveToContent(); }
                    else if (reader.Name == ObjectInfoType.XML_ROOT) { _info = new ObjectInfoType(reader); }
                    else if (reader.Name == ObjectFlags.XML_ROOT) { _flags = new ObjectFlags(reader); }
                    else if (reader.Name == XML_PROPERTIES) { reader.Skip(); reader.MoveToContent(); }
                    else if (reader.Name == XML_XML) { reader.Skip(); reader.MoveToContent(); }
                    else
                    {
                        // Unknown children are skipped with their whole subtree, so new schema
                        // elements do not stop parsing.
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

        /// <summary>
        /// Gets the index of this object.
        /// </summary>
        public int Index
        {
            get { return _index; }
        }

        /// <summary>
        /// Gets whether the object depends on a slot.
        /// </summary>
        public bool DependOnSlot
        {
            get { return _dependOnSlot; }
        }

        /// <summary>
        /// Gets whether the object depends on a slot group.
        /// </summary>
        public bool DependOnSlotGroup
        {
            get { return _dependOnSlotGroup; }
        }

        /// <summary>
        /// Gets whether the object is overwritten by a module.
        /// </summary>
        public bool OverwrittenByModule
        {
            get { return _overwrittenByModule; }
        }

        /// <summary>
        /// Gets the Name of this object.
        /// </summary>
        public Label Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets custom comment of this object.
        /// </summary>
        public Label Comment
        {
            get { return _comment; }
        }

        /// <summary>
        /// Gets the data type of this object.
        /// </summary>
        public String Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Gets the size of the object in bits.
        /// </summary>
        public int BitSize
        {
            get { return _bitSize; }
        }

        /// <summary>
        /// Gets the descriptive information of this object.
        /// </summary>
        public ObjectInfoType? Info
        {
            get { return _info; }
        }

        /// <summary>
        /// Gets the flags of this object.
        /// </summary>
        public ObjectFlags? Flags
        {
            get { return _flags; }
        }

        /// <summary>
        /// Converts this instance to its text representation.
        /// </summary>
        /// <returns>The text representation of this object.</returns>
        public override string ToString()
        {
            // Index is shown in decimal, so index 0x1018 prints as 4120.
            return string.Format(CultureInfo.CurrentCulture, "{0} (Offset: {1}, DataType: {2}, Size: {3})",
                this.Name.Text, this.Index, this.Type, this.BitSize);
        }
    }
}
