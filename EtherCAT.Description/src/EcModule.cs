using System;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

using TwinCAT.Ads;
using TwinCAT.Utilities;
using TwinCAT.Utilities.DataTypes;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
	/// <summary>
	/// Provides detailed information about a potential module that is used by modules
	/// and fieldbus terminals such as the series EK1xxx, ...
	/// </summary>
	public class EcModule
	{
		#region XML-DEFINITIONS
		internal const string XML_ROOT = "Module";
		private const string XML_CRC32_ATTRIBUTE = "Crc32";
		private const string XML_TYPE = "Type";
		private const string XML_NAME = "Name";
		private const string XML_RXPDO = "RxPdo";
		private const string XML_TXPDO = "TxPdo";
		private const string XML_SAFETYPARAMAPPING = "SafetyParaMapping";
		private const string XML_DCOPMODENAME = "DcOpModeName";
		private const string XML_VENDORSPECIFIC = "VendorSpecific";
		#endregion

		#region CONSTRUCTION
		private Namespace _namespace = null; 
		private string _crc32 = null;
		private ModuleType _type = null;
		private Label _name = null;
		private PdoCollection _rxPdo = new PdoCollection();
		private PdoCollection _txPdo = new PdoCollection();
		private PdoCollection _safetyParaMapping = new PdoCollection();
		private ModuleMailbox _mailbox = null;
		private EcProfile _profile = null;
		private string _dcOpModeName = null;
		private string _vendorSpecific = null;
		private EcDescription _document = null;
		private EcVendor _vendor;

		internal EcModule(XmlReader reader, EcDescription document)
		{
			if ((reader.NodeType != XmlNodeType.Element) || (reader.Name != XML_ROOT))
				throw new XmlException();

			this._document = document;
			this._vendor = document.Vendor;

			// Captured before ReadStartElement, which moves the reader past the start tag.
			bool empty = reader.IsEmptyElement;
			string crc = reader.GetAttribute(XML_CRC32_ATTRIBUTE);
			if (crc != null)
				_crc32 = crc;

			reader.ReadStartElement();
			reader.MoveToContent();
			if(empty==true) return;

			while (true)
			{
				if(reader.EOF == true)
					throw new XmlException();

				if((reader.NodeType == XmlNodeType.EndElement) && (reader.Name == XML_ROOT))
				{
					reader.ReadEndElement();
					reader.MoveToContent();
					break;
				}

				if(reader.NodeType == XmlNodeType.Element)
				{
					if(reader.Name == XML_TYPE)
						this._type = new ModuleType(reader);
					else if(reader.Name == XML_NAME)
						this._name = new Label(XML_NAME, reader);
					else if(reader.Name == XML_RXPDO)
						this._rxPdo.Add(new Pdo(XML_RXPDO, reader));
					else if(reader.Name == XML_TXPDO)
						this._txPdo.Add(new Pdo(XML_TXPDO, reader));
					else if(reader.Name == XML_SAFETYPARAMAPPING)
						this._safetyParaMapping.Add(new Pdo(XML_SAFETYPARAMAPPING, reader));
					else if(reader.Name == ModuleMailbox.XML_ROOT)
						this._mailbox = new ModuleMailbox(reader);
					else if(reader.Name == EcProfile.XML_ROOT)
					{
						// This needs Name to precede the profile element, because the namespace is
						// named after the module's fallback name text. If Name has not been read
						// yet, _name is null here.
						_namespace = new Namespace(AmsAddress.Empty, _name.FallbackText);
						// The module's namespace is registered with the shared manager before the
						// profile is parsed into it.
						document.NamespaceManager.AddLibraryNameSpace(_namespace);
						this._profile = new EcProfile(document.NamespaceManager, _namespace, reader);
					}
					else if (reader.Name == XML_DCOPMODENAME)
					{
						this._dcOpModeName = reader.ReadElementString();
						reader.MoveToContent();
					}
					else if (reader.Name == XML_VENDORSPECIFIC)
					{
						// ReadInnerXml returns the raw child markup and moves the reader past this
						// element.
						this._vendorSpecific = reader.ReadInnerXml();
						reader.MoveToContent();
					}	
					else
					{
						// Unknown elements are skipped with their whole subtree.
						reader.Skip();
						reader.MoveToContent();
					}
				}
				else
				{
					// Steps over text, whitespace and comments between child elements.
					reader.Read();
					reader.MoveToContent();
				}
			}
		}
		#endregion

		#region PROPERTIES
		/// <summary>
		/// Gets the namespace where this module is instantiated in the <see cref="TwinCAT.Utilities.DataTypes.NamespaceManager"/>
		/// </summary>
		public Namespace Namespace { get { return _namespace;} }

		/// <summary>
		/// Gets the checksum of the module
		/// </summary>
		public string Crc32 { get { return _crc32;} }

		/// <summary>
		/// Gets the description of the terminal
		/// </summary>
		public ModuleType? Type { get { return _type;} }
		
		/// <summary>
		/// Gets the description of the device as defined in the xml document
		/// </summary>
		public Label Name { get { return _name; } }

		/// <summary>
		/// Gets the collection of RxPDOs defined by the module
		/// </summary>
		public PdoCollection RxPdo { get { return _rxPdo; } }

		/// <summary>
		/// Gets the collection of TxPDOs defined by the module
		/// </summary>
		public PdoCollection TxPdo { get { return _txPdo; } }
		
		/// <summary>
		/// Gets the collection of safety parameter mapping PDOs defined by the module
		/// </summary>
		public PdoCollection SafetyParaMapping { get { return _safetyParaMapping; } }

		/// <summary>
		/// Gets the mailbox definition of the module
		/// </summary>
		public ModuleMailbox? Mailbox { get { return _mailbox; }}

		/// <summary>
		/// Gets the profile constants for the device
		/// </summary>
		public EcProfile? Profile { get { return _profile; }	}

		/// <summary>
		/// Gets the name of the DC operation mode
		/// </summary>
		public string? DcOpModeName { get { return _dcOpModeName; } }

		/// <summary>
		/// Gets the vendorspecific xml section
		/// </summary>
		public string? VendorSpecificXml { get { return _vendorSpecific; }	}

		/// <summary>
		/// Gets the document the description is contained by
		/// </summary>
		public EcDescription Document { get { return _document; } }

		/// <summary>
		/// Gets the vendor of the slave
		/// </summary>
		public EcVendor? Vendor { get { return _vendor; } }
		#endregion

		#region INTERNAL-AUXILIARIES
		/// <summary>
		/// Lets the vendor be replaced after construction, because the constructor only copies
		/// document.Vendor as it was at that moment.
		/// </summary>
		internal void SetVendor(EcVendor? vendor)
		{
			_vendor = vendor;
		}
		#endregion

		#region OVERRIDES
		/// <summary>
		/// Gets a string representation of this instance (the module name).
		/// </summary>
		[DebuggerStepThrough]
		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "{0} (ModuleType:{1}, Vendor:{2})", this.Name?.ToString(), Type?.ToString(), Vendor?.ToString());
		}
				#endregion
	}
}
