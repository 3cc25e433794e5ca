/*
 * Parses DeviceFeature elements into a name, a value, a description and a list of Register ranges,
 * with one collection class per type wrapping a List. Each Register reads StartAddress, Length and
 * BitMask through XmlUtil.ReadHexIntValue. DeviceFeature hands every Register child to the
 * Register constructor, which consumes it and leaves the reader on the next content node, so
 * parsing moves strictly forward through the reader.
 */
namespace EtherCAT.Description;

using System;
using System.Xml;
using System.Collections.Generic;
using TwinCAT.Utilities.Xml;

public class DeviceFeature
{
	internal const String XML_ROOT = "DeviceFeature";
	const String XML_NAME = "Name";
	const String XML_VALUE = "Value";
	const String XML_DESCRIPTION = "Description";
	String _name;
	String _value;
	String _description;

	/// <summary>
	/// Created up front so Registers is an empty collection, not null, when the feature has no
	/// Register children or is an empty element.
	/// </summary>
	RegisterCollection registers = new RegisterCollection();

	internal DeviceFeature(XmlReader reader)
	{
		if(reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
			throw new XmlException();
		// IsEmptyElement must be sampled before ReadStartElement moves off the start tag; an empty
		// <DeviceFeature/> then returns with all strings null.
		bool isEmpty = reader.IsEmptyElement;

		reader.ReadStartElement();
		reader.MoveToContent();
		if(isEmpty)
			return;

		for(;;) 
		{
			if(reader.EOF)
				throw new XmlException();

			// Only the end tag named DeviceFeature ends the loop; the end tags of children are
			// consumed by the branch that read them.
			if(reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_ROOT) 
			{
				reader.ReadEndElement();
				reader.MoveToContent();
				return;
			}

			if(reader.NodeType == XmlNodeType.Element) 
			{
				if(reader.Name == XML_NAME) 
				{
					// ReadElementString reads simple text content and leaves the reader after the
					// end tag; MoveToContent then skips whitespace so the next check sees an
					// element or end tag. A later duplicate Name, Value or Description overwrites
					// the earlier one.
					_name = reader.ReadElementString();
					reader.MoveToContent();
				}
				else if(reader.Name == XML_VALUE) 
				{
					_value = reader.ReadElementString();
					reader.MoveToContent();
				}
				else if(reader.Name == XML_DESCRIPTION) 
				{
					_description = reader.ReadElementString();
					reader.MoveToContent();
				}
				else if(reader.Name == "Register") 
				{
					// Each Register child appends one entry, so the collection keeps them in
					// document order.
					registers.Add(new Register(reader));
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

	public String Name
	{
		get
		{
			return _name;
		}
	}

	public String Value
	{
		get
		{
			return _value;
		}
	}

	public String Description
	{
		get
		{
			return _description;
		}
	}

	public RegisterCollection Registers
	{
		get
		{
			return registers;
		}
	}
}

public class DeviceFeatureCollection: ICollection<DeviceFeature>
{
	#region ICollection<DeviceFeature> Members
	List<DeviceFeature> _list = new List<DeviceFeature>();

	public void Add(DeviceFeature item)
	{
		_list.Add(item);
	}

	public void Clear()
	{
		_list.Clear();
	}

	public bool Contains(DeviceFeature item)
	{
		return _list.Contains(item);
	}

	public void CopyTo(DeviceFeature[] array, int arrayIndex)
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

	public bool Remove(DeviceFeature item)
	{
		return _list.Remove(item);
	}

	#endregion

	#region IEnumerable<DeviceFeature> Members

	public IEnumerator<DeviceFeature> GetEnumerator()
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

/// <summary>
/// A register range: start address, length and bit mask, parsed as decimal or "#x" hex integers.
/// </summary>
public class Register
{
	internal const String XML_ROOT = "Register";
	const String XML_STARTADDRESS = "StartAddress";
	const String XML_LENGTH = "Length";
	const String XML_BITMASK = "BitMask";
	int _startAddress;
	int _length;
	int _bitMask;

	/// <summary>
	/// A missing child leaves its value at 0, so a Register with no BitMask reports BitMask 0.
	/// </summary>
	internal Register(XmlReader reader)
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
			// Truncated input throws XmlException instead of spinning on the EOF state.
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
				if(reader.Name == XML_STARTADDRESS) 
				{
					// Decimal text or a hex value such as "#x0100" is accepted.
					_startAddress = XmlUtil.ReadHexIntValue(reader.ReadElementString());
					reader.MoveToContent();
				}
				else if(reader.Name == XML_LENGTH) 
				{
					_length = XmlUtil.ReadHexIntValue(reader.ReadElementString());
					reader.MoveToContent();
				}
				else if(reader.Name == XML_BITMASK) 
				{
					_bitMask = XmlUtil.ReadHexIntValue(reader.ReadElementString());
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

	public int StartAddress 
	{
		get 
		{
			return _startAddress;
		}
	}

	public int Length
	{
		get 
		{
			return _length;
		}
	}

	public int BitMask     
	{
		get 
		{
			return _bitMask;
		}
	}
}

public class RegisterCollection: ICollection<Register>
{
    /// <summary>
    /// Registers are kept in document order; Contains and Remove use reference equality because
    /// Register does not override Equals.
    /// </summary>
    List<Register> _list = new List<Register>();

    /// <summary>
    /// Internal, so only this assembly creates register lists; outside code gets them through
    /// DeviceFeature.Registers.
    /// </summary>
    internal RegisterCollection()
    {
    }

	#region ICollection<Register> Members

	public void Add(Register item)
	{
        _list.Add(item);
	}

	public void Clear()
	{
		_list.Clear();
	}

	public bool Contains(Register item)
	{
		return _list.Contains(item);
	}

	public void CopyTo(Register[] array, int arrayIndex)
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

	public bool Remove(Register item)
	{
        return _list.Remove(item);
	}

	#endregion

	#region IEnumerable<Register> Members

	public IEnumerator<Register> GetEnumerator()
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
