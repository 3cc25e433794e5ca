/*
 * Parses a slave's Info element into electrical, state machine, mailbox, controller, port,
 * execution unit, feature and support settings. Sub-elements that have their own types are passed
 * to those constructors, which consume them; simple values are read inline, and enum values are
 * read by name through Enum.Parse. Unknown children are logged as warnings and skipped, and the
 * constructor returns with the reader past </Info>.
 */
namespace EtherCAT.Description;

using System;
using System.Xml;
using System.Collections.Generic;

using TwinCAT.Utilities.Xml;

public class EcSlaveInfo
{
	internal const String XML_ROOT = "Info";
	const String XML_ELECTRICAL = "Electrical";
	const String XML_EBUSCURRENT = "EBusCurrent";
	const String XML_VENDORSPECIFIC = "VendorSpecific";
	const String XML_BACKUPPARAMETERSUPPORT = "BackupParameterSupport";
	const String XML_ERRORHANDLINGSUPPORT = "ErrorHandlingSupport";
	const String XML_STATIONALIASSUPPORTED = "StationAliasSupported";

	int _eBusCurrent;
	StateMachine _stateMachine;
	MailboxTimeout _mailbox;
	EtherCATController _etherCATController;
	String _vendorSpecific;
	/// <summary>
	/// Nullable, so a missing element reads as null, which is distinct from every enum value.
	/// </summary>
	BackupParameterSupport? _backupParameterSupport;
	StationAliasSupport? _stationAliasSupported;
	PortCollection _ports = new PortCollection();
	ExecutionUnitCollection _executionUnits = new ExecutionUnitCollection();

	/// <summary>
	/// Each ErrorHandlingSupport element appends one value, so repeats are kept in document order.
	/// </summary>
	List<ErrorHandlingSupport> _errorHandlingSupport = new List<ErrorHandlingSupport>(0);

	DeviceFeatureCollection _deviceFeatures = new DeviceFeatureCollection();

	public EcSlaveInfo(XmlReader reader)
	{
		if(reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
			throw new XmlException();
		bool isEmpty = reader.IsEmptyElement;

		reader.ReadStartElement();
		reader.MoveToContent();
		if(isEmpty)
			return;
		
		for(;;) 
		{
			if(reader.EOF)
				throw new XmlException();

			if(reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_ROOT) 
			{
				reader.ReadEndElement();
				reader.MoveToContent();
				return;
			}

			if(reader.NodeType == XmlNodeType.Element) 
			{
				if(reader.Name == XML_ELECTRICAL) 
				{
					// Electrical must hold EBusCurrent as its only child element.
					// ReadElementString(name) throws XmlException if the next element has another
					// name, and ReadEndElement throws unless </Electrical> follows. int.Parse then
					// throws FormatException on non-integer text.
					reader.ReadStartElement();
					String v = reader.ReadElementString(XML_EBUSCURRENT);
					_eBusCurrent = int.Parse(v);
					reader.ReadEndElement();
					reader.MoveToContent();
				}
				else if(reader.Name == "StateMachine") 
				{
					_stateMachine = new StateMachine(reader);
				}
				else if(reader.Name == "Mailbox") 
				{
					_mailbox = new MailboxTimeout(reader);
				}
				else if(reader.Name == "EtherCATController") 
				{
					_etherCATController = new EtherCATController(reader);
				}
				else if(reader.Name == "Port") 
				{
					_ports.Add(new Port(reader));
				}
				else if(reader.Name == "ExecutionUnit") 
				{
					_executionUnits.Add(new ExecutionUnit(reader));
				}
				else if(reader.Name == XML_VENDORSPECIFIC) 
				{
					// ReadInnerXml returns the element's children as a markup string and moves
					// past its end tag, so the vendor content is kept unparsed.
					_vendorSpecific = reader.ReadInnerXml();
					reader.MoveToContent();
				}
				else if(reader.Name == XML_BACKUPPARAMETERSUPPORT) 
				{
					// Enum.Parse is case-sensitive here and throws ArgumentException for a name
					// the enum does not define; numeric text is also accepted.
					_backupParameterSupport = (BackupParameterSupport)Enum.Parse(typeof(BackupParameterSupport), reader.ReadElementString());
					reader.MoveToContent();
				}
				else if(reader.Name == XML_ERRORHANDLINGSUPPORT) 
				{
					_errorHandlingSupport.Add((ErrorHandlingSupport)Enum.Parse(typeof(ErrorHandlingSupport), reader.ReadElementString()));
					reader.MoveToContent();
				}
				else if(reader.Name == XML_STATIONALIASSUPPORTED) 
				{
					_stationAliasSupported = (StationAliasSupport)Enum.Parse(typeof(StationAliasSupport), reader.ReadElementString());
					reader.MoveToContent();
				}
				else if(reader.Name == "DeviceFeature") 
				{
					_deviceFeatures.Add(new DeviceFeature(reader));
				}
				else 
				{
					// Unknown tags are logged rather than rejected, so an unexpected element does
					// not stop the parse.
					Module.Trace.TraceWarning("Description.EcSlaveInfo XML Tag ignored!: <{0}>", reader.Name);
					reader.Skip();
					reader.MoveToContent();
				}
			}
			else 
			{
				// Non-element nodes are stepped over, and the next iteration's checks handle
				// whatever node follows.
				reader.Read();
			}
		}
	}

	public int EBusCurrent
	{
		get
		{
			return _eBusCurrent;
		}
	}

	public StateMachine StateMachine
	{
		get
		{
			return _stateMachine;
		}
	}

	public MailboxTimeout Mailbox
	{
		get
		{
			return _mailbox;
		}
	}

	public EtherCATController EtherCATController
	{
		get
		{
			return _etherCATController;
		}
	}

	public PortCollection Ports
	{
		get
		{
			return _ports;
		}
	}

	public ExecutionUnitCollection ExecutionUnits
	{
		get
		{
			return _executionUnits;
		}
	}

	public String VendorSpecificXml
	{
		get
		{
			return _vendorSpecific;
		}
	}

	public BackupParameterSupport? BackupParameterSupport
	{
		get
		{
			return _backupParameterSupport;
		}
	}

	public IEnumerable<ErrorHandlingSupport> ErrorHandlingSupport
	{
		get
		{
			return _errorHandlingSupport;
		}
	}

	public StationAliasSupport? StationAliasSupported
	{
		get
		{
			return _stationAliasSupported;
		}
	}

	public DeviceFeatureCollection DeviceFeatures
	{
		get
		{
			return _deviceFeatures;
		}
	}
}
