// Stand-in for the host framework's data type factory (builds and registers types in a namespace).
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using TwinCAT.TypeSystem;

namespace TwinCAT.Utilities.DataTypes
{
  public class DataTypeFactory
  {
    static readonly Regex s_string = new Regex(@"^\s*STRING\s*(\(\s*(\d+)\s*\))?\s*$", RegexOptions.IgnoreCase);
    const int DefaultStringLength = 80;

    /// <summary>True for <c>STRING</c> and <c>STRING(n)</c>.</summary>
    public static bool IsPlcTypeString(string typeName) => typeName != null && s_string.IsMatch(typeName);

    /// <summary><c>STRING(n)</c> gives n, <c>STRING</c> the default 80.</summary>
    public int GetStringLength(string typeName)
    {
      Match m = s_string.Match(typeName ?? "");
      if (!m.Success)
        throw new ArgumentException("Not a string type: " + typeName, nameof(typeName));
      return m.Groups[2].Success ? int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) : DefaultStringLength;
    }

    /// <summary>Copies a type built by this factory into <paramref name="ns"/>.</summary>
    public virtual DataType CloneType(DataType type, INamespace ns, INamespaceManager project)
    {
      if (type == null)
        throw new ArgumentNullException(nameof(type));
      if (!(type is PlcDataType t))
        throw new NotSupportedException("Cannot clone data type " + type.Name);
      switch (t.Category)
      {
        case DataTypeCategory.Array: return CreateArrayType(t.Dimensions, t.BaseType, ns, project);
        case DataTypeCategory.Enum: return CreateEnumType(t.Name, t.BaseType, t.Fields, ns, project);
        case DataTypeCategory.Struct: return CreateStructType(t.Name, t.Members, ns, project);
        case DataTypeCategory.String: return CreateStringType(GetStringLength(t.Name), ns, project);
        default: return CreateSimpleType(t.Name, t.CreateTypeInfo(), ns, project);
      }
    }

    /// <summary>Named <c>ARRAY [l..u,...] OF elem</c>; size = element size times element count.</summary>
    public DataType CreateArrayType(DimensionCollection dimensions, DataTypeInfo elementType, INamespace ns, INamespaceManager project)
    {
      string name = "ARRAY [" + string.Join(",", dimensions.Select(d => d.LowerBound + ".." + (d.LowerBound + d.Elements - 1))) + "] OF " + elementType.Name;
      int bits = elementType.BitSize < 0 ? -1 : dimensions.Aggregate(elementType.BitSize, (n, d) => n * d.Elements);
      return Register(ns, new PlcDataType(ns, DataTypeCategory.Array, name, bits) { BaseType = elementType, Dimensions = new DimensionCollection(dimensions) });
    }

    /// <summary>The enum is as large as its base type.</summary>
    public DataType CreateEnumType(string name, DataTypeInfo baseType, EnumFieldCollection fields, INamespace ns, INamespaceManager project)
    {
      return Register(ns, new PlcDataType(ns, DataTypeCategory.Enum, name, baseType.BitSize) { BaseType = baseType, Fields = fields });
    }

    public DataType CreateSimpleType(string name, DataTypeInfo info, INamespace ns, INamespaceManager project)
    {
      return Register(ns, new PlcDataType(ns, DataTypeCategory.Primitive, name, info.BitSize));
    }

    /// <summary>Size = end of the last member (BitOffs where given, else packed); -1 while a member size is unknown.</summary>
    public DataType CreateStructType(string name, ReadOnlyMemberCollection members, INamespace ns, INamespaceManager project)
    {
      int end = members.Count == 0 ? -1 : 0;
      foreach (Member m in members)
      {
        if (m.typeInfo.BitSize < 0) { end = -1; break; }
        end = Math.Max(end, (m.bitOffset >= 0 ? m.bitOffset : end) + m.typeInfo.BitSize);
      }
      return Register(ns, new PlcDataType(ns, DataTypeCategory.Struct, name, end) { Members = members });
    }

    /// <summary><c>STRING(n)</c> of n bytes: ESI/CoE strings carry no terminator.</summary>
    public DataType CreateStringType(int length, INamespace ns, INamespaceManager project)
    {
      return Register(ns, new PlcDataType(ns, DataTypeCategory.String, "STRING(" + length + ")", length * 8));
    }

    static DataType Register(INamespace ns, DataType type) => ((Namespace)ns).Register(type);
  }
}
