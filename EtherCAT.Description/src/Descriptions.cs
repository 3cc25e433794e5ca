/*
 * Reads the Descriptions element, handing its Groups, Devices and Modules children to the
 * collection constructors along with the owning EcDescription, and exposes the three results. Each
 * collection starts empty, so a section missing from the XML still yields an empty collection
 * rather than null.
 */
namespace EtherCAT.Description;

using System;
using System.Xml;

public class Descriptions
{
	internal const String XML_ROOT = "Descriptions";
	GroupCollection _groups = new GroupCollection();
	SlaveDeviceCollection _devices = new SlaveDeviceCollection();
	ModuleCollection _modules = new ModuleCollection();

	public Descriptions(XmlReader reader, EcDescription document)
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
				if(reader.Name == "Groups") 
				{
					// A repeated section replaces the earlier collection instead of merging with
					// it; each collection constructor consumes its whole element.
					_groups = new GroupCollection(reader, document);
				}
				else if(reader.Name == "Devices") 
				{
					_devices = new SlaveDeviceCollection(reader, document);
				}
				else if(reader.Name == "Modules") 
				{
					_modules = new ModuleCollection(reader, document);
				}
				else 
				{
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

	public GroupCollection Groups
	{
		get
		{
			return _groups;
		}
	}

	public SlaveDeviceCollection Devices
	{
		get
		{
			return _devices;
		}
	}

	public ModuleCollection Modules
	{
		get
		{
			return _modules;
		}
	}
}
