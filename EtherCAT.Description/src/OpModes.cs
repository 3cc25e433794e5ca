namespace EtherCAT.Description
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;
    using TwinCAT.Utilities.Xml;

    /// <summary>
    /// Value with an optional factor.
    /// </summary>
    public class FactoredValue
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FactoredValue"/> class.
        /// </summary>
        /// <param name="root">The root.</param>
        /// <param name="reader">The reader.</param>
        internal FactoredValue( string root, System.Xml.XmlReader reader )
        {
            // Shared by subclasses, which check and read their own attributes first and then call
            // deserialize.
            deserialize( root, reader );
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="FactoredValue"/> class.
        /// </summary>
        protected FactoredValue()
        {
        }
        private const string XML_FACTOR_ATTRIBUTE = "Factor";
        private int _value;
        private int _factor;
        /// <summary>
        /// Deserializes the specified root.
        /// </summary>
        /// <param name="root">The root.</param>
        /// <param name="reader">The reader.</param>
        protected void deserialize( string root, System.Xml.XmlReader reader )
        {
            if ( reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != root )
            {
                throw new System.Xml.XmlException();
            }

            // Factor stays 0 when the attribute is absent, so callers cannot tell an absent factor
            // from an explicit 0.
            string fact = reader.GetAttribute( XML_FACTOR_ATTRIBUTE );
            if ( fact != null )
            {
                _factor = XmlConvert.ToInt32( fact );
            }

            // The element text must be an Int32, read with invariant rules; ReadElementString also
            // consumes the end tag.
            _value = XmlConvert.ToInt32( reader.ReadElementString() );
            reader.MoveToContent();
        }

        #region Properties
        /// <summary>
        /// Gets the value.
        /// </summary>
        public int Value { get { return _value; } }
        /// <summary>
        /// Gets the factor.
        /// </summary>
        public int Factor { get { return _factor; } }
        #endregion Properties
    }

    /// <summary>
    /// Factored value with an input flag.
    /// </summary>
    public class FactoredValueEx : FactoredValue
    {
        internal FactoredValueEx( string root, System.Xml.XmlReader reader )
        {
            // The name is checked here as well because Input is read before deserialize checks it
            // again.
            if ( reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != root )
            {
                throw new System.Xml.XmlException();
            }

            // Read before deserialize, which consumes the element and leaves the attributes
            // unreachable.
            string input = reader.GetAttribute( XML_INPUT_ATTRIBUTE );

            if ( input != null )
            {
                // XmlConvert.ToBoolean accepts only "true", "false", "1" and "0" and throws on
                // anything else.
                _input = XmlConvert.ToBoolean( input );
            }

            deserialize( root, reader );
        }
        private const string XML_INPUT_ATTRIBUTE = "Input";

        private bool _input;

        #region Properties
        /// <summary>
        /// Gets a value indicating whether input.
        /// </summary>
        /// <value><c>true</c> if input; otherwise, <c>false</c>.</value>
        public bool Input { get { return _input; } }
        #endregion Properties
    }

    /// <summary>
    /// Mode of operation.
    /// </summary>
    public class OpMode
    {
        internal OpMode( System.Xml.XmlReader reader )
        {
            if ( reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != XML_ROOT )
            {
                throw new System.Xml.XmlException();
            }

            // Captured before ReadStartElement because an empty OpMode has no end tag.
            bool bEmpty = reader.IsEmptyElement;

            // head
            reader.ReadStartElement();
            reader.MoveToContent();

            if ( bEmpty == true )
            {
                return;
            }

            // elements
            while ( true )
            {
                // Reaching end of input before the closing OpMode tag means truncated input and
                // throws.
                if ( reader.EOF )
                {
                    throw new System.Xml.XmlException();
                }

                // tail
                if ( reader.NodeType == System.Xml.XmlNodeType.EndElement
                    && reader.Name == XML_ROOT )
                {
                    reader.ReadEndElement();
                    reader.MoveToContent();
                    break;
                }

                else if ( reader.NodeType == System.Xml.XmlNodeType.Element )
                {
                    if ( reader.Name == XML_NAME )
                    {
                        _name = reader.ReadElementString();
                        reader.MoveToContent();
                    }
                    else if ( reader.Name == XML_DESC )
                    {
                        _descr = reader.ReadElementString();
                        reader.MoveToContent();
                    }
                    else if ( reader.Name == XML_ASSIGNACTIVATE )
                    {
                        // AssignActivate is read as hex text and stays 0 when absent.
                        _assignActivate = XmlUtil.ReadHexIntValue( reader.ReadElementString() );
                        reader.MoveToContent();
                    }
                    else if ( reader.Name == XML_CYCLETIMESYNC0 )
                    {
                        // Sync0 timings use FactoredValueEx, which also carries the Input flag;
                        // Sync1 timings use the plain FactoredValue.
                        _cycleTimeSync0 = new FactoredValueEx( XML_CYCLETIMESYNC0, reader );
                    }
                    else if ( reader.Name == XML_SHIFTTIMESYNC0 )
                    {
                        _shiftTimeSync0 = new FactoredValueEx( XML_SHIFTTIMESYNC0, reader );
                    }
                    else if ( reader.Name == XML_CYCLETIMESYNC1 )
                    {
                        _cycleTimeSync1 = new FactoredValue( XML_CYCLETIMESYNC1, reader );
                    }
                    else if ( reader.Name == XML_SHIFTTIMESYNC1 )
                    {
                        _shiftTimeSync1 = new FactoredValue( XML_SHIFTTIMESYNC1, reader );
                    }
                    // sm
                    else if ( reader.Name == XML_SM_SHORT )
                    {
                        // Sm elements accumulate in document order; every other child keeps only
                        // its last occurrence.
                        _sms.Add( new SyncManagerReference( reader ) );
                    }
                    // VendorSpecific
                    else if ( reader.Name == XML_VENDORSPECIFIC )
                    {
                        // Kept as raw inner XML and not interpreted.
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
        internal const string XML_ROOT = "OpMode";
        private const string XML_NAME = "Name";
        private const string XML_DESC = "Desc";
        private const string XML_ASSIGNACTIVATE = "AssignActivate";
        private const string XML_CYCLETIMESYNC0 = "CycleTimeSync0";
        private const string XML_SHIFTTIMESYNC0 = "ShiftTimeSync0";
        private const string XML_CYCLETIMESYNC1 = "CycleTimeSync1";
        private const string XML_SHIFTTIMESYNC1 = "ShiftTimeSync1";
        private const string XML_SM_SHORT = "Sm";
        private const string XML_VENDORSPECIFIC = "VendorSpecific";

        private string _vendorSpecific;
        private string _name;
        private string _descr;
        private int _assignActivate;
        /// <summary>
        /// Timing fields stay null when their element is absent, so callers must check before use.
        /// </summary>
        private FactoredValueEx _cycleTimeSync0;
        private FactoredValueEx _shiftTimeSync0;
        private FactoredValue _cycleTimeSync1;
        private FactoredValue _shiftTimeSync1;
        private SyncManagerRefCollection _sms = new SyncManagerRefCollection();

        #region Properties
        /// <summary>
        /// Gets the vendor specific.
        /// </summary>
        public string VendorSpecific { get { return _vendorSpecific; } }
        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get { return _name; } }
        /// <summary>
        /// Gets the descr.
        /// </summary>
        public string Descr { get { return _descr; } }
        /// <summary>
        /// Gets the assign activate.
        /// </summary>
        public int AssignActivate { get { return _assignActivate; } }
        /// <summary>
        /// Gets the cycle time sync0.
        /// </summary>
        public FactoredValueEx CycleTimeSync0 { get { return _cycleTimeSync0; } }
        /// <summary>
        /// Gets the shift time sync0.
        /// </summary>
        public FactoredValueEx ShiftTimeSync0 { get { return _shiftTimeSync0; } }
        /// <summary>
        /// Gets the cycle time sync1.
        /// </summary>
        public FactoredValue CycleTimeSync1 { get { return _cycleTimeSync1; } }
        /// <summary>
        /// Gets the shift time sync1.
        /// </summary>
        public FactoredValue ShiftTimeSync1 { get { return _shiftTimeSync1; } }
        /// <summary>
        /// Gets the sms.
        /// </summary>
        public SyncManagerRefCollection Sms { get { return _sms; } }
        #endregion Properties
    }

    /// <summary>
    /// Collection of <see cref="OpMode"/> instances.
    /// </summary>
    public class OpModeCollection : ICollection<OpMode>
    {
        #region instance members
        /// <summary>Internal list.</summary>
        private List<OpMode> _list = new List<OpMode>();
        #endregion instance member

        #region Methods
        /// <summary>
        /// Helper method to add an entry to the collection
        /// </summary>
        /// <param name="item">Instance object</param>
        public void Add(OpMode item)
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
        public bool Contains(OpMode item)
        {
            return _list.Contains(item);
        }

        /// <summary>
        /// Helper method to copy to a different destination
        /// </summary>
        public void CopyTo(OpMode[] array, int arrayIndex)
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
        public bool Remove(OpMode item)
        {
            return _list.Remove(item);
        }

        /// <summary>
        /// IEnumerator interface
        /// </summary>
        /// <returns>New enumerator object</returns>
        public IEnumerator<OpMode> GetEnumerator()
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
}
