/*
 * Parses an ExecutionUnit element into an enum type value and two integer delays, using the
 * read-until-end-tag loop shared by the other element parsers here. Unknown children are skipped,
 * and missing ones leave the enum's zero value and 0.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace EtherCAT.Description
{
    public class ExecutionUnit
    {
        internal const string XML_ROOT = "ExecutionUnit";
        private const string XML_TYPE = "Type";
        private const string XML_RXDELAY = "RxDelay";
        private const string XML_TXDELAY = "TxDelay";

        private ExecutionUnitType _type;
        private int _rxDelay;
        private int _txdelay;
  
        internal ExecutionUnit(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new XmlException();

            // The loop returns only after it consumes the matching </ExecutionUnit> end tag.
            reader.ReadStartElement();
            reader.MoveToContent();

            while (true)
            {
                // Input that ends before the end tag throws rather than looping.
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
                    if (reader.Name == XML_TYPE)
                    {
                        // Enum.Parse is case-sensitive here and accepts either a member name or a
                        // numeric string; text that matches neither throws ArgumentException.
                        _type = (ExecutionUnitType)Enum.Parse(typeof(ExecutionUnitType), reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_RXDELAY)
                    {
                            // XmlConvert.ToInt32 throws FormatException for non-numeric text and
                            // OverflowException for values outside the Int32 range.
                            _rxDelay = XmlConvert.ToInt32(reader.ReadElementString());
                            reader.MoveToContent();
                    }
                    else if (reader.Name == XML_TXDELAY)
                    {
                        _txdelay = XmlConvert.ToInt32(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else
                    {
                        // Unknown children are skipped whole, nested content included.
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

        public ExecutionUnitType Type
        {
            get { return _type; }
        }

        public int RxDelay
        {
            get { return _rxDelay; }
        }

        public int TxDelay
        {
            get { return _txdelay; }
        }
    }
}
