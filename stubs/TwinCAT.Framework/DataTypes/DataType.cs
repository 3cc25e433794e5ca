// Stand-in for the host framework's data type base and the concrete types its factory builds.
using TwinCAT.TypeSystem;

namespace TwinCAT.Utilities.DataTypes
{
  public abstract class DataType
  {
    protected DataTypeCategory typeCategory = DataTypeCategory.None;
    protected string typeName;
    protected int typeBitSize = -1; // -1: unknown
    protected INamespace site;

    protected DataType(INamespace site) { this.site = site; }

    public string Name => typeName;
    public int BitSize => typeBitSize;
    public DataTypeCategory Category => typeCategory;

    /// <summary>A new, independent reference to this type (name and size).</summary>
    public DataTypeInfo CreateTypeInfo() => new DataTypeInfo(typeName, typeBitSize);

    public void SetBitSize(int bitSize) { typeBitSize = bitSize; }
  }

  /// <summary>Type reference held by members, arrays and enums; its size can be fixed by the user.</summary>
  public sealed class DataTypeInfo
  {
    public DataTypeInfo(string name, int bitSize) { Name = name; BitSize = bitSize; }
    public string Name { get; }
    public int BitSize { get; private set; }
    public void SetBitSize(int bitSize) { BitSize = bitSize; }
  }

  /// <summary>Type built by <see cref="DataTypeFactory"/>; which parts are set depends on the category.</summary>
  sealed class PlcDataType : DataType
  {
    internal DataTypeInfo BaseType;           // array element or enum base
    internal DimensionCollection Dimensions;  // array
    internal EnumFieldCollection Fields;      // enum
    internal ReadOnlyMemberCollection Members; // struct

    internal PlcDataType(INamespace site, DataTypeCategory category, string name, int bitSize) : base(site)
    {
      typeCategory = category;
      typeName = name;
      typeBitSize = bitSize;
    }
  }
}
