/*
 * Extends DataTypeFactory so that a GenericDataType template becomes a specialized type in the
 * target namespace, while any other type goes to the base implementation. If the template's name
 * already exists in the namespace, that type is reused. Otherwise a new type is created according
 * to the template's category. A result whose bit size is still -1 then receives the template's
 * size.
 */
using System;
using System.ComponentModel;

using TwinCAT.TypeSystem;
using TwinCAT.TypeSystem.Generic;

namespace EtherCAT.Description
{
  using TwinCAT.Utilities.DataTypes;
  using DataTypeCategory = TwinCAT.TypeSystem.DataTypeCategory;

  /// <summary>
  /// Factory for utility data types
  /// </summary>
  public class GenericDataTypeFactory : DataTypeFactory
  {
    /// <summary>
    /// Creates a new type using the passed in type as a template
    /// </summary>
    /// <param name="type"></param>
    /// <param name="ns"></param>
    /// <param name="project"></param>
    /// <returns></returns>
    public override DataType CloneType(DataType type, INamespace ns, INamespaceManager project)
    {
      if(type == null)
        throw new ArgumentNullException("type");

      if(project == null)
        throw new ArgumentNullException("project");

      // Null when type is not a GenericDataType, which sends it to base.CloneType at the end.
      GenericDataType gType = type as GenericDataType;

      if(gType != null)
      {
        DataType myType = null;
        // ns is cast to IDataTypeContainer, so a namespace that does not implement it makes the
        // cast throw InvalidCastException.
        if(!((IDataTypeContainer)ns).TryGetShortNameType(gType.Name, out myType))
        {
          switch(gType.Category)
          {
            // None, and any category without a case such as Alias, leave myType null, so null is
            // returned unless the name was found.
            case DataTypeCategory.None:
              {
                break;
              }
            case DataTypeCategory.Array:
              {
                // Needs BaseType to resolve through the site container; if it returns null,
                // calling CreateTypeInfo throws NullReferenceException.
                myType = this.CreateArrayType(gType.Dimensions, gType.BaseType.CreateTypeInfo(), ns, project);
                break;
              }
            case DataTypeCategory.Enum:
              {
                myType = this.CreateEnumType(gType.Name, gType.BaseType.CreateTypeInfo(), gType.EnumInfos, ns, project);
                break;
              }
            case DataTypeCategory.Primitive:
              {
                myType = this.CreateSimpleType(gType.Name, gType.CreateTypeInfo(), ns, project);
                break;
              }
            case DataTypeCategory.Struct:
              {
                myType = this.CreateStructType(gType.Name, gType.Members, ns, project);
                break;
              }
            case DataTypeCategory.String:
              {
                // The string length is taken from the type name by GetStringLength.
                myType = this.CreateStringType(this.GetStringLength(gType.Name), ns, project);
                break;
              }
          }
        }

        // Applies to found and newly created types alike; a size of -1 is replaced with the
        // template's BitSize.
        if(myType != null && myType.BitSize == -1)
          myType.SetBitSize(gType.BitSize);

        return myType;
      }

      return base.CloneType(type, ns, project);
    }
  }
}
