/*
 * Reads an ESI "Type" element into a module's identity: hex ident, class, PDO group and the
 * element text as name. EcModule builds one from its Type child, and ModuleCollection indexes
 * modules by ModuleIdent and Name.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

using TwinCAT.Utilities.Xml;

namespace EtherCAT.Description
{
	/// <summary>
	/// Triple ModuleIdent, modulClass and name
	/// </summary>
	public class ModuleType
	{
		#region XML-DEFINITIONS
		internal const string XML_ROOT = "Type";
		private const string XML_MODULEIDENT_ATTRIBUTE = "ModuleIdent";
		private const string XML_MODULECLASS_ATTRIBUTE = "ModuleClass";
		private const string XML_MODULEPDOGROUP_ATTRIBUTE = "ModulePdoGroup";
		#endregion

		#region CONSTRUCTION
		private int _moduleIdent;
		private string? _moduleClass;
		private int _modulePdoGroup;
		private string? _name;

		/// <summary>
		/// Expects the reader on a Type start element; attributes are read before
		/// ReadElementString, which consumes the whole element and leaves the reader past its end
		/// tag.
		/// </summary>
		internal ModuleType(XmlReader reader)
		{
			if ((reader.NodeType != XmlNodeType.Element) || (reader.Name != XML_ROOT))
				throw new XmlException();
			
			string mi = reader.GetAttribute(XML_MODULEIDENT_ATTRIBUTE);
			string mc = reader.GetAttribute(XML_MODULECLASS_ATTRIBUTE);
			string mp = reader.GetAttribute(XML_MODULEPDOGROUP_ATTRIBUTE);

			// Absent attributes keep their defaults: ident and PDO group 0, class null;
			// ModuleCollection treats ident as a unique key.
			if (mi != null)
				_moduleIdent = XmlUtil.ReadHexIntValue(mi);
			if (mc != null)
				_moduleClass = mc;
			// Parsed as decimal with int.Parse, so a non-numeric value throws FormatException.
			if (mp != null)
				_modulePdoGroup = int.Parse(mp);

			_name = reader.ReadElementString();
			reader.MoveToContent();
		}
		#endregion

		#region PROPERTIES
		/// <summary>
		/// Gets ModuleIdent
		/// </summary>
		public int ModuleIdent { get { return _moduleIdent; } }

		/// <summary>
		/// Gets ModuleClass
		/// </summary>
		public string? ModuleClass { get { return _moduleClass; } }

		/// <summary>
		/// Gets ModulePdoGroup
		/// </summary>
		public int ModulePdoGroup { get { return _modulePdoGroup; } }

		/// <summary>
		/// Gets the name of the type
		/// </summary>
		public string? Name { get {	return _name; }	}
		#endregion

		#region OVERRIDES
		/// <summary>
		/// Gets a simple string representation of the instance
		/// </summary>
		[DebuggerStepThrough]
		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "{0} : {1} ({2})", _name, _moduleClass, _moduleIdent);
		}
		#endregion
	}
}
