/*
 * Parses the CoE mailbox element: nine optional attributes become flags, a channel count and two
 * raw strings, and child Object and InitCmd elements are collected into CoEObject and
 * CoEInitCommand lists. CoEObject reads one Object element into an index, a subindex, and the data
 * and comment fields it inherits from MailboxObject. Every constructor follows the same pattern:
 * check the start tag, read children until the matching end tag, skip unknown elements, and return
 * with the reader past the element.
 */
namespace EtherCAT.Description;

using System;
using System.Xml;
using System.Collections.Generic;

public class CoE: MailboxProtocol
{
	internal const String XML_ROOT = "CoE";
	const String XML_SDOINFO_ATTRIBUTE = "SdoInfo";
	const String XML_PDOASSIGN_ATTRIBUTE = "PdoAssign";
	const String XML_PDOCONFIG_ATTRIBUTE = "PdoConfig";
	const String XML_PDOUPLOAD_ATTRIBUTE = "PdoUpload";
	const String XML_COMPLETEACCESS_ATTRIBUTE = "CompleteAccess";
	const String XML_EDSFILE_ATTRIBUTE = "EdsFile";
	const String XML_SEGMENTEDSDO_ATTRIBUTE = "SegmentedSdo";
	const String XML_DES402CHANNELS_ATTRIBUTE = "DS402Channels";
	const String XML_MODULEOD_ATTRIBUTE = "ModuleOD";
	bool _sdoInfo;
	bool _pdoAssign;
	bool _pdoConfig;
	bool _pdoUpload;
	bool _completeAccess;
	String _edsFile;
	int _ds402Channels;
    bool _segmentedSdo;
    String _moduleOD;
	CoEObjectCollection _objects = new CoEObjectCollection();

	internal CoE(XmlReader reader)
	{
		if(reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
			throw new XmlException();
		// Read before ReadStartElement moves off the start tag; for <CoE/> there is no end tag, so
		// the loop must not run.
		bool isEmpty = reader.IsEmptyElement;

		String sdoi = reader.GetAttribute(XML_SDOINFO_ATTRIBUTE);
		String pdoa = reader.GetAttribute(XML_PDOASSIGN_ATTRIBUTE);
		String pdoc = reader.GetAttribute(XML_PDOCONFIG_ATTRIBUTE);
		String pdou = reader.GetAttribute(XML_PDOUPLOAD_ATTRIBUTE);
		String compa = reader.GetAttribute(XML_COMPLETEACCESS_ATTRIBUTE);
		String edsFile = reader.GetAttribute(XML_EDSFILE_ATTRIBUTE);
		String sSdo = reader.GetAttribute(XML_SEGMENTEDSDO_ATTRIBUTE);
		String ds402ch = reader.GetAttribute(XML_DES402CHANNELS_ATTRIBUTE);
        String moduleOd = reader.GetAttribute(XML_MODULEOD_ATTRIBUTE);

		// A missing attribute keeps its default: false for the flags, 0 for DS402Channels and null
		// for EdsFile and ModuleOD. Present values go through XmlConvert, which throws
		// FormatException for text that is not a valid xsd boolean or integer, for example
		// DS402Channels="two".
		if(sdoi != null)
			_sdoInfo = XmlConvert.ToBoolean(sdoi);
		if(pdoa != null)
			_pdoAssign = XmlConvert.ToBoolean(pdoa);
		if(pdoc != null)
			_pdoConfig = XmlConvert.ToBoolean(pdoc);
		if(pdou != null)
			_pdoUpload = XmlConvert.ToBoolean(pdou);
		if(compa != null)
			_completeAccess = XmlConvert.ToBoolean(compa);
		if(edsFile != null)
			_edsFile = edsFile;
		if(sSdo != null)
			_segmentedSdo = XmlConvert.ToBoolean(sSdo);
		if(ds402ch != null) 
			_ds402Channels = XmlConvert.ToInt32(ds402ch);
		if(sSdo != null)
			_segmentedSdo = XmlConvert.ToBoolean(sSdo);
		if(moduleOd != null)
			_moduleOD = moduleOd;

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
				// CoEObject and CoEInitCommand each consume their whole element and leave the
				// reader on the next content node, so these branches need no extra advance.
				if(reader.Name == "Object") 
				{
					_objects.Add(new CoEObject(reader));
				}
				else if(reader.Name == "InitCmd") 
				{
					// InitCmd entries go into the list inherited from MailboxProtocol as
					// CoEInitCommand instances, not as the plain InitCommand that AoE uses.
					_initCommands.Add(new CoEInitCommand(reader));
				}
				else 
				{
					reader.Skip();
					reader.MoveToContent();
				}
			}
			else 
			{
				// Non-element content such as text is stepped over one node at a time.
				reader.Read();
				reader.MoveToContent();
			}
		}
	}

	public bool SdoInfo
	{
		get
		{
			return _sdoInfo;
		}
	}

	public bool PdoAssign
	{
		get
		{
			return _pdoAssign;
		}
	}

	public bool PdoConfig
	{
		get
		{
			return _pdoConfig;
		}
	}

	public bool PdoUpload
	{
		get
		{
			return _pdoUpload;
		}
	}

	public bool CompleteAccess
	{
		get
		{
			return _completeAccess;
		}
	}

	public String EdsFile
	{
		get
		{
			return _edsFile;
		}
	}

	public int Ds402Channels
	{
		get
		{
			return _ds402Channels;
		}
	}

	public bool SegmentedSdo
	{
		get
		{
			return _segmentedSdo;
		}
	}

	public String ModuleOD
	{
		get
		{
			return _moduleOD;
		}
	}

	public CoEObjectCollection Objects
	{
		get
		{
			return _objects;
		}
	}
}

public class CoEObject: MailboxObject
{
	internal const String XML_ROOT = "Object";
	const String XML_INDEX = "Index";
	const String XML_SUBINDEX = "SubIndex";
	const String XML_DATA = "Data";
	const String XML_COMMENT = "Comment";
	int _index;
	int _subIndex;

	/// <summary>
	/// Index, SubIndex, Data and Comment are each optional; a missing one keeps 0 or the base class
	/// default, and a repeated child overwrites the earlier value.
	/// </summary>
	internal CoEObject(XmlReader reader)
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
				if(reader.Name == XML_INDEX) 
				{
					// The Index and SubIndex text is converted by XmlUtil.ReadHexIntValue; the
					// reader is then moved to the next content node so the loop's checks see an
					// element or end tag.
					_index = TwinCAT.Utilities.Xml.XmlUtil.ReadHexIntValue(reader.ReadElementString());
					reader.MoveToContent();
				}
				else if(reader.Name == XML_SUBINDEX) 
				{
					_subIndex = TwinCAT.Utilities.Xml.XmlUtil.ReadHexIntValue(reader.ReadElementString());
					reader.MoveToContent();
				}
				else if(reader.Name == XML_DATA) 
				{
					// XmlUtil.ReadElementContentAsBinHex decodes the binary payload from the
					// element content into the inherited data field.
					data = TwinCAT.Utilities.Xml.XmlUtil.ReadElementContentAsBinHex(reader);
					reader.MoveToContent();
				}
				else if(reader.Name == XML_COMMENT) 
				{
					comment = reader.ReadElementString();
					reader.MoveToContent();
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

	public int Index
	{
		get
		{
			return _index;
		}
	}

	public int SubIndex
	{
		get
		{
			return _subIndex;
		}
	}
}

public class CoEObjectCollection: ICollection<CoEObject>
{
	#region ICollection<CoEObject> Members
	/// <summary>
	/// Backing list that keeps objects in the order their Object elements appeared.
	/// </summary>
	List<CoEObject> _list = new List<CoEObject>();

	public void Add(CoEObject item)
	{
		_list.Add(item);
	}

	public void Clear()
	{
		_list.Clear();
	}

	public bool Contains(CoEObject item)
	{
		return _list.Contains(item);
	}

	public void CopyTo(CoEObject[] array, int arrayIndex)
	{
		_list.CopyTo(array, arrayIndex);
	}

	public int Count
	{
		get 
		{
			return _list.Count;
		}
	}

	public bool IsReadOnly
	{
		get 
		{
			return true;
		}
	}

	public bool Remove(CoEObject item)
	{
		return _list.Remove(item);
	}

	#endregion

	#region IEnumerable<CoEObject> Members

	public IEnumerator<CoEObject> GetEnumerator()
	{
		return _list.GetEnumerator();
	}

	#endregion

	#region IEnumerable Members

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return _list.GetEnumerator();
	}

	#endregion
}
