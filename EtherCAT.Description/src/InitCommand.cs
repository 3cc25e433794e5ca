namespace EtherCAT.Description
{
    using System;
    using System.Xml;
    using TwinCAT.Utilities.Xml;    

    //
    // Initialization commands
    //

    /// <summary>
    /// Initialization command.
    /// </summary>
    public class InitCommand : MailboxObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InitCommand"/> class.
        /// </summary>
        protected InitCommand()
        {            
        }

        /// <summary>
        /// Internal so a parent parser can recognise an InitCmd element before building one.
        /// </summary>
        internal const string XML_ROOT = "InitCmd";
        private const string XML_TRANSITION = "Transition";

        /// <summary>Transition.</summary>
        protected TransitionCollection _transitions = new TransitionCollection();
        /// <summary>
        /// Initializes a new instance of the <see cref="InitCommand"/> class.
        /// </summary>
        /// <param name="reader">The reader.</param>
        internal InitCommand( System.Xml.XmlReader reader )
        {
            // Subclass constructors call the parameterless base constructor and then deserialize
            // themselves, so their overrides run after their own fields are initialised.
            deserialize( reader );
        }
        /// <summary>Deserializes the specified reader.</summary>
        /// <param name="reader">The reader.</param>
        protected void deserialize( System.Xml.XmlReader reader )
        {
            // The reader must be positioned on an InitCmd start element; anything else throws
            // before any state is read.
            if ( reader.NodeType != System.Xml.XmlNodeType.Element
                || reader.Name != XML_ROOT )
            {
                throw new System.Xml.XmlException();
            }

            // attributes
            for ( int i = 0; i < reader.AttributeCount; i++ )
            {
                reader.MoveToAttribute( i );
                deserializeAttribute( reader.Name, reader.Value );
            }

            // head
            reader.ReadStartElement();
            reader.MoveToContent();

            // elements
            while ( true )
            {
                // Reaching end of input before the closing InitCmd tag means a truncated document,
                // so parsing fails instead of looping.
                if ( reader.EOF )
                {
                    throw new System.Xml.XmlException();
                }

                // tail
                if ( reader.NodeType == System.Xml.XmlNodeType.EndElement
                    && reader.Name == XML_ROOT )
                {
                    // Consumes the closing tag so the caller resumes on the following sibling.
                    reader.ReadEndElement();
                    reader.MoveToContent();
                    break;
                }

                else if ( reader.NodeType == System.Xml.XmlNodeType.Element )
                {
                    // elements
                    if ( false == deserializeElement( reader ) )
                    {
                        // Unknown elements are skipped whole, including children, so extensions in
                        // the file do not break parsing.
                        reader.Skip();
                        reader.MoveToContent();
                    }
                }
                else
                {
                    // Text and other non-element nodes between children are stepped over one at a
                    // time.
                    reader.Read();
                    reader.MoveToContent();
                }
            }
        }

        #region Properties
        /// <summary>
        /// Gets the transitions.
        /// </summary>
        public TransitionCollection Transitions { get { return _transitions; } }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Deserializes the element.
        /// </summary>
        /// <param name="reader">The reader.</param>
        protected override bool deserializeElement( System.Xml.XmlReader reader )
        {
            bool bSuccessor = false;
            if ( reader.NodeType == System.Xml.XmlNodeType.Element
                && reader.Name == XML_TRANSITION )
            {
                // Each Transition element adds one entry; the order of the collection follows the
                // document.
                string sTransition = reader.ReadElementString();
                // use enumeration and conversion to list type
                Transition TransitionValue = (Transition)Enum.Parse( typeof( Transition ), sTransition );
                _transitions.Add( TransitionValue );
                bSuccessor = true;
                reader.MoveToContent();
            }
            else
            {
                // Unrecognised names fall through to MailboxObject so Data and Comment are still
                // handled.
                bSuccessor = base.deserializeElement( reader );
            }
            return bSuccessor;
        }
        /// <summary>
        /// Deserializes the attribute.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        protected virtual bool deserializeAttribute( string name, string value )
        {
            // The base class recognises no attributes; subclasses chain to it from their default
            // case.
            return false;
        }
        #endregion Methods
    }

    /// <summary>
    /// EoE init command.
    /// </summary>
    public class EoEInitCommand : InitCommand
    {
        internal EoEInitCommand( System.Xml.XmlReader reader )
        {
            // The base constructor has already run, so the subclass overrides are in effect during
            // this call.
            deserialize( reader );
        }

        private const string XML_TYPE = "Type";
        private const string XML_IP_ATTRIBUTE = "IP";
        private const string XML_MAC_ATTRIBUTE = "MAC";
        private const string XML_TIMESTAMP_ATTRIBUTE = "TimeStamp";

        private string _type;
        private bool _ip;
        private bool _mac;
        private bool _timeStamp;

        #region Properties
        /// <summary>
        /// Gets the type.
        /// </summary>
        public string Type { get { return _type; } }
        /// <summary>
        /// Gets a value indicating whether IP.
        /// </summary>
        /// <value><c>true</c> if IP; otherwise, <c>false</c>.</value>
        public bool IP { get { return _ip; } }
        /// <summary>
        /// Gets a value indicating whether Mac.
        /// </summary>
        /// <value><c>true</c> if Mac; otherwise, <c>false</c>.</value>
        public bool Mac
        {
            get { return _mac; }
        }
        /// <summary>
        /// Gets a value indicating whether the time stamp should be preserved.
        /// </summary>
        public bool TimeStamp { get { return _timeStamp; } }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Deserializes the element.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>Successfull</returns>
        protected override bool deserializeElement( System.Xml.XmlReader reader )
        {
            bool bSuccessor = false;
            if ( reader.NodeType == System.Xml.XmlNodeType.Element
                && reader.Name == XML_TYPE )
            {
                // Type is kept as raw text without validation.
                _type = reader.ReadElementString();
                bSuccessor = true;
                reader.MoveToContent();
            }
            else
            {
                bSuccessor = base.deserializeElement( reader );
            }
            return bSuccessor;
        }
        /// <summary>
        /// Deserializes the attribute.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <returns>Successfull </returns>
        protected override bool deserializeAttribute( string name, string value )
        {
            bool bSuccessor = false;
            switch ( name )
            {
            case XML_IP_ATTRIBUTE:
                // IP, MAC and TimeStamp stay false when the attribute is absent.
                _ip = XmlUtil.ReadBoolean( value );
                bSuccessor = true;
                break;
            case XML_MAC_ATTRIBUTE:
                _mac = XmlUtil.ReadBoolean( value );
                bSuccessor = true;
                break;
            case XML_TIMESTAMP_ATTRIBUTE:
                _timeStamp = XmlUtil.ReadBoolean( value );
                bSuccessor = true;
                break;
            default:
                // Unknown attributes are passed up and end up ignored.
                bSuccessor = base.deserializeAttribute( name, value );
                break;
            }

            return bSuccessor;
        }
        #endregion Methods
    }

    /// <summary>
    /// CANopen over EtherCAT init command.
    /// </summary>
    public class CoEInitCommand : InitCommand
    {
        internal CoEInitCommand( System.Xml.XmlReader reader )
        {
            // Parsed here rather than in the base constructor so the CoE overrides handle Index,
            // SubIndex and the flags.
            deserialize( reader );
        }
        private const string XML_INDEX = "Index";
        private const string XML_SUBINDEX = "SubIndex";
        private const string XML_FIXED_ATTRIBUTE = "Fixed";
        private const string XML_COMPLETEACCESS_ATTRIBUTE = "CompleteAccess";
        private const string XML_OVERWRITTENBYMODULE_ATTRIBUTE = "OverwrittenByModule";

        private bool _fixed;
        private bool _completeAccess;
        private bool _overwrittenByModule;
        private int _index;
        private int _subIndex;

        #region Properties
        /// <summary>
        /// Gets a value indicating whether fixed.
        /// </summary>
        /// <value><c>true</c> if fixed; otherwise, <c>false</c>.</value>
        public bool Fixed { get { return _fixed; } }
        /// <summary>
        /// Gets a value indicating whether complete access.
        /// </summary>
        /// <value><c>true</c> if complete access; otherwise, <c>false</c>.</value>
        public bool CompleteAccess { get { return _completeAccess; } }
        /// <summary>
        /// Gets a value indicating whether overwritten by module.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if overwritten by module; otherwise, <c>false</c>.
        /// </value>
        public bool OverwrittenByModule { get { return _overwrittenByModule; } }
        /// <summary>
        /// Gets the index.
        /// </summary>
        public int Index { get { return _index; } }
        /// <summary>
        /// Gets the index of the sub.
        /// </summary>
        public int SubIndex { get { return _subIndex; } }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Deserializes the element.
        /// </summary>
        /// <param name="reader">The reader.</param>
        protected override bool deserializeElement( System.Xml.XmlReader reader )
        {
            bool bSuccessor = false;
            if ( reader.NodeType == System.Xml.XmlNodeType.Element
                && reader.Name == XML_INDEX )
            {
                // Index and SubIndex are read as hex text through XmlUtil and stay 0 when the
                // element is absent.
                _index = XmlUtil.ReadHexIntValue( reader.ReadElementString() );
                bSuccessor = true;
                reader.MoveToContent();
            }
            else if ( reader.NodeType == System.Xml.XmlNodeType.Element
                && reader.Name == XML_SUBINDEX )
            {
                _subIndex = XmlUtil.ReadHexIntValue( reader.ReadElementString() );
                bSuccessor = true;
                reader.MoveToContent();
            }
            else
            {
                bSuccessor = base.deserializeElement( reader );
            }

            return bSuccessor;
        }
        /// <summary>
        /// Deserializes the attribute.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        protected override bool deserializeAttribute( string name, string value )
        {
            bool bSuccessor = false;
            switch ( name )
            {
            // Fixed, OverwrittenByModule and CompleteAccess default to false when not present.
            case XML_FIXED_ATTRIBUTE:
                _fixed = XmlUtil.ReadBoolean( value );
                bSuccessor = true;
                break;
            case XML_OVERWRITTENBYMODULE_ATTRIBUTE:
                _overwrittenByModule = XmlUtil.ReadBoolean( value );
                bSuccessor = true;
                break;
            case XML_COMPLETEACCESS_ATTRIBUTE:
                _completeAccess = XmlUtil.ReadBoolean( value );
                bSuccessor = true;
                break;
            default:
                bSuccessor = base.deserializeAttribute( name, value );
                break;
            }

            return bSuccessor;
        }
        #endregion Methods
    }

    /// <summary>
    /// SercosIII init command.
    /// </summary>
    public class SoEInitCommand : InitCommand
    {
        internal SoEInitCommand( System.Xml.XmlReader reader )
        {
            deserialize( reader );
        }
        private const string XML_CHN_ATTRIBUTE = "Chn";
        private const string XML_IDN = "Idn";

        private int _chn;
        private int _idn;

        #region Properties
        /// <summary>
        /// Gets the CHN.
        /// </summary>
        public int Chn { get { return _chn; } }
        /// <summary>
        /// Gets the idn.
        /// </summary>
        public int Idn { get { return _idn; } }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Deserializes the element.
        /// </summary>
        /// <param name="reader">The reader.</param>
        protected override bool deserializeElement( System.Xml.XmlReader reader )
        {
            bool bSuccessor = false;
            // Idn alone is matched case-insensitively, so "IDN" or "idn" is accepted, while other
            // element names are case-sensitive.
            if ( reader.NodeType == System.Xml.XmlNodeType.Element
                && StringComparer.OrdinalIgnoreCase.Compare( reader.Name, XML_IDN ) == 0 )
            {
                _idn = XmlUtil.ReadHexIntValue( reader.ReadElementString() );
                bSuccessor = true;
                reader.MoveToContent();
            }
            else
            {
                bSuccessor = base.deserializeElement( reader );
            }
            return bSuccessor;
        }
        /// <summary>
        /// Deserializes the attribute.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        protected override bool deserializeAttribute( string name, string value )
        {
            bool bSuccessor = false;
            if ( name == XML_CHN_ATTRIBUTE )
            {
                // Chn is read as hex text and stays 0 when absent.
                _chn = XmlUtil.ReadHexIntValue( value );
                bSuccessor = true;
            }
            else
            {
                bSuccessor = base.deserializeAttribute( name, value );
            }

            return bSuccessor;
        }
        #endregion Methods
    }
}
