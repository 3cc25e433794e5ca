/*
 * Parses a Slots element into counts, increments and a module-identification mode, then walks its
 * children. Slot and ModulePdoGroup records are collected in document order, and any other element
 * is skipped with its subtree. Each child constructor is handed the reader on its start tag and
 * must leave it past that element, or the loop would see the same node again. On return the reader
 * sits on the first content node after the closing Slots tag.
 */
using System;
using System.Collections.Generic;

namespace EtherCAT.Description
{
	public class SlotInformation
	{
		internal const string XML_ROOT = "Slots";
		private const string XML_MAXSLOTCOUNT_ATTRIBUTE = "MaxSlotCount";
		private const string XML_MAXSLOTGROUPCOUNT_ATTRIBUTE = "MaxSlotGroupCount";
		private const string XML_SLOTPDOINCREMENT_ATTRIBUTE = "SlotPdoIncrement";
		private const string XML_SLOTGROUPPDOINCREMENT_ATTRIBUTE = "SlotGroupPdoIncrement";
		private const string XML_SLOTINDEXINCREMENT_ATTRIBUTE = "SlotIndexIncrement";
		private const string XML_SLOTGROUPINDEXINCREMENT_ATTRIBUTE = "SlotGroupIndexIncrement";
		private const string XML_IDENTIFYMODULEBY_ATTRIBUTE = "IdentifyModuleBy";

		private int _maxSlotCount;
		private int _maxSlotGroupCount;
		private int _slotPdoIncrement;
		private int _slotGroupPdoIncrement;
		private int _slotIndexIncrement;
		private int _slotGroupIndexIncrement;
		private IdentifyModuleBy _identifyModuleBy;
		private List<Slot> _slots = [];
		private List<ModulePdoGroup> _modulePdoGroups = [];

		internal SlotInformation(System.Xml.XmlReader reader)
		{
			if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != XML_ROOT)
				throw new System.Xml.XmlException();

			// Captured before ReadStartElement, which moves the reader off the start tag; after
			// that, IsEmptyElement no longer describes Slots.
			bool isEmpty = reader.IsEmptyElement;
			string strMaxSlotCount = reader.GetAttribute(XML_MAXSLOTCOUNT_ATTRIBUTE);
			string strMaxSlotGroupCount = reader.GetAttribute(XML_MAXSLOTGROUPCOUNT_ATTRIBUTE);
			string strSlotPdoIncrement = reader.GetAttribute(XML_SLOTPDOINCREMENT_ATTRIBUTE);
			string strSlotGroupPdoIncrement = reader.GetAttribute(XML_SLOTGROUPPDOINCREMENT_ATTRIBUTE);
			string strSlotIndexIncrement = reader.GetAttribute(XML_SLOTINDEXINCREMENT_ATTRIBUTE);
			string strSlotGroupIndexIncrement = reader.GetAttribute(XML_SLOTGROUPINDEXINCREMENT_ATTRIBUTE);
			string strIdentifyModule = reader.GetAttribute(XML_IDENTIFYMODULEBY_ATTRIBUTE);

			// Each missing attribute leaves its field 0; Int32.Parse throws on non-numeric text
			// such as "0x10".
			if (strMaxSlotCount != null)
				_maxSlotCount = Int32.Parse(strMaxSlotCount);
			if (strMaxSlotGroupCount != null)
				_maxSlotGroupCount = Int32.Parse(strMaxSlotGroupCount);
			if (strSlotPdoIncrement != null)
				_slotPdoIncrement = Int32.Parse(strSlotPdoIncrement);
			if (strSlotGroupPdoIncrement != null)
				_slotGroupPdoIncrement = Int32.Parse(strSlotGroupPdoIncrement);
			if (strSlotIndexIncrement != null)
				_slotIndexIncrement = Int32.Parse(strSlotIndexIncrement);
			if (strSlotGroupIndexIncrement != null)
				_slotGroupIndexIncrement = Int32.Parse(strSlotGroupIndexIncrement);
			// Enum.Parse is case-sensitive here, throws ArgumentException for an unknown name and
			// also accepts a numeric string.
			if (strIdentifyModule != null)
				_identifyModuleBy = (IdentifyModuleBy)Enum.Parse(typeof(IdentifyModuleBy), strIdentifyModule);

			// Consumes the start tag, or the whole element if it is empty, then skips whitespace
			// and comments.
			reader.ReadStartElement();
			reader.MoveToContent();

			// An empty element has no end tag to look for, so parsing ends here with both lists
			// empty.
			if (isEmpty)
				return;

			while (true)
			{
				// Reaching end of input before the closing Slots tag means the document is
				// truncated.
				if (reader.EOF)
					throw new System.Xml.XmlException();

				if (reader.NodeType == System.Xml.XmlNodeType.EndElement && reader.Name == XML_ROOT)
				{
					reader.ReadEndElement();
					reader.MoveToContent();
					return;
				}

				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (reader.Name == "Slot")
					{
						_slots.Add(new Slot(reader));
					}
					else if (reader.Name == "ModulePdoGroup")
					{
						_modulePdoGroups.Add(new ModulePdoGroup(reader));
					}
					else
					{
						reader.Skip();
						reader.MoveToContent();
					}
				}
				else
				{
					// Text and other non-element nodes are stepped over one at a time.
					reader.Read();
					reader.MoveToContent();
				}
			}
		}

		public int MaxSlotCount
			=> _maxSlotCount;

		public int MaxSlotGroupCount
			=> _maxSlotGroupCount;

		public int SlotPdoIncrement
			=> _slotPdoIncrement;

		public int SlotGroupPdoIncrement
			=> _slotGroupPdoIncrement;

		public int SlotIndexIncrement
			=> _slotIndexIncrement;

		public int SlotGroupIndexIncrement
			=> _slotGroupIndexIncrement;

		public IdentifyModuleBy IdentifyModuleBy
			=> _identifyModuleBy;

		/// <summary>
		/// Returns the live list, so changes made through it alter this object.
		/// </summary>
		public ICollection<Slot> Slots
			=> _slots;

		public ICollection<ModulePdoGroup> ModulePdoGroups
			=> _modulePdoGroups;
	}
}
