/*
 * Builds an object model of process data objects, their entries, ports, slots and module
 * references by pulling elements from a forward-only XmlReader. Each element constructor checks
 * that the reader sits on its own start element and reads attributes while still positioned there.
 * It then walks the children, hands known ones to nested constructors and skips the rest. The
 * constructors that use the throwing loop leave the reader past the element's end tag, on the next
 * content node, which is where an enclosing loop expects it. Parsed values are exposed through
 * get-only properties, and the list-backed collections keep items in the order they were added.
 */
using System;
using System.Collections;
using System.Xml;
using TwinCAT.Utilities.Xml;
using System.Collections.Generic;

namespace EtherCAT.Description
{
    /// <summary>
    /// Pdo of slave
    /// </summary>
    public class Pdo
    {
        /// <summary>
        /// Attribute names on the PDO element. GetAttribute matches them case-sensitively, so
        /// "fixed" would not be found and the default would stay.
        /// </summary>
        private const string XML_FIXED_ATTRIBUTE = "Fixed";
        private const string XML_MANDATORY_ATTRIBUTE = "Mandatory";
        private const string XML_VIRTUAL_ATTRIBUTE = "Virtual";
        private const string XML_SM_ATTRIBUTE = "Sm";
        private const string XML_SU_ATTRIBUTE = "Su";
        private const string XML_PDOORDER_ATTRIBUTE = "PdoOrder";
        private const string XML_OSFAC_ATTRIBUTE = "OSFac";
        private const string XML_OSMIN_ATTRIBUTE = "OSMin";
        private const string XML_OSMAX_ATTRIBUTE = "OSMax";
        private const string XML_OSINDEXINC_ATTRIBUTE = "OSIndexInc";
        private const string XML_OVERWRITTENBYMODULE_ATTRIBUTE = "OverwrittenByModule";
        /// <summary>
        /// Child element names, compared exactly against reader.Name inside the child loop.
        /// </summary>
        private const string XML_NAME = "Name";
        private const string XML_EXCLUDE = "Exclude";

        /// <summary>
        /// Defaults that remain when an attribute is absent: false for the flags and 0 for the
        /// numbers.
        /// </summary>
        private bool _fixed = false;
        private bool _mandantory = false;
        private bool _virtual = false;
        private int _sm = 0;
        private int _su = 0;
        private int _pdoOrder = 0;
        private int _osFac = 0;
        private int _osMin = 0;
        private int _osMax = 0;
        private int _osIndexInc = 0;
        private bool _overwrittenByModule = false;
        /// <summary>
        /// These stay null when the element has no Index or Name child, so callers must check
        /// before use.
        /// </summary>
        private PdoIndex _index = null;
        private Label _name = null;
        /// <summary>
        /// These start empty rather than null, so a PDO without Exclude or Entry children still
        /// enumerates as zero items.
        /// </summary>
        private PdoIndexCollection _excludes = new PdoIndexCollection();
        private PdoEntryCollection _entries = new PdoEntryCollection();


        /// <summary>
        /// The caller passes the element name that counts as this PDO. The same name is the only
        /// end tag that stops the child loop.
        /// </summary>
        internal Pdo(string root, XmlReader reader)
        {
            // Throws before moving the reader, so a wrong position leaves the reader where it was.
            if (reader.NodeType != XmlNodeType.Element || reader.Name != root)
            {
                throw new XmlException();
            }

            // Captured now because after ReadStartElement the reader has moved, and IsEmptyElement
            // would describe the next node instead. A self-closing element has no end tag for the
            // loop to find.
            bool isEmpty = reader.IsEmptyElement;
            // Attributes are read before ReadStartElement, because once the start tag is consumed
            // the reader is no longer on this element.
            string fixedAttribute = reader.GetAttribute(XML_FIXED_ATTRIBUTE);
            string mandatoryAttribute = reader.GetAttribute(XML_MANDATORY_ATTRIBUTE);
            string virtualAttribute = reader.GetAttribute(XML_VIRTUAL_ATTRIBUTE);
            string smAttribute = reader.GetAttribute(XML_SM_ATTRIBUTE);
            string suAttribute = reader.GetAttribute(XML_SU_ATTRIBUTE);
            string pdoOrderAttribute = reader.GetAttribute(XML_PDOORDER_ATTRIBUTE);
            string osFacAttribute = reader.GetAttribute(XML_OSFAC_ATTRIBUTE);
            string osMinAttribute = reader.GetAttribute(XML_OSMIN_ATTRIBUTE);
            string osMaxAttribute = reader.GetAttribute(XML_OSMAX_ATTRIBUTE);
            string osIndexIncAttribute = reader.GetAttribute(XML_OSINDEXINC_ATTRIBUTE);
            string overwrittenByModuleAttribute = reader.GetAttribute(XML_OVERWRITTENBYMODULE_ATTRIBUTE);


            // XmlConvert.ToBoolean accepts "true", "false", "1" and "0". Any other text, such as
            // "yes", raises FormatException and aborts the whole PDO.
            if (fixedAttribute != null)
                _fixed = XmlConvert.ToBoolean(fixedAttribute);

            if (mandatoryAttribute != null)
                _mandantory = XmlConvert.ToBoolean(mandatoryAttribute);

            if (virtualAttribute != null)
                _virtual = XmlConvert.ToBoolean(virtualAttribute);

            // XmlConvert.ToInt32 takes plain decimal digits: "2" yields 2, while "0x10" raises
            // FormatException.
            if (smAttribute != null)
                _sm = XmlConvert.ToInt32(smAttribute);

            if (suAttribute != null)
                _su = XmlConvert.ToInt32(suAttribute);

            if (pdoOrderAttribute != null)
                _pdoOrder = XmlConvert.ToInt32(pdoOrderAttribute);

            if (osFacAttribute != null)
                _osFac = XmlConvert.ToInt32(osFacAttribute);

            if (osMinAttribute != null)
                _osMin = XmlConvert.ToInt32(osMinAttribute);

            if (osMaxAttribute != null)
                _osMax = XmlConvert.ToInt32(osMaxAttribute);

            if (osIndexIncAttribute != null)
                _osIndexInc = XmlConvert.ToInt32(osIndexIncAttribute);

            if (overwrittenByModuleAttribute != null)
                _overwrittenByModule = XmlConvert.ToBoolean(overwrittenByModuleAttribute);

            // ReadStartElement consumes the start tag, or the whole element if it is self-closing.
            // MoveToContent then skips whitespace, comments and processing instructions, so the
            // checks below see an element or an end tag.
            reader.ReadStartElement();
            reader.MoveToContent();

            // For a self-closing element both calls above have already moved past it, so returning
            // here leaves the reader on the next sibling content.
            if (isEmpty)
                return;

            while (true)
            {
                // Reaching the end of input before this element's end tag means the document is
                // truncated. Throwing avoids looping forever on a reader that cannot advance.
                if (reader.EOF)
                {
                    throw new XmlException();
                }

                // Child constructors consume their own end tags, so the first end tag seen at this
                // level with the root name belongs to this PDO.
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == root)
                {
                    // Consumes the end tag and moves to the next content node, giving the caller
                    // the position its own loop expects.
                    reader.ReadEndElement(); reader.MoveToContent();
                    break;
                }
                else if (reader.NodeType == XmlNodeType.Element)
                {
                    // Every branch relies on the nested constructor consuming its whole child
                    // element; a constructor that left the reader in place would make this loop
                    // repeat forever. A second Index or Name replaces the first, while Exclude and
                    // Entry children accumulate in document order.
                    if (reader.Name == PdoIndex.XML_ROOT)
                    {
                        _index = new PdoIndex(PdoIndex.XML_ROOT, reader);
                    }
                    else if (reader.Name == XML_NAME)
                    {
                        _name = new Label(XML_NAME, reader);
                    }
                    else if (reader.Name == XML_EXCLUDE)
                    {
                        // Exclude elements use the same element parser as Index, so their
                        // DependOnSlot and DependOnSlotGroup attributes are read as well.
                        _excludes.Add(new PdoIndex(XML_EXCLUDE, reader));
                    }
                    else if (reader.Name == PdoEntry.XML_ROOT)
                    {
                        _entries.Add(new PdoEntry(reader));
                    }
                    else
                    {
                        
                        // Skip moves past the unknown element together with its whole subtree, so
                        // unexpected nested content cannot confuse the loop.
                        reader.Skip();reader.MoveToContent();
                    }
                }
                else
                {
                    // Non-element nodes at this level, such as stray text, are stepped over one at
                    // a time.
                    reader.Read();reader.MoveToContent();
                }
            }
        }

        /// <summary>
        /// All properties return values captured at construction; none of them parse or change
        /// anything.
        /// </summary>
        public bool Fixed { get { return _fixed; } }

        public bool Mandantory { get { return _mandantory; } }

        public bool Virtual { get { return _virtual; } }

        public int Sm { get { return _sm; } }

        public int Su { get { return _su; } }

        public int PdoOrder { get { return _pdoOrder; } }

        public int OsFac { get { return _osFac; } }

        public int OsMin { get { return _osMin; } }

        public int OsMax { get { return _osMax; } }

        public int OsIndexInc { get { return _osIndexInc; } }

        public bool OverwrittenByModule { get { return _overwrittenByModule; } }

        public PdoIndex Index { get { return _index; } }

        public Label Name { get { return _name; } }

        /// <summary>
        /// Returns the live collection, so an Add or Remove through it is seen by every holder of
        /// this PDO.
        /// </summary>
        public PdoIndexCollection Excludes { get { return _excludes; } }

        public PdoEntryCollection Entries { get { return _entries; } }
    }

    /// <summary>
    /// A pdo of slave
    /// </summary>
    public class NamedPdoEntryCollection : PdoEntryCollection
    {
        /// <summary>
        /// Here Index and Exclude are read as plain text elements, unlike in Pdo, where they go
        /// through the element parser.
        /// </summary>
        private const string XML_NAME = "Name";
        private const string XML_INDEX = "Index";
        private const string XML_EXCLUDE = "Exclude";
        private PdoIndex _index = null;
        private string _name = "";
        private PdoIndexCollection _excludes = new PdoIndexCollection();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="reader">XmlReader</param>
        /// <param name="rootName">root name</param>
        public NamedPdoEntryCollection(XmlReader reader, string rootName)
        {
            // Throws without moving the reader when it is not on the expected start element.
            if (reader.NodeType != XmlNodeType.Element || reader.Name != rootName)
            {
                throw new XmlException();
            }
            // Taken before ReadStartElement moves on; afterwards the property would describe a
            // different node.
            bool isEmpty = reader.IsEmptyElement;

            reader.ReadStartElement();
            // A self-closing element has no children or end tag, so the loop is skipped entirely.
            if (!isEmpty)
            {
                // Unlike the Pdo loop, running out of input here ends the loop without an
                // exception and leaves a partly filled collection.
                while(!reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == rootName)
                    {
                        reader.ReadEndElement();
                        break;
                    }
                    else if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name == XML_NAME)
                        {
                            // ReadElementString returns the text and moves past the end tag. If
                            // the Name element contained child elements, it would raise
                            // XmlException.
                            _name = reader.ReadElementString();
                            reader.MoveToContent();
                        }
                        else if (reader.Name == XML_INDEX)
                        {
                            // The string constructor is used, so the DependOnSlot and
                            // DependOnSlotGroup attributes on this element are not read and stay
                            // false.
                            _index = new PdoIndex(reader.ReadElementString());
                            reader.MoveToContent();
                        }
                        else if (reader.Name == PdoEntry.XML_ROOT)
                        {
                            // The PdoEntry constructor consumes the whole Entry element, including
                            // its end tag.
                            PdoEntry entry = new PdoEntry(reader);
                            Add(entry);
                        }
                        else if (reader.Name == XML_EXCLUDE)
                        {
                            // As with Index, only the text is parsed, so slot dependency
                            // attributes on Exclude are ignored.
                            PdoIndex index = new PdoIndex(reader.ReadElementString());
                            _excludes.Add(index);
                            reader.MoveToContent();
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
            // Runs on both paths, so the caller always gets the reader on a content node.
            reader.MoveToContent();
        }

        public string Name { get { return _name; } }

        public PdoIndex Index { get { return _index; } }

        public PdoIndexCollection Excludes { get { return _excludes; } }
    }

    /// <summary>
    /// Collection of pdo
    /// </summary>
    public class PdoCollection : ICollection<Pdo>
    {
        /// <summary>
        /// Backing store; it keeps insertion order and accepts duplicates and nulls.
        /// </summary>
        private List<Pdo> _list = new List<Pdo>();

        /// <summary>
        /// Constructor
        /// </summary>
        public PdoCollection()
        {
        }

        #region ICollection<Pdo> Members

        /// <summary>
        /// Appends without any check, so the same Pdo can appear twice.
        /// </summary>
        public void Add(Pdo item)
        {
            _list.Add(item);
        }

        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// Pdo does not override Equals, so this is reference identity: a separately parsed Pdo
        /// with identical values is not found.
        /// </summary>
        public bool Contains(Pdo item)
        {
            return _list.Contains(item);
        }

        /// <summary>
        /// Delegates to List.CopyTo, which throws on a null array or when the array has too little
        /// room from arrayIndex onward.
        /// </summary>
        public void CopyTo(Pdo[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count { get { return _list.Count; } }

        /// <summary>
        /// Reports true while Add, Clear and Remove still change the list.
        /// </summary>
        public bool IsReadOnly { get { return true; } }

        /// <summary>
        /// Removes the first reference-equal item and returns false when none matches.
        /// </summary>
        public bool Remove(Pdo item)
        {
            return _list.Remove(item);
        }

        #endregion

        #region IEnumerable<Pdo> Members

        /// <summary>
        /// Returns the List enumerator. Changing the collection during enumeration makes its next
        /// MoveNext throw InvalidOperationException.
        /// </summary>
        public IEnumerator<Pdo> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// The non-generic path hands out the same List enumerator, with the same rule about
        /// changes during enumeration.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// A pdo index
    /// </summary>
    public class PdoIndex
    {
        /// <summary>
        /// Shared with Pdo and PdoEntry, which use it to recognise their Index child.
        /// </summary>
        internal const string XML_ROOT = "Index";
        private const string XML_DEPENDONSLOT_ATTRIBUTE = "DependOnSlot";
        private const string XML_DEPENDONSLOTGROUP_ATTRIBUTE = "DependOnSlotGroup";
        private bool _dependOnSlot = false;
        private bool _dependOnSlotGroup = false;
        /// <summary>
        /// Every constructor overwrites this, so an object that finishes construction never holds
        /// the initial -1 from this line.
        /// </summary>
        private int _value = -1;

        /// <summary>
        /// Parses an element whose name is given by root, so both Index and Exclude elements can
        /// use it.
        /// </summary>
        internal PdoIndex(string root, XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != root)
            {
                throw new XmlException();
            }
            // Attributes must be read first, because ReadElementString moves the reader past the
            // element.
            string dependOnSlotAttribute = reader.GetAttribute(XML_DEPENDONSLOT_ATTRIBUTE);
            string dependOnSlotGroupAttribute = reader.GetAttribute(XML_DEPENDONSLOTGROUP_ATTRIBUTE);
            if (dependOnSlotAttribute != null)
                _dependOnSlot = XmlConvert.ToBoolean(dependOnSlotAttribute);

            if (dependOnSlotGroupAttribute != null)
                _dependOnSlotGroup = XmlConvert.ToBoolean(dependOnSlotGroupAttribute);

            // ReadElementString returns the element text and steps past its end tag. An element
            // with child elements raises XmlException. The text is then passed to
            // XmlUtil.ReadHexIntValue.
            _value = XmlUtil.ReadHexIntValue(reader.ReadElementString());
            reader.MoveToContent();
        }

        /// <summary>
        /// Parses text already extracted by the caller. No attributes are available on this path,
        /// so both slot flags stay false.
        /// </summary>
        internal PdoIndex(string str)
        {
            _value = XmlUtil.ReadHexIntValue(str);
        }

        /// <summary>
        /// Stores the number as given, without parsing or range checks.
        /// </summary>
        internal PdoIndex(int value)
        {
            _value = value;
        }

        public bool DependOnSlot { get { return _dependOnSlot; } }

        public bool DependOnSlotGroup { get { return _dependOnSlotGroup; } }

        public int Value { get { return _value; } }
    }

    /// <summary>
    /// List-backed collection of indices in insertion order, duplicates allowed.
    /// </summary>
    public class PdoIndexCollection : ICollection<PdoIndex>
    {
        private List<PdoIndex> _list = new List<PdoIndex>();

        #region ICollection<PdoIndex> Members

        /// <summary>
        /// Appends without checking for an index with the same Value.
        /// </summary>
        public void Add(PdoIndex item)
        {
            _list.Add(item);
        }

        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// PdoIndex does not override Equals, so two instances that both have Value 16 are
        /// different items here, and Contains finds only the exact instance.
        /// </summary>
        public bool Contains(PdoIndex item)
        {
            return _list.Contains(item);
        }

        public void CopyTo(PdoIndex[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count { get { return _list.Count; } }

        /// <summary>
        /// Reports true even though Add, Clear and Remove below still modify the list.
        /// </summary>
        public bool IsReadOnly { get { return true; } }

        /// <summary>
        /// Removes the first reference-equal instance only; returns false if that instance was
        /// never added.
        /// </summary>
        public bool Remove(PdoIndex item)
        {
            return _list.Remove(item);
        }

        #endregion

        #region IEnumerable<PdoIndex> Members

        /// <summary>
        /// List enumerator: modifying the collection while iterating throws on the next MoveNext.
        /// </summary>
        public IEnumerator<PdoIndex> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// A pdo entry
    /// </summary>
    public class PdoEntry
    {
        /// <summary>
        /// Also matched by Pdo and NamedPdoEntryCollection to recognise entry children.
        /// </summary>
        internal const string XML_ROOT = "Entry";
        private const string XML_SUBINDEX = "SubIndex";
        private const string XML_BITLEN = "BitLen";
        private const string XML_NAME = "Name";
        private const string XML_COMMENT = "Comment";
        private const string XML_FIXED_ATTRIBUTE = "Fixed";

        private bool _fixed = false;
        private PdoIndex _index = null;
        private int _subIndex = 0;
        private int _bitLen = 0;
        private Label _name = null;
        private string _comment = null;
        /// <summary>
        /// Stays null when the entry has no DataType child.
        /// </summary>
        private DataTypeRef _dataTypeRef;

        /// <summary>
        /// Reads the Fixed attribute, then walks the children until the matching end tag,
        /// dispatching each one by name.
        /// </summary>
        internal PdoEntry(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
            {
                throw new XmlException();
            }

            // Read while the reader is still on the Entry start tag.
            string fixedAttribute = reader.GetAttribute(XML_FIXED_ATTRIBUTE);

            if (fixedAttribute != null)
                _fixed = XmlConvert.ToBoolean(fixedAttribute);


            reader.ReadStartElement();
            reader.MoveToContent();

            // Same loop contract as in Pdo: end of input throws, the Entry end tag exits, and
            // every handled child must be fully consumed.
            while(true)
            {
                if (reader.EOF)
                {
                    throw new XmlException();
                }

                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_ROOT)
                {
                    reader.ReadEndElement(); reader.MoveToContent();
                    break;
                }
                else if (reader.NodeType == XmlNodeType.Element )
                {
                    if (reader.Name == PdoIndex.XML_ROOT)
                    {
                        // A second Index child replaces the first.
                        _index = new PdoIndex(PdoIndex.XML_ROOT, reader);
                    }
                    else if (reader.Name == XML_SUBINDEX)
                    {
                        // SubIndex text goes through XmlUtil.ReadHexIntValue, the same routine
                        // that Index values use.
                        _subIndex = XmlUtil.ReadHexIntValue(reader.ReadElementString()); reader.MoveToContent();
                    }
                    else if (reader.Name == XML_BITLEN)
                    {
                        // int.Parse reads decimal text, so "16" gives 16. Text such as "0x10"
                        // raises FormatException and aborts the entry.
                        _bitLen = int.Parse(reader.ReadElementString()); reader.MoveToContent();
                    }
                    else if (reader.Name == XML_NAME)
                    {
                        // The Label constructor is given the element and must consume it for the
                        // loop to advance.
                        _name = new Label(XML_NAME, reader);
                    }
                    else if (reader.Name == XML_COMMENT)
                    {
                        // Comment is kept as raw text and stays null when absent.
                        _comment = reader.ReadElementString(); reader.MoveToContent();
                    }
                    else if (reader.Name == DataTypeRef.XML_ROOT)
                    {
                        // The DataTypeRef constructor consumes the DataType element, including its
                        // end tag.
                        _dataTypeRef = new DataTypeRef(reader);
                    }
                    else if (reader.Name == "AdsInfo")
                    {
                        // ignore
                        reader.Skip(); reader.MoveToContent();
                    }
                    else
                    {
                        
                        // Unknown children are skipped with their whole subtree, which is the same
                        // handling the AdsInfo branch applies.
                        reader.Skip();reader.MoveToContent();
                    }
                }
                else
                {
                    // Text and other non-element nodes between children are stepped over.
                    reader.Read();reader.MoveToContent();
                }

            }
        }

        public bool Fixed { get { return _fixed; } }

        public PdoIndex Index { get { return _index; } }

        public int SubIndex { get { return _subIndex; } }

        public int BitLen { get { return _bitLen; } }

        public Label Name { get { return _name; } }

        public string Comment { get { return _comment; } }

        /// <summary>
        /// Null when the entry had no DataType child.
        /// </summary>
        public DataTypeRef DataTypeRef { get { return _dataTypeRef; } }
    }

    /// <summary>
    /// Holds a data type reference taken from a text-only element, with two optional attributes.
    /// </summary>
    public class DataTypeRef
    {
        internal const string XML_ROOT = "DataType";
        private const string XML_DSCALE_ATTRIBUTE = "DScale";
        private const string XML_SWAPDATA_ATTRIBUTE = "SwapData";

        private string _name;
        /// <summary>
        /// DScale is kept as the raw attribute text, with no parsing, and stays null when the
        /// attribute is absent.
        /// </summary>
        private string _dScale = null;
        private bool _swapData = false;

        /// <summary>
        /// Must be called on a DataType start element. It reads the attributes first, then the
        /// text, and leaves the reader on the next content node.
        /// </summary>
        internal DataTypeRef(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
            {
                throw new XmlException();
            }


            // Read before ReadElementString moves the reader off the element.
            string dScaleAttribute = reader.GetAttribute(XML_DSCALE_ATTRIBUTE);
            string swapDataAttribute = reader.GetAttribute(XML_SWAPDATA_ATTRIBUTE);
            
            if (dScaleAttribute != null)
                _dScale = dScaleAttribute;

            // SwapData goes through XmlUtil.ReadBoolean, not the XmlConvert.ToBoolean used for the
            // PDO flags.
            if (swapDataAttribute != null)
                _swapData = XmlUtil.ReadBoolean( swapDataAttribute );


            // The element text becomes the name. A DataType element containing child elements
            // would raise XmlException here.
            _name = reader.ReadElementString();
            reader.MoveToContent();
        }

        public string Name { get { return _name; } }

        public string DScale { get { return _dScale; } }

        public bool SwapData { get { return _swapData; } }
    }

    /// <summary>
    /// List-backed entry collection. It is also the base that NamedPdoEntryCollection fills through
    /// Add.
    /// </summary>
    public class PdoEntryCollection : ICollection<PdoEntry>
    {
        private List<PdoEntry> _list = new List<PdoEntry>();

        #region ICollection<PdoEntry> Members

        /// <summary>
        /// Appends in call order, which during parsing is document order.
        /// </summary>
        public void Add(PdoEntry item)
        {
            _list.Add(item);
        }

        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// PdoEntry does not override Equals, so matching is by instance.
        /// </summary>
        public bool Contains(PdoEntry item)
        {
            return _list.Contains(item);
        }

        public void CopyTo(PdoEntry[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count { get { return _list.Count; } }

        /// <summary>
        /// Reports true while the mutating members still change the list.
        /// </summary>
        public bool IsReadOnly { get { return true; } }

        public bool Remove(PdoEntry item)
        {
            return _list.Remove(item);
        }

        #endregion

        #region IEnumerable<PdoEntry> Members

        /// <summary>
        /// List enumerator: changing the collection mid-iteration throws on the next MoveNext.
        /// </summary>
        public IEnumerator<PdoEntry> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// Parses a Port element's children. Missing children leave null text, a null type and zero
    /// delays.
    /// </summary>
    public class Port
    {
        internal const string XML_ROOT = "Port";
        private const string XML_TYPE = "Type";
        private const string XML_CONNECTOR = "Connector";
        private const string XML_LABEL = "Label";
        private const string XML_RXDELAY = "RxDelay";
        private const string XML_TXDELAY = "TxDelay";

        /// <summary>
        /// Nullable so that a missing Type child can be told apart from any defined PortType value.
        /// </summary>
        private PortType? _type = null;
        private string _connector = null;
        private string _label = null;
        private int _rxDelay = 0;
        private int _txDelay =  0;

        /// <summary>
        /// Must start on a Port start element and returns with the reader after the Port end tag.
        /// </summary>
        internal Port(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
            {
                throw new XmlException();
            }

            // Consumes the start tag before the loop looks for children.
            reader.ReadStartElement();
            reader.MoveToContent();
            while (true)
            {
                // A document that ends inside Port raises XmlException instead of looping.
                if (reader.EOF)
                {
                    throw new XmlException();
                }

                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_ROOT)
                {
                    reader.ReadEndElement();reader.MoveToContent();
                    break;
                }
                else if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == XML_TYPE)
                    {
                        // Enum.Parse is case-sensitive here and throws ArgumentException for an
                        // unknown name. It also accepts numeric text, so "1" becomes the value 1
                        // even if no member defines it.
                        _type = (PortType) Enum.Parse(typeof(PortType), reader.ReadElementString());reader.MoveToContent();
                    }
                    else if (reader.Name == XML_CONNECTOR)
                    {
                        _connector = reader.ReadElementString();reader.MoveToContent();
                    }
                    else if (reader.Name == XML_LABEL)
                    {
                        _label = reader.ReadElementString();reader.MoveToContent();
                    }
                    else if (reader.Name == XML_RXDELAY)
                    {
                        // XmlConvert.ToInt32 takes decimal text; "0x10" raises FormatException.
                        _rxDelay = XmlConvert.ToInt32(reader.ReadElementString());reader.MoveToContent();
                    }
                    else if (reader.Name == XML_TXDELAY)
                    {
                        _txDelay = XmlConvert.ToInt32(reader.ReadElementString());reader.MoveToContent();
                    }
                    else
                    {
                        
                        // Unknown children are skipped with their subtree.
                        reader.Skip();reader.MoveToContent();
                    }
                }
                else
                {
                    reader.Read();reader.MoveToContent();
                }
            }
        }

        /// <summary>
        /// Null when no Type child was present.
        /// </summary>
        public PortType? Type { get { return _type; } }

        public string Connector { get { return _connector; } }

        public string Label { get { return _label; } }

        public int RxDelay { get { return _rxDelay; } }

        public int TxDelay { get { return _txDelay; } }
    }

    /// <summary>
    /// List-backed port collection in insertion order.
    /// </summary>
    public class PortCollection : ICollection<Port>
    {
        private List<Port> _list = new List<Port>();

        #region ICollection<Port> Members

        public void Add(Port item)
        {
            _list.Add(item);
        }

        public void Clear()
        {
            _list.Clear();
        }

        public bool Contains(Port item)
        {
            // Port does not override Equals, so Contains compares instances.
            return _list.Contains(item);
        }

        public void CopyTo(Port[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count { get { return _list.Count; } }

        /// <summary>
        /// Reports true while Add, Clear and Remove still modify the list.
        /// </summary>
        public bool IsReadOnly { get { return true; } }

        public bool Remove(Port item)
        {
            return _list.Remove(item);
        }

        #endregion

        #region IEnumerable<Port> Members

        /// <summary>
        /// List enumerator; modifying the collection during iteration throws on the next MoveNext.
        /// </summary>
        public IEnumerator<Port> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// Parses a Slot element: numeric and text attributes, an optional Name, and ModuleIdent and
    /// ModuleClass children.
    /// </summary>
    public class Slot
    {
        internal const string XML_ROOT = "Slot";
        private const string XML_SLOTGROUP_ATTRIBUTE = "SlotGroup";
        private const string XML_MININSTANCES_ATTRIBUTE = "MinInstances";
        private const string XML_MAXINSTANCES_ATTRIBUTE = "MaxInstances";
        private const string XML_SLOTPDOINCREMENT_ATTRIBUTE = "SlotPdoIncrement";
        private const string XML_SLOTGROUPPDOINCREMENT_ATTRIBUTE = "SlotGroupPdoIncrement";
        private const string XML_SLOTINDEXINCREMENT_ATTRIBUTE = "SlotIndexIncrement";
        private const string XML_SLOTGROUPINDEXINCREMENT_ATTRIBUTE = "SlotGroupIndexIncrement";
        private const string XML_TREEVIEW_ATTRIBUTE = "TreeView";
        private const string XML_NAME = "Name";
        /// <summary>
        /// Null when the SlotGroup attribute is absent; the integer fields below default to 0.
        /// </summary>
        private string _slotGroup = null;
        private int _minInstances = 0;
        private int _maxInstances = 0;
        private int _slotPdoIncrement = 0;
        private int _slotGroupPdoIncrement = 0;
        private int _slotIndexIncrement = 0;
        private int _slotGroupIndexIncrement = 0;
        /// <summary>
        /// Not initialised, so without a TreeView attribute it holds the enum's zero value.
        /// </summary>
        private SlotViewType _viewType;
        private Label _name = null;
        private ModuleRefCollection _moduleSpecs = new ModuleRefCollection();

        /// <summary>
        /// Must start on a Slot start element. On success the reader is on the content after the
        /// slot.
        /// </summary>
        internal Slot(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
            {
                throw new XmlException();
            }

            // Taken before ReadStartElement changes the current node.
            bool isEmptyElement = reader.IsEmptyElement;
            // All attributes are read while the reader is still on the Slot start tag.
            string slotGroupAttribute = reader.GetAttribute(XML_SLOTGROUP_ATTRIBUTE);
            string minInstancesAttribute = reader.GetAttribute(XML_MININSTANCES_ATTRIBUTE);
            string maxInstancesAttribute = reader.GetAttribute(XML_MAXINSTANCES_ATTRIBUTE);
            string slotPdoIncrementAttribute = reader.GetAttribute(XML_SLOTPDOINCREMENT_ATTRIBUTE);
            string slotGroupPdoIncrementAttribute = reader.GetAttribute(XML_SLOTGROUPPDOINCREMENT_ATTRIBUTE);
            string slotIndexIncrementAttribute = reader.GetAttribute(XML_SLOTINDEXINCREMENT_ATTRIBUTE);
            string slotGroupIndexIncrementAttribute = reader.GetAttribute(XML_SLOTGROUPINDEXINCREMENT_ATTRIBUTE);
            string treeViewAttribute = reader.GetAttribute(XML_TREEVIEW_ATTRIBUTE);

            if (slotGroupAttribute != null)
                _slotGroup = slotGroupAttribute;

            // int.Parse reads decimal text using the current culture's number format, for example
            // "3" gives 3. Non-numeric text raises FormatException.
            if (minInstancesAttribute != null)
                _minInstances = int.Parse(minInstancesAttribute);

            if (maxInstancesAttribute != null)
                _maxInstances = int.Parse(maxInstancesAttribute);

            if (slotPdoIncrementAttribute != null)
                _slotPdoIncrement = int.Parse(slotPdoIncrementAttribute);

            if (slotGroupPdoIncrementAttribute != null)
                _slotGroupPdoIncrement = int.Parse(slotGroupPdoIncrementAttribute);

            if (slotIndexIncrementAttribute != null)
                _slotIndexIncrement = int.Parse(slotIndexIncrementAttribute);

            if (slotGroupIndexIncrementAttribute != null)
                _slotGroupIndexIncrement = int.Parse(slotGroupIndexIncrementAttribute);

            // Case-sensitive Enum.Parse; an unknown name raises ArgumentException.
            if (treeViewAttribute != null)
                _viewType = (SlotViewType) Enum.Parse(typeof(SlotViewType), treeViewAttribute);

            // For a self-closing Slot this consumes the whole element, which is why the early
            // return below is safe.
            reader.ReadStartElement();reader.MoveToContent();

            if (isEmptyElement)
                return;


            while (true)
            {
                // Input that ends inside Slot raises XmlException.
                if (reader.EOF)
                {
                    throw new XmlException();
                }

                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_ROOT)
                {
                    reader.ReadEndElement();reader.MoveToContent();
                    break;
                }
                else if (reader.NodeType == XmlNodeType.Element )
                {
                    if (reader.Name == XML_NAME)
                    {
                        // A second Name child replaces the first.
                        _name = new Label(XML_NAME, reader);
                    }
                    else if (reader.Name == ModuleIdent.XML_ROOT)
                    {
                        // ModuleIdent and ModuleClass children share one collection through
                        // IModuleRef, so their relative document order is kept.
                        _moduleSpecs.Add(new ModuleIdent(reader));
                    }
                    else if (reader.Name == ModuleClass.XML_ROOT)
                    {
                        _moduleSpecs.Add(new ModuleClass(reader));
                    }
                    else
                    {
                        
                        // Any other child is skipped with its subtree.
                        reader.Skip();reader.MoveToContent();
                    }
                }
                else
                {
                    reader.Read();reader.MoveToContent();
                }
            }
        }

        public string SlotGroup { get { return _slotGroup; } }

        public int MinInstances { get { return _minInstances; } }

        public int MaxInstances { get { return _maxInstances; } }

        public int SlotPdoIncrement { get { return _slotPdoIncrement; } }

        /// <summary>
        /// Returns the SlotGroupPdoIncrement attribute value, or 0 if it was absent.
        /// </summary>
        public int SlogGroupPdoIncrement { get { return _slotGroupPdoIncrement; } }

        public int SlotIndexIncrement { get { return _slotIndexIncrement; } }

        public int SlotGroupIndexIncrement { get { return _slotGroupIndexIncrement; } }

        public SlotViewType ViewType { get { return _viewType; } }

        public Label Name { get { return _name; } }

        /// <summary>
        /// The live collection, containing both kinds of module reference.
        /// </summary>
        public ModuleRefCollection ModuleSpecs { get { return _moduleSpecs; } }
    }

    /// <summary>
    /// List of IModuleRef items of mixed concrete types, kept in insertion order.
    /// </summary>
    public class ModuleRefCollection : ICollection<IModuleRef>
    {
        private List<IModuleRef> _list = new List<IModuleRef>();

        #region ICollection<IModuleRef> Members

        public void Add(IModuleRef item)
        {
            _list.Add(item);
        }

        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// The shown IModuleRef types do not override Equals, so matching is by instance.
        /// </summary>
        public bool Contains(IModuleRef item)
        {
            return _list.Contains(item);
        }

        public void CopyTo(IModuleRef[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count { get { return _list.Count; } }

        /// <summary>
        /// Reports true while the mutating members still change the list.
        /// </summary>
        public bool IsReadOnly { get { return true; } }

        public bool Remove(IModuleRef item)
        {
            return _list.Remove(item);
        }

        #endregion

        #region IEnumerable<IModuleRef> Members

        /// <summary>
        /// List enumerator; changes during iteration make the next MoveNext throw.
        /// </summary>
        public IEnumerator<IModuleRef> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// A module reference made of a single number taken from element text, plus an optional Default
    /// flag.
    /// </summary>
    public class ModuleIdent : IModuleRef
    {
        internal const string XML_ROOT = "ModuleIdent";
        private const string XML_DEFAULT_ATTRIBUTE = "Default";
        private int _id = 0;
        private bool _default = false;

        internal ModuleIdent(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
            {
                throw new XmlException();
            }

            // Read before ReadElementString moves past the element.
            string defaultAttr = reader.GetAttribute(XML_DEFAULT_ATTRIBUTE);

            if (defaultAttr != null)
                _default = XmlUtil.ReadBoolean(defaultAttr);

            // The text goes to XmlUtil.ReadHexIntValue, and the reader ends on the next content
            // node. Child elements inside ModuleIdent would raise XmlException.
            _id = XmlUtil.ReadHexIntValue(reader.ReadElementString());reader.MoveToContent();
        }

        public int ID { get { return _id; } }

        public bool Default { get { return _default; } }
    }

    /// <summary>
    /// A module reference described by class text, a vendor number and a name read from child
    /// elements.
    /// </summary>
    public class ModuleClass : IModuleRef
    {
        internal const string XML_ROOT = "ModuleClass";
        private const string XML_CLASS = "Class";
        private const string XML_VENDORID = "VendorId";
        private const string XML_NAME = "Name";
        private string _class = null;
        private int _vendorId = 0;
        private Label _name = null;

        /// <summary>
        /// Must start on a ModuleClass start element and returns after its end tag.
        /// </summary>
        internal ModuleClass(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
            {
                throw new XmlException();
            }

            // Consumes the start tag so the loop sees the first child.
            reader.ReadStartElement(); reader.MoveToContent();

            while (true)
            {
                // Input that ends inside ModuleClass raises XmlException.
                if (reader.EOF)
                {
                    throw new XmlException();
                }

                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_ROOT)
                {
                    reader.ReadEndElement();reader.MoveToContent();
                    break;
                }
                else if (reader.NodeType == XmlNodeType.Element )
                {
                    if (reader.Name == XML_CLASS)
                    {
                        _class = reader.ReadElementString();reader.MoveToContent();
                    }
                    else if (reader.Name == XML_VENDORID)
                    {
                        // int.Parse expects decimal text, so "2" gives 2, while hex-style text
                        // raises FormatException.
                        _vendorId = int.Parse(reader.ReadElementString());reader.MoveToContent();
                    }
                    else if (reader.Name == XML_NAME)
                    {
                        // The Label constructor must consume the Name element so the loop can
                        // advance.
                        _name = new Label(XML_NAME, reader);
                    }
                    else
                    {
                        
                        // Unknown children are skipped with their subtree.
                        reader.Skip();reader.MoveToContent();
                    }
                }
                else
                {
                    reader.Read();reader.MoveToContent();
                }
            }
        }

        public string Class { get { return _class; } }

        /// <summary>
        /// 0 when no VendorId child was present.
        /// </summary>
        public int VendorID { get { return _vendorId; } }

        public Label Name { get { return _name; } }
    }
}
