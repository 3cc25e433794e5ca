/*
 * Builds a read-only record from one ModulePdoGroup element: three optional integer attributes and
 * an optional text name, leaving the reader on the next content node after the element.
 */
using System.Xml;

namespace EtherCAT.Description
{
	public class ModulePdoGroup
	{
		internal const string XML_ROOT = "ModulePdoGroup";
		private const string XML_ALIGNMENT_ATTRIBUTE = "Alignment";
		private const string XML_RXPDO_ATTRIBUTE = "RxPdo";
		private const string XML_TXPDO_ATTRIBUTE = "TxPdo";

		private int _aligment;
		private int _rxPdo;
		private int _txPdo;
		private string _name;

		internal ModulePdoGroup(XmlReader reader)
		{
			// The reader must sit on the ModulePdoGroup start tag, else XmlException is thrown.
			if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != XML_ROOT)
				throw new XmlException();

			bool isEmpty = reader.IsEmptyElement;
			string strAlignment = reader.GetAttribute(XML_ALIGNMENT_ATTRIBUTE);
			string strRxPdo = reader.GetAttribute(XML_RXPDO_ATTRIBUTE);
			string strTxPdo = reader.GetAttribute(XML_TXPDO_ATTRIBUTE);

			// A missing attribute leaves the value 0; non-numeric text makes Int32.Parse throw.
			if (strAlignment != null)
				_aligment = System.Int32.Parse(strAlignment);
			if (strRxPdo != null)
				_rxPdo = System.Int32.Parse(strRxPdo);
			if (strTxPdo != null)
				_txPdo = System.Int32.Parse(strTxPdo);

			if (!isEmpty)
			{
				_name = reader.ReadElementString();
			}
			else
			{
				// For an empty element, Read steps past it and Name stays null.
				reader.Read();
			}
			reader.MoveToContent();
		}

		public int Alignment
			=> _aligment;

		public int RxPdo
			=> _rxPdo;

		public int TxPdo
			=> _txPdo;

		public string Name
			=> _name;
	}
}
