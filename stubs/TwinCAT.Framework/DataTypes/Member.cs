// Stand-in for the host framework's struct member (read from XML) and its helper collections.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Linq;
using TwinCAT.Utilities.Xml;

namespace TwinCAT.Utilities.DataTypes
{
  public class Member
  {
    readonly Namespace _ns;
    string _name;
    internal int bitOffset = -1;
    protected string commentStr;
    protected internal DataTypeInfo typeInfo = new DataTypeInfo(null, -1);

    /// <summary>Reads the element <paramref name="root"/> and leaves the reader past its end tag.</summary>
    public Member(XmlReader reader, string root, Namespace ns)
    {
      if (reader.NodeType != XmlNodeType.Element || reader.Name != root)
        throw new XmlException("Expected element " + root);
      _ns = ns;
      bool empty = reader.IsEmptyElement;
      reader.ReadStartElement();
      reader.MoveToContent();
      if (empty)
        return;
      while (reader.NodeType != XmlNodeType.EndElement)
      {
        if (reader.EOF)
          throw new XmlException("Unexpected end of " + root);
        if (reader.NodeType != XmlNodeType.Element)
          reader.Read();
        else if (!readCustomXml(reader))
          reader.Skip();
        reader.MoveToContent();
      }
      reader.ReadEndElement();
      reader.MoveToContent();
    }

    public Member(Member source, DataType parent)
    {
      _ns = source._ns;
      _name = source._name;
      bitOffset = source.bitOffset;
      commentStr = source.commentStr;
      typeInfo = new DataTypeInfo(source.typeInfo.Name, source.typeInfo.BitSize);
    }

    /// <summary>Reads one child element (Name, Type, BitOffs); false leaves it to be skipped.</summary>
    protected virtual bool readCustomXml(XmlReader reader)
    {
      switch (reader.Name)
      {
        case "Name":
          _name = reader.ReadElementString();
          return true;
        case "Type":
          string type = reader.ReadElementString();
          DataType known = _ns?.LookupType(type);
          typeInfo = known != null ? known.CreateTypeInfo() : new DataTypeInfo(type, typeInfo.BitSize);
          return true;
        case "BitOffs":
          bitOffset = XmlUtil.ReadHexIntValue(reader.ReadElementString());
          return true;
      }
      return false;
    }
  }

  public class Dimension
  {
    /// <summary>Reads <c>&lt;root&gt;&lt;LBound/&gt;&lt;Elements/&gt;</c> and leaves the reader past it.</summary>
    public Dimension(string root, int index, XmlReader reader)
    {
      if (reader.NodeType != XmlNodeType.Element || reader.Name != root)
        throw new XmlException("Expected element " + root);
      XElement e = (XElement)XNode.ReadFrom(reader);
      LowerBound = XmlUtil.ReadHexIntValue((string)e.Element("LBound") ?? "0");
      Elements = XmlUtil.ReadHexIntValue((string)e.Element("Elements"));
    }

    internal int LowerBound { get; }
    internal int Elements { get; }
  }

  public class DimensionCollection : Collection<Dimension>
  {
    public DimensionCollection() { }
    public DimensionCollection(DimensionCollection source) : base(new List<Dimension>(source)) { }
  }

  public sealed class EnumField
  {
    public EnumField(string name, int value) { Name = name; Value = value; }
    public string Name { get; }
    public int Value { get; }
  }

  public class EnumFieldCollection : Collection<EnumField> { }

  /// <summary>One enum value from the content of an EnumInfo element.</summary>
  public class EnumInfo
  {
    readonly string _text;
    readonly int _value;

    /// <summary>Reads the Text (English preferred) and Enum children and stops on the end tag.</summary>
    public EnumInfo(XmlReader reader)
    {
      bool english = false;
      while (reader.NodeType != XmlNodeType.EndElement)
      {
        if (reader.EOF)
          throw new XmlException("Unexpected end of EnumInfo");
        if (reader.NodeType != XmlNodeType.Element)
          reader.Read();
        else if (reader.Name == "Text")
        {
          string lcid = reader.GetAttribute("LcId");
          bool en = lcid == null || lcid.Trim() == "1033";
          string text = reader.ReadElementString();
          if (_text == null || (en && !english)) { _text = text; english = en; }
        }
        else if (reader.Name == "Enum")
          _value = XmlUtil.ReadHexIntValue(reader.ReadElementString());
        else
          reader.Skip();
        reader.MoveToContent();
      }
    }

    public EnumField ToEnumField() => new EnumField(_text, _value);
  }

  /// <summary>Name/value pairs of a Properties element.</summary>
  public class PlcPropertyCollection : Dictionary<string, string>
  {
    public PlcPropertyCollection() { }
    public PlcPropertyCollection(PlcPropertyCollection source) : base(source) { }

    /// <summary>Reads <c>Properties/Property*(Name, Value)</c> and leaves the reader past it.</summary>
    public PlcPropertyCollection(XmlReader reader)
    {
      foreach (XElement p in ((XElement)XNode.ReadFrom(reader)).Elements("Property"))
        if ((string)p.Element("Name") is string name)
          this[name] = (string)p.Element("Value");
    }
  }
}
