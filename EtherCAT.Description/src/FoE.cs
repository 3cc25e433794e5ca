/*
 * Accepts an FoE element and discards it, keeping no data: it checks the reader position, then
 * skips the element and its children.
 */
using System.Xml;
using System.Xml.XPath;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
    public class FoE
    {
        internal const string XML_ROOT = "FoE";

        internal FoE(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new XmlException();

            reader.Skip();
            reader.MoveToContent();
        }
    }
}
