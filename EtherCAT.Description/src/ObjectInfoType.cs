using System.Collections.Generic;
using System.Xml;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
    /// <summary>
    /// Descriptive information (limits, defaults and sub items) of an object.
    /// </summary>
    public class ObjectInfoType
    {
        #region Xml constants
        /// <summary>
        /// xml tag of root element
        /// </summary>
        internal const string XML_ROOT = "Info";
        /// <summary>
        /// xml tag of default string
        /// </summary>
        internal const string XML_DEFAULTSTRING = "DefaultString";
        /// <summary>
        /// xml tag of minimal data
        /// </summary>
        private const string XML_MINDATA = "MinData";
        /// <summary>
        /// xml tag of maximal data
        /// </summary>
        private const string XML_MAXDATA = "MaxData";
        /// <summary>
        /// xml tag of default data
        /// </summary>
        internal const string XML_DEFAULTDATA = "DefaultData";
        /// <summary>
        /// xml tag of minimal value
        /// </summary>
        internal const string XML_MINVALUE = "MinValue";
        /// <summary>
        /// xml tag of maximal value
        /// </summary>
        internal const string XML_MAXVALUE = "MaxValue";
        /// <summary>
        /// xml tag of default value
        /// </summary>
        internal const string XML_DEFAULTVALUE = "DefaultValue";
        #endregion

        #region Private Members
        /// <summary>
        /// the default string
        /// </summary>
        private string? _defaultString;
        /// <summary>
        /// the minimal possible data
        /// </summary>
        private byte[]? _minData;
        /// <summary>
        /// the maximum possible data
        /// </summary>
        private byte[]? _maxData;
        /// <summary>
        /// the default data
        /// </summary>
        private byte[]? _defaultData;
        /// <summary>
        /// Lower manipulable limit
        /// </summary>
        private int _minValue;
        /// <summary>
        /// Upper manipulable limit
        /// </summary>
        private int _maxValue;
        /// <summary>
        /// Default value
        /// </summary>
        private int _defaultValue;
        /// <summary>
        /// the sub items of this instance
        /// </summary>
        private List<SubInstanceItem> _subItems = [];
        #endregion
        /// <summary>
        /// creates an empty object info
        /// </summary>
        internal ObjectInfoType()
        {
        }

        /// <summary>
        /// Reads an Info element; the reader must sit on its start tag and ends on the next content
        /// node after it.
        /// </summary>
        internal ObjectInfoType(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new XmlException();

            // Captured before ReadStartElement, which moves the reader and makes the flag stale.
            var isEmptyElement = reader.IsEmptyElement;

            reader.ReadStartElement();
            reader.MoveToContent();

            // An empty Info leaves all data null, the three values 0 and no sub items.
            if (isEmptyElement) return;

            // start to read child elements
            while (true)
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_ROOT)
                {
                    reader.ReadEndElement();
                    reader.MoveToContent();
                    break;
                }
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == XML_DEFAULTSTRING)
                    {
                        this._defaultString = reader.ReadElementString();
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_MINDATA)
                    {
                        // MinData, MaxData and DefaultData are binhex byte arrays; a repeated
                        // element overwrites the earlier one.
                        this._minData = XmlUtil.ReadElementContentAsBinHex(reader);
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_MAXDATA)
                    {
                        this._maxData = XmlUtil.ReadElementContentAsBinHex(reader);
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_DEFAULTDATA)
                    {
                        this._defaultData = XmlUtil.ReadElementContentAsBinHex(reader);
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_MINVALUE)
                    {
                        // Values are hex integers, so a MaxValue of #x00FF gives 255; without the
                        // element the field stays 0.
                        this._minValue = XmlUtil.ReadHexIntValue(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_MAXVALUE)
                    {
                        this._maxValue = XmlUtil.ReadHexIntValue(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_DEFAULTVALUE)
                    {
                        this._defaultValue = XmlUtil.ReadHexIntValue(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == SubInstanceItem.XML_ROOT)
                    {
                        // Sub items keep document order, and each one reads its own nested Info
                        // recursively.
                        this._subItems.Add(new SubInstanceItem(reader));
                    }
                    else
                    {
                        // Unrecognised children are skipped with their subtree.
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
        /// Gets the default string.
        /// </summary>
        public string? DefaultString
        {
            get { return _defaultString; }
        }

        /// <summary>
        /// Sets the default string.
        /// </summary>
        internal void SetDefaultString(string str)
        {
            _defaultString = str;
        }

        /// <summary>
        /// Gets the minimal data.
        /// </summary>
        public byte[]? MinData
        {
            get { return _minData; }
        }

        /// <summary>
        /// Gets the maximal data.
        /// </summary>
        public byte[]? MaxData
        {
            get { return _maxData; }
        }

        /// <summary>
        /// Gets the default data.
        /// </summary>
        public byte[]? DefaultData
        {
            get { return _defaultData; }
        }

        /// <summary>
        /// Sets the default data.
        /// </summary>
        internal void SetDefaultData(byte[] bytes)
        {
            _defaultData = bytes;
        }

        /// <summary>
        /// Gets the minimal possible value.
        /// </summary>
        public int MinValue
        {
            get { return _minValue; }
        }


        /// <summary>
        /// Sets the minimal possible value.
        /// </summary>
        internal void SetMinValue(int minValue)
        {
            _minValue = minValue;
        }

        /// <summary>
        /// Gets the maximal possible value.
        /// </summary>
        public int MaxValue
        {
            get { return _maxValue; }
        }

        /// <summary>
        /// Sets the maximal possible value.
        /// </summary>
        internal void SetMaxValue(int maxValue)
        {
            _maxValue = maxValue;
        }

        /// <summary>
        /// Gets the default/recommended value.
        /// </summary>
        public int DefaultValue
        {
            get { return _defaultValue; }
        }

        /// <summary>
        /// Sets the default/recommended value.
        /// </summary>
        internal void SetDefaultValue(int defaultValue)
        {
            _defaultValue = defaultValue;
        }

        /// <summary>
        /// The live list is returned, so callers can change the sub items of this instance.
        /// </summary>
        public ICollection<SubInstanceItem> SubItems
        {
            get { return _subItems; }
        }
    }
}
