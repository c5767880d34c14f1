namespace CSharpPlugin
{
  /// <summary>
  /// Move and mate modes each come in an assembly variant and a component variant.
  /// </summary>
  public enum OperationMode
  {
    MoveAssemblies,
    MateAssemblies,
    MoveComponents,
    MateComponents,
    MeasureDistance,
    //Similar to MeasureDistance, but when measuring happens, also components in a selected assembly are moved
    MeasureDistanceMoveComponents,
    External,
  }
}
