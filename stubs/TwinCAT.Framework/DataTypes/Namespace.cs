// Stand-in for the host framework's data type namespaces and their manager.
using System;
using System.Collections.Generic;
using TwinCAT.Ads;
using TwinCAT.TypeSystem;
using TwinCAT.TypeSystem.Generic;

namespace TwinCAT.Utilities.DataTypes
{
  public interface INamespace { }

  public interface INamespaceManager { }

  /// <summary>Named scope of data types; type names are case-insensitive as in IEC 61131-3.</summary>
  public class Namespace : INamespace, IDataTypeContainer
  {
    internal Dictionary<string, DataType> _types = new Dictionary<string, DataType>(StringComparer.OrdinalIgnoreCase);
    internal NamespaceManager manager; // set once the namespace is given to a manager

    public Namespace(AmsAddress address, string name) { RootNamespaceName = name; }

    public string RootNamespaceName { get; }

    public bool TryGetShortNameType(string name, out DataType type) => _types.TryGetValue(name, out type);

    /// <summary>This namespace first, then everything its manager knows.</summary>
    public virtual DataType LookupType(string name)
    {
      if (TryGetShortNameType(name, out DataType type))
        return type;
      return manager?.LookupType(name);
    }

    /// <summary>Adds the type, or returns the one already registered under its name.</summary>
    internal DataType Register(DataType type)
    {
      if (_types.TryGetValue(type.Name, out DataType known))
        return known;
      _types.Add(type.Name, type);
      return type;
    }
  }

  /// <summary>Root namespace holding the IEC base types plus the library namespaces registered with it.</summary>
  public sealed class NamespaceManager : Namespace, INamespaceManager
  {
    static readonly (string, int)[] s_baseTypes =
    {
      ("BOOL", 1), ("BIT", 1), // bit sized as in ESI/CoE object descriptions
      ("BYTE", 8), ("SINT", 8), ("USINT", 8),
      ("WORD", 16), ("INT", 16), ("UINT", 16),
      ("DWORD", 32), ("DINT", 32), ("UDINT", 32), ("REAL", 32), ("TIME", 32),
      ("LWORD", 64), ("LINT", 64), ("ULINT", 64), ("LREAL", 64),
    };

    readonly Dictionary<string, Namespace> _namespaces = new Dictionary<string, Namespace>();

    public NamespaceManager(string name, AmsAddress address, DataTypeFactory factory, bool registerBaseTypes) : base(address, name)
    {
      DataTypeFactory = factory;
      if (registerBaseTypes)
        foreach ((string typeName, int bits) in s_baseTypes)
          Register(new PlcDataType(this, DataTypeCategory.Primitive, typeName, bits));
    }

    public DataTypeFactory DataTypeFactory { get; }

    public bool ContainsNameSpace(string name) => _namespaces.ContainsKey(name);

    /// <summary>
    /// Registers the namespace. A name already registered (modules of the same name recur across
    /// ESI files) is no error: the new namespace then shares the types of the registered one.
    /// </summary>
    public void AddLibraryNameSpace(Namespace ns)
    {
      ns.manager = this;
      if (_namespaces.TryGetValue(ns.RootNamespaceName, out Namespace known))
        ns._types = known._types;
      else
        _namespaces.Add(ns.RootNamespaceName, ns);
    }

    /// <summary>Searches the base types and every registered namespace.</summary>
    public bool ContainsShortNameType(string name) => LookupType(name) != null;

    public override DataType LookupType(string name)
    {
      if (TryGetShortNameType(name, out DataType type))
        return type;
      foreach (Namespace ns in _namespaces.Values)
        if (ns.TryGetShortNameType(name, out type))
          return type;
      return null;
    }
  }
}
