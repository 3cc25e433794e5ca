// Stand-in for the host framework's type system basics (categories, member collections, type containers).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TwinCAT.Utilities.DataTypes;

namespace TwinCAT.TypeSystem
{
  public enum DataTypeCategory { None, Primitive, Alias, Enum, Array, Struct, String }

  public class MemberCollection : Collection<Member> { }

  public class ReadOnlyMemberCollection : ReadOnlyCollection<Member>
  {
    public static readonly ReadOnlyMemberCollection Empty = new ReadOnlyMemberCollection(new MemberCollection());
    public ReadOnlyMemberCollection(MemberCollection members) : base(new List<Member>(members)) { }
  }
}

namespace TwinCAT.TypeSystem.Generic
{
  /// <summary>Something that holds data types by name.</summary>
  public interface IDataTypeContainer
  {
    /// <summary>Finds the type here or in the scopes this container sees; null if none.</summary>
    DataType LookupType(string name);
    bool TryGetShortNameType(string name, out DataType type);
  }
}

namespace TwinCAT.Ads.TypeSystem
{
  // Only named by a using in 001; a namespace needs a type to exist.
  internal static class NamespaceMarker { }
}
