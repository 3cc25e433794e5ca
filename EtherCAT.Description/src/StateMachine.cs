/*
 * Parses a StateMachine element into four timeouts and four start-behaviour flags. The timeout
 * values come from the children of a Timeout element, and the flags come from attributes of a
 * Behavior element. Other children are skipped, and a field whose source is absent keeps 0 or
 * false. The reader ends on the first content node after the element.
 */
using System.Xml;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
	public class StateMachine
	{
		internal const string XML_ROOT = "StateMachine";
		private const string XML_TIMEOUT = "Timeout";
		private const string XML_PREOPTIMEOUT = "PreOpTimeout";
		private const string XML_SAFEOPOPTIMEOUT = "SafeopOpTimeout";
		private const string XML_BACKTOINITTIMEOUT = "BackToInitTimeout";
		private const string XML_BACKTOSAFEOPTIMEOUT = "BackToSafeopTimeout";
		private const string XML_BEHAVIOUR = "Behavior";
		private const string XML_STARTTOINIT = "StartToInit";
		private const string XML_STARTTOPREOP = "StartToPreop";
		private const string XML_STARTTOSAFEOP = "StartToSafeop";
		private const string XML_STARTTOSAFEOPNOSYNC = "StartToSafeopNoSync";

		private int _preopTimeout;
		private int _safeopOpTimeout;
		private int _backToInitTimeout;
		private int _backToSafeopTimeout;
		private bool _startToInit;
		private bool _startToPreop;
		private bool _startToSafeOp;
		private bool _startToSafeOpNoSync;

		internal StateMachine(System.Xml.XmlReader reader)
		{
			if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != XML_ROOT)
				throw new System.Xml.XmlException();

			bool isEmpty = reader.IsEmptyElement;

			reader.ReadStartElement();
			reader.MoveToContent();

			if (isEmpty)
				return;

			while (true)
			{
				if (reader.EOF)
					throw new System.Xml.XmlException();

				if (reader.NodeType == System.Xml.XmlNodeType.EndElement && reader.Name == XML_ROOT)
				{
					reader.ReadEndElement();
					reader.MoveToContent();
					return;
				}

				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (reader.Name == XML_TIMEOUT)
					{
						// The four timeouts are taken by position, not by name: the first child
						// becomes PreopTimeout, the second SafeopOpTimeout, the third
						// BackToInitTimeout and the fourth BackToSafeopTimeout. Timeout needs
						// exactly four text-only children, or ReadElementString or ReadEndElement
						// throws.
						reader.ReadStartElement();
						// XmlConvert.ToInt32 takes culture-invariant decimal text; for example
						// "2000" gives 2000, while "0x7D0" throws FormatException.
						_preopTimeout = System.Xml.XmlConvert.ToInt32(reader.ReadElementString());
						_safeopOpTimeout = System.Xml.XmlConvert.ToInt32(reader.ReadElementString());
						_backToInitTimeout = System.Xml.XmlConvert.ToInt32(reader.ReadElementString());
						_backToSafeopTimeout = System.Xml.XmlConvert.ToInt32(reader.ReadElementString());
						reader.ReadEndElement();
						reader.MoveToContent();
					}
					else if (reader.Name == XML_BEHAVIOUR)
					{
						// Emptiness and attributes are read before ReadStartElement moves off the
						// Behavior start tag.
						bool empty2 = reader.IsEmptyElement;
						string strStartInit = reader.GetAttribute(XML_STARTTOINIT);
						string strStartPreop = reader.GetAttribute(XML_STARTTOPREOP);
						string strStartSafeop = reader.GetAttribute(XML_STARTTOSAFEOP);
						string strStartSafeopNoSync = reader.GetAttribute(XML_STARTTOSAFEOPNOSYNC);
						reader.ReadStartElement();

						// XmlConvert.ToBoolean accepts only true, false, 1 or 0, with surrounding
						// whitespace; anything else throws FormatException.
						if (strStartInit != null)
							_startToInit = XmlConvert.ToBoolean(strStartInit);
						if (strStartPreop != null)
							_startToPreop = XmlConvert.ToBoolean(strStartPreop);
						if (strStartSafeop != null)
							_startToSafeOp = XmlConvert.ToBoolean(strStartSafeop);
						if (strStartSafeopNoSync != null)
							_startToSafeOpNoSync = XmlConvert.ToBoolean(strStartSafeopNoSync);

						// Only a non-empty Behavior has an end tag to consume; it must hold no
						// child elements, or ReadEndElement throws.
						if (!empty2)
							reader.ReadEndElement();
						reader.MoveToContent();
					}
					else
					{
						// Unknown children are skipped whole, subtree included.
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

		public int PreopTimeout
			=> _preopTimeout;

		public int SafeopOpTimeout
			=> _safeopOpTimeout;

		public int BackToInitTimeout
			=> _backToInitTimeout;

		public int BackToSafeopTimeout
			=> _backToSafeopTimeout;

		public bool StartToInit
			=> _startToInit;

		public bool StartToPreop
			=> _startToPreop;

		public bool StartToSafeOp
			=> _startToSafeOp;

		public bool StartToSafeOpNoSync
			=> _startToSafeOpNoSync;
	}
}
