/*
 * Parses an EtherCATController element from an XmlReader into three integers, each read as hex
 * text by XmlUtil.ReadHexIntValue. Only the constructor sets them, so the values are fixed once
 * read.
 */
using System.Xml;
using System.Xml.XPath;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
    /// <summary>
    /// Holds DPRAM size, sync manager count and FMMU count; a missing child stays 0.
    /// </summary>
    public class EtherCATController
    {
        internal const string XML_ROOT = "EtherCATController";
        private const string XML_DPRAMSIZE = "DpramSize";
        private const string XML_SMCOUNT = "SmCount";
        private const string XML_FMMUCOUNT = "FmmuCount";

        private int _dpramSize;
        private int _smCount;
        private int _fmmuCount;

        /// <summary>
        /// Reads the element and leaves the reader on the next content node after it.
        /// </summary>
        internal EtherCATController(XmlReader reader)
        {
            // The caller must place the reader on this start tag; any other node or name throws.
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new XmlException();

            // An empty element has no end tag, so one Read consumes it.
            if (reader.IsEmptyElement)
            {
                reader.Read();
                reader.MoveToContent();
                return;
            }
            reader.ReadStartElement();
            reader.MoveToContent();

            // ReadElementString and Skip consume whole children, so the first end tag reached is
            // this element's own.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.EOF)
                    throw new XmlException();

                // Text is stepped over and unknown elements skipped; a repeated element overwrites
                // the earlier value.
                if (reader.NodeType != XmlNodeType.Element)
                    reader.Read();
                else if (reader.Name == XML_DPRAMSIZE)
                    _dpramSize = XmlUtil.ReadHexIntValue(reader.ReadElementString());
                else if (reader.Name == XML_SMCOUNT)
                    _smCount = XmlUtil.ReadHexIntValue(reader.ReadElementString());
                else if (reader.Name == XML_FMMUCOUNT)
                    _fmmuCount = XmlUtil.ReadHexIntValue(reader.ReadElementString());
                else
                    reader.Skip();
                reader.MoveToContent();
            }
            reader.ReadEndElement();
            reader.MoveToContent();
        }

        public int DpramSize
        {
            get { return _dpramSize; }
        }

        public int SmCount
        {
            get { return _smCount; }
        }

        public int FmmuCount
        {
            get { return _fmmuCount; }
        }
    }
}
