/*
 * Builds an Fmmu description from one element. Three optional attributes give a boolean and two
 * integers, and the element's text becomes its name. The constructor expects the reader on the
 * start tag and leaves it on the next content node after the element.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
    public class Fmmu
    {
        internal const string XML_ROOT = "Fmmu";
        private const string XML_OPONLY_ATTRIBUTE = "OpOnly";
        private const string XML_SM_ATTRIBUTE = "Sm";
        private const string XML_SU_ATTRIBUTE = "Su";

        private string _name;
        private bool _opOnly;
        private int _sm;
        private int _su;
  
        internal Fmmu(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new XmlException();

            // Attributes must be fetched before ReadElementString, because that call moves the
            // reader past the element.
            string opOnlyStr = reader.GetAttribute(XML_OPONLY_ATTRIBUTE);
            string smStr = reader.GetAttribute(XML_SM_ATTRIBUTE);
            string suStr = reader.GetAttribute(XML_SU_ATTRIBUTE);

            // A missing attribute leaves the default, false or 0; malformed text makes XmlConvert
            // throw FormatException.
            if (opOnlyStr != null)
                _opOnly = XmlConvert.ToBoolean(opOnlyStr);

            if (smStr != null)
                _sm = XmlConvert.ToInt32(smStr);

            if (suStr != null)
                _su = XmlConvert.ToInt32(suStr);

            // ReadElementString throws XmlException if the element has child elements, and it
            // returns an empty string for <Fmmu/>.
            _name = reader.ReadElementString();
            reader.MoveToContent();
        }

        public String Name
        {
            get { return _name; }
        }

        public bool OpOnly
        {
            get { return _opOnly; }
        }

        public int Sm
        {
            get { return _sm; }
        }

        public int Su
        {
            get { return _su; }
        }
    }
}
