/*
 * Reads one AoE element of a device description from a forward-only XmlReader, taking three
 * optional boolean attributes and adding each InitCmd child to the init-command list it inherits
 * from MailboxProtocol. The constructor consumes the whole element, including its end tag, and
 * leaves the reader on the next content node, which is where a parent parsing loop expects it.
 */
namespace EtherCAT.Description;

using System;
using System.Xml;

public class AoE: MailboxProtocol
{
	internal const String XML_ROOT = "AoE";
	const String XML_ADSROUTE_ATTRIBUTE = "AdsRouter";
	const String XML_GENERATEOWNNETID_ATTRIBUTE = "GenerateOwnNetId";
    const String XML_INITIALIZEOWNNETID_ATTRIBUTE = "InitializeOwnNetId";
    bool _adsRoute;
    bool _generateOwnNetId;
    bool _initializeOwnNetId;

	internal AoE(XmlReader reader)
	{
		if(reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
			throw new XmlException();
		// Captured before ReadStartElement, because after that call the reader no longer sits on
		// the start tag; an empty <AoE/> has no end tag to wait for.
		bool isEmpty = reader.IsEmptyElement;

        string adsRoute = reader.GetAttribute(XML_ADSROUTE_ATTRIBUTE);
		string generateOwnNetId = reader.GetAttribute(XML_GENERATEOWNNETID_ATTRIBUTE);
		string initializeOwnNetId = reader.GetAttribute(XML_INITIALIZEOWNNETID_ATTRIBUTE);

		// Absent attributes leave the flags false; XmlConvert.ToBoolean accepts true, false, 1 and
		// 0 and throws FormatException on anything else.
		if(adsRoute != null)
			_adsRoute = XmlConvert.ToBoolean(adsRoute);
		if(generateOwnNetId != null)
			_generateOwnNetId = XmlConvert.ToBoolean(generateOwnNetId);
        if (initializeOwnNetId != null)
            _initializeOwnNetId = XmlConvert.ToBoolean(initializeOwnNetId);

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
				if(reader.Name == "InitCmd") 
				{
					_initCommands.Add(new InitCommand(reader));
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

	public bool AdsRoute
	{
		get
		{
			return _adsRoute;
		}
	}

    public bool GenerateOwnNetId
    {
        get
        {
            return _generateOwnNetId;
        }
    }

    public bool InitializeOwnNetId
    {
        get
        {
            return _initializeOwnNetId;
        }
    }
}
