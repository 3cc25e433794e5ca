/*
 * Parses a Dictionary element from an XmlReader positioned on its start tag, handing its DataTypes
 * and Objects children to readDataTypes and readObjects and skipping any other child. All three
 * methods share one loop: capture emptiness, read the start tag, return at once if the element was
 * empty, otherwise consume children until the matching end tag and throw XmlException on end of
 * file. Each of them leaves the reader past its own end tag, so the calling loop resumes at the
 * next sibling. Parsed data types are not kept here but are handed to the namespace manager passed
 * in, while objects are kept in a list.
 */
using System.Collections.Generic;
using System.Xml;
using TwinCAT.Utilities.DataTypes;

namespace EtherCAT.Description
{
    /// <summary>
    /// Contains the offline process data information of a slave in the form of defined complexe data types
    /// and a collection of indexed objects.
    /// </summary>
    public class EcObjectDictionary
    {
        #region Xml constants
        /// <summary>
        /// xml root tag of this data
        /// </summary>
        internal const string XML_ROOT = "Dictionary";
        /// <summary>
        /// xml tag of data types container
        /// </summary>
        private const string XML_DATATYPES = "DataTypes";
        /// <summary>
        /// xml tag of objects container
        /// </summary>
        private const string XML_OBJECTS = "Objects";
        #endregion

        #region private Members
        private NamespaceManager _namespaceManager;
        private Namespace _namespace;
        /// <summary>
        /// Filled only by readObjects, in document order; objects with the same index are all kept.
        /// </summary>
        private List<EcObject> _offlineObjects = [];
        #endregion

        /// <summary>
        /// Throws XmlException unless the reader is on a Dictionary start tag; the manager and
        /// namespace are stored before parsing because readDataTypes needs both.
        /// </summary>
        internal EcObjectDictionary(XmlReader reader, NamespaceManager naemspaceManager, Namespace ns)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
                throw new XmlException();

            this._namespace = ns;
            this._namespaceManager = naemspaceManager;

            // Must be read before ReadStartElement, since afterwards IsEmptyElement describes the
            // next node, not this one.
            var isEmptyElement = reader.IsEmptyElement;

            reader.ReadStartElement();
            reader.MoveToContent();

            if (isEmptyElement) return;

            // start to read child elements
            while (true)
            {
                // A document that ends before the closing tag throws here instead of looping
                // forever.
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
                    if (reader.Name == XML_DATATYPES)
                    {
                        this.readDataTypes(reader);
                    }
                    else if (reader.Name == XML_OBJECTS)
                    {
                        this.readObjects(reader);
                    }
                    else
                    {
                        // Skip consumes the whole unknown element, children included, so nested
                        // tags named DataTypes or Objects are never mistaken for this level's.
                        reader.Skip();
                    }
                }
                else
                {
                    // Text and other non-element nodes left by MoveToContent are stepped over one
                    // at a time.
                    reader.Read();
                }
            }
        }

        private void readObjects(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_OBJECTS)
                throw new XmlException();

            var isEmptyElement = reader.IsEmptyElement;

            reader.ReadStartElement();
            reader.MoveToContent();

            if (isEmptyElement) return;

            // start to read child elements
            while (true)
            {
                if (reader.EOF)
                    throw new XmlException();

                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_OBJECTS)
                {
                    reader.ReadEndElement();
                    reader.MoveToContent();
                    break;
                }
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == EcObject.XML_ROOT)
                    {
                        // The EcObject constructor consumes the whole Object element including its
                        // end tag, so the loop continues at the next sibling.
                        var ecObject = new EcObject(reader);
                        this._offlineObjects.Add(ecObject);
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
                else
                {
                    reader.Read();
                }
            }
        }

        private void readDataTypes(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_DATATYPES)
                throw new XmlException();

            var isEmptyElement = reader.IsEmptyElement;

            reader.ReadStartElement();
            reader.MoveToContent();

            if (isEmptyElement) return;

            // start to read child elements
            while (true)
            {
                if (reader.EOF)
                    throw new XmlException();

                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_DATATYPES)
                {
                    reader.ReadEndElement();
                    reader.MoveToContent();
                    break;
                }
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == GenericDataType.XML_ROOT)
                    {
                        // Any DataType child is parsed against this dictionary's namespace and
                        // manager.
                        var dataType = new GenericDataType(reader, this._namespace, this._namespaceManager);
                        // Ok, some ESI are corrupted. Just find the data type in this case ...

                        if (!_namespaceManager.ContainsShortNameType(dataType.Name))
                        {
                            // Reached only when the manager knows no type with this short name;
                            // otherwise the parsed instance is dropped and the known type stays.
                            // With two DataType entries both named X, only the first is passed to
                            // CloneType.
                            _namespaceManager.DataTypeFactory.CloneType((DataType)dataType, _namespace, _namespaceManager);
                        }
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
                else
                {
                    reader.Read();
                }
            }
        }

        /// <summary>
        /// Gets the namespace manager.
        /// </summary>
        public NamespaceManager NamespaceManager
        {
            get { return _namespaceManager; }
        }

        /// <summary>
        /// Gets the device namespace of this offline object dictionary.
        /// </summary>
        public Namespace DeviceNamespace
        {
            get { return _namespace; }
        }

        /// <summary>
        /// Gets the collection of all known offline objects.
        /// </summary>
        public ICollection<EcObject> OfflineObjects
        {
            // Returns the live list, so changes made through this collection change the dictionary
            // itself.
            get { return _offlineObjects; }
        }
    }
}
