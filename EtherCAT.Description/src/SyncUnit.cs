/*
 * Parses an Su element into four boolean attributes and its text. It also provides
 * SyncUnitCollection, a list wrapper that forwards each member to a private List<SyncUnit> in
 * insertion order. The reader ends on the first content node after the element.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace EtherCAT.Description
{
	public class SyncUnit
	{
		internal const string XML_ROOT = "Su";
		private const string XML_SEPERATESU_ATTRIBUTE = "SeparateSu";
		private const string XML_SEPERATEFRAME_ATTRIBUTE = "SeparateFrame";
		private const string XML_DEPENDONINPUTSTATE_ATTRIBUTE = "DependOnInputState";
		private const string XML_FRAMEREPEATSUPPORT_ATTRIBUTE = "FrameRepeatSupport";

		private bool _seperateSu;
		private bool _separateFrame;
		private bool _dependOnInputState;
		private bool _frameRepeatSupport;
		private string _value;

		/// <summary>
		/// The reader must sit on an Su start tag, else XmlException is thrown.
		/// </summary>
		internal SyncUnit(XmlReader reader)
		{
			if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != XML_ROOT)
				throw new XmlException();

			string strSeperateSu = reader.GetAttribute(XML_SEPERATESU_ATTRIBUTE);
			string strSeperateFrame = reader.GetAttribute(XML_SEPERATEFRAME_ATTRIBUTE);
			string strDependOnInput = reader.GetAttribute(XML_DEPENDONINPUTSTATE_ATTRIBUTE);
			string strFrameRepeatSupport = reader.GetAttribute(XML_FRAMEREPEATSUPPORT_ATTRIBUTE);

			// Each flag stays false when its attribute is absent; XmlConvert.ToBoolean accepts
			// only true, false, 1 or 0, so "yes" throws FormatException.
			if (strSeperateSu != null)
				_seperateSu = XmlConvert.ToBoolean(strSeperateSu);
			if (strSeperateFrame != null)
				_separateFrame = XmlConvert.ToBoolean(strSeperateFrame);
			if (strDependOnInput != null)
				_dependOnInputState = XmlConvert.ToBoolean(strDependOnInput);
			if (strFrameRepeatSupport != null)
				_frameRepeatSupport = XmlConvert.ToBoolean(strFrameRepeatSupport);

			// Content must be text only; an empty Su gives an empty string, and a child element
			// makes ReadElementString throw.
			_value = reader.ReadElementString();
			reader.MoveToContent();
		}

		public bool SeperateSyncUnit
			=> _seperateSu;

		public bool SeparateFrame
			=> _separateFrame;

		public bool DependOnInputState
			=> _dependOnInputState;

		public bool FrameRepeatSupport
			=> _frameRepeatSupport;

		public string Value
			=> _value;
	}

	/// <summary>
	/// SyncUnit does not override Equals, so Contains and Remove compare references.
	/// </summary>
	public class SyncUnitCollection : ICollection<SyncUnit>
	{
		#region ICollection<SyncUnit> Members

		private readonly List<SyncUnit> _list = [];

		public void Add(SyncUnit item)
		{
			_list.Add(item);
		}

		public void Clear()
		{
			_list.Clear();
		}

		public bool Contains(SyncUnit item) => _list.Contains(item);

		/// <summary>
		/// Throws ArgumentException if Count items do not fit in the array starting at arrayIndex.
		/// </summary>
		public void CopyTo(SyncUnit[] array, int arrayIndex)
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

		public bool Remove(SyncUnit item) => _list.Remove(item);

		#endregion ICollection<SyncUnit> Members

		#region IEnumerable<SyncUnit> Members

		/// <summary>
		/// Changing the list while enumerating makes the enumerator throw
		/// InvalidOperationException.
		/// </summary>
		public IEnumerator<SyncUnit> GetEnumerator()
			=> _list.GetEnumerator();

		#endregion IEnumerable<SyncUnit> Members

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
			=> _list.GetEnumerator();

		#endregion IEnumerable Members
	}
}
