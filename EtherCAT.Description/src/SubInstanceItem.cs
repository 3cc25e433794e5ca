using System.Xml;

namespace EtherCAT.Description
{
    /// <summary>
    /// Wraps a sub item of a complex data type.
    /// </summary>
    public class SubInstanceItem
    {
        /// <summary>
        /// xml tag of root element
        /// </summary>
        internal const string XML_ROOT = "SubItem";
        /// <summary>
        /// xml tag of name element
        /// </summary>
        private const string XML_NAME = "Name";

        /// <summary>
        /// the field name of this type (name of element)
        /// </summary>
        private string? _fieldName;

        /// <summary>
        /// the additional information about this sub item
        /// </summary>
        private ObjectInfoType? _info;

        /// <summary>
        /// Expects Name as the first child, followed directly by an Info element; any other order
        /// throws.
        /// </summary>
        internal SubInstanceItem(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new XmlException();

            reader.ReadStartElement();
            // ReadElementString(XML_NAME) throws if the first child is not Name.
            this._fieldName = reader.ReadElementString(XML_NAME);
            reader.MoveToContent();

            // Info leaves the reader on the next content node, which has to be the SubItem end
            // tag.
            this._info = new ObjectInfoType(reader);

            // Closes SubItem, so a SubItem with extra children after Info is rejected.
            reader.ReadEndElement();
            reader.MoveToContent();
        }

        /// <summary>
        /// Gets the field name of this sub item.
        /// </summary>
        public string? FieldName
        {
            get { return _fieldName; }
        }

        /// <summary>
        /// Gets the ObjectInfo container, that provides more information about this instance.
        /// </summary>
        public ObjectInfoType? Info
        {
            get { return _info; }
        }
    }
}
