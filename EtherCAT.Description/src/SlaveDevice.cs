/*
 * Reads one Device element from an XML stream into an EcSlaveDevice, and a Devices element into a
 * SlaveDeviceCollection that indexes the devices by several keys. The device constructor walks the
 * child elements in one forward pass and hands each known element to the matching sub-object's
 * reader constructor, which consumes that element and leaves the reader on the next content node.
 * Profile elements also register a namespace with the owning document's namespace manager, keyed
 * on Revision, which is empty unless a Type element came earlier. Identity values such as product
 * code and the full revision string come from the parsed type and the document's vendor. The
 * collection keeps a list plus three dictionaries, and Add, Clear and Remove keep them in step.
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
using System.Globalization;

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
    /// Defines a EtherCAT slave.
    /// </summary>
    public class EcSlaveDevice
    {
        #region Fields

        /// <summary>
        /// SlaveDeviceCollection compares child element names against this constant to pick out the
        /// Device children.
        /// </summary>
        internal const string XML_ROOT = "Device";

        // attributes
        private const string XML_INVISIBLE_ATTRIBUTE = "Invisible";
        private const string XML_PHYSICS_ATTRIBUTE = "Physics";

        // elements
        private const string XML_RXPDO = "RxPdo";
        private const string XML_TXPDO = "TxPdo";
        private const string XML_HIDETYPE = "HideType";
        private const string XML_ALTERNATIVETYPE = "AlternativeType";
        private const string XML_SUBDEVICE = "SubDevice";
        private const string XML_NAME = "Name";
        private const string XML_COMMENT = "Comment";
        private const string XML_URL = "URL";
        private const string XML_GROUPTYPE = "GroupType";
        private const string XML_VENDORSPECIFIC = "VendorSpecific";

        /// <summary>
        /// The owning description; the Profile branch, Group and Vendor all reach through it, so it
        /// is set before any child element is read.
        /// </summary>
        private EcDescription _document;
        /// <summary>
        /// Stays null unless a Profile element is read; each Profile element assigns a new
        /// Namespace object, so the last one read wins.
        /// </summary>
        private Namespace _namespace;
        private bool _invisible = false;
        /// <summary>
        /// Physics.Empty remains when the Physics attribute is absent.
        /// </summary>
        private Physics _physicsInfo = Physics.Empty;
        /// <summary>
        /// Null when the element has no Type child; ProductCode, ProductRevisionNumber and
        /// ProductSerialNumber then give 0, and Revision and FullRevisionString give an empty
        /// string.
        /// </summary>
        private EcSlaveType _deviceType;
        /// <summary>
        /// The three reference collections keep the document order and keep duplicate entries.
        /// </summary>
        private EcSlaveRefCollection _hideType = new EcSlaveRefCollection();
        private EcSlaveRefCollection _alternativeType = new EcSlaveRefCollection();
        private EcSlaveRefCollection _subDeviceType = new EcSlaveRefCollection();
        private Label _name;
        private Label _comment;
        private Label _uris;
        private EcSlaveInfo _deviceInfo;
        /// <summary>
        /// Raw GroupType text, kept so the Group getter can resolve it later.
        /// </summary>
        private string _groupType;
        private EcGroup _group;
        private ProfileCollection _profiles = new ProfileCollection();
        private FmmuCollection _fmmus = new FmmuCollection();
        private SyncManagerCollection _sms = new SyncManagerCollection();
        private SyncUnitCollection _sus = new SyncUnitCollection();
        private PdoCollection _rxPdos = new PdoCollection();
        private PdoCollection _txPdos = new PdoCollection();
        private MailboxProtocols _mailbox;
        private DistributedClock _dc;
        private SlotInformation _slots;
        private OpModeCollection _opModes = new OpModeCollection();
        private EscConfiguration _esc;
        private EepromData _eeprom;
        /// <summary>
        /// Null when no VendorSpecific element is present.
        /// </summary>
        private string _vendorSpecific;

        #endregion Fields


        #region Constructor

        /// <summary>
        /// Reads one Device element and leaves the reader on the next content node after its end
        /// tag.
        /// </summary>
        public EcSlaveDevice(XmlReader reader, EcDescription document)
        {
            // Precondition: the reader must sit on the Device start tag; otherwise an XmlException
            // without a message is thrown.
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new System.Xml.XmlException();

            // Stored before the children are read, because the Profile branch reads Document while
            // parsing.
            this._document = document;

            // empty element?
            bool isEmpty = reader.IsEmptyElement;

            // read attributes
            string invisibleAttributeValue = reader.GetAttribute(XML_INVISIBLE_ATTRIBUTE);
            // Attributes are read before ReadStartElement, because after it the reader has left
            // the element node and GetAttribute no longer sees them.
            string physicsAttributeValue = reader.GetAttribute(XML_PHYSICS_ATTRIBUTE);

            // A missing attribute leaves the field default in place.
            if (invisibleAttributeValue != null)
                this._invisible = XmlUtil.ReadBoolean(invisibleAttributeValue);
            if (physicsAttributeValue != null)
                this._physicsInfo = Physics.Parse(physicsAttributeValue);

            // ReadStartElement also consumes a self-closing element, so an empty element returns
            // straight after this.
            reader.ReadStartElement();
            // MoveToContent skips whitespace, comments and processing instructions, so the loop
            // starts on an element, text or end tag.
            reader.MoveToContent();

            // empty?
            if (isEmpty)
                return;

            // read childs
            while (true)
            {
                // Running out of input before the matching end tag means the file is truncated.
                if (reader.EOF)
                    throw new XmlException();

                // exit here?
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_ROOT)
                {
                    // This consumes the closing Device tag, and MoveToContent then places the
                    // caller on its next content node, as the summary promises.
                    reader.ReadEndElement();
                    reader.MoveToContent();
                    return;
                }

                // analyze node
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // type node?
                    if (reader.Name == "Type")
                    {
                        // Every branch relies on the constructor consuming the whole child
                        // element; that is what moves the loop forward. A second Type element
                        // overwrites the first.
                        this._deviceType = new EcSlaveType(reader, document);
                    }
                        // hidden device type?
                    else if (reader.Name == XML_HIDETYPE)
                    {
                        // HideType, AlternativeType and SubDevice share EcSlaveRef, and the root
                        // name tells it which tag to expect.
                        this._hideType.Add(new EcSlaveRef(XML_HIDETYPE, reader));
                    }
                        // alternative device type?
                    else if (reader.Name == XML_ALTERNATIVETYPE)
                    {
                        this._alternativeType.Add(new EcSlaveRef(XML_ALTERNATIVETYPE, reader));
                    }
                        // sub device type?
                    else if (reader.Name == XML_SUBDEVICE)
                    {
                        this._subDeviceType.Add(new EcSlaveRef(XML_SUBDEVICE, reader));
                    }
                        // name information?
                    else if (reader.Name == XML_NAME)
                    {
                        // A repeated Name, Comment or URL element replaces the earlier label.
                        this._name = new Label(XML_NAME, reader);
                    }
                        // comment information?
                    else if (reader.Name == XML_COMMENT)
                    {
                        this._comment = new Label(XML_COMMENT, reader);
                    }
                        // resource url node?
                    else if (reader.Name == XML_URL)
                    {
                        this._uris = new Label(XML_URL, reader);
                    }
                        // slave info node
                    else if (reader.Name == "Info")
                    {
                        this._deviceInfo = new EcSlaveInfo(reader);
                    }
                        // group id
                    else if (reader.Name == XML_GROUPTYPE)
                    {
                        // ReadElementString accepts text-only content and throws XmlException if
                        // GroupType has child elements; it leaves the reader after the end tag.
                        this._groupType = reader.ReadElementString();
                        reader.MoveToContent();
                    }
                        // profile node?
                    else if (reader.Name == "Profile")
                    {
                        // create namespace if it does not exist
                        this._namespace = new Namespace(AmsAddress.Empty, this.Revision);

                        // The namespace is registered only once, so several profiles or devices
                        // with the same revision share it.
                        if (!this.Document.NamespaceManager.ContainsNameSpace(this._namespace.RootNamespaceName))
                            this.Document.NamespaceManager.AddLibraryNameSpace(this._namespace);

                        // Every profile is built against the document-wide namespace manager,
                        // together with the namespace chosen just above.
                        this._profiles.Add(new EcProfile(this.Document.NamespaceManager, this._namespace, reader));
                    }
                        // fmmu node
                    else if (reader.Name == "Fmmu")
                    {
                        // Fmmu, Sm, Su and the PDO elements accumulate in document order.
                        this._fmmus.Add(new Fmmu(reader));
                    }
                        // sm node
                    else if (reader.Name == "Sm")
                    {
                        this._sms.Add(new SyncManager(reader));
                    }
                        // su node
                    else if (reader.Name == "Su")
                    {
                        this._sus.Add(new SyncUnit(reader));
                    }
                        // rx pdos
                    else if (reader.Name == XML_RXPDO)
                    {
                        this._rxPdos.Add(new Pdo(XML_RXPDO, reader));
                    }
                        // tx pdos
                    else if (reader.Name == XML_TXPDO)
                    {
                        this._txPdos.Add(new Pdo(XML_TXPDO, reader));
                    }
                        // mailbox options
                    else if (reader.Name == "Mailbox")
                    {
                        // Mailbox, Dc, Slots, ESC and the EEPROM element are single-valued; a
                        // repeat overwrites the earlier one.
                        this._mailbox = new MailboxProtocols(reader);
                    }
                        // dc node
                    else if (reader.Name == "Dc")
                    {
                        this._dc = new DistributedClock(reader);
                    }
                        // slot info
                    else if (reader.Name == "Slots")
                    {
                        this._slots = new SlotInformation(reader);
                    }
                        // op mode node
                    else if (reader.Name == "OpMode")
                    {
                        // OpMode is skipped, so OpModes always stays empty.
                        reader.Skip();
                    }
                        // esc configuration
                    else if (reader.Name == "ESC")
                    {
                        this._esc = new EscConfiguration(reader);
                    }
                        // eeprom data
                    else if (reader.Name == EepromData.XML_ROOT)
                    {
                        this._eeprom = new EepromData(reader);
                    }
                        // vendor specific
                    else if (reader.Name == XML_VENDORSPECIFIC)
                    {
                        // The inner XML is kept as raw text and is not parsed.
                        this._vendorSpecific = reader.ReadInnerXml();
                        // ReadInnerXml has already moved past the VendorSpecific end tag, so only
                        // whitespace is left to skip here.
                        reader.MoveToContent();
                    }
                    else
                    {
                        // Unknown child elements are skipped whole, subtree included, so new
                        // schema elements do not break reading.
                        reader.Skip();
                    }
                }
                else
                {
                    // Text, CDATA and other non-element nodes are stepped over one at a time until
                    // the next element or end tag.
                    reader.Read();
                    reader.MoveToContent();
                }
            } // while
        }
        #endregion Constructor


        /// <summary />
        public EcDescription Document
        {
            get { return _document; }
        }

        /// <summary />
        public Namespace Namespace
        {
            get { return _namespace; }
        }

        /// <summary />
        public bool Invisible
        {
            get { return _invisible; }
        }

        /// <summary />
        public Physics Physics
        {
            get { return _physicsInfo; }
        }

        /// <summary />
        public EcSlaveType Type
        {
            get { return _deviceType; }
        }

        /// <summary />
        public EcSlaveRefCollection HideTypes
        {
            get { return _hideType; }
        }

        /// <summary />
        public EcSlaveRefCollection AlternativeTypes
        {
            get { return _alternativeType; }
        }

        /// <summary />
        public EcSlaveRefCollection SubDevices
        {
            get { return _subDeviceType; }
        }

        /// <summary />
        public Label Name
        {
            get { return _name; }
        }

        /// <summary />
        public Label Comment
        {
            get { return _comment; }
        }

        /// <summary />
        public Label Uris
        {
            get { return _uris; }
        }

        /// <summary />
        public EcSlaveInfo SlaveInfo
        {
            get { return _deviceInfo; }
        }

        /// <summary />
        public EcGroup Group
        {
            get
            {
                // The group is resolved lazily and cached; a failed lookup is retried on every
                // access because _group stays null.
                if (_group == null && _document != null && _groupType != null)
                {
                    // A null result is cached as null, so the lookup runs again on the next
                    // access.
                    _group = _document.Descriptions.Groups.Lookup(this._groupType);
                }
                return _group;
            }
        }

        /// <summary />
        public ProfileCollection Profiles
        {
            get { return _profiles; }
        }

        /// <summary />
        public FmmuCollection Fmmus
        {
            get { return _fmmus; }
        }

        /// <summary />
        public SyncManagerCollection SyncManagers
        {
            get { return _sms; }
        }

        /// <summary />
        public SyncUnitCollection SyncUnits
        {
            get { return _sus; }
        }

        /// <summary />
        public PdoCollection RxPdos
        {
            get { return _rxPdos; }
        }

        /// <summary />
        public PdoCollection TxPdos
        {
            get { return _txPdos; }
        }

        /// <summary />
        public MailboxProtocols MailboxProtocols
        {
            get { return _mailbox; }
        }

        /// <summary />
        public DistributedClock DistributedClockSettings
        {
            get { return _dc; }
        }

        /// <summary />
        public SlotInformation SlotInformation
        {
            get { return _slots; }
        }

        /// <summary />
        public OpModeCollection OpModes
        {
            get { return _opModes; }
        }

        /// <summary />
        public EscConfiguration EscConfiguration
        {
            get { return _esc; }
        }

        /// <summary />
        public EepromData Eeprom
        {
            get { return _eeprom; }
        }

        public string VendorSpecificXml
        {
            get { return _vendorSpecific; }
        }

        /// <summary />
        public EcVendor Vendor
        {
            // The vendor comes from the owning document and is not read per device; a null
            // document gives a null vendor.
            get { return Document?.Vendor; }
        }

        /// <summary />
        public int VendorID
        {
            get
            {
                // -1 marks a missing vendor, because 0 is a possible vendor id.
                if (Vendor != null)
                    return Vendor.ID;
                else
                    return -1;
            }
        }

        /// <summary />
        public int ProductCode
        {
            // Falls back to 0 when no Type element was read, matching the other product getters
            // below.
            get { return _deviceType?.ProductCode ?? 0; }
        }

        public int ProductRevisionNumber
        {
            get
            {
                if (_deviceType != null)
                    return _deviceType.RevisionCode;
                return 0;
            }
        }

        public int ProductSerialNumber
        {
            get
            {
                if (_deviceType != null)
                    return _deviceType.SerialNumber;
                return 0;
            }
        }

        /// <summary>
        /// This full product name is the key for the namespace created in the Profile branch.
        /// </summary>
        public string Revision
        {
            get
            {
                if (_deviceType != null)
                    return _deviceType.FullProductName;
                return String.Empty;
            }
        }

        /// <summary />
        public override string ToString()
        {
            // A null vendor makes string.Format write nothing for the second field, giving text
            // such as "X (Vendor:)".
            return string.Format(CultureInfo.CurrentCulture, "{0} (Vendor:{1})", FullRevisionString, Vendor?.ToString());
        }

        /// <summary />
        public string FullRevisionString
        {
            // This string is the key of the collection's revision dictionary, so its value decides
            // which devices count as duplicates.
            get
            {
                if (_deviceType != null)
                {
                    // Without a product code there is nothing to convert, so the type's name
                    // serves as the key instead.
                    if (_deviceType.ProductCode != 0)
                    {
                        // Vendor is not null-checked here, so a device with a product code but no
                        // document vendor throws.
                        return Privalix.ProductInfoConverter.Convert(_deviceType.ProductCode, _deviceType.RevisionCode, this.Vendor.ID);
                    }
                    else
                    {
                        // Devices with no product code and no type name all give an empty string,
                        // so the collection keeps only the first of them.
                        return _deviceType.Name ?? string.Empty;
                    }
                }
                else
                    return string.Empty;
            }
        }
    }

    /// <summary />
    public class SlaveDeviceCollection : ICollection<EcSlaveDevice>
    {
        #region Fields

        internal const string XML_ROOT = "Devices";

        /// <summary>
        /// The list holds insertion order for enumeration, CopyTo and Count; the dictionaries only
        /// speed up lookups.
        /// </summary>
        private List<EcSlaveDevice> _list = new List<EcSlaveDevice>();
        /// <summary>
        /// Several devices may share a product code, for example different revisions, hence a
        /// multi-map.
        /// </summary>
        private MultiDictionary<int, EcSlaveDevice> _dictProductCode = new MultiDictionary<int, EcSlaveDevice>();
        /// <summary>
        /// Holds one device per full revision string; Contains, the string indexer and the string
        /// lookups all read it.
        /// </summary>
        private Dictionary<string, EcSlaveDevice> _dictProductRevision = new Dictionary<string, EcSlaveDevice>();
        /// <summary>
        /// Keyed by the type's ProductIdentity; only devices with a positive product code are
        /// entered.
        /// </summary>
        private Dictionary<TwinCAT.ProductIdentity, EcSlaveDevice> _dictSlaveIdentity = new Dictionary<TwinCAT.ProductIdentity, EcSlaveDevice>();

        #endregion Fields


        #region Constructor

        /// <summary>
        /// An empty collection for callers that fill it through Add.
        /// </summary>
        public SlaveDeviceCollection()
        {
        }

        /// <summary>
        /// Reads the Devices element; a device whose revision string is already present is dropped,
        /// so the first one in the file wins.
        /// </summary>
        internal SlaveDeviceCollection(XmlReader reader, EcDescription document)
        {
            // The same precondition as the device reader: the reader must sit on the Devices start
            // tag.
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new System.Xml.XmlException();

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
                    if (reader.Name == EcSlaveDevice.XML_ROOT)
                    {
                        // The device constructor consumes the whole Device element before the
                        // duplicate check runs.
                        var dev = new EcSlaveDevice(reader, document);

                        // This check is needed because Add would throw on a duplicate key.
                        if (!this._dictProductRevision.ContainsKey(dev.FullRevisionString)) //? some types are defined twice?
                            Add(dev);
                    }
                    else
                    {
                        // Any non-Device child is skipped together with its subtree.
                        reader.Skip();
                    }
                }
                else
                    reader.Read();
            } // while
        }
        #endregion Constructor

        #region Members

        /// <summary>
        /// Throws if the revision string or the identity is already present; only devices with a
        /// product code above zero are indexed by code and identity.
        /// </summary>
        public void Add(EcSlaveDevice item)
        {
            // The revision key is added first, so a duplicate revision throws before any other
            // index or the list changes.
            this._dictProductRevision.Add(item.FullRevisionString, item);

            // A null Type makes the lifted comparison false. A product code with the top bit set
            // is negative as an int and is not indexed either; for example, hex 80000000 reads as
            // a negative value.
            if (item.Type?.ProductCode > 0)
            {
                this._dictProductCode.Add(item.Type.ProductCode, item);
                this._dictSlaveIdentity.Add(item.Type.Identity, item);
            }

            this._list.Add(item);
        }

        public void Clear()
        {
            this._dictProductCode.Clear();
            this._dictProductRevision.Clear();
            this._dictSlaveIdentity.Clear();
            this._list.Clear();
        }

        /// <summary>
        /// The vendor argument is not used; matches across all vendors are returned.
        /// </summary>
        public ICollection<EcSlaveDevice> Lookup(int productCode, int vendor)
        {
            // Returns whatever the multi-map holds for the code, which can include several
            // revisions of one product.
            return this._dictProductCode.Lookup(productCode);
        }

        public bool TryGetDevice(string productRevision, [NotNullWhen(true)] out EcSlaveDevice? device)
        {
            // On a miss TryGetValue sets device to null and the method returns false.
            return this._dictProductRevision.TryGetValue(productRevision, out device);
        }

        /// <summary>
        /// A convenience wrapper that turns a miss into a null result instead of a false flag.
        /// </summary>
        public EcSlaveDevice? Lookup(string fullProductRevision)
        {
            EcSlaveDevice? lookup = null;
            TryGetDevice(fullProductRevision, out lookup);
            return lookup;
        }

        /// <summary>
        /// Only devices indexed in Add, those with a positive product code, can be found this way.
        /// </summary>
        internal bool TryGetDevice(TwinCAT.ProductIdentity slave, [NotNullWhen(true)] out EcSlaveDevice? device)
        {
            return this._dictSlaveIdentity.TryGetValue(slave, out device);
        }

        internal EcSlaveDevice? Lookup(TwinCAT.ProductIdentity slave)
        {
            EcSlaveDevice? lookup = null;
            TryGetDevice(slave, out lookup);
            return lookup;
        }


        /// <summary>
        /// The four parts are built into a ProductIdentity, which finds a device only if it equals
        /// an identity stored from Type.Identity in Add.
        /// </summary>
        public bool TryGetDevice(int productCode, int revision, int serial, int vendor, [NotNullWhen(true)] out EcSlaveDevice? device)
        {
            ProductIdentity ident = new ProductIdentity(productCode, revision, serial, vendor);
            return TryGetDevice(ident, out device);
        }

        public EcSlaveDevice? Lookup(int productCode, int revision, int serial, int vendor)
        {
            ProductIdentity ident = new ProductIdentity(productCode, revision, serial, vendor);
            return Lookup(ident);
        }

        public bool Contains(EcSlaveDevice item)
        {
            // Matching goes by revision string, so a different device object with the same
            // revision counts as contained.
            return Contains(item.FullRevisionString);
        }

        /// <summary>
        /// The vendor argument is not used here either.
        /// </summary>
        public bool Contains(int productCode, int vendor)
        {
            return this._dictProductCode.ContainsKey(productCode);
        }

        public bool Contains(string fullProductRevision)
        {
            return this._dictProductRevision.ContainsKey(fullProductRevision);
        }

        /// <summary>
        /// Reads the revision dictionary directly rather than going through TryGetDevice.
        /// </summary>
        public EcSlaveDevice this[string fullProductRevision]
        {
            // Throws KeyNotFoundException for an unknown key, whereas Lookup returns null.
            get { return this._dictProductRevision[fullProductRevision]; }
        }

        /// <summary>
        /// Copies in insertion order from the list.
        /// </summary>
        public void CopyTo(EcSlaveDevice[] array, int arrayIndex)
        {
            this._list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return this._list.Count; }
        }


        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool Remove(EcSlaveDevice item)
        {

            // Each index is cleared of the item before the list, and the result reflects only the
            // list removal.
            this._dictProductCode.Remove(item.Type.ProductCode, item);
            this._dictProductRevision.Remove(item.FullRevisionString);
            this._dictSlaveIdentity.Remove(new TwinCAT.ProductIdentity(item.Type.ProductCode, item.Type.RevisionCode, item.Type.SerialNumber, item.Vendor.ID));
            return this._list.Remove(item);
        }


        #endregion Members

        #region Enumerator

        public IEnumerator<EcSlaveDevice> GetEnumerator()
        {
            // Enumerates in insertion order; changing the collection during enumeration makes the
            // list enumerator throw InvalidOperationException.
            return this._list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this._list.GetEnumerator();
        }
        #endregion Enumerator
    }
}
