using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Reflection;

using TwinCAT;
using TwinCAT.Ads;
using TwinCAT.Core;
using TwinCAT.Utilities;
using TwinCAT.Utilities.DataTypes;
using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
	/// <summary>
	/// Container for a EtherCAT XML description file
	/// </summary>
	/// <remarks>
	/// Since EtherCAT.Description 2.6 the file format changed from version 1.x to 1.3.
	/// Changing the property <see cref="EcSlaveDevice.Version"/> to a string instead of <see cref="System.Version"/> is the only incompatibility.
	/// </remarks>
	[DebuggerDisplay("{FileName}")]
	public class EcDescription
	{
		#region XML-DEFINITIONS
		internal const string XML_ROOT = "EtherCATInfo";
		private const string XML_INFOREFERENCE = "InfoReference";
		private const string XML_VERSION_ATTRIBUTE = "Version";
		#endregion

		#region CONSTRUCTION
		private string _fileName;
		private NamespaceManager _namespaceManager;
		private Version _version = null;
		private List<string> _infoReferences = new List<string>();
		private EcVendor _vendor = null;
		private Descriptions _descriptions = null;

		/// <summary>
		/// Loads a descrition from file
		/// </summary>
		/// <param name="project">The global project namespace</param>
		/// <param name="file">The XML file containing a description</param>
		/// <exception cref="ArgumentNullException"/>
		public EcDescription(NamespaceManager project, string file)
		{
			if (project == null) throw new ArgumentNullException("project");
			if (file == null) throw new ArgumentNullException("file");

			Module.Trace.TraceInformation(string.Format(CultureInfo.CurrentCulture, "Reading descriptions file: {0}", file));
			FileInfo info = new FileInfo(file);
			if (!info.Exists) throw new FileNotFoundException();
			_namespaceManager = project;
			_fileName = file;

			// The reader is disposed even when deserialize throws, so a failed file is not left
			// open.
			using (XmlTextReader fs = new XmlTextReader(info.Open(FileMode.Open, FileAccess.Read)))
			{
				// With no resolver, external DTDs and entities referenced by the file are not
				// fetched or expanded.
				fs.XmlResolver = null;
				fs.MoveToContent();
				deserialize(fs);
			}
		}

		/// <summary>
		/// Constructs the description from an xml reader
		/// </summary>
		/// <param name="project"></param>
		/// <param name="reader"></param>
		public EcDescription(NamespaceManager project, XmlReader reader)
		{
			if (project == null) throw new ArgumentNullException("project");
			if (reader == null) throw new ArgumentNullException("reader");

			_namespaceManager = project;
			deserialize(reader);
		}

		/// <summary>
		/// Gets the name of the description xml file
		/// </summary>
		public string FileName { get { return _fileName;} }

		/// <summary>
		/// Gets the namespace manager handling all namespaces of all descriptions
		/// </summary>
		public NamespaceManager NamespaceManager { get { return _namespaceManager;} }

		// Reads the description xml content
		private void deserialize(XmlReader reader)
		{
			if (reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
				throw new XmlException();

			// extract version attribute
			string sv = reader.GetAttribute(XML_VERSION_ATTRIBUTE);
			if (sv != null) _version = new Version(sv);
			// Captured before ReadStartElement, which moves the reader past the root start tag.
			bool empty = reader.IsEmptyElement;
			
			reader.ReadStartElement();
			reader.MoveToContent();
			if(empty==true) return;

			while(true)
			{
				if(reader.EOF == true) throw new XmlException();

				if(reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_ROOT)
				{
					reader.ReadEndElement();
					reader.MoveToContent();
					break;
				}

				if(reader.NodeType == XmlNodeType.Element)
				{
					if(reader.Name == XML_INFOREFERENCE)
						_infoReferences.Add(reader.ReadElementString());
					else if(reader.Name == EcVendor.XML_ROOT)
						_vendor = new EcVendor(reader);
					else if (reader.Name == Descriptions.XML_ROOT)
						_descriptions = new Descriptions(reader, this);
					else
						reader.Skip();
				}
				else
				{
					reader.Read();
				}
			}
		}
		#endregion

		#region PROPERTIES
		/// <summary>
		/// Gets the version of the xml description format of the file
		/// </summary>
		public Version Version { get { return _version;} }

		/// <summary>
		/// Gets a collection of iso8601 legal Information Reference Numbering
		/// </summary>
		public ICollection<string> InfoReferences { get { return _infoReferences;} }

		/// <summary>
		/// Gets the vendor information
		/// </summary>
		public EcVendor Vendor { get { return _vendor;} }

		/// <summary>
		/// Gets the descriptions contained in the file
		/// </summary>
		public Descriptions Descriptions { get { return _descriptions; }	}
				#endregion
	}
}
