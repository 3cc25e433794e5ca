using System;
using System.Xml;

namespace EtherCAT.Description
{
    /// <summary>
    /// The flags of an object.
    /// </summary>
    public class ObjectFlags
    {
        #region Xml constants
        /// <summary>
        /// xml tag of root element
        /// </summary>
        internal const string XML_ROOT = "Flags";
        /// <summary>
        /// xml tag of access
        /// </summary>
        private const string XML_ACCESS = "Access";
        /// <summary>
        /// xml tag of category
        /// </summary>
        private const string XML_CATEGORY = "Category";
        /// <summary>
        /// xml tag pdo mapping
        /// </summary>
        private const string XML_PDOMAPPING = "PdoMapping";
        /// <summary>
        /// xml tag of safety mapping
        /// </summary>
        private const string XML_SAFETYMAPPING = "SafetyMapping";
        /// <summary>
        /// xml tag of attribute
        /// </summary>
        private const string XML_ATTRIBUTE = "Attribute";
        /// <summary>
        /// xml tag of transition
        /// </summary>
        private const string XML_TRANSITION = "Transition";
        /// <summary>
        /// xml tag of SDO access
        /// </summary>
        private const string XML_SDOACCESS = "SdoAccess";
        /// <summary>
        /// xml tag of backup settings
        /// </summary>
        private const string XML_BACKUP = "Backup";
        /// <summary>
        /// xml tag of setting
        /// </summary>
        private const string XML_SETTING = "Setting";

        #endregion

        /// <summary>
        /// the category
        /// </summary>
        private ObjectFlagsCategory _category;
        /// <summary>
        /// the PDO mapping
        /// </summary>
        private ObjectFlagsPDOMapping _pdoMapping;

        /// <summary>
        /// the safety mapping
        /// </summary>
        private ObjectFlagsSafetyMapping _safetyMapping;

        /// <summary>
        /// the attribute flags
        /// </summary>
        private int _attribute;

        /// <summary>
        /// the transition settings
        /// </summary>
        private ObjectFlagsTransition _transition;

        /// <summary>
        /// the SDO access
        /// </summary>
        private ObjectFlagsSDOAccess _sdoAccess;

        /// <summary>
        /// the backup settings (reserved)
        /// </summary>
        private int _backup;

        /// <summary>
        /// the settings ( reserved )
        /// </summary>
        private int _setting;

        /// <summary>
        /// The reader must sit on the Flags start tag and ends after the matching end tag.
        /// </summary>
        internal ObjectFlags(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new XmlException();

            // Must be read before ReadStartElement moves the reader.
            var isEmptyElement = reader.IsEmptyElement;

            reader.ReadStartElement();
            reader.MoveToContent();

            // An empty Flags keeps Access empty and every enum at its zero value.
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
                    if (reader.Name == XML_ACCESS)
                    {
                        // Access is kept as raw text with no check of its content.
                        this._access = reader.ReadElementString();
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_CATEGORY)
                    {
                        // Enum.Parse is case-sensitive here and throws on text that names no
                        // member, so one unknown category aborts loading the whole object.
                        this._category = Enum.Parse<ObjectFlagsCategory>(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_PDOMAPPING)
                    {
                        this._pdoMapping = Enum.Parse<ObjectFlagsPDOMapping>(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_SAFETYMAPPING)
                    {
                        this._safetyMapping = Enum.Parse<ObjectFlagsSafetyMapping>(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_ATTRIBUTE)
                    {
                        // Attribute, Backup and Setting are parsed as decimal with the current
                        // culture; hex text throws.
                        this._attribute = int.Parse(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_TRANSITION)
                    {
                        this._transition = Enum.Parse<ObjectFlagsTransition>(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_SDOACCESS)
                    {
                        this._sdoAccess = Enum.Parse<ObjectFlagsSDOAccess>(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_BACKUP)
                    {
                        this._backup = int.Parse(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else if (reader.Name == XML_SETTING)
                    {
                        this._setting = int.Parse(reader.ReadElementString());
                        reader.MoveToContent();
                    }
                    else
                    {
                        // Unknown flag children are skipped with their subtree.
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
        /// the access right, can only be "ro" or "rw"
        /// </summary>
        public string Access
        {
            get { return _access; }
        }

        /// <summary>
        /// the category
        /// </summary>
        public ObjectFlagsCategory Category
        {
            get { return _category; }
        }

        /// <summary>
        /// the object's PDO mapping capability
        /// </summary>
        public ObjectFlagsPDOMapping PdoMapping
        {
            get { return _pdoMapping; }
        }

        /// <summary>
        /// the safety mapping
        /// </summary>
        public ObjectFlagsSafetyMapping SafetyMapping
        {
            get { return _safetyMapping; }
        }

        /// <summary>
        /// the attribute definitions
        /// </summary>
        public int Attribute
        {
            get { return _attribute; }
        }

        /// <summary>
        /// the transition settings
        /// </summary>
        public ObjectFlagsTransition Transition
        {
            get { return _transition; }
        }

        /// <summary>
        /// the sdo access
        /// </summary>
        public ObjectFlagsSDOAccess SdoAccess
        {
            get { return _sdoAccess; }
        }

        /// <summary>
        /// the backup settings
        /// </summary>
        public int Backup
        {
            get { return _backup; }
        }

        /// <summary>
        /// the settings
        /// </summary>
        public int Setting
        {
            get { return _setting; }
        }

        /// <summary>
        /// the sdo access rights
        /// </summary>
        private string _access = string.Empty;
    }
}
