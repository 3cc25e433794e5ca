using System.Xml;
using TwinCAT.Utilities.DataTypes;

namespace EtherCAT.Description
{
    /// <summary>
    /// Provides the device descriptive information about an individual device profile.
    /// </summary>
    public class EcProfile
    {
        #region Xml constants
        /// <summary>
        /// xml root tag of this data
        /// </summary>
        internal const string XML_ROOT = "Profile";
        /// <summary>
        /// the xml tag for the profile number
        /// </summary>
        private const string XML_PROFILENO = "ProfileNo";
        /// <summary>
        /// the xml tag for additional profile informatoion
        /// </summary>
        private const string XML_ADDINFO = "AddInfo";
        /// <summary>
        /// the xml tag for the channel count
        /// </summary>
        private const string XML_CHANNELCOUNT = "ChannelCount";
        /// <summary>
        /// the xml tag for the dictionary file
        /// </summary>
        private const string XML_DICTIONARYFILE = "DictionaryFile";
        /// <summary>
        /// the xml tag for the embedded xml dictionary
        /// </summary>
        private const string XML_VENDORSPECIFIC = "VendorSpecific";
        #endregion

        #region private members
        /// <summary>
        /// the unique profile ID
        /// </summary>
        private int _profileNo;
        /// <summary>
        /// any additional information that must be displayed
        /// </summary>
        private string? _additionalInfo;
        /// <summary>
        /// the channel count
        /// </summary>
        private int _channelCount;
        /// <summary>
        /// the path and filename of the file containing the dictionary
        /// </summary>
        private string? _offlineObjectDictionaryFile;
        /// <summary>
        /// the loaded dictionary
        /// </summary>
        private EcObjectDictionary? _offlineObjectDictionary;
        /// <summary>
        /// the vendor specific informatoin
        /// </summary>
        private string? _vendorSpecific;
        /// <summary>
        /// all channel informations
        /// </summary>
        private ChannelCollection _channels = [];
        #endregion

        /// <summary>
        /// Reads a Profile element; channels are added in document order, and a Dictionary child is
        /// parsed at once.
        /// </summary>
        internal EcProfile(NamespaceManager namespaceManager, Namespace ns, XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new XmlException();

            // Must be read before ReadStartElement moves the reader.
            var isEmptyElement = reader.IsEmptyElement;

            reader.ReadStartElement();
            reader.MoveToContent();

            if (isEmptyElement) return;

            // start to read child elements
            while (true)
            {
                if (reader.EOF)
                    throw new XmlException();

                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_ROOT)
                {
                    reader.ReadEndElement();
                    reader.MoveToContent();
                    break;
                }
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == XML_PROFILENO)
                    {
                        // XmlConvert parses culture-invariant decimal, so hex profile numbers
                        // throw.
                        this._profileNo = XmlConvert.ToInt32(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_CHANNELCOUNT)
                    {
                        this._channelCount = XmlConvert.ToInt32(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == ChannelInfo.XML_ROOT)
                    {
                        // Each Channel child appends one entry; nothing checks the count against
                        // ChannelCount.
                        this._channels.Add(new ChannelInfo(reader, ns));
                    }
                    else if (reader.Name == XML_DICTIONARYFILE)
                    {
                        // Only the file name is kept; that file is not loaded here.
                        this._offlineObjectDictionaryFile = reader.ReadElementString();
                        reader.MoveToContent();
                    }
                    else if (reader.Name == EcObjectDictionary.XML_ROOT)
                    {
                        this._offlineObjectDictionary = new EcObjectDictionary(reader, namespaceManager, ns);
                    }
                    else if (reader.Name == XML_VENDORSPECIFIC)
                    {
                        // simply transfer the embedded xml file
                        this._vendorSpecific = reader.ReadInnerXml();
                        // ReadInnerXml already moves past the element, so only MoveToContent is
                        // needed afterwards.
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_ADDINFO)
                    {
                        this._additionalInfo = reader.ReadElementString();
                        reader.MoveToContent();
                    }
                    else
                    {
                        // Unknown tags are logged and skipped, so new profile elements cause no
                        // failure.
                        Module.Trace.TraceWarning("EtherCAT.Description.EcProfile XMLTag <{0}> ignored!", reader.Name);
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

        /// <summary>
        /// Gets the unique profile ID.
        /// </summary>
        public int UniqueID
        {
            get { return _profileNo; }
        }

        /// <summary>
        /// Gets any additional profile information that must be displayed.
        /// </summary>
        public string? AdditionalInfo
        {
            get { return _additionalInfo; }
        }

        /// <summary>
        /// Gets the number of channels depicted by this profile.
        /// </summary>
        public int ChannelCount
        {
            get { return _channelCount; }
        }

        /// <summary>
        /// Gets the channel information collection.
        /// </summary>
        public ChannelCollection Channels
        {
            get { return this._channels; }
        }

        /// <summary>
        /// Gets the path and filename of the file containing the profile offline dictionary.
        /// </summary>
        public string? OfflineObjectDictionaryFile
        {
            get { return _offlineObjectDictionaryFile; }
        }

        /// <summary>
        /// Gets the offline object dictionary embedded into this profile.
        /// </summary>
        public EcObjectDictionary? Dictionary
        {
            get { return _offlineObjectDictionary; }
        }

        /// <summary>
        /// Gets the vendor specific informatoin embedded into the profile.
        /// </summary>
        public string? VendorSpecificXml
        {
            get { return _vendorSpecific; }
        }
    }
}
