/*
 * Parses a Mailbox element with a fixed layout, a Timeout child holding RequestTimeout then
 * ResponseTimeout as integers, and exposes both values read-only.
 */
namespace EtherCAT.Description
{
    using System.Xml;
    using TwinCAT.Utilities.Xml;    

    /// <summary>
    /// Mailbox timeouts.
    /// </summary>
    public class MailboxTimeout
    {
        /// <summary>
        /// Expects the reader on the Mailbox start tag and leaves it on the content after the
        /// closing tag.
        /// </summary>
        internal MailboxTimeout( System.Xml.XmlReader reader )
        {
            if ( reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != XML_ROOT )
            {
                throw new System.Xml.XmlException();
            }

            reader.ReadStartElement( XML_ROOT );
            reader.MoveToContent();

            // Timeout must be the first child and its two elements must come in this order, or the
            // named reads throw an XmlException.
            reader.ReadStartElement( XML_TIMEOUT );
            // Non-integer text makes XmlConvert.ToInt32 throw a FormatException.
            _requestTimeout = XmlConvert.ToInt32( reader.ReadElementString( XML_REQUESTTIMEOUT ) );
            reader.MoveToContent();
            _responseTimeout = XmlConvert.ToInt32( reader.ReadElementString( XML_RESPONSETIMEOUT ) );
            reader.ReadEndElement();

            // Any further child after Timeout makes this call throw.
            reader.ReadEndElement();
            reader.MoveToContent();
        }

        internal const string XML_ROOT = "Mailbox";
        private const string XML_TIMEOUT = "Timeout";
        private const string XML_REQUESTTIMEOUT = "RequestTimeout";
        private const string XML_RESPONSETIMEOUT = "ResponseTimeout";

        private int _requestTimeout;
        private int _responseTimeout;

        #region Properties
        /// <summary>
        /// Gets the request timeout.
        /// </summary>
        public int RequestTimeout { get { return _requestTimeout; } }
        /// <summary>
        /// Gets the response timeout.
        /// </summary>
        public int ResponseTimeout { get { return _responseTimeout; } }
        #endregion Properties
    }
}
