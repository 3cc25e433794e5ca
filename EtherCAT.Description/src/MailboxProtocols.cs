namespace EtherCAT.Description
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using TwinCAT.Utilities.Xml;    

    /// <summary>
    /// Mailbox protocol with its init commands.
    /// </summary>
    public class MailboxProtocol
    {
        /// <summary>Gets the init commands.
        /// </summary>
        /// <value>The init commands.</value>
        public InitCommandCollection InitCommands
        {
            // Subclasses fill this list; it starts empty, never null.
            get { return _initCommands; }
        }

        /// <summary>Internal list.</summary>
        protected InitCommandCollection _initCommands = new InitCommandCollection();
    }

    /// <summary>
    /// Collection of <see cref="MailboxProtocol"/> instances.
    /// </summary>
    public class MailboxProtocolCollection : ICollection<MailboxProtocol>
    {
        #region instance members
        /// <summary>Internal list.</summary>
        private List<MailboxProtocol> _list = new List<MailboxProtocol>();
        #endregion instance member

        #region Methods
        /// <summary>
        /// Helper method to add an entry to the collection
        /// </summary>
        /// <param name="item">Instance object</param>
        public void Add(MailboxProtocol item)
        {
            // Duplicates are kept in insertion order.
            _list.Add(item);
        }

        /// <summary>
        /// Helper method to clear the collection
        /// </summary>
        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// Helper method to check the content of the collection.
        /// </summary>
        /// <param name="item">Instance of this SDO object </param>
        /// <returns>true if object is present in collection</returns>
        public bool Contains(MailboxProtocol item)
        {
            return _list.Contains(item);
        }

        /// <summary>
        /// Helper method to copy to a different destination
        /// </summary>
        public void CopyTo(MailboxProtocol[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        /// <summary>Gets the number of entries in the collection.</summary>
        public int Count { get { return _list.Count; } }

        /// <summary>Gets the state of the collection.</summary>
        public bool IsReadOnly { get { return true; } }

        /// <summary>
        /// Helper method to remove an existing item from the collection
        /// </summary>
        public bool Remove(MailboxProtocol item)
        {
            return _list.Remove(item);
        }

        /// <summary>
        /// IEnumerator interface
        /// </summary>
        /// <returns>New enumerator object</returns>
        public IEnumerator<MailboxProtocol> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        /// <summary>Gets the enumerator.
        /// </summary>
        /// <returns>The enumerator.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }
        #endregion Methods
    }

    /// <summary>
    /// Supported mailbox protocols.
    /// </summary>
    public class MailboxProtocols
    {
        internal MailboxProtocols( System.Xml.XmlReader reader )
        {
            if ( reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != XML_ROOT )
            {
                throw new System.Xml.XmlException();
            }

            // Captured before ReadStartElement, since an empty Mailbox has no end tag and must
            // return right after the start tag.
            bool bEmpty = reader.IsEmptyElement;

            string s = reader.GetAttribute( XML_DATALINKLAYER_ATTRIBUTE );
            if ( s != null )
            {
                // DataLinkLayer stays false when the attribute is absent.
                _dataLinkLayer = XmlUtil.ReadBoolean( s );
            }

            // head
            reader.ReadStartElement();
            reader.MoveToContent();

            // Returning here keeps the loop from searching for an end tag that does not exist.
            if ( bEmpty == true )
            {
                return;
            }

            // elements
            while ( true )
            {
                // End of input before the closing Mailbox tag means truncated input and throws.
                if ( reader.EOF )
                {
                    throw new System.Xml.XmlException();
                }

                // tail
                if ( reader.NodeType == System.Xml.XmlNodeType.EndElement && reader.Name == XML_ROOT )
                {
                    reader.ReadEndElement();
                    reader.MoveToContent();
                    break;
                }

                else if ( reader.NodeType == System.Xml.XmlNodeType.Element )
                {
                    // Each protocol is stored once; a repeated element replaces the earlier
                    // object.
                    if ( reader.Name == XML_AOE )
                    {
                        _aoE = new AoE( reader );
                    }
                    else if ( reader.Name == XML_EOE )
                    {
                        _eoE = new EoE( reader );
                    }
                    else if ( reader.Name == XML_COE )
                    {
                        _coE = new CoE( reader );
                    }
                    else if ( reader.Name == XML_FOE )
                    {
                        _foE = new FoE( reader );
                    }
                    else if ( reader.Name == XML_SOE )
                    {
                        _soE = new SoE( reader );
                    }
                    else if ( reader.Name == XML_VOE )
                    {
                        _voE = new VoE( reader );
                    }
                    // VendorSpecific
                    else if ( reader.Name == XML_VENDORSPECIFIC )
                    {
                        // The vendor-specific block is kept as raw inner XML and is not
                        // interpreted.
                        _vendorSpecific = reader.ReadInnerXml();
                        reader.MoveToContent();
                    }
                    // skip
                    else
                    {
                        // Unknown children are skipped whole so newer files still load.
                        reader.Skip();
                        reader.MoveToContent();
                    }
                }

                // ignore unhandled node
                else
                {
                    reader.Read();
                    reader.MoveToContent();
                }
            }
        }

        /// <summary>
        /// Same element name as MailboxTimeout's root; the caller decides which parser applies.
        /// </summary>
        internal const string XML_ROOT = "Mailbox";
        private const string XML_AOE = "AoE";
        private const string XML_EOE = "EoE";
        private const string XML_COE = "CoE";
        private const string XML_FOE = "FoE";
        private const string XML_SOE = "SoE";
        private const string XML_VOE = "VoE";
        private const string XML_DATALINKLAYER_ATTRIBUTE = "DataLinkLayer";
        private const string XML_VENDORSPECIFIC = "VendorSpecific";


        private bool _dataLinkLayer;
        private AoE _aoE;
        private EoE _eoE;
        private CoE _coE;
        private FoE _foE;
        private SoE _soE;
        private VoE _voE;

        private string _vendorSpecific;

        #region Properties
        /// <summary>
        /// Gets a value indicating whether [data link layer].
        /// </summary>
        public bool DataLinkLayer { get { return _dataLinkLayer; } }
        /// <summary>
        /// Gets the AoE.
        /// </summary>
        public AoE AoE { get { return _aoE; } }
        /// <summary>
        /// Gets the EoE.
        /// </summary>
        public EoE EoE { get { return _eoE; } }
        /// <summary>
        /// Gets the CoE.
        /// </summary>
        public CoE CoE { get { return _coE; } }
        /// <summary>
        /// Gets the FoE.
        /// </summary>
        public FoE FoE { get { return _foE; } }
        /// <summary>
        /// Gets the SoE.
        /// </summary>
        public SoE SoE { get { return _soE; } }
        /// <summary>
        /// Gets the voe.
        /// </summary>
        public VoE VoE { get { return _voE; } }
        /// <summary>
        /// Gets the vendor specific XML.
        /// </summary>
        public string VendorSpecificXml { get { return _vendorSpecific; } }
        #endregion Properties
    }
}
