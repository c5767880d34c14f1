using System.Runtime.InteropServices;
using RT_Workspace;

namespace Differences.Interfaces
{
  /// <summary>
  /// Host interface IComponentParametersChange: one item of the parameter changes the comparison
  /// runner hands to IDifferenceManager.CreateDifferenceObject_ComponentParameters (the parameter in
  /// the reference and in the target document, and the kind of modification).
  /// </summary>
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComVisible(true)]
  public interface IComponentParametersChange
  {
    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter GetReferenceParameter();

    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter GetTargetParameter();

    TModificationKind GetModificationKind();
  }
}
