/*
 * Checks that the reader is on a VoE start tag, then skips the element with its subtree to the
 * next content node.
 */
using System.Xml;

namespace EtherCAT.Description
{
	public class VoE
	{
		internal const string XML_ROOT = "VoE";

		private string _xml;

		internal VoE(XmlReader reader)
		{
			if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != XML_ROOT)
				throw new XmlException();

			reader.Skip();
			reader.MoveToContent();
		}

		public string Xml
			=> _xml;
	}
}
