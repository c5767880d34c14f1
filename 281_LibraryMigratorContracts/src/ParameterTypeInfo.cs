/*
 * One row of the parameter type table in Utils; Order sets its list position.
 */
#region using

using System;

#endregion

namespace LibraryMigrator.Contracts {
  public struct ParameterTypeInfo {
    public String Guid;
    public String Type;
    public String Name;
    public Boolean IsExtended;
    public int Order;
  }
}
