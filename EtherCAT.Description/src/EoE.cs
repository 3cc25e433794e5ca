/*
 * Parses an EoE element from an XmlReader into three boolean flags taken from its attributes and
 * any InitCmd children, which are appended to the inherited _initCommands list. The constructor
 * expects the reader on the start tag and leaves it on the next content node after the element.
 * Unknown child elements are skipped, and other nodes such as whitespace are stepped over.
 */
using System.Xml;
using System.Xml.XPath;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
    public class EoE : MailboxProtocol
    {
        internal const string XML_ROOT = "EoE";
        private const string XML_IP_ATTRIBUTE = "IP";
        private const string XML_MAC_ATTRIBUTE = "MAC";
        private const string XML_TIMESTAMP_ATTRIBUTE = "TimeStamp";

        private bool _ip;
        private bool _mac;
        private bool _timeStamp;

        /// <summary>
        /// Attributes are read first because ReadStartElement moves the reader past the start tag
        /// and its attributes.
        /// </summary>
        internal EoE(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new XmlException();

            // Captured while the reader is still on the start tag; for <EoE/> there is no end tag
            // for the loop below to find, so the method returns early.
            bool isEmpty = reader.IsEmptyElement;

            string ipStr = reader.GetAttribute(XML_IP_ATTRIBUTE);
            string macStr = reader.GetAttribute(XML_MAC_ATTRIBUTE);
            string timeStampStr = reader.GetAttribute(XML_TIMESTAMP_ATTRIBUTE);

            // A missing attribute leaves the flag false; XmlConvert.ToBoolean accepts only true,
            // false, 1 or 0 and throws FormatException for anything else.
            if (ipStr != null)
                _ip = XmlConvert.ToBoolean(ipStr);

            if (macStr != null)
                _mac = XmlConvert.ToBoolean(macStr);

            if (timeStampStr != null)
                _timeStamp = XmlConvert.ToBoolean(timeStampStr);

            reader.ReadStartElement();
            reader.MoveToContent();

            if (isEmpty) return;

            while (true)
            {
                // Input that ends before </EoE> fails here rather than looping forever.
                if (reader.EOF)
                    throw new XmlException();

                if (reader.NodeType == XmlNodeType.EndElement
                  && reader.Name == XML_ROOT)
                {
                    reader.ReadEndElement();
                    reader.MoveToContent();
                    return;
                }
                else if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "InitCmd")
                    {
                        // The loop depends on the EoEInitCommand constructor consuming the whole
                        // InitCmd element, since nothing else advances the reader in this branch.
                        _initCommands.Add(new EoEInitCommand(reader));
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

        public bool IP
        {
            get { return _ip; }
        }

        public bool Mac
        {
            get { return _mac; }
        }

        public bool TimeStamp
        {
            get { return _timeStamp; }
        }

    }
}
