/*
 * Builds a data type description from a DataType XML element and exposes it through the DataType
 * base. ConsumeXml picks the category as it reads: SubItem makes a struct, ArrayInfo an array,
 * BaseType an alias, and EnumInfo an enum whose base name is chosen from the bit size. A type with
 * none of these becomes String or Primitive depending on its name. The second constructor copies a
 * source type's base name, size, comment, category, enum values and dimensions, and it rebuilds
 * the member list only from a filtered set. Several getters hand out new collection objects, while
 * SubItems and EnumInfos return the internal ones.
 */
using System;
using System.Xml;
using System.Globalization;

using TwinCAT.TypeSystem;
using TwinCAT.TypeSystem.Generic;

namespace EtherCAT.Description
{
  using TwinCAT.Utilities.DataTypes;
  using DataTypeCategory = TwinCAT.TypeSystem.DataTypeCategory;
  using MemberCollection = TwinCAT.TypeSystem.MemberCollection;
  using ReadOnlyMemberCollection = TwinCAT.TypeSystem.ReadOnlyMemberCollection;

  [Obsolete("Do not use, use the specialized dataTypes instead")]
  sealed class GenericDataType : DataType
  {
    public const string XML_ROOT = "DataType";
    private const string XML_INDEX_ELEMENT = "Index";
    private const string XML_XML_ELEMENT = "Xml";

    Namespace _ns;
    /// <summary>
    /// Stays -1 until an Index element is read.
    /// </summary>
    int _index = -1;
    Label _comment;
    string _baseTypeShortName;
    string _vendorSpecificXml;
    /// <summary>
    /// Stays null unless a Properties element was parsed; PlcProperties builds a new collection
    /// from it on each call.
    /// </summary>
    internal PlcPropertyCollection _plcProperties;
    /// <summary>
    /// Null for types without members; AddMember throws while it is null.
    /// </summary>
    MemberCollection subItems;
    EnumFieldCollection enumInfos;
    DimensionCollection dimensions;

    /// <summary>
    /// Initializes 
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="ns"></param>
    /// <param name="project"></param>
    internal GenericDataType(XmlReader reader, Namespace ns, NamespaceManager project) : base((TwinCAT.Utilities.DataTypes.INamespace)project)
    {
      if(reader == null)
        throw new ArgumentNullException("reader");

      if(reader.NodeType != XmlNodeType.Element || reader.Name != XML_ROOT)
        throw new XmlException();

      this._ns = ns;
      // Only the start tag is consumed here; ConsumeXml reads the children up to and including
      // </DataType>.
      reader.ReadStartElement();
      reader.MoveToContent();

      ConsumeXml(reader);

      // Category is still None only if no SubItem, ArrayInfo, BaseType or EnumInfo child was seen.
      // The name then decides: a name that DataTypeFactory.IsPlcTypeString accepts becomes String,
      // and any other becomes Primitive.
      if(this.typeCategory == DataTypeCategory.None)
      {
        if (DataTypeFactory.IsPlcTypeString(typeName))
          this.typeCategory = DataTypeCategory.String;
        else
          typeCategory = DataTypeCategory.Primitive;
      }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public GenericDataType(GenericDataType sourceType, MemberCollection filteredMembers, Namespace ns, NamespaceManager project):
      base((TwinCAT.Utilities.DataTypes.INamespace)project)
    {
      if((DataType)sourceType == null)
        throw new ArgumentNullException("sourceType");

      _ns = ns;

      // Init does not copy subItems, so the clone has a member list only when filteredMembers is
      // given. Each entry is then rebuilt through Member's constructor with this new type passed
      // in. The enum values are the source's own collection object when it has one, while
      // dimensions come from the Dimensions getter, which builds a new collection.
      Init(sourceType);
      if(filteredMembers != null)
      {
        subItems = new MemberCollection();
        foreach(Member subSource in filteredMembers)
        {
          subItems.Add(new Member(subSource, this));
        }       
      }
    }

    /// <summary>
    /// Creates only the collection that matches the category; any other category creates nothing,
    /// and existing fields are overwritten only for the matched one.
    /// </summary>
    private void Init(DataTypeCategory cat)
    {
      switch(cat)
      {
        case DataTypeCategory.Struct:
          this.subItems = new MemberCollection();
          break;
        case DataTypeCategory.Enum:
          this.enumInfos = new EnumFieldCollection();
          break;
        case DataTypeCategory.Array:
          this.dimensions = new DimensionCollection();
          break;
      }
    }

    /// <summary>
    /// Data type namespace
    /// </summary>
    public TwinCAT.Utilities.DataTypes.Namespace Namespace
    {
      get { return this._ns; }
    }

    /// <summary>
    /// Data type comment
    /// </summary>
    public Label Comment
    {
      get { return this._comment; }
    }

    /// <summary>
    /// Name of the base type
    /// </summary>
    public string BaseTypeShortName
    {
      get { return this._baseTypeShortName; }
    }

    /// <summary>
    /// Base type
    /// </summary>
    public DataType BaseType
    {
      get
      {
        // Resolved on every access through site, cast to IDataTypeContainer, so the result depends
        // on what that container holds at call time. It is null when no base name was read or
        // derived.
        if(this._baseTypeShortName != null)
          return ((IDataTypeContainer)site).LookupType(this._baseTypeShortName);

        return null;
      }
    }

    private void Init(GenericDataType sourceType)
    {
      this._baseTypeShortName = sourceType.BaseTypeShortName;

      this.typeBitSize = sourceType.BitSize;
      this._comment = sourceType.Comment;
      this.typeCategory = sourceType.Category;
      this.enumInfos = sourceType.EnumInfos;
      this.dimensions = sourceType.Dimensions;
    }

    /// <summary>
    /// Consumes XML
    /// </summary>
    /// <param name="reader"></param>
    public void ConsumeXml(XmlReader reader)
    {
      // Counts ArrayInfo elements so each Dimension gets its position: the first is 0, the second
      // 1.
      int index = 0;
      // Running out of input ends this loop without an exception, unlike the other parsers in this
      // namespace.
      while(!reader.EOF)
      {
        if(reader.NodeType == XmlNodeType.EndElement && reader.Name == XML_ROOT)
        {
          reader.ReadEndElement();
          reader.MoveToContent();
          return;
        }
        else if(reader.NodeType == XmlNodeType.Element)
        {
          switch(reader.Name)
          {
            case XML_INDEX_ELEMENT:
              // continue skips MoveToContent, so the next pass may land on whitespace, which the
              // else branch steps over.
              _index = Int32.Parse(reader.ReadElementString());
              continue;
            case  "Name":
              typeName = reader.ReadElementString();
              reader.MoveToContent();
              break;            
            case "BitSize":
              typeBitSize = Int32.Parse(reader.ReadElementString(), CultureInfo.InvariantCulture);
              reader.MoveToContent();
              break;
            case "SubItem":
              if(subItems == null)
              {
                // The first SubItem sets the category to Struct and creates the list; later
                // SubItems only append.
                typeCategory = DataTypeCategory.Struct;
                subItems = new MemberCollection();
              }
              ReadDataTypeSubItem(reader);
              break;
            case "ArrayInfo":
              if(this.dimensions == null)
              {
                this.typeCategory = DataTypeCategory.Array;
                this.dimensions = new DimensionCollection();
              }
              this.readDataTypeArrayInfo(reader, index++);
              break;
            case "BaseType":
              // The category follows the last branch that sets it: BaseType sets Alias every time,
              // while SubItem, ArrayInfo and EnumInfo set their category only when they first
              // create their collection.
              this.typeCategory = DataTypeCategory.Alias;
              this._baseTypeShortName = reader.ReadElementString();
              reader.MoveToContent();
              break;
            case "EnumInfo":
            {
                if (enumInfos == null)
                {
                    typeCategory = DataTypeCategory.Enum;

                    // Uses the BitSize already read, so BitSize has to come before the first
                    // EnumInfo to count. For example, 8 gives BYTE, 12 gives WORD and 32 gives
                    // DWORD. A negative size or one above 32 sets no name and keeps any earlier
                    // one.
                    if (typeBitSize >= 0 && typeBitSize <= 8)
                        this._baseTypeShortName = "BYTE";
                    else if (typeBitSize > 8 && typeBitSize <= 16)
                        this._baseTypeShortName = "WORD";
                    else if (typeBitSize > 16 && typeBitSize <= 32)
                        this._baseTypeShortName = "DWORD";
                    enumInfos = new EnumFieldCollection();
                }
                ReadEnumInfo(reader);
                break;
            }
            case "Comment":
              // No MoveToContent follows, so any whitespace left behind is stepped over by the
              // loop's else branch.
              _comment = new Label("Comment", reader);
              break;
            case "Properties":
              _plcProperties = new PlcPropertyCollection(reader);
              reader.MoveToContent();
              break;
            case XML_XML_ELEMENT:
              // Keeps the Xml child's inner markup as a raw string.
              this._vendorSpecificXml = reader.ReadInnerXml();
              reader.MoveToContent();
              break;
            default:
              reader.Skip();
              reader.MoveToContent();
              break;
          }
        }
        else
        {
          reader.Read();
          reader.MoveToContent();
        }
      }
    }

    public int Index
    {
      get { return this._index; }
    }

    public string VendorSpecificXml
    {
      get { return this._vendorSpecificXml; }
    }

    /// <summary>
    /// Returns a new collection object on each call, built from the parsed properties or empty when
    /// there are none.
    /// </summary>
    public PlcPropertyCollection PlcProperties
    {
      get 
      {
        if(this._plcProperties != null)
          return new PlcPropertyCollection(this._plcProperties);

        return new PlcPropertyCollection();
      }
    }

    /// <summary>
    /// Parses XML for a data type sub item
    /// </summary>
    /// <param name="reader"></param>
    private void ReadDataTypeSubItem(XmlReader reader)
    {
      // subItems already exists here because ConsumeXml creates it before calling, and the SubItem
      // constructor is given the reader to read the element.
      Member member = new SubItem(reader, Namespace);
      this.subItems.Add(member);
    }
    
    /// <summary>
    /// Parses XML for enum element
    /// </summary>
    /// <param name="reader"></param>
    internal void ReadEnumInfo(XmlReader reader)
    {
      // ReadStartElement with a name throws unless the reader is on <EnumInfo>; after EnumInfo
      // reads the content, ReadEndElement requires </EnumInfo> to be next.
      reader.ReadStartElement("EnumInfo");
      reader.MoveToContent();

      EnumInfo enumInfo = new EnumInfo(reader);

      reader.ReadEndElement();
      reader.MoveToContent();

      // Creates the collection if it is missing, without changing the category.
      if(this.enumInfos == null)
        this.enumInfos = new EnumFieldCollection();

      this.enumInfos.Add(enumInfo.ToEnumField());
    }

    public MemberCollection SubItems
    {
      get 
      {
        // Returns the live internal list, so changes made through it affect this type.
        if(this.subItems != null)
          return this.subItems;

        // A struct with no list gets a new empty collection that is not stored; any other category
        // throws ErrorException.
        if (Category == DataTypeCategory.Struct)
          return new MemberCollection();

        throw new TwinCAT.Core.ErrorException("Subtypes not supported");
      }
    }

    public void AddMember(Member member)
    {
      // Only a type that already has a member list accepts members; adding one that the list
      // already Contains throws.
      if(this.subItems == null)
        throw new TwinCAT.Core.ErrorException("Data type is not a struct or POU");

      bool bContains = false;

      if(this.subItems != null)
        bContains = this.subItems.Contains(member);
      else
        this.subItems = new MemberCollection();

      if(bContains == true)
        throw new TwinCAT.Core.ErrorException("Member is already in Members collection");

      this.subItems.Add(member);
    }

    public ReadOnlyMemberCollection Members
    {
      get 
      {
        // Wraps the internal list in a new read-only collection; with no list it returns the
        // shared Empty instance.
        if(this.subItems != null)
          return new ReadOnlyMemberCollection(this.subItems);

        return ReadOnlyMemberCollection.Empty;
      }
    }

    /// <summary>
    /// Enum type members 
    /// </summary>
    public EnumFieldCollection EnumInfos
    {
      get
      {
        // Returns the internal collection itself; with none, a new empty one that is not kept, so
        // additions to it are lost.
        if(this.enumInfos != null)
          return this.enumInfos;

        return new EnumFieldCollection();
      }
    }

    /// <summary>
    /// Parses xml for array definition elements
    /// </summary>
    /// <param name="reader"></param>
    private void readDataTypeArrayInfo(XmlReader reader, int dimIndex)
    {
      // dimIndex is the position of this ArrayInfo, counted in ConsumeXml.
      Dimension dimension = new Dimension("ArrayInfo", dimIndex, reader);
      if(this.dimensions == null)
        this.dimensions = new DimensionCollection();

      this.dimensions.Add(dimension);
    }

    

    /// <summary>
    /// Dimensions of array type
    /// </summary>
    public DimensionCollection Dimensions
    {
      get 
      {
        // Stores an empty internal collection on first access, then returns a new collection built
        // from it on every call.
        if (dimensions == null)
            dimensions = new DimensionCollection();

        return new DimensionCollection(this.dimensions);
      }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public DimensionCollection DimensionsInternal
    {
        get
        {
            // Returns the internal field itself, which is null if no ArrayInfo was read and
            // Dimensions was never called.
            return this.dimensions;
        }
    }
  }
}
