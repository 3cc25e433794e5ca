/*
 * Parses the Sm element form that assigns PDOs to a sync manager: the No attribute, then SyncType,
 * CycleTime and ShiftTime children and a list of Pdo references, skipping anything else.
 * ShiftTimeValue and PdoRef each read one element and leave the reader on the next content node,
 * which the loop depends on to advance. The three collection classes forward every member to a
 * private List and keep insertion order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace EtherCAT.Description
{
	public class SyncManagerReference
	{
		/// <summary>
		/// This is the same tag as SyncManager.XML_ROOT; the constructor cannot tell the two Sm
		/// forms apart.
		/// </summary>
		internal const string XML_ROOT = "Sm";
		private const string XML_NO_ATTRIBUTE = "No";
		private const string XML_SYNCTYPE = "SyncType";
		private const string XML_CYCLETIME = "CycleTime";
		private const string XML_SHIFTTIME = "ShiftTime";

		private int _syncType;
		private FactoredValue _cycleTime;
		private ShiftTimeValue _shiftTime;
		/// <summary>
		/// -1 marks an Sm with no No attribute; a parsed value of 0 is a real index.
		/// </summary>
		private int _no = -1;
		/// <summary>
		/// Created up front, so PDOs is never null and is empty when no Pdo child appears.
		/// </summary>
		private PdoRefCollection _pdos = new();

		internal SyncManagerReference(XmlReader reader)
		{
			if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != XML_ROOT)
				throw new XmlException();

			// Read before ReadStartElement moves off the start tag.
			bool isEmpty = reader.IsEmptyElement;
			string strNo = reader.GetAttribute(XML_NO_ATTRIBUTE);
			if (strNo != null)
				_no = XmlConvert.ToInt32(strNo);

			reader.ReadStartElement();
			reader.MoveToContent();
			// An empty Sm yields No only, with SyncType 0, CycleTime and ShiftTime null and no
			// PDOs.
			if (isEmpty)
			{
				return;
			}

			while (true)
			{
				if (reader.EOF)
					throw new XmlException();

				if (reader.NodeType == System.Xml.XmlNodeType.EndElement && reader.Name == XML_ROOT)
				{
					reader.ReadEndElement();
					reader.MoveToContent();
					return;
				}

				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (reader.Name == XML_SYNCTYPE)
					{
						// The text is decimal; if SyncType appears more than once, the last value
						// wins, as for CycleTime and ShiftTime.
						_syncType = XmlConvert.ToInt32(reader.ReadElementString());
						reader.MoveToContent();
					}
					else if (reader.Name == XML_CYCLETIME)
						_cycleTime = new FactoredValue(XML_CYCLETIME, reader);
					else if (reader.Name == XML_SHIFTTIME)
						_shiftTime = new ShiftTimeValue(reader);
					else if (reader.Name == PdoRef.XML_ROOT)
					{
						// Pdo children are kept in document order.
						_pdos.Add(new PdoRef(reader));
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

		public int No
			=> _no;

		public int SyncType
			=> _syncType;

		public FactoredValue CycleTime
			=> _cycleTime;

		public ShiftTimeValue ShiftTime
			=> _shiftTime;

		/// <summary>
		/// A live collection; changes made through it alter this object.
		/// </summary>
		public PdoRefCollection PDOs
			=> _pdos;
	}

	public class ShiftTimeValue
	{
		internal const string XML_ROOT = "ShiftTime";
		private const string XML_MINAFTERSYNC = "MinAfterSync";
		private const string XML_MINBEFOREFRAME = "MinBeforeFrame";

		private int _value;
		private int _minAfterSync;
		private int _minBeforeFrame;

		internal ShiftTimeValue(XmlReader reader)
		{
			if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != XML_ROOT)
				throw new XmlException();

			string strMinAfter = reader.GetAttribute(XML_MINAFTERSYNC);
			string strMinBefore = reader.GetAttribute(XML_MINBEFOREFRAME);

			// A missing MinAfterSync or MinBeforeFrame leaves 0.
			if (strMinAfter != null)
				_minAfterSync = XmlConvert.ToInt32(strMinAfter);
			if (strMinBefore != null)
				_minBeforeFrame = XmlConvert.ToInt32(strMinBefore);

			// The text must be a decimal integer: an empty ShiftTime yields an empty string, which
			// XmlConvert.ToInt32 rejects with FormatException.
			_value = XmlConvert.ToInt32(reader.ReadElementString());
			reader.MoveToContent();
		}

		public int Value
			=> _value;

		public int MinAfterSync
			=> _minAfterSync;

		public int MinBeforeFrame
			=> _minBeforeFrame;
	}

	public class PdoRef
	{
		internal const string XML_ROOT = "Pdo";
		private const string XML_OSFAC_ATTRIBUTE = "OSFac";

		private int _pdoIndex;
		private int _osFac;

		internal PdoRef(XmlReader reader)
		{
			if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != XML_ROOT)
				throw new XmlException();

			string strOsFac = reader.GetAttribute(XML_OSFAC_ATTRIBUTE);
			// OSFac uses culture-sensitive Int32.Parse, unlike the XmlConvert calls elsewhere in
			// this file; when absent, it stays 0.
			if (strOsFac != null)
				_osFac = System.Int32.Parse(strOsFac);
			// The element text is the PDO index, read through XmlUtil.ReadHexIntValue;
			// ReadElementString also moves past the end tag.
			_pdoIndex = TwinCAT.Utilities.Xml.XmlUtil.ReadHexIntValue(reader.ReadElementString());
			reader.MoveToContent();
		}

		public int PdoIndex
			=> _pdoIndex;

		public int OSFac
			=> _osFac;
	}

	/// <summary>
	/// Contains and Remove match PdoRef by reference, as PdoRef does not override Equals.
	/// </summary>
	public class PdoRefCollection : ICollection<PdoRef>
	{
		#region ICollection<PdoRef> Members

		private readonly List<PdoRef> _list = [];

		public void Add(PdoRef item)
		{
			_list.Add(item);
		}

		public void Clear()
		{
			_list.Clear();
		}

		public bool Contains(PdoRef item) => _list.Contains(item);

		public void CopyTo(PdoRef[] array, int arrayIndex)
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

		public bool Remove(PdoRef item) => _list.Remove(item);

		#endregion ICollection<PdoRef> Members

		#region IEnumerable<PdoRef> Members

		public IEnumerator<PdoRef> GetEnumerator()
			=> _list.GetEnumerator();

		#endregion IEnumerable<PdoRef> Members

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
			=> _list.GetEnumerator();

		#endregion IEnumerable Members
	}

	/// <summary>
	/// Follows the same forwarding pattern as PdoRefCollection, also matching by reference.
	/// </summary>
	public class SyncManagerRefCollection : ICollection<SyncManagerReference>
	{
		#region ICollection<SyncManagerReference> Members

		private readonly List<SyncManagerReference> _list = [];

		public void Add(SyncManagerReference item)
		{
			_list.Add(item);
		}

		public void Clear()
		{
			_list.Clear();
		}

		public bool Contains(SyncManagerReference item) => _list.Contains(item);

		public void CopyTo(SyncManagerReference[] array, int arrayIndex)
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

		public bool Remove(SyncManagerReference item) => _list.Remove(item);

		#endregion ICollection<SyncManagerReference> Members

		#region IEnumerable<SyncManagerReference> Members

		public IEnumerator<SyncManagerReference> GetEnumerator()
			=> _list.GetEnumerator();

		#endregion IEnumerable<SyncManagerReference> Members

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
			=> _list.GetEnumerator();

		#endregion IEnumerable Members
	}
}
