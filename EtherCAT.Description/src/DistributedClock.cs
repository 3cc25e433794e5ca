using System.Xml;

namespace EtherCAT.Description
{
	/// <summary>
	/// Describes the Distributed Clocks of an ethercat slave
	/// </summary>
	/// <remarks>
	/// Since EtherCAT.Description 2.6
	/// </remarks>
	public class DistributedClock
	{
		#region XML-DEFINITIONS
		/// <summary>
		/// Every element-reading constructor here follows the same pattern: attributes are read
		/// first, because ReadStartElement moves the reader past the start tag and its attributes.
		/// </summary>
		internal const string XML_ROOT = "Dc";
		private const string XML_UNKNOWNFRMW_ATTRIBUTE = "UnknownFRMW";
		private const string XML_UNKNOWN64BIT_ATTRIBUTE = "Unknown64Bit";
		private const string XML_EXTERNALREFCLOCK_ATTRIBUTE = "ExternalRefClock";
		private const string XML_VENDORSPECIFIC = "VendorSpecific";
		#endregion

		#region CONSTRUCTION
		private bool _unknownFRMW = false;
		private bool _unknown64Bit = false;
		private bool _externalRefClock = false;
		private string _vendorSpecific = null;
		private OpModeCollection _opModes = new OpModeCollection();

		internal DistributedClock(XmlReader reader)
		{
			if ((reader.NodeType != XmlNodeType.Element) || (reader.Name != XML_ROOT))
				throw new XmlException();

			// This must be captured before ReadStartElement. After that call, IsEmptyElement
			// describes the next node rather than this one.
			bool empty = reader.IsEmptyElement;
			// extract attribute values
			string ufrmw = reader.GetAttribute(XML_UNKNOWNFRMW_ATTRIBUTE);
			string u64b = reader.GetAttribute(XML_UNKNOWN64BIT_ATTRIBUTE);
			string erc = reader.GetAttribute(XML_EXTERNALREFCLOCK_ATTRIBUTE);
			// XmlConvert.ToBoolean accepts only "true", "false", "1" or "0" and throws
			// FormatException on anything else. A missing attribute leaves the default false.
			if (ufrmw != null)
				this._unknownFRMW = XmlConvert.ToBoolean(ufrmw);
			if (u64b != null)
				this._unknown64Bit = XmlConvert.ToBoolean(u64b);
			if (erc != null)
				this._externalRefClock = XmlConvert.ToBoolean(erc);
			
			reader.ReadStartElement();
			reader.MoveToContent();
			if(empty==true) return;

			// The loop ends only on this element's own end tag. Reaching end of file first throws
			// XmlException.
			while (true)
			{
				if (reader.EOF == true)
					throw new XmlException();

				if ((reader.NodeType == XmlNodeType.EndElement) && (reader.Name == XML_ROOT))
				{
					reader.ReadEndElement();
					reader.MoveToContent();
					break;
				}

				if (reader.NodeType == XmlNodeType.Element)
				{
					if (reader.Name == OpMode.XML_ROOT)
					{
						// Every OpMode element found is added, in document order.
						_opModes.Add(new OpMode(reader));
					}
					else if (reader.Name == XML_VENDORSPECIFIC)
					{
						// ReadInnerXml returns the raw child markup and moves the reader past this
						// element, so no separate Read is needed.
						_vendorSpecific = reader.ReadInnerXml();
						reader.MoveToContent();
					}
					else
					{
						// Unknown elements are skipped whole, including their subtree, so new
						// child elements in the file do not break parsing.
						reader.Skip();
						reader.MoveToContent();
					}
				}
				else
				{
					// Text, whitespace and comments between elements are stepped over one node at
					// a time.
					reader.Read();
					reader.MoveToContent();
				}
			}
		}
		#endregion

		#region PROPERTIES
		/// <summary>
		/// An FPRW command with an unknown address field is used when writing the local time to the DCs
		/// </summary>
		public bool UnknownFRMW { get { return _unknownFRMW; } }
		/// <summary>
		/// 64-bit systen time (not 32)
		/// </summary>
		public bool Unknown64Bit { get { return _unknown64Bit; } }
		/// <summary>
		/// This DC can operate as a DC reference clock using an external clock source (vendor specific)
		/// </summary>
		public bool ExternalRefClock { get { return _externalRefClock; } }
		/// <summary>
		/// Sync operation modes
		/// </summary>
		public OpModeCollection OpModes { get { return _opModes; } }
		/// <summary>
		/// Vendor specific xml
		/// </summary>
		public string VendorSpecificXml { get { return _vendorSpecific; } }
		#endregion
	}
}
