/*
 * Parses an SoE mailbox element: a decimal channel count and a bit-3 flag from attributes, then
 * each InitCmd child into an SoEInitCommand. Those commands are stored in the inherited
 * init-command list, and other children are skipped. The reader ends on the first content node
 * after the element.
 */
using System;
using System.Xml;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
	public class SoE : MailboxProtocol
	{
		/// <summary>
		/// Hides the base constant so this type checks against the SoE tag.
		/// </summary>
		internal new const string XML_ROOT = "SoE";
		private const string XML_CHANNELCOUNT_ATTRIBUTE = "ChannelCount";
		private const string XML_SUPPORT3BIT_ATTRIBUTE = "DriveFollowsBit3Support";

		private int _channelCount;
		private bool _driveFollows3BitSupport;

		internal SoE(System.Xml.XmlReader reader)
		{
			if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != XML_ROOT)
				throw new System.Xml.XmlException();

			bool isEmpty = reader.IsEmptyElement;
			string strChannelCount = reader.GetAttribute(XML_CHANNELCOUNT_ATTRIBUTE);
			string str3BitSupport = reader.GetAttribute(XML_SUPPORT3BIT_ATTRIBUTE);

			if (strChannelCount != null)
				_channelCount = Int32.Parse(strChannelCount);
			if (str3BitSupport != null)
				_driveFollows3BitSupport = XmlUtil.ReadBoolean(str3BitSupport);

			reader.ReadStartElement();
			reader.MoveToContent();

			// For an empty SoE element there is no end tag and no InitCmd is added.
			if (isEmpty)
				return;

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
					if (reader.Name == "InitCmd")
					{
						// SoEInitCommand must leave the reader past its element for the loop to
						// progress.
						_initCommands.Add(new SoEInitCommand(reader));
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

		public int ChannelCount
			=> _channelCount;

		public bool DriveFollows3BitSupport
			=> _driveFollows3BitSupport;
	}
}
