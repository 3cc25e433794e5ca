/*
 * Reads an ESC element into four integer register values and one raw XML string. Its children are
 * walked in the loop shared by the other parsers in this namespace: each known child is consumed
 * and converted, unknown elements are skipped, and other nodes are stepped over. Register texts
 * are converted by XmlUtil.ReadHexIntValue, while VendorSpecific keeps its inner markup unparsed.
 * Any child that is absent leaves its field at 0 or null.
 */
using System.Xml;
using System.Xml.XPath;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
    public class EscConfiguration
    {
        internal const string XML_ROOT = "ESC";
        private const string XML_REG0108 = "Reg0108";
        private const string XML_REG0400 = "Reg0400";
        private const string XML_REG0410 = "Reg0410";
        private const string XML_REG0420 = "Reg0420";
        private const string XML_VENDORSPECIFIC = "VendorSpecific";

        private int _reg0108;
        private int _reg0400;
        private int _reg0410;
        private int _reg0420;
        private string _vendorSpecific;

        internal EscConfiguration(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new XmlException();

            // Must be read before ReadStartElement. For <ESC/> the reader then moves past the
            // element and there is no end tag, so the method returns before the loop.
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            reader.MoveToContent();
            if (isEmpty) return;

            while (true)
            {
                // Input that ends before </ESC> throws instead of spinning the loop.
                if (reader.EOF)
                    throw new XmlException();

                if (reader.NodeType == XmlNodeType.EndElement
                  && reader.Name == XML_ROOT)
                {
                    // Consumes </ESC> and moves to the next content node, so the caller resumes at
                    // the sibling that follows.
                    reader.ReadEndElement();
                    reader.MoveToContent();
                    return;
                }
                else if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == XML_REG0108)
                    {
                        // ReadElementString consumes the whole element, so only MoveToContent is
                        // needed before the next test. A repeated Reg0108 element overwrites the
                        // earlier value.
                        _reg0108 = XmlUtil.ReadHexIntValue(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_REG0400)
                    {
                        _reg0400 = XmlUtil.ReadHexIntValue(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_REG0410)
                    {
                        _reg0410 = XmlUtil.ReadHexIntValue(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_REG0420)
                    {
                        _reg0420 = XmlUtil.ReadHexIntValue(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_VENDORSPECIFIC)
                    {
                        // ReadInnerXml returns the children's markup as a string and moves past
                        // the end tag, so any nested elements are kept verbatim.
                        _vendorSpecific = reader.ReadInnerXml();
                        reader.MoveToContent();
                    }
                    else
                    {
                        // Skip moves past the unknown element together with all of its children.
                        reader.Skip();
                        reader.MoveToContent();
                    }
                }
                else
                {
                    // Text, comments and similar nodes between children are stepped over one at a
                    // time.
                    reader.Read();
                    reader.MoveToContent();
                }
            }
        }

        public int Reg0108
        {
            get { return _reg0108; }
        }

        public int Reg0400
        {
            get { return _reg0400; }
        }

        public int Reg0410
        {
            get { return _reg0410; }
        }

        public int Reg0420
        {
            get { return _reg0420; }
        }

        public string VendorSpecificXml
        {
            get { return _vendorSpecific; }
        }
    }
}
