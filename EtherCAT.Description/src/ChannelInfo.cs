/*
 * Parses a ChannelInfo element into read-only values: a profile number, additional info text, a
 * display label and an OverwrittenByModule flag, along with the namespace object the caller passes
 * in. ChannelCollection is a thin list wrapper that holds such entries in insertion order.
 */
namespace EtherCAT.Description;

using System;
using System.Xml;
using System.Collections.Generic;

using TwinCAT.Utilities.DataTypes;
using TwinCAT.Utilities.Xml;

public class ChannelInfo
{
	internal const String XML_ROOT = "ChannelInfo";
	const String XML_CHANNELCOUNT = "ChannelCount";
	const String XML_CHANNELINFO = "ChannelInfo";
	const String XML_OVERWRITTEN_ATTRIBUTE = "OverwrittenByModule";
	const String XML_PROFILENO = "ProfileNo";
	const String XML_ADDINFO = "AddInfo";
	const String XML_DISPLAYNAME = "DisplayName";

	INamespace _ns;
	bool _overwrittenByModule;
	int _profileNo;
	String _additionalInfo;
	Label _displayName;

	#region Constructors
	/// <summary>
	/// Expects the reader on a ChannelInfo start tag and leaves it on the node after the matching
	/// end tag; unknown children are skipped, and if a child appears twice the later value wins.
	/// </summary>
	internal ChannelInfo(XmlReader reader, INamespace ns)
	{
		if(reader.NodeType != XmlNodeType.Element ||
		   reader.Name != XML_CHANNELINFO)
			throw new XmlException();

		_ns = ns;
		bool isEmpty = reader.IsEmptyElement;

		String overwritten = reader.GetAttribute(XML_OVERWRITTEN_ATTRIBUTE);
		if(overwritten != null)
			_overwrittenByModule = XmlUtil.ReadBoolean(overwritten);

		reader.ReadStartElement();
		reader.MoveToContent();
		if(isEmpty)
			return;

		for(;;) 
		{
			// Reaching end of input before </ChannelInfo> means the document is truncated, so this
			// throws instead of looping forever.
			if(reader.EOF)
				throw new XmlException();

			if(reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_CHANNELINFO) 
			{
				reader.ReadEndElement();
				reader.MoveToContent();
				return;
			}

			if(reader.NodeType == XmlNodeType.Element) 
			{
				if(reader.Name == XML_PROFILENO) 
				{
					// int.Parse throws FormatException for non-integer text; a missing ProfileNo
					// leaves 0.
					_profileNo = int.Parse(reader.ReadElementString());
					reader.MoveToContent();
				}
				else if(reader.Name == XML_ADDINFO) 
				{
					_additionalInfo = reader.ReadElementString();
					reader.MoveToContent();
				}
				else if(reader.Name == XML_DISPLAYNAME) 
				{
					// The Label constructor reads the DisplayName element itself and must move the
					// reader past it, because this branch does not advance the reader.
					_displayName = new Label(XML_DISPLAYNAME, reader);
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
	#endregion

	public INamespace Ns
	{
		get
		{
			return _ns;
		}
	}

	public bool OverwrittenByModule
	{
		get
		{
			return _overwrittenByModule;
		}
	}

	public int ProfileNo
	{
		get
		{
			return _profileNo;
		}
	}

	public String AdditionalInfo
	{
		get
		{
			return _additionalInfo;
		}
	}

	public Label DisplayName
	{
		get
		{
			return _displayName;
		}
	}
}

public class ChannelCollection: ICollection<ChannelInfo>
{
	#region ICollection<ChannelInfo> Members
	/// <summary>
	/// Contains and Remove use ChannelInfo equality, which ChannelInfo does not override, so they
	/// match by reference.
	/// </summary>
	List<ChannelInfo> _list = new List<ChannelInfo>();

	public void Add(ChannelInfo item)
	{
		_list.Add(item);
	}

	public void Clear()
	{
		_list.Clear();
	}

	public bool Contains(ChannelInfo item)
	{
		return _list.Contains(item);
	}

	public void CopyTo(ChannelInfo[] array, int arrayIndex)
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

	public bool Remove(ChannelInfo item)
	{
		return _list.Remove(item);
	}

	#endregion

	#region IEnumerable<ChannelInfo> Members

	public IEnumerator<ChannelInfo> GetEnumerator()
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
