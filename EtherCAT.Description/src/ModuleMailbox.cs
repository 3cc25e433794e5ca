using System.Xml;

namespace EtherCAT.Description
{
    /// <summary>
    /// Class representing the Mailbox element within an EtherCAT Slave Information (ESI) file.
    /// </summary>
    public class ModuleMailbox
    {
        /// <summary>
        /// Constant for the xml tag of the root element.
        /// </summary>
        internal const string XML_ROOT = "Mailbox";

        /// <summary>
        /// the CoE mailbox
        /// </summary>
        private CoE? _coE;

        /// <summary>
        /// Constructs the mailbox object based on the child CoE data.
        /// </summary>
        /// <param name="reader"></param>
        internal ModuleMailbox(XmlReader reader)
        {
            // Expects the reader on the opening Mailbox element; anything else is rejected before
            // any input is consumed.
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new XmlException();

            // IsEmptyElement must be read before ReadStartElement, because afterwards the reader
            // sits on the next node and the flag no longer describes Mailbox.
            var isEmptyElement = reader.IsEmptyElement;

            reader.ReadStartElement();

            if (isEmptyElement) return;

            // start to read child elements
            while (true)
            {
                // Guards against a truncated file: without an end tag the loop would otherwise
                // spin at end of input.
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
                    if (reader.Name == CoE.XML_ROOT)
                    {
                        // The CoE constructor is expected to consume its whole element; a second
                        // CoE child replaces the first.
                        _coE = new CoE(reader);
                    }
                    else
                    {
                        // Other mailbox protocols are skipped whole, so their children never reach
                        // this loop.
                        reader.Skip();
                    }
                }
                else
                {
                    // Whitespace, comments and other non-element nodes are stepped over one at a
                    // time.
                    reader.Read();
                    reader.MoveToContent();
                }
            }
        }

        public CoE? CoE
        {
            get { return _coE; }
        }
    }
}
