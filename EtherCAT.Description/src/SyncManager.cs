/*
 * Parses an Sm element describing one sync manager: six integer attributes read through
 * XmlUtil.ReadHexIntValue, four boolean attributes via XmlConvert.ToBoolean, and the element's
 * text as Value. An absent attribute leaves its field 0 or false. SyncManagerCollection is a list
 * wrapper that forwards every member to a private List<SyncManager> and keeps insertion order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
	public class SyncManager
	{
		internal const string XML_ROOT = "Sm";
		private const string XML_MINSIZE_ATTRIBUTE = "MinSize";
		private const string XML_MAXSIZE_ATTRIBUTE = "MaxSize";
		private const string XML_DEFAULTSIZE_ATTRIBUTE = "DefaultSize";
		private const string XML_STARTADDRESS_ATTRIBUTE = "StartAddress";
		private const string XML_CONTROLBYTE_ATTRIBUTE = "ControlByte";
		private const string XML_ENABLE_ATTRIBUTE = "Enable";
		private const string XML_ONEBYTEMODE_ATTRIBUTE = "OneByteMode";
		private const string XML_VIRTUAL_ATTRIBUTE = "Virtual";
		private const string XML_WATCHDOG_ATTRIBUTE = "Watchdog";
		private const string XML_OPONLY_ATTRIBUTE = "OpOnly";

		private int _minValue;
		private int _maxValue;
		private int _defaultSize;
		private int _startAddress;
		private int _controlByte;
		private int _enable;
		private bool _oneByteMode;
		private bool _virtual;
		private bool _watchdog;
		private bool _opOnly;
		private string _value;

		/// <summary>
		/// Needs no empty-element branch: ReadElementString returns an empty string for an empty Sm
		/// and moves past it, and otherwise consumes the end tag too.
		/// </summary>
		internal SyncManager(XmlReader reader)
		{
			if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != XML_ROOT)
				throw new System.Xml.XmlException();

			string strMinValue = reader.GetAttribute(XML_MINSIZE_ATTRIBUTE);
			string strMaxValue = reader.GetAttribute(XML_MAXSIZE_ATTRIBUTE);
			string strDefaultSize = reader.GetAttribute(XML_DEFAULTSIZE_ATTRIBUTE);
			string strStartAddress = reader.GetAttribute(XML_STARTADDRESS_ATTRIBUTE);
			string strControlByte = reader.GetAttribute(XML_CONTROLBYTE_ATTRIBUTE);
			string strEnable = reader.GetAttribute(XML_ENABLE_ATTRIBUTE);
			string strOneByteMode = reader.GetAttribute(XML_ONEBYTEMODE_ATTRIBUTE);
			string strVirtual = reader.GetAttribute(XML_VIRTUAL_ATTRIBUTE);
			string strWatchdog = reader.GetAttribute(XML_WATCHDOG_ATTRIBUTE);
			string strOpOnly = reader.GetAttribute(XML_OPONLY_ATTRIBUTE);

			if (strMinValue != null)
				_minValue = XmlUtil.ReadHexIntValue(strMinValue);
			if (strMaxValue != null)
				_maxValue = XmlUtil.ReadHexIntValue(strMaxValue);
			if (strDefaultSize != null)
				_defaultSize = XmlUtil.ReadHexIntValue(strDefaultSize);
			if (strStartAddress != null)
				_startAddress = XmlUtil.ReadHexIntValue(strStartAddress);
			if (strControlByte != null)
				_controlByte = XmlUtil.ReadHexIntValue(strControlByte);
			if (strEnable != null)
				_enable = XmlUtil.ReadHexIntValue(strEnable);
			// Boolean attributes accept true, false, 1 or 0; other text throws FormatException.
			if (strOneByteMode != null)
				_oneByteMode = XmlConvert.ToBoolean(strOneByteMode);
			if (strVirtual != null)
				_virtual = XmlConvert.ToBoolean(strVirtual);
			if (strWatchdog != null)
				_watchdog = XmlConvert.ToBoolean(strWatchdog);
			if (strOpOnly != null)
				_opOnly = XmlConvert.ToBoolean(strOpOnly);

			// Sm must hold text only; a child element makes ReadElementString throw XmlException.
			// MoveToContent then places the reader on the next content node for the caller.
			_value = reader.ReadElementString();
			reader.MoveToContent();
		}

		public int MinValue
			=> _minValue;

		public int MaxValue
			=> _maxValue;

		public int DefaultSize
			=> _defaultSize;

		public int StartAddress
			=> _startAddress;

		public int ControlByte
			=> _controlByte;

		public int Enable
			=> _enable;

		public bool OneByteMode
			=> _oneByteMode;

		public bool Virtual
			=> _virtual;

		public bool Watchdog
			=> _watchdog;

		public bool OpOnly
			=> _opOnly;

		public string Value
			=> _value;
	}

	/// <summary>
	/// SyncManager does not override Equals, so Contains and Remove match by reference: a
	/// separately parsed but identical entry is not found.
	/// </summary>
	public class SyncManagerCollection : ICollection<SyncManager>
	{
		#region ICollection<SyncManager> Members

		private readonly List<SyncManager> _list = [];

		public void Add(SyncManager item)
		{
			_list.Add(item);
		}

		public void Clear()
		{
			_list.Clear();
		}

		public bool Contains(SyncManager item) => _list.Contains(item);

		/// <summary>
		/// Throws ArgumentException when the items do not fit from arrayIndex on; for example, 3
		/// items into an array of length 4 at index 2 need slots 2 to 4, one too many.
		/// </summary>
		public void CopyTo(SyncManager[] array, int arrayIndex)
		{
			_list.CopyTo(array, arrayIndex);
		}

		public int Count
		{
			get { return _list.Count; }
		}

		public bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// Removes only the first reference-equal occurrence and reports whether one was found.
		/// </summary>
		public bool Remove(SyncManager item) => _list.Remove(item);

		#endregion ICollection<SyncManager> Members

		#region IEnumerable<SyncManager> Members

		/// <summary>
		/// The List enumerator throws InvalidOperationException if the list changes during
		/// enumeration.
		/// </summary>
		public IEnumerator<SyncManager> GetEnumerator()
			=> _list.GetEnumerator();

		#endregion IEnumerable<SyncManager> Members

		#region IEnumerable Members

		/// <summary>
		/// The non-generic path returns the same list enumerator, boxed.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator() => _list.GetEnumerator();

		#endregion IEnumerable Members
	}
}
